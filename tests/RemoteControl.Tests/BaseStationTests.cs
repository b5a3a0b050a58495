/*
 * Tests the Base Station tab, which holds the receiver's list of base coordinates in numbered
 * slots. Each entry is read back, written as a six-field $JRTK,30 line, deleted by writing zeros,
 * saved, and moved to and from a file. Some tests talk to a receiver. Others run with no port
 * (App(null)) and feed values straight into the private fields, then call SetRxCoordinatesIntoList
 * the way the serial branch would. That is how formatting, empty-slot handling and the 32-slot
 * limit are checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RemoteControl.Tests
{
	/// <summary>The Base Station tab: the receiver's list of base-station coordinates.</summary>
	public class BaseStationTests
	{
		/// <summary>Connects to the stand-in receiver and shows the tab until the list is read.</summary>
		static App ReadList(string sFormat = "DDD")
		{
			// The format is passed on the command line, so the receiver reports the list in DDD,
			// DMM or DMS.
			App app = new App("--format " + sFormat);
			try
			{
				app.Connect();
				app.ShowTab(2);
				// The list tick box is enabled only once the whole list has been read; reading can
				// be slow, so the wait is 90.
				App.WaitUntil(() => app.Get("checkBoxListEnable", c => c.Enabled), "the coordinate list", 90);
				return app;
			}
			catch (Exception)
			{
				// If the connect or the wait fails, the App is disposed before the exception is
				// rethrown, so no form or port is left open.
				app.Dispose();
				throw;
			}
		}

		static string[] Items(App app)
		{
			ListBox list = app.Field<ListBox>("listBoxCoordinates");
			return app.On(() => list.Items.Cast<object>().Select(o => o.ToString()).ToArray());
		}

		static void Fill(App app, string sTextBox, string sText)
		{
			Control box = app.Field<Control>(sTextBox);
			app.On(() => box.Text = sText);
		}

		/// <summary>A click on a control that has no PerformClick, as the user's click raises it.</summary>
		static void UserClick(App app, string sControl)
		{
			Control c = app.Field<Control>(sControl);
			// Control.OnClick is protected, so reflection is the only way to raise it the way a
			// user's click does.
			MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
			app.On(() => onClick.Invoke(c, new object[] { EventArgs.Empty }));
		}

		static string[] Writes(App app)
		{
			// Keeps only the coordinate writes, $JRTK,30 plus slot, latitude, longitude and height
			// (six fields), which drops $JRTK,30,ACTIVE commands.
			return app.Received().Where(l => l.Split(',').Length == 6 && l.StartsWith("$JRTK,30,")).ToArray();
		}

		[Theory]
		[InlineData("DDD", "1* -33.85678901° 151.21501234°  12.500", "textBoxLatitude")]
		[InlineData("DMM", "1* -33°51.4073406' 151°12.9007404' 12.500", "textBoxLatitudeDMM_Minutes")]
		[InlineData("DMS", "1* -33°51'24.44044\" 151°12'54.04442\" 12.500", "textBoxLatitudeDMS_Seconds")]
		public void TheListIsReadInTheReceiversFormatAndUntickingItDisablesTheList(string sFormat, string sActive, string sFormatField)
		{
			using (App app = ReadList(sFormat))
			{
				string[] items = Items(app);
				Assert.Equal(3, items.Length);
				// The list shows slots 0, 1 and 3; slot 1 carries the asterisk, and slot 2 is
				// empty, so it is not listed.
				Assert.StartsWith("0 51", items[0]);
				Assert.Equal(sActive, items[1]);
				Assert.StartsWith("3 45", items[2]);
				Assert.Equal(sFormat, app.Text("comboBoxCoordinateFormat"));
				foreach (string sField in new[] { "textBoxLatitude", "textBoxLatitudeDMM_Minutes", "textBoxLatitudeDMS_Seconds" })
					Assert.Equal(sField == sFormatField, app.Get(sField, c => c.Visible));
				Assert.True(app.Get("checkBoxListEnable", c => ((CheckBox)c).Checked));
				Assert.True(app.Get("buttonAdd", c => c.Enabled));

				// Unticking the box sends ACTIVE,0 and disables both the list and Add.
				UserClick(app, "checkBoxListEnable");
				app.WaitReceived("$JRTK,30,ACTIVE,0");
				Assert.False(app.Get("checkBoxListEnable", c => ((CheckBox)c).Checked));
				Assert.False(app.Get("listBoxCoordinates", c => c.Enabled));
				Assert.False(app.Get("buttonAdd", c => c.Enabled));
			}
		}

		[Fact]
		public void AddedCoordinatesAreReadBackAndADeletedOneLeavesTheList()
		{
			using (App app = ReadList())
			{
				Fill(app, "textBoxLongitude", "100.25");
				Fill(app, "textBoxHeight", "7.5");
				app.Click("buttonAdd");
				// With no latitude entered, Add stops at validation and names the field.
				Assert.Equal("Invalid Latitude", app.Text("statusBar1"));

				Fill(app, "textBoxLatitude", "-12.5");
				app.Click("buttonAdd");
				App.WaitUntil(() => Items(app).Length == 4, "the first added coordinate");
				// The new entry goes into the first free slot, 2, and sorts between slots 1 and 3,
				// so it is at index 2.
				Assert.Equal("2 -12.50000000° 100.25000000°  7.500", Items(app)[2]);

				app.On(() => app.Field<ComboBox>("comboBoxCoordinateFormat").SelectedIndex = 1);
				Fill(app, "textBoxLatitudeDMM_Degrees", "48");
				Fill(app, "textBoxLatitudeDMM_Minutes", "7.5");
				Fill(app, "textBoxLongitudeDMM_Degrees", "-11");
				Fill(app, "textBoxLongitudeDMM_Minutes", "30");
				Fill(app, "textBoxHeight", "520");
				app.Click("buttonAdd");
				App.WaitUntil(() => Items(app).Length == 5, "the second added coordinate");
				// In DMM, 48°7.5' is stored as 48 + 7.5/60 = 48.125 and -11°30' as -11.5, written
				// to the next free slot, 4.
				Assert.Equal("4 48°7.5000000'  -11°30.0000000' 520.000", Items(app)[4]);
				// the empty latitude sent nothing
				Assert.Equal(new[] { "$JRTK,30,2,-12.50000000,100.25000000,7.500", "$JRTK,30,4,48.12500000,-11.50000000,520.000" }, Writes(app));

				app.On(() => app.Field<ListBox>("listBoxCoordinates").SelectedIndex = 0);
				app.Click("contextMenu_Delete");
				app.WaitReceived("$JRTK,30,0,0.00000000,0.00000000,0.000");
				Assert.Equal(4, Items(app).Length);
				Assert.StartsWith("1*", Items(app)[0]);
				// Deleting slot 0 writes zeros to it, drops it from the list and clears its raw
				// entry.
				Assert.Equal("", app.Field<string[]>("EclipseRawCoords")[0]);
			}
		}

		[Fact]
		public void SaveMakesTheReceiverQueryThenSaveItsList()
		{
			using (App app = ReadList())
			{
				app.Click("buttonSaveCoords");
				app.WaitReceived("$JRELAY,PORTC,$JBASESTATION,SAVE");
				string[] received = app.Received();
				// QUERY must reach the receiver before SAVE; the flag that links them is cleared
				// once SAVE has gone out.
				Assert.True(Array.IndexOf(received, "$JRELAY,PORTC,$JBASESTATION,QUERY") < Array.IndexOf(received, "$JRELAY,PORTC,$JBASESTATION,SAVE"));
				Assert.False(app.Field<bool>("m_bSendBaseCoordsSaveAfterQuery"));
			}
		}

		[Fact]
		public void ALoadedFileBringsBackADeletedEntry()
		{
			string sFile = Path.GetTempFileName();
			try
			{
				using (App app = ReadList())
				{
					app.Call("SaveListToFile", sFile);
					string[] lines = File.ReadAllLines(sFile);
					// The file has one line per slot, 32 in all: an empty line for an empty slot,
					// and height,latitude,longitude for a used one.
					Assert.Equal(32, lines.Length);
					Assert.Equal("35.000,45.50000000,-73.56666667", lines[3]);
					Assert.Equal("", lines[2]);

					app.On(() => app.Field<ListBox>("listBoxCoordinates").SelectedIndex = 2);
					app.Click("contextMenu_Delete");
					// Index 2 of the list is slot 3, since slot 2 is empty, so its zeros go to
					// slot 3.
					app.WaitReceived("$JRTK,30,3,0.00000000,0.00000000,0.000");
					Assert.Equal(2, Items(app).Length);

					app.Call("LoadListFromFile", sFile);
					// Loading writes every line back: slot 3 gets its coordinates again, and the
					// empty slot 2 gets zeros.
					app.WaitReceived("$JRTK,30,3,45.50000000,-73.56666667,35.000");
					Assert.Contains("$JRTK,30,2,0.00000000,0.00000000,0.000", app.Received());
					// Waiting for the query timer to stop means the list has been read again after
					// the load.
					App.WaitUntil(() => !app.Field<Timer>("timerNextQuery").Enabled, "the list to be read again", 90);
					string[] items = Items(app);
					Assert.Equal(3, items.Length);
					Assert.Equal("3 45.50000000°  -73.56666667°  35.000", items[2]);
				}
			}
			finally
			{
				File.Delete(sFile);
			}
		}

		/// <summary>Lists the coordinate as the serial branch reads it: into the fields, then the list.</summary>
		static void List(App app, int iSlot, string sLat, string sLong, string sHeight)
		{
			// These fields stand for a coordinate just parsed from a reply; sLastQueriedCoords
			// repeats them with CRLF, as the reply would end.
			app.SetField("sLatitude", sLat);
			app.SetField("sLongitude", sLong);
			app.SetField("sHeight", sHeight);
			app.SetField("sLastQueriedCoords", sLat + "," + sLong + "," + sHeight + "\r\n");
			app.SetField("m_iReadCoordinateIndex", iSlot);
			// This call adds the entry to the list, stores it raw and moves on to the next slot.
			app.Call("SetRxCoordinatesIntoList");
		}

		[Theory]
		[InlineData(0, "5 -33.85678901° -0.12780000°   12.500")]
		[InlineData(1, "5 -33°51.4073406' -0°7.6680000'  12.500")]
		[InlineData(2, "5 -33°51'24.44044\" -0°7'40.08000\" 12.500")]
		public void ANegativeCoordinateIsListedWithTheSignOnItsDegreesAndKeptRaw(int iFormat, string sEntry)
		{
			using (App app = new App(null))
			{
				app.On(() => app.Field<ComboBox>("comboBoxCoordinateFormat").SelectedIndex = iFormat);
				// The latitude -33.85678901 gives 0.85678901*60 = 51.4073406' in DMM and
				// 0.4073406*60 = 24.44044" in DMS. The longitude -0.1278 gives -0°7.668' and
				// 40.08".
				List(app, 5, "-33.85678901", "-0.12780000", "12.500");
				Assert.Equal(new[] { sEntry }, Items(app));
				// The raw entry keeps the received strings unchanged, in the order height,
				// latitude, longitude.
				Assert.Equal("12.500,-33.85678901,-0.12780000", app.Field<string[]>("EclipseRawCoords")[5]);
			}
		}

		[Theory]
		[InlineData("0.00000000", "0.00000000", "0.000", false)]
		[InlineData("0.00000000", "0.00000000", "5.000", true)]
		[InlineData("0.00000000", "7.00000000", "0.000", true)]
		public void AnEntryIsEmptyOnlyWhenLatitudeLongitudeAndHeightAreZero(string sLat, string sLong, string sHeight, bool bListed)
		{
			using (App app = new App(null))
			{
				app.On(() => app.Field<ComboBox>("comboBoxCoordinateFormat").SelectedIndex = 0);
				List(app, 7, sLat, sLong, sHeight);
				Assert.Equal(bListed ? 1 : 0, Items(app).Length);
				// An empty entry leaves its raw slot empty too, while a non-empty one is stored.
				Assert.Equal(bListed, app.Field<string[]>("EclipseRawCoords")[7] != "");
				// The read index moves past the slot whether or not the entry was listed.
				Assert.Equal(8, app.Field<int>("m_iReadCoordinateIndex"));
			}
		}

		[Fact]
		public void AddIsDisabledOnce32EntriesAreListed()
		{
			using (App app = new App(null))
			{
				app.On(() => app.Field<ComboBox>("comboBoxCoordinateFormat").SelectedIndex = 0);
				for (int i = 0; i < 31; i++)
					List(app, i, "1.00000000", (i + 1).ToString() + ".00000000", "1.000");
				Assert.True(app.Get("buttonAdd", c => c.Enabled));
				// Slot 31 is the 32nd entry, and listing it closes Add.
				List(app, 31, "1.00000000", "32.00000000", "1.000");
				Assert.Equal(32, Items(app).Length);
				Assert.False(app.Get("buttonAdd", c => c.Enabled));
				// enabling the list again keeps a full list closed to Add
				app.Call("EnableBaseStationGui", true);
				Assert.True(app.Get("listBoxCoordinates", c => c.Enabled));
				Assert.False(app.Get("buttonAdd", c => c.Enabled));
			}
		}

		[Theory]
		[InlineData(2, "-12", "30", "36", "$JRTK,30,0,-12.51000000,10.50000000,1.000")]
		[InlineData(1, "-0", "30", "", "$JRTK,30,0,-0.50000000,10.50000000,1.000")]
		public void AddTurnsMinutesAndSecondsIntoDegreesSignedByTheDegrees(int iFormat, string sDeg, string sMin, string sSec, string sWrite)
		{
			using (App app = new App())
			{
				app.OpenPort();
				app.On(() => app.Field<ComboBox>("comboBoxCoordinateFormat").SelectedIndex = iFormat);
				Fill(app, "textBoxLatitudeDMM_Degrees", sDeg);
				// DMM has a single minutes box per axis, DMS has its own, so the box to fill
				// depends on the format.
				Fill(app, iFormat == 1 ? "textBoxLatitudeDMM_Minutes" : "textBoxLatitudeDMS_Minutes", sMin);
				Fill(app, "textBoxLatitudeDMS_Seconds", sSec);
				Fill(app, "textBoxLongitudeDMM_Degrees", "10");
				Fill(app, "textBoxLongitudeDMM_Minutes", "30");
				Fill(app, "textBoxLongitudeDMS_Minutes", "30");
				Fill(app, "textBoxLongitudeDMS_Seconds", "0");
				Fill(app, "textBoxHeight", "1");
				// The click handler is called directly with null sender and args, skipping the
				// button.
				app.Call("buttonAdd_Click", null, null);
				app.WaitReceived(sWrite);
				// A successful write is followed by the receiver reading the entry back into the
				// list.
				App.WaitUntil(() => Items(app).Length == 1, "the coordinate read back");
			}
		}

		[Theory]
		[InlineData(1, "textBoxLongitudeDMM_Minutes", "Invalid Longitude")]
		[InlineData(2, "textBoxLatitudeDMS_Seconds", "Invalid Latitude")]
		[InlineData(0, "textBoxHeight", "Invalid Height")]
		public void AnAddWithAFieldThatDoesNotParseNamesIt(int iFormat, string sBadField, string sStatus)
		{
			using (App app = new App(null))
			{
				app.On(() => app.Field<ComboBox>("comboBoxCoordinateFormat").SelectedIndex = iFormat);
				foreach (string sBox in new[] { "textBoxLatitude", "textBoxLongitude", "textBoxHeight", "textBoxLatitudeDMM_Degrees",
					"textBoxLatitudeDMM_Minutes", "textBoxLatitudeDMS_Minutes", "textBoxLatitudeDMS_Seconds", "textBoxLongitudeDMM_Degrees",
					"textBoxLongitudeDMM_Minutes", "textBoxLongitudeDMS_Minutes", "textBoxLongitudeDMS_Seconds" })
					Fill(app, sBox, sBox == sBadField ? "x" : "1");
				// the port is closed: a write would throw
				app.Call("buttonAdd_Click", null, null);
				// Validation checks latitude, then longitude, then height. The first field that
				// fails to parse is the one named, and nothing is sent.
				Assert.Equal(sStatus, app.Text("statusBar1"));
			}
		}
	}
}
