using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RemoteControl;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RemoteControl.Tests
{
	/// <summary>
	/// Runs RemoteControl as Program starts it, against the stand-in receiver on a pty
	/// (stubs/receiver.py behind socat) and the stand-in update server, which the program reaches
	/// through http_proxy. Controls and fields are reached on the form's thread.
	/// </summary>
	public sealed class App : IDisposable
	{
		public static readonly string Root = FindRoot();
		public static readonly string UpdateRoot = Path.Combine(Path.GetTempPath(), "rc-updates-" + Process.GetCurrentProcess().Id);
		public static readonly string ServerLog = UpdateRoot + ".log";
		/// <summary>The program's working folder, where it writes DorviVoUpdater.exe.</summary>
		public static readonly string WorkDir = UpdateRoot + "-work";
		static int s_iPorts = 0;

		public readonly string PortName;
		public readonly string LogFile;
		public RemoteControlMainForm Form;
		public Exception MainException;
		Process m_Receiver;
		Thread m_UiThread;

		static App()
		{
			Directory.CreateDirectory(Path.Combine(UpdateRoot, "dorvivo"));
			Directory.CreateDirectory(WorkDir);
			Directory.SetCurrentDirectory(WorkDir);
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int iPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// The server is stopped once this process has ended, however it ends.
			Start("bash", "-c \"python3 stubs/update_server.py --port " + iPort + " --root " + UpdateRoot + " > " + ServerLog + " 2>&1 & " +
				"while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; kill $!\"");
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + iPort);
			WaitUntil(() => { try { new TcpClient("127.0.0.1", iPort).Close(); return true; } catch (SocketException) { return false; } }, "the update server");
		}

		/// <summary>
		/// Starts the stand-in receiver with these arguments, or with null a second pty (Peer)
		/// joined to the port, to which a test writes what the port receives. Then the program.
		/// </summary>
		public App(string sReceiverArgs = "")
		{
			PortName = "/dev/ttyUSB" + (100 + Process.GetCurrentProcess().Id % 50 * 20 + s_iPorts++ % 20);
			LogFile = Path.GetTempFileName();
			string sOtherEnd = sReceiverArgs == null ? "pty,link=" + PortName + "peer,raw,echo=0" :
				"EXEC:\"" + ("python3 " + Root + "/stubs/receiver.py --log " + LogFile + " " + sReceiverArgs).Trim() + "\"";
			File.Delete(PortName);
			m_Receiver = Start("socat", "pty,link=" + PortName + ",raw,echo=0 " + sOtherEnd);
			WaitUntil(() => File.Exists(PortName), "the pty");

			m_UiThread = new Thread(() =>
			{
				try { typeof(RemoteControlMainForm).Assembly.EntryPoint.Invoke(null, null); }
				catch (TargetInvocationException e) { MainException = e.InnerException; }
			});
			m_UiThread.SetApartmentState(ApartmentState.STA);
			m_UiThread.IsBackground = true;
			// a form that an earlier run left open is not this run's
			RemoteControlMainForm[] earlier = Application.OpenForms.OfType<RemoteControlMainForm>().ToArray();
			try
			{
				m_UiThread.Start();
				WaitUntil(() => (Form = Application.OpenForms.OfType<RemoteControlMainForm>().FirstOrDefault(f => !earlier.Contains(f))) != null &&
					Form.IsHandleCreated, "the main form");
				// the version check at start is done (or found no server)
				WaitUntil(() => Field<object>("myVersion") != null, "the version check");
			}
			catch (Exception)
			{
				Dispose();
				throw;
			}
		}

		static string FindRoot()
		{
			string s = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(s, "stubs")))
				s = Path.GetDirectoryName(s.TrimEnd('/'));
			return s;
		}

		static Process Start(string sFile, string sArgs)
		{
			ProcessStartInfo info = new ProcessStartInfo(sFile, sArgs);
			info.UseShellExecute = false;
			info.WorkingDirectory = Root;
			return Process.Start(info);
		}

		public static void WaitUntil(Func<bool> condition, string sWhat, int iSeconds = 30)
		{
			DateTime end = DateTime.Now.AddSeconds(iSeconds);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("Waited in vain for " + sWhat);
				Thread.Sleep(50);
			}
		}

		/// <summary>Whether the program still runs: its form may close itself.</summary>
		public bool Running { get { return m_UiThread.IsAlive; } }

		public T On<T>(Func<T> f)
		{
			if (!m_UiThread.IsAlive)
				throw new InvalidOperationException("The program has ended", MainException);
			if (!Form.InvokeRequired)
				return f();
			// a form's thread that hangs fails the test instead of the whole run
			IAsyncResult result = Form.BeginInvoke(f);
			if (!result.AsyncWaitHandle.WaitOne(60000))
				throw new TimeoutException("The form's thread did not answer");
			return (T)Form.EndInvoke(result);
		}

		public void On(Action a) { On(() => { a(); return 0; }); }

		public T Field<T>(string sName)
		{
			FieldInfo info = typeof(RemoteControlMainForm).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance);
			return On(() => (T)info.GetValue(Form));
		}

		public void SetField(string sName, object value)
		{
			FieldInfo info = typeof(RemoteControlMainForm).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance);
			On(() => info.SetValue(Form, value));
		}

		public object Call(string sMethod, params object[] args)
		{
			MethodInfo info = typeof(RemoteControlMainForm).GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			return On(() => info.Invoke(Form, args));
		}

		/// <summary>A control's property, read on the form's thread.</summary>
		public T Get<T>(string sControl, Func<Control, T> f)
		{
			Control c = Field<Control>(sControl);
			return On(() => f(c));
		}

		public string Text(string sControlOrMenu)
		{
			object o = Field<object>(sControlOrMenu);
			return On(() => o is MenuItem ? ((MenuItem)o).Text : ((Control)o).Text);
		}

		public void Click(string sMenuOrButton)
		{
			object o = Field<object>(sMenuOrButton);
			On(() => { if (o is MenuItem) ((MenuItem)o).PerformClick(); else ((Button)o).PerformClick(); });
		}

		/// <summary>Selects a tab as the user does: 0 LCD, 1 Radio, 2 Base Station.</summary>
		public void ShowTab(int iTab)
		{
			TabControl tabs = Field<TabControl>("tabControl1");
			On(() => tabs.SelectedIndex = iTab);
		}

		/// <summary>Connect, then the stand-in's port, as a user picks it; waits for the queries to start.</summary>
		public void Connect()
		{
			MenuItem item = On(() => Field<MenuItem>("menuItem_Connect").MenuItems.Cast<MenuItem>().First(m => m.Text == PortName));
			On(() => item.PerformClick());
			WaitUntil(() => Text("menuItem_Connect") == "Disconnect" && Field<string>("sA220Version") != "" &&
				!Field<System.Windows.Forms.Timer>("timerAutoBaud").Enabled, "the connection");
		}

		/// <summary>Writes to the port through the peer pty, as a receiver would.</summary>
		public void Send(string s)
		{
			using (FileStream peer = new FileStream(PortName + "peer", FileMode.Open, FileAccess.Write))
			{
				byte[] data = System.Text.Encoding.ASCII.GetBytes(s);
				peer.Write(data, 0, data.Length);
			}
		}

		/// <summary>Opens the port as Connect leaves it, without the search.</summary>
		public void OpenPort()
		{
			System.IO.Ports.SerialPort port = Field<System.IO.Ports.SerialPort>("serialPort");
			On(() => { port.PortName = PortName; port.Open(); });
		}

		public string[] Received()
		{
			using (StreamReader r = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				return r.ReadToEnd().Split('\n');
		}

		/// <summary>Waits until the stand-in receiver has received this line.</summary>
		public void WaitReceived(string sLine, int iSeconds = 30)
		{
			WaitUntil(() => Received().Contains(sLine), "the receiver to get " + sLine, iSeconds);
		}

		/// <summary>
		/// Waits for a message box whose text holds sText and presses its button.
		/// </summary>
		public static void AnswerMessageBox(string sText, string sButton)
		{
			Form box = null;
			WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox") &&
				FormText(f).Contains(sText))) != null, "a message box with " + sText);
			box.Invoke(new Action(() => box.Controls.OfType<Button>().First(b => b.Text == sButton).PerformClick()));
		}

		static string FormText(Form f)
		{
			FieldInfo info = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return info == null ? f.Text : (string)info.GetValue(f);
		}

		public void Close()
		{
			if (m_UiThread.IsAlive && Form != null)
				On(() => Form.Close());
			m_UiThread.Join(30000);
		}

		public void Dispose()
		{
			Close();
			try { m_Receiver.Kill(); } catch (InvalidOperationException) { }
			File.Delete(PortName);
			File.Delete(PortName + "peer");
		}
	}
}
