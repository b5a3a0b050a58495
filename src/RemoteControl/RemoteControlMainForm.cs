/*
 * Main window for driving a radio attached to a receiver over a serial port. The constructor
 * builds the COM-port menu, empties the shared reply strings, paints a blank LCD bitmap and can
 * start a background version check. Each public Set... method takes one of the shared string
 * fields (sRadioFreq, sRadioPower, sLatitude and others), which are filled elsewhere from serial
 * replies, and pushes it into the matching label, trackbar, combo box or list. Base-station
 * coordinates go from sLatitude, sLongitude and sHeight into listBoxCoordinates in DDD, DMM or DMS
 * layout, and a height,lat,long copy is kept in the 32-slot EclipseRawCoords array. The LED
 * pictures are always visible and are shown or hidden only by z-order.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace RemoteControl
{
	//*********************************************************
	//      class RemoteControlMainForm
	//              This is the main class of the RemoteControl project files.  It contains all
	//	        the methods for the Windows GUI and implements radio control via the COM port.
	//*********************************************************

	//**********************************************************
	public partial class RemoteControlMainForm : System.Windows.Forms.Form
	////**********************************************************
	{//start class RemoteControlMainForm

		//***********************************************************
		// Private Variables
		//***********************************************************
		private bool m_bVersionCheck = true;        // This variable is true at program start, then set to false if user does not check for
			                                        // updates. It is needed because not all comboBox selections require a version check (e.g. COM ports).
		private bool m_bCheckForNewVersion = true;  // This variable comes from the user settings and determines if version check is activated.
		/// <summary>
		/// Index 2 selects 19200 from m_iBaudRate, not 9600, which sits at index 0.
		/// </summary>
		private int 	m_iBaudIndex = 2;		    // the index into m_iBaudRate
		/// <summary>
		/// Twelve is twice the six entries in m_iBaudRate.
		/// </summary>
		private int 	m_iMaxBaudSearches = 12;	// the number of baud changes to check
		/// <summary>
		/// SetRxCoordinatesIntoList resets this to -1 after it stores a single coordinate.
		/// </summary>
		private int m_iSingleReadCoordinate = (-1); // If this is > -1, then only the single coordinate is read.
		/// <summary>
		/// Matches the 32 slots that the constructor gives EclipseRawCoords.
		/// </summary>
		private int m_iStopReadingCoordinatesValue = 32; // After 32 coordinates are read the read is stopped.
		/// <summary>
		/// The rates are not in ascending order, so any index arithmetic must use these exact
		/// positions.
		/// </summary>
		private int[] m_iBaudRate = {9600,4800,19200,57600,38400,115200};  // Added 115200 for Trimble
		private string sLastSentHexFileLine = "";       // Last line in the .hex file sent for update.
		private long m_lSentHEXFileRate = 1000;         // Default for hex-file send rate.
		private int m_iRadioModeRetry = 3;              // The number of tries for setting the radio mode

		//************************************************************
		public RemoteControlMainForm(bool bVersionCheck)
		//************************************************************
		{//start of constructor
			// InitializeComponent has to run first because every control used below is created by
			// it.
			InitializeComponent();
			StartDataReceivedPolling();

			// The window is fixed at 465 by 286 and the maximise box is removed.
			iOriginalHeight = 286;
			iOriginalWidth = 465;
			
			this.Height = iOriginalHeight;
			this.Width = iOriginalWidth;
			MaximizeBox = false;
			
			myRegistry = new RemoteControlRegistryHandler();
			// Counts this launch in the registry handler's Startups value.
			myRegistry.Startups += 1;
			
			// The advanced radio button stays hidden unless the stored setting turns it on.
			if(myRegistry.AdvancedRadioControl)
			{
				buttonAdvancedRadio.Visible = true;
			}
			
			m_bCheckForNewVersion = bVersionCheck;
			
			// All three LEDs are made visible and then sent behind other controls; the
			// Bring...ToFront and Send...ToBack methods later switch each one by z-order alone.
			pictureBoxGreenLED.Visible = true;
			pictureBoxGreenLED.SendToBack();
			pictureBoxYellowLED.Visible = true;
			pictureBoxYellowLED.SendToBack();
			pictureBoxRedLED.Visible = true;
			pictureBoxRedLED.SendToBack();
			
			try
			{
				// The designer's COM1 to COM25 menu items are removed and then reused in order, so
				// each detected port takes the next free item and shows its real name.
				menuItem_Connect.MenuItems.Clear();
				
				PortNames = SerialPort.GetPortNames();
				m_iAvailablePorts = PortNames.Length;
				int iPortIndex = 0;
				foreach(string PortName in PortNames)
				{
					// COM0 is skipped and not counted in m_iAvailablePorts, and iPortIndex only
					// advances for listed ports. For example, COM0, COM3 and COM7 fill the first
					// two items with COM3 and COM7.
					if(PortName == "COM0")
					{
						m_iAvailablePorts--;
					}
					else
					{
						// Only 25 menu items exist, so a 26th or later port falls through the
						// switch and gets no menu entry, although it still counts in
						// m_iAvailablePorts.
						switch(iPortIndex)
						{
							case 0:menuItemConnect_COM1.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM1);break;
							case 1:menuItemConnect_COM2.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM2);break;
							case 2:menuItemConnect_COM3.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM3);break;
							case 3:menuItemConnect_COM4.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM4);break;
							case 4:menuItemConnect_COM5.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM5);break;
							case 5:menuItemConnect_COM6.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM6);break;
							case 6:menuItemConnect_COM7.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM7);break;
							case 7:menuItemConnect_COM8.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM8);break;
							case 8:menuItemConnect_COM9.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM9);break;
							case 9:menuItemConnect_COM10.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM10);break;
							case 10:menuItemConnect_COM11.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM11);break;
							case 11:menuItemConnect_COM12.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM12);break;
							case 12:menuItemConnect_COM13.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM13);break;
							case 13:menuItemConnect_COM14.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM14);break;
							case 14:menuItemConnect_COM15.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM15);break;
							case 15:menuItemConnect_COM16.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM16);break;
							case 16:menuItemConnect_COM17.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM17);break;
							case 17:menuItemConnect_COM18.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM18);break;
							case 18:menuItemConnect_COM19.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM19);break;
							case 19:menuItemConnect_COM20.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM20);break;
							case 20:menuItemConnect_COM21.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM21);break;
							case 21:menuItemConnect_COM22.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM22);break;
							case 22:menuItemConnect_COM23.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM23);break;
							case 23:menuItemConnect_COM24.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM24);break;
							case 24:menuItemConnect_COM25.Text = PortName; menuItem_Connect.MenuItems.Add(menuItemConnect_COM25);break;
						}
						iPortIndex++;
					}
				}
			}
			catch(System.ComponentModel.Win32Exception)
			{
			}

			// Every shared reply string starts empty rather than null, because the setters and
			// checks such as Length != 0 and StartsWith read them directly.
			sSerialData = "";
			sThisPort = "";
			sA220Version = "";
			sLCDData = "";
			
			sRadioMfr = "";
			sRadioVersion = "";
			sRadioType = "";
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
			
			sJIstring = "";
			sJAPPstring = "";
			sJ30Active = "";
			
			sCoordinatesFormat = "";
			sLatitude = "";
			sLongitude = "";
			sHeight = "";
			
			sSetBaudOnClose = "";
			sActiveBaseCoords = "";
			sLastQueriedCoords = "";

			sNoRadioSearch = "";
			sNoRadioBaud = "";
			sNoRadioGGA = "";
			
			// The SATEL channel spacing combo stays hidden until SetSatelChannelSpacingComboBox
			// receives a supported value.
			sSatelChannelSpacing = "";
			comboBoxSatelChannelSpacing.Visible = false;
			
			// These defaults are displayed when slider frequency change is enabled: 434.0000 MHz,
			// and a width of 0.0125 MHz, which shows as 12.50 kHz.
			m_dSatelCentralFrequency = 434.0;
            m_SatelChannelWidthMHz = 0.0125;
			
			
			// Both arrays have 32 slots, and the coordinate list counts as full once its row count
			// reaches EclipseRawCoords.Length.
			EclipseRawCoords = new string[32];
			OriginalPortConfig = new string[32];
			ClearEclipseRawCoords();
			ClearOriginalConfig();
			
			// Draw the initial picture of the LCD
			m_LCDImage = new Bitmap(128, 64, PixelFormat.Format24bppRgb);
			{
				// The 128x64 bitmap is filled one pixel at a time with a single colour, so it
				// shows a blank LCD before any screen data arrives.
				int iW;
				for(iW = 0; iW < m_LCDImage.Width; iW++)
				{
					int iH;
					for(iH = 0; iH < m_LCDImage.Height; iH++)
					{
						m_LCDImage.SetPixel(iW, iH, System.Drawing.Color.CornflowerBlue);
					}
				}
				// Any exception from assigning the image is swallowed so that construction carries
				// on.
				try
				{
					pictureBox1.Image = m_LCDImage;
				}
				catch(Exception)
				{
				}

                statusBar1.Text = "RemoteControl v" + GetType().Assembly.GetName().Version.ToString();
				
				if(m_bCheckForNewVersion)
				{
					// The version check runs on its own thread, so the constructor returns without
					// waiting for the network lookup.
					Thread xmlThread = new Thread(new ThreadStart(threadVersionCheck));
					xmlThread.Start();
				}
				else
				{
					// With the version check off, the updater executable in the working directory
					// is removed. File.Delete does not throw when that file is absent.
					File.Delete("DorviVoUpdater.exe");
				}
			}
		}//end of constructor



        //************************************************************
        private void threadVersionCheck()
        //************************************************************
        {

            // The checker receives this assembly's name and version so it can compare them against
            // what it finds.
            myVersion = new VersionControl.VersionChecker();
            myVersion.bXmlVersionUpdate(GetType().Assembly.GetName().Name, GetType().Assembly.GetName().Version.ToString(), true, false);
            // The checker sets this when a newer version is being installed, and then the form
            // closes on its own thread.
            if(myVersion.bExitForNewVersion)
                BeginInvoke(new InvokeDelegate(Close));
        }



		//******************************************************
		private void ClearOriginalConfig()
		//******************************************************
		{
			// Every slot is reset to the empty string, which AddEntryToOriginalConfig treats as
			// free.
			int i;
			for(i = 0; i < OriginalPortConfig.Length; i++)
			{
				OriginalPortConfig[i] = "";
			}
		}



		//******************************************************
		private void AddEntryToOriginalConfig(string sEntry)
		//******************************************************
		{
			// A duplicate entry is ignored. An empty sEntry also returns here, because it matches
			// an empty slot, so it is never stored.
			foreach(string sO in OriginalPortConfig)
			{
				if(sO == sEntry)
					return;
			}
			
			int i;
			// The entry goes into the first empty slot. When all 32 slots are taken, the entry is
			// dropped without notice.
			for(i = 0; i < OriginalPortConfig.Length; i++)
			{
				if(OriginalPortConfig[i].Length == 0)
				{
					OriginalPortConfig[i] = sEntry;
					return;
				}
			}
		}



		//******************************************************
		private void ClearEclipseRawCoords()
		//******************************************************
		{
			// An empty string marks a slot that holds no stored coordinate.
			int i;
			for(i = 0; i < EclipseRawCoords.Length; i++)
			{
				EclipseRawCoords[i] = "";
			}
		}
		


		//******************************************
		private int iGetIntFromChar(char c_)
		//******************************************
		{
			// Converts one hex digit: '0' to '9' give 0 to 9, and 'A' to 'F' give 10 to 15 (for
			// example 'C' is 67 - 55 = 12). Lowercase letters land above 15 and, like any other
			// character, give -1.
			int iRet = -1;
			if(c_ >= '0' && c_ <= '9')
				iRet = c_ - 48;
			else if(c_ >= 'A')
				iRet = c_ - 55;
			if(iRet < 0 || iRet > 15)
				iRet = -1;
			return iRet;
		}



		//*******************************************************
		public void UpdateStatusBarText()
		//*******************************************************
		{
			// Copies sStatusBarText, which is set elsewhere, into the status bar.
			statusBar1.Text = sStatusBarText;
		}
		
		
		
		
		//*******************************************************
		public void BringGreenLedToFront()
		//*******************************************************
		{
			// Brings the green LED picture in front of the controls that cover it;
			// SendGreenLedToBack hides it again.
			pictureBoxGreenLED.BringToFront();
		}
		
		//*******************************************************
		public void SendGreenLedToBack()
		//*******************************************************
		{
			pictureBoxGreenLED.SendToBack();
		}
		
		
		
		//*******************************************************
		public void BringYellowLedToFront()
		//*******************************************************
		{
			// Works the same way as the green LED pair, for the yellow picture.
			pictureBoxYellowLED.BringToFront();
		}
		
		//*******************************************************
		public void SendYellowLedToBack()
		//*******************************************************
		{
			pictureBoxYellowLED.SendToBack();
		}
		
		
		
		//*****************************
		public void SetPictureBoxImage()
		//*****************************
		{
			// If the assignment throws InvalidOperationException, the previous image stays in
			// place.
			try
			{
				pictureBox1.Image = m_LCDImage;
			}
			catch(InvalidOperationException)
			{
			}
		}
		
		
		
		//*******************************************************
		public void SetRadioMfrText()
		//*******************************************************
		{
			// A manufacturer reply starting with UNKNOWN is cleared, so later manufacturer checks
			// see nothing, and the label shows Querying... instead.
			labelRadioMfr.Text = sRadioMfr;
			if(sRadioMfr.StartsWith("UNKNOWN"))
			{
				sRadioMfr = "";
				labelRadioMfr.Text = "Querying...";
			}
		}
		
		
		
		//*******************************************************
		public void SetRadioVersionText()
		//*******************************************************
		{
			labelRadioVersion.Text = sRadioVersion;
			// The L400 frequency label, current-frequency label and slider appear only for
			// Microhard L400 radios.
			labelL400Freq.Visible = m_bMicrohardL400;
			labelL400CurrentFrequency.Visible = m_bMicrohardL400;
			trackBarL400Frequency.Visible = m_bMicrohardL400;
		}



		//*******************************************************
		public void SetRadioFreqText()
		//*******************************************************
		{
			// For SATEL the reported frequency text is shown as it is. The central frequency and
			// channel spacing labels appear only when slider frequency change is enabled.
			if(sRadioMfr == "SATEL")
			{
				labelFrequency.Text = sRadioFreq;

				// If you received the frequency, then the radio is supports GUI frequency changes.  Turn on the visibility
				// of all the GUI frequency controls.
				labelFrequency.Visible = true;
				labelFixedNameFrequency.Visible = true;

				if(m_bEnableSliderFrequencyChange)
				{
					labelCentralFreq.Text = m_dSatelCentralFrequency.ToString("##0.0000") + " MHz";
					// The width in MHz times 1000 gives kHz, so 0.0125 is shown as 12.50 kHz.
					labelChannelSpacing.Text = (m_SatelChannelWidthMHz * 1000.0).ToString("##0.00") + " kHz";
				}
				labelCentralFreq.Visible = m_bEnableSliderFrequencyChange;
				labelCentralFreqStatic.Visible = m_bEnableSliderFrequencyChange;
				labelChannelSpacing.Visible = m_bEnableSliderFrequencyChange;
				labelChanSpacingStatic.Visible = m_bEnableSliderFrequencyChange;
			}
			else if(sRadioMfr == "MICROHARD")
			{
				labelL400CurrentFrequency.Text = sRadioFreq + " MHz";
				try
				{
					// The frequency text in MHz is scaled by 100000 into trackbar units; for
					// example, 915.5 gives 91550000.
					trackBarL400Frequency.Value = (int)(double.Parse(sRadioFreq) * 100000);
				}
				catch(Exception)
				{
					// A non-numeric reply, or one outside the trackbar range, puts the slider at
					// its midpoint; for example, a minimum of 100 and a maximum of 300 give 200.
					trackBarL400Frequency.Value = (trackBarL400Frequency.Maximum - trackBarL400Frequency.Minimum) / 2 + trackBarL400Frequency.Minimum;
				}
			}
		}


		//*************************************************
		public void SetSatelChannelSpacingComboBox()
		//*************************************************
		{
			// The combo is hidden when the radio reported no spacing support, a state that
			// SetRadioChannelText can also force.
			if(sSatelChannelSpacing.StartsWith("Not Supported"))
			{
				comboBoxSatelChannelSpacing.Visible = false;
			}
			else
			{
				comboBoxSatelChannelSpacing.Visible = true;
				comboBoxSatelChannelSpacing.BringToFront();
				comboBoxSatelChannelSpacing.Text = sSatelChannelSpacing;
			}
		}
		
		//*******************************************************
		public void SetRadioChannelText()
		//*******************************************************
		{
			if(sRadioMfr == "SATEL")
			{
				// If a channel is already on screen while no spacing reply has arrived, the
				// spacing is marked Not Supported and its combo is hidden.
				if(labelChannel.Text.Length != 0 && sSatelChannelSpacing.Length == 0)
				{
					// Every other time I've seen channel being reported meant that the frequencies were set up correctly in the
					// radio, so the GUI would show that the 12.5 kHz channel spacing radio was selected.  In this case the radio just
					// couldn't handle the queries for channel number and spacing.  So I changed the code so that if it sees the channel
					// number after there was a good frequency reading, then the GUI never sent the query for channel spacing, so it
					// thought the channel spacing was a 12.5 kHz so GUI would validate the reported frequency.
					// I'm not sure how the radio can get in this state because no one's ever seen it.  It only happens when the 
					// reported SATEL frequency is not on a 12.5 kHz channel.
					sSatelChannelSpacing = "Not Supported";
					SetSatelChannelSpacingComboBox();
				}
				
				try
				{
				    labelChannel.Text = sRadioChannel;
	                // The channel text must parse and fit the trackbar. Otherwise a relay requery
	                // command is written to the serial port so the radio reports its values again.
	                trackBarChannel.Value = int.Parse(labelChannel.Text);
				}
				catch(Exception)
				{
					serialPort.WriteLine("\r\n$JRELAY,PORTC,$JRADIO,REQUERY\r\n");
				}
			}
			else if(sRadioMfr == "MICROHARD")
			{
                // If the reported channel is not one of the list items, the selection stays empty
                // and the text is written into the combo instead.
                comboBoxMHRadioChannel.SelectedItem = sRadioChannel;
                if (comboBoxMHRadioChannel.SelectedItem == null)
                {
                    comboBoxMHRadioChannel.Text = sRadioChannel;
                }
			}
		}
		
		//*******************************************************
		public void SetRadioRetransmissionText()
		//*******************************************************
		{
			labelRetransmissions.Text = sRadioRetransmissions;
			// A text that is not an integer within the trackbar's range raises an exception from
			// here to the caller.
			trackBarRetransmissions.Value = int.Parse(labelRetransmissions.Text);
		}



		//*******************************************************
		public void SetRadioFECModeText()
		//*******************************************************
		{
			try // very important so bad ComboBox values don't tube the .NET code
			{
				// Values above 3 are shifted down by two to fit the combo list, so 5 selects index
				// 3. An unparsable value or an index outside the list leaves the selection alone
				// through the catch.
				int iRadioFECMode = int.Parse(sRadioFECMode);
				if(iRadioFECMode > 3)
				{
					iRadioFECMode -= 2;
				}
				comboBoxFECMode.SelectedIndex = iRadioFECMode;
			}
			catch(Exception)
			{
				// the code dies if it tries to set the text into the Combo Box if the sRadioFECMode index is not
				// defined.  So just ignore it.
			}
		}


		//*******************************************************
		public void SetRadioRegionLabel()
		//*******************************************************
		{
			// The region label and its caption become visible only once a region has been
			// reported.
			labelRegion.Text = sRadioRegion;
			labelRegion.Visible = true;
			labelRegionStatic.Visible = true;
		}
		
		//*******************************************************
		public void SetMHRadioModes()
		//*******************************************************
		{
            // The mode list is replaced with the comma-separated list the radio reported, so
            // "SLOW,FAST" gives two items, and then the current mode is selected.
            comboBoxMHRadioMode.Items.Clear();
            string[] sModes = sRadioModes.Split(",".ToCharArray());
            foreach(string sMode in sModes)
    			comboBoxMHRadioMode.Items.Add(sMode);
            comboBoxMHRadioMode.SelectedItem = sRadioMode;
		}

		//*******************************************************
		public void SetMHRadioMode()
		//*******************************************************
		{
			// Runs only when the manufacturer label shows MICROHARD. A reported mode list is kept;
			// otherwise a fixed list for the model is loaded.
			if(labelRadioMfr.Text == "MICROHARD")
			{
                if (sRadioModes.Length == 0)
                {
                    comboBoxMHRadioMode.Items.Clear();
                }
				if(m_bMicrohardL400)
				{
                    if (sRadioModes.Length == 0)
                    {
                        comboBoxMHRadioMode.Items.Add("PC1");
                        comboBoxMHRadioMode.Items.Add("PC2");
                        comboBoxMHRadioMode.Items.Add("PC3");
                        comboBoxMHRadioMode.Items.Add("PC4");
                        comboBoxMHRadioMode.Items.Add("HGPS");
                    }

					// Long mode names are shortened to match the fallback list: a name starting
					// with PACCREST and ending in 2 becomes PC2.
					if(sRadioMode.StartsWith("PACCREST"))
					{
						sRadioMode = "PC" + sRadioMode[sRadioMode.Length - 1];
					}
				}
				else
				{
                    if (sRadioModes.Length == 0)
                    {
                        comboBoxMHRadioMode.Items.Add("SLOW");
                        comboBoxMHRadioMode.Items.Add("SLOW2");
                        comboBoxMHRadioMode.Items.Add("FAST");
                        comboBoxMHRadioMode.Items.Add("FAST+R");
                    }
				}
				
				comboBoxMHRadioMode.SelectedItem = sRadioMode;
				SetupMHRadioModeVisible(true);
            }
		}
		
		//*******************************************************
		public void SetRadioUnitAddressText()
		//*******************************************************
		{
			// Trailing CR and LF from the serial reply are removed before the text is displayed.
			textBoxUnitAddress.Text = sRadioUnitAddress.TrimEnd(new char[]{'\r','\n'});
		}

		//*******************************************************
		public void SetRadioDestinationAddressText()
		//*******************************************************
		{
			textBoxDestinationMicrohardAddress.Text = sRadioDestinationAddress.TrimEnd(new char[]{'\r', '\n'});
		}



		//*******************************************************
		public void SetRadioNetworkAddressText()
		//*******************************************************
		{
			textBoxNetworkAddress.Text = sRadioNetworkAddress.TrimEnd(new char[]{'\r','\n'});
            if (textBoxNetworkAddress.Text.StartsWith("Please wait..."))
            {
                // Something is wrong with the communication so clear all the query texts.
                ClearMicrohardRadioQueryTexts();
            }
		}

        //*******************************************************
        private void ClearMicrohardRadioQueryTexts()
        //*******************************************************
        {
            // Clears the Microhard values on screen. FEC is cleared only in its backing string, so
            // the FEC combo keeps its selection until SetRadioFECModeText runs again.
            labelRetransmissions.Text = "";
            labelRegion.Text = "";
            sRadioFECMode = "";
            textBoxDestinationMicrohardAddress.Text = "";
            textBoxUnitAddress.Text = "";
            textBoxNetworkAddress.Text = "";
            labelOutputMicrohardPower.Text = "";
        }
		
        //*******************************************************
        public void SetNoRadioQueryCheckbox()
        //*******************************************************
        {
        	// Any reply starting with YES checks the box; anything else, including an empty
        	// string, unchecks it.
        	if(sNoRadioSearch.StartsWith("YES"))
        	{
        		checkBoxAutoSearchForRadio.Checked = true;
        	}
        	else
        	{
	       		checkBoxAutoSearchForRadio.Checked = false;
        	}
        	// The change handler is called directly with null arguments, so dependent controls
        	// follow the new state even if the event did not fire. That handler must therefore not
        	// use sender or e.
        	checkBoxAutoSearchForRadio_CheckStateChanged(null, null);
        }
        
        //*******************************************************
        public void SetNoRadioBaudRate()
        //*******************************************************
        {
        	// If auto search is off, then the GUI has to send the same baud command to the radio that's in the NO_RADIO.INI.
        	// The reply to this comes in another part of the code.
        	if(! checkBoxAutoSearchForRadio.Checked)
        	{
        		comboBoxRadioPortBaudRate.Text = sNoRadioBaud;
        	}
        }
        
        //*******************************************************
        public void SetNoRadioGGAInterval()
        //*******************************************************
        {
        	// If auto search is off, then the GUI has to send the same GGA command to the radio that's in the NO_RADIO.INI.
        	// The reply to this comes in another part of the code.
        	if(! checkBoxAutoSearchForRadio.Checked)
        	{
        		// A zero interval selects the first item by index rather than by text; any other
        		// value is written as text.
        		if(sNoRadioGGA == "0")
        		{
	        		comboBoxGGAOutputInterval.SelectedIndex = 0;
        		}
        		else
        		{
	        		comboBoxGGAOutputInterval.Text = sNoRadioGGA;
        		}
        	}
        }

		//*******************************************************
		public void SetRadioPowerText()
		//*******************************************************
		{
			// The branch is chosen by the manufacturer label's text, not by sRadioMfr.
			if(labelRadioMfr.Text == "SATEL")
			{
				labelOutputSatelPower.Text = sRadioPower;
				try
				{
					// SATEL power that is non-numeric or outside the range leaves the slider where
					// it was and still shows the text.
					trackBarSatelOutputPower.Value = int.Parse(labelOutputSatelPower.Text);
				}
				catch(Exception)
				{
				}
			}
			else if(labelRadioMfr.Text == "MICROHARD")
			{
				labelOutputMicrohardPower.Text = sRadioPower;
				try
				{
					// Microhard power outside the trackbar's minimum to maximum updates only the
					// label. Non-numeric text clears every Microhard field.
					if(int.Parse(labelOutputMicrohardPower.Text) >= trackBarMicrohardPower.Minimum &&
						int.Parse(labelOutputMicrohardPower.Text) <= trackBarMicrohardPower.Maximum)
					{
						trackBarMicrohardPower.Value = int.Parse(labelOutputMicrohardPower.Text);						
					}
				}
				catch(Exception)
				{
					ClearMicrohardRadioQueryTexts();
				}
			}
		}
		
		
		
		//*******************************************************
		public void SetRadioThresholdText()
		//*******************************************************
		{
			labelThreshold.Text = sRadioThreshold;
			trackBarThreshold.Value = int.Parse(labelThreshold.Text);
		}
		
		
		
		//*******************************************************
		public void SetRadioPrimaryAddressText()
		//*******************************************************
		{
			// Addresses arrive in hex and are shown in decimal, so "1F" displays 31. An empty
			// value leaves its text box unchanged.
			sRadioRxP = sRadioRxP.TrimEnd(new char[]{'\r','\n'});
			sRadioTxP = sRadioTxP.TrimEnd(new char[]{'\r','\n'});
			
			if(sRadioRxP.Length != 0)
			{
				textBoxPrimaryRx.Text = System.Convert.ToInt32(sRadioRxP, 16).ToString();
			}
			
			// A Tx reply of Invalid Entry is not converted, and the previous Tx text stays.
			if(sRadioTxP.Length != 0 && sRadioTxP != "Invalid Entry")
			{
				textBoxPrimaryTx.Text = System.Convert.ToInt32(sRadioTxP, 16).ToString();
			}
		}
		
		
		
		//*******************************************************
		public void SetRadioSecondaryAddressText()
		//*******************************************************
		{
			// Uses the same hex-to-decimal conversion and empty and Invalid Entry rules as the
			// primary addresses.
			sRadioRxS = sRadioRxS.TrimEnd(new char[]{'\r','\n'});
			sRadioTxS = sRadioTxS.TrimEnd(new char[]{'\r','\n'});
			
			if(sRadioRxS.Length != 0)
			{
				textBoxSecondaryRx.Text = System.Convert.ToInt32(sRadioRxS, 16).ToString();
			}
			
			if(sRadioTxS.Length != 0 && sRadioTxS != "Invalid Entry")
			{
				textBoxSecondaryTx.Text = System.Convert.ToInt32(sRadioTxS, 16).ToString();
			}
		}
		
		
		
		//*******************************************************
		public void SetJILabelText()
		//*******************************************************
		{
			labelJI.Text = sJIstring;
		}
		
		
		//*******************************************************
		public void SetJAPPLabelText()
		//*******************************************************
		{
			labelJAPPs.Text = sJAPPstring;
		}
		
		
		
		//*******************************************************
		public void SetJ30ActiveCheckbox()
		//*******************************************************
		{
			// Zero unchecks list enable and any other integer checks it. A non-numeric reply
			// throws from int.Parse.
			sJ30Active = sJ30Active.TrimEnd(new char[]{'\r','\n'});
			if(int.Parse(sJ30Active) == 0)
			{
				checkBoxListEnable.Checked = false;
			}
			else
			{
				checkBoxListEnable.Checked = true;
			}
		}
		
		
		
		//*******************************************************
		public void SetCoordinateFormat()
		//*******************************************************
		{
			// Only DDD, DMM and DMS select index 0, 1 and 2; any other reply leaves the current
			// selection.
			sCoordinatesFormat = sCoordinatesFormat.TrimEnd(new char[]{'\r','\n'});
			if(sCoordinatesFormat == "DDD")
			{
				comboBoxCoordinateFormat.SelectedIndex = 0;
			}
			else if(sCoordinatesFormat == "DMM")
			{
				comboBoxCoordinateFormat.SelectedIndex = 1;
			}
			else if(sCoordinatesFormat == "DMS")
			{
				comboBoxCoordinateFormat.SelectedIndex = 2;
			}
		}
		
		
		
		//*******************************************************
		public void SetRxCoordinatesIntoList()
		//*******************************************************
		{
			string sCoordinateString = "";
			
			// All three strings must parse as doubles, or this method throws before anything is
			// added.
			double dLat = double.Parse(sLatitude);
			double dLong = double.Parse(sLongitude);
			double dHeight = double.Parse(sHeight);
			// The raw entry is stored as "height,lat,long", from the degrees that were read.
			string sRawCoords = dHeight.ToString("###0.000") + "," + dLat.ToString("##0.00000000") + "," + dLong.ToString("###0.00000000");
			// Each format pads fields with spaces to fixed columns, so the list rows line up.
			// Longitude starts at column 15 (16 for DMM), and height starts at column 30 (32 for
			// DMM).
			if(comboBoxCoordinateFormat.SelectedIndex == 0)
			{
				sCoordinateString =  " " + dLat.ToString("##0.00000000") + "° ";
				while(sCoordinateString.Length < 15)
				{
					sCoordinateString += " ";
				}
				sCoordinateString += dLong.ToString("###0.00000000") + "° ";
				while(sCoordinateString.Length < 30)
				{
					sCoordinateString += " ";
				}
				sCoordinateString += dHeight.ToString("###0.000"); 
			}
			else if(comboBoxCoordinateFormat.SelectedIndex == 1)
			{
				// DMM example: 45.5 gives 45 degrees, and the fraction 0.5 times 60 gives 30
				// minutes. For -45.5 the degrees are -45 and the minutes come out as -30, then
				// flip to 30, so only the degrees carry the sign; -0.5 shows as -0°30'.
				int iLatDeg = (int)dLat;
				string sLatDeg = (dLat < 0 ? "-" : "") + Math.Abs(iLatDeg).ToString();
				dLat = dLat - iLatDeg;
				dLat = dLat * 60.0;
				if(dLat < 0)
				{
					dLat = dLat * -1.0;
				}
				// Minutes keep seven decimals, so 30 minutes shows as 30.0000000.
				sCoordinateString =  " " + sLatDeg + "°" + dLat.ToString("#0.0000000") + "' ";
				while(sCoordinateString.Length < 16)
				{
					sCoordinateString += " ";
				}
				int iLongDeg = (int)dLong;
				string sLongDeg = (dLong < 0 ? "-" : "") + Math.Abs(iLongDeg).ToString();
				dLong = dLong - iLongDeg;
				dLong = dLong * 60.0;
				if(dLong < 0)
				{
					dLong = dLong * -1.0;
				}
				sCoordinateString += sLongDeg + "°" + dLong.ToString("#0.0000000") + "' ";
				
				while(sCoordinateString.Length < 32)
				{
					sCoordinateString += " ";
				}
				sCoordinateString += dHeight.ToString("###0.000"); 
			}
			else if(comboBoxCoordinateFormat.SelectedIndex == 2)
			{
				// DMS example: 45.5125 gives 45 degrees. Then 0.5125 times 60 gives 30.75, so 30
				// minutes, and 0.75 times 60 gives 45.00000 seconds.
				int iLatDeg = (int)dLat;
				string sLatDeg = (dLat < 0 ? "-" : "") + Math.Abs(iLatDeg).ToString();
				dLat = dLat - iLatDeg;
				dLat = dLat * 60.0;
				if(dLat < 0)
				{
					dLat = dLat * -1.0;
				}
				int iLatMin = (int)dLat;
				dLat = dLat - iLatMin;
				dLat = dLat * 60.0;
				sCoordinateString =  " " + sLatDeg + "°" + iLatMin.ToString() + "'" + dLat.ToString("#0.00000") + "\" ";
				while(sCoordinateString.Length < 15)
				{
					sCoordinateString += " ";
				}
				int iLongDeg = (int)dLong;
				string sLongDeg = (dLong < 0 ? "-" : "") + Math.Abs(iLongDeg).ToString();
				dLong = dLong - iLongDeg;
				dLong = dLong * 60.0;
				if(dLong < 0)
				{
					dLong = dLong * -1.0;
				}
				int iLongMin = (int)dLong;
				dLong = dLong - iLongMin;
				dLong = dLong * 60.0;
				sCoordinateString += sLongDeg + "°" + iLongMin.ToString() + "'" + dLong.ToString("#0.00000") + "\" ";
				while(sCoordinateString.Length < 30)
				{
					sCoordinateString += " ";
				}
				sCoordinateString += dHeight.ToString("###0.000"); 
			}
			
			// A reading that exactly matches the all-zero text is not listed, but the index still
			// advances below, so its number is skipped.
			if(!(sLatitude == "0.00000000" && sLongitude == "0.00000000" && sHeight == "0.000"))
			{
				bool bSelectedItem = false;
				// A star after the index marks the row whose coordinates equal the active base
				// coordinates.
				if(sActiveBaseCoords == sLastQueriedCoords)
				{
					bSelectedItem = true;
				}

				// Normal reads are appended in order and numbered by m_iReadCoordinateIndex. A
				// single read is inserted at its own position instead.
				if(m_iSingleReadCoordinate == (-1))
				{
					if(bSelectedItem)
					{
						listBoxCoordinates.Items.Add(m_iReadCoordinateIndex.ToString() + "*" + sCoordinateString);
					}
					else
					{
						listBoxCoordinates.Items.Add(m_iReadCoordinateIndex.ToString() + sCoordinateString);
					}
					EclipseRawCoords[m_iReadCoordinateIndex] = sRawCoords;
				}
				else
				{
					try
					{
						if(bSelectedItem)
						{
							listBoxCoordinates.Items.Insert(m_iSingleReadCoordinate, m_iSingleReadCoordinate.ToString() + "*" + sCoordinateString);
						}
						else
						{
							listBoxCoordinates.Items.Insert(m_iSingleReadCoordinate, m_iSingleReadCoordinate.ToString() + sCoordinateString);
						}
						EclipseRawCoords[m_iSingleReadCoordinate] = sRawCoords;
					}
					catch(Exception)
					{
						// If the insert position is past the end of the list, the row is appended
						// instead but keeps its own index number.
						if(bSelectedItem)
						{
							listBoxCoordinates.Items.Add(m_iSingleReadCoordinate.ToString() + "*" + sCoordinateString);
						}
						else
						{
							listBoxCoordinates.Items.Add(m_iSingleReadCoordinate.ToString() + sCoordinateString);
						}
						EclipseRawCoords[m_iSingleReadCoordinate] = sRawCoords;
					}
					
					m_iSingleReadCoordinate = (-1);
				}
			}
			
			m_iReadCoordinateIndex++;
				
			// Cleared again here so that a skipped all-zero single read does not leave single-read
			// mode set.
			m_iSingleReadCoordinate = (-1);
			// Once the list holds as many rows as EclipseRawCoords has slots (32), adding further
			// coordinates is disabled.
			if(listBoxCoordinates.Items.Count >= EclipseRawCoords.Length)
			{
				buttonAdd.Enabled = false;
				textBoxLatitude.Enabled = false;
				textBoxLongitude.Enabled = false;
				textBoxHeight.Enabled = false;
			}
		}


		//*************************************************************************
		private void EnableBaseStationGui(bool bEnable_)
		//*************************************************************************
		{
			// Enables or disables every base-station entry control. The full-list check that
			// follows keeps the add controls off even when enabling.
			label20.Enabled = bEnable_;
			comboBoxCoordinateFormat.Enabled = bEnable_;
			label22.Enabled = bEnable_;
			textBoxLatitude.Enabled = bEnable_;
			labelLatDDD.Enabled = bEnable_;
			label23.Enabled = bEnable_;
			textBoxLongitude.Enabled = bEnable_;
			labelLonDDD.Enabled = bEnable_;
			label24.Enabled = bEnable_;
			textBoxHeight.Enabled = bEnable_;
			label25.Enabled = bEnable_;
			buttonAdd.Enabled = bEnable_;
			textBoxLatitudeDMM_Degrees.Enabled = bEnable_;
			labelLatDMMdeg.Enabled = bEnable_;
			textBoxLatitudeDMM_Minutes.Enabled = bEnable_;
			labelLatDMM_Minutes.Enabled = bEnable_;
			textBoxLongitudeDMM_Degrees.Enabled = bEnable_;
			labelLonDMMdeg.Enabled = bEnable_;
			textBoxLongitudeDMM_Minutes.Enabled = bEnable_;
			labelLonDMM_Minutes.Enabled = bEnable_;
			textBoxLatitudeDMS_Minutes.Enabled = bEnable_;
			labelLatDMS_Minutes.Enabled = bEnable_;
			textBoxLatitudeDMS_Seconds.Enabled = bEnable_;
			labelLatDMS_Seconds.Enabled = bEnable_;
			textBoxLongitudeDMS_Minutes.Enabled = bEnable_;
			labelLonDMS_Minutes.Enabled = bEnable_;
			textBoxLongitudeDMS_Seconds.Enabled = bEnable_;
			labelLonDMS_Seconds.Enabled = bEnable_;
			listBoxCoordinates.Enabled = bEnable_;
			if(listBoxCoordinates.Items.Count >= EclipseRawCoords.Length)
			{
				buttonAdd.Enabled = false;
				textBoxLatitude.Enabled = false;
				textBoxLongitude.Enabled = false;
				textBoxHeight.Enabled = false;
			}
			// Re-applies which format boxes are visible, since that handler sets only Visible and
			// this method sets only Enabled.
			comboBoxCoordinateFormat_SelectedIndexChanged(null, null);
		}


		//*************************************************************************
		private void comboBoxCoordinateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		//*************************************************************************
		{
			// DDD has one box for each coordinate. DMM and DMS share the degree boxes, and add
			// the minutes, or the minutes and seconds. The height box serves all three.
			bool bDDD = comboBoxCoordinateFormat.SelectedIndex == 0;
			// An index outside 0 to 2, such as -1 when nothing is selected, hides every coordinate
			// box except height.
			bool bDMM = comboBoxCoordinateFormat.SelectedIndex == 1;
			bool bDMS = comboBoxCoordinateFormat.SelectedIndex == 2;
			textBoxLatitude.Visible = bDDD;
			labelLatDDD.Visible = bDDD;
			textBoxLongitude.Visible = bDDD;
			labelLonDDD.Visible = bDDD;
			textBoxLatitudeDMM_Degrees.Visible = bDMM || bDMS;
			labelLatDMMdeg.Visible = bDMM || bDMS;
			textBoxLongitudeDMM_Degrees.Visible = bDMM || bDMS;
			labelLonDMMdeg.Visible = bDMM || bDMS;
			textBoxLatitudeDMM_Minutes.Visible = bDMM;
			labelLatDMM_Minutes.Visible = bDMM;
			textBoxLongitudeDMM_Minutes.Visible = bDMM;
			labelLonDMM_Minutes.Visible = bDMM;
			textBoxLatitudeDMS_Minutes.Visible = bDMS;
			labelLatDMS_Minutes.Visible = bDMS;
			textBoxLatitudeDMS_Seconds.Visible = bDMS;
			labelLatDMS_Seconds.Visible = bDMS;
			textBoxLongitudeDMS_Minutes.Visible = bDMS;
			labelLonDMS_Minutes.Visible = bDMS;
			textBoxLongitudeDMS_Seconds.Visible = bDMS;
			labelLonDMS_Seconds.Visible = bDMS;
		}

	}//end class RemoteControlMainForm
}
