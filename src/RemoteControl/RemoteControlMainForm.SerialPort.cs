/*
 * Runs the serial link to the unit: it finds a working baud rate, reads and answers the unit's
 * replies, and drives its remote LCD menu. serialPort_DataReceived runs off the UI thread. It is
 * called either for incoming bytes or by the Mono polling thread that StartDataReceivedPolling
 * starts. It gathers bytes into the shared sSerialData buffer and, for each complete "$...\r\n"
 * line, stores fields in form members and queues UI updates with BeginInvoke. It also writes
 * replies back for hex-file downloads and LCD pages. SetupAutoBaud starts the AutoBaudFind state
 * machine, which timerAutoBaud_Tick then advances once per tick. Any valid line sets
 * m_bHaveValidData and ends the search, after which the tick asks for the port and version and
 * hands over to timerNextQuery.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RemoteControl
{
	public partial class RemoteControlMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads one byte at a time while bytes wait and acts on each complete line by its prefix.
		/// A line is examined only once it ends in "\r\n", so searches for '\n' below find at least
		/// the final one when their start index lies inside the line. The break paths leave the
		/// read loop early, and any bytes still unread stay in the port for a later call.
		/// </summary>
		private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				// BytesToRead is read before IsOpen; on a closed port it throws
				// InvalidOperationException, which the outer catch swallows so the call simply
				// ends.
				while(serialPort.BytesToRead > 0 && serialPort.IsOpen)
				{
					// The dispose method will close the port and throw an exception
					// as it is shutting down
					try
					{
						// The int from ReadChar is narrowed to a byte, so only its low eight bits
						// survive. Of those, only 0x0A to 0xA0 are kept, a range that includes
						// both line feed and carriage return, so line ends survive the filter.
						char readData = (char)(byte)serialPort.ReadChar();
						// only grab readible characters
						if(readData >= 0x0a && readData <= 0xa0)
						{
							// While the advanced radio panel is shown, accepted bytes go to it
							// instead, so sSerialData stops growing and no new line can complete
							// here.
							if(AdvancedRadioControl.Visible)
							{
								AdvancedRadioControl.DataReceived(readData);
							}
							else
							{
                                sSerialData += readData;
							}
						}
                        else
                        {
                            // A rejected byte skips the buffer checks below and goes straight to
                            // the next read.
                            continue;
                        }
					}
					// if exception then the para is gone so return
					catch(System.IO.IOException)
					{
						// Returning leaves any partial line in sSerialData, so a later call
						// carries on building it.
						return;
					}
					catch(ArgumentOutOfRangeException)
					{
						return;
					}
					catch(TimeoutException)
					{
						return;
					}
					// Nothing is checked below three characters, the length of the shortest
					// possible line "$\r\n".
					if(sSerialData.Length > 2)
					{
						// keep the buffer clear of junk
						if(!sSerialData.StartsWith("$"))
						{
                            // Drops one junk character per byte read. With "ab" before "$OK", the
                            // buffer goes "ab$" to "b$", then "b$O" to "$O", then "$OK" is kept.
                            sSerialData = sSerialData.Remove(0, 1);
							// continue skips the line-end and overflow checks for this byte.
							continue;
						}

						if(sSerialData.EndsWith("\r\n"))
						{
							// Any complete line, whatever its command, marks the link as live;
							// AutoBaudFind and timerAutoBaud_Tick read this flag to end the baud
							// search.
							m_bHaveValidData = true;
							sStatusBarText = sSerialData.Substring(0, sSerialData.Length > 500 ? 500 : sSerialData.Length);
							// BeginInvoke queues the status update on the UI thread, since this
							// handler runs on a port or polling thread.
							statusBar1.BeginInvoke(new InvokeDelegate(UpdateStatusBarText));
							// $OK acknowledges the last hex line, and the next file line is sent
							// while m_lSentHEXFileBytes is below m_lTotalHEXFileSize.
							if(sSerialData.StartsWith("$OK"))
							{
								if(m_lSentHEXFileBytes < m_lTotalHEXFileSize)
								{
                                    sLastSentHexFileLine = "";
                                    UInt32 byteRead = (UInt32)myVersion.m_HexFileStream.ReadByte();
                                    char c = (char)byteRead;
                                    // Reads up to the 0x0A line end, or to the end of stream, where
                                    // ReadByte returns -1, which becomes 0xFFFFFFFF here.
                                    while (byteRead != 0x0A && byteRead != 0xFFFFFFFF)
                                    {
                                        sLastSentHexFileLine += c;
                                        byteRead = (UInt32)myVersion.m_HexFileStream.ReadByte();
                                        c = (char)byteRead;
                                    }
                                    // update the sent size count
									m_lSentHEXFileBytes += (sLastSentHexFileLine.Length + 1);
									// The 0x0A that ended the line in the file is consumed but not
									// copied, which is why one extra byte is added to the count
									// above.
									serialPort.Write("$" + sLastSentHexFileLine + "\r\n");
								}
							}
							else if(sSerialData.StartsWith("$RESEND"))
							{
								// A resend repeats the last line with the "\r\n" that ends every
								// line.
								serialPort.Write("$" + sLastSentHexFileLine + "\r\n");
							} 
							else if(sSerialData.StartsWith("$>JSHOW,THISPORT,"))
							{
								// 17 is the length of "$>JSHOW,THISPORT,", so the rest still holds
								// its "\r\n", as the comparisons below expect.
								sThisPort = sSerialData.Substring(17);
								if(sThisPort == "PORTA\r\n")
								{
									sThisPort = "A";
								}
								else if(sThisPort == "PORTB\r\n")
								{
									sThisPort = "B";
								}
								else if(sThisPort == "PORTU\r\n")
								{
									sThisPort = "U"; // USB
								}
								else
								{
									// An unrecognised port leaves sThisPort empty, and
									// timerAutoBaud_Tick keeps sending $JSHOW while it stays
									// empty.
									sThisPort = "";
								}
							}
							else if(sSerialData.StartsWith("$>JSHOW,ASC,") ||
								sSerialData.StartsWith("$>JSHOW,BIN,"))
							{
								// 8 drops "$>JSHOW,", so sJShow begins with "ASC," or "BIN,".
								string sJShow = sSerialData.Substring(8);
								sJShow = sJShow.TrimEnd("\r\n".ToCharArray());
							
								// make sure the $JSHOW is not from a port
								if(sJShow.EndsWith("PORTA") ||
									sJShow.EndsWith("PORTB") ||
									sJShow.EndsWith("PORTC") || 
									sJShow.EndsWith("PORTT") || // time
									sJShow.EndsWith("PORTU"))
								{
								}
								else
								{
									// Port-named entries fall into the empty branch above; only
									// the rest go to AddEntryToOriginalConfig.
									AddEntryToOriginalConfig(sJShow);
								}
							}
							else if(sSerialData.StartsWith("$>JAPP,"))
							{
								// 7 is the length of "$>JAPP,"; the field runs to the next comma
								// or '\n'.
								sJAPPstring = sSerialData.Substring(7, sSerialData.IndexOfAny(",\n".ToCharArray(), 7) - 7);
								labelJAPPs.BeginInvoke(new InvokeDelegate(SetJAPPLabelText));
							}
							else if(sSerialData.StartsWith("$>JI,"))
							{
								// Keeps the second-to-last field. "$>JI,a,b,c\r\n" is cut at its
								// last comma to "$>JI,a,b", then the text after that string's last
								// comma gives "b".
								sJIstring = sSerialData.Substring(0, sSerialData.LastIndexOf(','));
								sJIstring = sJIstring.Substring(sJIstring.LastIndexOf(',') + 1);
								labelJI.BeginInvoke(new InvokeDelegate(SetJILabelText));
							}
							else if(sSerialData.StartsWith("$>MENUDMS,"))
							{
								// 10 is the length of "$>MENUDMS,"; only the first field is kept.
								sCoordinatesFormat = sSerialData.Substring(10, sSerialData.IndexOfAny(",\n".ToCharArray(), 10) - 10);
								comboBoxCoordinateFormat.BeginInvoke(new InvokeDelegate(SetCoordinateFormat));
							}
							else if(sSerialData.StartsWith("$>JRTK,30,ACTIVE,"))
							{
								// The ACTIVE, OK and FAILED tests must stay ahead of the general
								// "$>JRTK,30," branch below, which would otherwise catch these
								// replies too.
								sJ30Active = sSerialData.Substring(17);
								checkBoxListEnable.BeginInvoke(new InvokeDelegate(SetJ30ActiveCheckbox));
							}
							else if(sSerialData.StartsWith("$>JRTK,30,OK"))
							{
							}
							else if(sSerialData.StartsWith("$>JRTK,30,FAILED"))
							{
								m_iSingleReadCoordinate = -1;
							}
							else if(sSerialData.StartsWith("$>JRTK,17,"))
							{
								// Keeps everything after "$>JRTK,17,", trailing "\r\n" included.
								sActiveBaseCoords = sSerialData.Substring(10);
 							}
							else if(sSerialData.StartsWith("$>JRTK,30,"))
							{
								// Splits three fields from offset 10. For
								// "$>JRTK,30,1.5,2.5,3.0\r\n", latitude "1.5" moves the start to
								// 14, longitude "2.5" moves it to 18, and height is read to '\n'
								// as "3.0\r" before the trim below.
								sLastQueriedCoords = sSerialData.Substring(10);
								int iStartOfString = 10;
								sLatitude = sSerialData.Substring(iStartOfString, sSerialData.IndexOfAny(",\n".ToCharArray(), iStartOfString) - iStartOfString);
								iStartOfString += sLatitude.Length + 1;
								sLongitude = sSerialData.Substring(iStartOfString, sSerialData.IndexOfAny(",\n".ToCharArray(), iStartOfString) - iStartOfString);
								iStartOfString += sLongitude.Length + 1;
								sHeight = sSerialData.Substring(iStartOfString, sSerialData.IndexOfAny(",\n".ToCharArray(), iStartOfString) - iStartOfString);
								sHeight = sHeight.TrimEnd("\r\n".ToCharArray());
								listBoxCoordinates.BeginInvoke(new InvokeDelegate(SetRxCoordinatesIntoList));
							}
							else if(sSerialData.StartsWith("$>JBASESTATION,QUERY,COMPLETE"))
							{
								// The save command is sent once after a completed query and the
								// request flag is then cleared.
								if(m_bSendBaseCoordsSaveAfterQuery)
								{
									serialPort.WriteLine("$JRELAY,PORTC,$JBASESTATION,SAVE\r\n");
									m_bSendBaseCoordsSaveAfterQuery = false;
								}
							}
							else if(sSerialData.StartsWith("$>JBASESTATION,SAVED"))
							{
							}
							else if(sSerialData.StartsWith("$>MENUBAUD,"))
							{
								// 11 is the length of "$>MENUBAUD,".
								sSetBaudOnClose = sSerialData.Substring(11);
								sSetBaudOnClose = sSetBaudOnClose.TrimEnd("\r\n".ToCharArray());
								// MessageBox.Show is modal, so this handler reads nothing more
								// until the box is closed.
								MessageBox.Show("Baud rate will change to " + sSetBaudOnClose + " on disconnect", "Remote Control", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							}
							else if(sSerialData.StartsWith("$>JVERSION,RVS,"))
							{
								// 15 is the length of "$>JVERSION,RVS,"; the version ends at the
								// first comma or line end.
								sA220Version = sSerialData.Substring(15);
								sA220Version = sA220Version.Substring(0, sA220Version.IndexOfAny(",\r\n".ToCharArray()));
								// Clearing m_bVersionCheck stops later version replies from
								// repeating the check until it is set again. timerUpgrade_Tick
								// runs directly only when bXmlVersionUpdate returns true and the
								// unit has reported it can download.
								if(m_bVersionCheck)
								{
									m_bVersionCheck = false;
									if(myVersion != null && myVersion.bXmlVersionUpdate("RVS", sA220Version, false, m_bRxDownloadCapable))
									{
										if(m_bRxDownloadCapable)
										{
											timerUpgrade_Tick(null, null);
										}
									}
								}
							}
							else if(sSerialData.StartsWith("$>JVERSION,A220,") ||
								sSerialData.StartsWith("$>JVERSION,A320,") ||
								sSerialData.StartsWith("$>JVERSION,S320,"))
							{
								// 11 is the length of "$>JVERSION,", so sModel is the
								// four-character model and the version starts after its comma at
								// 16. Both version branches fill sA220Version, which
								// timerAutoBaud_Tick waits for.
								string sModel = sSerialData.Substring(11,4);
								sA220Version = sSerialData.Substring(16);
								sA220Version = sA220Version.Substring(0, sA220Version.IndexOfAny(",\r\n".ToCharArray()));
								if(m_bVersionCheck)
								{
									m_bVersionCheck = false;
									if(myVersion != null && myVersion.bXmlVersionUpdate(sModel, sA220Version, false, m_bRxDownloadCapable))
									{
										if(m_bRxDownloadCapable)
										{
											timerUpgrade_Tick(null, null);
										}
									}
								}
							}
							else if(sSerialData.StartsWith("$>JDOWNLOAD,FAST,APP,INVALID"))
							{
								// Like every MessageBox here, this blocks the read loop until it
								// is dismissed.
								MessageBox.Show("Invalid Download File");
							}
							else if(sSerialData.StartsWith("$>JDOWNLOAD,FAST,APP,COMPLETE"))
							{
							}
							else if(sSerialData.StartsWith("$>JDOWNLOAD,VERIFYING"))
							{
								MessageBox.Show("Verifying");
							}
							else if(sSerialData.StartsWith("$>JDOWNLOAD,FAST,APP,READY"))
							{
								// Skips any bytes before the next ':' that starts a record, or up
								// to the end of stream.
								char c;
								UInt32 byteRead;
								do
								{
									// ReadByte's -1 at end of stream becomes 0xFFFFFFFF through
									// the cast, which ends the skip.
									byteRead = (UInt32)myVersion.m_HexFileStream.ReadByte();
									c = (char)byteRead;
								} while (c != ':' && byteRead != 0xFFFFFFFF);

								// The skip loop consumed the ':' that starts the record, so it is
								// put back by hand.
								sLastSentHexFileLine = ":";
								byteRead = (UInt32)myVersion.m_HexFileStream.ReadByte();
								c = (char)byteRead;
								while (byteRead != 0x0A && byteRead != 0xFFFFFFFF)
								{
									sLastSentHexFileLine += c;
									byteRead = (UInt32)myVersion.m_HexFileStream.ReadByte();
									c = (char)byteRead;
								}
								// update the sent size count
								m_lSentHEXFileBytes += (sLastSentHexFileLine.Length + 1);
								// The first record is sent framed like those that follow $OK, and
								// each later $OK then pulls the next line.
								serialPort.Write("$" + sLastSentHexFileLine + "\r\n");
							}
							else if(sSerialData.StartsWith("$>JRADIO,VERSION,"))
							{
								// For "$>JRADIO,VERSION,M,V1,T\r\n" the maker is "M" and offset 18
								// + 1 = 19 gives "V1,T\r\n". The type is then "T\r\n", and the
								// version is later cut to "V1,T".
								sRadioMfr = sSerialData.Substring(17, sSerialData.IndexOfAny(",\n".ToCharArray(), 17) - 17);
								labelRadioMfr.BeginInvoke(new InvokeDelegate(SetRadioMfrText));
								sRadioVersion = sSerialData.Substring(18 + sRadioMfr.Length);
								sRadioType = sRadioVersion.Substring(sRadioVersion.IndexOf(',') + 1);
								// Both L400 and NanoL400 set m_bMicrohardL400, which this branch
								// never clears. Only types starting "L400" get a slider maximum of
								// 37; every other type, NanoL400 included, gets 30.
								if(sRadioType.StartsWith("L400") || sRadioType.StartsWith("NanoL400"))
									m_bMicrohardL400 = true;
								// These radio types set the power slider range on the UI thread.
								if(sRadioType.StartsWith("L400"))
									trackBarMicrohardPower.BeginInvoke(new InvokeDelegate(delegate { trackBarMicrohardPower.Maximum = 37; }));
								else
									trackBarMicrohardPower.BeginInvoke(new InvokeDelegate(delegate { trackBarMicrohardPower.Maximum = 30; }));
								// Cutting at the first CR or LF keeps the type inside
								// sRadioVersion.
								sRadioVersion = sRadioVersion.Substring(0, sRadioVersion.IndexOfAny("\r\n".ToCharArray()));
								labelRadioVersion.BeginInvoke(new InvokeDelegate(SetRadioVersionText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,FREQUENCY,"))
							{
								// 19 is the length of "$>JRADIO,FREQUENCY,"; the first field is
								// the frequency.
								int iIndex = 19;
								sRadioFreq = sSerialData.Substring(iIndex, sSerialData.IndexOfAny(",\n".ToCharArray(), iIndex) - iIndex);
								// SATEL replies carry two more fields: central frequency and
								// channel width, the width divided by 1000 (a field of "25" gives
								// 0.025). An empty central-frequency field leaves
								// m_bEnableSliderFrequencyChange unchanged.
								if(sRadioMfr == "SATEL")
								{
									iIndex += sRadioFreq.Length + 1;
									try
									{
										string sTemp = sSerialData.Substring(iIndex, sSerialData.IndexOfAny(",\n".ToCharArray(), iIndex) - iIndex);
										if(sTemp.Length > 0)
										{
											m_dSatelCentralFrequency = Double.Parse(sTemp);
											iIndex += sTemp.Length + 1;
											sTemp = sSerialData.Substring(iIndex, sSerialData.IndexOfAny(",\n".ToCharArray(), iIndex) - iIndex);
											m_SatelChannelWidthMHz = Double.Parse(sTemp) / 1000.0;
											m_bEnableSliderFrequencyChange = true;
										}
									}
									catch(System.ArgumentOutOfRangeException)
									{
										// A missing field makes a Substring throw, which turns
										// slider frequency changes off.
										m_bEnableSliderFrequencyChange = false;
									}
								}
								else
								{
									// Other makers give channel spacing as the last field of the
									// line.
									sRadioChannelSpacing = sSerialData.Substring(sSerialData.LastIndexOf(',') + 1);
									sRadioChannelSpacing = sRadioChannelSpacing.TrimEnd("\r\n".ToCharArray());
								}
								labelFrequency.BeginInvoke(new InvokeDelegate(SetRadioFreqText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,CHANNEL,"))
							{
								// 17 is the length of "$>JRADIO,CHANNEL,".
								sRadioChannel = sSerialData.Substring(17, sSerialData.IndexOfAny(",\n".ToCharArray(), 17) - 17);
								sRadioChannel = sRadioChannel.TrimEnd("\r\n".ToCharArray());
								labelChannel.BeginInvoke(new InvokeDelegate(SetRadioChannelText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,POWER,"))
							{
								sRadioPower = sSerialData.Substring(15, sSerialData.IndexOfAny(",\n".ToCharArray(), 15) - 15);
								if(sRadioPower.StartsWith("Invalid Entry"))
								{
									// An "Invalid Entry" reply re-sends the power query instead of
									// updating the label.
									serialPort.WriteLine("$JRELAY,PORTC,$JRADIO,POWER\r\n");
								}
								else 
								{
									labelOutputSatelPower.BeginInvoke(new InvokeDelegate(SetRadioPowerText));
									m_bHaveRadioData = true;
								}
							}
							else if(sSerialData.StartsWith("$>JRADIO,THRESHOLD,"))
							{
								sRadioThreshold = sSerialData.Substring(19, sSerialData.IndexOfAny(",\n".ToCharArray(), 19) - 19);
								labelThreshold.BeginInvoke(new InvokeDelegate(SetRadioThresholdText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,ADDRESS_P,"))
							{
								// The first field after "$>JRADIO,ADDRESS_P," is the transmit
								// address. The receive address is the rest of the line after its
								// comma, so it keeps the trailing "\r\n", as does the ADDRESS_S
								// branch below.
								sRadioTxP = sSerialData.Substring(19, sSerialData.IndexOfAny(",\n".ToCharArray(), 19) - 19);
								sRadioRxP = sSerialData.Substring(20 + sRadioTxP.Length);
								textBoxPrimaryTx.BeginInvoke(new InvokeDelegate(SetRadioPrimaryAddressText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,ADDRESS_S,"))
							{
								sRadioTxS = sSerialData.Substring(19, sSerialData.IndexOfAny(",\n".ToCharArray(), 19) - 19);
								sRadioRxS = sSerialData.Substring(20 + sRadioTxS.Length);
								textBoxSecondaryTx.BeginInvoke(new InvokeDelegate(SetRadioSecondaryAddressText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,RETRANSMIT,"))
							{
								// Each prefix from here on is skipped by its own length, here 20
								// for "$>JRADIO,RETRANSMIT,", and the first field is kept.
								sRadioRetransmissions = sSerialData.Substring(20, sSerialData.IndexOfAny(",\n".ToCharArray(), 20) - 20);
								labelRetransmissions.BeginInvoke(new InvokeDelegate(SetRadioRetransmissionText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,UNITADDRESS,"))
							{
								sRadioUnitAddress = sSerialData.Substring(21, sSerialData.IndexOfAny(",\n".ToCharArray(), 21) - 21);
								textBoxUnitAddress.BeginInvoke(new InvokeDelegate(SetRadioUnitAddressText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,DESTADDRESS,"))
							{
								sRadioDestinationAddress = sSerialData.Substring(21, sSerialData.IndexOfAny(",\n".ToCharArray(), 21) - 21);
								textBoxDestinationMicrohardAddress.BeginInvoke(new InvokeDelegate(SetRadioDestinationAddressText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,FECMODE,"))
							{
								sRadioFECMode = sSerialData.Substring(17, sSerialData.IndexOfAny(",\n".ToCharArray(), 17) - 17);
								comboBoxFECMode.BeginInvoke(new InvokeDelegate(SetRadioFECModeText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,CHANNELSPACING,"))
							{
								// This branch and the next three stop at a comma, CR or LF, so no
								// line-end character enters the field.
								sSatelChannelSpacing = sSerialData.Substring(24, sSerialData.IndexOfAny(",\r\n".ToCharArray(), 24) - 24);
								comboBoxSatelChannelSpacing.BeginInvoke(new InvokeDelegate(SetSatelChannelSpacingComboBox));
							}
							else if(sSerialData.StartsWith("$>JRADIO,STARTUPQUERY,"))
							{
								sNoRadioSearch = sSerialData.Substring(22, sSerialData.IndexOfAny(",\r\n".ToCharArray(), 22) - 22);
								checkBoxAutoSearchForRadio.BeginInvoke(new InvokeDelegate(SetNoRadioQueryCheckbox));
							}
							else if(sSerialData.StartsWith("$>JRADIO,BAUD,"))
							{
								sNoRadioBaud = sSerialData.Substring(14, sSerialData.IndexOfAny(",\r\n".ToCharArray(), 14) - 14);
								comboBoxRadioPortBaudRate.BeginInvoke(new InvokeDelegate(SetNoRadioBaudRate));
							}
							else if(sSerialData.StartsWith("$>JRADIO,GGA,"))
							{
								sNoRadioGGA = sSerialData.Substring(13, sSerialData.IndexOfAny(",\r\n".ToCharArray(), 13) - 13);
								comboBoxGGAOutputInterval.BeginInvoke(new InvokeDelegate(SetNoRadioGGAInterval));
							}
							else if(sSerialData.StartsWith("$>JRADIO,REGION,"))
							{
								// Region stops only at CR or LF, so commas inside it are kept.
								sRadioRegion = sSerialData.Substring(16, sSerialData.IndexOfAny("\r\n".ToCharArray(), 16) - 16);
								labelRegion.BeginInvoke(new InvokeDelegate(SetRadioRegionLabel));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JRADIO,MODES,"))
							{
								// The whole comma-separated mode list up to the line end is kept.
								sRadioModes = sSerialData.Substring(15, sSerialData.IndexOfAny("\r\n".ToCharArray(), 15) - 15);
								sRadioModes = sRadioModes.TrimEnd("\r\n".ToCharArray());
								comboBoxMHRadioMode.BeginInvoke(new InvokeDelegate(SetMHRadioModes));
							}
							else if(sSerialData.StartsWith("$>JRADIO,MODE,"))
							{
								// Any MODE reply marks the unit as knowing the radio mode command.
								m_bRxKnowsRadioModeCommand = true;
								sRadioMode = sSerialData.Substring(14, sSerialData.IndexOfAny(",\r\n".ToCharArray(), 14) - 14);
								sRadioMode = sRadioMode.TrimEnd("\r\n".ToCharArray());
								comboBoxMHRadioMode.BeginInvoke(new InvokeDelegate(SetMHRadioMode));
							}
							else if(sSerialData.StartsWith("$>JRADIO,NETWORKADDRESS,"))
							{
								sRadioNetworkAddress = sSerialData.Substring(24, sSerialData.IndexOfAny(",\n".ToCharArray(), 24) - 24);
								textBoxNetworkAddress.BeginInvoke(new InvokeDelegate(SetRadioNetworkAddressText));
								m_bHaveRadioData = true;
							}
							else if(sSerialData.StartsWith("$>JDOWNLOAD,CAPABLE"))
							{
								// The version branches read this flag to decide whether an upgrade
								// starts.
								m_bRxDownloadCapable = true;
							}
							else if(sSerialData.StartsWith("$MENULCD,") &&
								!m_bUpgradeInProgress)
							{
								// LCD lines start with "$MENULCD," without '>' and are ignored
								// while an upgrade runs. The layout is page at 9-10, start column
								// at 12-14, data from 16 to the next comma, and a column count in
								// the three characters before "\r\n".
								bool bSendLCDAck = true;
								m_bHaveLCDdata = true;
								// only want to continue screen data when on the LCD page
								if(m_tabControlSelectIndex != 0)
								{
									// Tab index 0 is treated as the LCD page. On any other tab the
									// unit is told to stop sending screens, but this line is still
									// drawn.
									serialPort.WriteLine("$JRELAY,PORTC,$REMOTELCD,OFF\r\n");
								}
								int iPage = 0;
								try
								{
									iPage = int.Parse(sSerialData.Substring(9, 2));
								}
								catch(System.FormatException)
								{
									// error in page or iStartChar, end this now because the rx is probably not
									// sending the data out the correct port
									// have a formatting error
									sSerialData = "";
									bSendLCDAck = false;
									// break leaves the read loop and ends this call with the
									// buffer emptied and no ACK sent.
									break;
								}
								// color PrimaryEN and PrimaryLOS
								if(iPage >= 20)
								{
									// The page number's tens carry LED flags. From 20 up, green
									// and yellow come to the front; from 10 to 19, only yellow;
									// below 10, neither. Those tens are then removed, so 23
									// becomes page 3 with both LEDs shown.
									pictureBoxGreenLED.BeginInvoke(new InvokeDelegate(BringGreenLedToFront));
									pictureBoxYellowLED.BeginInvoke(new InvokeDelegate(BringYellowLedToFront));
									iPage -= 20;
								}
								else if(iPage >= 10)
								{
									pictureBoxYellowLED.BeginInvoke(new InvokeDelegate(BringYellowLedToFront));
									pictureBoxGreenLED.BeginInvoke(new InvokeDelegate(SendGreenLedToBack));
									iPage -= 10;
								}
								else
								{
									pictureBoxYellowLED.BeginInvoke(new InvokeDelegate(SendYellowLedToBack));
									pictureBoxGreenLED.BeginInvoke(new InvokeDelegate(SendGreenLedToBack));
								}
								if(iPage > 10)
								{
									// A page still above 10, such as 35 reduced to 15, shows this
									// box. Drawing then continues, but the row check below rejects
									// every column.
									MessageBox.Show("Error iPage=" + iPage.ToString());
								}
								int iStartChar = 0;
								int iLCDDataLength = 0;
								try
								{
									// Start column.
									iStartChar = int.Parse(sSerialData.Substring(12, 3));
									// For a line ending "...,004\r\n" the count is 4 columns.
									iLCDDataLength = int.Parse(sSerialData.Substring(sSerialData.Length - 5, 3));
								}
								catch(System.FormatException)
								{
									// error in page or iStartChar, end this now because the rx is probably not
									// sending the data out the correct port
									// have a formatting error
									sSerialData = "";
									bSendLCDAck = false;
									break;
								}
								// The data must be two characters per column, which the length
								// test below enforces.
								sLCDData = sSerialData.Substring(16, sSerialData.IndexOfAny(",\n".ToCharArray(), 16) - 16);
								// if the size specified is not right, wait for more serial data and when it is hopefully complete it will be 
								// valid and OK to proceed
								if(iLCDDataLength*2 != sLCDData.Length)
								{
									// if not the right length of data return without sending an ACK
									// and stay in this page until the ACK sent from this page happens
									bSendLCDAck = false;
									// This break keeps sSerialData as it is.
									break;
								}
								// populate the image for display
								int iTempData = 0;
								// For each column, the first character's value from
								// iGetIntFromChar sets rows 4-7 of the 8-row band at iPage*8, and
								// the second sets rows 0-3, bit 0 being the top row of each half.
								// A set bit is drawn black, a clear one CornflowerBlue. If the
								// first yields 1 and the second 15, rows 0-4 are black and rows
								// 5-7 blue.
								for(int iImage = 0; iImage < iLCDDataLength*2; iImage += 2)
								{
									// Columns at 128 or beyond, and pages 8 or more whose band
									// would pass row 63, draw nothing and withhold the ACK.
									if(iImage/2 + iStartChar >= 128)
									{
										bSendLCDAck = false;
									}
									else if(7 + iPage*8 >= 64)
									{
										bSendLCDAck = false;	// retry
									}
									else
									{
										iTempData = iGetIntFromChar(sLCDData[iImage]);
										if(iTempData != -1)
										{
											if((iTempData & 0x01) == 0x01)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 4 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 4 + iPage*8, Color.CornflowerBlue);
											if((iTempData & 0x02) == 0x02)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 5 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 5 + iPage*8, Color.CornflowerBlue);
											if((iTempData & 0x04) == 0x04)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 6 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 6 + iPage*8, Color.CornflowerBlue);
											if((iTempData & 0x08) == 0x08)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 7 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 7 + iPage*8, Color.CornflowerBlue);
										}
										iTempData = iGetIntFromChar(sLCDData[iImage+1]);
										// A value of -1 leaves that half's four pixels as they
										// were.
										if(iTempData != -1)
										{
											if((iTempData & 0x01) == 0x01)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 0 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 0 + iPage*8, Color.CornflowerBlue);
											if((iTempData & 0x02) == 0x02)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 1 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 1 + iPage*8, Color.CornflowerBlue);
											if((iTempData & 0x04) == 0x04)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 2 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 2 + iPage*8, Color.CornflowerBlue);
											if((iTempData & 0x08) == 0x08)
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 3 + iPage*8, Color.Black);
											else
												m_LCDImage.SetPixel(iImage/2 + iStartChar, 3 + iPage*8, Color.CornflowerBlue);
										}
									}
								}
								// The picture refresh is queued even when the ACK is withheld.
								pictureBox1.BeginInvoke(new InvokeDelegate(SetPictureBoxImage));
								// Pages 0 and 1 are never acknowledged; higher pages are
								// acknowledged only if every column passed the checks.
								if(iPage > 1)
								{
									// skip page 1 so second part of iLCDData is not lost
									// with the way the testing handles new Packets it can be received in pieces and threads can be spawned
									// to avoid that only ack the sent page if not the last pieces of a lcdscreen
									if(bSendLCDAck)
									{
										serialPort.WriteLine("$JRELAY,PORTC,$MENULCD,ACK,"+iPage.ToString()+"\r\n");
									}
								}
							}
							// Every complete line, handled or not, is cleared here; the break
							// paths above skip this.
							sSerialData = "";
						}
					}
					// just in case we get some type of bad sync...
					if(sSerialData.Length > 500)
					{
						// More than 500 characters without a line end is taken as lost sync, so
						// both the buffer and the port's unread input are dropped.
						sSerialData = "";
						if(serialPort.IsOpen)
						{
							serialPort.DiscardInBuffer();
						}
					}
				}
			}
			catch(InvalidOperationException)
			{
			}
		}

		/// <summary>
		/// Mono's SerialPort never raises DataReceived. There a worker thread calls the handler
		/// whenever bytes wait on the open port, one call at a time, as the event does on Windows.
		/// </summary>
		private void StartDataReceivedPolling()
		{
			// Type.GetType("Mono.Runtime") is non-null only under Mono; on other runtimes no
			// thread starts.
			if(Type.GetType("Mono.Runtime") == null)
				return;
			System.Threading.Thread pollThread = new System.Threading.Thread(delegate()
			{
				// Polling stops once the form is disposed.
				while(!IsDisposed)
				{
					try
					{
						// The handler is passed null event args, which it never reads.
						if(serialPort.IsOpen && serialPort.BytesToRead > 0)
							serialPort_DataReceived(serialPort, null);
					}
					// the port was closed between the test and the read
					catch(InvalidOperationException)
					{
					}
					catch(IOException)
					{
					}
					// The 10 ms pause keeps the thread from spinning while the port is idle.
					System.Threading.Thread.Sleep(10);
				}
			});
			// As a background thread it does not keep the process alive on exit.
			pollThread.IsBackground = true;
			pollThread.Start();
		}

		/// <summary>
		/// Each call advances one step through m_iAutoBaudState. State 0 opens the port at the
		/// current rate, states 1 and 2 wait a tick each, and state 3 either keeps the rate when
		/// m_bHaveValidData is set or closes the port and moves on. A silent rate therefore costs
		/// the opening call plus three timer ticks.
		/// </summary>
		private void AutoBaudFind()
		{
			switch(m_iAutoBaudState)
			{
				case 0: // first turn on the port
                    try
                    {
                        // An index past the end of m_iBaudRate throws, and the search wraps to the
                        // first rate.
                        serialPort.BaudRate = m_iBaudRate[m_iBaudIndex];
                    }
                    catch(System.IndexOutOfRangeException)
                    {
                        m_iBaudIndex = 0;
                        serialPort.BaudRate = m_iBaudRate[m_iBaudIndex];
                    }
					// Attempts count toward m_iMaxBaudSearches; a failed open takes its count back
					// below.
					m_iBaudSearches++; 
					statusBar1.Text = "Searching " + serialPort.PortName.ToString() + " " + serialPort.BaudRate.ToString();
					bool bErrorOccurred = false;
					try
					{
						serialPort.Open();
						if(serialPort.IsOpen)
						{
							serialPort.DiscardInBuffer();
						}
						// The timer that drives the later states starts only after a successful
						// open.
						timerAutoBaud.Enabled = true;
					}
					catch(System.UnauthorizedAccessException)
					{
						statusBar1.Text = "No Access!";
						bErrorOccurred = true;
					}
					catch(System.ArgumentOutOfRangeException)
					{
						statusBar1.Text = "Out of Range!";
						bErrorOccurred = true;
					}
					catch(System.ArgumentException)
					{
						statusBar1.Text = "Arg Exception!";
						bErrorOccurred = true;
					}
					catch(System.IO.IOException)
					{
						statusBar1.Text = "Already Open!";
						bErrorOccurred = true;
					}
					catch(System.InvalidOperationException)
					{
						statusBar1.Text = "Invalid Op!";
						bErrorOccurred = true;
					}
					if(bErrorOccurred)
					{	// if error, disable the timer and return so the user can see the message in the window
						// The state stays 0 and the timer stops, so the search halts with the
						// message shown and Connect enabled again.
						timerAutoBaud.Enabled = false;
						m_iBaudSearches--;
						menuItem_Connect.Enabled = true;
						return;
					}
				m_iAutoBaudState++;
					break;
				case 1: // give it time to get going before sending a packet
				case 2: // give time to receive a packet back
					// Without data the state just advances; with data the wait is skipped and
					// state 3 decides at once.
					if(!m_bHaveValidData)
					{
						m_iAutoBaudState++;
						break;
					}
					// cascase here cause m_bHaveValidData is true
					goto case 3;
				case 3:	// see if m_bHaveValidData is true
					if(m_bHaveValidData)
					{
						// just open a connection and leaven it open for gets and sets
						menuItem_Connect.Text = "Disconnect";
						// remove previous dropdown baud options
						menuItem_Connect.MenuItems.Clear();
						menuItem_Connect.Enabled = true;
						// 0 means no rate recorded yet, so only the first answering rate is
						// stored.
						if(m_iOriginalBaudRate == 0)
							m_iOriginalBaudRate = serialPort.BaudRate;
						// Below 115200 the unit is told to switch to 115200. The loop waits until
						// that command has left the output buffer, the port is then reopened at
						// 115200, and both timers get back the enabled state they had.
						if(serialPort.BaudRate < 115200)
						{
							bool bTimerEnabled = timerAutoBaud.Enabled;
							timerAutoBaud.Enabled = false;
							bool bTimerNextQueryEnabled = timerNextQuery.Enabled;
							timerNextQuery.Enabled = false;
							serialPort.WriteLine("$JBAUD,115200\r\n");
							while(serialPort.BytesToWrite != 0)
							{
							}
							serialPort.DiscardInBuffer();
							serialPort.DiscardOutBuffer();
							serialPort.Close();
							serialPort.BaudRate = 115200;
							serialPort.Open();
							timerAutoBaud.Enabled = bTimerEnabled;
							timerNextQuery.Enabled = bTimerNextQueryEnabled;
						}
					}
					else
					{	// no port found, turn the port off and update statusbar
						if(serialPort.IsOpen)
						{
							serialPort.DiscardInBuffer();
							serialPort.DiscardOutBuffer();
						}
						serialPort.Close();
						// The next rate is opened by state 0 on the following tick.
						m_iBaudIndex++;
						m_iAutoBaudState = 0;

						// After m_iMaxBaudSearches failed rates the search gives up, stops both
						// timers and re-enables Connect.
						if(m_iBaudSearches >= m_iMaxBaudSearches)
						{
							statusBar1.Text = "Can't find RX!\nCanceled search";
							m_iBaudSearches = 0;
							if(serialPort.IsOpen)
							{
								serialPort.Close();
							}
							menuItem_Connect.Enabled = true;
							timerAutoBaud.Enabled = false;
							timerNextQuery.Enabled = false;
						}
					}
					break;
				default:
					// Reached only for a state outside 0 to 3.
					statusBar1.Text = "autoState error";
					break;
			}
		}

		private void timerAutoBaud_Tick(object sender, System.EventArgs e)
		{
			if(serialPort.IsOpen)
			{
				if(!m_bHaveValidData)
				{
					try
					{
						// Until any valid line arrives, each tick sends $JSHOW and $JI at the
						// current rate.
						serialPort.WriteLine("$JSHOW\r\n$JI\r\n");
					}
					catch(System.IO.IOException)
					{
						timerAutoBaud.Enabled = false;
						menuItem_Connect.Enabled = true;
						statusBar1.Text = "IO Exception Error";
						// An IO error stops the timer, so the AutoBaudFind call below is skipped.
						serialPort.Close();
					}
				}
				else
				{
					pictureBoxRedLED.BringToFront();
					// State 3 makes the AutoBaudFind call below take the connected path right
					// away.
					m_iAutoBaudState = 3;	// don't need to wait a cycle for valid data to arrive
					if(sThisPort.Length == 0)
					{
						serialPort.WriteLine("\r\n$JSHOW\r\n");
					}
					else if(sA220Version.Length == 0)
					{
						// Once the port letter is known, $JOFF and $MENUREPLY with that letter are
						// sent, then a version request. Either $>JVERSION branch in
						// serialPort_DataReceived fills sA220Version.
						serialPort.WriteLine("$JOFF\r\n$JRELAY,PORTC,$MENUREPLY," + sThisPort + "\r\n");
						serialPort.WriteLine("$JRELAY,PORTC,$JVERSION\r\n");
					}
					else if(sA220Version.Length != 0)
					{
						// With a version known the search is done: timerNextQuery takes over and
						// AutoBaudFind is not called again.
						timerAutoBaud.Enabled = false;
						timerNextQuery.Enabled = true;
						return;
					}
				}
			}
			if(timerAutoBaud.Enabled)
			{
				AutoBaudFind();
			}
		}
		
		private void SetupAutoBaud()
		{
			menuItem_Connect.Enabled = false;
			// The search starts at index 2 of m_iBaudRate and wraps to index 0 only after passing
			// the end of the table.
			m_iBaudIndex = 2;
			AutoBaudFind();
		}

		/// <summary>
		/// Each arrow button sends its command only while the port is open; a click on a closed
		/// port does nothing.
		/// </summary>
		private void pictureBoxUp_Click(object sender, System.EventArgs e)
		{
			if(serialPort.IsOpen)
			{
				serialPort.WriteLine("$JRELAY,PORTC,$MENUARROW,UP\r\n");
			}
		}

		private void pictureBoxEnter_Click(object sender, System.EventArgs e)
		{
			if(serialPort.IsOpen)
			{
				serialPort.WriteLine("$JRELAY,PORTC,$MENUARROW,ENTER\r\n");
			}
		}

		private void pictureBoxDown_Click(object sender, System.EventArgs e)
		{
			if(serialPort.IsOpen)
			{
				serialPort.WriteLine("$JRELAY,PORTC,$MENUARROW,DOWN\r\n");
			}
		}

		/// <summary>
		/// Up, Down and Enter reuse the click handlers, passing null args, which those handlers do
		/// not read.
		/// </summary>
		private void RemoteControlMainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Up)
			{
				pictureBoxUp_Click(sender, null);
			}
			if(e.KeyCode == Keys.Down)
			{
				pictureBoxDown_Click(sender, null);
			}
			if(e.KeyCode == Keys.Enter)
			{
				pictureBoxEnter_Click(sender, null);
			}
		}
	}
}
