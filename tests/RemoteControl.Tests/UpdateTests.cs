using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VersionControl;
using Xunit;

namespace RemoteControl.Tests
{
	/// <summary>
	/// The program's own update, the receiver's firmware, the feedback on the first close and the
	/// error report, against the stand-in update server, updater and receiver.
	/// </summary>
	public class UpdateTests : IDisposable
	{
		/// <summary>
		/// The folder the update server serves from; anything written here can be downloaded by the
		/// program.
		/// </summary>
		static readonly string Dorvivo = Path.Combine(App.UpdateRoot, "dorvivo");
		static readonly string Samples = Path.Combine(App.Root, "stubs", "updates", "dorvivo");
		/// <summary>
		/// Tests plant a "left over" file here to see whether the program removes it.
		/// </summary>
		static readonly string Updater = Path.Combine(App.WorkDir, "DorviVoUpdater.exe");
		const string NewProgram = "<RemoteControl><Version>1.0.0.1</Version><FileName>RemoteControl.zip</FileName><Size>3000</Size></RemoteControl>";

		/// <summary>
		/// Each call overwrites releases.xml, so it replaces the whole list of releases.
		/// </summary>
		static void Releases(string sEntries)
		{
			File.WriteAllText(Path.Combine(Dorvivo, "releases.xml"), "<?xml version=\"1.0\"?>\n<Releases>" + sEntries + "</Releases>\n");
		}

		static void Serve(string sPath, byte[] data)
		{
			string sFile = Path.Combine(Dorvivo, sPath);
			Directory.CreateDirectory(Path.GetDirectoryName(sFile));
			File.WriteAllBytes(sFile, data);
		}

		/// <summary>The POST bodies the server has printed that start with sStart.</summary>
		static string[] Posts(string sStart)
		{
			// The server still holds its log open for writing, hence FileShare.ReadWrite; the
			// whole log is read each time, so lines from earlier tests are included.
			using (StreamReader r = new StreamReader(new FileStream(App.ServerLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				return r.ReadToEnd().Split('\n').Where(l => l.StartsWith(sStart)).ToArray();
		}

		public void Dispose()
		{
			// with no releases.xml nothing asks a question
			File.Delete(Path.Combine(Dorvivo, "releases.xml"));
			// Removes the saved zip and any updater from the working folder; subfolders are left
			// alone.
			foreach (string s in Directory.GetFiles(App.WorkDir))
				File.Delete(s);
		}

		[Fact]
		public void ANewerProgramIsFetchedByTheUpdaterAndTheProgramCloses()
		{
			// A fixed seed gives the same 3000 bytes on every run; only a byte-for-byte comparison
			// matters.
			byte[] zip = new byte[3000];
			new Random(1).NextBytes(zip);
			Serve("RemoteControl/1.0.0.1/RemoteControl.zip", zip);
			Releases(NewProgram);
			using (App app = new App())
			{
				App.AnswerMessageBox("The latest version is 1.0.0.1.", "OK");
				App.WaitUntil(() => !app.Running, "the program to close");
				Assert.Null(app.MainException);
				string sSaved = Path.Combine(App.WorkDir, "RemoteControl.zip");
				// The updater is a separate process and may still be writing after the form has
				// gone, so the test waits for the full length.
				App.WaitUntil(() => File.Exists(sSaved) && new FileInfo(sSaved).Length == zip.Length, "the updater to save the new version");
				Assert.Equal(zip, File.ReadAllBytes(sSaved));
				Assert.True(File.Exists(Updater));
			}
		}

		/// <summary>Cancel, or no server at all: the program goes on, and removes an updater left from before.</summary>
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void WithoutAnUpdateTheProgramGoesOn(bool bNewerOffered)
		{
			// With false no releases.xml is written, so nothing is offered.
			if (bNewerOffered)
				Releases(NewProgram);
			File.WriteAllText(Updater, "left over");
			using (App app = new App())
			{
				if (bNewerOffered)
					App.AnswerMessageBox("The latest version is 1.0.0.1.", "Cancel");
				// The removal of the old updater shows that the version check has ended.
				App.WaitUntil(() => !File.Exists(Updater), "the old updater to be removed");
				Assert.False(app.Field<VersionChecker>("myVersion").bExitForNewVersion);
				Assert.True(app.Running);
			}
		}

		[Fact]
		public void ANewerProgramThatTheServerFailsToSendIsReportedAndTheProgramGoesOn()
		{
			Releases(NewProgram);
			// A zip from an earlier test may still be served, since Dispose removes only
			// releases.xml; deleting it makes the download fail with 404.
			File.Delete(Path.Combine(Dorvivo, "RemoteControl/1.0.0.1/RemoteControl.zip"));
			using (App app = new App())
			{
				App.AnswerMessageBox("The latest version is 1.0.0.1.", "OK");
				// The second box carries the failed download's message.
				App.AnswerMessageBox("(404) Not Found", "OK");
				Assert.False(app.Field<VersionChecker>("myVersion").bExitForNewVersion);
				Assert.True(app.Running);
			}
		}

		/// <summary>With version checking off nothing is asked, and an updater left from before is removed.</summary>
		[Fact]
		public void WithVersionCheckingOffTheOldUpdaterIsRemovedAtOnce()
		{
			Releases(NewProgram);
			File.WriteAllText(Updater, "left over");
			// The form is built with false and disposed without being shown, so any removal must
			// happen during construction, before Join returns.
			Thread ui = new Thread(() => new RemoteControlMainForm(false).Dispose());
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(ui.Join(30000));
			Assert.False(File.Exists(Updater));
		}

		/// <summary>Fields compare as numbers, from the first; versions of different lengths are never newer.</summary>
		[Theory]
		[InlineData("1.10", "1.11", true)]
		[InlineData("1.9", "1.10", true)]
		[InlineData("1.12", "2.05", true)]
		[InlineData("2.05", "1.12", false)]
		[InlineData("1.11", "1.11", false)]
		[InlineData("1.10", "1.11.1", false)]
		[InlineData("1.0.0.0", "1.1", false)]
		public void OnlyANewerVersionIsOffered(string sCurrent, string sLatest, bool bOffered)
		{
			Releases("<A320><Version>" + sLatest + "</Version><FileName>A320.hex</FileName><Size>10</Size></A320>");
			VersionChecker checker = new VersionChecker();
			bool bResult = true;
			// The check runs on its own thread because a question it shows blocks it until this
			// thread answers. bResult starts true, so a check that never returns leaves the
			// assertion failing. For example, 1.9 against 1.10 compares 9 with 10 and is offered,
			// where a text comparison would not offer it.
			Thread check = new Thread(() => bResult = checker.bXmlVersionUpdate("A320", sCurrent, false, false));
			check.Start();
			if (bOffered)
				App.AnswerMessageBox("Version " + sCurrent + " of A320 is out of date. \nThe latest version is " + sLatest + ".", "Cancel");
			// If a case that should not offer anything shows a question, nobody answers it and
			// Join times out.
			Assert.True(check.Join(30000), "the check waits on a question");
			Assert.False(bResult);
		}

		[Fact]
		public void ANewerFirmwareIsDownloadedAndPushedToTheReceiverLineByLine()
		{
			File.Copy(Path.Combine(Samples, "releases.xml"), Path.Combine(Dorvivo, "releases.xml"), true);
			Serve("A320/1.11/A320_1_11.hex", File.ReadAllBytes(Path.Combine(Samples, "A320/1.11/A320_1_11.hex")));
			string[] lines = File.ReadAllLines(Path.Combine(Samples, "A320/1.11/A320_1_11.hex"));
			using (App app = new App("--download-capable"))
			{
				app.Connect();
				App.AnswerMessageBox("The latest version is 1.11.", "OK");
				App.AnswerMessageBox("Verifying", "OK");
				App.WaitUntil(() => !app.Field<bool>("m_bUpgradeInProgress"), "the end of the upgrade");
				// the first line was asked for again; every line came whole, once
				string[] pushed = app.Received().Where(l => l.StartsWith("$:")).ToArray();
				// Expected: the first line twice, then every line in order, each prefixed with
				// "$".
				Assert.Equal(new[] { "$" + lines[0] }.Concat(lines.Select(l => "$" + l)).ToArray(), pushed);
				Assert.Contains("$JDOWNLOAD,FAST,APP,2124,C2285281", app.Received());

				// the receiver took it: it now reports the new version
				app.Click("menuItem_Connect");
				// Reconnecting queries the receiver's version again.
				app.Connect();
				Assert.Equal("1.11", app.Field<string>("sA220Version"));
			}
		}

		/// <summary>The file's last line is sent whether or not a newline ends it.</summary>
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void TheUpgradeShowsItsProgressAndHidesItsControlsAtTheEnd(bool bFinalNewline)
		{
			byte[] hex = File.ReadAllBytes(Path.Combine(Samples, "A320/1.11/A320_1_11.hex"));
			// Dropping the last byte removes the newline that ends the sample file.
			if (!bFinalNewline)
				hex = hex.Take(hex.Length - 1).ToArray();
			using (App app = new App(null))
			{
				app.OpenPort();
				// the state the download leaves
				VersionChecker version = app.Field<VersionChecker>("myVersion");
				// Stream at its end and 100 percent: the state a finished download leaves.
				version.m_HexFileStream = new MemoryStream(hex);
				version.m_HexFileStream.Position = hex.Length;
				version.iPercentDownloadComplete = 100;
				System.Windows.Forms.Timer timer = app.Field<System.Windows.Forms.Timer>("timerUpgrade");
				// the timer stops here: each later tick is made by the test, as the timer would a second apart
				app.On(() => { app.Call("timerUpgrade_Tick", null, null); timer.Enabled = false; });
				Assert.True(app.Field<bool>("m_bUpgradeInProgress"));
				Assert.Equal((long)hex.Length, app.Field<long>("m_lTotalHEXFileSize"));
				Assert.Equal("100%", app.Text("labelDownloadTextProgress"));
				Assert.True(app.Get("progressBarUpgrade", c => c.Visible));

				// READY and one OK let two lines go out, 88 bytes in all.
				app.Send("$>JDOWNLOAD,FAST,APP,READY\r\n$OK\r\n");
				App.WaitUntil(() => app.Field<long>("m_lSentHEXFileBytes") == 88, "two lines sent");
				app.Call("timerUpgrade_Tick", null, null);
				// 88 of 2124 bytes is 4.1 percent, shown as 4.
				Assert.Equal(4, app.Get("progressBarUpgrade", c => ((ProgressBar)c).Value));
				Assert.Equal("88 of " + hex.Length + " bytes", app.Text("labelUpgradeFilePush"));
				// 88 bytes in a second: 2035 or 2036 bytes left take 23 s
				Assert.Equal("23 s left", app.Text("labelEstimatedTimeToCompletion"));

				// The further acknowledgements let the rest of the file go out, up to all 2124
				// bytes.
				app.Send(string.Concat(Enumerable.Repeat("$OK\r\n", 47)));
				App.WaitUntil(() => app.Field<long>("m_lSentHEXFileBytes") == 2124, "all lines sent");
				app.Call("timerUpgrade_Tick", null, null);
				Assert.False(app.Field<bool>("m_bUpgradeInProgress"));
				Assert.False(timer.Enabled);
				foreach (string s in new[] { "labelDownloadHexFile", "progressBarDownload", "labelDownloadTextProgress",
					"progressBarUpgrade", "labelUpgradeFilePush", "labelEstimatedTimeToCompletion" })
					Assert.False(app.Get(s, c => c.Visible), s);

				// a file the receiver refuses, after it asked for a record when none was left
				app.Send("$>JDOWNLOAD,FAST,APP,READY\r\n$>JDOWNLOAD,VERIFYING\r\n$>JDOWNLOAD,FAST,APP,INVALID\r\n");
				App.AnswerMessageBox("Verifying", "OK");
				App.AnswerMessageBox("Invalid Download File", "OK");
			}
		}

		[Fact]
		public void TheFirstCloseSendsTheSystemInformationAndLaterClosesDoNot()
		{
			// The same version as the program's, so the check reaches the server but finds nothing
			// newer.
			Releases("<RemoteControl><Version>1.0.0.0</Version></RemoteControl>"); // the server is reached, nothing newer
			// Clearing the registry flag makes this close count as the first.
			new RemoteControlRegistryHandler().StatusInfoSentOnce = false;
			int iBefore = Posts("Feedback=").Length;
			File.WriteAllText(Updater, "left over");
			using (App app = new App())
			{
				// the version check is over
				App.WaitUntil(() => !File.Exists(Updater), "the old updater to be removed");
				app.Close();
			}
			string[] feedback = Posts("Feedback=");
			Assert.Equal(iBefore + 1, feedback.Length);
			Assert.StartsWith("Feedback=RemoteControl,1.0.0.0&RegisteredOrganization=", feedback.Last());
			Assert.Contains("&Startups=", feedback.Last());
			Assert.True(new RemoteControlRegistryHandler().StatusInfoSentOnce);

			// The flag is now set, so this close must add no post.
			using (App app = new App())
				app.Close();
			Assert.Equal(iBefore + 1, Posts("Feedback=").Length);
		}

		[Fact]
		public void AnExceptionThatEndsTheProgramIsReported()
		{
			int iBefore = Posts("FatalError=").Length;
			// The program runs as its own mono process with DISPLAY removed, so Windows Forms
			// cannot open a display and Main fails.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(RemoteControlMainForm).Assembly.Location + "\"");
			info.UseShellExecute = false;
			info.WorkingDirectory = App.WorkDir;
			info.RedirectStandardError = true;
			info.EnvironmentVariables.Remove("DISPLAY");
			using (Process program = Process.Start(info))
			{
				// Standard error is read to its end before waiting, so a full pipe cannot block
				// the program from exiting.
				string sError = program.StandardError.ReadToEnd();
				Assert.True(program.WaitForExit(60000));
				Assert.NotEqual(0, program.ExitCode);
				// Main rethrows what it reported
				Assert.Contains("Could not open display", sError);
			}
			// The report is posted to the server with its stack trace.
			string[] errors = Posts("FatalError=");
			Assert.Equal(iBefore + 1, errors.Length);
			Assert.StartsWith("FatalError=RemoteControl,", errors.Last());
			Assert.Contains("Could not open display", errors.Last());
			Assert.Contains("&StackTrace=", errors.Last());
		}
	}
}
