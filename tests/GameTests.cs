using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Magic;
using Xunit;

namespace g2nk_cs_klient.Tests
{
	public class GameTests
	{
		static readonly string Game = Path.Combine(Klient.Bin, "Gothic2.exe");
		// What the stand-in game holds for the player, as CREATEPLAYER and MOVE send it.
		static readonly string Create = "CREATEPLAYER " + Environment.MachineName + " 100 200 300 0 100 10 20 15 1 3 50 500 5 6 7 8";
		const string Move = "MOVE 0 100 200 300 100 10 20 15 0 100 1 0 0 0 0 1 0 ";

		/// <summary>The update server's part, played by the test through the proxy setting: it answers every GET with the file.</summary>
		static TcpListener UpdateServer(byte[] file)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						using (Socket client = listener.AcceptSocket())
						using (StreamReader request = new StreamReader(new NetworkStream(client)))
						{
							while (request.ReadLine() != "")
							{
							}
							client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + file.Length + "\r\nConnection: close\r\n\r\n").Concat(file).ToArray());
						}
					}
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
			return listener;
		}

		[Fact]
		public void J8_run_refuses_a_wrong_update_starts_the_game_in_a_window_and_follows_it()
		{
			TcpListener update = UpdateServer(Encoding.ASCII.GetBytes("nie ta wersja"));
			byte[] kept = File.ReadAllBytes(Game);
			using (Klient k = new Klient(Game + "\nupdate = true\nwindow = true\n"))
			using (Serwer serwer = k.Connect())
			{
				k.Click("btnRun_Click");
				update.Stop();
				k.Get<System.Windows.Forms.Timer>("tmrMyNpcPointer").Enabled = false;
				Assert.Contains("Suma kontrolna pobranego pliku Gothic2.exe jest nieprawidłowa.", k.Log);
				Assert.Equal(kept, File.ReadAllBytes(Game));
				Process game = k.Form.p[0];
				Assert.Contains(" Pomyślnie zlokalizowano otwartą gre! PiD: " + game.Id + "\r\n", k.Log);
				Assert.Contains("-zwindow", File.ReadAllText("/proc/" + game.Id + "/cmdline"));
				Button run = k.Get<Button>("btnRun");
				Assert.Equal("Gra uruchomiona...", run.Text);
				Assert.False(run.Enabled);
				game.Kill();
				k.WaitFor(() => run.Enabled);
				Assert.Equal("Uruchom Grę", run.Text);
			}
		}

		[Fact]
		public void Run_without_update_server_logs_it_and_starts_the_game_without_window()
		{
			UpdateServer(null).Stop();
			using (Klient k = new Klient(Game + "\nupdate = true\nwindow = false\n"))
			using (Serwer serwer = k.Connect())
			{
				k.Click("btnRun_Click");
				k.Get<System.Windows.Forms.Timer>("tmrMyNpcPointer").Enabled = false;
				Assert.Contains("Error: ConnectFailure", k.Log);
				int pid = k.Form.p[0].Id;
				Assert.Contains(" Pomyślnie zlokalizowano otwartą gre! PiD: " + pid, k.Log);
				Assert.DoesNotContain("-zwindow", File.ReadAllText("/proc/" + pid + "/cmdline"));
			}
		}

		[Fact]
		public void Run_with_the_default_path_starts_nothing()
		{
			using (Klient k = new Klient("default\n"))
			{
				k.Click("btnRun_Click");
				Assert.EndsWith("Nie podano ścieżki do gothic2.exe!\r\n", k.Log);
				Assert.Empty(Process.GetProcessesByName("Gothic2"));
			}
		}

		[Fact]
		public void J9_the_game_is_bound_by_itself_and_moves_are_sent()
		{
			UpdateServer(null).Stop();
			using (Klient k = new Klient(Game + "\n"))
			using (Serwer serwer = k.Connect())
			{
				k.Click("btnRun_Click");
				// The binding waits for the game in the background: the window keeps answering.
				Stopwatch czas = Stopwatch.StartNew();
				k.WaitFor(() => !k.Get<System.Windows.Forms.Timer>("tmrMyNpcPointer").Enabled);
				Assert.True(czas.Elapsed.TotalSeconds < 5, "Okno nie odpowiadało przez " + czas.Elapsed);
				k.WaitFor(() => serwer.Received.Contains(Move), 40);
				Assert.Contains(Create + "MOVE ", serwer.Received);
			}
		}

		[Fact]
		public void J10_dev_tab_attaches_shows_the_position_and_binds_the_npc()
		{
			using (Klient k = new Klient())
			using (Process game = Klient.StartGame())
			using (Serwer serwer = k.Connect())
			{
				k.Click("openproc_Click");
				Assert.Contains(" Pomyślnie zlokalizowano otwartą gre! PiD: " + game.Id + "\r\n", k.Log);
				k.Click("refreshbtn_Click");
				Assert.Equal(new[] { "100", "200", "300" }, new[] { "xbox", "ybox", "zbox" }.Select(box => k.Get<TextBox>(box).Text));
				k.Get<TabControl>("tabZakladki").SelectedTab = k.Get<TabPage>("tabDev");
				k.Get<Button>("setfokus").PerformClick();
				k.WaitFor(() => serwer.Received.Contains(Create + Move + "MOVE "));
				// Binding again sends the player once more while the moves go on.
				k.Get<Button>("setfokus").PerformClick();
				k.WaitFor(() => serwer.Received.LastIndexOf(Create) > serwer.Received.IndexOf(Create));
			}
		}

		[Fact]
		public void Attach_without_a_game_logs_the_failure()
		{
			using (Klient k = new Klient())
			{
				k.Click("openproc_Click");
				Assert.Contains(" EPIC FAIL! Nie udało sie zlokalizować otwartego procesu Gothic2.exe! ", k.Log);
			}
		}

		[Fact]
		public void Refresh_reads_no_more_than_its_buffers_hold()
		{
			using (Klient k = new Klient())
			using (Process game = Klient.StartGame())
			{
				k.Click("openproc_Click");
				// Room past the eight bytes shows a read that would run beyond them.
				Func<byte[]> roomy = () => Enumerable.Repeat((byte)0xEE, 12).ToArray();
				k.Form.buffer = roomy();
				k.Form.buffery = roomy();
				k.Form.bufferz = roomy();
				k.Click("refreshbtn_Click");
				Assert.Equal("300", k.Get<TextBox>("zbox").Text);
				Assert.All(new[] { k.Form.buffer, k.Form.buffery, k.Form.bufferz }, b => Assert.All(b.Skip(8), x => Assert.Equal(0xEE, x)));
			}
		}

		[Fact]
		public void Hit_state_is_sent_as_26_and_tmrBSHited_ticks()
		{
			using (Klient k = new Klient())
			using (Process game = Klient.StartGame())
			using (Serwer serwer = k.Connect())
			{
				k.Click("openproc_Click");
				k.Click("refreshbtn_Click");
				SMemory.WriteByte(k.Form.RemoteProcess, k.Form.playerbase + player.BODYSTATE, bodystates.BS_HIT);
				k.Click("setfokus_Click");
				k.WaitFor(() => serwer.Received.Contains("MOVE 0 100 200 300 100 10 20 15 26 100 "));
				k.WaitFor(() => k.Get<System.Windows.Forms.Timer>("tmrBSHited").Enabled);
				k.WaitFor(() => k.Form.iHit > 0);
			}
		}
	}
}
