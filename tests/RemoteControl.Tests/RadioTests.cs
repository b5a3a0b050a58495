using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RemoteControl.Tests
{
	/// <summary>The Radio tab: reading the radio's settings into its panel and saving them.</summary>
	public class RadioTests
	{
		/// <summary>Connect, select the Radio tab and wait for the panel to be filled and enabled.</summary>
		static void OpenRadioTab(App app, string sPanel)
		{
			app.Connect();
			app.ShowTab(1);
			App.WaitUntil(() => app.Get(sPanel, c => c.Visible && c.Enabled), "the radio panel", 60);
		}

		/// <summary>The values that these controls show, a hidden one as "hidden".</summary>
		static string Shown(App app, string sControls)
		{
			return string.Join(" ", sControls.Split(' ').Select(s => app.Get(s, c =>
				!c.Visible ? "hidden" : c is TrackBar ? ((TrackBar)c).Value.ToString() : c.Text.Trim())));
		}

		/// <summary>Sets a control's value as a user does; a text box or combo box is focused and left with Tab.</summary>
		static void Change(App app, string sControl, string sValue)
		{
			Control c = app.Field<Control>(sControl);
			app.On(() =>
			{
				if (c is TrackBar)
					((TrackBar)c).Value = int.Parse(sValue);
				else
				{
					c.Focus();
					if (c is ComboBox)
						((ComboBox)c).SelectedItem = sValue;
					else
						c.Text = sValue;
					c.Parent.SelectNextControl(c, true, true, true, true);
				}
			});
		}

		/// <summary>
		/// Presses Save, waits until the radio got these sets and the panel is read again, and finds each set sent once.
		/// The query timer may tick before the save timer does; it then opens the panel while the saving goes on.
		/// </summary>
		static void Save(App app, string sPanel, string sSets, bool bQueryTimerFirst = false)
		{
			app.Click("buttonSaveRadioConfig");
			if (bQueryTimerFirst)
				app.Call("timerNextQuery_Tick", null, EventArgs.Empty);
			foreach (string s in sSets.Split(' '))
				app.WaitReceived("$JRELAY,PORTC,$JRADIO," + s, 60);
			App.WaitUntil(() => app.Get(sPanel, c => c.Enabled) && !app.Field<Timer>("timerNextQuery").Enabled &&
				!app.Field<Timer>("timerSatelFreqQuery").Enabled && !app.Field<Timer>("timerMicrohardSave").Enabled,
				"the panel to be read again", 60);
			foreach (string s in sSets.Split(' '))
				Assert.Single(app.Received(), "$JRELAY,PORTC,$JRADIO," + s);
		}

		/// <summary>Every visible control of the panel that takes input is on top at its corners and centre.</summary>
		static void AssertReachable(App app, string sPanel)
		{
			Control panel = app.Field<Control>(sPanel);
			string[] covered = app.On(() => typeof(RemoteControlMainForm).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(f => f.GetValue(app.Form) is Control && ((Control)f.GetValue(app.Form)).Parent == panel).Where(f =>
				{
					Control c = (Control)f.GetValue(app.Form);
					Point[] points = { new Point(c.Left + 3, c.Top + 3), new Point(c.Right - 3, c.Bottom - 3),
						new Point(c.Left + 3, c.Bottom - 3), new Point(c.Right - 3, c.Top + 3), new Point(c.Left + c.Width / 2, c.Top + c.Height / 2) };
					return c.Visible && !(c is Label) && points.Any(p => panel.GetChildAtPoint(p, GetChildAtPointSkip.Invisible) != c);
				}).Select(f => f.Name).ToArray());
			Assert.Empty(covered);
		}

		[Fact]
		public void SatelSettingsAreShownAndTheSavedOnesComeBack()
		{
			using (App app = new App("--radio SATEL"))
			{
				OpenRadioTab(app, "panelSatel");
				Assert.Equal("438.1000 8 1 2 3 4 -110 500 12.5", Shown(app, "labelFrequency labelChannel textBoxPrimaryTx textBoxPrimaryRx " +
					"textBoxSecondaryTx textBoxSecondaryRx labelThreshold labelOutputSatelPower comboBoxSatelChannelSpacing"));
				AssertReachable(app, "panelSatel");

				Change(app, "trackBarChannel", "5");
				// text that is no number is sent as address 0
				Change(app, "textBoxPrimaryTx", "1A2B");
				Change(app, "textBoxSecondaryTx", "300");
				Change(app, "trackBarThreshold", "-112");
				Change(app, "trackBarSatelOutputPower", "200");
				Save(app, "panelSatel", "CHANNEL,5 ADDRESS_P,0000,0002 ADDRESS_S,012C,0004 THRESHOLD,-112 POWER,200", true);
				Assert.Equal("438.0625 5 0 300 -112 200", Shown(app, "labelFrequency labelChannel textBoxPrimaryTx textBoxSecondaryTx " +
					"labelThreshold labelOutputSatelPower"));
			}
		}

		[Theory]
		[InlineData("MICROHARD", "labelOutputMicrohardPower labelRetransmissions comboBoxFECMode textBoxNetworkAddress textBoxUnitAddress " +
			"textBoxDestinationMicrohardAddress labelRegion comboBoxMHRadioMode", "30 3 4 1234 1 2 USA hidden",
			"trackBarRetransmissions=7 textBoxDestinationMicrohardAddress=abc", "RETRANSMIT,7 DESTADDRESS,1",
			"labelRetransmissions textBoxDestinationMicrohardAddress", "7 1")]
		[InlineData("MICROHARD", "textBoxNetworkAddress", "1234", "textBoxNetworkAddress=4321", "NETWORKADDRESS,4321", "textBoxNetworkAddress", "4321")]
		[InlineData("MICROHARD_MODE", "labelOutputMicrohardPower comboBoxMHRadioMode comboBoxMHRadioChannel labelRegion labelRetransmissions " +
			"comboBoxFECMode", "30 FAST 3 USA hidden hidden",
			"comboBoxMHRadioMode=SLOW2 comboBoxMHRadioChannel=7", "MODE,SLOW2 CHANNEL,7", "comboBoxMHRadioMode comboBoxMHRadioChannel", "SLOW2 7")]
		[InlineData("L400", "labelOutputMicrohardPower comboBoxMHRadioMode labelL400CurrentFrequency comboBoxMHRadioChannel labelRetransmissions",
			"30 PC3 433.50000 MHz hidden hidden", "comboBoxMHRadioMode=PC2 trackBarL400Frequency=44012500", "MODE,PC2 FREQUENCY,440.12500",
			"comboBoxMHRadioMode labelL400CurrentFrequency", "PC2 440.12500 MHz")]
		public void MicrohardSettingsOfEachKindAreShownAndTwoSavedOnesComeBack(string sKind, string sControls, string sShown,
			string sChanges, string sSets, string sChanged, string sShownAfter)
		{
			using (App app = new App("--radio " + sKind))
			{
				OpenRadioTab(app, "panelMicrohard");
				Assert.Equal(sShown, Shown(app, sControls));
				AssertReachable(app, "panelMicrohard");

				foreach (string s in sChanges.Split(' '))
					Change(app, s.Split('=')[0], s.Split('=')[1]);
				// the settings are saved after the query timer has opened the panel
				Save(app, "panelMicrohard", sSets, true);
				Assert.Equal(sShownAfter, Shown(app, sChanged));
			}
		}

		/// <summary>The radio's version sets the power range on the form's thread, as Windows Forms checks under a debugger.</summary>
		[Fact]
		public void AnL400VersionSetsThePowerRangeOnTheFormsThread()
		{
			using (App app = new App(null))
			{
				app.OpenPort();
				app.ShowTab(1);
				app.On(() => app.Field<Control>("panelMicrohard").Visible = true);
				Control.CheckForIllegalCrossThreadCalls = true;
				try
				{
					app.Send("$>JRADIO,VERSION,MICROHARD,2.01,L400\r\n");
					App.WaitUntil(() => app.Text("labelRadioVersion") == "2.01,L400", "the version");
					Assert.Equal(37, app.Get("trackBarMicrohardPower", c => ((TrackBar)c).Maximum));
				}
				finally
				{
					Control.CheckForIllegalCrossThreadCalls = false;
				}
			}
		}

		[Fact]
		public void NoRadioSearchBaudAndGgaAreShownAndTheSavedOnesComeBack()
		{
			using (App app = new App("--radio NONE"))
			{
				OpenRadioTab(app, "panelNoRadio");
				CheckBox search = app.Field<CheckBox>("checkBoxAutoSearchForRadio");
				Assert.True(app.On(() => search.Checked));
				Assert.Equal("19200 Off", Shown(app, "comboBoxRadioPortBaudRate comboBoxGGAOutputInterval"));
				// the choices are open only while the search is off
				Assert.False(app.Get("comboBoxRadioPortBaudRate", c => c.Enabled) || app.Get("comboBoxGGAOutputInterval", c => c.Enabled));
				AssertReachable(app, "panelNoRadio");

				app.On(() => search.CheckState = CheckState.Unchecked);
				Change(app, "comboBoxRadioPortBaudRate", "38400");
				Change(app, "comboBoxGGAOutputInterval", "5");
				Save(app, "panelNoRadio", "STARTUPQUERY,NO BAUD,38400 GGA,5");
				Assert.False(app.On(() => search.Checked));
				Assert.Equal("38400 5", Shown(app, "comboBoxRadioPortBaudRate comboBoxGGAOutputInterval"));
			}
		}

		/// <summary>SATEL power moves to the next step of 10, 20, 50, 100, 200, 500, 1000 in the direction moved.</summary>
		[Theory]
		[InlineData(50, 60, 100)]
		[InlineData(100, 60, 50)]
		[InlineData(10, 11, 20)]
		[InlineData(1000, 999, 500)]
		[InlineData(200, 201, 500)]
		[InlineData(20, 50, 50)]
		public void SatelPowerSnapsToTheNextStep(int iShown, int iMovedTo, int iSnapped)
		{
			using (App app = new App(null))
			{
				TrackBar power = app.Field<TrackBar>("trackBarSatelOutputPower");
				Control label = app.Field<Control>("labelOutputSatelPower");
				// shown as SetRadioPowerText shows the radio's power, then moved
				app.On(() => { app.Field<Control>("labelRadioMfr").Text = "SATEL"; label.Text = iShown.ToString(); power.Value = iShown; });
				app.On(() => power.Value = iMovedTo);
				Assert.Equal(iSnapped, app.On(() => power.Value));
				Assert.Equal(iSnapped.ToString(), app.Text("labelOutputSatelPower"));
			}
		}

		/// <summary>
		/// An address is kept within its range when the box is left, a Microhard one within 1..65535 and a SATEL one within
		/// 0..65535; text that is not a number becomes the lowest.
		/// </summary>
		[Theory]
		[InlineData("textBoxUnitAddress", "0", "1")]
		[InlineData("textBoxUnitAddress", "65536", "65535")]
		[InlineData("textBoxUnitAddress", "12x", "1")]
		[InlineData("textBoxUnitAddress", "99999999999", "65535")]
		[InlineData("textBoxDestinationMicrohardAddress", "-7", "1")]
		[InlineData("textBoxDestinationMicrohardAddress", "300", "300")]
		[InlineData("textBoxDestinationMicrohardAddress", "-99999999999", "1")]
		[InlineData("textBoxPrimaryRx", "-3", "0")]
		[InlineData("textBoxSecondaryTx", "65536", "65535")]
		[InlineData("textBoxPrimaryTx", "-99999999999", "0")]
		public void AddressesAreClamped(string sBox, string sTyped, string sKept)
		{
			using (App app = new App(null))
			{
				Control box = app.Field<Control>(sBox);
				app.On(() => box.Text = sTyped);
				// the box is left
				app.On(() => typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty }));
				Assert.Equal(sKept, app.Text(sBox));
			}
		}

		/// <summary>FEC modes 0, 1, 4 and 5 are the choices 0 to 3: shown from the radio's reply and sent back on save.</summary>
		[Theory]
		[InlineData("0", 0)]
		[InlineData("1", 1)]
		[InlineData("4", 2)]
		[InlineData("5", 3)]
		public void FecModeMapsToItsChoiceAndBack(string sMode, int iChoice)
		{
			using (App app = new App("--radio MICROHARD"))
			{
				app.OpenPort();
				// the reply's field as the parser keeps it
				app.SetField("sRadioFECMode", sMode + "\r");
				app.Call("SetRadioFECModeText");
				Assert.Equal(iChoice, app.On(() => app.Field<ComboBox>("comboBoxFECMode").SelectedIndex));

				app.SetField("m_bRadioFECModeChanged", true);
				app.Call("timerMicrohardSave_Tick", null, EventArgs.Empty);
				app.WaitReceived("$JRELAY,PORTC,$JRADIO,FECMODE," + sMode);
			}
		}

		/// <summary>SATEL addresses are sent in hex and the radio's hex reply is shown in decimal.</summary>
		[Theory]
		[InlineData("31", "255", "001F,00FF")]
		[InlineData("4660", "43981", "1234,ABCD")]
		[InlineData("65535", "0", "FFFF,0000")]
		public void SatelAddressesAreSentInHexAndShownInDecimal(string sTx, string sRx, string sHex)
		{
			using (App app = new App("--radio SATEL"))
			{
				app.OpenPort();
				app.On(() => { app.Field<Control>("textBoxPrimaryTx").Text = sTx; app.Field<Control>("textBoxPrimaryRx").Text = sRx; });
				app.SetField("m_bRadioAddressPrimaryChanged", true);
				app.Call("timerSatelFreqQuery_Tick", null, EventArgs.Empty);
				app.WaitReceived("$JRELAY,PORTC,$JRADIO,ADDRESS_P," + sHex);
				// the boxes are emptied by the send and filled from the reply
				App.WaitUntil(() => app.Text("textBoxPrimaryTx") == sTx && app.Text("textBoxPrimaryRx") == sRx, "the reply", 60);
			}
		}
	}
}
