/*
 * Opens four registry keys at construction and exposes their values as properties, each falling
 * back to a default when its key could not be opened. Three of them are system keys, used
 * read-only for OS details and installed framework versions. The fourth is the application's own
 * key, which holds startup and tab-click counters and two flags. SystemInformation, DotNetVersions
 * and RemoteControlSpecifics each return form fragments that begin with '&', so they can be
 * appended straight onto an existing POST body.
 */
using System;
using Microsoft.Win32;


namespace RemoteControl
{
	class RemoteControlRegistryHandler
	{
		private RegistryKey _myRegHKLMCurrentVer;
		private RegistryKey _myRegHKLMdotnetcompact;
		private RegistryKey _myRegHKLMdotnet;
		private RegistryKey _myRegRemoteControl;

		public RemoteControlRegistryHandler()
		{
			// CreateSubKey opens the key or creates it. If it fails, the field stays null and
			// every property that reads it returns its default.
			try
			{

				_myRegHKLMCurrentVer = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
			}
			catch (Exception )
			{
				_myRegHKLMCurrentVer = null;
			}

			try
			{
				_myRegHKLMdotnetcompact = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\.NetCompactFramework");
			}
			catch (Exception )
			{
				_myRegHKLMdotnetcompact = null;
			}

			try
			{
				_myRegHKLMdotnet = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\.NETFramework");
			}
			catch (Exception )
			{
				_myRegHKLMdotnet = null;
			}

			// Only the application key falls back to the current-user hive; the system keys simply
			// stay null if the machine hive can't be opened.
			try
			{
				_myRegRemoteControl = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DorviVo\\RemoteControl");
			}
			catch (Exception )
			{
				try
				{
					_myRegRemoteControl = Registry.CurrentUser.CreateSubKey("SOFTWARE\\DorviVo\\RemoteControl");
				}
				catch (Exception)
				{
					_myRegRemoteControl = null;
				}
			}
		}
		
		public string SystemInformation
		{
			get
			{
				// Values are concatenated exactly as read, with empty text where a key or value is
				// missing, e.g. "&RegisteredOrganization=&RegisteredOwner=…".
				return "&RegisteredOrganization=" + RegisteredOrganization +
					"&RegisteredOwner=" + RegisteredOwner + 
					"&ProductName=" + ProductName + 
					"&CSDVersion=" + CSDVersion;
			}
		}

		public string RegisteredOrganization
		{
			get
			{
				string s = "";
				if (_myRegHKLMCurrentVer != null)
				{
					// The "" default covers a missing value; the cast expects the stored value to
					// be a string. The three getters below follow the same pattern.
					s = (string) _myRegHKLMCurrentVer.GetValue ("RegisteredOrganization", "");
				}
				return s;
			}
		}

		public string RegisteredOwner
		{
			get
			{
				string s = "";
				if (_myRegHKLMCurrentVer != null)
				{
					s = (string) _myRegHKLMCurrentVer.GetValue ("RegisteredOwner", "");
				}
				return s;
			}
		}

		public string ProductName
		{
			get
			{
				string s = "";
				if (_myRegHKLMCurrentVer != null)
				{
					s = (string) _myRegHKLMCurrentVer.GetValue ("ProductName", "");
				}
				return s;
			}
		}

		public string CSDVersion
		{
			get
			{
				string s = "";
				if (_myRegHKLMCurrentVer != null)
				{
					s = (string) _myRegHKLMCurrentVer.GetValue ("CSDVersion", "");
				}
				return s;
			}
		}

		//HKLM/SOFTWARE/MICROSOFT/.NetCompactFramework or /.NetFramework
		public string DotNetVersions
		{
			get
			{
				return "&InstalledDotNetVersions=" + InstalledDotNetVersions +
					"&InstalledCompactDotNetVersions=" + InstalledCompactDotNetVersions;
			}
		}

		public string InstalledDotNetVersions
		{
			get
			{
				// Get all installed subkeys
				string s = "";
				if (_myRegHKLMdotnet != null)
				{
					// Every subkey name is followed by a comma, the last one included: subkeys x
					// and y give "x,y,". A missing key or one with no subkeys gives "".
					string [] subKeyNames = _myRegHKLMdotnet.GetSubKeyNames();
	            
					foreach(string subKey in subKeyNames)
					{
						s += subKey + ",";
					}
				}
				return s;
			}
		}
	
		public string InstalledCompactDotNetVersions
		{
			get
			{
				// Get all installed subkeys
				string s = "";
				if (_myRegHKLMdotnetcompact != null)
				{
					// Same format as InstalledDotNetVersions, taken from the compact-framework
					// key.
					string [] subKeyNames = _myRegHKLMdotnetcompact.GetSubKeyNames();
            
					foreach(string subKey in subKeyNames)
					{
						s += subKey + ",";
					}
				}
				return s;
			}
		}

		public string RemoteControlSpecifics
		{
			get
			{
				// String concatenation renders the integers in decimal and the bool as True or
				// False.
				return "&Startups=" + Startups +
							"&TabClickLCD=" + TabClickLCD +
							"&TabClickRadio=" + TabClickRadio +
							"&TabClickRadioExpert=" + TabClickRadioExpert +
							"&TabClickBase=" + TabClickBase +
							"&AdvancedRadioControl=" + AdvancedRadioControl;
			}
		}

		public int Startups
		{
			get
			{
				int iStart = 0;
				if (_myRegRemoteControl != null)
				{
					// A missing value yields 0, and so does a missing key. The setter does nothing
					// when the key is null.
					iStart = (int) _myRegRemoteControl.GetValue ("Startups", 0);
				}
				return iStart;
			}
			set 
			{
				if (_myRegRemoteControl != null)
				{
					// Stored as a DWORD, so the value reads back as an int and the getter's cast
					// holds. The four tab-click counters below use the same scheme, each under its
					// own value name.
					_myRegRemoteControl.SetValue ("Startups", value, RegistryValueKind.DWord);
				}
			}
		}

		public int TabClickLCD
		{
			get
			{
				int iStart = 0;
				if (_myRegRemoteControl != null)
				{
					iStart = (int) _myRegRemoteControl.GetValue ("TabClickLCD", 0);
				}
				return iStart;
			}
			set 
			{
				if (_myRegRemoteControl != null)
				{
					_myRegRemoteControl.SetValue ("TabClickLCD", value, RegistryValueKind.DWord);
				}
			}
		}
		public int TabClickRadio
		{
			get
			{
				int iStart = 0;
				if (_myRegRemoteControl != null)
				{
					iStart = (int) _myRegRemoteControl.GetValue ("TabClickRadio", 0);
				}
				return iStart;
			}
			set 
			{
				if (_myRegRemoteControl != null)
				{
					_myRegRemoteControl.SetValue ("TabClickRadio", value, RegistryValueKind.DWord);
				}
			}
		}

		public int TabClickRadioExpert
		{
			get
			{
				int iStart = 0;
				if (_myRegRemoteControl != null)
				{
					iStart = (int) _myRegRemoteControl.GetValue ("TabClickRadioExpert", 0);
				}
				return iStart;
			}
			set 
			{
				if (_myRegRemoteControl != null)
				{
					_myRegRemoteControl.SetValue ("TabClickRadioExpert", value, RegistryValueKind.DWord);
				}
			}
		}

		public int TabClickBase
		{
			get
			{
				int iStart = 0;
				if (_myRegRemoteControl != null)
				{
					iStart = (int) _myRegRemoteControl.GetValue ("TabClickBase", 0);
				}
				return iStart;
			}
			set 
			{
				if (_myRegRemoteControl != null)
				{
					_myRegRemoteControl.SetValue ("TabClickBase", value, RegistryValueKind.DWord);
				}
			}
		}

		public bool AdvancedRadioControl
		{
			get
			{
				bool bAdvanced = true;
				if (_myRegRemoteControl != null)
				{
					// Defaults to true when the key or value is absent. Otherwise only a stored 1
					// counts as true, so 0 or 2 read as false.
					bAdvanced = (int) _myRegRemoteControl.GetValue ("AdvancedRadioControl", 1) == 1;
				}
				return bAdvanced;
			}
		}

		public bool StatusInfoSentOnce
		{
			get
			{
				bool bStatus = false;
				if (_myRegRemoteControl != null)
				{
					// Reads the value named "Status". Only 1 means the information was sent; a
					// missing key or value reads as false.
					bStatus = (int) _myRegRemoteControl.GetValue ("Status", 0) == 1;
				}
				return bStatus;
			}
			set 
			{
				if (_myRegRemoteControl != null)
				{
					_myRegRemoteControl.SetValue ("Status", value, RegistryValueKind.DWord);
				}
			}
		}
	}
}
