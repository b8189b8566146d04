using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace g2nk_cs_klient.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void J1_start_makes_a_missing_config_and_reads_path_and_boxes_from_it()
		{
			using (Klient k = new Klient())
			{
				Assert.Equal("Gothic2 Klient by LanroMex", k.Form.Text);
				Assert.Equal(new[] { "Multiplayer", "Serwer", "Ustawienia", "Logi", "Dev" }, k.Get<TabControl>("tabZakladki").TabPages.Cast<TabPage>().Select(t => t.Text));
				Assert.True(File.Exists("config.cfg"));
			}
			using (Klient k = new Klient("/gry/Gothic2.exe\nupdate = false\nwindow = true\n"))
			{
				Assert.Equal("/gry/Gothic2.exe", k.Get<TextBox>("txtGothicEXEFile").Text);
				Assert.False(k.Get<CheckBox>("chkboxUpdate").Checked);
				Assert.True(k.Get<CheckBox>("chkboxWindow").Checked);
			}
		}

		[Fact]
		public void J2_save_writes_the_settings_that_the_next_start_reads()
		{
			using (Klient k = new Klient())
			{
				k.Get<TextBox>("txtGothicEXEFile").Text = "/gry/Gothic2.exe";
				k.Get<CheckBox>("chkboxUpdate").Checked = true;
				k.Get<CheckBox>("chkboxWindow").Checked = false;
				Assert.NotNull(k.ClickClosingBox("btnSaveSettings_Click"));
				Assert.Equal(new[] { "/gry/Gothic2.exe", "update = true", "window = false" }, File.ReadAllLines("config.cfg"));
				using (Klient next = new Klient(File.ReadAllText("config.cfg")))
				{
					Assert.Equal("/gry/Gothic2.exe", next.Get<TextBox>("txtGothicEXEFile").Text);
					Assert.True(next.Get<CheckBox>("chkboxUpdate").Checked);
					Assert.False(next.Get<CheckBox>("chkboxWindow").Checked);
				}
			}
		}

		[Fact]
		public void J3_server_tab_lists_own_addresses_and_copies_the_selected_one()
		{
			using (Klient k = new Klient())
			{
				ListBox list = k.Get<ListBox>("MyIpList");
				string[] own = Dns.GetHostAddresses(Dns.GetHostName()).Select(a => a.ToString()).ToArray();
				Assert.NotEmpty(list.Items);
				Assert.All(list.Items.Cast<string>(), ip => Assert.Contains(ip, own));
				list.SelectedIndex = list.Items.Count - 1;
				k.Click("CopyIpBtn_Click");
				Assert.Equal(list.Items[list.Items.Count - 1], Clipboard.GetText());
			}
		}

		[Fact]
		public void J11_save_log_writes_the_log_text()
		{
			using (Klient k = new Klient())
			{
				Assert.Contains("Spróbuję wczytać ścieżkę", k.Log);
				k.Click("savelog_Click");
				Assert.Equal(k.Log, File.ReadAllText("log.txt"));
			}
		}

		[Fact]
		public void J12_each_tab_gives_the_window_its_size()
		{
			using (Klient k = new Klient())
			{
				TabControl tabs = k.Get<TabControl>("tabZakladki");
				int[] heights = { 200, 275, 200, 325, 205 };
				for (int i = 0; i < heights.Length; i++)
				{
					tabs.SelectedIndex = i;
					k.Click("tabZakladki_Click");
					Assert.Equal(new Size(280, heights[i]), k.Form.ClientSize);
				}
			}
		}
	}
}
