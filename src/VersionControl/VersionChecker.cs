/*
 * Checks a remote XML release list for newer builds of an application and offers the download when
 * one is found. The file is fetched by a separate updater process, into a user-chosen file that is
 * then launched, or into memory for a hex image. The constructor loads the list and records
 * whether the network was reachable. bXmlVersionUpdate then compares versions and may start a
 * worker thread running DownloadFile, which reports through the public fields
 * iPercentDownloadComplete and m_HexFileStream. PostError and PostFeedback send form-encoded
 * reports to the same server, stamped with the version passed to the last bXmlVersionUpdate call.
 */
using System;
using System.Xml;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Text;

namespace VersionControl
{
	class VersionChecker
	{
		private static string m_CurrentVersion = "";
		public string sNewHexFile = "";
		public string sNewVersionHEXFileSize = "";
		public string sNewVersionHEXFileCRC = "";
		public bool bExitForNewVersion;
		private string m_DownloadFileName = "";
		private XmlDocument document;
		private bool bInternetConnection;
		public int iPercentDownloadComplete;
		private bool m_bDownloadHexFile;
		private BinaryReader reader;
		private long m_lNewFileSize;
		public MemoryStream m_HexFileStream;

		public VersionChecker()
		{
			try
			{
				// If the list can't be fetched, document stays an empty XmlDocument, so
				// bXmlVersionUpdate finds no entries and returns false. A leftover updater
				// executable is deleted then, since no update can start.
				document = new XmlDocument();
				document.Load("http://updates.example/dorvivo/releases.xml");
				bInternetConnection = true;
			}
			catch (WebException)
			{
				File.Delete("DorviVoUpdater.exe");
				bInternetConnection = false;
			}  
		}

		/// <summary>
		/// Returns true only when an update has been handed off: either the updater process was
		/// launched or the in-memory hex download was started. Every other path returns false,
		/// including one that starts downloading an executable to a saved file. Each element named
		/// sCurrentAppName in the list is examined in turn.
		/// </summary>
		public bool bXmlVersionUpdate(string sCurrentAppName, string sCurrentVersion, bool bRunningApp, bool bDownloadHexFile)
		{
			// These locals live outside the element loop, so an element that lacks a tag reuses
			// the value read from the previous element.
			string sFilename = "";
			string sVersion = "";
			string sSize = "";
			string sSizeString = "";
			string sNewHexFileSizeString = "";
			string sFilepath = "";
			long lSize = 0;

			m_bDownloadHexFile = bDownloadHexFile;

			m_CurrentVersion = sCurrentVersion;

			XmlNodeList  nodeList = document.GetElementsByTagName(sCurrentAppName);

			for (int i = 0; i < nodeList.Count; i++)
			{
				XmlNodeList childNodes = nodeList[i].ChildNodes;

				bool bNewVersion = false;
				for (int j = 0; j < childNodes.Count; j++)
				{
					if (childNodes[j].Name == "Version")
					{
						sVersion = childNodes[j].InnerText;
						string[] sVersionsplit = sCurrentVersion.Split(".".ToCharArray());
						string[] sNewVersionsplit = sVersion.Split(".".ToCharArray());
						// Components are compared left to right as integers. For current 1.2.3
						// against listed 1.3.0, 2<3 sets the flag and then 3>0 breaks with it
						// still set, so the update is offered. For 1.3.0 against 1.2.9, the loop
						// breaks at 3>2 with the flag unset. Different component counts never
						// count as newer, and a non-numeric component clears the flag.
						if (sVersionsplit.Length == sNewVersionsplit.Length)
						{
							for (int k = 0; k < sVersionsplit.Length; k++)
							{
								try
								{
									if (Int32.Parse(sVersionsplit[k]) < Int32.Parse(sNewVersionsplit[k]))
									{
										bNewVersion = true;
									}
									else if (Int32.Parse(sVersionsplit[k]) > Int32.Parse(sNewVersionsplit[k]))
									{
										break;
									}
								} 
								catch(Exception) 
								{
									bNewVersion = false;
									break;
								}
							}
						}
					} 
					
					if (childNodes[j].Name == "FileName")
					{
						sFilename = childNodes[j].InnerText;
					}
					
					if (childNodes[j].Name == "HexFileName")
					{
						sFilepath = childNodes[j].InnerText;
					}
					
					if (childNodes[j].Name == "HexFileSize")
					{
						sNewVersionHEXFileSize = childNodes[j].InnerText;
						lSize = long.Parse(sNewVersionHEXFileSize);
						sNewHexFileSizeString = "(" + lSize + "b)";

						// Integer division: 1536 bytes shows as "(1 kB)". 5000000 bytes becomes
						// 4882 kB, which is still above 1023 and so shows as "(4 MB)".
						if (lSize > 1023)
						{
							lSize /= 1024;
							sNewHexFileSizeString = "(" + lSize + " kB)";
						} 
						if (lSize > 1023)
						{
							lSize /= 1024;
							sNewHexFileSizeString = "(" + lSize + " MB)";
						}
					} 
					
					if (childNodes[j].Name == "HexFileCRC")
					{
						sNewVersionHEXFileCRC = childNodes[j].InnerText;
					} 
					
					if (childNodes[j].Name == "Size")
					{
						sSize = childNodes[j].InnerText;
						// Same scaling as HexFileSize, applied to the executable's size.
						lSize = long.Parse(sSize);
						sSizeString = "(" + lSize + "b)";

						if (lSize > 1023)
						{
							lSize /= 1024;
							sSizeString = "(" + lSize + " kB)";
						} 
						if (lSize > 1023)
						{
							lSize /= 1024;
							sSizeString = "(" + lSize + " MB)";
						}
					}
				}

				if (bNewVersion)
				{
					try
					{
						string sNewAppName = sCurrentAppName;
						if (sNewAppName.StartsWith("RVS"))
						{
							sNewAppName = "Menu Control";
						}
						// The offer quotes the hex size in hex mode and the executable size
						// otherwise.
						if (MessageBox.Show("Version " + sCurrentVersion + " of " + sNewAppName + " is out of date. \nThe latest version is " + sVersion + ".\nClick OK to download " + (m_bDownloadHexFile ? sNewHexFileSizeString : sSizeString) + ", Cancel to continue.", 
							"New Software Available for " + sNewAppName ,
							MessageBoxButtons.OKCancel, 
							MessageBoxIcon.Exclamation,
							MessageBoxDefaultButton.Button1
							) == DialogResult.OK)
						{						
							// The download URL is the server base, then the app name, the listed
							// version and the chosen file name.
							string sExe = "http://updates.example/dorvivo/" + sCurrentAppName + "/" + sVersion + "/";
							if (m_bDownloadHexFile)
							{
								sExe += sFilepath;
								m_lNewFileSize = long.Parse(sNewVersionHEXFileSize);
							}
							else
							{
								sExe += sFilename;
								m_lNewFileSize = long.Parse(sSize);
							}
							WebRequest request = WebRequest.Create(sExe);
							HttpWebResponse response = (HttpWebResponse) request.GetResponse();
							// Only the status text OK counts as success; anything else is shown to
							// the user and the response is closed.
							if (response.StatusDescription == "OK")
							{
								if (bRunningApp)
								{
									// download new exe for version checking before exiting current exe & then deleting itself
									bExitForNewVersion = true;
									// The updater is written out byte by byte from the embedded
									// resource. It is then started with the URL, app name and
									// executable size as space-separated arguments, and
									// bExitForNewVersion tells the caller to exit.
									StreamWriter objStreamWriter = new StreamWriter("DorviVoUpdater.exe", false);
									BinaryWriter objBinaryWriter = new BinaryWriter(objStreamWriter.BaseStream);
									foreach (byte by  in RemoteControl.Properties.Resources.DorviVoUpdater)
									{
										objBinaryWriter.Write(by);
									}
									objBinaryWriter.Close();

									Process myProcess = new Process();
									myProcess.StartInfo.FileName = "DorviVoUpdater.exe";
									myProcess.StartInfo.Arguments = sExe + " " + sCurrentAppName + " " + sSize;
									// Closed before launching, because the updater receives the
									// URL and does its own fetch.
									response.Close();
									myProcess.Start();
									return true;
								}
								else
								{
									File.Delete("DorviVoUpdater.exe");
									Stream responseStream = response.GetResponseStream();
									// DownloadFile reads from this field, so it has to be set
									// before the worker thread starts.
									reader = new BinaryReader(responseStream);
									SaveFileDialog saveFileDialog = new SaveFileDialog();
									saveFileDialog.FileName = sFilename;
									saveFileDialog.Filter = "exe files (*.exe)|*.exe|All files (*.*)|*.*" ;
									saveFileDialog.FilterIndex=0;
									Thread  fileThread = new Thread(new ThreadStart(DownloadFile));
									// Hex images go to memory with no save dialog; DownloadFile
									// does not use m_DownloadFileName in this mode.
									if (m_bDownloadHexFile)
									{
										m_DownloadFileName = sFilepath;
										fileThread.Start();
										return true;
									}

									if (saveFileDialog.ShowDialog()==DialogResult.OK)
									{
										m_DownloadFileName = saveFileDialog.FileName;
										fileThread.Start();
									}
									else
									{
										response.Close();
									}
								}
							}
							else
							{
								MessageBox.Show(response.StatusDescription, "Download Failure");
								response.Close();
							}
						}
						// Reached after a declined prompt or a started download, so no updater
						// executable is left on disk.
						File.Delete("DorviVoUpdater.exe");
					}
					catch (IOException e)
					{
						MessageBox.Show(e.Message, "Download Failure");
					}
					catch (WebException e)
					{
						MessageBox.Show(e.Message, "Download Failure");
					}
				}
				else
				{
					File.Delete("DorviVoUpdater.exe");
				}
			}
			return false;
		}

		/// <summary>
		/// Runs on the worker thread. Bytes are read one at a time until BinaryReader throws
		/// EndOfStreamException, which is the normal way the loop ends and is what sets bComplete.
		/// </summary>
		private void DownloadFile()
		{
			BinaryWriter FileWriter = null;
			StreamWriter outfile = null;
			bool bComplete = false;

			long lFileBytes = 0;

			try
			{
				if (m_bDownloadHexFile)
				{
					m_HexFileStream = new MemoryStream();
					try
					{
						while (true)
						{
							m_HexFileStream.WriteByte(reader.ReadByte());
		                
							lFileBytes++;

							// Progress is the bytes read so far over the size taken from the list:
							// 512 of 2048 gives 25.
							iPercentDownloadComplete = (int) ((lFileBytes * 100) / m_lNewFileSize);
						}
					}
					catch (EndOfStreamException)
					{
						bComplete = true;
					}
				}
				else if((outfile = new StreamWriter(m_DownloadFileName)) !=null)
				{
					FileWriter = new BinaryWriter(outfile.BaseStream);

					try
					{
						while (true)
						{
							FileWriter.Write(reader.ReadByte());
		                
							lFileBytes++;

							iPercentDownloadComplete = (int) ((lFileBytes * 100) / m_lNewFileSize);
						}
					}
					catch (EndOfStreamException)
					{
						bComplete = true;
					}
					FileWriter.Flush();
					FileWriter.Close();
				}
			}
			catch (IOException e) 
			{
				// On an I/O error the partial output is closed and the error shown; bComplete
				// stays false, so nothing is launched afterwards.
				if (outfile != null)
				{
					outfile.Close();
				}
				MessageBox.Show(e.Message, "Download Failure");
			}
			// Closing the BinaryReader also closes the response stream beneath it.
			reader.Close();

			// if downloading new hex file, do not start exe
			if (m_bDownloadHexFile)
			{
				if (bComplete)
				{
					// A completed hex download is pinned at 100 however the byte count compared
					// with the listed size; a failed one keeps its last percentage.
					iPercentDownloadComplete = 100;
				}
				return;
			}
			if (bComplete)
			{
				// The saved file is opened through the shell, so a saved executable runs at once.
				Process myProcess = new Process();
				myProcess.StartInfo.FileName = m_DownloadFileName;
				try
				{
					myProcess.Start();
				}
				catch (System.ComponentModel.Win32Exception)
				{
					// no program opens the saved file (a .hex): it stays where the user saved it
				}
			}
		}

		public static bool PostError(Exception e)
		{
			string sURL = "http://updates.example/webformmailer.php";
			WebRequest request = WebRequest.Create(sURL);
			request.Method = "POST";
			// m_CurrentVersion is static and stays empty until bXmlVersionUpdate has run.
			string sFatalError = "FatalError=" + "RemoteControl,"+ m_CurrentVersion;
			if (e.Message != null)
			{
				sFatalError += "&ErrorMessage=" + WebUtility.UrlEncode(e.Message);
			}
			if (e.StackTrace != null)
			{
				sFatalError += "&StackTrace=" + WebUtility.UrlEncode(e.StackTrace);
			}
			if (e.InnerException != null)
			{
				sFatalError += "&InnerException=" + WebUtility.UrlEncode(e.InnerException.ToString());
			}

			// The system, framework and application fragments each begin with '&', so they append
			// directly after the fields above.
			RemoteControl.RemoteControlRegistryHandler rcReg = new RemoteControl.RemoteControlRegistryHandler();
			sFatalError += rcReg.SystemInformation;
			sFatalError += rcReg.DotNetVersions;
			sFatalError += rcReg.RemoteControlSpecifics;

			// Create POST data to write
			byte[] data = new byte[sFatalError.Length];
			// ASCII uses one byte per character, so the byte array and ContentLength both equal
			// the string length; characters outside ASCII are sent as '?'.
			System.Text.Encoding.ASCII.GetBytes(sFatalError.ToCharArray(), 0, sFatalError.Length, data, 0);
			request.ContentLength = sFatalError.Length;

			bool bPostOK = false;

			try
			{
				// Stream out the POST
				request.ContentType = "application/x-www-form-urlencoded";
				Stream streamOut = request.GetRequestStream();
				streamOut.Write(data, 0, data.Length);
				streamOut.Close();
				HttpWebResponse response = (HttpWebResponse) request.GetResponse();

				if (response.StatusDescription == "OK")
				{
					bPostOK = true;
				}
				response.Close();
			}
			catch (Exception )
			{
			}
			// True only when the server answers with status OK; any exception while sending leaves
			// it false.
			return bPostOK;
		}

		public void PostFeedback(string sMessagePart1, string sMessagePart2, string sMessagePart3, bool bMessagebox)
		{
			// Return if no internet connection to avoid timeout failure
			if (!bInternetConnection)
			{
				return ;
			}

			string sURL = "http://updates.example/webformmailer.php";
			WebRequest request = WebRequest.Create(sURL);
			request.Method = "POST";
			// The three parts go in directly after the version, without separators or encoding, so
			// callers supply their own "&name=value" pieces already escaped.
			string sFeedback = "Feedback=" + "RemoteControl,"+ m_CurrentVersion + sMessagePart1 + sMessagePart2 + sMessagePart3;

			// Create POST data to write
			byte[] data = new byte[sFeedback.Length];
			System.Text.Encoding.ASCII.GetBytes(sFeedback.ToCharArray(), 0, sFeedback.Length, data, 0);
			request.ContentLength = sFeedback.Length;

			try
			{
				// Stream out the POST
				request.ContentType = "application/x-www-form-urlencoded";
				Stream streamOut = request.GetRequestStream();
				streamOut.Write(data, 0, data.Length);
				streamOut.Close();
				HttpWebResponse response = (HttpWebResponse) request.GetResponse();

				// With bMessagebox false the outcome is silent, errors included.
				if (bMessagebox)
				{
					if (response.StatusDescription == "OK")
					{
						MessageBox.Show("Thank you for your feedback!");
					}
					else
					{
						MessageBox.Show(response.StatusDescription);
					}
				}
				response.Close();
			}
			catch (Exception e)
			{
				if (bMessagebox)
				{
					MessageBox.Show(e.Message);
				}
			}
		}
	}
}
