/*
 * Updates the firmware of an IC2_OBI88 unit over a serial port, as an Update subclass.
 * FindOBiOrBlackBoxPlugInSerialPort runs an enumeration exchange that records the unit's main and
 * Zigbee versions in m_Device and in the parent grid, or notices bootloader mode. UpdateFirmware
 * picks a file and compares versions through GetFilename, loads the file from the Bins folder and
 * hands it to UpdateMainProcessor or UpdateZigbeeProcessor. Both run the same sequence: a start
 * handshake, then numbered, checksummed blocks that the unit must acknowledge one by one, then
 * enumeration polls until the unit reports its versions again. In the grid, row 1 is the main
 * processor and row 2 is Zigbee; column 1 holds the unit's version, column 2 the release version
 * and column 3 a match check.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using LorvoTia;
using static LorvoTia.Common.CiNet;
using LorvoTia.Common;
using DravaNor.Communication.Protocol;
using DravaNor.Communication.Network;
using DravaNor.Communication.Messages;
using DravaNor.Communication.Serial;
using JalviNo.ICS;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Summary description for Update.
	/// </summary>
	internal class UpdateBBR : Update
	{
		// BLACK BOX
		bool m_bFoundOBi;
		/// <summary>
		/// isBrick is set only by PerformEnumeration, and only when a bootloader reply arrives
		/// while no Device exists yet; each enumeration clears it first.
		/// </summary>
		bool isBrick;

		public UpdateBBR()
		{
			m_bFoundOBi = false;
			isBrick = false;
		}

		public bool Brick
		{
			get { return isBrick; }
		}

		public override void Dispose()
		{
			FreeMemory();
		}

		/// <summary>
		/// Clears the message log, then fails, with m_bInProcess cleared, unless the base
		/// GetPCSerialAvailables succeeds for IC2_OBI88.
		/// </summary>
		public override bool StartCommunication()
		{
			///////////////////////////////////////
			//				RS232				//
			/////////////////////////////////////
			Parent.ClearMessages();
			if (!this.GetPCSerialAvailables(JalviNo.ICS.Device.IC2_OBI88))
			{
				m_bInProcess = false;
				return false;
			}

			return true;
		}

		public override bool FindOBiOrBlackBoxPlugInSerialPort()
		{
			bool result = false;

			// COM PORT
			Parent.AddMessage("Perform Enumeration in Serial Port " + GetWorkPort.CommPort + " ... ");
			// DONE is appended whatever the outcome; the result comes from m_bFoundOBi as
			// PerformEnumeration leaves it.
			this.PerformEnumeration();
			Parent.AppendMessage("DONE");
			result = m_bFoundOBi;

			return result;
		}

		/// <summary>
		/// zigbee_type is not used here: the Zigbee case always takes the handheld firmware file
		/// and the release version stored under IC2_OBI16. Any other processor leaves all three
		/// strings as the caller passed them.
		/// </summary>
		public override void GetFilename(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type, ref string filename, ref string version, ref string versionFile)
		{
			switch (processor)
			{
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
					Parent.AddMessage("Update MAIN Processor");
					filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_MAIN) + ".bin";
					versionFile = this.m_pParent.Release.GetVersion(JalviNo.ICS.Device.IC2_OBI88);
					version = this.Dev.m_strVersion;
					break;
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR:
					Parent.AddMessage("Update ZIGBEE Processor (Handheld)");
					filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_HANDHELD) + ".bin";
					versionFile = this.m_pParent.Release.GetVersion(JalviNo.ICS.Device.IC2_OBI16);
					version = this.Dev.m_strVersionZigbee;
					break;
			}
		}

		/// <summary>
		/// Obtain the product identification.
		/// </summary>
		/// <returns>The product ID.</returns>
		public override short GetDevice()
		{
			return JalviNo.ICS.Device.IC2_OBI88;
		}

		public override bool UpdateFirmware(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type)
		{
			byte[] pFirmware = null;
			long dwLen;
			string strFileName = "";
			string strPath = "";
			bool result = false;
			string strVersion = "";
			string strFileVersion = "";

			// Every path below reaches the matching ResetProcess and ResetProgressBar at the end,
			// since the method has a single return.
			SetProgressBar();
			SetProcess();

			m_pParent.AddMessage("");
			GetFilename(processor, zigbee_type, ref strFileName, ref strVersion, ref strFileVersion);
			// Equal versions skip the file and report success. The strings start empty, so for a
			// processor GetFilename does not handle, they stay equal and the method returns true
			// without sending anything.
			if (strVersion != strFileVersion)
			{
				Parent.AddMessage("   Verifying bin file ... ");
				// The file is looked up in the Bins folder under CurDir, using the name
				// GetFilename built from the device's firmware filename plus .bin.
				strPath = CurDir + "\\Bins\\" + strFileName;
				if (FindFile.ExistFile(strPath))
				{
					Parent.AppendMessage("PASS");
					if (LoadFile(strPath, out pFirmware, out dwLen))
					{
						switch (processor)
						{
							case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
								result = UpdateMainProcessor(pFirmware, dwLen);
								if (result == true)
								{
									// Column 3 is checked only when the update path, including the
									// post-reset verification, returned true.
									m_pParent.Grid.SetItemCheck(1, 3, true);
								}
								break;
							case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR:
								result = UpdateZigbeeProcessor(pFirmware, dwLen);
								if (result == true)
								{
									m_pParent.Grid.SetItemCheck(2, 3, true);
								}
								break;
						}
					}
					else
					{
						Parent.AppendMessage("FAIL");
						Parent.AddMessage("   STATUS: Cannot load file (" + strFileName + ")");
					}
				}
				else
				{
					Parent.AppendMessage("FAIL");
					Parent.AddMessage("   STATUS: File not found (" + strFileName + ")");
				}
			}
			else
			{
				result = true;
				Parent.AddMessage("   Firmware is up to date.");
			}

			if (pFirmware != null)
			{
				pFirmware = null;
			}
			System.GC.Collect();

			ResetProcess();
			ResetProgressBar();

			return result;
		}

		/// <summary>
		/// Returns true only if the start handshake, the full transfer and the post-reset
		/// verification all succeed; buffer holds len firmware bytes from LoadFile.
		/// </summary>
		private bool UpdateMainProcessor(byte[] buffer, long len)
		{
			int iRetry;
			bool flgSucess = false;
			int nRetry;
			bool flgSucessStartProtocol = false;
			bool flgFail;
			long i, j;
			int iPacket;
			byte byFrameNo;
			int iBlockSize = 512;
			// Twice the 512-byte block size, enough for a frame-number byte, up to 512 data bytes
			// and a checksum byte (514 in all).
			byte[] byBlock = new byte[2 * iBlockSize];
			byte byChk;
			bool result = false;
			StCiNetPacket stPkt;

			SetProgressBar();
			Parent.AddMessage("   Start protocol ... ");
			// Up to four start attempts. A wrong or missing reply closes the port, waits 2 s and
			// reopens it; the first such failure prints nothing, and later ones append FAIL. A
			// false return from StartMainFirmwareUpdate just uses up an attempt, with no port
			// reset.
			nRetry = 4;
			flgSucessStartProtocol = false;
			do
			{
				if (GetWorkPort.OBiProtocol.StartMainFirmwareUpdate())
				{
					stPkt = new StCiNetPacket();
					GetWorkPort.OBiProtocol.ReadMessage(ref stPkt, 2000);
					if (stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.UPGRADE_RESPOND_PROGRAM_COMMAND_START)
					{
						m_pParent.AppendMessage("OK");
						flgSucessStartProtocol = true;
					}
					else
					{
						GetWorkPort.PortSerial.Close();
						Win32.SleepInSec(2);
						GetWorkPort.PortSerial.ReOpen();
						if (nRetry != 4)
						{
							m_pParent.AppendMessage("FAIL");
							if (nRetry > 1)
							{
								m_pParent.AddMessage("   Retry start protocol ... ");
							}
						}
					}
				}
			} while (--nRetry > 0 && !flgSucessStartProtocol);

			if (flgSucessStartProtocol)
			{
				Parent.AddMessage("   Loading program ... ");
				iRetry = 3;
				flgSucess = false;
				// The whole image is resent up to three times. Each pass restarts at byte 0 and
				// frame 0 without a new start handshake.
				do
				{
					// Set Progress Bar Length
					m_pParent.PrgssBar.Maximum = (int)len;
					m_pParent.PrgssBar.Minimum = 0;
					m_pParent.PrgssBar.Value = 0;

					flgFail = false;
					iPacket = 0;
					byFrameNo = 0;
					for (i = 0; i < len && !flgFail; i++)
					{
						// Data bytes fill from index 1, leaving index 0 for the frame number. A
						// block closes on its 512th byte or on the file's last byte; with len
						// 1000, the first block carries bytes 0–511 and the second bytes 512–999
						// (488 bytes).
						if (iPacket < iBlockSize - 1 && i < len - 1)
						{
							byBlock[iPacket + 1] = buffer[i];
							iPacket++;
						}
						else
						{
							byBlock[iPacket + 1] = buffer[i];
							iPacket++;
							byBlock[0] = byFrameNo;
							iPacket++;

							// Calculate Checksum
							for (j = 0, byChk = 0; j < iPacket; j++)
							{
								// The checksum is the byte sum, wrapping modulo 256, of the frame
								// number and the data. It goes after the data, so a full block is
								// sent as 514 bytes and the 488-byte tail block as 490.
								byChk += byBlock[j];
							}
							byBlock[iPacket++] = byChk;

							// Each block gets up to three sends. It counts as acknowledged only by
							// a block response with a non-empty payload whose first byte is this
							// frame number plus one (wrapping, so 255 is answered by 0); that byte
							// becomes the next frame number.
							nRetry = 3;
							flgSucessStartProtocol = false;
							do
							{
								if (GetWorkPort.OBiProtocol.SendMainFirmwareBlock(byBlock, iPacket))
								{
									stPkt = new StCiNetPacket();
									GetWorkPort.OBiProtocol.ReadMessage(ref stPkt, 2000);
									if (stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.UPGRADE_RESPOND_PROGRAM_COMMAND_BLOCK)
									{
										int iLenData;
										iLenData = Win32.ntohs(stPkt.stHeader.wPacketLen) - 8;
										if (iLenData != 0)
										{
											if (stPkt.pData[0] == (byte)(byFrameNo + 1))
											{
												byFrameNo = stPkt.pData[0];
												flgSucessStartProtocol = true;
											}
											else
											{
												flgSucessStartProtocol = false;
											}
										}
									}
								}
							} while (--nRetry > 0 && !flgSucessStartProtocol);

							// nRetry reaches 0 both when all three sends failed and when the third
							// send succeeded, so the flag is what tells the two apart.
							if (nRetry == 0 && !flgSucessStartProtocol)
							{
								flgFail = true;
							}
							else
							{
								// Start to fill information.
								for (j = 0; j < 2 * iBlockSize; j++)
								{
									byBlock[j] = 0;
								}
								// With the buffer cleared above, filling restarts at index 1 for
								// the next block. The progress bar, whose Maximum is len, then
								// moves to the index of this block's last byte.
								iPacket = 0;

								// Obtain Currend Block
								m_pParent.PrgssBar.Value = (int)i;
							} // Send Packet ... OK
						} // Block Number
					} // For

					if (flgFail)
					{
						Win32.SleepInSec(2);
						m_pParent.AppendMessage("FAIL");
						if (iRetry > 1)
						{
							m_pParent.AddMessage("   Retry load program ... ");
						}
					}
					else
					{
						flgSucess = true;
					}
				} while (--iRetry > 0 && !flgSucess);

				if (flgSucess)
				{
					StCiNetPacket stPktEnq;
					int n;
					bool flgReadStatus;

					stPktEnq = new StCiNetPacket();
					// Verification polls the unit up to 11 times, sleeping 3 s before each
					// enumeration and waiting up to 1 s for the reply, so it can take over 30 s
					// while the device resets.
					n = 11;
					m_pParent.AppendMessage("OK");
					m_pParent.AddMessage("   Wait a second while device is resetting ... ");

					flgReadStatus = false;
					do
					{
						Win32.SleepInSec(3);
						// Enumeration... R.S. 10/31/2012
						if (GetWorkPort.OBiProtocol.Enumeration())
						{
							// Read Response
							GetWorkPort.OBiProtocol.ReadMessage(ref stPktEnq, 1000);
							if (stPktEnq.stHeader.byCmd == (byte)JalviNo.ICS.Device.ENQ_COMMAND)
							{
								// Obtain Data
								int iRet;
								iRet = Win32.ntohs(stPktEnq.stHeader.wPacketLen) - (int)(JalviNo.PROTOCOL.CICommon.FDXHDR_LEN);
								if (iRet != 0)
								{
									// Only an enumeration reply whose payload byte 10 equals
									// IC2_OBI88 counts. An existing m_Device keeps its other
									// fields and takes only the two new version strings, which are
									// also written to grid column 1.
									if (stPktEnq.pData[10] == JalviNo.ICS.Device.IC2_OBI88)
									{
										if (m_Device == null)
										{
											m_Device = new JalviNo.ICS.Device(stPktEnq.pData, iRet);
										}
										else
										{
											// Just change the version
											JalviNo.ICS.Device temp;
											temp = new Device(stPktEnq.pData, iRet);
											m_Device.m_strVersion = temp.m_strVersion;
											m_Device.m_strVersionZigbee = temp.m_strVersionZigbee;
											temp = null;
											System.GC.Collect();
										}
										flgReadStatus = true;
										Parent.Grid.SetItemText(1, 1, m_Device.m_strVersion);
										Parent.Grid.SetItemText(2, 1, m_Device.m_strVersionZigbee);
									}
								}
							}
						}
					} while (--n > 0 && !flgReadStatus);

					if (flgReadStatus)
					{
						m_pParent.AppendMessage("OK");
						result = true;
						m_pParent.AddMessage("");
						m_pParent.AddMessage("Main Processor Update Completed.");
						m_pParent.AddMessage("");
					}
					else
					{
						m_pParent.AppendMessage("FAIL");
						// Fail cannot verify
						m_pParent.AddMessage("   Verification ... FAIL");
					}
				}
			}

			ResetProgressBar();

			byBlock = null;
			System.GC.Collect();

			return result;
		}

		/// <summary>
		/// Same block transfer and verification as UpdateMainProcessor, but with the Zigbee start
		/// and block commands. The start phase has three attempts; each failed reply waits 2 s and
		/// appends FAIL, without reopening the port.
		/// </summary>
		private bool UpdateZigbeeProcessor(byte[] buffer, long len)
		{
			int iRetry;
			bool flgSucess = false;
			int nRetry;
			bool flgSucessStartProtocol = false;
			bool flgFail;
			long i, j;
			int iPacket;
			byte byFrameNo;
			int iBlockSize = 512;
			byte[] byBlock = new byte[2 * iBlockSize];
			byte byChk;
			bool result = false;
			StCiNetPacket stPkt;

			SetProgressBar();
			Parent.AddMessage("   Start protocol ... ");
			nRetry = 3;
			flgSucessStartProtocol = false;
			do
			{
				if (GetWorkPort.OBiProtocol.StartZigbeeFirmwareUpdate())
				{
					stPkt = new StCiNetPacket();
					GetWorkPort.OBiProtocol.ReadMessage(ref stPkt, 2000);
					if (stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.UPGRADE_RESPOND_ZIGBEE_COMMAND_START)
					{
						m_pParent.AppendMessage("OK");
						flgSucessStartProtocol = true;
					}
					else
					{
						Win32.SleepInSec(2);
						m_pParent.AppendMessage("FAIL");
						if (nRetry > 1)
						{
							m_pParent.AddMessage("   Retry start protocol ... ");
						}
					}
				}
			} while (--nRetry > 0 && !flgSucessStartProtocol);

			if (flgSucessStartProtocol)
			{
				Parent.AddMessage("   Loading program ... ");
				iRetry = 3;
				flgSucess = false;
				do
				{
					// Set Progress Bar Length
					m_pParent.PrgssBar.Maximum = (int)len;
					m_pParent.PrgssBar.Minimum = 0;
					m_pParent.PrgssBar.Value = 0;

					flgFail = false;
					iPacket = 0;
					byFrameNo = 0;
					for (i = 0; i < len && !flgFail; i++)
					{
						if (iPacket < iBlockSize - 1 && i < len - 1)
						{
							byBlock[iPacket + 1] = buffer[i];
							iPacket++;
						}
						else
						{
							byBlock[iPacket + 1] = buffer[i];
							iPacket++;
							byBlock[0] = byFrameNo;
							iPacket++;

							// Calculate Checksum
							for (j = 0, byChk = 0; j < iPacket; j++)
							{
								byChk += byBlock[j];
							}
							byBlock[iPacket++] = byChk;

							nRetry = 3;
							flgSucessStartProtocol = false;
							do
							{
								if (GetWorkPort.OBiProtocol.SendZigbeeFirmwareBlock(byBlock, iPacket))
								{
									stPkt = new StCiNetPacket();
									GetWorkPort.OBiProtocol.ReadMessage(ref stPkt, 2000);
									if (stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.UPGRADE_RESPOND_ZIGBEE_COMMAND_BLOCK)
									{
										int iLenData;
										iLenData = Win32.ntohs(stPkt.stHeader.wPacketLen) - (int)(JalviNo.PROTOCOL.CICommon.FDXHDR_LEN);
										if (iLenData != 0)
										{
											if (stPkt.pData[0] == (byte)(byFrameNo + 1))
											{
												byFrameNo = stPkt.pData[0];
												flgSucessStartProtocol = true;
											}
											else
											{
												flgSucessStartProtocol = false;
											}
										}
									} // Received Response
								} // Send Packet
							} while (--nRetry > 0 && !flgSucessStartProtocol);

							if (nRetry == 0 && !flgSucessStartProtocol)
							{
								flgFail = true;
							}
							else
							{
								// Start to fill information.
								for (j = 0; j < 2 * iBlockSize; j++)
								{
									byBlock[j] = 0;
								}
								iPacket = 0;

								// Obtain Currend Block
								m_pParent.PrgssBar.Value = (int)i;
							} // Send Packet ... OK
						} // Block Number
					} // For

					if (flgFail)
					{
						Win32.SleepInSec(2);
						m_pParent.AppendMessage("FAIL");
						if (iRetry > 1)
						{
							m_pParent.AddMessage("   Retry load program ... ");
						}
					}
					else
					{
						flgSucess = true;
					}
				} while (--iRetry > 0 && !flgSucess);

				if (flgSucess)
				{
					StCiNetPacket stPktEnq;
					int n;
					bool flgReadStatus;

					stPktEnq = new StCiNetPacket();
					n = 11;
					m_pParent.AppendMessage("OK");
					m_pParent.AddMessage("   Wait a second while device is resetting ... ");

					flgReadStatus = false;
					do
					{
						Win32.SleepInSec(3);
						// Enumeration... R.S. 10/31/2012
						if (GetWorkPort.OBiProtocol.Enumeration())
						{
							// Read Response
							GetWorkPort.OBiProtocol.ReadMessage(ref stPktEnq, 1000);
							if (stPktEnq.stHeader.byCmd == (byte)JalviNo.ICS.Device.ENQ_COMMAND)
							{
								// Obtain Data
								int iRet;
								iRet = Win32.ntohs(stPktEnq.stHeader.wPacketLen) - (int)(JalviNo.PROTOCOL.CICommon.FDXHDR_LEN);
								if (iRet != 0)
								{
									// Even after a Zigbee update, the unit is identified by its
									// IC2_OBI88 product byte, and success means getting this
									// reply, not the new Zigbee version matching the release.
									if (stPktEnq.pData[10] == JalviNo.ICS.Device.IC2_OBI88)
									{
										if (m_Device == null)
										{
											m_Device = new JalviNo.ICS.Device(stPktEnq.pData, iRet);
										}
										else
										{
											// Just change the version
											JalviNo.ICS.Device temp;
											temp = new Device(stPktEnq.pData, iRet);
											m_Device.m_strVersion = temp.m_strVersion;
											m_Device.m_strVersionZigbee = temp.m_strVersionZigbee;
											temp = null;
											System.GC.Collect();
										}
										flgReadStatus = true;
										Parent.Grid.SetItemText(1, 1, m_Device.m_strVersion);
										Parent.Grid.SetItemText(2, 1, m_Device.m_strVersionZigbee);
									}
								}
							}
						}
					} while (--n > 0 && !flgReadStatus);

					if (flgReadStatus)
					{
						m_pParent.AppendMessage("OK");
						result = true;
						m_pParent.AddMessage("");
						m_pParent.AddMessage("Zigbee Processor Update Completed.");
						m_pParent.AddMessage("");
					}
					else
					{
						m_pParent.AppendMessage("FAIL");
						// Fail cannot verify
						m_pParent.AddMessage("   Verification ... FAIL");
					}
				}
			}

			ResetProgressBar();

			byBlock = null;
			System.GC.Collect();

			return result;
		}

		/// <summary>
		/// Load a file from the disk.
		/// </summary>
		/// <param name="path">Complete path to the file.</param>
		/// <param name="buffer">Memory with the data.</param>
		/// <param name="len">Length of the data.</param>
		/// <returns>True is successful, false otherwise.</returns>
		private bool LoadFile(string path, out byte[] buffer, out long len)
		{
			bool result = false;

			try
			{
				FileStream pFile = System.IO.File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None);
				len = pFile.Length;
				buffer = new byte[len];
				pFile.Read(buffer, 0, (int)len);
				pFile.Close();

				result = true;
			}
			catch
			{
				buffer = null;
				len = 0;
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Clears m_bFoundOBi and isBrick, sends one enumeration and reads the reply with a 1 s
		/// timeout. An ENQ reply for IC2_OBI88 fills the grid and marks the unit found, and a
		/// program-start reply means the unit is in its bootloader. Any other reply, or a failed
		/// send, leaves the unit not found.
		/// </summary>
		private void PerformEnumeration()
		{
			StCiNetPacket stPkt;
			stPkt = new StCiNetPacket();
			m_bFoundOBi = false;
			isBrick = false;
			// Enumeratio
			if (GetWorkPort.OBiProtocol.Enumeration())
			{
				// Read Response
				GetWorkPort.OBiProtocol.ReadMessage(ref stPkt, 1000);
				if (stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.ENQ_COMMAND)
				{
					// Obtain Data
					int iRet;
					iRet = Win32.ntohs(stPkt.stHeader.wPacketLen) - (int)(JalviNo.PROTOCOL.CICommon.FDXHDR_LEN);
					if (iRet != 0)
					{
						if (stPkt.pData[10] == JalviNo.ICS.Device.IC2_OBI88)
						{
							string strVersion;
							string strVersionZigbee;
							// These are the release versions used for comparison: main under
							// IC2_OBI88, Zigbee under IC2_OBI16.
							strVersion = m_pParent.Release.GetVersion(JalviNo.ICS.Device.IC2_OBI88);
							strVersionZigbee = m_pParent.Release.GetVersion(JalviNo.ICS.Device.IC2_OBI16);

							if (m_Device == null)
							{
								m_Device = new JalviNo.ICS.Device(stPkt.pData, iRet);
							} // Instance of a Device
							else
							{
								// Just change the version
								JalviNo.ICS.Device temp;
								temp = new Device(stPkt.pData, iRet);
								m_Device.m_strVersion = temp.m_strVersion;
								m_Device.m_strVersionZigbee = temp.m_strVersionZigbee;
								temp = null;
								System.GC.Collect();
							}
							Parent.Grid.SetItemText(1, 1, m_Device.m_strVersion);
							Parent.Grid.SetItemText(2, 1, m_Device.m_strVersionZigbee);
							// MAIN
							m_pParent.Grid.SetItemText(1, 2, strVersion);
							// The comparison is exact string equality, so the check reflects only
							// whether the two version texts match.
							if (m_Device.m_strVersion == strVersion)
							{
								m_pParent.Grid.SetItemCheck(1, 3, true);
							}
							else
							{
								m_pParent.Grid.SetItemCheck(1, 3, false);
							}
							// ZIGBEE
							m_pParent.Grid.SetItemText(2, 2, strVersionZigbee);
							if (m_Device.m_strVersionZigbee == strVersionZigbee)
							{
								m_pParent.Grid.SetItemCheck(2, 3, true);
							}
							else
							{
								m_pParent.Grid.SetItemCheck(2, 3, false);
							}
							m_bFoundOBi = true;
						}
					}
				} // Event ID Received
				else if (stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.UPGRADE_RESPOND_PROGRAM_COMMAND_START)
				{
					// A reply to the program-start command means the unit is in bootloader mode
					// with no version to read, so only the product ID is set. A new Device is
					// created when none exists, and only then is a TID of 0x01 taken as a brick.
					if (m_Device == null)
					{
						m_Device = new Device();
						m_Device.m_ProductID = JalviNo.ICS.Device.IC2_OBI88;
						//Check for an OBi88 brick
						if(stPkt.stHeader.byTID == 0x01 && stPkt.stHeader.byCmd == (byte)JalviNo.ICS.Device.UPGRADE_RESPOND_PROGRAM_COMMAND_START)
							isBrick = true;
					} // Instance of a Device
					else
					{
						m_Device.m_ProductID = JalviNo.ICS.Device.IC2_OBI88;
					}

					// Row 1 shows the bootloader state and row 2's version cell is cleared; the
					// column 3 checks are left as they were.
					Parent.Grid.SetItemText(1, 1, "Bootloader mode");

					Parent.Grid.SetItemText(2, 1, "");
					m_bFoundOBi = true;
				} // Empty device for bootloader mode
			} // Enumeration
		}
	} // Class
} // Namespace
