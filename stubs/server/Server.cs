// Stand-in for the game server g2nk-csserver.exe, which is not here: a plain relay on TCP port
// 1337. It answers each AUTH with "AUTH OK" and a new "ID <n> ", prints what it gets, and sends
// each MOVE on to every other client as SMOVE, without the session id and the body state, in the
// order the client's invoke_it reads. Each message goes out on its own, apart from the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace g2nk_csserver
{
	class Server
	{
		class Client
		{
			public NetworkStream stream;
			public DateTime lastsent;
		}

		static readonly List<Client> clients = new List<Client>();
		static int lastid;

		static void Main()
		{
			TcpListener listener = new TcpListener(IPAddress.Any, 1337);
			listener.Start();
			Console.WriteLine("Serwer nasłuchuje na porcie 1337");
			while (true)
			{
				Client client = new Client { stream = listener.AcceptTcpClient().GetStream() };
				lock (clients)
				{
					clients.Add(client);
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		static void Serve(Client client)
		{
			byte[] buffer = new byte[8192];
			try
			{
				int read;
				while ((read = client.stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					// One read may hold several messages: each starts with its command.
					foreach (string message in Regex.Split(Encoding.ASCII.GetString(buffer, 0, read), "(?=AUTH |CREATEPLAYER |MOVE )"))
					{
						if (message != "")
						{
							Handle(client, message);
						}
					}
				}
			}
			catch (IOException)
			{
			}
			lock (clients)
			{
				clients.Remove(client);
			}
			Console.WriteLine("Klient rozłączony");
		}

		static void Handle(Client client, string message)
		{
			Console.WriteLine(message);
			string[] parts = message.Split(' ');
			if (parts[0] == "AUTH")
			{
				Send(client, "AUTH OK", false);
				Send(client, "ID " + Interlocked.Increment(ref lastid) + " ", false);
			}
			else if (parts[0] == "MOVE" && parts.Length >= 18)
			{
				// MOVE <id> x y z health mana strength dexterity <bodystate> fokushealth, six rotations, fightmode
				string smove = "SMOVE " + string.Join(" ", parts, 2, 7) + " " + string.Join(" ", parts, 10, 8) + " ";
				Client[] others;
				lock (clients)
				{
					others = clients.ToArray();
				}
				foreach (Client other in others)
				{
					if (other != client)
					{
						Send(other, smove, true);
					}
				}
			}
		}

		// The client reads every 50 ms into one buffer, so messages to it keep 150 ms apart; a
		// position that would come sooner is dropped, as the next one replaces it.
		static void Send(Client client, string message, bool droppable)
		{
			lock (client)
			{
				TimeSpan wait = client.lastsent.AddMilliseconds(150) - DateTime.Now;
				if (wait > TimeSpan.Zero)
				{
					if (droppable)
					{
						return;
					}
					Thread.Sleep(wait);
				}
				byte[] data = Encoding.ASCII.GetBytes(message);
				try
				{
					client.stream.Write(data, 0, data.Length);
				}
				catch (IOException)
				{
				}
				client.lastsent = DateTime.Now;
			}
		}
	}
}
