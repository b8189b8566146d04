using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Magic;
using Xunit;

namespace g2nk_cs_klient.Tests
{
	public class NetworkTests
	{
		[Fact]
		public void J4_run_server_starts_the_server_from_the_working_folder()
		{
			using (Klient k = new Klient())
			{
				File.Copy(Path.Combine(Klient.Bin, "g2nk-csserver.exe"), "g2nk-csserver.exe");
				Assert.Null(k.ClickClosingBox("btnRunSRV_Click"));
				try
				{
					TcpClient tcp = new TcpClient();
					k.WaitFor(() => { try { tcp.Connect("127.0.0.1", 1337); return true; } catch (SocketException) { return false; } });
					using (tcp)
					{
						tcp.GetStream().Write(Encoding.ASCII.GetBytes("AUTH test"), 0, 9);
						byte[] answer = new byte[7];
						tcp.GetStream().Read(answer, 0, 7);
						Assert.Equal("AUTH OK", Encoding.ASCII.GetString(answer));
					}
				}
				finally
				{
					Process.Start("pkill", "-f g2nk-csserver.exe").WaitForExit();
				}
			}
		}

		[Fact]
		public void Run_server_without_its_exe_shows_a_box()
		{
			using (Klient k = new Klient())
			{
				Assert.Equal("Brak exe serwera!", k.ClickClosingBox("btnRunSRV_Click"));
			}
		}

		[Fact]
		public void J5_connect_authenticates_and_takes_a_two_digit_id()
		{
			using (Klient k = new Klient())
			using (Serwer serwer = k.Connect())
			{
				Assert.Equal("AUTH " + Environment.MachineName, serwer.Received);
				Assert.False(k.Get<Button>("connect").Enabled);
				Assert.True(k.Get<Button>("disconnect").Enabled && k.Get<Button>("btnRun").Enabled && k.Get<Button>("setfokus").Enabled);
				serwer.Send("AUTH OK");
				serwer.Send("ID 12 ");
				k.WaitFor(() => k.Log.Contains("Got ID: 12\r\n"));
				Assert.Contains("[Authclient] Connection Accepted!", k.Log);
				Assert.Equal(12, k.Form.SessionID);
			}
		}

		[Fact]
		public void Connect_logs_an_unexpected_packet_once_and_without_the_bytes_before_it()
		{
			using (Klient k = new Klient())
			using (Serwer serwer = k.Connect())
			{
				serwer.Send("AUTH OK");
				serwer.Send("HELLO ");
				serwer.Close();
				Stopwatch czas = Stopwatch.StartNew();
				k.WaitFor(() => czas.ElapsedMilliseconds > 500);
				Assert.Contains("[Authclient] Unexpected Packet: HELLO  Length: ", k.Log);
				Assert.Single(Regex.Matches(k.Log, "Unexpected Packet"));
			}
		}

		[Fact]
		public void Connect_without_ip_shows_a_box_and_stays_unconnected()
		{
			using (Klient k = new Klient())
			{
				Assert.Equal("Serwer IP", k.ClickClosingBox("connect_Click"));
				Assert.Contains(" Nie wpisałeś IP Serwera!", k.Log);
				Assert.True(k.Get<Button>("connect").Enabled);
				Assert.False(k.Get<Button>("disconnect").Enabled);
			}
		}

		[Fact]
		public void J6_disconnect_closes_the_stream_and_connect_works_again()
		{
			using (Klient k = new Klient())
			{
				using (Serwer serwer = k.Connect())
				{
					k.Click("disconnect_Click");
					Assert.Contains("tcpclient.connected: True\r\n", k.Log);
					Assert.Contains("tcpclient.Connected:False", k.Log);
					Assert.False(k.Form.networkstream.CanRead);
					Assert.True(k.Get<Button>("connect").Enabled);
					Assert.False(k.Get<Button>("disconnect").Enabled);
				}
				using (Serwer again = k.Connect())
				{
					Assert.True(k.Get<Button>("disconnect").Enabled);
				}
			}
		}

		[Fact]
		public void J7_the_other_players_move_is_written_into_the_game()
		{
			using (Klient k = new Klient())
			using (Process game = Klient.StartGame())
			using (Serwer serwer = k.Connect())
			{
				k.Click("openproc_Click");
				k.Click("refreshbtn_Click");
				k.Click("setfokus_Click");
				serwer.Send("SMOVE 555.5 666 777 90 11 22 33 42 0.5 0.25 0.125 0.3 0.2 0.1 3 ");
				IntPtr h = k.Form.RemoteProcess;
				uint npc = k.Form.otherfokusguid;
				k.WaitFor(() => SMemory.ReadFloat(h, npc + player.X, false) == 555.5f);
				Assert.Equal(new[] { 666f, 777f, 0.5f, 0.25f, 0.125f, 0.3f, 0.2f, 0.1f }, Array.ConvertAll(new[] { player.Y, player.Z, player.XROT, player.ZROT, player.YROT, player.NXROT, player.NYROT, player.NZROT }, o => SMemory.ReadFloat(h, npc + o, false)));
				Assert.Equal(new[] { 90, 11, 22, 33 }, Array.ConvertAll(new[] { player.HEALTH, player.MANA, player.STRENGTH, player.DEXTERITY }, o => SMemory.ReadInt(h, npc + o)));
				Assert.Equal(3, SMemory.ReadByte(h, npc + player.FIGHT_POS));
				Assert.Equal(42, SMemory.ReadInt(h, k.Form.playerbase + player.HEALTH));
			}
		}
	}
}
