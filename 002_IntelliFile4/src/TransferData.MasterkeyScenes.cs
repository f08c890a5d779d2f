using System;
using System.Windows.Forms;
using JalviNo;
using JalviNo.IC2;
using LorvoTia;
using DravaNor;
using DravaNor.Communication;
using DravaNor.Communication.Messages;
using DravaNor.Communication.Protocol;

using LorvoTia.Common;
using static LorvoTia.Common.CiNet;

namespace IntelliFile4
{
	/// <summary>
	/// Data transfer.
	/// </summary>
	public partial class TransferData
	{
		#region Get	 MSU CI-NET		functions
		/// <summary>
		/// Dispatch to get MSU TVInputManager.
		/// </summary>
		/// <returns>Result of the get TV input manager from MSU process.</returns>
		private bool DispatchGetMSUTelevisionInputManager()
		{
			// Vars.
			bool	bEnd = false;
			StCiNetPacket		CiNetPacket;

			// Get messages loop.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Packets for any other command are consumed and discarded, not left in the queue.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data len.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					// if there are no errors
					if	(iLen != 0)
					{
						// Byte 0 echoes the command and byte 1 the payload length. A reply that
						// fails either test is dropped and the loop reads the next queued packet.
						// If the queue runs dry first, false is returned and no field is changed.
						if(CiNetPacket.pData[0] == 68  &&
							CiNetPacket.pData[1] == TV_INPUT_MANAGER_LEN)
						{
							// Index.
							int	iIndex = 2;

							// Any value other than 1 reads as disabled. The field order must match
							// SetMSUTelevisionInputManager: flag, key code, port, normal turn on,
							// power failure, total inputs, names, then method bytes.
							m_pParent.MSUDS.TVInputManager.EnableToUseTVInputManager = (CiNetPacket.pData[iIndex++] == 1 ? true : false);
							
							// Data.
							byte 	key = CiNetPacket.pData[iIndex++];
							byte 	port = CiNetPacket.pData[iIndex++];
							m_pParent.MSUDS.TVInputManager.TVInputCommand.ByteSeqPort = port;
							m_pParent.MSUDS.TVInputManager.TVInputCommand.ByteKeyCode = key;

							// A 0xFF byte becomes the enum value -1. On the way back, the (byte)
							// cast of -1 in an unchecked context gives 0xFF again, so the marker
							// round-trips. Both branches consume exactly one byte.
							if (CiNetPacket.pData[iIndex] == 0xFF)
							{
								iIndex++;
								m_pParent.MSUDS.TVInputManager.NormalTurnOn = unchecked((EnTVInputSetup)(-1));
							} else {
								m_pParent.MSUDS.TVInputManager.NormalTurnOn = (EnTVInputSetup) CiNetPacket.pData[iIndex++];
							}

							if (CiNetPacket.pData[iIndex] == 0xFF)
							{
								iIndex++;
								m_pParent.MSUDS.TVInputManager.PowerFailure = unchecked((EnTVInputSetup)(-1));
							} else {
								m_pParent.MSUDS.TVInputManager.PowerFailure = (EnTVInputSetup) CiNetPacket.pData[iIndex++];
							}

							m_pParent.MSUDS.TVInputManager.TotalInputs = (int) CiNetPacket.pData[iIndex++];
							// This always reads RS232_PARAMETERS_BUFFER_LEN fixed 20-byte name
							// fields, whatever TotalInputs says. The slot is i/20, so i = 40 fills
							// name 2.
							for(int i=0; i<(20 * RS232_PARAMETERS_BUFFER_LEN); i+=20)
							{
								string name = "";
								// The helper returns the index just past the field. It must be
								// assigned back, or every name would be read from the same bytes.
								iIndex = FillBytesArrayInString(ref name, 20, CiNetPacket.pData, iIndex);
								m_pParent.MSUDS.TVInputManager.TVInputNames[(int)(i/20)] = name;
							}
				
							// Each byte carries the TV input methods of two master keys. The high
							// nibble belongs to key i. When MaxMasterKeys exceeds
							// MaxMasterKeysTiny, the low nibble belongs to key i +
							// MaxMasterKeysTiny; otherwise it is ignored. For example, with
							// MaxMasterKeysTiny 8 and byte 0x35 read for key 3, key 3 gets 3 and
							// key 11 gets 5.
							for (int i = 1; i <= m_pParent.MSUDS.MaxMasterKeysTiny; ++i)
							{
								byte mk = CiNetPacket.pData[iIndex++];

								if (m_pParent.MSUDS.MaxMasterKeys <= m_pParent.MSUDS.MaxMasterKeysTiny)
								{
									MasterKey k = m_pParent.MSUDS.GetMasterKeyByNum(i);
									k.TVInputMethod = ((mk & 0xF0) >> 4);
								} else {
									MasterKey k1 = m_pParent.MSUDS.GetMasterKeyByNum(i);
									MasterKey k2 = m_pParent.MSUDS.GetMasterKeyByNum(i+m_pParent.MSUDS.MaxMasterKeysTiny);
									k1.TVInputMethod = ((mk & 0xF0) >> 4);
									k2.TVInputMethod = (mk & 0x0F);
								}
							}

							// Only a fully parsed reply ends the loop and makes the method return
							// true.
							bEnd = true;
						}
					}
				}
			}

			return bEnd;
		}
		#endregion

		#region Set MSU CI-NetFunctions
		/// <summary>
		/// Send command to set TV input manager.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUTelevisionInputManager()
		{
			bool bRet = false;
			// The whole manager goes as a single page, so the bar range is 0 to 1.
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);

			// Buffer.
			byte[] buffer = new byte[TV_INPUT_MANAGER_BUFFER_LEN];
			int i;
			int iIndex = 0;

			// Set command.
			buffer[iIndex++] = 68;
			
			// TV Input manager size.
			buffer[iIndex++] = (byte) TV_INPUT_MANAGER_LEN;

			// The field order must match DispatchGetMSUTelevisionInputManager, which reads the key
			// code before the port, just as they are written here.
			buffer[iIndex++] = (m_pParent.MSUDS.TVInputManager.EnableToUseTVInputManager)?(byte)1:(byte)0;
			
			// Data
			buffer[iIndex++] = (byte)m_pParent.MSUDS.TVInputManager.TVInputCommand.ByteKeyCode;
			buffer[iIndex++] = (byte)m_pParent.MSUDS.TVInputManager.TVInputCommand.ByteSeqPort;
			buffer[iIndex++] = (byte)m_pParent.MSUDS.TVInputManager.NormalTurnOn;
			buffer[iIndex++] = (byte)m_pParent.MSUDS.TVInputManager.PowerFailure;
			// TotalInputs is cut to a single byte. The name loop below still writes every slot
			// regardless of this count.
			buffer[iIndex++] = (byte)m_pParent.MSUDS.TVInputManager.TotalInputs;

			for (i = 0; i < RS232_PARAMETERS_BUFFER_LEN; ++i) {
				iIndex = FillStringInBytesArray(ref buffer, iIndex, m_pParent.MSUDS.TVInputManager.TVInputNames[i], 20);
			}
			
			// This mirrors the read side. Key i goes in the high nibble and key i +
			// MaxMasterKeysTiny in the low one, or 0 when there is no second bank. Methods 3 and 5
			// give 0x35. A method above 15 loses its upper bits to the masks.
			for (i = 1; i <= m_pParent.MSUDS.MaxMasterKeysTiny; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				if (m_pParent.MSUDS.MaxMasterKeys <= m_pParent.MSUDS.MaxMasterKeysTiny)
				{
					byte b = (byte)mk.TVInputMethod;
					byte b2 = (byte)0;
					buffer[iIndex++] = (byte)( ((b << 4) & 0xF0) | (b2 & 0x0F) );
				} else {
					MasterKey mk2 = m_pParent.MSUDS.GetMasterKeyByNum(i+m_pParent.MSUDS.MaxMasterKeysTiny);
					byte b = (byte)mk.TVInputMethod;
					byte b2 = (byte)mk2.TVInputMethod;
					buffer[iIndex++] = (byte)( ((b << 4) & 0xF0) | (b2 & 0x0F) );
				}
			}
			// The terminating 0xFF is counted in iIndex, so it is part of the length sent.
			buffer[iIndex++] = 255;

			// Page sent.
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) 68, GetIPAddress(), buffer, iIndex);

			// Clear memory.
			buffer = null;
			// This forces a full collection after every page, which costs a blocking pause per
			// message.
			System.GC.Collect();

			// Increment bar.
			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

			// The bar has already been advanced, so it moves even when the ACK fails.
			return bRet;
		}
		#endregion

		#region MSU Get (MK Scene ) Functions
		#region Get MSU MasterKey Scene InitialSequence
		/// <summary>
		/// Get MSU MasterKey Scene InitialSequence.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene InitialSequence process.</returns>
		private bool GetMSUMasterkeySceneInitialSequence()
		{
			// Vars.
			bool	bRet = true;

			// One request is sent per key, from 1 to MaxMasterKeysTiny. The loop stops at the
			// first key whose reply is not parsed and returns false. With MaxMasterKeysTiny 0,
			// nothing is sent and true is returned. The bar advances even for the failing key.
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				// The key number goes out as a single byte.
				BuildAndSendGetMessage((byte) 61, (byte) i);
				bRet = DispatchGetMKSceneInitialSequence();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene initial sequence.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene initial sequence to MSU process.</returns>
		private bool DispatchGetMKSceneInitialSequence()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to command PROC_GET_MK_INIT_SCENE.
						if(CiNetPacket.pData[0] == 61 && CiNetPacket.pData[1] == MK_INIT_SCENE_TAG_LEN)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							Sequence		TV1Seq = null;
							Sequence		TV2Seq = null;

							// The key number comes from the reply, not the request, so a reply for
							// another key fills that key instead. An unknown key number gives
							// null; the packet is then dropped and the loop keeps reading.
							if(mk != null)
							{
								// Scene automation bypass.
								mk.AutomationBypass = ((CiNetPacket.pData[iIndex++] == 1) ? true : false);

								// TV1
								TV1Seq = mk.Event8.TV1InitialSeq;
								// AddToSeq advances iIndex past the sequence. The two bytes after
								// it are skipped so the TV2 sequence starts at its own offset.
								// Dropping either increment shifts every later field.
								AddToSeq(TV1Seq,CiNetPacket,ref iIndex);
								iIndex++; // TVName1Length
								iIndex++; // TVName1

								// TV2
								TV2Seq = mk.Event8.TV2InitialSeq;
								AddToSeq(TV2Seq,CiNetPacket,ref iIndex);
								
								// Created.
								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion

		#region Get MSU MasterKey Scene TVPower / RecvPower
		/// <summary>
		/// Get MSU MasterKey Scene TVPower / RecvPower.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene TVPower / RecvPower process.</returns>
		private bool GetMSUMasterkeySceneTelevisionStatus()
		{
			// Vars.
			bool	bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				BuildAndSendGetMessage((byte) 62, (byte) i);
				bRet = DispatchGetMKSceneTelevisionStatus();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene TVPower / RecvPower.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene TVPower / RecvPower to MSU process.</returns>
		private bool DispatchGetMKSceneTelevisionStatus()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to command PROC_GET_MK_POWER_STATUS.
						if(CiNetPacket.pData[0] == 62 && CiNetPacket.pData[1] == 5)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							// The reply after the key number holds the TV1 port byte (skipped),
							// TV1 power, the TV2 port byte (skipped) and TV2 power. The length
							// byte 5 counts the key number plus these four bytes.
							if(mk != null)
							{
								// portNumberAndType for TV1
								iIndex++;
								if (CiNetPacket.pData[iIndex] == 0xFF) {
									iIndex++;
									// 0xFF maps to -1, which the writer's (byte) cast turns back
									// into 0xFF.
									mk.Event8.TVPowerEvent = (EnComponentState)(-1);
								}
								else
									mk.Event8.TVPowerEvent = (EnComponentState) CiNetPacket.pData[iIndex++];

								// portNumberAndType for TV2
								iIndex++;
								if (CiNetPacket.pData[iIndex] == 0xFF) {
									iIndex++;
									mk.Event8.TV2PowerEvent = (EnComponentState)(-1);
								}
								else
									mk.Event8.TV2PowerEvent = (EnComponentState)  CiNetPacket.pData[iIndex++];

								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion

		#region Get MSU MasterKey Scene RecPowerEvent
		/// <summary>
		/// Get MSU MasterKey Scene RecPowerEvent.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene RecPowerEvent process.</returns>
		private bool GetMSUMasterkeySceneReceiverStatus()
		{
			// Vars.
			bool	bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				BuildAndSendGetMessage((byte) 63, (byte) i);
				bRet = DispatchGetMKSceneReceiverStatus();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene RecPowerEvent.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene RecPowerEvent to MSU process.</returns>
		private bool DispatchGetMKSceneReceiverStatus()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to command PROC_GET_MK_RECEIVER_POWER.
						if(CiNetPacket.pData[0] == 63 && CiNetPacket.pData[1] == 3)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							// After the key number come the receiver port byte (skipped) and the
							// power value. The length byte 3 counts these three bytes.
							if(mk != null)
							{
								// portNumberAndType
								iIndex++;

								if (CiNetPacket.pData[iIndex] == 0xFF) {
									iIndex++;
									mk.Event8.RecPowerEvent = (EnComponentState)(-1);
								}
								else 
									mk.Event8.RecPowerEvent = (EnComponentState)  CiNetPacket.pData[iIndex++];

								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion

		#region Get MSU MasterKey Scene TVInputSequence
		/// <summary>
		/// Get MSU MasterKey Scene TVInputSequence.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene TVInputSequence process.</returns>
		private bool GetMSUMasterkeySceneTelevisionInputSequence()
		{
			// Vars.
			bool	bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				BuildAndSendGetMessage((byte) 64, (byte) i);
				bRet = DispatchGetMKSceneTelevisionInputSequence();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene TVInputSequence.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene TVInputSequence to MSU process.</returns>
		private bool DispatchGetMKSceneTelevisionInputSequence()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to command PROC_GET_MK_TV_SELECTION_SCENE.
						if(CiNetPacket.pData[0] == 64 && CiNetPacket.pData[1] == MK_SCENE_TV_INPUT_SEQ_TAG_LEN)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							Sequence		TV1InputSeq = null;
							Sequence		TV2InputSeq = null;

							if(mk != null)
							{

								// TV1
								TV1InputSeq = mk.Event8.TV1InputSeq;
								// As with the initial sequence, the two bytes after TV1 are
								// skipped so TV2 starts at the right offset.
								AddToSeq(TV1InputSeq,CiNetPacket,ref iIndex);
								iIndex++; // TVName1 length
								iIndex++; // TVName1

								// TV2
								TV2InputSeq = mk.Event8.TV2InputSeq;
								AddToSeq(TV2InputSeq,CiNetPacket,ref iIndex);
								
								// Created.
								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion

		#region Get MSU MasterKey Scene RecInputSequence
		/// <summary>
		/// Get MSU MasterKey Scene RecInputSequence.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene RecInputSequence process.</returns>
		private bool GetMSUMasterkeySceneReceiverInputSequence()
		{
			// Vars.
			bool	bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				BuildAndSendGetMessage( (byte) 65, (byte) i);
				bRet = DispatchGetMKSceneReceiverInputSequence();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene RecInputSequence.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene RecInputSequence to MSU process.</returns>
		private bool DispatchGetMKSceneReceiverInputSequence()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to command PROC_GET_MK_RECEIVER_SELECTION_SCENE.
						if(CiNetPacket.pData[0] == 65 && CiNetPacket.pData[1] == 67)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							Sequence		TV1Seq = null;
							
							// A single receiver sequence follows the key number, with no skipped
							// bytes.
							if(mk != null)
							{
								// AVR
								TV1Seq = mk.Event8.RecvInputSeq;
								AddToSeq(TV1Seq,CiNetPacket,ref iIndex);
								
								// Created.
								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion

		#region Get MSU MasterKey Scene RecSurroundInputSequence
		/// <summary>
		/// Get MSU MasterKey Scene RecSurroundInputSequence.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene RecSurroundInputSequence process.</returns>
		private bool GetMSUMasterkeySceneReceiverSurroundSequence()
		{
			// Vars.
			bool	bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				// The command byte here is the SYSTEM_ON_TAG_LEN constant. The dispatcher, the set
				// message and SendAndWaitACK use the same constant, so they must stay equal.
				BuildAndSendGetMessage((byte) SYSTEM_ON_TAG_LEN, (byte) i);
				bRet = DispatchGetMKSceneReceiverSurroundSequence();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene RecSurroundInputSequence.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene RecSurroundInputSequence to MSU process.</returns>
		private bool DispatchGetMKSceneReceiverSurroundSequence()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to receiver surround sequence command.
						if(CiNetPacket.pData[0] == (byte) SYSTEM_ON_TAG_LEN && CiNetPacket.pData[1] == 67)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							Sequence		TV1Seq = null;
							
							if(mk != null)
							{
								// AVR
								TV1Seq = mk.Event8.RecvSurrInputSeq;
								AddToSeq(TV1Seq,CiNetPacket,ref iIndex);
								
								// Created.
								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion

		#region Get MSU MasterKey Scene EndingSequence
		/// <summary>
		/// Get MSU MasterKey Scene EndingSequence.
		/// </summary>
		/// <returns>Result of the Get MSU MasterKey Scene EndingSequence process.</returns>
		private bool GetMSUMasterkeySceneEndingSequence()
		{
			// Vars.
			bool	bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				BuildAndSendGetMessage((byte) 67, (byte) i);
				bRet = DispatchGetMKSceneReceiverEndingSequence();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages();
			}

			return bRet;
		}

		/// <summary>
		/// Dispatch to get MK Scene EndingSequence.
		/// </summary>
		/// <returns>Result of the dispatch to get MK Scene EndingSequence to MSU process.</returns>
		private bool DispatchGetMKSceneReceiverEndingSequence()
		{
			// Vars.
			bool			bEnd = false;
			StCiNetPacket	CiNetPacket;

			// Get messages.
			while(bEnd == false && m_UDPMsg.GetMessage(out CiNetPacket))
			{
				// Get command.
				if(CiNetPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// Data length.
					int iLen = Win32.ntohs(CiNetPacket.stHeader.wPacketLen) - 8;
					
					if(iLen != 0)
					{
						// Check reply to command PROC_GET_MK_ENDING_SCENE.
						if(CiNetPacket.pData[0] == 67 && CiNetPacket.pData[1] == MK_SCENE_END_SEQ_TAG_LEN)
						{
							// Create index.
							int iIndex = 2;

							// Get MK number.
							int mk_number = CiNetPacket.pData[iIndex++];

							// Get MK key.
							MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);

							Sequence		TV1Seq = null;
							Sequence		TV2Seq = null;
							Sequence		MkSeq = null;
							
							if(mk != null)
							{
								// TV1
								TV1Seq = mk.Event8.TV1EndSeq;
								// Three sequences follow: TV1, TV2 and the master key's own. Two
								// bytes are skipped after each of the first two.
								AddToSeq(TV1Seq,CiNetPacket,ref iIndex);
								iIndex++; // TVName1Length
								iIndex++; // TVName1

								// TV2
								TV2Seq = mk.Event8.TV2EndSeq;
								AddToSeq(TV2Seq,CiNetPacket,ref iIndex);
								iIndex++; // TVName2Length
								iIndex++; // TVName2

								// MK
								MkSeq = mk.Event8.MkEndSeq;
								AddToSeq(MkSeq,CiNetPacket,ref iIndex);
									
								// Created.
								bEnd = true;
							}
						}
					}
				}
			}
			return bEnd;
		}
		#endregion
		#endregion

		#region Set MSU MasterKey Scene Functions
		#region Set MSU MasterKey Scene InitialSequence
		/// <summary>
		/// Send command to set MSU MasterKey Scene InitialSequence.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneInitialSequence()
		{
			bool bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			// The loop stops at the first key whose send fails. Only keys 1 to MaxMasterKeysTiny
			// are sent, and the bar advances even for the failing key.
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneInitialSequence(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}

		/// <summary>
		/// Send command to set MSU MasterKey Scene InitialSequence.
		/// </summary>
		/// <param name="mk_number">MasterKey number.</param>
		/// <param name="mk">MasterKey instance.</param>
		/// <returns>result of command.</returns>
		private bool SendMasterkeySceneInitialSequence(int mk_number, MasterKey mk)
		{
			bool bRet = false;

			// Buffer.
			byte[] buffer = new byte[240];
			int iIndex = 0;
			int i;

			// Set command.
			buffer[iIndex++] = 61;
			
			// BTM Init scene size.
			buffer[iIndex++] = (byte) MK_INIT_SCENE_TAG_LEN;

			// MK number
			buffer[iIndex++] = (byte)mk_number;

			buffer[iIndex++] = (mk.AutomationBypass)?(byte)1:(byte)0;

			// At most BTM_LEN items are copied. The fill loop then pads from i up to BTM_LEN
			// inclusive, so each sequence always takes BTM_LEN + 1 pairs. With 3 items and BTM_LEN
			// 10, 3 pairs are copied and 8 zero pairs are added.
			for (i=0; i<mk.Event8.TV1InitialSeq.Count && i < BTM_LEN; ++i)
			{
				SeqItem seqitem = mk.Event8.TV1InitialSeq.GetSequenceItem(i);
				buffer[iIndex++] = seqitem.ByteKeyCode;
				buffer[iIndex++] = seqitem.ByteSeqPort;
			}

			// Fill unused sequence items.
			for (; i<BTM_LEN + 1; i++)
			{
				buffer[iIndex++] = 0; // ByteKeyCode
				buffer[iIndex++] = 0; // PortNumberAndType
			}

			// i restarts at 0 for the second sequence; the first fill loop left it at BTM_LEN + 1.
			for (i=0; i<mk.Event8.TV2InitialSeq.Count && i < BTM_LEN; ++i)
			{
				SeqItem seqitem = mk.Event8.TV2InitialSeq.GetSequenceItem(i);
				buffer[iIndex++] = seqitem.ByteKeyCode;
				buffer[iIndex++] = seqitem.ByteSeqPort;
			}

			// Fill unused sequence items.
			for (; i<BTM_LEN + 1; i++)
			{
				buffer[iIndex++] = 0; // ByteKeyCode
				buffer[iIndex++] = 0; // PortNumberAndType
			}

			// Page sent.
			buffer[iIndex++] = 0xFF;
			// The page is counted before the send, so failed pages are included.
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) 61, GetIPAddress(), buffer, iIndex); 
			buffer = null;
			System.GC.Collect();

			return bRet;
		}
		#endregion

		#region Set MSU MasterKey Scene TVPower / RecPower status
		/// <summary>
		/// Send command to set MSU MasterKey Scene TVPower.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneTelevisionStatus()
		{
			bool bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneTelevisionStatus(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}

		/// <summary>
		/// Send command to set MSU MasterKey Scene TVPower.
		/// </summary>
		/// <param name="mk_number">MasterKey number.</param>
		/// <param name="mk">MasterKey instance.</param>
		/// <returns>result of command.</returns>
		private bool SendMasterkeySceneTelevisionStatus(int mk_number, MasterKey mk)
		{
			bool bRet = false;

			// Buffer.
			byte[] buffer = new byte[6 + 2];
			int iIndex = 0;

			// Set command.
			buffer[iIndex++] = 62;
			
			// BTM Init scene size.
			buffer[iIndex++] = 5;

			// MK number
			buffer[iIndex++] = (byte)mk_number;

			// portNumberAndType for TV
			byte portNumber = (byte) m_pParent.MainForm.m_pMSU.GetPortNumberForTVRec(EnTVRecType.TV1);
			byte portType = (byte) m_pParent.MainForm.m_pMSU.GetPortTypeForTVRec(EnTVRecType.TV1);
			// The port type goes in the high nibble and the port number in the low one, so type 2
			// with number 3 gives 0x23. Values above 15 lose their upper bits. The port comes from
			// the unit's current TV assignment, not from the master key.
			buffer[iIndex++] = (byte) ( ((portType << 4) & 0xF0) | (portNumber & 0x0F) );
			
			// TVPowerEvent
			buffer[iIndex++] = (byte)mk.Event8.TVPowerEvent;

			// portNumberAndType for TV2
			portNumber = (byte) m_pParent.MainForm.m_pMSU.GetPortNumberForTVRec(EnTVRecType.TV2);
			portType = (byte) m_pParent.MainForm.m_pMSU.GetPortTypeForTVRec(EnTVRecType.TV2);
			buffer[iIndex++] = (byte) ( ((portType << 4) & 0xF0) | (portNumber & 0x0F) );
			
			// TV2PowerEvent
			buffer[iIndex++] = (byte)mk.Event8.TV2PowerEvent;

			// Page sent.
			buffer[iIndex++] = 0xFF;
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) 62, GetIPAddress(), buffer, iIndex); 
			buffer = null;
			System.GC.Collect();

			return bRet;
		}
		#endregion

		#region Set MSU MasterKey Scene  RecPower status
		/// <summary>
		/// Send command to set MSU MasterKey Scene RecPower.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneReceiverStatus()
		{
			bool bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneReceiverStatus(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}

		/// <summary>
		/// Send command to set MSU MasterKey Scene RecPower.
		/// </summary>
		/// <param name="mk_number">MasterKey number.</param>
		/// <param name="mk">MasterKey instance.</param>
		/// <returns>result of command.</returns>
		private bool SendMasterkeySceneReceiverStatus(int mk_number, MasterKey mk)
		{
			bool bRet = false;

			// Buffer.
			byte[] buffer = new byte[4 + 2];
			int iIndex = 0;

			// Set command.
			buffer[iIndex++] = 63;
			
			// BTM Init scene size.
			buffer[iIndex++] = 3;

			// MK number
			buffer[iIndex++] = (byte)mk_number;

			// portNumberAndType for receiver
			byte portNumber = (byte) m_pParent.MainForm.m_pMSU.GetPortNumberForTVRec(EnTVRecType.RECEIVER);
			byte portType = (byte) m_pParent.MainForm.m_pMSU.GetPortTypeForTVRec(EnTVRecType.RECEIVER);
			buffer[iIndex++] = (byte) ( ((portType << 4) & 0xF0) | (portNumber & 0x0F) );
			
			// RecPowerEvent
			buffer[iIndex++] = (byte)mk.Event8.RecPowerEvent;

			// Page sent.
			buffer[iIndex++] = 0xFF;
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) 63, GetIPAddress(), buffer, iIndex); 
			buffer = null;
			System.GC.Collect();

			return bRet;
		}
		#endregion

		#region Set MSU MasterKey Scene TVInputSequence
		/// <summary>
		/// Send command to set MSU MasterKey Scene TVInputSequence.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneTelevisionInputSequence()
		{
			bool bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneTelevisionInputSequence(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}

		/// <summary>
		/// Send command to set MSU MasterKey Scene TVInputSequence.
		/// </summary>
		/// <param name="mk_number">MasterKey number.</param>
		/// <param name="mk">MasterKey instance.</param>
		/// <returns>result of command.</returns>
		private bool SendMasterkeySceneTelevisionInputSequence(int mk_number, MasterKey mk)
		{
			bool bRet = false;

			// Buffer.
			// TV Select Scene length
			byte[] buffer = new byte[MK_SCENE_TV_INPUT_SEQ_BUFFER_LEN];
			int iIndex = 0;
			int i;

			// Set command.
			buffer[iIndex++] = 64;
			
			// BTM Init scene size.
			buffer[iIndex++] = (byte) MK_SCENE_TV_INPUT_SEQ_TAG_LEN;

			// MK number
			buffer[iIndex++] = (byte)mk_number;

			// Each of the two sequences is padded to BTM_LEN + 1 pairs. The buffer must therefore
			// hold 4 × (BTM_LEN + 1) + 4 bytes: three header bytes, both sequences and the 0xFF.
			for (i=0; i<mk.Event8.TV1InputSeq.Count && i < BTM_LEN; ++i)
			{
				SeqItem seqitem = mk.Event8.TV1InputSeq.GetSequenceItem(i);
				buffer[iIndex++] = seqitem.ByteKeyCode;
				buffer[iIndex++] = seqitem.ByteSeqPort;
			}

			// Fill unused sequence items.
			for (; i<BTM_LEN + 1; i++)
			{
				buffer[iIndex++] = 0; // ByteKeyCode
				buffer[iIndex++] = 0; // PortNumberAndType
			}

			for (i=0; i<mk.Event8.TV2InputSeq.Count && i < BTM_LEN; ++i)
			{
				SeqItem seqitem = mk.Event8.TV2InputSeq.GetSequenceItem(i);
				buffer[iIndex++] = seqitem.ByteKeyCode;
				buffer[iIndex++] = seqitem.ByteSeqPort;
			}

			// Fill unused sequence items.
			for (; i<BTM_LEN + 1; i++)
			{
				buffer[iIndex++] = 0; // ByteKeyCode
				buffer[iIndex++] = 0; // PortNumberAndType
			}

			// Page sent.
			buffer[iIndex++] = 0xFF;
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) 64, GetIPAddress(), buffer, iIndex); 
			buffer = null;
			System.GC.Collect();

			return bRet;
		}
		#endregion

		#region Set MSU MasterKey Scene RecVInputSequence
		/// <summary>
		/// Send command to set MSU MasterKey Scene RecVInputSequence.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneReceiverInputSequence()
		{
			bool bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneReceiverInputSequence(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}

		/// <summary>
		/// Send command to set MSU MasterKey Scene RecVInputSequence.
		/// </summary>
		/// <param name="mk_number">MasterKey number.</param>
		/// <param name="mk">MasterKey instance.</param>
		/// <returns>result of command.</returns>
		private bool SendMasterkeySceneReceiverInputSequence(int mk_number, MasterKey mk)
		{
			bool bRet = false;

			// Buffer.
			// TV Select Scene length
			byte[] buffer = new byte[MK_SCENE_TV_INPUT_SEQ_BUFFER_LEN-66];
			int iIndex = 0;
			int i;

			// Set command.
			buffer[iIndex++] = 65;
			
			// BTM Init scene size.
			buffer[iIndex++] = 0x43;

			// MK number
			buffer[iIndex++] = (byte)mk_number;

			// The single sequence is padded to BTM_LEN + 1 pairs like the others, so the reader
			// always finds a fixed-size block.
			for (i=0; i<mk.Event8.RecvInputSeq.Count && i < BTM_LEN; ++i)
			{
				SeqItem seqitem = mk.Event8.RecvInputSeq.GetSequenceItem(i);
				buffer[iIndex++] = seqitem.ByteKeyCode;
				buffer[iIndex++] = seqitem.ByteSeqPort;
			}

			// Fill unused sequence items.
			for (; i<BTM_LEN + 1; i++)
			{
				buffer[iIndex++] = 0; // ByteKeyCode
				buffer[iIndex++] = 0; // PortNumberAndType
			}

			// Page sent.
			buffer[iIndex++] = 0xFF;
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) 65, GetIPAddress(), buffer, iIndex); 
			buffer = null;
			System.GC.Collect();

			return bRet;
		}
		#endregion

		#region Set MSU MasterKey Scene RecSurroundInputSequence
		/// <summary>
		/// Send command to set MSU MasterKey Scene RecSurroundInputSequence.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneReceiverSurroundSequence()
		{
			bool bRet = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneReceiverSurroundSequence(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}

		/// <summary>
		/// Send command to set MSU MasterKey Scene RecSurroundInputSequence.
		/// </summary>
		/// <param name="mk_number">MasterKey number.</param>
		/// <param name="mk">MasterKey instance.</param>
		/// <returns>result of command.</returns>
		private bool SendMasterkeySceneReceiverSurroundSequence(int mk_number, MasterKey mk)
		{
			bool bRet = false;

			// Buffer.
			// TV Select Scene length
			byte[] buffer = new byte[MK_SCENE_TV_INPUT_SEQ_BUFFER_LEN-66];
			int iIndex = 0;
			int i;

			// Set command.
			buffer[iIndex++] = (byte) SYSTEM_ON_TAG_LEN;
			
			// BTM Init scene size.
			buffer[iIndex++] = 0x43;

			// MK number
			buffer[iIndex++] = (byte)mk_number;

			for (i=0; i<mk.Event8.RecvSurrInputSeq.Count && i < BTM_LEN; ++i)
			{
				SeqItem seqitem = mk.Event8.RecvSurrInputSeq.GetSequenceItem(i);
				buffer[iIndex++] = seqitem.ByteKeyCode;
				buffer[iIndex++] = seqitem.ByteSeqPort;
			}

			// Fill unused sequence items.
			for (; i<BTM_LEN + 1; i++)
			{
				buffer[iIndex++] = 0; // ByteKeyCode
				buffer[iIndex++] = 0; // PortNumberAndType
			}

			// Page sent.
			buffer[iIndex++] = 0xFF;
			m_iPagesSent++;

			// Send command.
			bRet = SendAndWaitACK((byte) SYSTEM_ON_TAG_LEN, GetIPAddress(), buffer, iIndex); 
			buffer = null;
			System.GC.Collect();

			return bRet;
		}
		#endregion

		#region Set MSU MasterKey Scene EndingSequence
		/// <summary>
		/// Send command to set MSU MasterKey Scene EndingSequence.
		/// </summary>
		/// <returns>result of command.</returns>
		private bool SetMSUMasterkeySceneEndingSequence()
		{
			bool bRet = true;

			// As in the other set loops, this stops at the first failed key and sends only keys 1
			// to MaxMasterKeysTiny.
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			for (int i=1; i <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet!=false; ++i)
			{
				MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bRet = SendMasterkeySceneReceiverEndingSequence(i,mk);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			}
			return bRet;
		}
		#endregion
		#endregion
	}
}
