/*
 * Tests the advanced radio terminal through the main form: opening it from the Radio tab, sending
 * commands by button and by key, quitting, and closing it when the form closes or the link drops.
 * Private fields and the key handler are reached by reflection, and each read or write of a
 * control is wrapped in app.On.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RemoteControl.RadioControl;
using Xunit;

namespace RemoteControl.Tests
{
	/// <summary>The advanced radio terminal, against the stand-in receiver.</summary>
	public class AdvancedRadioTests
	{
		/// <summary>
		/// Reads a private instance field of the terminal by name; a misspelt name makes GetField
		/// return null, so the call throws.
		/// </summary>
		static T Part<T>(AdvancedRadioControl terminal, string sName)
		{
			return (T)typeof(AdvancedRadioControl).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(terminal);
		}

		static AdvancedRadioControl OpenTerminal(App app)
		{
			app.Connect();
			app.ShowTab(1);
			// The click only counts once the button is both visible and enabled, which the wait
			// message ties to the radio having been read.
			App.WaitUntil(() => app.Get("buttonAdvancedRadio", c => c.Visible && c.Enabled), "the radio to be read");
			app.Click("buttonAdvancedRadio");
			return app.Field<AdvancedRadioControl>("AdvancedRadioControl");
		}

		[Fact]
		public void ACommandSentInTheTerminalShowsTheReplyAndIsOfferedAgainAfterARestart()
		{
			using (App app = new App())
			{
				AdvancedRadioControl terminal = OpenTerminal(app);
				Assert.True(app.On(() => terminal.Visible && terminal.Enabled));
				// On opening, the form takes the height held in its iAdvancedHeight field and the
				// terminal still fits inside the client area.
				Assert.Equal(app.Field<int>("iAdvancedHeight"), app.On(() => app.Form.Height));
				Assert.True(app.On(() => terminal.Bottom <= app.Form.ClientSize.Height));

				ComboBox commands = Part<ComboBox>(terminal, "comboBoxCommandList");
				app.On(() => commands.Text = "$JI");
				app.On(() => Part<Button>(terminal, "buttonSend").PerformClick());
				app.WaitReceived("$JI");
				App.WaitUntil(() => app.On(() => Part<TextBox>(terminal, "textBox1").Text).Contains("$>JI,"), "the reply in the terminal");
				// The command just sent becomes the first entry of the command history.
				Assert.Equal("$JI", app.On(() => commands.Items[0]));

				// a command typed a key at a time
				MethodInfo keyPress = typeof(AdvancedRadioControl).GetMethod("textBox1_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
				// Every character, including the closing CR and LF, goes through the key handler
				// with a null sender, as typing would deliver it.
				foreach (char c in "$JAPP\r\n")
					app.On(() => keyPress.Invoke(terminal, new object[] { null, new KeyPressEventArgs(c) }));
				App.WaitUntil(() => app.On(() => Part<TextBox>(terminal, "textBox1").Text).Contains("$>JAPP,WAASRTKB"), "the typed command's reply");

				app.On(() => Part<Button>(terminal, "buttonQuit").PerformClick());
				Assert.False(app.On(() => terminal.Visible));
				// Quitting hides the terminal and returns the form to the fixed height of 286.
				Assert.Equal(286, app.On(() => app.Form.Height));

				// A new terminal still offers $JI, so the history outlives the instance that sent
				// it.
				AdvancedRadioControl restarted = app.On(() => new AdvancedRadioControl());
				Assert.Contains("$JI", app.On(() => Part<ComboBox>(restarted, "comboBoxCommandList").Items.Cast<string>().ToArray()));
			}
		}

		[Fact]
		public void ClosingTheFormFirstClosesAnOpenTerminal()
		{
			using (App app = new App())
			{
				AdvancedRadioControl terminal = OpenTerminal(app);
				app.On(() => app.Form.Close());
				Assert.False(app.On(() => terminal.Visible));
				// The first Close only hides the terminal and leaves the form alive, so a second
				// close through app.Close is needed, and it must end with no MainException.
				Assert.False(app.On(() => app.Form.IsDisposed));
				app.Close();
				Assert.Null(app.MainException);
			}
		}

		[Fact]
		public void DisconnectWithTheTerminalOpenClosesItAndDisconnects()
		{
			using (App app = new App())
			{
				AdvancedRadioControl terminal = OpenTerminal(app);
				app.Click("menuItem_Connect");
				Assert.False(app.On(() => terminal.Visible));
				Assert.Equal("Connect", app.Text("menuItem_Connect"));
				// Seeing $JSAVE at the receiver shows the disconnect went through, not just the
				// menu text changing back.
				app.WaitReceived("$JSAVE");
			}
		}
	}
}
