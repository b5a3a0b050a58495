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
        private System.Windows.Forms.Label label1MHOutputPower;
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
