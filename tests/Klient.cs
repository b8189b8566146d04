using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The client keeps its files in the working folder, which is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace g2nk_cs_klient.Tests
{
	/// <summary>The client as Program starts it, in a temporary working folder of its own.</summary>
	class Klient : IDisposable
	{
		public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly string previous = Directory.GetCurrentDirectory();
		public readonly ClientForm Form;

		public Klient(string config = null)
		{
			Directory.CreateDirectory(folder);
			Directory.SetCurrentDirectory(folder);
			if (config != null)
			{
				File.WriteAllText("config.cfg", config);
			}
			Form = new ClientForm();
			Form.Show();
		}

		public T Get<T>(string field)
		{
			return (T)typeof(ClientForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
		}

		public string Log
		{
			get { return Get<TextBox>("debuglog").Text; }
		}

		public void Click(string handler)
		{
			typeof(ClientForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { Form, EventArgs.Empty });
		}

		/// <summary>Runs the handler, closes the message box it shows and returns the box's caption, or null when none showed.</summary>
		public string ClickClosingBox(string handler)
		{
			string caption = null;
			using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 })
			{
				closer.Tick += delegate
				{
					foreach (Form box in Application.OpenForms)
					{
						if (box != Form)
						{
							caption = box.Text;
							box.Close();
							return;
						}
					}
				};
				closer.Start();
				Click(handler);
			}
			return caption;
		}

		/// <summary>Lets the form handle its messages and timers until the condition holds.</summary>
		public void WaitFor(Func<bool> condition, int seconds = 10)
		{
			Stopwatch waited = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(waited.Elapsed.TotalSeconds < seconds, "Nie doczekano się; log: " + Log);
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Connects to a server played by the test, as "Połącz" does.</summary>
		public Serwer Connect()
		{
			Serwer serwer = new Serwer();
			Get<TextBox>("ipbox").Text = "127.0.0.1";
			Click("connect_Click");
			WaitFor(() => serwer.Received.StartsWith("AUTH "));
			return serwer;
		}

		public static Process StartGame()
		{
			return Process.Start(new ProcessStartInfo(Path.Combine(Bin, "Gothic2.exe")) { UseShellExecute = false, RedirectStandardOutput = true });
		}

		public void Dispose()
		{
			foreach (Process game in Process.GetProcessesByName("Gothic2"))
			{
				game.Kill();
				game.WaitForExit();
			}
			// The movement thread logs its end into the form: let it, before the form goes.
			WaitFor(() => !Form.movementthread.IsAlive);
			Form.Dispose();
			Directory.SetCurrentDirectory(previous);
			Directory.Delete(folder, true);
		}
	}

	/// <summary>The game server's part, played by the test on port 1337: it keeps what the client sends.</summary>
	class Serwer : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 1337);
		readonly StringBuilder received = new StringBuilder();
		Socket client;

		public Serwer()
		{
			listener.Start();
			new Thread(() =>
			{
				try
				{
					client = listener.AcceptSocket();
					byte[] buffer = new byte[4096];
					int read;
					while ((read = client.Receive(buffer)) > 0)
					{
						lock (received)
						{
							received.Append(Encoding.ASCII.GetString(buffer, 0, read));
						}
					}
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
		}

		public string Received
		{
			get { lock (received) return received.ToString(); }
		}

		/// <summary>Sends one message, apart from the next, as the client reads one message per read.</summary>
		public void Send(string message)
		{
			client.Send(Encoding.ASCII.GetBytes(message));
			Thread.Sleep(200);
		}

		/// <summary>Ends the stream, as a server that closes the connection does.</summary>
		public void Close()
		{
			client.Shutdown(SocketShutdown.Send);
		}

		public void Dispose()
		{
			if (client != null)
			{
				// Reset rather than close, so that port 1337 is free for the next test at once.
				client.LingerState = new LingerOption(true, 0);
				client.Close();
			}
			listener.Stop();
		}
	}
}
