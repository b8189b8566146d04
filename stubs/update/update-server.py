#!/usr/bin/env python3
# Stand-in for the update server, which is not here: it answers any GET with the file it is given,
# with its Content-Length. The client reaches it as a proxy: http_proxy=http://127.0.0.1:8080
# Usage: python3 update-server.py FILE [PORT]
import http.server
import sys

data = open(sys.argv[1], "rb").read()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
