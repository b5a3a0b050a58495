/*
 * Tests start-up: the Connect menu lists the ports, the three tabs are present, the LCD picture is
 * at least 128×64, and the status bar shows the assembly version. It also checks that closing the
 * form ends the program with no MainException.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RemoteControl.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsThePortsTheTabsAndTheVersionAndClosingEndsTheProgram()
		{
			using (App app = new App())
			{
				string[] ports = app.On(() => app.Field<MenuItem>("menuItem_Connect").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
				Assert.Contains(app.PortName, ports);
				Assert.Equal(new[] { "LCD", "Radio", "Base Station" },
					app.Get("tabControl1", c => ((TabControl)c).TabPages.Cast<TabPage>().Select(t => t.Text).ToArray()));
				Assert.True(app.Get("pictureBox1", c => c.Visible && c.Width >= 128 && c.Height >= 64));
				// The status bar starts with the version read from the assembly itself.
				Assert.StartsWith("RemoteControl v" + typeof(RemoteControlMainForm).Assembly.GetName().Version, app.Text("statusBar1"));

				app.Close();
				Assert.Null(app.MainException);
			}
		}
	}
}
