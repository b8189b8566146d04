using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using Magic;


namespace g2nk_cs_klient
{
	public partial class ClientForm : System.Windows.Forms.Form
	{
		public ClientForm()
		{
			movementthread = new System.Threading.Thread(new System.Threading.ThreadStart(updatemovement));
			networkthread = new System.Threading.Thread(new System.Threading.ThreadStart(handlenetwork));
			this.UpdateDelegate = new System.Windows.Forms.MethodInvoker(this.invoke_it);
			InitializeComponent();
			if (System.IO.File.Exists("./config.cfg"))
			{
					 debuglog.Text = debuglog.Text + "Znaleziono plik konfiguracyjny config.cfg ";
            
			}
            else
            {
            	string path_to_file = "./config.cfg";
            	Encoding encoding = Encoding.ASCII;
            	System.IO.StreamWriter streamwriter = new System.IO.StreamWriter(path_to_file);
				streamwriter.Write("");
				streamwriter.Close();
            }
            string path_to_file2 = "./config.cfg";
            System.IO.StreamReader file = new System.IO.StreamReader(path_to_file2, System.Text.Encoding.UTF8);
			Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine;
			Microsoft.Win32.RegistryKey root1;
            try
            {
				root1 = root.OpenSubKey(@"SOFTWARE\JoWood\Gothic II");
				txtGothicEXEFile.Text = (string)root1.GetValue("RUNCMD");

            }
            catch (Exception e)
            {
                debuglog.Text = debuglog.Text + e.Message +"\r\n";
                debuglog.Text = debuglog.Text + "Spróbuję wczytać ścieżkę do Gothic2.exe z pliku konfiguracyjnego... ";
                txtGothicEXEFile.Text = file.ReadLine();
                if (txtGothicEXEFile.Text == "default")
                {
                debuglog.Text = debuglog.Text + "FAIL. Nie udało sie odnaleźć pliku Gothic2.exe\r\nProszę manualnie wpisac ścieżkę do pliku Gothic2.exe w zakładce Ustawienia !!\r\n";
                }
            }
            
            string INIFile = file.ReadToEnd();
            string checkupdate = "update = true";
            string checkwindow = "window = true";
            if(System.Text.RegularExpressions.Regex.IsMatch(INIFile, checkupdate))
            {
            	chkboxUpdate.Checked = true;
            	debuglog.Text = debuglog.Text + "Znaleziono update = true w config.cfg.";
            }
            else
            {
            	chkboxUpdate.Checked = false;
            }
            if(System.Text.RegularExpressions.Regex.IsMatch(INIFile, checkwindow))
            {
            	chkboxWindow.Checked = true;
            	debuglog.Text = debuglog.Text + "Znaleziono window = true w config.cfg.";
            }
            else
            {
            	chkboxWindow.Checked = false;
            }
            
            file.Close();
  
		}
		private void connect_Click(object sender, System.EventArgs e)
		{
			if (ipbox.Text == "") {
			    
				System.Windows.Forms.MessageBox.Show("Nie wpisałeś IP serwera do którego chcesz się połączyć! Wpisz adres IP w powyższym polu.", "Serwer IP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				debuglog.Text = debuglog.Text + " Nie wpisałeś IP Serwera!\r\n";
				return;
			}
			tcpclient = new System.Net.Sockets.TcpClient();
			networkthread = new System.Threading.Thread(new System.Threading.ThreadStart(handlenetwork));
			try
			{
				tcpclient.Connect(ipbox.Text, 1337);
			}
			catch (Exception exb)
			{
				debuglog.Text = debuglog.Text + exb.Message + "tcpclient.connect ERROR\r\n";

			}
			try
			{
				networkstream = tcpclient.GetStream();

			}
			catch (Exception ex)
			{
				debuglog.Text = debuglog.Text + "FAIL: tcpclient.GetStream() ERROR: " + ex.Message + "\r\n";
				
				return;
			}
			networkthread.IsBackground = true;
			networkthread.Priority = System.Threading.ThreadPriority.Normal;
			networkthread.Start();
			if(networkstream.CanRead || networkstream.CanWrite)
			 {
			 	sendbytes = System.Text.Encoding.ASCII.GetBytes("AUTH " + System.Environment.MachineName);
				try
				{
					disconnect.Enabled = true;
					networkstream.Write(sendbytes, 0, sendbytes.Length);
					
					
				}
				catch (Exception)
				{
					debuglog.Text = debuglog.Text + "Connection lost!\r\n";
					networkstream.Close();
					tcpclient.Close();
					return;
				}
			}
			setfokus.Enabled = true;
			connect.Enabled = false;
			disconnect.Enabled = true;
			btnRun.Enabled = true;

		}
		private void Form1_Load(object sender, System.EventArgs e)
		{

			System.Diagnostics.Process.EnterDebugMode();
			ToolTip tt = new ToolTip();
			
			tt.SetToolTip(this.IpGroupBox, "Skopiuj jedno z tych ip i daj je tym którzy mają wejść na twój server.");
			wyswietlmojeip();

		}
		public void wyswietlmojeip()
		{
            string hostName = Dns.GetHostName();
            IPHostEntry ip = Dns.GetHostByName(hostName);
            foreach( System.Net.IPAddress IP in ip.AddressList)
            {
            	this.MyIpList.Items.Add(IP.ToString());
            }
		}	

		private void refreshbtn_Click(object sender, System.EventArgs e)
		{
			pointer = 0;
			pointery = 0;
			pointerz = 0;
			xbox.Text = "";
			ybox.Text = "";
			zbox.Text = "";
			uint B = 0;
			IntPtr Pplayerbase = new System.IntPtr(playerbaseaddy);
			kernel32.ReadProcessMemory(RemoteProcess, Pplayerbase, buffer, 4, B);
			playerbase = System.BitConverter.ToUInt32(buffer, 0);
			pointer = playerbase + 0x48;
			IntPtr Pdata = new System.IntPtr(pointer);
			kernel32.ReadProcessMemory(RemoteProcess, Pdata, buffer, 4, B);
			xbox.Text = System.Convert.ToString(System.BitConverter.ToSingle(buffer, 0));
			uint C = 0;
			pointery = playerbase + 0x68;
			IntPtr Pdatay = new System.IntPtr(pointery);
			kernel32.ReadProcessMemory(RemoteProcess, Pdatay, buffery, 4, C);
			ybox.Text = System.Convert.ToString(System.BitConverter.ToSingle(buffery, 0));
			uint D = 0;
			pointerz = playerbase + 0x58;
			IntPtr Pdataz = new System.IntPtr(pointerz);
			kernel32.ReadProcessMemory(RemoteProcess, Pdataz, bufferz, 4, D);
			zbox.Text = System.Convert.ToString(System.BitConverter.ToSingle(bufferz, 0));
			debuglog.Text = debuglog.Text + "Playerbaseaddress: " + playerbaseaddy + " Playerbaseadressvalue: " + playerbase + "\r\n";
		}
		private void openproc_Click(object sender, System.EventArgs e)
		{
			try
			{
				p = Process.GetProcessesByName("Gothic2");
				int pid = p[0].Id;
				PiD = pid.ToString();
				UInt32 UPiD = UInt32.Parse(PiD);
				RemoteProcess = kernel32.OpenProcess(2035711, 0, UPiD);
				debuglog.Text = debuglog.Text + " Pomyślnie zlokalizowano otwartą gre! PiD: " + p[0].Id + "\r\n";

			}
            catch (Exception e1)
			{
				debuglog.Text = debuglog.Text + " EPIC FAIL! Nie udało sie zlokalizować otwartego procesu Gothic2.exe! " + e1.Message + "\r\n";
			}
		}
		private void savelog_Click(object sender, System.EventArgs e)
		{
			string path_to_file = "./log.txt";
			Encoding encoding = Encoding.UTF8;
			System.IO.StreamWriter streamwriter = new System.IO.StreamWriter(path_to_file, false, encoding);
			streamwriter.Write(debuglog.Text);
			streamwriter.Close();
		}
		private void disconnect_Click(object sender, System.EventArgs e)
		{
			debuglog.Text = debuglog.Text + "tcpclient.connected: " + tcpclient.Connected + "\r\n";
			networkstream.Close();
			networkstream.Dispose();
			connect.Enabled = true;
			disconnect.Enabled = false;
			debuglog.Text = debuglog.Text + "tcpclient.Connected:" + tcpclient.Connected + "tcpclient.Client.Connected:" + tcpclient.Client.Connected + "\r\n";

		}
		private void setfokus_Click(object sender, System.EventArgs e)
		{
			otherfokusguid = SMemory.ReadUInt(RemoteProcess, 0xAB3624, false);
			float x = SMemory.ReadFloat(RemoteProcess, playerbase + 0x48, false);
			float y = SMemory.ReadFloat(RemoteProcess, playerbase + 0x68, false);
			float z = SMemory.ReadFloat(RemoteProcess, playerbase + 0x58, false);
			byte Rot1 = SMemory.ReadByte(RemoteProcess, playerbase + 0x76C);
			int act = SMemory.ReadInt(RemoteProcess, playerbase + 0x1B8);
			int F4AniHand = SMemory.ReadInt(RemoteProcess, playerbase + 0x1C0);
			int F4AniBody = SMemory.ReadInt(RemoteProcess, playerbase + 0x1C8);
			int F4AniHead = SMemory.ReadInt(RemoteProcess, playerbase + 0x1CC);
			int rdw1 = SMemory.ReadInt(RemoteProcess, playerbase + 0x234);
			int rdw2 = SMemory.ReadInt(RemoteProcess, playerbase + 0x230);
			int Trnstnd = SMemory.ReadInt(RemoteProcess, playerbase + 0x42C);
			int TrnstndNx = SMemory.ReadInt(RemoteProcess, playerbase + 0x430);
			int Trnsprv = SMemory.ReadInt(RemoteProcess, playerbase + 0x1F0);
			int Trnsprv1 = SMemory.ReadInt(RemoteProcess, playerbase + 0x1F4);
			int wlkmd = SMemory.ReadInt(RemoteProcess, playerbase + 0x1F8);
			int wlkmd2 = SMemory.ReadInt(RemoteProcess, playerbase + 0x200);
			System.Text.Encoding enc = System.Text.Encoding.ASCII;
			byte[] createbytes = enc.GetBytes("CREATEPLAYER " + System.Environment.MachineName + " " + x + " " + y + " " + z + " " + Rot1 + " " + act + " " + F4AniHand + " " + F4AniBody + " " + F4AniHead + " " + rdw1 + " " + rdw2 + " " + Trnstnd + " " + TrnstndNx + " " + Trnsprv + " " + Trnsprv1 + " " + wlkmd + " " + wlkmd2);
			networkstream.Write(createbytes, 0, createbytes.Length);
			if (movementthread.IsAlive)
			{
				return;
			}
			movementthread = new System.Threading.Thread(new System.Threading.ThreadStart(updatemovement));
			movementthread.IsBackground = true;
			movementthread.Priority = System.Threading.ThreadPriority.Normal;
			movementthread.Start();

		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
		}

		private void tmrBSHited_Tick(object sender, System.EventArgs e)
		{
			this.iHit++;
			if (iHit > 2000)
			{
				this.iHit = 0;
				this.tmrBSHited.Enabled = false;
			}
		}

		private void tmrGoneDie_Tick(object sender, System.EventArgs e)
		{
			if (SMemory.ReadInt(RemoteProcess, playerbase + 0x1B8) == 1)
			{

				Thread.Sleep(100);
				user32.keybd_event(0x71, 0x3C, 0, 0);//F2
				user32.keybd_event(0x71, 0x3C, 0x2, 0);//F2
                user32.keybd_event(0x50, 0x19, 0, 0);//P
                user32.keybd_event(0x50, 0x19, 0x2, 0);//P
                user32.keybd_event(0x4C, 0x26, 0, 0);//L
                user32.keybd_event(0x4C, 0x26, 0x2, 0);//L
                user32.keybd_event(0x41, 0x1E, 0, 0);//A
                user32.keybd_event(0x41, 0x1E, 0x2, 0);//A
                user32.keybd_event(0x54, 0x14, 0, 0);//T
                user32.keybd_event(0x54, 0x14, 0x2, 0);//T
                user32.keybd_event(0x10, 0x2A, 0, 0);//Shift
                user32.keybd_event(0xBF, 0x35, 0, 0);// /

				Thread.Sleep(100);

				user32.keybd_event(0xBF, 0x35, 0x2, 0);// /
                user32.keybd_event(0x10, 0x2A, 0x2, 0);//Shift
                user32.keybd_event(0x53, 0x1F, 0, 0);//S
                user32.keybd_event(0x53, 0x1F, 0x2, 0);//S
                user32.keybd_event(0x54, 0x14, 0, 0);//T
                user32.keybd_event(0x54, 0x14, 0x2, 0);//T
                user32.keybd_event(0x41, 0x1E, 0, 0);//A
                user32.keybd_event(0x41, 0x1E, 0x2, 0);//A
                user32.keybd_event(0x4E, 0x31, 0, 0);//N
                user32.keybd_event(0x4E, 0x31, 0x2, 0);//N

				user32.keybd_event(0x44, 0x20, 0, 0);//D
                user32.keybd_event(0x44, 0x20, 0x2, 0);//D

				user32.keybd_event(0x10, 0x2A, 0, 0);//Shift
                user32.keybd_event(0xBF, 0x35, 0, 0);// /

				Thread.Sleep(100);

				user32.keybd_event(0xBF, 0x35, 0x2, 0);// /
                user32.keybd_event(0x10, 0x2A, 0x2, 0);//Shift

				Thread.Sleep(100);

                user32.keybd_event(0x32, 0x03, 0, 0);//2
                user32.keybd_event(0x32, 0x03, 0x2, 0);//2

				System.Threading.Thread.Sleep(20);

				user32.keybd_event(0x10, 0x2A, 0, 0);//Shift
                user32.keybd_event(0xBF, 0x35, 0, 0);// /
                Thread.Sleep(100);
                user32.keybd_event(0xBF, 0x35, 0x2, 0);// /
                user32.keybd_event(0x10, 0x2A, 0x2, 0);//Shift

				Thread.Sleep(50);

				user32.keybd_event(0x57, 0x11, 0, 0);//W
                user32.keybd_event(0x57, 0x11, 0x2, 0);//W

                user32.keybd_event(0x4F, 0x18, 0, 0);//O
                user32.keybd_event(0x4F, 0x18, 0x2, 0);//O

                user32.keybd_event(0x55, 0x16, 0, 0);//U
                user32.keybd_event(0x55, 0x16, 0x2, 0);//U

                user32.keybd_event(0x4E, 0x31, 0, 0);//N
                user32.keybd_event(0x4E, 0x31, 0x2, 0);//N

                user32.keybd_event(0x44, 0x20, 0, 0);//D
                user32.keybd_event(0x44, 0x20, 0x2, 0);//D

                user32.keybd_event(0x45, 0x12, 0, 0);//E
                user32.keybd_event(0x45, 0x12, 0x2, 0);//E

                System.Threading.Thread.Sleep(20);

                user32.keybd_event(0x44, 0x20, 0, 0);//D
                user32.keybd_event(0x44, 0x20, 0x2, 0);//D

                user32.keybd_event(0x42, 0x30, 0, 0);//B
                user32.keybd_event(0x42, 0x30, 0x2, 0);//B

                user32.keybd_event(0x0D, 0x1C, 0, 0);//ENTER
                user32.keybd_event(0x0D, 0x1C, 0x2, 0); //ENTER

                user32.keybd_event(0x01, 0x01, 0, 0);
                user32.keybd_event(0x01, 0x01, 0x2, 0);
				Thread.Sleep(10000);
				if (SMemory.ReadInt(RemoteProcess,playerbase + 0x1B8) == 1)
				{
					SMemory.WriteInt(RemoteProcess, playerbase + 0x1B8, 2);
				}


			}


		}

		private void btnInputTest_Click(object sender, System.EventArgs e)
		{
			this.tmrGoneDie.Enabled = true;
        }



		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://forum.example/showthread.php?t=24772");
		}

		private void lnkAd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://site.example/");
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
			//First, check for updates
				if(txtGothicEXEFile.Text != "default")
				{
					FileStream Gothic2File = new FileStream(txtGothicEXEFile.Text, FileMode.Open, FileAccess.Read, FileShare.Read, 8192);
						 
					if (Gothic2File.CanSeek == true || Gothic2File.CanRead == true){

						System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
					
						md5.ComputeHash(Gothic2File);
						System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
						string md5checksum = encoding.GetString(md5.Hash);

						if("<Ck?????N?6??\u001C?2" != md5checksum)
						{
							ClientSize = new System.Drawing.Size (280, 213);
							UpdateProgress.Visible = true;
							btnRun.Text = "Aktualizuje Gothic'a";
							btnRun.Enabled = false;

							Gothic2File.Close();
							try
							{
	//Basic HTTP Stream
								RdownloadGothic2exe = (System.Net.HttpWebRequest) System.Net.WebRequest.Create("http://updates.example/gothic/nk/inne/Gothic2.exe");
								RdownloadGothic2exe.Credentials = System.Net.CredentialCache.DefaultCredentials;
					 			//Sending Request    
								Gothic2Response = (System.Net.HttpWebResponse) RdownloadGothic2exe.GetResponse();
								// initiate the download loop
								long ExeTotalLength = Gothic2Response.ContentLength;  
								
								streamexe = Gothic2Response.GetResponseStream();
								PlaceExeOnDisk = new System.IO.MemoryStream();
								int bytesSize = 0;
								byte[] downBuffer = new byte [2048];
								while((bytesSize = streamexe.Read(downBuffer,0,downBuffer.Length))>0)
								{
									PlaceExeOnDisk.Write(downBuffer, 0, bytesSize);
									 this.Invoke(new UpdateProgessCallback(this.exeupdateprogess),new object[] {PlaceExeOnDisk.Length, ExeTotalLength});
	
								}
								byte[] downloadedExe = ((System.IO.MemoryStream) PlaceExeOnDisk).ToArray();
								System.Security.Cryptography.MD5 downloadMd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
								string downloadedChecksum = BitConverter.ToString(downloadMd5.ComputeHash(downloadedExe)).Replace("-", "");
								if (!string.Equals(downloadedChecksum, md5_currentpatch, StringComparison.OrdinalIgnoreCase))
								{
									throw new InvalidDataException("Suma kontrolna pobranego pliku Gothic2.exe jest nieprawidłowa.");
								}
								File.WriteAllBytes(txtGothicEXEFile.Text, downloadedExe);
							}
							catch (Exception ay)
							{
								debuglog.Text = debuglog.Text + ay.Message + "\r\n";
							}
						}
						else
						{
							Gothic2File.Close();
						}

					}
					else{
						Gothic2File.Close();
					}
					
					if(UpdateProgress.Value > 0)
					{
						UpdateProgress.Value = 0;
						ClientSize = new System.Drawing.Size (280, 200);
						UpdateProgress.Visible = false;
						btnRun.Text = "Gra uruchomiona...";
						streamexe.Close();
						PlaceExeOnDisk.Close();
						
						
					}
					System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
					startInfo.FileName = txtGothicEXEFile.Text;
					if(chkboxWindow.Checked)
					{
						startInfo.Arguments = "-zwindow";
					}
					System.Diagnostics.Process.Start(startInfo);
					try
					{
						p = Process.GetProcessesByName("Gothic2");
						int pid = p[0].Id;
						PiD = pid.ToString();
						UInt32 UPiD = UInt32.Parse(PiD);
						RemoteProcess = kernel32.OpenProcess(2035711, 0, UPiD);
						setfokus.Enabled = true;
						debuglog.Text = debuglog.Text + " Pomyślnie zlokalizowano otwartą gre! PiD: " + p[0].Id + "\r\n";
						this.tmrMyNpcPointer.Enabled = true;
						this.IsGothicRunning.Enabled = true;

					}
		            catch (Exception e1)
					{
						debuglog.Text = debuglog.Text + " EPIC FAIL! Nie udało sie zlokalizować otwartego procesu Gothic2.exe! " + e1.Message + "\r\n";
					}
				}
				else
				{
					debuglog.Text = debuglog.Text + "Nie podano ścieżki do gothic2.exe!\r\n";
				}
		}
		private void exeupdateprogess(long BytesRead, long TotalBytes)
		{
			UpdateProgressValue = Convert.ToInt32(BytesRead * 100 / TotalBytes);
		 	UpdateProgress.Value = UpdateProgressValue;
		}

		private void btnSaveSettings_Click(object sender, System.EventArgs e)
		{
			string path_to_file = "./config.cfg";
			Encoding encoding = Encoding.UTF8;
			System.IO.StreamWriter streamwriter = new System.IO.StreamWriter(path_to_file, false, encoding);
			streamwriter.WriteLine(txtGothicEXEFile.Text);
            if(chkboxUpdate.Checked)
            {
                streamwriter.WriteLine("update = true");
            }
            else
            {
               streamwriter.WriteLine("update = false");
            }
            if(chkboxWindow.Checked)
            {
                streamwriter.WriteLine("window = true");
            }
            else
            {
                streamwriter.WriteLine("window = false");
            }
            System.Windows.Forms.MessageBox.Show("Ustawienia zapisane!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			streamwriter.Close();
		}

		private void tabZakladki_Click(object sender, System.EventArgs e)
		{
			if (tabZakladki.SelectedTab == tabLogs)
			{
				this.ClientSize = new System.Drawing.Size (280, 325);
			}
			if (tabZakladki.SelectedTab == tabGame)
			{
				this.ClientSize = new System.Drawing.Size (280, 200);
			}
			if (tabZakladki.SelectedTab == tabSettings)
			{
				this.ClientSize = new System.Drawing.Size (280, 200);
			}
			if(tabZakladki.SelectedTab == tabDev)
			{
    			this.ClientSize = new System.Drawing.Size (280, 205);
			}
			if(tabZakladki.SelectedTab == tabServer)
			{
				this.ClientSize = new System.Drawing.Size(280,275);
			}
		}

		private void btnRunSRV_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
				startInfo.FileName = "./g2nk-csserver.exe";
				System.Diagnostics.Process.Start(startInfo);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("Nie odnaleziono exe serwera, wgraj ponownie Gothic Multiplayer Arena Serwer!", "Brak exe serwera!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		private void CopyIpBtn_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetText(MyIpList.Text);
		}

		private void tmrMyNpcPointer_Tick(object sender, EventArgs e)
		{
			Process[] p = Process.GetProcessesByName("Gothic2");
			if (p.Length == 1)
			{
				 playerbase = SMemory.ReadUInt(RemoteProcess, 0x8CECBC);
				 if(playerbase != 0)
				 {
				 	 tmrMyNpcPointer.Enabled = false;
				 	 System.Threading.Thread fokusthread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
				 	 {
				 	 	 try
				 	 	 {
				 	 	 	 setfokus_auto();
				 	 	 }
				 	 	 catch (Exception ex)
				 	 	 {
				 	 	 	 debuglog.Invoke(new System.Windows.Forms.MethodInvoker(delegate { debuglog.Text = debuglog.Text + ex.Message; }));
				 	 	 }
				 	 }));
				 	 fokusthread.IsBackground = true;
				 	 fokusthread.Start();
				 }
			}
		}

		private void IsGothicRunning_Tick(object sender, EventArgs e)
		{
			Process[] p = Process.GetProcessesByName("Gothic2");
			if(p.Length == 1)
			{
				if(btnRun.Enabled == true){
				 this.btnRun.Enabled = false;
				 this.btnRun.Text = "Gra uruchomiona...";
				}
			}
			else
			{
				if(btnRun.Enabled == false){
					tmrMyNpcPointer.Enabled = false;
					this.btnRun.Enabled = true;
					this.btnRun.Text = "Uruchom Grę";
					this.IsGothicRunning.Enabled = false;
					this.setfokus.Enabled = false;
				}
			}
		}

		private void setfokus_Click_1(object sender, EventArgs e)
		{
			
		}
		
		//Methods
		
		public void setfokus_auto(){
			System.Threading.Thread.Sleep(15000);

			user32.keybd_event(0x42, 0x30, 0, 0);//B
			user32.keybd_event(0x42, 0x30, 0x2, 0);//B
			System.Threading.Thread.Sleep(100);
				user32.keybd_event(0x4d, 0x32, 0, 0);//M
				user32.keybd_event(0x4d, 0x32, 0x2, 0);//M

				user32.keybd_event(0x41, 0x1E, 0, 0);//A
				user32.keybd_event(0x41, 0x1E, 0x2, 0);//A

				user32.keybd_event(0x52, 0x13, 0, 0);//R
				user32.keybd_event(0x52, 0x13, 0x2, 0);//R

				user32.keybd_event(0x56, 0x2F, 0, 0);//V
				user32.keybd_event(0x56, 0x2F, 0x2, 0);//V

				user32.keybd_event(0x49, 0x17, 0, 0);//I
				user32.keybd_event(0x49, 0x17, 0x2, 0);//I

				user32.keybd_event(0x4E, 0x31, 0, 0);//N
				user32.keybd_event(0x4E, 0x31, 0x2, 0);//N
			System.Threading.Thread.Sleep(100);

			user32.keybd_event(0x42, 0x30, 0, 0);//B
			user32.keybd_event(0x42, 0x30, 0x2, 0);//B
			System.Threading.Thread.Sleep(100);
				user32.keybd_event(0x71, 0x3C, 0, 0);//F2
				user32.keybd_event(0x71, 0x3C, 0x2, 0);//F2

				user32.keybd_event(0x49, 0x17, 0, 0);//I
				user32.keybd_event(0x49, 0x17, 0x2, 0);//I

				user32.keybd_event(0x50, 0x19, 0, 0);//P
				user32.keybd_event(0x50, 0x19, 0x2, 0);//P

				user32.keybd_event(0x43, 0x2E, 0, 0);//C
				user32.keybd_event(0x43, 0x2E, 0x2, 0);//C

				user32.keybd_event(0x10, 0x2A, 0, 0);//Shift
				user32.keybd_event(0xBF, 0x35, 0, 0);// /
			System.Threading.Thread.Sleep(100);

				user32.keybd_event(0xBF, 0x35, 0x2, 0);// /
				user32.keybd_event(0x10, 0x2A, 0x2, 0);//Shift

				user32.keybd_event(0x45, 0x12, 0, 0);//E
				user32.keybd_event(0x45, 0x12, 0x2, 0);//E

				user32.keybd_event(0x33, 0x04, 0, 0);//3
				user32.keybd_event(0x33, 0x04, 0x2, 0);//3

				user32.keybd_event(0x50, 0x19, 0, 0);//P
				user32.keybd_event(0x50, 0x19, 0x2, 0);//P

				user32.keybd_event(0x0D, 0x1C, 0, 0);//ENTER
				user32.keybd_event(0x0D, 0x1C, 0x2, 0); //ENTER

				user32.keybd_event(0x1B, 0x01, 0, 0); //ESC
				user32.keybd_event(0x1B, 0x01, 0x2, 0); //ESC
			System.Threading.Thread.Sleep(50);

			while(true)
			{
				this.otherfokusguid = SMemory.ReadUInt(RemoteProcess, 0xAB3624, false);
				if(this.otherfokusguid != 0)
				{
					break;
				}
				System.Threading.Thread.Sleep(200);
			}
      
			float x = SMemory.ReadFloat(RemoteProcess,playerbase+0x48,false);//x
			float y = SMemory.ReadFloat(RemoteProcess,playerbase+0x68,false);//y
			float z = SMemory.ReadFloat(RemoteProcess,playerbase+0x58,false);//z
			byte Rot1 = SMemory.ReadByte(RemoteProcess,playerbase+0x76C);//Rot1
			int act = SMemory.ReadInt(RemoteProcess,playerbase+0x1B8);//act
			int F4AniHand = SMemory.ReadInt(RemoteProcess,playerbase+0x1C0);//f4anihand
			int F4AniBody = SMemory.ReadInt(RemoteProcess,playerbase+0x1C8);//f4anibody
			int F4AniHead = SMemory.ReadInt(RemoteProcess,playerbase+0x1CC);//f4anihead
			int rdw1 = SMemory.ReadInt(RemoteProcess,playerbase+0x234);//rdw
			int rdw2 = SMemory.ReadInt(RemoteProcess,playerbase+0x230);//rdw1
			int Trnstnd = SMemory.ReadInt(RemoteProcess,playerbase+0x42C);//trnstnd
			int TrnstndNx = SMemory.ReadInt(RemoteProcess,playerbase+0x430);//trnstndnx
			int Trnsprv = SMemory.ReadInt(RemoteProcess,playerbase+0x1F0);//trnsprv
			int Trnsprv1 = SMemory.ReadInt(RemoteProcess,playerbase+0x1F4);//Trnsprv1
			int wlkmd = SMemory.ReadInt(RemoteProcess,playerbase+0x1F8);//wlkmd
			int wlkmd2 = SMemory.ReadInt(RemoteProcess,playerbase+0x200);//wlkmd2
			byte[] createbytes = System.Text.Encoding.ASCII.GetBytes("CREATEPLAYER "+System.Environment.MachineName+" "+x+" "+y+" "+z+" "+Rot1+" "+act+" "+F4AniHand+" "+F4AniBody+" "+F4AniHead+" "+rdw1+" "+rdw2+" "+Trnstnd+" "+TrnstndNx+" "+Trnsprv+" "+Trnsprv1+" "+wlkmd+" "+wlkmd2);
			this.networkstream.Write(createbytes, 0, createbytes.Length);
			if (this.movementthread.IsAlive)
			{
				return;
			}
			this.movementthread = new System.Threading.Thread(new System.Threading.ThreadStart(updatemovement));
			this.movementthread.IsBackground = true;
			this.movementthread.Priority = System.Threading.ThreadPriority.Normal;
			this.movementthread.Start();	
		}

		public void updatemovement()
		{
			try
			{
				while (true)
				{
					byte[] movebytes;
					if (iHit == 0 && SMemory.ReadByte(RemoteProcess, playerbase + 0x76C) == 26)
					{
						this.Invoke(new System.Windows.Forms.MethodInvoker(delegate { tmrBSHited.Enabled = true; }));
						movebytes = System.Text.Encoding.ASCII.GetBytes("MOVE " + SessionID
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x48, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x68, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x58, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1B8, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1C0, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1C8, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1CC, false)
							+ " 26 " + SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1B8, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x3C, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x40, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x44, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x64, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x5C, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x60, false)
							+ " " + SMemory.ReadByte(RemoteProcess, playerbase + 0x250) + " ");
					}
					else if (iHit == 0 && SMemory.ReadByte(RemoteProcess, playerbase + 0x76C) != 26)
					{
						movebytes = System.Text.Encoding.ASCII.GetBytes("MOVE " + SessionID
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x48, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x68, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x58, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1B8, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1C0, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1C8, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1CC, false)
							+ " " + SMemory.ReadByte(RemoteProcess, playerbase + 0x76C)
							+ " " + SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1B8, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x3C, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x40, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x44, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x64, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x5C, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x60, false)
							+ " " + SMemory.ReadByte(RemoteProcess, playerbase + 0x250) + " ");
					}
					else
					{
						movebytes = System.Text.Encoding.ASCII.GetBytes("MOVE " + SessionID
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x48, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x68, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x58, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1B8, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1C0, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1C8, false)
							+ " " + SMemory.ReadInt(RemoteProcess, playerbase + 0x1CC, false)
							+ " 26 " + SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1B8, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x3C, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x40, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x44, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x64, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x5C, false)
							+ " " + SMemory.ReadFloat(RemoteProcess, playerbase + 0x60, false)
							+ " " + SMemory.ReadByte(RemoteProcess, playerbase + 0x250) + " ");
					}
					networkstream.Write(movebytes, 0, movebytes.Length);
					System.Threading.Thread.Sleep(50);
				}
			}
			catch (Exception ex)
			{
				debuglog.Invoke(new System.Windows.Forms.MethodInvoker(delegate { debuglog.Text = debuglog.Text + ex.Message; }));
			}
		}

		public void handlenetwork()
		{
			byte[] receivebuffer = new byte[tcpclient.ReceiveBufferSize];
			while (true)
			{
				try
				{
					System.Array.Clear(receivebuffer, 0, receivebuffer.Length);
					if (networkstream.Read(receivebuffer, 0, tcpclient.ReceiveBufferSize) == 0)
					{
						throw new System.IO.EndOfStreamException();
					}
					returndata = System.Text.Encoding.ASCII.GetString(receivebuffer);
					debuglog.Invoke(UpdateDelegate);
				}
				catch (Exception)
				{
					networkstream.Close();
					tcpclient.Close();
					return;
				}
				System.Threading.Thread.Sleep(50);
			}
		}

		public string cut_nulls(string returndata)
		{
			returndata = returndata.Remove(returndata.IndexOf(Microsoft.VisualBasic.Strings.Chr(0)), returndata.Length - returndata.IndexOf(Microsoft.VisualBasic.Strings.Chr(0)));
			return returndata;
		}

		public void invoke_it()
		{
			if (returndata.Contains("AUTH OK"))
			{
				debuglog.Text = debuglog.Text + "[Authclient] Connection Accepted!\r\n";
				cut_nulls(returndata);
				return;
			}
			if (returndata.Contains("ID"))
			{
				string[] idparts = returndata.Split(' ');
				debuglog.Text = debuglog.Text + " Got ID: " + idparts[1] + "\r\n";
				SessionID = int.Parse(idparts[1]);
				return;
			}
			if (returndata.Contains("SMOVE"))
			{
				string[] moveparts = returndata.Split(' ');
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x48, float.Parse(moveparts[1]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x68, float.Parse(moveparts[2]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x58, float.Parse(moveparts[3]));
				if (SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1B8, false) != int.Parse(moveparts[4]))
				{
					SMemory.WriteInt(RemoteProcess, otherfokusguid + 0x1B8, int.Parse(moveparts[4]));
				}
				if (SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1C0, false) != int.Parse(moveparts[5]))
				{
					SMemory.WriteInt(RemoteProcess, otherfokusguid + 0x1C0, int.Parse(moveparts[5]));
				}
				if (SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1C8, false) != int.Parse(moveparts[6]))
				{
					SMemory.WriteInt(RemoteProcess, otherfokusguid + 0x1C8, int.Parse(moveparts[6]));
				}
				if (SMemory.ReadInt(RemoteProcess, otherfokusguid + 0x1CC, false) != int.Parse(moveparts[7]))
				{
					SMemory.WriteInt(RemoteProcess, otherfokusguid + 0x1CC, int.Parse(moveparts[7]));
				}
				SMemory.WriteInt(RemoteProcess, playerbase + 0x1B8, int.Parse(moveparts[8]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x3C, float.Parse(moveparts[9]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x40, float.Parse(moveparts[10]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x44, float.Parse(moveparts[11]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x64, float.Parse(moveparts[12]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x5C, float.Parse(moveparts[13]));
				SMemory.WriteFloat(RemoteProcess, otherfokusguid + 0x60, float.Parse(moveparts[14]));
				SMemory.WriteByte(RemoteProcess, otherfokusguid + 0x250, byte.Parse(moveparts[15]));
				return;
			}
			debuglog.Text = debuglog.Text + "[Authclient] Unexpected Packet: " + cut_nulls(returndata) + " Length: " + returndata.Length + "\r\n";
		}

		private delegate void UpdateProgessCallback(long BytesRead, long TotalBytes);
	}
}
