using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RemoteControl.RadioControl;

namespace RemoteControl
{
    /// <summary>
    /// Summary description for RemoteControl.
    /// </summary>
    public partial class RemoteControlMainForm : System.Windows.Forms.Form
    {
        #region class variables
        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Timer timerAutoBaud;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem_Connect;
        private System.Windows.Forms.MenuItem menuItemConnect_COM2;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageLCD;
        private System.Windows.Forms.TabPage tabPageRadio;
        private System.Windows.Forms.PictureBox pictureBoxGreenLED;
        private System.Windows.Forms.PictureBox pictureBoxYellowLED;
        private System.Windows.Forms.PictureBox pictureBoxRedLED;
        private System.Windows.Forms.PictureBox pictureBoxDown;
        private System.Windows.Forms.PictureBox pictureBoxEnter;
        private System.Windows.Forms.PictureBox pictureBoxUp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxOverlay;
        private System.Windows.Forms.TabPage tabPageBaseStation;
        private System.Windows.Forms.Label labelRadioVersion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelRadioMfr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerNextQuery;
        private System.Windows.Forms.MenuItem menuItemConnect_COM1;
        private System.Windows.Forms.MenuItem menuItemConnect_COM3;
        private System.Windows.Forms.MenuItem menuItemConnect_COM4;
        private System.Windows.Forms.MenuItem menuItemConnect_COM5;
        private System.Windows.Forms.MenuItem menuItemConnect_COM6;
        private System.Windows.Forms.MenuItem menuItemConnect_COM7;
        private System.Windows.Forms.MenuItem menuItemConnect_COM8;
        private System.Windows.Forms.MenuItem menuItemConnect_COM9;
        private System.Windows.Forms.MenuItem menuItemConnect_COM10;
        private System.Windows.Forms.MenuItem menuItemConnect_COM11;
        private System.Windows.Forms.MenuItem menuItemConnect_COM12;
        private System.Windows.Forms.MenuItem menuItemConnect_COM13;
        private System.Windows.Forms.MenuItem menuItemConnect_COM14;
        private System.Windows.Forms.MenuItem menuItemConnect_COM15;
        private System.Windows.Forms.MenuItem menuItemConnect_COM16;
        private System.Windows.Forms.MenuItem menuItemConnect_COM17;
        private System.Windows.Forms.MenuItem menuItemConnect_COM18;
        private System.Windows.Forms.MenuItem menuItemConnect_COM19;
        private System.Windows.Forms.MenuItem menuItemConnect_COM20;
        private System.Windows.Forms.MenuItem menuItemConnect_COM21;
        private System.Windows.Forms.MenuItem menuItemConnect_COM22;
        private System.Windows.Forms.MenuItem menuItemConnect_COM23;
        private System.Windows.Forms.Panel panelSatel;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.TrackBar trackBarChannel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.Label labelFixedNameFrequency;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxSecondaryTx;
        private System.Windows.Forms.TextBox textBoxPrimaryTx;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar trackBarSatelOutputPower;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxSecondaryRx;
        private System.Windows.Forms.TextBox textBoxPrimaryRx;
        private System.Windows.Forms.Label labelOutputSatelPower;
        private System.Windows.Forms.TrackBar trackBarThreshold;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelThreshold;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonSaveRadioConfig;
        private System.Windows.Forms.Panel panelMicrohard;
        private System.Windows.Forms.TrackBar trackBarMicrohardPower;
        private System.Windows.Forms.Label labelOutputMicrohardPower;
        private System.Windows.Forms.Label labelMHOutputPower;
        private System.Windows.Forms.Label labelRadioRetransmissions;
        private System.Windows.Forms.TextBox textBoxDestinationMicrohardAddress;
        private System.Windows.Forms.Label labelRadioDestinationAddress;
        private System.Windows.Forms.TextBox textBoxUnitAddress;
        private System.Windows.Forms.Label labelRadioUnitAddress;
        private System.Windows.Forms.ComboBox comboBoxFECMode;
        private System.Windows.Forms.Label labelRadioFECMode;
        private System.Windows.Forms.TrackBar trackBarRetransmissions;
        private System.Windows.Forms.Label labelRetransmissions;
        private System.Windows.Forms.Label labelJI;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelJAPPs;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxListEnable;
        private System.Windows.Forms.ComboBox comboBoxCoordinateFormat;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxHeight;
        private System.Windows.Forms.TextBox textBoxLongitude;
        private System.Windows.Forms.TextBox textBoxLatitude;
        private System.Windows.Forms.Button buttonSaveCoords;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListBox listBoxCoordinates;
        private System.Windows.Forms.Label labelLatDDD;
        private System.Windows.Forms.Label labelLonDDD;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label labelReadingCoordinateList;
        private System.Windows.Forms.ContextMenu contextMenuCoordinateList;
        private System.Windows.Forms.MenuItem contextMenu_Delete;
        private System.Windows.Forms.Label labelRadioNetworkAddress;
        private System.Windows.Forms.TextBox textBoxNetworkAddress;
        private System.Windows.Forms.Label labelLonDMM_Minutes;
        private System.Windows.Forms.TextBox textBoxLongitudeDMM_Minutes;
        private System.Windows.Forms.Label labelLonDMMdeg;
        private System.Windows.Forms.TextBox textBoxLongitudeDMM_Degrees;
        private System.Windows.Forms.Label labelLatDMM_Minutes;
        private System.Windows.Forms.TextBox textBoxLatitudeDMM_Minutes;
        private System.Windows.Forms.Label labelLatDMMdeg;
        private System.Windows.Forms.TextBox textBoxLatitudeDMM_Degrees;
        private System.Windows.Forms.TextBox textBoxLongitudeDMS_Seconds;
        private System.Windows.Forms.Label labelLonDMS_Minutes;
        private System.Windows.Forms.TextBox textBoxLongitudeDMS_Minutes;
        private System.Windows.Forms.TextBox textBoxLatitudeDMS_Seconds;
        private System.Windows.Forms.Label labelLatDMS_Minutes;
        private System.Windows.Forms.TextBox textBoxLatitudeDMS_Minutes;
        private System.Windows.Forms.Label labelLatDMS_Seconds;
        private System.Windows.Forms.Label labelLonDMS_Seconds;
        private System.Windows.Forms.MenuItem menuItem_SaveListToFile;
        private System.Windows.Forms.MenuItem menuItem_LoadListFromFile;
        private System.Windows.Forms.Label labelRegion;
        private System.Windows.Forms.Label labelRegionStatic;
        private System.Windows.Forms.Label labelL400Freq;
        private System.Windows.Forms.Timer timerSatelFreqQuery;
        private System.Windows.Forms.Label labelCentralFreqStatic;
        private System.Windows.Forms.Label labelCentralFreq;
        private System.Windows.Forms.Label labelChanSpacingStatic;
        private System.Windows.Forms.Label labelChannelSpacing;
        private System.Windows.Forms.Panel panelNoRadio;
        private System.Windows.Forms.Label labelRadioPortGGAOutput;
        private System.Windows.Forms.ComboBox comboBoxRadioPortBaudRate;
        private System.Windows.Forms.Label labelRadioPortBaudRate;
        private System.Windows.Forms.CheckBox checkBoxAutoSearchForRadio;
        private System.Windows.Forms.Label labelBaudBPS;
        private System.Windows.Forms.Label labelGGASeconds;
        private System.Windows.Forms.ComboBox comboBoxGGAOutputInterval;
        private System.Windows.Forms.ComboBox comboBoxSatelChannelSpacing;
        private System.Windows.Forms.Timer timerUpgrade;
        private System.Windows.Forms.Label labelDownloadHexFile;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.ProgressBar progressBarUpgrade;
        private System.Windows.Forms.Label labelUpgradeFilePush;
        private System.Windows.Forms.Label labelDownloadTextProgress;
        private System.Windows.Forms.Label labelEstimatedTimeToCompletion;
        private AdvancedRadioControl AdvancedRadioControl;
        private System.Windows.Forms.Button buttonAdvancedRadio;
        private System.Windows.Forms.MenuItem menuItemConnect_COM24;
        private System.Windows.Forms.MenuItem menuItemConnect_COM25;
        private System.Windows.Forms.Timer timerMicrohardSave;
        private System.Windows.Forms.Label labelMHRadioMode;
        private System.Windows.Forms.Label labelMHRadioChannel;
        private System.Windows.Forms.ComboBox comboBoxMHRadioMode;
        private System.Windows.Forms.ComboBox comboBoxMHRadioChannel;
        private System.Windows.Forms.Label labelL400CurrentFrequency;
        private System.Windows.Forms.TrackBar trackBarL400Frequency;

        // string variables
        private string sSerialData;
        private string sThisPort;
        private string sA220Version;
        private string sLCDData;
        private string sStatusBarText;
        private string sRadioMfr;
        private string sRadioVersion;
        private string sRadioType;
        private string sRadioFreq;
        private string sRadioChannel;
        private string sRadioChannelSpacing;
        private string sRadioPower;
        private string sRadioThreshold;
        private string sRadioTxP;
        private string sRadioRxP;
        private string sRadioTxS;
        private string sRadioRxS;
        private string sRadioRetransmissions;
        private string sRadioFECMode;
        private string sRadioUnitAddress;
        private string sRadioDestinationAddress;
        private string sRadioNetworkAddress;
        private string sRadioRegion;
        private string sRadioMode;
        private string sRadioModes;
        private string sJIstring;
        private string sJAPPstring;
        private string sJ30Active;
        private string sCoordinatesFormat;
        private string sLatitude;
        private string sLongitude;
        private string sHeight;
        private string sSetBaudOnClose;
        private string sActiveBaseCoords;
        private string sLastQueriedCoords;
        private string sNoRadioSearch;
        private string sNoRadioBaud;
        private string sNoRadioGGA;
        private string sSatelChannelSpacing;
        private string[] PortNames;
        private string[] EclipseRawCoords;
        private string[] OriginalPortConfig;

        // bool variables
        private bool m_bHaveValidData;
        private bool m_bHaveLCDdata;
        private bool m_bHaveRadioData;
        private bool m_bHaveBaseStationData;
        private bool m_bRadioChannelChanged;
        private bool m_bRadioAddressPrimaryChanged;
        private bool m_bRadioAddressSecondaryChanged;
        private bool m_bRadioPowerChanged;
        private bool m_bRadioThresholdChanged;
        private bool m_bRadioRetransmissionsChanged;
        private bool m_bRadioUnitAddressChanged;
        private bool m_bRadioDestinationAddressChanged;
        private bool m_bRadioFECModeChanged;
        private bool m_bRadioModeChanged;
        private bool m_bRadioFrequencyChanged;
        private bool m_bRadioNetworkAddressChanged;
        private bool m_bSendBaseCoordsSaveAfterQuery;
        private bool m_bMicrohardL400;
        private bool m_bEnableSliderFrequencyChange;
        private bool m_bNoRadioStartupQueryChanged;
        private bool m_bNoRadioBaudChanged;
        private bool m_bNoRadioGGAIntervalChanged;
        private bool m_bSatelChannelSpacingChanged;
        private bool m_bRxDownloadCapable;
        private bool m_bUpgradeInProgress;
        private bool m_bRxKnowsRadioModeCommand;

        // int variables
        private int m_iBaudSearches;
        private int m_iAutoBaudState;
        private int m_iOriginalBaudRate;
        private int m_iAvailablePorts;
        private int m_tabControlSelectIndex;
        private int m_iReadCoordinateIndex;
        private System.Drawing.Bitmap m_LCDImage;

        // double variables
        private double m_dSatelCentralFrequency;
        private double m_SatelChannelWidthMHz;

        // object variables
        private VersionControl.VersionChecker myVersion;
        private long m_lSentHEXFileBytes;
        private long m_lTotalHEXFileSize;
        private RemoteControlRegistryHandler myRegistry;

        private int iOriginalHeight = 0;
        private int iAdvancedHeight = 0;
        private int iOriginalWidth = 0;
        private long lTimeElapsed = 0;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.timerAutoBaud = new System.Windows.Forms.Timer(this.components);
            this.timerNextQuery = new System.Windows.Forms.Timer(this.components);
            this.timerSatelFreqQuery = new System.Windows.Forms.Timer(this.components);
            this.timerMicrohardSave = new System.Windows.Forms.Timer(this.components);
            this.timerUpgrade = new System.Windows.Forms.Timer(this.components);
            this.menuItemConnect_COM1 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM2 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM3 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM4 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM5 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM6 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM7 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM8 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM9 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM10 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM11 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM12 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM13 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM14 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM15 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM16 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM17 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM18 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM19 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM20 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM21 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM22 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM23 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM24 = new System.Windows.Forms.MenuItem();
            this.menuItemConnect_COM25 = new System.Windows.Forms.MenuItem();
            this.menuItem_Connect = new System.Windows.Forms.MenuItem();
            this.menuItem_SaveListToFile = new System.Windows.Forms.MenuItem();
            this.menuItem_LoadListFromFile = new System.Windows.Forms.MenuItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.contextMenu_Delete = new System.Windows.Forms.MenuItem();
            this.contextMenuCoordinateList = new System.Windows.Forms.ContextMenu();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxEnter = new System.Windows.Forms.PictureBox();
            this.pictureBoxDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxOverlay = new System.Windows.Forms.PictureBox();
            this.pictureBoxGreenLED = new System.Windows.Forms.PictureBox();
            this.pictureBoxYellowLED = new System.Windows.Forms.PictureBox();
            this.pictureBoxRedLED = new System.Windows.Forms.PictureBox();
            this.labelDownloadHexFile = new System.Windows.Forms.Label();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.labelDownloadTextProgress = new System.Windows.Forms.Label();
            this.labelEstimatedTimeToCompletion = new System.Windows.Forms.Label();
            this.progressBarUpgrade = new System.Windows.Forms.ProgressBar();
            this.labelUpgradeFilePush = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelRadioMfr = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelRadioVersion = new System.Windows.Forms.Label();
            this.buttonAdvancedRadio = new System.Windows.Forms.Button();
            this.buttonSaveRadioConfig = new System.Windows.Forms.Button();
            this.panelSatel = new System.Windows.Forms.Panel();
            this.panelMicrohard = new System.Windows.Forms.Panel();
            this.panelNoRadio = new System.Windows.Forms.Panel();
            this.labelFixedNameFrequency = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.labelCentralFreqStatic = new System.Windows.Forms.Label();
            this.labelCentralFreq = new System.Windows.Forms.Label();
            this.labelChanSpacingStatic = new System.Windows.Forms.Label();
            this.comboBoxSatelChannelSpacing = new System.Windows.Forms.ComboBox();
            this.labelChannelSpacing = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelChannel = new System.Windows.Forms.Label();
            this.trackBarChannel = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxPrimaryTx = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxPrimaryRx = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxSecondaryTx = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxSecondaryRx = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelThreshold = new System.Windows.Forms.Label();
            this.trackBarThreshold = new System.Windows.Forms.TrackBar();
            this.label10 = new System.Windows.Forms.Label();
            this.labelOutputSatelPower = new System.Windows.Forms.Label();
            this.trackBarSatelOutputPower = new System.Windows.Forms.TrackBar();
            this.labelMHOutputPower = new System.Windows.Forms.Label();
            this.labelOutputMicrohardPower = new System.Windows.Forms.Label();
            this.trackBarMicrohardPower = new System.Windows.Forms.TrackBar();
            this.labelRegionStatic = new System.Windows.Forms.Label();
            this.labelRegion = new System.Windows.Forms.Label();
            this.labelRadioRetransmissions = new System.Windows.Forms.Label();
            this.labelRetransmissions = new System.Windows.Forms.Label();
            this.trackBarRetransmissions = new System.Windows.Forms.TrackBar();
            this.labelMHRadioMode = new System.Windows.Forms.Label();
            this.comboBoxMHRadioMode = new System.Windows.Forms.ComboBox();
            this.labelMHRadioChannel = new System.Windows.Forms.Label();
            this.comboBoxMHRadioChannel = new System.Windows.Forms.ComboBox();
            this.labelRadioFECMode = new System.Windows.Forms.Label();
            this.comboBoxFECMode = new System.Windows.Forms.ComboBox();
            this.labelRadioNetworkAddress = new System.Windows.Forms.Label();
            this.textBoxNetworkAddress = new System.Windows.Forms.TextBox();
            this.labelRadioUnitAddress = new System.Windows.Forms.Label();
            this.textBoxUnitAddress = new System.Windows.Forms.TextBox();
            this.labelRadioDestinationAddress = new System.Windows.Forms.Label();
            this.textBoxDestinationMicrohardAddress = new System.Windows.Forms.TextBox();
            this.labelL400Freq = new System.Windows.Forms.Label();
            this.labelL400CurrentFrequency = new System.Windows.Forms.Label();
            this.trackBarL400Frequency = new System.Windows.Forms.TrackBar();
            this.checkBoxAutoSearchForRadio = new System.Windows.Forms.CheckBox();
            this.labelRadioPortBaudRate = new System.Windows.Forms.Label();
            this.comboBoxRadioPortBaudRate = new System.Windows.Forms.ComboBox();
            this.labelBaudBPS = new System.Windows.Forms.Label();
            this.labelRadioPortGGAOutput = new System.Windows.Forms.Label();
            this.comboBoxGGAOutputInterval = new System.Windows.Forms.ComboBox();
            this.labelGGASeconds = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelJAPPs = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelJI = new System.Windows.Forms.Label();
            this.checkBoxListEnable = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxCoordinateFormat = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxLatitude = new System.Windows.Forms.TextBox();
            this.labelLatDDD = new System.Windows.Forms.Label();
            this.textBoxLatitudeDMM_Degrees = new System.Windows.Forms.TextBox();
            this.labelLatDMMdeg = new System.Windows.Forms.Label();
            this.textBoxLatitudeDMM_Minutes = new System.Windows.Forms.TextBox();
            this.labelLatDMM_Minutes = new System.Windows.Forms.Label();
            this.textBoxLatitudeDMS_Minutes = new System.Windows.Forms.TextBox();
            this.labelLatDMS_Minutes = new System.Windows.Forms.Label();
            this.textBoxLatitudeDMS_Seconds = new System.Windows.Forms.TextBox();
            this.labelLatDMS_Seconds = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxLongitude = new System.Windows.Forms.TextBox();
            this.labelLonDDD = new System.Windows.Forms.Label();
            this.textBoxLongitudeDMM_Degrees = new System.Windows.Forms.TextBox();
            this.labelLonDMMdeg = new System.Windows.Forms.Label();
            this.textBoxLongitudeDMM_Minutes = new System.Windows.Forms.TextBox();
            this.labelLonDMM_Minutes = new System.Windows.Forms.Label();
            this.textBoxLongitudeDMS_Minutes = new System.Windows.Forms.TextBox();
            this.labelLonDMS_Minutes = new System.Windows.Forms.Label();
            this.textBoxLongitudeDMS_Seconds = new System.Windows.Forms.TextBox();
            this.labelLonDMS_Seconds = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonSaveCoords = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.labelReadingCoordinateList = new System.Windows.Forms.Label();
            this.listBoxCoordinates = new System.Windows.Forms.ListBox();
            this.tabPageLCD = new System.Windows.Forms.TabPage();
            this.tabPageRadio = new System.Windows.Forms.TabPage();
            this.tabPageBaseStation = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.AdvancedRadioControl = new RemoteControl.RadioControl.AdvancedRadioControl();
            this.tabControl1.SuspendLayout();
            this.tabPageLCD.SuspendLayout();
            this.tabPageRadio.SuspendLayout();
            this.tabPageBaseStation.SuspendLayout();
            this.panelSatel.SuspendLayout();
            this.panelMicrohard.SuspendLayout();
            this.panelNoRadio.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // timerAutoBaud
            // 
            this.timerAutoBaud.Interval = 500;
            this.timerAutoBaud.Tick += new System.EventHandler(this.timerAutoBaud_Tick);
            // 
            // timerNextQuery
            // 
            this.timerNextQuery.Interval = 500;
            this.timerNextQuery.Tick += new System.EventHandler(this.timerNextQuery_Tick);
            // 
            // timerSatelFreqQuery
            // 
            this.timerSatelFreqQuery.Interval = 500;
            this.timerSatelFreqQuery.Tick += new System.EventHandler(this.timerSatelFreqQuery_Tick);
            // 
            // timerMicrohardSave
            // 
            this.timerMicrohardSave.Interval = 500;
            this.timerMicrohardSave.Tick += new System.EventHandler(this.timerMicrohardSave_Tick);
            // 
            // timerUpgrade
            // 
            this.timerUpgrade.Interval = 1000;
            this.timerUpgrade.Tick += new System.EventHandler(this.timerUpgrade_Tick);
            // 
            // menuItemConnect_COM1
            // 
            this.menuItemConnect_COM1.Text = "COM1";
            this.menuItemConnect_COM1.Click += new System.EventHandler(this.menuItemConnect_COM1_Click);
            // 
            // menuItemConnect_COM2
            // 
            this.menuItemConnect_COM2.Text = "COM2";
            this.menuItemConnect_COM2.Click += new System.EventHandler(this.menuItemConnect_COM2_Click);
            // 
            // menuItemConnect_COM3
            // 
            this.menuItemConnect_COM3.Text = "COM3";
            this.menuItemConnect_COM3.Click += new System.EventHandler(this.menuItemConnect_COM3_Click);
            // 
            // menuItemConnect_COM4
            // 
            this.menuItemConnect_COM4.Text = "COM4";
            this.menuItemConnect_COM4.Click += new System.EventHandler(this.menuItemConnect_COM4_Click);
            // 
            // menuItemConnect_COM5
            // 
            this.menuItemConnect_COM5.Text = "COM5";
            this.menuItemConnect_COM5.Click += new System.EventHandler(this.menuItemConnect_COM5_Click);
            // 
            // menuItemConnect_COM6
            // 
            this.menuItemConnect_COM6.Text = "COM6";
            this.menuItemConnect_COM6.Click += new System.EventHandler(this.menuItemConnect_COM6_Click);
            // 
            // menuItemConnect_COM7
            // 
            this.menuItemConnect_COM7.Text = "COM7";
            this.menuItemConnect_COM7.Click += new System.EventHandler(this.menuItemConnect_COM7_Click);
            // 
            // menuItemConnect_COM8
            // 
            this.menuItemConnect_COM8.Text = "COM8";
            this.menuItemConnect_COM8.Click += new System.EventHandler(this.menuItemConnect_COM8_Click);
            // 
            // menuItemConnect_COM9
            // 
            this.menuItemConnect_COM9.Text = "COM9";
            this.menuItemConnect_COM9.Click += new System.EventHandler(this.menuItemConnect_COM9_Click);
            // 
            // menuItemConnect_COM10
            // 
            this.menuItemConnect_COM10.Text = "COM10";
            this.menuItemConnect_COM10.Click += new System.EventHandler(this.menuItemConnect_COM10_Click);
            // 
            // menuItemConnect_COM11
            // 
            this.menuItemConnect_COM11.Text = "COM11";
            this.menuItemConnect_COM11.Click += new System.EventHandler(this.menuItemConnect_COM11_Click);
            // 
            // menuItemConnect_COM12
            // 
            this.menuItemConnect_COM12.Text = "COM12";
            this.menuItemConnect_COM12.Click += new System.EventHandler(this.menuItemConnect_COM12_Click);
            // 
            // menuItemConnect_COM13
            // 
            this.menuItemConnect_COM13.Text = "COM13";
            this.menuItemConnect_COM13.Click += new System.EventHandler(this.menuItemConnect_COM13_Click);
            // 
            // menuItemConnect_COM14
            // 
            this.menuItemConnect_COM14.Text = "COM14";
            this.menuItemConnect_COM14.Click += new System.EventHandler(this.menuItemConnect_COM14_Click);
            // 
            // menuItemConnect_COM15
            // 
            this.menuItemConnect_COM15.Text = "COM15";
            this.menuItemConnect_COM15.Click += new System.EventHandler(this.menuItemConnect_COM15_Click);
            // 
            // menuItemConnect_COM16
            // 
            this.menuItemConnect_COM16.Text = "COM16";
            this.menuItemConnect_COM16.Click += new System.EventHandler(this.menuItemConnect_COM16_Click);
            // 
            // menuItemConnect_COM17
            // 
            this.menuItemConnect_COM17.Text = "COM17";
            this.menuItemConnect_COM17.Click += new System.EventHandler(this.menuItemConnect_COM17_Click);
            // 
            // menuItemConnect_COM18
            // 
            this.menuItemConnect_COM18.Text = "COM18";
            this.menuItemConnect_COM18.Click += new System.EventHandler(this.menuItemConnect_COM18_Click);
            // 
            // menuItemConnect_COM19
            // 
            this.menuItemConnect_COM19.Text = "COM19";
            this.menuItemConnect_COM19.Click += new System.EventHandler(this.menuItemConnect_COM19_Click);
            // 
            // menuItemConnect_COM20
            // 
            this.menuItemConnect_COM20.Text = "COM20";
            this.menuItemConnect_COM20.Click += new System.EventHandler(this.menuItemConnect_COM20_Click);
            // 
            // menuItemConnect_COM21
            // 
            this.menuItemConnect_COM21.Text = "COM21";
            this.menuItemConnect_COM21.Click += new System.EventHandler(this.menuItemConnect_COM21_Click);
            // 
            // menuItemConnect_COM22
            // 
            this.menuItemConnect_COM22.Text = "COM22";
            this.menuItemConnect_COM22.Click += new System.EventHandler(this.menuItemConnect_COM22_Click);
            // 
            // menuItemConnect_COM23
            // 
            this.menuItemConnect_COM23.Text = "COM23";
            this.menuItemConnect_COM23.Click += new System.EventHandler(this.menuItemConnect_COM23_Click);
            // 
            // menuItemConnect_COM24
            // 
            this.menuItemConnect_COM24.Text = "COM24";
            this.menuItemConnect_COM24.Click += new System.EventHandler(this.menuItemConnect_COM24_Click);
            // 
            // menuItemConnect_COM25
            // 
            this.menuItemConnect_COM25.Text = "COM25";
            this.menuItemConnect_COM25.Click += new System.EventHandler(this.menuItemConnect_COM25_Click);
            // 
            // menuItem_Connect
            // 
            this.menuItem_Connect.Text = "Connect";
            this.menuItem_Connect.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.menuItemConnect_COM1,
                this.menuItemConnect_COM2,
                this.menuItemConnect_COM3,
                this.menuItemConnect_COM4,
                this.menuItemConnect_COM5,
                this.menuItemConnect_COM6,
                this.menuItemConnect_COM7,
                this.menuItemConnect_COM8,
                this.menuItemConnect_COM9,
                this.menuItemConnect_COM10,
                this.menuItemConnect_COM11,
                this.menuItemConnect_COM12,
                this.menuItemConnect_COM13,
                this.menuItemConnect_COM14,
                this.menuItemConnect_COM15,
                this.menuItemConnect_COM16,
                this.menuItemConnect_COM17,
                this.menuItemConnect_COM18,
                this.menuItemConnect_COM19,
                this.menuItemConnect_COM20,
                this.menuItemConnect_COM21,
                this.menuItemConnect_COM22,
                this.menuItemConnect_COM23,
                this.menuItemConnect_COM24,
                this.menuItemConnect_COM25});
            this.menuItem_Connect.Click += new System.EventHandler(this.menuItem_Connect_Click);
            // 
            // menuItem_SaveListToFile
            // 
            this.menuItem_SaveListToFile.Text = "Save List...";
            this.menuItem_SaveListToFile.Click += new System.EventHandler(this.menuItem_SaveListToFile_Click);
            // 
            // menuItem_LoadListFromFile
            // 
            this.menuItem_LoadListFromFile.Text = "Load List...";
            this.menuItem_LoadListFromFile.Click += new System.EventHandler(this.menuItem_LoadListFromFile_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.menuItem_Connect,
                this.menuItem_SaveListToFile,
                this.menuItem_LoadListFromFile});
            // 
            // contextMenu_Delete
            // 
            this.contextMenu_Delete.Text = "Delete";
            this.contextMenu_Delete.Click += new System.EventHandler(this.contextMenu_Delete_Click);
            // 
            // contextMenuCoordinateList
            // 
            this.contextMenuCoordinateList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.contextMenu_Delete});
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(20, 4);
            this.pictureBox1.Size = new System.Drawing.Size(256, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.Location = new System.Drawing.Point(296, 14);
            this.pictureBoxUp.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxUp.BackColor = System.Drawing.Color.Gray;
            this.pictureBoxUp.Click += new System.EventHandler(this.pictureBoxUp_Click);
            // 
            // pictureBoxEnter
            // 
            this.pictureBoxEnter.Location = new System.Drawing.Point(296, 52);
            this.pictureBoxEnter.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxEnter.BackColor = System.Drawing.Color.DimGray;
            this.pictureBoxEnter.Click += new System.EventHandler(this.pictureBoxEnter_Click);
            // 
            // pictureBoxDown
            // 
            this.pictureBoxDown.Location = new System.Drawing.Point(296, 90);
            this.pictureBoxDown.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxDown.BackColor = System.Drawing.Color.Gray;
            this.pictureBoxDown.Click += new System.EventHandler(this.pictureBoxDown_Click);
            // 
            // pictureBoxOverlay
            // 
            this.pictureBoxOverlay.Location = new System.Drawing.Point(356, 14);
            this.pictureBoxOverlay.Size = new System.Drawing.Size(24, 80);
            this.pictureBoxOverlay.BackColor = System.Drawing.Color.Black;
            // 
            // pictureBoxGreenLED
            // 
            this.pictureBoxGreenLED.Location = new System.Drawing.Point(360, 20);
            this.pictureBoxGreenLED.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxGreenLED.BackColor = System.Drawing.Color.Lime;
            // 
            // pictureBoxYellowLED
            // 
            this.pictureBoxYellowLED.Location = new System.Drawing.Point(360, 46);
            this.pictureBoxYellowLED.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxYellowLED.BackColor = System.Drawing.Color.Yellow;
            // 
            // pictureBoxRedLED
            // 
            this.pictureBoxRedLED.Location = new System.Drawing.Point(360, 72);
            this.pictureBoxRedLED.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxRedLED.BackColor = System.Drawing.Color.Red;
            // 
            // labelDownloadHexFile
            // 
            this.labelDownloadHexFile.Location = new System.Drawing.Point(4, 138);
            this.labelDownloadHexFile.Size = new System.Drawing.Size(72, 16);
            this.labelDownloadHexFile.Text = "Download";
            this.labelDownloadHexFile.Visible = false;
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(80, 138);
            this.progressBarDownload.Size = new System.Drawing.Size(180, 16);
            this.progressBarDownload.Visible = false;
            // 
            // labelDownloadTextProgress
            // 
            this.labelDownloadTextProgress.Location = new System.Drawing.Point(266, 138);
            this.labelDownloadTextProgress.Size = new System.Drawing.Size(180, 16);
            this.labelDownloadTextProgress.Text = "";
            this.labelDownloadTextProgress.Visible = false;
            // 
            // labelEstimatedTimeToCompletion
            // 
            this.labelEstimatedTimeToCompletion.Location = new System.Drawing.Point(4, 160);
            this.labelEstimatedTimeToCompletion.Size = new System.Drawing.Size(72, 16);
            this.labelEstimatedTimeToCompletion.Text = "";
            this.labelEstimatedTimeToCompletion.Visible = false;
            // 
            // progressBarUpgrade
            // 
            this.progressBarUpgrade.Location = new System.Drawing.Point(80, 160);
            this.progressBarUpgrade.Size = new System.Drawing.Size(180, 16);
            this.progressBarUpgrade.Visible = false;
            // 
            // labelUpgradeFilePush
            // 
            this.labelUpgradeFilePush.Location = new System.Drawing.Point(266, 160);
            this.labelUpgradeFilePush.Size = new System.Drawing.Size(180, 16);
            this.labelUpgradeFilePush.Text = "";
            this.labelUpgradeFilePush.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.Text = "Radio";
            // 
            // labelRadioMfr
            // 
            this.labelRadioMfr.Location = new System.Drawing.Point(42, 8);
            this.labelRadioMfr.Size = new System.Drawing.Size(80, 16);
            this.labelRadioMfr.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(120, 8);
            this.label2.Size = new System.Drawing.Size(46, 16);
            this.label2.Text = "Version";
            // 
            // labelRadioVersion
            // 
            this.labelRadioVersion.Location = new System.Drawing.Point(168, 8);
            this.labelRadioVersion.Size = new System.Drawing.Size(144, 16);
            this.labelRadioVersion.Text = "";
            // 
            // buttonAdvancedRadio
            // 
            this.buttonAdvancedRadio.Location = new System.Drawing.Point(314, 4);
            this.buttonAdvancedRadio.Size = new System.Drawing.Size(66, 22);
            this.buttonAdvancedRadio.Text = "Advanced";
            this.buttonAdvancedRadio.Enabled = false;
            this.buttonAdvancedRadio.Visible = false;
            this.buttonAdvancedRadio.Click += new System.EventHandler(this.buttonAdvancedRadio_Click);
            // 
            // buttonSaveRadioConfig
            // 
            this.buttonSaveRadioConfig.Location = new System.Drawing.Point(382, 4);
            this.buttonSaveRadioConfig.Size = new System.Drawing.Size(62, 22);
            this.buttonSaveRadioConfig.Text = "Save";
            this.buttonSaveRadioConfig.Enabled = false;
            this.buttonSaveRadioConfig.Click += new System.EventHandler(this.buttonSaveRadioConfig_Click);
            // 
            // panelSatel
            // 
            this.panelSatel.Controls.Add(this.labelFixedNameFrequency);
            this.panelSatel.Controls.Add(this.labelFrequency);
            this.panelSatel.Controls.Add(this.labelCentralFreqStatic);
            this.panelSatel.Controls.Add(this.labelCentralFreq);
            this.panelSatel.Controls.Add(this.labelChanSpacingStatic);
            this.panelSatel.Controls.Add(this.comboBoxSatelChannelSpacing);
            this.panelSatel.Controls.Add(this.labelChannelSpacing);
            this.panelSatel.Controls.Add(this.label4);
            this.panelSatel.Controls.Add(this.labelChannel);
            this.panelSatel.Controls.Add(this.trackBarChannel);
            this.panelSatel.Controls.Add(this.label5);
            this.panelSatel.Controls.Add(this.label7);
            this.panelSatel.Controls.Add(this.textBoxPrimaryTx);
            this.panelSatel.Controls.Add(this.label8);
            this.panelSatel.Controls.Add(this.textBoxPrimaryRx);
            this.panelSatel.Controls.Add(this.label6);
            this.panelSatel.Controls.Add(this.label11);
            this.panelSatel.Controls.Add(this.textBoxSecondaryTx);
            this.panelSatel.Controls.Add(this.label12);
            this.panelSatel.Controls.Add(this.textBoxSecondaryRx);
            this.panelSatel.Controls.Add(this.label9);
            this.panelSatel.Controls.Add(this.labelThreshold);
            this.panelSatel.Controls.Add(this.trackBarThreshold);
            this.panelSatel.Controls.Add(this.label10);
            this.panelSatel.Controls.Add(this.labelOutputSatelPower);
            this.panelSatel.Controls.Add(this.trackBarSatelOutputPower);
            this.panelSatel.Location = new System.Drawing.Point(0, 32);
            this.panelSatel.Size = new System.Drawing.Size(449, 156);
            this.panelSatel.Enabled = false;
            this.panelSatel.Visible = false;
            // 
            // panelMicrohard
            // 
            this.panelMicrohard.Controls.Add(this.labelMHOutputPower);
            this.panelMicrohard.Controls.Add(this.labelOutputMicrohardPower);
            this.panelMicrohard.Controls.Add(this.trackBarMicrohardPower);
            this.panelMicrohard.Controls.Add(this.labelRegionStatic);
            this.panelMicrohard.Controls.Add(this.labelRegion);
            this.panelMicrohard.Controls.Add(this.labelRadioRetransmissions);
            this.panelMicrohard.Controls.Add(this.labelRetransmissions);
            this.panelMicrohard.Controls.Add(this.trackBarRetransmissions);
            this.panelMicrohard.Controls.Add(this.labelMHRadioMode);
            this.panelMicrohard.Controls.Add(this.comboBoxMHRadioMode);
            this.panelMicrohard.Controls.Add(this.labelMHRadioChannel);
            this.panelMicrohard.Controls.Add(this.comboBoxMHRadioChannel);
            this.panelMicrohard.Controls.Add(this.labelRadioFECMode);
            this.panelMicrohard.Controls.Add(this.comboBoxFECMode);
            this.panelMicrohard.Controls.Add(this.labelRadioNetworkAddress);
            this.panelMicrohard.Controls.Add(this.textBoxNetworkAddress);
            this.panelMicrohard.Controls.Add(this.labelRadioUnitAddress);
            this.panelMicrohard.Controls.Add(this.textBoxUnitAddress);
            this.panelMicrohard.Controls.Add(this.labelRadioDestinationAddress);
            this.panelMicrohard.Controls.Add(this.textBoxDestinationMicrohardAddress);
            this.panelMicrohard.Controls.Add(this.labelL400Freq);
            this.panelMicrohard.Controls.Add(this.labelL400CurrentFrequency);
            this.panelMicrohard.Controls.Add(this.trackBarL400Frequency);
            this.panelMicrohard.Location = new System.Drawing.Point(0, 32);
            this.panelMicrohard.Size = new System.Drawing.Size(449, 156);
            this.panelMicrohard.Enabled = false;
            this.panelMicrohard.Visible = false;
            // 
            // panelNoRadio
            // 
            this.panelNoRadio.Controls.Add(this.checkBoxAutoSearchForRadio);
            this.panelNoRadio.Controls.Add(this.labelRadioPortBaudRate);
            this.panelNoRadio.Controls.Add(this.comboBoxRadioPortBaudRate);
            this.panelNoRadio.Controls.Add(this.labelBaudBPS);
            this.panelNoRadio.Controls.Add(this.labelRadioPortGGAOutput);
            this.panelNoRadio.Controls.Add(this.comboBoxGGAOutputInterval);
            this.panelNoRadio.Controls.Add(this.labelGGASeconds);
            this.panelNoRadio.Location = new System.Drawing.Point(0, 32);
            this.panelNoRadio.Size = new System.Drawing.Size(449, 156);
            this.panelNoRadio.Enabled = false;
            this.panelNoRadio.Visible = false;
            // 
            // labelFixedNameFrequency
            // 
            this.labelFixedNameFrequency.Location = new System.Drawing.Point(4, 4);
            this.labelFixedNameFrequency.Size = new System.Drawing.Size(70, 16);
            this.labelFixedNameFrequency.Text = "Frequency";
            // 
            // labelFrequency
            // 
            this.labelFrequency.Location = new System.Drawing.Point(76, 4);
            this.labelFrequency.Size = new System.Drawing.Size(70, 16);
            this.labelFrequency.Text = "";
            // 
            // labelCentralFreqStatic
            // 
            this.labelCentralFreqStatic.Location = new System.Drawing.Point(150, 4);
            this.labelCentralFreqStatic.Size = new System.Drawing.Size(50, 16);
            this.labelCentralFreqStatic.Text = "Central";
            this.labelCentralFreqStatic.Visible = false;
            // 
            // labelCentralFreq
            // 
            this.labelCentralFreq.Location = new System.Drawing.Point(202, 4);
            this.labelCentralFreq.Size = new System.Drawing.Size(90, 16);
            this.labelCentralFreq.Text = "";
            this.labelCentralFreq.Visible = false;
            // 
            // labelChanSpacingStatic
            // 
            this.labelChanSpacingStatic.Location = new System.Drawing.Point(296, 4);
            this.labelChanSpacingStatic.Size = new System.Drawing.Size(52, 16);
            this.labelChanSpacingStatic.Text = "Spacing";
            this.labelChanSpacingStatic.Visible = false;
            // 
            // comboBoxSatelChannelSpacing
            // 
            this.comboBoxSatelChannelSpacing.Location = new System.Drawing.Point(350, 2);
            this.comboBoxSatelChannelSpacing.Size = new System.Drawing.Size(90, 21);
            this.comboBoxSatelChannelSpacing.Items.AddRange(new object[] {
                "12.5",
                "20",
                "25"});
            this.comboBoxSatelChannelSpacing.SelectedIndexChanged += new System.EventHandler(this.comboBoxSatelChannelSpacing_SelectedIndexChanged);
            // 
            // labelChannelSpacing
            // 
            this.labelChannelSpacing.Location = new System.Drawing.Point(350, 4);
            this.labelChannelSpacing.Size = new System.Drawing.Size(90, 16);
            this.labelChannelSpacing.Text = "";
            this.labelChannelSpacing.Visible = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 30);
            this.label4.Size = new System.Drawing.Size(70, 16);
            this.label4.Text = "Channel";
            // 
            // labelChannel
            // 
            this.labelChannel.Location = new System.Drawing.Point(76, 30);
            this.labelChannel.Size = new System.Drawing.Size(40, 16);
            this.labelChannel.Text = "";
            // 
            // trackBarChannel
            // 
            this.trackBarChannel.AutoSize = false;
            this.trackBarChannel.Location = new System.Drawing.Point(120, 26);
            this.trackBarChannel.Size = new System.Drawing.Size(320, 24);
            this.trackBarChannel.Minimum = 0;
            this.trackBarChannel.Maximum = 255;
            this.trackBarChannel.TickFrequency = 16;
            this.trackBarChannel.ValueChanged += new System.EventHandler(this.trackBarChannel_ValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 56);
            this.label5.Size = new System.Drawing.Size(70, 16);
            this.label5.Text = "Primary";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(76, 56);
            this.label7.Size = new System.Drawing.Size(22, 16);
            this.label7.Text = "Tx";
            // 
            // textBoxPrimaryTx
            // 
            this.textBoxPrimaryTx.Location = new System.Drawing.Point(100, 54);
            this.textBoxPrimaryTx.Size = new System.Drawing.Size(60, 20);
            this.textBoxPrimaryTx.Validated += new System.EventHandler(this.textBoxSatelAddress_Validated);
            this.textBoxPrimaryTx.GotFocus += new System.EventHandler(this.textBoxPrimaryAddress_GotFocus);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(166, 56);
            this.label8.Size = new System.Drawing.Size(22, 16);
            this.label8.Text = "Rx";
            // 
            // textBoxPrimaryRx
            // 
            this.textBoxPrimaryRx.Location = new System.Drawing.Point(190, 54);
            this.textBoxPrimaryRx.Size = new System.Drawing.Size(60, 20);
            this.textBoxPrimaryRx.Validated += new System.EventHandler(this.textBoxSatelAddress_Validated);
            this.textBoxPrimaryRx.GotFocus += new System.EventHandler(this.textBoxPrimaryAddress_GotFocus);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 82);
            this.label6.Size = new System.Drawing.Size(70, 16);
            this.label6.Text = "Secondary";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(76, 82);
            this.label11.Size = new System.Drawing.Size(22, 16);
            this.label11.Text = "Tx";
            // 
            // textBoxSecondaryTx
            // 
            this.textBoxSecondaryTx.Location = new System.Drawing.Point(100, 80);
            this.textBoxSecondaryTx.Size = new System.Drawing.Size(60, 20);
            this.textBoxSecondaryTx.Validated += new System.EventHandler(this.textBoxSatelAddress_Validated);
            this.textBoxSecondaryTx.GotFocus += new System.EventHandler(this.textBoxSecondaryAddress_GotFocus);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(166, 82);
            this.label12.Size = new System.Drawing.Size(22, 16);
            this.label12.Text = "Rx";
            // 
            // textBoxSecondaryRx
            // 
            this.textBoxSecondaryRx.Location = new System.Drawing.Point(190, 80);
            this.textBoxSecondaryRx.Size = new System.Drawing.Size(60, 20);
            this.textBoxSecondaryRx.Validated += new System.EventHandler(this.textBoxSatelAddress_Validated);
            this.textBoxSecondaryRx.GotFocus += new System.EventHandler(this.textBoxSecondaryAddress_GotFocus);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 108);
            this.label9.Size = new System.Drawing.Size(70, 16);
            this.label9.Text = "Threshold";
            // 
            // labelThreshold
            // 
            this.labelThreshold.Location = new System.Drawing.Point(76, 108);
            this.labelThreshold.Size = new System.Drawing.Size(40, 16);
            this.labelThreshold.Text = "";
            // 
            // trackBarThreshold
            // 
            this.trackBarThreshold.AutoSize = false;
            this.trackBarThreshold.Location = new System.Drawing.Point(120, 104);
            this.trackBarThreshold.Size = new System.Drawing.Size(320, 24);
            this.trackBarThreshold.Minimum = -130;
            this.trackBarThreshold.Maximum = -60;
            this.trackBarThreshold.Value = -130;
            this.trackBarThreshold.ValueChanged += new System.EventHandler(this.trackBarThreshold_ValueChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(4, 134);
            this.label10.Size = new System.Drawing.Size(70, 16);
            this.label10.Text = "Power mW";
            // 
            // labelOutputSatelPower
            // 
            this.labelOutputSatelPower.Location = new System.Drawing.Point(76, 134);
            this.labelOutputSatelPower.Size = new System.Drawing.Size(40, 16);
            this.labelOutputSatelPower.Text = "";
            // 
            // trackBarSatelOutputPower
            // 
            this.trackBarSatelOutputPower.AutoSize = false;
            this.trackBarSatelOutputPower.Location = new System.Drawing.Point(120, 130);
            this.trackBarSatelOutputPower.Size = new System.Drawing.Size(320, 24);
            this.trackBarSatelOutputPower.Minimum = 10;
            this.trackBarSatelOutputPower.Maximum = 1000;
            this.trackBarSatelOutputPower.Value = 10;
            this.trackBarSatelOutputPower.TickFrequency = 100;
            this.trackBarSatelOutputPower.ValueChanged += new System.EventHandler(this.trackBarOutputPower_ValueChanged);
            // 
            // labelMHOutputPower
            // 
            this.labelMHOutputPower.Location = new System.Drawing.Point(4, 4);
            this.labelMHOutputPower.Size = new System.Drawing.Size(70, 16);
            this.labelMHOutputPower.Text = "Power dBm";
            // 
            // labelOutputMicrohardPower
            // 
            this.labelOutputMicrohardPower.Location = new System.Drawing.Point(76, 4);
            this.labelOutputMicrohardPower.Size = new System.Drawing.Size(40, 16);
            this.labelOutputMicrohardPower.Text = "";
            // 
            // trackBarMicrohardPower
            // 
            this.trackBarMicrohardPower.AutoSize = false;
            this.trackBarMicrohardPower.Location = new System.Drawing.Point(120, 0);
            this.trackBarMicrohardPower.Size = new System.Drawing.Size(200, 24);
            this.trackBarMicrohardPower.Minimum = 20;
            this.trackBarMicrohardPower.Maximum = 30;
            this.trackBarMicrohardPower.Value = 20;
            this.trackBarMicrohardPower.ValueChanged += new System.EventHandler(this.trackBarMicrohardPower_ValueChanged);
            // 
            // labelRegionStatic
            // 
            this.labelRegionStatic.Location = new System.Drawing.Point(330, 4);
            this.labelRegionStatic.Size = new System.Drawing.Size(50, 16);
            this.labelRegionStatic.Text = "Region";
            this.labelRegionStatic.Visible = false;
            // 
            // labelRegion
            // 
            this.labelRegion.Location = new System.Drawing.Point(382, 4);
            this.labelRegion.Size = new System.Drawing.Size(60, 16);
            this.labelRegion.Text = "";
            this.labelRegion.Visible = false;
            // 
            // labelRadioRetransmissions
            // 
            this.labelRadioRetransmissions.Location = new System.Drawing.Point(4, 30);
            this.labelRadioRetransmissions.Size = new System.Drawing.Size(70, 16);
            this.labelRadioRetransmissions.Text = "Retransmit";
            // 
            // labelRetransmissions
            // 
            this.labelRetransmissions.Location = new System.Drawing.Point(76, 30);
            this.labelRetransmissions.Size = new System.Drawing.Size(40, 16);
            this.labelRetransmissions.Text = "";
            // 
            // trackBarRetransmissions
            // 
            this.trackBarRetransmissions.AutoSize = false;
            this.trackBarRetransmissions.Location = new System.Drawing.Point(120, 26);
            this.trackBarRetransmissions.Size = new System.Drawing.Size(200, 24);
            this.trackBarRetransmissions.Minimum = 0;
            this.trackBarRetransmissions.Maximum = 255;
            this.trackBarRetransmissions.TickFrequency = 16;
            this.trackBarRetransmissions.ValueChanged += new System.EventHandler(this.trackBarRetransmissions_ValueChanged);
            // 
            // labelMHRadioMode
            // 
            this.labelMHRadioMode.Location = new System.Drawing.Point(4, 30);
            this.labelMHRadioMode.Size = new System.Drawing.Size(70, 16);
            this.labelMHRadioMode.Text = "Mode";
            this.labelMHRadioMode.Visible = false;
            // 
            // comboBoxMHRadioMode
            // 
            this.comboBoxMHRadioMode.Location = new System.Drawing.Point(76, 28);
            this.comboBoxMHRadioMode.Size = new System.Drawing.Size(100, 21);
            this.comboBoxMHRadioMode.Visible = false;
            this.comboBoxMHRadioMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMHRadioMode_SelectedIndexChanged);
            // 
            // labelMHRadioChannel
            // 
            this.labelMHRadioChannel.Location = new System.Drawing.Point(190, 30);
            this.labelMHRadioChannel.Size = new System.Drawing.Size(56, 16);
            this.labelMHRadioChannel.Text = "Channel";
            this.labelMHRadioChannel.Visible = false;
            // 
            // comboBoxMHRadioChannel
            // 
            this.comboBoxMHRadioChannel.Location = new System.Drawing.Point(250, 28);
            this.comboBoxMHRadioChannel.Size = new System.Drawing.Size(60, 21);
            this.comboBoxMHRadioChannel.Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "10"});
            this.comboBoxMHRadioChannel.Visible = false;
            this.comboBoxMHRadioChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxMHRadioChannel_SelectedIndexChanged);
            // 
            // labelRadioFECMode
            // 
            this.labelRadioFECMode.Location = new System.Drawing.Point(4, 56);
            this.labelRadioFECMode.Size = new System.Drawing.Size(70, 16);
            this.labelRadioFECMode.Text = "FEC mode";
            // 
            // comboBoxFECMode
            // 
            this.comboBoxFECMode.Location = new System.Drawing.Point(76, 54);
            this.comboBoxFECMode.Size = new System.Drawing.Size(100, 21);
            this.comboBoxFECMode.Items.AddRange(new object[] {
                "0",
                "1",
                "4",
                "5"});
            this.comboBoxFECMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxFECMode_SelectedIndexChanged);
            // 
            // labelRadioNetworkAddress
            // 
            this.labelRadioNetworkAddress.Location = new System.Drawing.Point(190, 56);
            this.labelRadioNetworkAddress.Size = new System.Drawing.Size(56, 16);
            this.labelRadioNetworkAddress.Text = "Network";
            // 
            // textBoxNetworkAddress
            // 
            this.textBoxNetworkAddress.Location = new System.Drawing.Point(250, 54);
            this.textBoxNetworkAddress.Size = new System.Drawing.Size(60, 20);
            this.textBoxNetworkAddress.GotFocus += new System.EventHandler(this.textBoxNetworkAddress_GotFocus);
            // 
            // labelRadioUnitAddress
            // 
            this.labelRadioUnitAddress.Location = new System.Drawing.Point(4, 82);
            this.labelRadioUnitAddress.Size = new System.Drawing.Size(70, 16);
            this.labelRadioUnitAddress.Text = "Unit";
            // 
            // textBoxUnitAddress
            // 
            this.textBoxUnitAddress.Location = new System.Drawing.Point(76, 80);
            this.textBoxUnitAddress.Size = new System.Drawing.Size(60, 20);
            this.textBoxUnitAddress.Validated += new System.EventHandler(this.textBoxUnitAddress_Validated);
            this.textBoxUnitAddress.GotFocus += new System.EventHandler(this.textBoxUnitAddress_GotFocus);
            // 
            // labelRadioDestinationAddress
            // 
            this.labelRadioDestinationAddress.Location = new System.Drawing.Point(190, 82);
            this.labelRadioDestinationAddress.Size = new System.Drawing.Size(56, 16);
            this.labelRadioDestinationAddress.Text = "Dest";
            // 
            // textBoxDestinationMicrohardAddress
            // 
            this.textBoxDestinationMicrohardAddress.Location = new System.Drawing.Point(250, 80);
            this.textBoxDestinationMicrohardAddress.Size = new System.Drawing.Size(60, 20);
            this.textBoxDestinationMicrohardAddress.Validated += new System.EventHandler(this.textBoxDestinationMicrohardAddress_Validated);
            // 
            // labelL400Freq
            // 
            this.labelL400Freq.Location = new System.Drawing.Point(4, 108);
            this.labelL400Freq.Size = new System.Drawing.Size(70, 16);
            this.labelL400Freq.Text = "Frequency";
            this.labelL400Freq.Visible = false;
            // 
            // labelL400CurrentFrequency
            // 
            this.labelL400CurrentFrequency.Location = new System.Drawing.Point(76, 108);
            this.labelL400CurrentFrequency.Size = new System.Drawing.Size(100, 16);
            this.labelL400CurrentFrequency.Text = "";
            this.labelL400CurrentFrequency.Visible = false;
            // 
            // trackBarL400Frequency
            // 
            this.trackBarL400Frequency.AutoSize = false;
            this.trackBarL400Frequency.Location = new System.Drawing.Point(180, 104);
            this.trackBarL400Frequency.Size = new System.Drawing.Size(260, 24);
            this.trackBarL400Frequency.Minimum = 40000000;
            this.trackBarL400Frequency.Maximum = 48000000;
            this.trackBarL400Frequency.Value = 40000000;
            this.trackBarL400Frequency.TickFrequency = 100000;
            this.trackBarL400Frequency.SmallChange = 2500;
            this.trackBarL400Frequency.LargeChange = 100000;
            this.trackBarL400Frequency.Visible = false;
            this.trackBarL400Frequency.ValueChanged += new System.EventHandler(this.trackBarL400Frequency_ValueChanged);
            // 
            // checkBoxAutoSearchForRadio
            // 
            this.checkBoxAutoSearchForRadio.Location = new System.Drawing.Point(4, 4);
            this.checkBoxAutoSearchForRadio.Size = new System.Drawing.Size(240, 20);
            this.checkBoxAutoSearchForRadio.Text = "Search for a radio at startup";
            this.checkBoxAutoSearchForRadio.CheckStateChanged += new System.EventHandler(this.checkBoxAutoSearchForRadio_CheckStateChanged);
            // 
            // labelRadioPortBaudRate
            // 
            this.labelRadioPortBaudRate.Location = new System.Drawing.Point(4, 32);
            this.labelRadioPortBaudRate.Size = new System.Drawing.Size(70, 16);
            this.labelRadioPortBaudRate.Text = "Baud rate";
            // 
            // comboBoxRadioPortBaudRate
            // 
            this.comboBoxRadioPortBaudRate.Location = new System.Drawing.Point(76, 30);
            this.comboBoxRadioPortBaudRate.Size = new System.Drawing.Size(90, 21);
            this.comboBoxRadioPortBaudRate.Items.AddRange(new object[] {
                "4800",
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"});
            this.comboBoxRadioPortBaudRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxRadioPortBaudRate_SelectedIndexChanged);
            // 
            // labelBaudBPS
            // 
            this.labelBaudBPS.Location = new System.Drawing.Point(170, 32);
            this.labelBaudBPS.Size = new System.Drawing.Size(40, 16);
            this.labelBaudBPS.Text = "bps";
            // 
            // labelRadioPortGGAOutput
            // 
            this.labelRadioPortGGAOutput.Location = new System.Drawing.Point(4, 58);
            this.labelRadioPortGGAOutput.Size = new System.Drawing.Size(70, 16);
            this.labelRadioPortGGAOutput.Text = "GGA output";
            // 
            // comboBoxGGAOutputInterval
            // 
            this.comboBoxGGAOutputInterval.Location = new System.Drawing.Point(76, 56);
            this.comboBoxGGAOutputInterval.Size = new System.Drawing.Size(90, 21);
            this.comboBoxGGAOutputInterval.Items.AddRange(new object[] {
                "Off",
                "1",
                "2",
                "5",
                "10",
                "15",
                "30",
                "60"});
            this.comboBoxGGAOutputInterval.SelectedIndexChanged += new System.EventHandler(this.comboBoxGGAOutputInterval_SelectedIndexChanged);
            // 
            // labelGGASeconds
            // 
            this.labelGGASeconds.Location = new System.Drawing.Point(170, 58);
            this.labelGGASeconds.Size = new System.Drawing.Size(60, 16);
            this.labelGGASeconds.Text = "seconds";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(4, 6);
            this.label18.Size = new System.Drawing.Size(34, 16);
            this.label18.Text = "App";
            // 
            // labelJAPPs
            // 
            this.labelJAPPs.Location = new System.Drawing.Point(40, 6);
            this.labelJAPPs.Size = new System.Drawing.Size(80, 16);
            this.labelJAPPs.Text = "";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(124, 6);
            this.label19.Size = new System.Drawing.Size(20, 16);
            this.label19.Text = "JI";
            // 
            // labelJI
            // 
            this.labelJI.Location = new System.Drawing.Point(146, 6);
            this.labelJI.Size = new System.Drawing.Size(70, 16);
            this.labelJI.Text = "";
            // 
            // checkBoxListEnable
            // 
            this.checkBoxListEnable.Location = new System.Drawing.Point(222, 2);
            this.checkBoxListEnable.Size = new System.Drawing.Size(92, 20);
            this.checkBoxListEnable.Text = "List active";
            this.checkBoxListEnable.Enabled = false;
            this.checkBoxListEnable.Click += new System.EventHandler(this.checkBoxListEnable_Click);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(318, 6);
            this.label20.Size = new System.Drawing.Size(46, 16);
            this.label20.Text = "Format";
            // 
            // comboBoxCoordinateFormat
            // 
            this.comboBoxCoordinateFormat.Location = new System.Drawing.Point(366, 2);
            this.comboBoxCoordinateFormat.Size = new System.Drawing.Size(78, 21);
            this.comboBoxCoordinateFormat.Items.AddRange(new object[] {
                "DDD",
                "DMM",
                "DMS"});
            this.comboBoxCoordinateFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxCoordinateFormat_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(4, 32);
            this.label22.Size = new System.Drawing.Size(30, 16);
            this.label22.Text = "Lat";
            // 
            // textBoxLatitude
            // 
            this.textBoxLatitude.Location = new System.Drawing.Point(36, 30);
            this.textBoxLatitude.Size = new System.Drawing.Size(100, 20);
            // 
            // labelLatDDD
            // 
            this.labelLatDDD.Location = new System.Drawing.Point(138, 32);
            this.labelLatDDD.Size = new System.Drawing.Size(12, 16);
            this.labelLatDDD.Text = "°";
            // 
            // textBoxLatitudeDMM_Degrees
            // 
            this.textBoxLatitudeDMM_Degrees.Location = new System.Drawing.Point(36, 30);
            this.textBoxLatitudeDMM_Degrees.Size = new System.Drawing.Size(36, 20);
            this.textBoxLatitudeDMM_Degrees.Visible = false;
            // 
            // labelLatDMMdeg
            // 
            this.labelLatDMMdeg.Location = new System.Drawing.Point(73, 32);
            this.labelLatDMMdeg.Size = new System.Drawing.Size(12, 16);
            this.labelLatDMMdeg.Text = "°";
            this.labelLatDMMdeg.Visible = false;
            // 
            // textBoxLatitudeDMM_Minutes
            // 
            this.textBoxLatitudeDMM_Minutes.Location = new System.Drawing.Point(86, 30);
            this.textBoxLatitudeDMM_Minutes.Size = new System.Drawing.Size(64, 20);
            this.textBoxLatitudeDMM_Minutes.Visible = false;
            // 
            // labelLatDMM_Minutes
            // 
            this.labelLatDMM_Minutes.Location = new System.Drawing.Point(151, 32);
            this.labelLatDMM_Minutes.Size = new System.Drawing.Size(12, 16);
            this.labelLatDMM_Minutes.Text = "'";
            this.labelLatDMM_Minutes.Visible = false;
            // 
            // textBoxLatitudeDMS_Minutes
            // 
            this.textBoxLatitudeDMS_Minutes.Location = new System.Drawing.Point(86, 30);
            this.textBoxLatitudeDMS_Minutes.Size = new System.Drawing.Size(26, 20);
            this.textBoxLatitudeDMS_Minutes.Visible = false;
            // 
            // labelLatDMS_Minutes
            // 
            this.labelLatDMS_Minutes.Location = new System.Drawing.Point(113, 32);
            this.labelLatDMS_Minutes.Size = new System.Drawing.Size(10, 16);
            this.labelLatDMS_Minutes.Text = "'";
            this.labelLatDMS_Minutes.Visible = false;
            // 
            // textBoxLatitudeDMS_Seconds
            // 
            this.textBoxLatitudeDMS_Seconds.Location = new System.Drawing.Point(124, 30);
            this.textBoxLatitudeDMS_Seconds.Size = new System.Drawing.Size(50, 20);
            this.textBoxLatitudeDMS_Seconds.Visible = false;
            // 
            // labelLatDMS_Seconds
            // 
            this.labelLatDMS_Seconds.Location = new System.Drawing.Point(175, 32);
            this.labelLatDMS_Seconds.Size = new System.Drawing.Size(12, 16);
            this.labelLatDMS_Seconds.Text = "\"";
            this.labelLatDMS_Seconds.Visible = false;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(196, 32);
            this.label23.Size = new System.Drawing.Size(30, 16);
            this.label23.Text = "Lon";
            // 
            // textBoxLongitude
            // 
            this.textBoxLongitude.Location = new System.Drawing.Point(228, 30);
            this.textBoxLongitude.Size = new System.Drawing.Size(100, 20);
            // 
            // labelLonDDD
            // 
            this.labelLonDDD.Location = new System.Drawing.Point(330, 32);
            this.labelLonDDD.Size = new System.Drawing.Size(12, 16);
            this.labelLonDDD.Text = "°";
            // 
            // textBoxLongitudeDMM_Degrees
            // 
            this.textBoxLongitudeDMM_Degrees.Location = new System.Drawing.Point(228, 30);
            this.textBoxLongitudeDMM_Degrees.Size = new System.Drawing.Size(36, 20);
            this.textBoxLongitudeDMM_Degrees.Visible = false;
            // 
            // labelLonDMMdeg
            // 
            this.labelLonDMMdeg.Location = new System.Drawing.Point(265, 32);
            this.labelLonDMMdeg.Size = new System.Drawing.Size(12, 16);
            this.labelLonDMMdeg.Text = "°";
            this.labelLonDMMdeg.Visible = false;
            // 
            // textBoxLongitudeDMM_Minutes
            // 
            this.textBoxLongitudeDMM_Minutes.Location = new System.Drawing.Point(278, 30);
            this.textBoxLongitudeDMM_Minutes.Size = new System.Drawing.Size(64, 20);
            this.textBoxLongitudeDMM_Minutes.Visible = false;
            // 
            // labelLonDMM_Minutes
            // 
            this.labelLonDMM_Minutes.Location = new System.Drawing.Point(343, 32);
            this.labelLonDMM_Minutes.Size = new System.Drawing.Size(12, 16);
            this.labelLonDMM_Minutes.Text = "'";
            this.labelLonDMM_Minutes.Visible = false;
            // 
            // textBoxLongitudeDMS_Minutes
            // 
            this.textBoxLongitudeDMS_Minutes.Location = new System.Drawing.Point(278, 30);
            this.textBoxLongitudeDMS_Minutes.Size = new System.Drawing.Size(26, 20);
            this.textBoxLongitudeDMS_Minutes.Visible = false;
            // 
            // labelLonDMS_Minutes
            // 
            this.labelLonDMS_Minutes.Location = new System.Drawing.Point(305, 32);
            this.labelLonDMS_Minutes.Size = new System.Drawing.Size(10, 16);
            this.labelLonDMS_Minutes.Text = "'";
            this.labelLonDMS_Minutes.Visible = false;
            // 
            // textBoxLongitudeDMS_Seconds
            // 
            this.textBoxLongitudeDMS_Seconds.Location = new System.Drawing.Point(316, 30);
            this.textBoxLongitudeDMS_Seconds.Size = new System.Drawing.Size(50, 20);
            this.textBoxLongitudeDMS_Seconds.Visible = false;
            // 
            // labelLonDMS_Seconds
            // 
            this.labelLonDMS_Seconds.Location = new System.Drawing.Point(367, 32);
            this.labelLonDMS_Seconds.Size = new System.Drawing.Size(12, 16);
            this.labelLonDMS_Seconds.Text = "\"";
            this.labelLonDMS_Seconds.Visible = false;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(4, 58);
            this.label24.Size = new System.Drawing.Size(44, 16);
            this.label24.Text = "Height";
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Location = new System.Drawing.Point(50, 56);
            this.textBoxHeight.Size = new System.Drawing.Size(70, 20);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(122, 58);
            this.label25.Size = new System.Drawing.Size(16, 16);
            this.label25.Text = "m";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(150, 54);
            this.buttonAdd.Size = new System.Drawing.Size(70, 22);
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonSaveCoords
            // 
            this.buttonSaveCoords.Location = new System.Drawing.Point(226, 54);
            this.buttonSaveCoords.Size = new System.Drawing.Size(70, 22);
            this.buttonSaveCoords.Text = "Save";
            this.buttonSaveCoords.Click += new System.EventHandler(this.buttonSaveCoords_Click);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(302, 58);
            this.label21.Size = new System.Drawing.Size(144, 16);
            this.label21.Text = "Right-click to delete";
            // 
            // labelReadingCoordinateList
            // 
            this.labelReadingCoordinateList.Location = new System.Drawing.Point(100, 120);
            this.labelReadingCoordinateList.Size = new System.Drawing.Size(250, 16);
            this.labelReadingCoordinateList.Text = "";
            this.labelReadingCoordinateList.Visible = false;
            // 
            // listBoxCoordinates
            // 
            this.listBoxCoordinates.Location = new System.Drawing.Point(4, 80);
            this.listBoxCoordinates.Size = new System.Drawing.Size(440, 104);
            this.listBoxCoordinates.ContextMenu = this.contextMenuCoordinateList;
            this.listBoxCoordinates.Font = new System.Drawing.Font("Courier New", 8F);
            // 
            // tabPageLCD
            // 
            this.tabPageLCD.Controls.Add(this.pictureBox1);
            this.tabPageLCD.Controls.Add(this.pictureBoxUp);
            this.tabPageLCD.Controls.Add(this.pictureBoxEnter);
            this.tabPageLCD.Controls.Add(this.pictureBoxDown);
            this.tabPageLCD.Controls.Add(this.pictureBoxOverlay);
            this.tabPageLCD.Controls.Add(this.pictureBoxGreenLED);
            this.tabPageLCD.Controls.Add(this.pictureBoxYellowLED);
            this.tabPageLCD.Controls.Add(this.pictureBoxRedLED);
            this.tabPageLCD.Controls.Add(this.labelDownloadHexFile);
            this.tabPageLCD.Controls.Add(this.progressBarDownload);
            this.tabPageLCD.Controls.Add(this.labelDownloadTextProgress);
            this.tabPageLCD.Controls.Add(this.labelEstimatedTimeToCompletion);
            this.tabPageLCD.Controls.Add(this.progressBarUpgrade);
            this.tabPageLCD.Controls.Add(this.labelUpgradeFilePush);
            this.tabPageLCD.Text = "LCD";
            // 
            // tabPageRadio
            // 
            this.tabPageRadio.Controls.Add(this.label1);
            this.tabPageRadio.Controls.Add(this.labelRadioMfr);
            this.tabPageRadio.Controls.Add(this.label2);
            this.tabPageRadio.Controls.Add(this.labelRadioVersion);
            this.tabPageRadio.Controls.Add(this.buttonAdvancedRadio);
            this.tabPageRadio.Controls.Add(this.buttonSaveRadioConfig);
            this.tabPageRadio.Controls.Add(this.panelSatel);
            this.tabPageRadio.Controls.Add(this.panelMicrohard);
            this.tabPageRadio.Controls.Add(this.panelNoRadio);
            this.tabPageRadio.Text = "Radio";
            // 
            // tabPageBaseStation
            // 
            this.tabPageBaseStation.Controls.Add(this.label18);
            this.tabPageBaseStation.Controls.Add(this.labelJAPPs);
            this.tabPageBaseStation.Controls.Add(this.label19);
            this.tabPageBaseStation.Controls.Add(this.labelJI);
            this.tabPageBaseStation.Controls.Add(this.checkBoxListEnable);
            this.tabPageBaseStation.Controls.Add(this.label20);
            this.tabPageBaseStation.Controls.Add(this.comboBoxCoordinateFormat);
            this.tabPageBaseStation.Controls.Add(this.label22);
            this.tabPageBaseStation.Controls.Add(this.textBoxLatitude);
            this.tabPageBaseStation.Controls.Add(this.labelLatDDD);
            this.tabPageBaseStation.Controls.Add(this.textBoxLatitudeDMM_Degrees);
            this.tabPageBaseStation.Controls.Add(this.labelLatDMMdeg);
            this.tabPageBaseStation.Controls.Add(this.textBoxLatitudeDMM_Minutes);
            this.tabPageBaseStation.Controls.Add(this.labelLatDMM_Minutes);
            this.tabPageBaseStation.Controls.Add(this.textBoxLatitudeDMS_Minutes);
            this.tabPageBaseStation.Controls.Add(this.labelLatDMS_Minutes);
            this.tabPageBaseStation.Controls.Add(this.textBoxLatitudeDMS_Seconds);
            this.tabPageBaseStation.Controls.Add(this.labelLatDMS_Seconds);
            this.tabPageBaseStation.Controls.Add(this.label23);
            this.tabPageBaseStation.Controls.Add(this.textBoxLongitude);
            this.tabPageBaseStation.Controls.Add(this.labelLonDDD);
            this.tabPageBaseStation.Controls.Add(this.textBoxLongitudeDMM_Degrees);
            this.tabPageBaseStation.Controls.Add(this.labelLonDMMdeg);
            this.tabPageBaseStation.Controls.Add(this.textBoxLongitudeDMM_Minutes);
            this.tabPageBaseStation.Controls.Add(this.labelLonDMM_Minutes);
            this.tabPageBaseStation.Controls.Add(this.textBoxLongitudeDMS_Minutes);
            this.tabPageBaseStation.Controls.Add(this.labelLonDMS_Minutes);
            this.tabPageBaseStation.Controls.Add(this.textBoxLongitudeDMS_Seconds);
            this.tabPageBaseStation.Controls.Add(this.labelLonDMS_Seconds);
            this.tabPageBaseStation.Controls.Add(this.label24);
            this.tabPageBaseStation.Controls.Add(this.textBoxHeight);
            this.tabPageBaseStation.Controls.Add(this.label25);
            this.tabPageBaseStation.Controls.Add(this.buttonAdd);
            this.tabPageBaseStation.Controls.Add(this.buttonSaveCoords);
            this.tabPageBaseStation.Controls.Add(this.label21);
            this.tabPageBaseStation.Controls.Add(this.labelReadingCoordinateList);
            this.tabPageBaseStation.Controls.Add(this.listBoxCoordinates);
            this.tabPageBaseStation.Text = "Base Station";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageLCD);
            this.tabControl1.Controls.Add(this.tabPageRadio);
            this.tabControl1.Controls.Add(this.tabPageBaseStation);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Size = new System.Drawing.Size(457, 214);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // statusBar1
            // 
            // 
            // AdvancedRadioControl
            // 
            this.AdvancedRadioControl.Location = new System.Drawing.Point(0, 214);
            this.AdvancedRadioControl.Size = new System.Drawing.Size(455, 400);
            this.AdvancedRadioControl.Visible = false;
            this.AdvancedRadioControl.EnabledChanged += new System.EventHandler(this.AdvancedRadioControl_EnabledChanged);
            this.AdvancedRadioControl.OnUserRequest += new RemoteControl.RadioControl.AdvancedRadioControl.UserRequest(this.AdvancedRadioControl_OnUserRequest);
            this.AdvancedRadioControl.OnUserStringRequest += new RemoteControl.RadioControl.AdvancedRadioControl.UserStringRequest(this.AdvancedRadioControl_OnUserStringRequest);
            // 
            // RemoteControlMainForm
            // 
            this.ClientSize = new System.Drawing.Size(457, 236);
            this.Controls.Add(this.AdvancedRadioControl);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusBar1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Text = "RemoteControl";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.RemoteControlMainForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RemoteControlMainForm_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLCD.ResumeLayout(false);
            this.tabPageRadio.ResumeLayout(false);
            this.tabPageBaseStation.ResumeLayout(false);
            this.panelSatel.ResumeLayout(false);
            this.panelMicrohard.ResumeLayout(false);
            this.panelNoRadio.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
