using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace g2nk_cs_klient
{
    public partial class ClientForm : Form
    {
        public uint playerbaseaddy = 0x8CECBC;
        public String returndata;
        public UInt32 playerbase;
        public UInt32 otherfokusguid;
		public System.Net.Sockets.TcpClient tcpclient = new System.Net.Sockets.TcpClient();
		public IntPtr RemoteProcess;
		public byte[] buffer = new byte[8];
		public byte[] buffery = new byte[8];
		public byte[] bufferz = new byte[8];
        public int SessionID;
        //Rdzeń
        public string md5_currentpatch = "3C436BD199CAAAA64E9736E3CC1C9C32";
		public string g2filemd5;
        public uint pointer;
		public uint pointery;
		public uint pointerz;
		public String PiD;
		public Stream networkstream;
        public System.Threading.Thread movementthread;
		public System.Threading.Thread networkthread;
        public MethodInvoker UpdateDelegate;
        public Process[] p;
        public byte[] sendbytes;
        public int iHit = 0;
        private Stream streamexe;
		private Stream PlaceExeOnDisk;
		System.Net.HttpWebRequest RdownloadGothic2exe;
		System.Net.HttpWebResponse Gothic2Response;
		static int UpdateProgressValue;
     }
}
