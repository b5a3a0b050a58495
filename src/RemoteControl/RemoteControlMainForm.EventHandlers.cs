/*
 * Drives a receiver over serialPort from the form: user actions and timers write text commands,
 * and an empty display field or string marks a value that still has to be asked for. A tab change
 * stores m_tabControlSelectIndex and enables timerNextQuery, which on each tick asks for the first
 * missing value of that tab and disables itself once nothing is missing. Editing a radio control
 * sets a per-setting changed flag and enables the save button. Saving starts timerSatelFreqQuery
 * or timerMicrohardSave, which send one changed setting per tick, clear its shown value and hand
 * back to timerNextQuery so the new value is read back. Disconnect and closing share the restore
 * sequence in RemoteControlMainForm_Closing, and disconnect then resets the connection state and
 * controls. The base-station list is read, written and saved slot by slot with $JRTK,30 commands,
 * and timerUpgrade_Tick tracks a firmware download and push while m_bUpgradeInProgress keeps the
 * tab and query handlers idle.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;

#endregion

namespace RemoteControl
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class RemoteControlMainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Records the tab that timerNextQuery should serve, switches the relayed LCD output on for
        /// the LCD tab and off for the others, and restarts timerNextQuery when that tab's data is
        /// not yet held. Each call also bumps a per-tab click counter in myRegistry, even while the
        /// port is closed.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Stored before the upgrade check, so the first query tick after an upgrade works on
            // the tab that is now shown.
            m_tabControlSelectIndex = tabControl1.SelectedIndex;            // used to determine what query to do next

            // During an upgrade nothing is written to the port and no click is counted; only the
            // index above is kept.
            if (m_bUpgradeInProgress)
                return;

			switch (tabControl1.SelectedIndex)
            {
                // The ON request is sent now, and timerNextQuery repeats it on each tick until
                // m_bHaveLCDdata becomes true.
                case 0:	// LCD
                    if (serialPort.IsOpen)
                    {
                        serialPort.WriteLine("$JRELAY,PORTC,$REMOTELCD,ON\r\n");
                     
                        // When LCD data is already held, the timer is left as it is and the
                        // current image stays on screen.
                        if (m_bHaveLCDdata == false)
                            timerNextQuery.Enabled = true;

                    }
                    myRegistry.TabClickLCD ++;
                    break;

                case 1:	// RADIO
					if (serialPort.IsOpen)
                    {
                        // The radio and base-station tabs both turn the LCD output off first, so
                        // its lines do not mix with the replies their queries wait for.
                        serialPort.WriteLine("$JRELAY,PORTC,$REMOTELCD,OFF\r\n");	// in case it's on from a previous operation
                    
                        // The query timer only needs to run while a radio value is still missing;
                        // once all values are in, it is not restarted.
                        if (m_bHaveRadioData == false)
                            timerNextQuery.Enabled = true;

                    }
                    myRegistry.TabClickRadio ++;
                    break;

                case 2:	// BASE STATION
                    if (serialPort.IsOpen)
                    {
                        serialPort.WriteLine("$JRELAY,PORTC,$REMOTELCD,OFF\r\n");	// in case it's on from a previous operation
                       
                        // Same pattern as the radio tab, keyed on m_bHaveBaseStationData.
                        if (m_bHaveBaseStationData == false)
                            timerNextQuery.Enabled = true;

                    }
                    myRegistry.TabClickBase ++;
                    break;
			}
		}

		

        /// <summary>
        /// If the advanced radio terminal is open, closing is cancelled and only the terminal is
        /// closed. Otherwise feedback is posted once, and with the port open the LCD output is
        /// turned off, each saved port setting in OriginalPortConfig is sent back, and the baud
        /// rate is restored: sSetBaudOnClose wins when it is set, otherwise m_iOriginalBaudRate
        /// when it is not 0, each followed by $JSAVE. With neither set, no baud command is sent.
        /// </summary>
        private void RemoteControlMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // is Advanced radio dialog late open?
            if (AdvancedRadioControl.Visible)               
			{
                // Setting Cancel keeps the form open; the user has to close it again once the
                // terminal is gone.
                e.Cancel = true;            // cancel closing

                this.AdvancedRadioControl.CloseDialog();
                return;
            }

            // save feedback info & send it
            if( !myRegistry.StatusInfoSentOnce)
            {
                // StatusInfoSentOnce keeps this to one post across runs for as long as the
                // registry value stays true.
                myVersion.PostFeedback(myRegistry.SystemInformation, myRegistry.DotNetVersions, myRegistry.RemoteControlSpecifics, false);
                myRegistry.StatusInfoSentOnce = true;
            }

            // With the port closed, none of the receiver settings are restored.
            if (serialPort.IsOpen)
            {
                // The leading CR/LF ends any partial line the receiver may hold before the command
                // starts.
                serialPort.WriteLine("\r\n$JRELAY,PORTC,$REMOTELCD,OFF\r\n");	// in case it's on
                // Spins on the UI thread until BytesToWrite reaches 0, so each command has left
                // the driver before the next step.
                while (serialPort.BytesToWrite > 0)                       // make sure all data is out of port before closing
                    ;

                // restore the original PORT configuration, if it was changed by this program
                foreach (string s in OriginalPortConfig)
                {
                    // Empty entries are skipped; a stored entry "X" goes out as "$JX", so entries
                    // are kept without their "$J" prefix.
                    if (s.Length > 0)
                    {
                        serialPort.WriteLine("\r\n$J" + s + "\r\n");
                        while (serialPort.BytesToWrite > 0)                       // make sure all data is out of port before closing
                            ;
                    }
                }

                // Restore the original COM port baud rate
                if (sSetBaudOnClose.Length > 0)
                    serialPort.WriteLine("$JBAUD," + sSetBaudOnClose + "\r\n" + "$JSAVE\r\n");
                else if (m_iOriginalBaudRate != 0)
                    serialPort.WriteLine("$JBAUD," + m_iOriginalBaudRate.ToString() + "\r\n" + "$JSAVE\r\n");

                // Waits again so the baud and save commands written just above have left the
                // buffer.
                while (serialPort.BytesToWrite > 0)                       // make sure all data is out of port before closing
                    ;

                // Drops any replies still queued from these commands, so nothing stale is read
                // after closing.
                serialPort.DiscardInBuffer();
            }       
        }


        /// <summary>
        /// Shared by all COM menu items: it points serialPort at the chosen name and starts the
        /// baud search through timerAutoBaud and SetupAutoBaud.
        /// </summary>
        private void menuSetupCOMportClick(string sPortName)
        {
            // SerialPort accepts a PortName change only while the port is closed; an open port
            // makes this assignment throw.
            serialPort.PortName = sPortName;
            timerAutoBaud.Enabled = true;
            SetupAutoBaud();
        }

        /// <summary>
        /// Each COM handler passes its own menu text, so that text has to be a valid port name such
        /// as COM1.
        /// </summary>
        private void menuItemConnect_COM1_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM1.Text);
        }

        private void menuItemConnect_COM2_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM2.Text);
        }

        private void menuItemConnect_COM3_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM3.Text);
        }

        private void menuItemConnect_COM4_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM4.Text);
        }

        private void menuItemConnect_COM5_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM5.Text);
        }

        private void menuItemConnect_COM6_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM6.Text);
        }

        private void menuItemConnect_COM7_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM7.Text);
        }

        private void menuItemConnect_COM8_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM8.Text);
        }

        private void menuItemConnect_COM9_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM9.Text);
        }

        private void menuItemConnect_COM10_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM10.Text);
        }

        private void menuItemConnect_COM11_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM11.Text);
        }

        private void menuItemConnect_COM12_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM12.Text);
        }

        private void menuItemConnect_COM13_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM13.Text);
        }

        private void menuItemConnect_COM14_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM14.Text);
        }

        private void menuItemConnect_COM15_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM15.Text);
        }

        private void menuItemConnect_COM16_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM16.Text);
        }

        private void menuItemConnect_COM17_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM17.Text);
        }

        private void menuItemConnect_COM18_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM18.Text);
        }

        private void menuItemConnect_COM19_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM19.Text);
        }

        private void menuItemConnect_COM20_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM20.Text);
        }

        private void menuItemConnect_COM21_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM21.Text);
        }

        private void menuItemConnect_COM22_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM22.Text);
        }

        private void menuItemConnect_COM23_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM23.Text);
        }

        private void menuItemConnect_COM24_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM24.Text);
        }

        /// <summary>
        /// The last of the fixed COM items; menuItem_Connect_Click can list at most these 25 items.
        /// </summary>
        private void menuItemConnect_COM25_Click(object sender, System.EventArgs e)
        {
            menuSetupCOMportClick(menuItemConnect_COM25.Text);
        }


        /// <summary>
        /// Acts only while the menu text reads "Disconnect"; with any other text this handler does
        /// nothing. It rebuilds the COM submenu, runs the closing sequence, closes the port, and
        /// puts the flags, strings, counters and controls back to their disconnected values, ending
        /// with the text "Connect".
        /// </summary>
        private void menuItem_Connect_Click(object sender, System.EventArgs e)
        {
            if (menuItem_Connect.Text == "Disconnect")
            {
                // Removes the current submenu items before the list of ports is rebuilt.
                menuItem_Connect.MenuItems.Clear(); // clean it out to remove listed COM ports

                menuItem_Connect.MenuItems.Clear(); // clean it out to remove listed COM ports

                // Adds COM1 to COMn in order for the first m_iAvailablePorts entries; for example,
                // 3 adds COM1, COM2 and COM3. Counts above 25 add nothing past COM25 because the
                // switch has no default.
                for (int i = 0; i < m_iAvailablePorts; ++i)
                {
                    // Case i adds the item for port number i + 1.
                    switch (i)
                    {
                        case 0:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM1);
                            break;
                        case 1:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM2);
                            break;
                        case 2:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM3);
                            break;
                        case 3:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM4);
                            break;
                        case 4:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM5);
                            break;
                        case 5:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM6);
                            break;
                        case 6:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM7);
                            break;
                        case 7:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM8);
                            break;
                        case 8:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM9);
                            break;
                        case 9:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM10);
                            break;
                        case 10:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM11);
                            break;
                        case 11:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM12);
                            break;
                        case 12:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM13);
                            break;
                        case 13:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM14);
                            break;
                        case 14:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM15);
                            break;
                        case 15:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM16);
                            break;
                        case 16:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM17);
                            break;
                        case 17:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM18);
                            break;
                        case 18:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM19);
                            break;
                        case 19:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM20);
                            break;
                        case 20:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM21);
                            break;
                        case 21:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM22);
                            break;
                        case 22:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM23);
                            break;
                        case 23:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM24);
                            break;
                        case 24:
                            menuItem_Connect.MenuItems.Add(menuItemConnect_COM25);
                            break;
                    }
                }

                // Closes the advanced radio dialog first, then runs the same restore-and-flush
                // sequence as form closing.
                if (AdvancedRadioControl.Visible)
                    AdvancedRadioControl.CloseDialog();
                // Reuses the closing routine with a fresh CancelEventArgs: it posts feedback if
                // that has not been done yet and restores the port settings and baud rate while
                // the port is still open.
                RemoteControlMainForm_Closing(sender, new CancelEventArgs());

                // The restore sequence leaves the port open, so it is drained, both buffers are
                // emptied and it is closed here.
                if (serialPort.IsOpen)
                {
                    while (serialPort.BytesToWrite > 0)
                        ;

                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();

                    serialPort.Close();
                }

                // Index 0 is the decimal-degree layout, the one buttonAdd_Click reads without the
                // minute and second boxes.
                comboBoxCoordinateFormat.SelectedIndex = 0;         // DD,DDDDDDDD
                // With this text, the next click on this item does nothing in this handler.
                menuItem_Connect.Text = "Connect";

                // in case disconnect happens while this is active
                timerAutoBaud.Enabled = false;
                // Both timers are stopped so no tick writes to the closed port or restarts a
                // search.
                timerNextQuery.Enabled = false;

                // clear serial port serial data flags
                m_bHaveValidData = false;                   // don't have data yet
                // With these false, the next tab change restarts timerNextQuery for that tab.
                m_bHaveLCDdata = false;                     // don't have data yet
                m_bHaveRadioData = false;                   // don't have data yet
                m_bHaveBaseStationData = false;             // don't have data yet

                // Clearing every changed flag means no save timer can send a setting left over
                // from the last connection.
                m_bRadioChannelChanged = false;
                m_bRadioAddressPrimaryChanged = false;
                m_bRadioAddressSecondaryChanged = false;
                m_bRadioPowerChanged = false;
                m_bRadioThresholdChanged = false;
                m_bRadioRetransmissionsChanged = false;
                m_bRadioUnitAddressChanged = false;
                m_bRadioDestinationAddressChanged = false;
                m_bRadioFECModeChanged = false;
                m_bRadioModeChanged = false;
                m_bRadioFrequencyChanged = false;
                m_bRadioNetworkAddressChanged = false;

                // No base-coordinate save is left pending from the query that
                // buttonSaveCoords_Click starts.
                m_bSendBaseCoordsSaveAfterQuery = false;
                m_bVersionCheck=true;
                // Cleared so the next connection decides afresh whether timerNextQuery takes the
                // m_bMicrohardL400 paths.
                m_bMicrohardL400 = false;

                m_bNoRadioStartupQueryChanged = false;
                m_bNoRadioBaudChanged = false;
                m_bNoRadioGGAIntervalChanged = false;
                m_bSatelChannelSpacingChanged = false;

                // With this false and the retry count reset below, the next connection tries the
                // radio MODE query on up to 3 ticks.
                m_bRxKnowsRadioModeCommand = false;

                // The auto-baud values are set back to index 2, no searches done, state 0 and a
                // limit of 12 searches.
                m_iBaudIndex = 2;                           // set to default baud rate index
                m_iBaudSearches = 0;
                m_iAutoBaudState = 0;
                m_iMaxBaudSearches = 12;
                // 0 means no original baud rate is known, so a later close sends no baud command
                // unless sSetBaudOnClose is set.
                m_iOriginalBaudRate = 0;
                // The next list read starts at slot 0; -1 for the single read means no single slot
                // is awaited.
                m_iReadCoordinateIndex = 0;
                m_iSingleReadCoordinate = -1;
                // timerNextQuery reads slots 0 to this value minus 1, so 32 gives slots 0..31.
                m_iStopReadingCoordinatesValue = 32;        // default
                // Up to 3 MODE or MODES queries are made by timerNextQuery before it moves on
                // while the mode command is not known.
                m_iRadioModeRetry = 3;					    // for microhard link status, retries on mode

                // An empty string here means the value is not known yet; timerNextQuery asks again
                // for values it finds empty.
                sSerialData = "";
                sThisPort = "";
                sA220Version = "";      // "" = don't have A220 version yet
                sLCDData = "";          // "" = don't have LCD data yet

                // reset "current" string
                sRadioMfr = "";
                // The radio strings are emptied so the radio tab queries the version and settings
                // again on the next connection.
                sRadioVersion = "";
                sRadioFreq = "";
                sRadioChannel = "";
                sRadioChannelSpacing = "";
                sRadioPower = "";
                sRadioThreshold = "";
                sRadioTxP = "";
                sRadioRxP = "";
                sRadioTxS = "";
                sRadioRxS = "";
                sRadioRetransmissions = "";
                sRadioFECMode = "";
                sRadioUnitAddress = "";
                sRadioDestinationAddress = "";
                sRadioRegion = "";
                sRadioMode = "";
                sRadioModes = "";

                // With the JI and JAPP strings empty, nothing about the receiver's applications is
                // assumed on reconnect.
                sJIstring = "";
                sJAPPstring = "";
                sJ30Active = "";

                // sCoordinatesFormat empty makes the base-station tab ask for the coordinate
                // format before any list slot is read.
                sCoordinatesFormat = "";
                sLatitude = "";
                sLongitude = "";
                sHeight = "";

                // An empty value here leaves only m_iOriginalBaudRate to decide the baud restore
                // on close.
                sSetBaudOnClose = "";
                sActiveBaseCoords = "";
                sLastQueriedCoords = "";

                // These three empty strings are the values the no-radio branch of timerNextQuery
                // queries one by one.
                sNoRadioBaud = "";
                sNoRadioGGA = "";
                sNoRadioSearch = "";

                sSatelChannelSpacing = "";
                // The spacing box stays hidden until the radio branch that uses it shows it again.
                comboBoxSatelChannelSpacing.Visible = false;

                // Emptying the raw coordinates frees every list slot, and clearing the original
                // configuration leaves nothing for a later close to restore.
                ClearEclipseRawCoords();
                ClearOriginalConfig();

                // timerNextQuery tests these label texts for emptiness, so clearing them makes the
                // radio values be queried again.
                labelRadioMfr.Text = "";
                labelChannel.Text = "";
                labelFrequency.Text = "";
                labelOutputSatelPower.Text = "";

                labelRadioVersion.Text = "";
                labelThreshold.Text = "";
                textBoxPrimaryTx.Text = "";
                textBoxPrimaryRx.Text = "";
                textBoxSecondaryTx.Text = "";
                textBoxSecondaryRx.Text = "";

                labelOutputMicrohardPower.Text = "";
                labelRetransmissions.Text = "";

                // The FEC box goes back to its first item; timerMicrohardSave_Tick maps indexes
                // above 1 to different mode numbers.
                comboBoxFECMode.SelectedIndex = 0;
                textBoxDestinationMicrohardAddress.Text = "";
                textBoxNetworkAddress.Text = "";
                textBoxUnitAddress.Text = "";

                sSetBaudOnClose = "";
                sActiveBaseCoords = "";
                sLastQueriedCoords = "";

                // All three radio panels are hidden and disabled; timerNextQuery shows the one
                // matching the manufacturer it reads.
                panelSatel.Visible = false;
                panelSatel.Enabled = false;
                panelMicrohard.Visible = false;
                panelMicrohard.Enabled = false;
                panelNoRadio.Visible = false;
                panelNoRadio.Enabled = false;

                // When the state changes, checkBoxAutoSearchForRadio_CheckStateChanged runs and
                // disables the baud and GGA boxes.
                checkBoxAutoSearchForRadio.Checked = true;

                // Empty JI and JAPP labels make the base-station tab send $JAPP and then $JI
                // again.
                labelJI.Text = "";
                labelJAPPs.Text = "";

                statusBar1.Text = "";

                // LEDs used to show status of JAPPs
                pictureBoxGreenLED.SendToBack();
                // The three status LEDs are sent behind other controls, which hides them until a
                // status raises one again.
                pictureBoxYellowLED.SendToBack();
                pictureBoxRedLED.SendToBack();

                // Fills every pixel of m_LCDImage with one colour, one SetPixel call per pixel, so
                // the LCD picture is blank until new data arrives.
                for (int y = 0; y < m_LCDImage.Height; y++)
                {
                    for (int x = 0; x < m_LCDImage.Width; x++)
                    {
                        m_LCDImage.SetPixel(x, y, System.Drawing.Color.CornflowerBlue);
                    }
                }

                // Any exception from assigning the image is caught and ignored, and the reset
                // carries on.
                try
                {
                    pictureBox1.Image = m_LCDImage;
                }
                catch (Exception)
                {
                }

                listBoxCoordinates.Items.Clear();

                // The list controls stay disabled until timerNextQuery finishes reading the list
                // on a later connection.
                EnableBaseStationGui(false);

                buttonAdvancedRadio.Enabled = false;

                // The menu item is enabled again so the user can reconnect.
                menuItem_Connect.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing while the port is closed, a baud search is running or an upgrade is in
        /// progress. For the stored tab it usually sends one query for the first missing value, and
        /// disables itself once that tab has everything. The radio branch can send the VERSION
        /// query and one more query in the same tick.
        /// </summary>
        private void timerNextQuery_Tick(object sender, System.EventArgs e)
        {
            if (!serialPort.IsOpen || timerAutoBaud.Enabled)
                return;

            if (m_bUpgradeInProgress)
                return;

            // Uses the stored index instead of reading tabControl1 again, so the value saved by
            // the tab handler decides the work.
            switch (m_tabControlSelectIndex)
            {
                case 0:         // LCD
                    // The ON request is repeated each tick until m_bHaveLCDdata becomes true, then
                    // the timer stops.
                    if (m_bHaveLCDdata == false)
                    {
                        serialPort.WriteLine("$JRELAY,PORTC,$REMOTELCD,ON\r\n");
                        return;
                    }
                    else
                        timerNextQuery.Enabled = false; // done
                    break;

                case 1:         // Radio
                    // The version is asked for while either the manufacturer or the version is
                    // missing. The manufacturer branches below set the interval to 500, so with a
                    // known manufacturer the 2500 set here lasts only for this tick's code.
                    if (sRadioMfr.Length == 0 || sRadioVersion.Length == 0)   // don't have something yet
                    {
                        serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,VERSION\r\n");
                        timerNextQuery.Interval = 2500;
                    }

                    // Asks for the panelSatel values in a fixed order: frequency, channel, primary
                    // addresses, secondary addresses, threshold, power, channel spacing. Only the
                    // first empty one is queried on each tick, so a value that never arrives holds
                    // back all values after it.
                    if (labelRadioMfr.Text == "SATEL")
                    {
                        timerNextQuery.Interval = 500;
                        panelMicrohard.Visible = false;
                        panelNoRadio.Visible = false;
                        panelSatel.Visible = true;

                        if (labelFrequency.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,FREQUENCY\r\n");
                        else if (labelChannel.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,CHANNEL\r\n");
                        else if (textBoxPrimaryTx.Text.Length == 0 ||
                            textBoxPrimaryRx.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,ADDRESS_P\r\n");
                        else if (textBoxSecondaryTx.Text.Length == 0 ||
                            textBoxSecondaryRx.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,ADDRESS_S\r\n");
                        else if (labelThreshold.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,THRESHOLD\r\n");
                        else if (labelOutputSatelPower.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,POWER\r\n");
                        else if (sSatelChannelSpacing.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,CHANNELSPACING\r\n");
                        else if (labelOutputSatelPower.Text.Length != 0)
                        {
                            // Everything is present: polling stops, and the panel and advanced
                            // button become usable.
                            timerNextQuery.Enabled = false; // done
                            // The save button is turned off because the controls now show the
                            // values just read from the radio.
                            buttonSaveRadioConfig.Enabled = false;
                            panelSatel.Visible = true;
                            panelSatel.Enabled = true;
                            buttonAdvancedRadio.Enabled = true;
                        }
                    }
                    else if (labelRadioMfr.Text == "MICROHARD")
                    {
                        // The panelMicrohard chain first tries the mode queries, then either the
                        // older set of fields or, when the receiver knows the mode command, the
                        // channel and region, and in both cases ends with power and, for
                        // m_bMicrohardL400, the frequency.
                        timerNextQuery.Interval = 500;
                        panelSatel.Visible = false;
                        panelNoRadio.Visible = false;
                        panelMicrohard.Visible = true;

						// Sent while the mode is unknown and retries remain, or whenever the
						// receiver knows the mode command; the count keeps falling in that case
						// too. Example: with 3 retries and no mode reply, MODE goes out on three
						// ticks, one second apart, and then the chain moves on.
						if (sRadioMode.Length == 0 && (m_iRadioModeRetry > 0 || m_bRxKnowsRadioModeCommand))
                        {
                            // if a4 may reply with "not known" if there is a problem
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,MODE\r\n");
                            timerNextQuery.Interval = 1000;
                            m_iRadioModeRetry--;
                        }

                        else if (sRadioModes.Length == 0 && m_iRadioModeRetry > 0 && m_bRxKnowsRadioModeCommand)
                        {
                            // if a4 may reply with "not known" if there is a problem
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,MODES\r\n");
                            // MODES is asked for only when the receiver knows the mode command and
                            // retries remain, sharing the count with MODE.
                            m_iRadioModeRetry--;
                        }

						else if (labelRetransmissions.Text.Length == 0 && m_bRxKnowsRadioModeCommand == false)	// old a4 firmware (update mode: 1.04 is now 1.04.04)
                        {
							// Shows the older retransmission, FEC and address controls in place of
							// the mode controls.
							SetupMHRadioModeVisible(false);
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,RETRANSMIT\r\n");
                        }

                        else if ((comboBoxFECMode.SelectedItem == null || sRadioFECMode.Length == 0) && m_bRxKnowsRadioModeCommand == false)
						{
							// The FEC mode counts as missing when either no item is selected or
							// the mode string is still empty.
							serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,FECMODE\r\n");
						}

						else if (textBoxDestinationMicrohardAddress.Text.Length == 0 && m_bRxKnowsRadioModeCommand == false)
						{
							serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,DESTADDRESS\r\n");
						}

						else if (textBoxUnitAddress.Text.Length == 0 && m_bRxKnowsRadioModeCommand == false)
							serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,UNITADDRESS\r\n");

						else if (textBoxNetworkAddress.Text.Length == 0 && m_bRxKnowsRadioModeCommand == false)
							serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,NETWORKADDRESS\r\n");

						else if(sRadioChannel.Length==0 && m_bRxKnowsRadioModeCommand == true && m_bMicrohardL400 == false)
                        {
                            // The channel query is for receivers that know the mode command and
                            // radios that are not m_bMicrohardL400.
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,CHANNEL\r\n");
                        }

                        else if((labelRegion.Text.Length==0 && myRegistry.AdvancedRadioControl && m_bMicrohardL400 == false))
                        {
                            // The region is read only when the registry turns advanced radio
                            // control on, and not for m_bMicrohardL400 radios.
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,REGION\r\n");
                        }
                        else if (labelOutputMicrohardPower.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,POWER\r\n");
                        else if (m_bMicrohardL400 == true && labelL400CurrentFrequency.Text.Length == 0)
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,FREQUENCY\r\n");
                        else if (labelOutputMicrohardPower.Text.Length != 0)
                        {
                            // Power is the last value needed by most radios, so a shown power ends
                            // polling here and enables the panel.
                            timerNextQuery.Enabled = false; // done
                            buttonSaveRadioConfig.Enabled = false;
                            panelMicrohard.Enabled = true;
                            buttonAdvancedRadio.Enabled = true;
                        }
                    } 
                    else if (labelRadioMfr.Text == "NONE")
                    {
                        // The no-radio panel needs three values; each is queried on its own tick
                        // and break leaves the switch at once.
                        timerNextQuery.Interval = 500;
                        panelSatel.Visible = false;
                        panelMicrohard.Visible = false;
                        panelNoRadio.Visible = true;

                        if (sNoRadioBaud.Length == 0)
                        {
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,BAUD\r\n");
                            break;
                        }

                        if (sNoRadioGGA.Length == 0)
                        {
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,GGA\r\n");
                            break;
                        }

                        if (sNoRadioSearch.Length == 0)
                        {
                            serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,STARTUPQUERY\r\n");
                            break;
                        }

                        // All three values are known: polling stops and the panel is enabled with
                        // the save button off.
                        timerNextQuery.Enabled = false; // done
                        buttonSaveRadioConfig.Enabled = false;
                        panelNoRadio.Enabled = true;
                    }

                    break;

                // $JAPP is sent each tick until labelJAPPs is filled, then $JI until labelJI is
                // filled; the timer keeps running while either stays empty.
                case 2:         // Base Station
                    // in case the A15x doesn't implement JAPP/JI/JRTK,30, then stop
                    if (labelJAPPs.Text == "")
                        serialPort.WriteLine("$JAPP\r\n");
                    else if (labelJI.Text == "")
                        serialPort.WriteLine("$JI\r\n");

                    // The list is read only once JI is known and the application name is one of
                    // the two tested; with any other name nothing more is sent and the timer stays
                    // enabled.
                    if (labelJI.Text != "")
                    {
                        if (labelJAPPs.Text=="WAASRTKB" || labelJAPPs.Text=="SBASRTKB")
                        {
                            // Order within the list: first whether the list is active, then the
                            // coordinate format, then one slot per tick.
                            if (sJ30Active=="")
                                serialPort.WriteLine("$JRTK,30,ACTIVE\r\n$JRTK,17\r\n");    // need to know if list is active
                            else if (sCoordinatesFormat == "")
                                serialPort.WriteLine("$JRELAY,PORTC,$MENUDMS\r\n");       // coords format (wait for completion)
                            else if (m_iReadCoordinateIndex < m_iStopReadingCoordinatesValue)   // the Base station stored in J30
                            {
                                // The count shown is 1-based: slot index 0 of 32 displays as
                                // (1/32).
                                int iC = m_iReadCoordinateIndex + 1;
                                labelReadingCoordinateList.Visible = true;
                                labelReadingCoordinateList.Text = "   Reading Coordinates (" + iC.ToString() + 
                                    "/" + m_iStopReadingCoordinatesValue.ToString() + ")   ";

                                // This tick does not advance m_iReadCoordinateIndex; the same slot
                                // is asked for on each tick until that index changes.
                                serialPort.WriteLine("$JRTK,30," + m_iReadCoordinateIndex.ToString() + "\r\n");      // find base station coordinates, don't echo
                            }
                            else
                            {
                                // Every slot up to the stop value has been read, so the progress
                                // label is hidden, polling stops and the list controls follow the
                                // active checkbox.
                                labelReadingCoordinateList.Visible = false;
                                timerNextQuery.Enabled=false;
                                this.checkBoxListEnable.Enabled=true;

                                EnableBaseStationGui(checkBoxListEnable.Checked);
                            }
                        }

                    }
                    break;
            }
        }


        /// <summary>
        /// The label always follows the bar, but the changed flag is set only while the bar is
        /// enabled, so values the code sets while it is disabled are not sent back. With frequency
        /// calculation on, the frequency is central + channel × width: a central 433.0000, channel
        /// 4 and width 0.025 give 433.1000.
        /// </summary>
        private void trackBarChannel_ValueChanged(object sender, System.EventArgs e)
        {
            labelChannel.Text = trackBarChannel.Value.ToString();

            if (trackBarChannel.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioChannelChanged = true;
            }

            // With frequency calculation off and the bar enabled, the frequency shows "..." until
            // it is read from the radio again.
            if (m_bEnableSliderFrequencyChange)
            {
                double dNewFreq = m_dSatelCentralFrequency + trackBarChannel.Value * m_SatelChannelWidthMHz;
                labelFrequency.Text = dNewFreq.ToString("###0.0000");
            }
            else if (m_bEnableSliderFrequencyChange == false && trackBarChannel.Enabled == true)
                labelFrequency.Text = "...";
        }

        /// <summary>
        /// For the panelSatel radio the bar snaps to the steps 10, 20, 50, 100, 200, 500 and 1000,
        /// upward or downward according to the last shown power. Example: shown 100 and dragged to
        /// 101 gives 200; shown 200 and dragged to 199 gives 100. Setting Value raises ValueChanged
        /// again, and that nested call finds the value already on a step and leaves it.
        /// </summary>
        private void trackBarOutputPower_ValueChanged(object sender, System.EventArgs e)
        {
            if (labelRadioMfr.Text == "SATEL")
            {
                // Int32.Parse needs labelOutputSatelPower to hold an integer while the bar moves
                // under this branch.
                if (trackBarSatelOutputPower.Value > System.Int32.Parse(labelOutputSatelPower.Text))
                {
                    if (trackBarSatelOutputPower.Value > 500)
                        trackBarSatelOutputPower.Value = 1000;
                    else if (trackBarSatelOutputPower.Value > 200)
                        trackBarSatelOutputPower.Value = 500;
                    else if (trackBarSatelOutputPower.Value > 100)
                        trackBarSatelOutputPower.Value = 200;
                    else if (trackBarSatelOutputPower.Value > 50)
                        trackBarSatelOutputPower.Value = 100;
                    else if (trackBarSatelOutputPower.Value > 20)
                        trackBarSatelOutputPower.Value = 50;
                    else if (trackBarSatelOutputPower.Value > 10)
                        trackBarSatelOutputPower.Value = 20;
                }
                else
                {
                    if (trackBarSatelOutputPower.Value < 20)
                        trackBarSatelOutputPower.Value = 10;
                    else if (trackBarSatelOutputPower.Value < 50)
                        trackBarSatelOutputPower.Value = 20;
                    else if (trackBarSatelOutputPower.Value < 100)
                        trackBarSatelOutputPower.Value = 50;
                    else if (trackBarSatelOutputPower.Value < 200)
                        trackBarSatelOutputPower.Value = 100;
                    else if (trackBarSatelOutputPower.Value < 500)
                        trackBarSatelOutputPower.Value = 200;
                    else if (trackBarSatelOutputPower.Value < 1000)
                        trackBarSatelOutputPower.Value = 500;
                }
            }

            // The label is updated on every change, the snapped value included; power is marked
            // changed only while the bar is enabled.
            labelOutputSatelPower.Text = trackBarSatelOutputPower.Value.ToString();
            if (trackBarSatelOutputPower.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioPowerChanged = true;
            }
        }

        private void trackBarThreshold_ValueChanged(object sender, System.EventArgs e)
        {
            // The threshold label always follows the bar; only user-enabled changes are marked for
            // saving.
            labelThreshold.Text = trackBarThreshold.Value.ToString();
            if (trackBarThreshold.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioThresholdChanged = true;
            }
        }

        /// <summary>
        /// For the panelSatel and panelMicrohard radios, the panel is disabled and its save timer
        /// sends the changed settings one per tick. The no-radio settings are sent here at once,
        /// and their strings are cleared so they are read back. In every branch timerNextQuery is
        /// enabled as well, alongside any save timer started here.
        /// </summary>
        private void buttonSaveRadioConfig_Click(object sender, System.EventArgs e) // done so you can force a radio search
        {
            if (labelRadioMfr.Text == "SATEL")
            {
                panelSatel.Visible = true;
                panelSatel.Enabled = false;
                timerSatelFreqQuery.Enabled = true;
            }
            else if (labelRadioMfr.Text == "MICROHARD")
            {
                panelMicrohard.Visible = true;
                panelMicrohard.Enabled = false;
                timerMicrohardSave.Enabled = true;
            }
            else if (labelRadioMfr.Text == "NONE") 
            {
                panelNoRadio.Visible = true;
                panelNoRadio.Enabled = false;

                // The checkbox state is sent as YES or NO, and the stored search value is cleared
                // so STARTUPQUERY is queried again and the shown value comes from the receiver.
                if (m_bNoRadioStartupQueryChanged)
                {
                    if (checkBoxAutoSearchForRadio.Checked)
                        serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,STARTUPQUERY,YES\r\n");
                    else
                        serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,STARTUPQUERY,NO\r\n");

                    sNoRadioSearch = "";
                }

                if (m_bNoRadioBaudChanged)
                {
                    // The baud rate goes out as the combo's text, unchanged.
                    serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,BAUD," + comboBoxRadioPortBaudRate.Text + "\r\n");
                    sNoRadioBaud = "";
                }

                if (m_bNoRadioGGAIntervalChanged)
                {
                    // The "Off" choice is sent as interval 0; any other choice is sent as its
                    // text.
                    if (comboBoxGGAOutputInterval.Text == "Off")
                        serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,GGA,0\r\n");
                    else
                        serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,GGA," +
                            comboBoxGGAOutputInterval.Text + "\r\n");
                    sNoRadioGGA = "";
                }

                // All three flags are cleared after sending, so a second save sends nothing new
                // for the no-radio panel.
                m_bNoRadioStartupQueryChanged = false;
                m_bNoRadioBaudChanged = false;
                m_bNoRadioGGAIntervalChanged = false;
            }

            // Polling restarts for the values just cleared, and for the radio panels it runs while
            // their save timers send.
            timerNextQuery.Enabled = true;
        }


        /// <summary>
        /// Switches between two sets of controls: true shows the radio-mode and channel controls,
        /// with the channel hidden for m_bMicrohardL400 radios; false shows the retransmission, FEC
        /// and three address controls. The two sets are given opposite visibility.
        /// </summary>
        private void SetupMHRadioModeVisible(bool bVisible)
        {
			labelMHRadioChannel.Visible = bVisible && !m_bMicrohardL400;
			comboBoxMHRadioChannel.Visible = bVisible && !m_bMicrohardL400;
            labelMHRadioMode.Visible = bVisible;
            comboBoxMHRadioMode.Visible = bVisible;

            labelRadioRetransmissions.Visible = !bVisible;
            labelRetransmissions.Visible = !bVisible;
            trackBarRetransmissions.Visible = !bVisible;
            labelRadioFECMode.Visible = !bVisible;
            comboBoxFECMode.Visible = !bVisible;
            labelRadioNetworkAddress.Visible = !bVisible;
            textBoxNetworkAddress.Visible = !bVisible;
            labelRadioUnitAddress.Visible = !bVisible;
            textBoxUnitAddress.Visible = !bVisible;
            labelRadioDestinationAddress.Visible = !bVisible;
            textBoxDestinationMicrohardAddress.Visible = !bVisible;
        }


        private void trackBarMicrohardPower_ValueChanged(object sender, System.EventArgs e)
        {
            // As with the other power bar, the flag is set only while the bar is enabled; this bar
            // has no step snapping.
            labelOutputMicrohardPower.Text = trackBarMicrohardPower.Value.ToString();
            if (trackBarMicrohardPower.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioPowerChanged = true;
            }
        }


        private void trackBarRetransmissions_ValueChanged(object sender, System.EventArgs e)
        {
            // Only user-enabled changes mark the retransmission count for timerMicrohardSave_Tick.
            labelRetransmissions.Text = trackBarRetransmissions.Value.ToString();
            if (trackBarRetransmissions.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioRetransmissionsChanged = true;
            }
        }

        private void comboBoxFECMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any selection change while the box is enabled marks the FEC mode, including one to
            // the same mode as before.
            if (comboBoxFECMode.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioFECModeChanged = true;
            }
        }

        /// <summary>
        /// Clamps the address in the box to iLowest..65535, a number beyond Int32 by its sign too.
        /// Text that is not a number becomes iLowest.
        /// </summary>
        private void KeepAddressInRange(TextBox textBoxAddress, int iLowest)
        {
            try
            {
                // Examples with iLowest 1: "70000" becomes "65535", "0" becomes "1", "abc" becomes
                // "1", and "-99999999999" overflows and becomes "1". A value already in range is
                // left as typed.
                if (System.Int32.Parse(textBoxAddress.Text) >= 65535)
                    textBoxAddress.Text = "65535";
                else if (System.Int32.Parse(textBoxAddress.Text) <= iLowest)
                    textBoxAddress.Text = iLowest.ToString();
            }
            catch (System.FormatException)
            {
                textBoxAddress.Text = iLowest.ToString();
            }
            catch (System.OverflowException)
            {
                // An overflowing number is clamped by its sign alone, since its value cannot be
                // read as an Int32.
                textBoxAddress.Text = textBoxAddress.Text.Trim().StartsWith("-") ? iLowest.ToString() : "65535";
            }
        }

        /// <summary>
        /// The address is clamped to 1..65535.
        /// </summary>
        private void textBoxUnitAddress_Validated(object sender, System.EventArgs e)
        {
            // Validated runs when focus leaves the box; the address is clamped first, then marked
            // changed if the box is enabled, even when the text is unchanged.
            KeepAddressInRange(textBoxUnitAddress, 1);

            if (textBoxUnitAddress.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioUnitAddressChanged = true;
            }
        }

        /// <summary>
        /// Clamped to 1..65535 the same way as the unit address.
        /// </summary>
        private void textBoxDestinationMicrohardAddress_Validated(object sender, System.EventArgs e)
        {
            // The destination address follows the same clamping and marking as the unit address.
            KeepAddressInRange(textBoxDestinationMicrohardAddress, 1);

            if (textBoxDestinationMicrohardAddress.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioDestinationAddressChanged = true;
            }
        }

        /// <summary>
        /// Entering the box marks the unit address as changed even if nothing is typed, so it is
        /// sent on the next save.
        /// </summary>
        private void textBoxUnitAddress_GotFocus(object sender, System.EventArgs e)
        {
            if (textBoxUnitAddress.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioUnitAddressChanged = true;
            }
        }

        /// <summary>
        /// A SATEL address is kept within 0..65535 when its box is left.
        /// </summary>
        private void textBoxSatelAddress_Validated(object sender, System.EventArgs e)
        {
            // The sender is cast to TextBox, so this handler can be attached only to text boxes;
            // it clamps without marking any change.
            KeepAddressInRange((TextBox)sender, 0);
        }

        /// <summary>
        /// As with the unit address, focusing a box of the pair marks the pair as changed; the
        /// program's own writes to the boxes mark nothing.
        /// </summary>
        private void textBoxPrimaryAddress_GotFocus(object sender, System.EventArgs e)
        {
            // Only the Tx box's Enabled state is checked; the pair is sent together by
            // timerSatelFreqQuery_Tick.
            if (textBoxPrimaryTx.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioAddressPrimaryChanged = true;
            }
        }

        private void textBoxSecondaryAddress_GotFocus(object sender, System.EventArgs e)
        {
            if (textBoxSecondaryTx.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioAddressSecondaryChanged = true;
            }
        }

        private void comboBoxSatelChannelSpacing_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The spacing is marked only while the box is enabled, so selections the code makes
            // while it is disabled are not sent.
            if (comboBoxSatelChannelSpacing.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bSatelChannelSpacingChanged = true;
            }
        }

        private void textBoxNetworkAddress_GotFocus(object sender, System.EventArgs e)
        {
            // Focus alone marks the network address as changed, as with the unit address.
            if (textBoxNetworkAddress.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioNetworkAddressChanged = true;
            }
        }

        private void comboBoxMHRadioMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Requiring focus means selections the code makes after reading the mode do not mark
            // it as changed; only a pick by the user does.
            if (comboBoxMHRadioMode.Enabled == true && comboBoxMHRadioMode.Focused == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioModeChanged = true;
            }
        }

        private void comboBoxMHRadioChannel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This channel box is read by timerMicrohardSave_Tick, while trackBarChannel serves
            // the panelSatel radio; both set the same flag.
            if (comboBoxMHRadioChannel.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioChannelChanged = true;
            }
        }

        /// <summary>
        /// The track bar works in MHz times 100000, so 43350000 is shown as 433.50000 MHz.
        /// </summary>
        private void trackBarL400Frequency_ValueChanged(object sender, System.EventArgs e)
        {
            labelL400CurrentFrequency.Text = (trackBarL400Frequency.Value / 100000.0).ToString("##0.00000") + " MHz";
            // The label follows the bar at all times; the frequency is marked for saving only
            // while the bar is enabled.
            if (trackBarL400Frequency.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bRadioFrequencyChanged = true;
            }
        }

        private void comboBoxRadioPortBaudRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // These two no-radio settings can be marked only while enabled, which the auto-search
            // checkbox decides.
            if (comboBoxRadioPortBaudRate.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bNoRadioBaudChanged = true;
            }
        }

        private void comboBoxGGAOutputInterval_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxGGAOutputInterval.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bNoRadioGGAIntervalChanged = true;
            }
        }

        /// <summary>
        /// The baud rate and the GGA interval can be chosen only while the startup search is off.
        /// </summary>
        private void checkBoxAutoSearchForRadio_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Checking auto search disables both boxes, and unchecking enables them.
            comboBoxRadioPortBaudRate.Enabled = !checkBoxAutoSearchForRadio.Checked;
            comboBoxGGAOutputInterval.Enabled = !checkBoxAutoSearchForRadio.Checked;
            // Marks the startup query as changed only while the checkbox itself is enabled.
            if (checkBoxAutoSearchForRadio.Enabled == true)
            {
                buttonSaveRadioConfig.Enabled = true;
                m_bNoRadioStartupQueryChanged = true;
            }
        }

        /// <summary>
        /// Sends one changed SATEL setting a tick. Each command is the query with the value added,
        /// and the value shown is cleared so that timerNextQuery reads it back. Once nothing is
        /// left, the query timer takes over again.
        /// </summary>
        private void timerSatelFreqQuery_Tick(object sender, System.EventArgs e)
        {
            // Order of sending: channel, primary addresses, secondary addresses, threshold, power,
            // channel spacing. A flag set again while this timer runs is picked up on a later
            // tick.
            if (m_bRadioChannelChanged)
            {
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,CHANNEL," + trackBarChannel.Value.ToString() + "\r\n");
                m_bRadioChannelChanged = false;
                // Both channel and frequency are cleared because the frequency is shown for the
                // channel; timerNextQuery then reads both again.
                labelChannel.Text = "";
                labelFrequency.Text = "";
            }
            else if (m_bRadioAddressPrimaryChanged)
            {
                // Addresses are shown in decimal and sent in hex, the form the replies give.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,ADDRESS_P," + int.Parse(textBoxPrimaryTx.Text).ToString("X4") + "," +
                    int.Parse(textBoxPrimaryRx.Text).ToString("X4") + "\r\n");
                // Example: Tx 4660 and Rx 22136 are sent as 1234 and 5678. int.Parse needs both
                // boxes to hold decimal integers.
                m_bRadioAddressPrimaryChanged = false;
                // Emptying the boxes makes timerNextQuery ask ADDRESS_P again and fill in the
                // values the radio reports.
                textBoxPrimaryTx.Text = "";
                textBoxPrimaryRx.Text = "";
            }
            else if (m_bRadioAddressSecondaryChanged)
            {
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,ADDRESS_S," + int.Parse(textBoxSecondaryTx.Text).ToString("X4") + "," +
                    int.Parse(textBoxSecondaryRx.Text).ToString("X4") + "\r\n");
                m_bRadioAddressSecondaryChanged = false;
                textBoxSecondaryTx.Text = "";
                textBoxSecondaryRx.Text = "";
            }
            else if (m_bRadioThresholdChanged)
            {
                // The bar's value is sent as it is; clearing the label makes the threshold be
                // queried again.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,THRESHOLD," + trackBarThreshold.Value.ToString() + "\r\n");
                m_bRadioThresholdChanged = false;
                labelThreshold.Text = "";
            }
            else if (m_bRadioPowerChanged)
            {
                // The snapped power value is sent; clearing the label makes the power be queried
                // again.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,POWER," + trackBarSatelOutputPower.Value.ToString() + "\r\n");
                m_bRadioPowerChanged = false;
                labelOutputSatelPower.Text = "";
            }
            else if (m_bSatelChannelSpacingChanged)
            {
                // The spacing text is sent as chosen, and the frequency is cleared with it so it
                // is read again after the change.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,CHANNELSPACING," + comboBoxSatelChannelSpacing.Text + "\r\n");
                m_bSatelChannelSpacingChanged = false;
                sSatelChannelSpacing = "";
                labelFrequency.Text = "";
            }
            else
            {
                // No change is left to send: this timer stops and polling resumes to read back the
                // cleared values.
                timerSatelFreqQuery.Enabled = false;
                timerNextQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Sends one changed Microhard setting a tick, in the same way as timerSatelFreqQuery_Tick.
        /// </summary>
        private void timerMicrohardSave_Tick(object sender, System.EventArgs e)
        {
            // Order of sending: power, retransmissions, FEC mode, unit address, destination,
            // network address, mode, channel, and the m_bMicrohardL400 frequency.
            if (m_bRadioPowerChanged)
            {
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,POWER," + trackBarMicrohardPower.Value.ToString() + "\r\n");
                m_bRadioPowerChanged = false;
                labelOutputMicrohardPower.Text = "";
            }
            else if (m_bRadioRetransmissionsChanged)
            {
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,RETRANSMIT," + trackBarRetransmissions.Value.ToString() + "\r\n");
                m_bRadioRetransmissionsChanged = false;
                labelRetransmissions.Text = "";
            }
            else if (m_bRadioFECModeChanged)
            {
                // The inverse of SetRadioFECModeText: indexes 2 and 3 are the modes 4 and 5.
                int iFECMode = comboBoxFECMode.SelectedIndex;
                // Indexes 0 and 1 are sent as they are; any index above 1 is sent as the index
                // plus 2, so index 3 sends FECMODE,5.
                if (iFECMode > 1)
                    iFECMode += 2;
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,FECMODE," + iFECMode.ToString() + "\r\n");
                m_bRadioFECModeChanged = false;
                sRadioFECMode = "";
            }
            else if (m_bRadioUnitAddressChanged)
            {
                // The addresses are sent in decimal as typed, unlike the hex addresses of the
                // other radio.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,UNITADDRESS," + textBoxUnitAddress.Text + "\r\n");
                m_bRadioUnitAddressChanged = false;
                textBoxUnitAddress.Text = "";
            }
            else if (m_bRadioDestinationAddressChanged)
            {
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,DESTADDRESS," + textBoxDestinationMicrohardAddress.Text + "\r\n");
                m_bRadioDestinationAddressChanged = false;
                textBoxDestinationMicrohardAddress.Text = "";
            }
            else if (m_bRadioNetworkAddressChanged)
            {
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,NETWORKADDRESS," + textBoxNetworkAddress.Text + "\r\n");
                m_bRadioNetworkAddressChanged = false;
                textBoxNetworkAddress.Text = "";
            }
            else if (m_bRadioModeChanged)
            {
                // Clearing sRadioMode makes the MODE query run again, which needs
                // m_iRadioModeRetry above 0 or a receiver that knows the mode command.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,MODE," + comboBoxMHRadioMode.Text + "\r\n");
                m_bRadioModeChanged = false;
                sRadioMode = "";
            }
            else if (m_bRadioChannelChanged)
            {
                // The combo's text is the channel sent; sRadioChannel is cleared so the channel
                // query runs again.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,CHANNEL," + comboBoxMHRadioChannel.Text + "\r\n");
                m_bRadioChannelChanged = false;
                sRadioChannel = "";
            }
            else if (m_bRadioFrequencyChanged && m_bMicrohardL400)
            {
                // Same scaling as the label: a bar value of 91500000 is sent as 915.00000.
                serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,FREQUENCY," + (trackBarL400Frequency.Value / 100000.0).ToString("##0.00000") + "\r\n");
                m_bRadioFrequencyChanged = false;
                labelL400CurrentFrequency.Text = "";
            }
            else
            {
                // Nothing is left to send: this timer stops and timerNextQuery reads back the
                // cleared values.
                timerMicrohardSave.Enabled = false;
                timerNextQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the advanced radio terminal below the tabs and grows the form so that it fits.
        /// </summary>
        private void buttonAdvancedRadio_Click(object sender, System.EventArgs e)
        {
            // Example: a first height of 500 and a terminal of 200 make the form 700 high.
            iAdvancedHeight = iOriginalHeight + AdvancedRadioControl.Height;
            this.Height = iAdvancedHeight;
            AdvancedRadioControl.Visible = true;
            AdvancedRadioControl.Enabled = true;
            // Counts opening the terminal alongside the tab click counters.
            myRegistry.TabClickRadioExpert ++;
        }

        /// <summary>
        /// QUIT disables the terminal, which then hides and gives the form its first height back.
        /// </summary>
        private void AdvancedRadioControl_EnabledChanged(object sender, System.EventArgs e)
        {
            // Disabling the terminal hides it and restores the height; enabling it changes nothing
            // here.
            if (!AdvancedRadioControl.Enabled)
            {
                AdvancedRadioControl.Visible = false;
                this.Height = iOriginalHeight;
            }
        }

        private void AdvancedRadioControl_OnUserRequest(object sender, KeyPressEventArgs e)
        {
            // Each key typed in the terminal goes to the port at once as one character, with no
            // line ending added.
            serialPort.Write(e.KeyChar.ToString());
        }

        private void AdvancedRadioControl_OnUserStringRequest(object sender, string s)
        {
            // Whole strings from the terminal are written as they are, with no line ending added.
            serialPort.Write(s);
        }

        /// <summary>
        /// A change made by the user turns the receiver's list on or off, and the list's controls
        /// with it.
        /// </summary>
        private void checkBoxListEnable_Click(object sender, System.EventArgs e)
        {
            // The checkbox's new state is sent as 1 or 0, and the list controls are enabled or
            // disabled to match.
            serialPort.WriteLine("$JRTK,30,ACTIVE," + (checkBoxListEnable.Checked ? "1" : "0") + "\r\n");
            EnableBaseStationGui(checkBoxListEnable.Checked);
        }

        /// <summary>
        /// Degrees from a degree box and its minute box, and its second box for DMS. The sign is
        /// carried by the degrees: -45 and 30 minutes is -45.5.
        /// </summary>
        private double dGetDegrees(TextBox textBoxDegrees, TextBox textBoxMinutes, TextBox textBoxSeconds)
        {
            // The minutes and seconds are added to the absolute degrees. Example: "-45", "30" and
            // "36" give 45 + 0.5 + 0.01 = 45.51, returned as -45.51.
            double dDegrees = Math.Abs(double.Parse(textBoxDegrees.Text)) + double.Parse(textBoxMinutes.Text) / 60.0;
            if (textBoxSeconds != null)
                dDegrees += double.Parse(textBoxSeconds.Text) / 3600.0;
            // The sign is taken from the text, so "-0" and 30 minutes gives -0.5, which the parsed
            // number -0 could not carry.
            return textBoxDegrees.Text.Trim().StartsWith("-") ? -dDegrees : dDegrees;
        }

        /// <summary>
        /// Writes the coordinate of the chosen format's fields to the first free slot, then reads
        /// that slot back into the list. A field that does not parse sends nothing.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            double dLat, dLong, dHeight;
            // sField names the field being parsed, so the status bar reports the first one that
            // fails.
            string sField = "Latitude";
            try
            {
                // Index 0 reads plain decimal degrees; 1 reads degrees and minutes; 2 reads
                // degrees, minutes and seconds, using the DMS minute and second boxes with the
                // shared degree box.
                if (comboBoxCoordinateFormat.SelectedIndex == 0)
                {
                    dLat = double.Parse(textBoxLatitude.Text);
                    sField = "Longitude";
                    dLong = double.Parse(textBoxLongitude.Text);
                }
                else
                {
                    bool bDMS = comboBoxCoordinateFormat.SelectedIndex == 2;
                    dLat = dGetDegrees(textBoxLatitudeDMM_Degrees, bDMS ? textBoxLatitudeDMS_Minutes : textBoxLatitudeDMM_Minutes,
                        bDMS ? textBoxLatitudeDMS_Seconds : null);
                    sField = "Longitude";
                    dLong = dGetDegrees(textBoxLongitudeDMM_Degrees, bDMS ? textBoxLongitudeDMS_Minutes : textBoxLongitudeDMM_Minutes,
                        bDMS ? textBoxLongitudeDMS_Seconds : null);
                }
                sField = "Height";
                dHeight = double.Parse(textBoxHeight.Text);
            }
            catch (FormatException)
            {
                statusBar1.Text = "Invalid " + sField;
                return;
            }

            // The first empty entry of EclipseRawCoords is the slot to use; -1 means the list is
            // full, and then, as with a closed port, nothing is sent.
            int iSlot = Array.FindIndex(EclipseRawCoords, s => s.Length == 0);
            if (iSlot < 0 || !serialPort.IsOpen)
                return;
            // Example: slot 3 with 45.5, -75.25 and 100 sends
            // $JRTK,30,3,45.50000000,-75.25000000,100.000.
            serialPort.WriteLine("$JRTK,30," + iSlot.ToString() + "," + dLat.ToString("##0.00000000") + "," +
                dLong.ToString("###0.00000000") + "," + dHeight.ToString("###0.000") + "\r\n");
            // Set before the read-back query, marking which single slot the following reply is
            // for.
            m_iSingleReadCoordinate = iSlot;
            serialPort.WriteLine("$JRTK,30," + iSlot.ToString() + "\r\n");
        }

        /// <summary>
        /// Empties the selected entry's slot by writing the zero coordinate. The entry's text
        /// begins with its slot number.
        /// </summary>
        private void contextMenu_Delete_Click(object sender, System.EventArgs e)
        {
            if (listBoxCoordinates.SelectedIndex < 0)
                return;
            // The slot number is the text before the first '*' or space: an entry beginning "12*
            // ..." gives slot 12.
            string sEntry = listBoxCoordinates.SelectedItem.ToString();
            int iSlot = int.Parse(sEntry.Substring(0, sEntry.IndexOfAny("* ".ToCharArray())));
            // The all-zero coordinate is the value this code writes for a free slot.
            serialPort.WriteLine("$JRTK,30," + iSlot.ToString() + ",0.00000000,0.00000000,0.000\r\n");
            listBoxCoordinates.Items.RemoveAt(listBoxCoordinates.SelectedIndex);
            // The slot becomes free again, so buttonAdd_Click can reuse it.
            EclipseRawCoords[iSlot] = "";
        }

        /// <summary>
        /// The receiver saves its list once the query completes (see serialPort_DataReceived).
        /// </summary>
        private void buttonSaveCoords_Click(object sender, System.EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // The flag is set before the query is written, so the reply to this query can
                // trigger the save.
                m_bSendBaseCoordsSaveAfterQuery = true;
                serialPort.WriteLine("$JRELAY,PORTC,$JBASESTATION,QUERY\r\n");
            }
        }

        private void menuItem_SaveListToFile_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                SaveListToFile(saveFileDialog.FileName);
        }

        /// <summary>
        /// One line a slot, as "height,lat,long", and an empty line for a free slot.
        /// </summary>
        private void SaveListToFile(string sFileName)
        {
            // Writes one line for each entry of EclipseRawCoords, in slot order, so line i is slot
            // i when loaded back.
            System.IO.File.WriteAllLines(sFileName, EclipseRawCoords);
        }

        private void menuItem_LoadListFromFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Loading writes straight to the receiver, so the dialog is shown only while the port
            // is open.
            if (serialPort.IsOpen && openFileDialog.ShowDialog() == DialogResult.OK)
                LoadListFromFile(openFileDialog.FileName);
        }

        /// <summary>
        /// Writes every slot of a saved list back to the receiver, a free slot as the zero
        /// coordinate, then reads the list again.
        /// </summary>
        private void LoadListFromFile(string sFileName)
        {
            string[] sLines = System.IO.File.ReadAllLines(sFileName);
            // Lines beyond the number of slots are ignored; with fewer lines the remaining slots
            // are not written.
            for (int i = 0; i < sLines.Length && i < EclipseRawCoords.Length; i++)
            {
                string[] sFields = (sLines[i].Length == 0 ? "0.000,0.00000000,0.00000000" : sLines[i]).Split(',');
                serialPort.WriteLine("$JRTK,30," + i.ToString() + "," + sFields[1] + "," + sFields[2] + "," + sFields[0] + "\r\n");
            }
            // The list and slots are emptied and the read index reset to 0, so the next query
            // ticks read the list back from slot 0 while the base-station tab is selected.
            listBoxCoordinates.Items.Clear();
            ClearEclipseRawCoords();
            m_iReadCoordinateIndex = 0;
            timerNextQuery.Enabled = true;
        }

        /// <summary>
        /// Drives a firmware upgrade. It follows the download of the .hex file, then tells the
        /// receiver the file's size and CRC, and shows the push of the file until every byte is
        /// sent. The serial thread calls it too, so it always runs on the form's thread.
        /// </summary>
        private void timerUpgrade_Tick(object sender, System.EventArgs e)
        {
            // When called from another thread, the call is posted to the form's thread with
            // BeginInvoke, and this call returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(timerUpgrade_Tick), sender, e);
                return;
            }
            // The first call sets up the upgrade: zero total means the download phase, elapsed
            // time starts at 0, and the timer is enabled so ticks follow.
            if (!m_bUpgradeInProgress)
            {
                m_bUpgradeInProgress = true;
                m_lTotalHEXFileSize = 0;
                lTimeElapsed = 0;
                labelDownloadHexFile.Visible = true;
                progressBarDownload.Visible = true;
                labelDownloadTextProgress.Visible = true;
                timerUpgrade.Enabled = true;
            }
            // Elapsed time grows by the timer interval in milliseconds each tick, not by measured
            // time.
            lTimeElapsed += timerUpgrade.Interval;

            // While the total size is 0 the file is still downloading; the percentage is capped at
            // 100 so the bar value stays in range.
            if (m_lTotalHEXFileSize == 0)
            {
                progressBarDownload.Value = Math.Min(myVersion.iPercentDownloadComplete, 100);
                labelDownloadTextProgress.Text = myVersion.iPercentDownloadComplete.ToString() + "%";
                if (myVersion.iPercentDownloadComplete >= 100)
                {
                    // The downloaded stream's length becomes the total, its position goes back to
                    // 0 so sending starts at the first byte, and the elapsed time restarts so the
                    // rate measures only the push.
                    m_lTotalHEXFileSize = myVersion.m_HexFileStream.Length;
                    myVersion.m_HexFileStream.Position = 0;
                    m_lSentHEXFileBytes = 0;
                    lTimeElapsed = 0;
                    progressBarUpgrade.Visible = true;
                    labelUpgradeFilePush.Visible = true;
                    labelEstimatedTimeToCompletion.Visible = true;
                    // Tells the receiver the size and CRC of the file before any of it is pushed.
                    serialPort.WriteLine("$JDOWNLOAD,FAST,APP," + myVersion.sNewVersionHEXFileSize + "," + myVersion.sNewVersionHEXFileCRC + "\r\n");
                }
                // The tick that finishes the download returns here, so push progress is first
                // shown on the next tick.
                return;
            }

            // The rate is measured once bytes have been sent; until then the default is used.
            if (m_lSentHEXFileBytes * 1000 / lTimeElapsed > 0)
                m_lSentHEXFileRate = m_lSentHEXFileBytes * 1000 / lTimeElapsed;
            // The rate set just above is bytes per second: 57600 bytes in 12000 ms gives 4800.
            // Integer division of 0 bytes gives 0, which leaves the earlier rate in place. The
            // percentage here is 57600 × 100 / 230400 = 25.
            progressBarUpgrade.Value = (int)(m_lSentHEXFileBytes * 100 / m_lTotalHEXFileSize);
            labelUpgradeFilePush.Text = m_lSentHEXFileBytes.ToString() + " of " + m_lTotalHEXFileSize.ToString() + " bytes";
            // Remaining seconds at the current rate: (230400 − 57600) / 4800 = 36.
            labelEstimatedTimeToCompletion.Text = ((m_lTotalHEXFileSize - m_lSentHEXFileBytes) / m_lSentHEXFileRate).ToString() + " s left";

            // Once every byte is sent, the timer stops, the progress controls hide, and clearing
            // m_bUpgradeInProgress lets the tab and query handlers run again.
            if (m_lSentHEXFileBytes >= m_lTotalHEXFileSize)
            {
                m_bUpgradeInProgress = false;
                timerUpgrade.Enabled = false;
                labelDownloadHexFile.Visible = false;
                progressBarDownload.Visible = false;
                labelDownloadTextProgress.Visible = false;
                progressBarUpgrade.Visible = false;
                labelUpgradeFilePush.Visible = false;
                labelEstimatedTimeToCompletion.Visible = false;
            }
        }

	}
}
