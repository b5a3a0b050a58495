/*
 * Tests connecting to and disconnecting from the receiver and the LCD mirror on the first tab. LED
 * state is read from z-order: a lit LED sits in front of pictureBoxOverlay. Screen changes are
 * found by hashing the 128×64 LCD bitmap before and after an action. Port-less tests push raw
 * $MENULCD lines into the form to check how a page is drawn.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RemoteControl.Tests
{
	/// <summary>Connect, disconnect and the LCD mirror against the stand-in receiver.</summary>
	public class ConnectionTests
	{
		static bool InFront(App app, string sLed)
		{
			Control overlay = app.Field<Control>("pictureBoxOverlay");
			// In WinForms a lower child index is nearer the front, so an LED drawn over the
			// overlay counts as lit.
			return app.Get(sLed, c => c.Parent.Controls.GetChildIndex(c) < c.Parent.Controls.GetChildIndex(overlay));
		}

		[Fact]
		public void ConnectFindsTheReceiverAndMovesTheLinkTo115200()
		{
			using (App app = new App())
			{
				Assert.False(InFront(app, "pictureBoxRedLED"));
				app.Connect();
				Assert.Equal("A", app.Field<string>("sThisPort"));
				Assert.Equal("1.10", app.Field<string>("sA220Version"));
				// After the receiver is found, the link is moved to 115200 baud, and the receiver
				// is sent $JBAUD,115200 to match.
				Assert.Equal(115200, app.Field<System.IO.Ports.SerialPort>("serialPort").BaudRate);
				Assert.True(InFront(app, "pictureBoxRedLED"));
				Assert.StartsWith("$", app.Text("statusBar1"));
				string[] received = app.Received();
				Assert.Contains("$JOFF", received);
				Assert.Contains("$JRELAY,PORTC,$MENUREPLY,A", received);
				Assert.Contains("$JBAUD,115200", received);
			}
		}

		[Fact]
		public void APortWithNothingOnItEndsTheSearchWithConnectUsableAgain()
		{
			using (App app = new App(null))
			{
				// A short auto-baud interval lets the search over the baud rates give up quickly
				// on a silent port.
				app.On(() => app.Field<Timer>("timerAutoBaud").Interval = 20);
				app.On(() => app.Field<MenuItem>("menuItem_Connect").MenuItems.Cast<MenuItem>().First(m => m.Text == app.PortName).PerformClick());
				App.WaitUntil(() => app.Text("statusBar1").StartsWith("Can't find RX!"), "the search to give up");
				Assert.True(app.On(() => app.Field<MenuItem>("menuItem_Connect").Enabled));
				Assert.Equal("Connect", app.Text("menuItem_Connect"));
				Assert.False(app.Field<System.IO.Ports.SerialPort>("serialPort").IsOpen);
			}
		}

		[Fact]
		public void DisconnectGivesTheReceiverBackItsOutputsAndBaudRate()
		{
			using (App app = new App())
			{
				app.Connect();
				app.Click("menuItem_Connect");
				app.WaitReceived("$JSAVE");
				string[] received = app.Received();
				Assert.Contains("$JRELAY,PORTC,$REMOTELCD,OFF", received);
				// each entry of this port once, though $JSHOW was answered more than once; none of another port
				Assert.Single(received, "$JASC,GPGGA,1.0");
				Assert.Single(received, "$JASC,GPVTG,1.0");
				Assert.DoesNotContain(received, l => l.Contains("GPGSV"));
				// Disconnecting sets the receiver back to 19200 baud and clears the port name it
				// found.
				Assert.Contains("$JBAUD,19200", received);
				Assert.Equal("Connect", app.Text("menuItem_Connect"));
				Assert.Equal("", app.Field<string>("sThisPort"));
				Assert.False(app.Field<System.IO.Ports.SerialPort>("serialPort").IsOpen);
			}
		}

		[Fact]
		public void ClosingTheFormWhileConnectedRestoresTheReceiver()
		{
			using (App app = new App())
			{
				app.Connect();
				app.Close();
				app.WaitReceived("$JSAVE");
				// Closing the form while connected still puts back the receiver's outputs before
				// $JSAVE.
				Assert.Contains("$JASC,GPGGA,1.0", app.Received());
				Assert.Null(app.MainException);
			}
		}

		static int ImageHash(App app)
		{
			Bitmap image = app.Field<Bitmap>("m_LCDImage");
			return app.On(() =>
			{
				// A running hash over every pixel, seeded with 17 and multiplied by 31 each step,
				// so any changed pixel almost surely changes the result.
				int iHash = 17;
				for (int y = 0; y < 64; y++)
					for (int x = 0; x < 128; x++)
						iHash = iHash * 31 + image.GetPixel(x, y).ToArgb();
				return iHash;
			});
		}

		[Fact]
		public void TheLcdMirrorFollowsTheArrowsAndStopsWhenTheTabIsLeft()
		{
			using (App app = new App())
			{
				int iBlank = ImageHash(app);
				app.Connect();
				app.WaitReceived("$JRELAY,PORTC,$REMOTELCD,ON");
				// The mirror draws only after $REMOTELCD,ON, so the image moves away from its
				// blank hash.
				App.WaitUntil(() => ImageHash(app) != iBlank, "the receiver's screen");
				// the first row of the main menu lights green and yellow
				App.WaitUntil(() => InFront(app, "pictureBoxGreenLED") && InFront(app, "pictureBoxYellowLED"), "the LEDs");

				int iMenu = ImageHash(app);
				app.Call("pictureBoxDown_Click", null, null);
				app.WaitReceived("$JRELAY,PORTC,$MENUARROW,DOWN");
				App.WaitUntil(() => ImageHash(app) != iMenu, "the changed screen");

				// Enter in the form's key handler sends the same ENTER arrow as the on-screen
				// control.
				app.Call("RemoteControlMainForm_KeyDown", null, new KeyEventArgs(Keys.Enter));
				app.WaitReceived("$JRELAY,PORTC,$MENUARROW,ENTER");
				// a sub-screen lights the yellow LED alone
				App.WaitUntil(() => InFront(app, "pictureBoxYellowLED") && !InFront(app, "pictureBoxGreenLED"), "the sub-screen's LEDs");

				app.ShowTab(1);
				// Leaving the LCD tab turns the remote LCD off.
				app.WaitReceived("$JRELAY,PORTC,$REMOTELCD,OFF");
			}
		}

		[Fact]
		public void AnLcdPageLightsItsLedsAndSetsItsEightRows()
		{
			using (App app = new App(null))
			{
				app.OpenPort();
				// a start column that is no number is dropped; page code 13: yellow only, page 3; columns 10 and 11
				app.Send("$MENULCD,13,0x0,F01E,002\r\n$MENULCD,13,010,F01E,002\r\n");
				Bitmap image = app.Field<Bitmap>("m_LCDImage");
				// Page 3 covers rows 24 to 31. Start column 010 is column 10, and pixel (10,31) is
				// the last bit of the F in F0, so once it is black the page has been drawn.
				App.WaitUntil(() => app.On(() => image.GetPixel(10, 31).ToArgb()) == Color.Black.ToArgb(), "the page");
				bool[] column10 = app.On(() => Enumerable.Range(24, 8).Select(y => image.GetPixel(10, y).ToArgb() == Color.Black.ToArgb()).ToArray());
				bool[] column11 = app.On(() => Enumerable.Range(24, 8).Select(y => image.GetPixel(11, y).ToArgb() == Color.Black.ToArgb()).ToArray());
				// the first hex digit sets rows 4 to 7, the second rows 0 to 3, lowest bit at the top
				Assert.Equal(new[] { false, false, false, false, true, true, true, true }, column10);
				// Column 11 gets 1E: the 1 sets row 4, and E (1110) sets rows 1 to 3 and leaves
				// row 0 clear.
				Assert.Equal(new[] { false, true, true, true, true, false, false, false }, column11);
				App.WaitUntil(() => InFront(app, "pictureBoxYellowLED"), "the yellow LED");
				Assert.False(InFront(app, "pictureBoxGreenLED"));
			}
		}
	}
}
