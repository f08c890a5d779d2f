/*
 * Exchanges device setup records with a unit over CiNet UDP messages and keeps them in
 * m_pParent.MSUDS. Each Get method sends one request per item with BuildAndSendGetMessage. A
 * Dispatch method then drains m_UDPMsg until a packet whose command equals
 * m_CiNetProtocol.CommandExpected carries the expected tag and length bytes, and it parses that
 * payload into the model. Each Set method packs model records into byte buffers (tag, length,
 * fields, 0xFF terminator) and calls SendAndWaitACK, stopping at the first failed step. Readers
 * and writers depend on the same field order and widths, because FillBytesArrayInString,
 * FillStringInBytesArray and AddToSeq each move a running offset.
 */
using System;
using System.Windows.Forms;
using JalviNo;
using JalviNo.IC2;
using DravaNor;
using DravaNor.Communication;
using DravaNor.Communication.Messages;
using DravaNor.Communication.Protocol;
using LorvoTia.Common;
using static LorvoTia.Common.CiNet;


namespace IntelliFile4
{
	public partial class TransferData
	{
		#region PRIVATE DISPATCHING METHODS

		//Device Port Setup
		private bool DispatchGetDevicePortSetup()
		{
			// bRet also ends the loop: reading stops once a record has been applied, or when
			// GetMessage has no more packets, which leaves the result false.
			bool bRet = false;
			StCiNetPacket pStPacket;

			// Each pass takes one queued packet. Packets whose command byte differs from the
			// expected one are skipped without being parsed.
			while ( !bRet && m_UDPMsg.GetMessage(out pStPacket) )
			{
				if ( pStPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected )
				{
					// wPacketLen arrives in network byte order, so ntohs swaps it before 8 is
					// subtracted. For example, a wire length of 0x0064 gives 100 and a DataLen of
					// 92.
					int DataLen = Win32.ntohs(pStPacket.stHeader.wPacketLen) - 8 ;

					// Here an empty payload ends the whole wait with false, while the GXR2,
					// function key, favorite key and TV/receiver dispatchers move on to the next
					// packet.
					if ( DataLen == 0 )
						break;

					// Only a record that starts with the port-setup tag followed by
					// DEVICE_PORT_SETUP_TAG_LEN is parsed. Any other record is ignored, and the
					// loop reads the next packet.
					if ( pStPacket.pData[0] == CiNet_Commands.TAG_PARM_MSU_PORT_SETUP &&
						 pStPacket.pData[1] == DEVICE_PORT_SETUP_TAG_LEN )
					{
						string			str = "" ;
						// Parsing starts after the tag and length bytes. i is the running offset
						// into pData and moves forward with every field read.
						int				i = 2 ;
						int				byComponentNumber ;
						EnPortType		enPortType = EnPortType.NONE;
						Component		MSUComponent = null ;
						JalviNo.IC2.Sequence		SeqSPowerON = null ;
						JalviNo.IC2.Sequence		SeqSPowerOFF= null ;
						
						
						// The field order is component number, port type, brand, type, model, RC
						// flag, power setup, dead time, power-on sequence, power-off sequence and
						// TV/receiver type, which is the order SendDevicePortSetup writes them.
						byComponentNumber = pStPacket.pData[i++] ;
						
						// A port type byte of 0xFF maps to NONE. The byte is still consumed, so
						// the offsets after it do not shift.
						if ( pStPacket.pData[i] == 0xFF )
						{
							i++ ;
							enPortType = EnPortType.NONE;
						}
						else
						{
							enPortType = (EnPortType) pStPacket.pData[i++] ;
						}

						// Any port type other than IR or RS232 leaves MSUComponent null. The
						// record is then dropped and the loop keeps reading.
						switch ( enPortType )
						{
							case EnPortType.IR:
								MSUComponent = m_pParent.MSUDS.IRComponent( byComponentNumber ) ;
								break ;

							case EnPortType.RS232:
								MSUComponent = m_pParent.MSUDS.RS232Component( byComponentNumber ) ;
								break ;
						}

						if ( null != MSUComponent )
						{
							// Brand, type and model each take BTM_LEN bytes. The helper returns
							// the offset just past the field, which is why i is reassigned after
							// every call.
							i = FillBytesArrayInString( ref str, BTM_LEN, pStPacket.pData, i ) ;
							MSUComponent.Brand = str ;

							i = FillBytesArrayInString( ref str, BTM_LEN, pStPacket.pData, i ) ;
							MSUComponent.Type = str ;

							i = FillBytesArrayInString( ref str, BTM_LEN, pStPacket.pData, i ) ;
							MSUComponent.Model = str ;

							// Only the byte value 1 sets the flag; every other value clears it.
							MSUComponent.OriginalRCThroughIRMSU = pStPacket.pData[i++] == (byte) 1 ;

							if ( pStPacket.pData[i] == 0xFF )
							{
								i++ ;
								MSUComponent.PowerMgmt.PowerSetup = EnPowerSetup.NONE;
							}
							else
							{
								MSUComponent.PowerMgmt.PowerSetup = (EnPowerSetup) pStPacket.pData[i++] ;
							}

							// The dead time is taken as the raw byte, so its range is 0 to 255.
							MSUComponent.PowerMgmt.AdjustPowerOnDeadTime = (int) pStPacket.pData[i++];
							
							SeqSPowerON  = MSUComponent.PowerMgmt.SeqPowerON ;
							// AddToSeq advances i through its ref parameter. The two increments
							// after each sequence move i on by two more bytes, and every later
							// field offset depends on them.
							AddToSeq( SeqSPowerON, pStPacket, ref i ) ;
							i++ ;
							i++ ;
							SeqSPowerOFF = MSUComponent.PowerMgmt.SeqPowerOFF;
							AddToSeq( SeqSPowerOFF, pStPacket, ref i ) ;
							i++ ;
							i++ ;
							
							// The byte is cast straight to EnTVRecType, with no check against the
							// enum's values.
							MSUComponent.TVRecType = (EnTVRecType) ( pStPacket.pData[i++] ) ;

							// Setting bRet and then breaking stops the loop after exactly one
							// applied record.
							bRet = true ;
							break ;
						}
					}
				}
			}

			// Returns true only when a matching record updated an IR or RS232 component.
			return bRet ;
		}

		//GXR2 Source Port
		private bool DispatchGetGXR2SourcePort()
		{
			bool bRet = false;
			StCiNetPacket pStPacket;

			while ( !bRet && m_UDPMsg.GetMessage(out pStPacket) )
			{
				if ( pStPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected )
				{
					int DataLen = Win32.ntohs(pStPacket.stHeader.wPacketLen) - 8 ;

					// An empty payload is skipped here and the next packet is read.
					if ( DataLen == 0 )
						continue;

					// The record is recognised by tag 76 followed by 67, the same two bytes
					// SendGXR2SourcePort writes at the start of each slot block.
					if ( pStPacket.pData[0] == 76 &&
						 pStPacket.pData[1] == 67 )
					{
						string			str = "" ;
						int				i = 2 ;
						int				iSlot = 0 ;
						Component		MSUComponent = null ;
										
						
						// The slot byte is used both to look up the CiNet component and to store
						// back into its Slot property.
						iSlot = pStPacket.pData[i++] ;

						MSUComponent = m_pParent.MSUDS.CiNetComponent( iSlot ) ;
						if ( null != MSUComponent )
						{
							MSUComponent.Slot = iSlot ;

							// This record carries brand and type only, each BTM_LEN bytes wide.
							// The model is derived locally rather than read from the packet.
							i = FillBytesArrayInString( ref str, BTM_LEN, pStPacket.pData, i ) ;
							MSUComponent.Brand = str ;

							i = FillBytesArrayInString( ref str, BTM_LEN, pStPacket.pData, i ) ;
							MSUComponent.Type = str ;

							// A blank brand leaves Model as it was. A non-blank brand replaces it
							// with the line for this slot, which is empty when no line is found.
							if( MSUComponent.Brand != "" )
							{
								MSUComponent.Model = ConvertSlotToModel( MSUComponent.Brand, MSUComponent.Slot) ;
							}

							// There is no break here; the !bRet test in the while condition ends
							// the loop after this packet.
							bRet = true ;
							
						}
					}
				}
			}

			return bRet ;
		}
		/// <summary>
		/// Returns the trimmed line whose 1-based position among non-empty, non-'#' lines equals
		/// iSlot. For example, with the lines "# head", "", "A" and "B", an iSlot of 2 gives "B".
		/// It returns "" when no line matches or the read fails.
		/// </summary>
		private string ConvertSlotToModel( string strBrand, int iSlot )
		{
			string strLine;
			string strSource = "";
			int iCounter = 0;
			string strMesg = "";

			// The brand selects which slot list file under CommonMsg.ResourcePath is read. Any
			// other brand leaves strSource empty, so opening the reader fails and control goes to
			// the catch.
			if( strBrand == IF4Constant.ICS )
			{
				strSource = CommonMsg.ResourcePath + "ICS Cards Slots.txt" ;

			}

			else if( strBrand == IF4Constant.ZALVAZO )
			{
				strSource = CommonMsg.ResourcePath + "Zalvazo Cards Slots.txt";
			}

			try
			{
				using ( System.IO.StreamReader sr = new System.IO.StreamReader(strSource) )
				{
					while((strLine = sr.ReadLine())!= null)
					{

						// Empty lines and lines starting with '#' are not counted, so they do not
						// take up a slot number.
						if( strLine == null || ( strLine.Length != 0 && "#" != strLine.Substring(0, 1)) )
						{
							iCounter = iCounter + 1;
							if( iSlot == iCounter)
							{
								strMesg = strLine.Trim();
								break;
							}
							
						}

					}
				}

			}
			catch( Exception eAll )
			{
				// Any error is shown in a message box instead of being thrown. The method then
				// returns whatever strMesg holds, which is "" unless a match was found.
				System.Windows.Forms.MessageBox.Show( eAll.Message );
			}

			return strMesg;

		}


		//Masterkey Setup
		private bool DispatchGetMasterkeySetup()
		{
			bool bRet = false;
			StCiNetPacket pStPacket;

			while ( !bRet && m_UDPMsg.GetMessage(out pStPacket) )
			{
				if ( pStPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected )
				{
					int DataLen = Win32.ntohs(pStPacket.stHeader.wPacketLen) - 8 ;

					if ( DataLen == 0 )
						break;

					// This accepts the masterkey tag with length byte 21, which is what
					// FillMasterkeySetup writes.
					if ( pStPacket.pData[0] == CiNet_Commands.TAG_PARM_MSU_MKEY &&
						 pStPacket.pData[1] == 21 )
					{
						string				strLabel = "" ;
						int					i = 2 ;
						byte				MKNumberByte;
						byte				MKZone;
						int					MKNumber;
														
						MKNumberByte = pStPacket.pData[i++];
						// The packed byte holds the zone in its top three bits and the masterkey
						// number in its low five bits. For example, 0x45 gives zone 2 and
						// masterkey 5.
						MKZone = (byte)((byte)(MKNumberByte & 0xE0) >> 5);
						MKNumber = (((int)(MKNumberByte & 0x1F)));

						// A record is applied only when Equals reports that its zone matches
						// MSUDS.Zone. Records for other zones are ignored and reading continues.
						if (m_pParent.MSUDS.Zone.Equals(MKZone))
						{
							MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(MKNumber);
							if ( MSUMasterKey != null)
							{

								// For the port byte, 0xFF is kept as 255. For the port type and
								// volume bytes, 0xFF becomes NONE. Each of these bytes is consumed
								// either way.
								if ( pStPacket.pData[i] == 0xFF )
								{
									i++ ;
									MSUMasterKey.ComponentPort = (int) 0xFF ;
								}
								else
								{
									MSUMasterKey.ComponentPort = (int) pStPacket.pData[i++] ;
								}

								
								if ( pStPacket.pData[i] == 0xFF )
								{
									i++ ;
									MSUMasterKey.ComponentPortType = EnPortType.NONE;
								}
								else
								{
									MSUMasterKey.ComponentPortType = (EnPortType) pStPacket.pData[i++] ;
								}
								if ( pStPacket.pData[i] == 0xFF )
								{
									i++ ;
									MSUMasterKey.VolumeControl = EnMKVolumeControl.NONE;
								}
								else
								{
									MSUMasterKey.VolumeControl = (EnMKVolumeControl) pStPacket.pData[i++] ;
								}

								// The label takes MASTERKEY_LABEL_LEN bytes, the same width
								// FillMasterkeySetup uses when writing it.
								i = FillBytesArrayInString( ref strLabel, MASTERKEY_LABEL_LEN, pStPacket.pData, i ) ;
								MSUMasterKey.Label = strLabel ;
								
								// The !bRet loop condition stops reading after this single applied
								// record.
								bRet = true ;
							}
						}
					}
				}
			}

			return bRet ;
		}

		#endregion

		#region GET/SET iRemote TS Setup
		private bool GetiRemoteTS_init()
		{
			// There is no read step for this target, so it reports success.
			return true;
		}
		
		private bool SetiRemoteTS_init()
		{
			bool bRet = false;
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0,
				m_pParent.MSUDS.MaxMasterKeysTiny) ;

			// Sends the single byte 0 to the iRemote TS address and returns the acknowledgement
			// result after the progress update.
			bRet = SendAndWaitACK(m_iRemoteTSDev.m_strIP, (byte) 0);
			
			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

			Win32.ReleaseMessages() ;

			return bRet;
		}
		#endregion

		
		#region SET MSU DEVICE PORT SETUP
		private bool SetMSUDevicePortSetup()
		{
			bool bRet = true ;

			// The progress range covers both port kinds, and it is advanced once per port sent.
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
							m_pParent.MSUDS.MaxIRComponent + m_pParent.MSUDS.MaxRS232Component ) ;

			int i = 1 ;
			bRet = true ;

			// IR ports are numbered from 1. The first failed send stops this loop and also skips
			// every RS232 port below.
			while ( i <= m_pParent.MSUDS.MaxIRComponent && bRet != false )
			{
				Component MSUComponent = m_pParent.MSUDS.IRComponent(i) ;
			
				bRet = SendDevicePortSetup( i, MSUComponent, EnPortType.IR );

				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
				
				i++;
			}

			if ( bRet )
			{
				i = 1 ;
				bRet = true ;

				while ( i <= m_pParent.MSUDS.MaxRS232Component && bRet != false )
				{
					Component MSUComponent = m_pParent.MSUDS.RS232Component(i) ;
			
					// RS232 ports also start at 1, each with its own component record, and are
					// sent with the RS232 port type.
					bRet =  SendDevicePortSetup( i, MSUComponent, EnPortType.RS232 );
					
					m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

					Win32.ReleaseMessages() ;
					
					i++;
				}
			}

			return bRet ;
		}

		/// <summary>
		/// Builds one port-setup record in the layout DispatchGetDevicePortSetup parses, sends it
		/// to GetIPAddress(), and returns whether it was acknowledged.
		/// </summary>
		private bool SendDevicePortSetup( int port_number, Component component, EnPortType port_type )
		{
			bool bRet = false;
			byte[] buffer = new byte[DEVICE_PORT_SETUP_BUFFER_LEN] ;
			
			int j ;
			int index = 0 ;

			
			buffer[index++] = (byte) CiNet_Commands.TAG_PARM_MSU_PORT_SETUP;
			buffer[index++] = DEVICE_PORT_SETUP_TAG_LEN;

			// The port number and port type are narrowed to single bytes.
			buffer[index++] = (byte) port_number;
			buffer[index++] = (byte) port_type;

			// Each string goes into a BTM_LEN-wide field, and the helper returns the offset where
			// the next field begins.
			index = FillStringInBytesArray( ref buffer, index, component.Brand, BTM_LEN ) ;
			index = FillStringInBytesArray( ref buffer, index, component.Type,  BTM_LEN ) ;
			index = FillStringInBytesArray( ref buffer, index, component.Model, BTM_LEN ) ;

			// Writes 1 for true and 0 for false, the same test the reader applies.
			buffer[index++] = (byte) ( component.OriginalRCThroughIRMSU == true ?
									   (byte) 1 :
									   (byte) 0 ) ;

			buffer[index++] = (byte) component.PowerMgmt.PowerSetup;
			buffer[index++] = (byte) component.PowerMgmt.AdjustPowerOnDeadTime;

			// Each sequence item takes two bytes, the key code and then the port. At most BTM_LEN
			// items are written, and j stops at the sequence's item count.
			for ( j = 0 ; j < BTM_LEN ; j++ )
			{
				if ( j < component.PowerMgmt.SeqPowerON.Count )
				{
					SeqItem it = (SeqItem) component.PowerMgmt.SeqPowerON.GetSequenceItem(j) ;

					// Add Key
					buffer[index++] = it.ByteKeyCode;
					buffer[index++] = it.ByteSeqPort;
				}
				else
					break;
			}
			
			// Zero pairs pad the sequence to 33 entries so the following fields sit at a fixed
			// offset. For example, 5 items are followed by 28 zero pairs.
			while ( j < 33 )
			{
				buffer[index++] = (byte) 0;
				buffer[index++] = 0;
				j++;
			}
			// The power-off sequence is written with the same two bytes per item and the same
			// padding to 33 entries.
			for ( j = 0 ; j < BTM_LEN ; j++ )
			{
				if ( j < component.PowerMgmt.SeqPowerOFF.Count )
				{
					SeqItem it = (SeqItem) component.PowerMgmt.SeqPowerOFF.GetSequenceItem(j) ;

					// Add Key
					buffer[index++] = it.ByteKeyCode;
					buffer[index++] = it.ByteSeqPort;
				}
				else
					break;
			}
			
			while ( j < 33 )
			{
				buffer[index++] = (byte) 0;
				buffer[index++] = 0;
				j++;
			}
			// The TV/receiver type is followed by the 0xFF terminator. index is now the byte count
			// passed to SendAndWaitACK.
			buffer[index++] = (byte) component.TVRecType ;
			buffer[index++] = (byte) 0xFF ;

			// m_iPagesSent counts every buffer sent, in this file and in the other Set methods.
			m_iPagesSent++;
			bRet = SendAndWaitACK(CiNet_Commands.TAG_PARM_MSU_PORT_SETUP, GetIPAddress(), buffer, index);

			buffer = null;
			GC.Collect();
			return bRet;
		}
		#endregion



		#region GET MSU GXR2 SOURCE PORT
		private bool GetMSUGXR2SourcePort()
		{

			int
				Slot ;
			bool
				bRet = false;
			

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
									m_pParent.MSUDS.MaxCiNetComponent ) ;

			Slot = 1  ;
			bRet = true ;

			// One request is sent per slot, from 1 up, using tag 76 and the slot number. The first
			// slot without an applied reply ends the scan with false.
			while ( Slot <= m_pParent.MSUDS.MaxCiNetComponent && bRet != false )
			{
				BuildAndSendGetMessage( (byte) 76, (byte) Slot );
				bRet = DispatchGetGXR2SourcePort();
				
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
				
				Slot++;
			}

			
			return bRet ;
		}

		private bool SetMSUGXR2SourcePort()
		{
			bool bRet = false;

			// The progress maximum is MaxCiNetComponent divided by 3 in integer arithmetic,
			// because the bar advances once per group of three slots.
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
							m_pParent.MSUDS.MaxCiNetComponent/3  ) ;

			int slot ;
			bRet = true ;
			Component MSUComponent ;
			Component MSUComponent1 ;
			Component MSUComponent2 ;
			

			// Slots go out three per message: 1 to 3, then 4 to 6, and so on. The loop stops at
			// the first unacknowledged group.
			for ( slot = 1 ; slot <= m_pParent.MSUDS.MaxCiNetComponent && bRet != false ; slot += 3 )
			{
				MSUComponent = m_pParent.MSUDS.CiNetComponent(slot) ;
				MSUComponent1 = m_pParent.MSUDS.CiNetComponent(slot+1) ;
				MSUComponent2 = m_pParent.MSUDS.CiNetComponent(slot+2) ;
			
				bRet = SendGXR2SourcePort( MSUComponent, MSUComponent1, MSUComponent2) ;
			
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
			}

			return bRet ;
		}

		/// <summary>
		/// Packs three slot blocks, each made of 76, 67, the slot, the brand and the type, into one
		/// buffer closed by 0xFF. It is sent to m_MSUDev's address rather than to GetIPAddress().
		/// </summary>
		private bool SendGXR2SourcePort( Component component1, Component component2, Component component3 )
		{
			bool bRet = false;
			byte[] buffer = new byte[210] ;

			int	index = 0 ;

			buffer[index++] = (byte) 76;
			buffer[index++] = (byte) 67;
			buffer[index++] = (byte) component1.Slot;

			index = FillStringInBytesArray( ref buffer, index, component1.Brand, BTM_LEN ) ;
			index = FillStringInBytesArray( ref buffer, index, component1.Type,  BTM_LEN ) ;

			buffer[index++] = (byte) 76;
			buffer[index++] = (byte) 67;
			buffer[index++] = (byte) component2.Slot;

			index = FillStringInBytesArray( ref buffer, index, component2.Brand, BTM_LEN ) ;
			index = FillStringInBytesArray( ref buffer, index, component2.Type,  BTM_LEN ) ;

			buffer[index++] = (byte) 76;
			buffer[index++] = (byte) 67;
			buffer[index++] = (byte) component3.Slot;

			index = FillStringInBytesArray( ref buffer, index, component3.Brand, BTM_LEN ) ;
			index = FillStringInBytesArray( ref buffer, index, component3.Type,  BTM_LEN ) ;
			
			buffer[index++] = (byte) 0xFF ;

			m_iPagesSent++;
			bRet = SendAndWaitACK((byte) 76, m_MSUDev.m_strIP, buffer, index) ;
			
			buffer = null;
			GC.Collect();
			return bRet;
		}
		#endregion

		#region GET MSU MASTERKEY SETUP
		private bool GetMSUMasterkeySetup()
		{
			int
				number ;
			bool
				bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
									m_pParent.MSUDS.MaxMasterKeysTiny ) ;


			number = 1  ;
			bRet = true ;

			// Masterkeys are read from 1 up, one request each, and reading stops at the first
			// number with no applied reply.
			while ( number <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet != false )
			{
				// For HT_MSU the request carries only the masterkey number. For I_REMOTE_TS it
				// carries the zone and then the number. For any other target nothing is sent, but
				// the reply queue is still read.
				if (m_enTransferTo == EnTransferToDevice.HT_MSU)
				{
					BuildAndSendGetMessage( (byte) 58, (byte) number );
				}
				else if (m_enTransferTo == EnTransferToDevice.I_REMOTE_TS)
				{
					BuildAndSendGetMessage((byte) 58, (byte)(m_pParent.MSUDS.Zone), (byte) number);
				}
				bRet = DispatchGetMasterkeySetup();
				
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
				
				number++;
			}

			return bRet ;
		}
        private bool SetMSUMasterkeySetup()
		{
			bool
				bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
									m_pParent.MSUDS.MaxMasterKeysTiny ) ;

			int mk, n;
			// The buffer collects several masterkey records so they can be sent as one page.
			byte[] data = new byte[288] ;
			int index = 0 ;
			mk = 1 ;
			bRet = true ;
			n = 1;
			index = 0;
			while ( mk <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet != false )
			{
				MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk) ;
			
				index = FillMasterkeySetup( ref data,   index, (byte) mk, MSUMasterKey ) ;

				// Every SET_MASTERKEY_SETUP_DIV-th key closes a page. With a divisor of 4, pages
				// go out after keys 4, 8 and 12, and n counts the pages.
				if ( mk == n * SET_MASTERKEY_SETUP_DIV )
				{
					// 0xFF ends the page. Resetting index afterwards makes the next page overwrite
					// the same buffer from its start.
					data[index++] = (byte) 0xFF ;
					m_iPagesSent++;

					// The target setting picks which device address receives the page. Both
					// branches use tag 58.
					if (m_enTransferTo == EnTransferToDevice.HT_MSU)
					{
						bRet = SendAndWaitACK((byte) 58, m_MSUDev.m_strIP, data, index);
					}
					else if (m_enTransferTo == EnTransferToDevice.I_REMOTE_TS)
					{
						bRet = SendAndWaitACK((byte) 58, m_iRemoteTSDev.m_strIP, data, index);
					}
					n++;
					index = 0 ;
				}
			
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
			
				mk++;
			}
			

			data = null;
			GC.Collect();
			return bRet ;
		}
		/// <summary>
		/// Writes one masterkey record at offset len and returns the offset after it. The record
		/// holds the tag, the length 21, the packed zone and number byte, the port, the port type,
		/// the volume and the label.
		/// </summary>
		private int FillMasterkeySetup( ref byte[] buffer, int len, byte mk_number, MasterKey mk )
		{

			buffer[len++] = (byte) CiNet_Commands.TAG_PARM_MSU_MKEY;
			buffer[len++] = 21;
			// The zone is shifted into the top three bits and the number is masked to the low
			// five. For example, zone 2 and masterkey 5 give 0x40 | 0x05 = 0x45.
			buffer[len++] = (byte) ( (byte) ((byte) (m_pParent.MSUDS.Zone << 5) & (byte) 0xE0) |
										  (byte) (mk_number & (byte) 0x1F) );
			buffer[len++] = (byte) mk.ComponentPort;
			buffer[len++] = (byte) mk.ComponentPortType;
			buffer[len++] = (byte) mk.VolumeControl;
			len = FillStringInBytesArray( ref buffer, len, mk.Label, MASTERKEY_LABEL_LEN );
			
			return len ;
		}
		#endregion




		#region GET/SET MSU TV AND RECEIVER SETUP
		private bool GetMSUTVAndReceiverSetup()
		{
			bool bRet = false;
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1) ;

			// A single request with tag 77 is sent. The reply is only checked for presence; no
			// fields are read from it.
			BuildAndSendGetMessage( (byte) 77 );
			bRet = DispatchGetTVAndReceiverSetup();

			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

			return bRet ;
		}
		
		private bool DispatchGetTVAndReceiverSetup()
		{
			bool bRet = false;
			StCiNetPacket pStPacket;

			while ( !bRet && m_UDPMsg.GetMessage(out pStPacket) )
			{
				if ( pStPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected )
				{
					int DataLen = Win32.ntohs(pStPacket.stHeader.wPacketLen) - 8 ;

					if ( DataLen == 0 )
						continue;

					// The reply is accepted on tag 77 with length 6, and its data bytes are not
					// copied into the model.
					if ( pStPacket.pData[0] == 77 &&
						 pStPacket.pData[1] == 6 )
					{
						bRet = true ;
						break ;
					}
				}
			}

			return bRet ;
		}

		private bool SetMSUTVAndReceiverSetup()
		{
			bool bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
						1) ;

			byte[] buffer = new byte[TV_REC_SETUP_BUFFER_LEN] ;
			int index = 0 ;
			
			buffer[index++] = (byte) CiNet_Commands.TAG_PARM_MSU_TVREC_SETUP;
			buffer[index++] = 6;
			// Three pairs follow, port number then port type, for TV1, RECEIVER and TV2 in that
			// order. The length byte 6 counts these six bytes.
			buffer[index++] = (byte) ( m_pParent.MSUDS.GetPortNumberForTVRec( EnTVRecType.TV1 ) ) ;
			buffer[index++] = (byte) ( m_pParent.MSUDS.GetPortTypeForTVRec( EnTVRecType.TV1 ) ) ;
			buffer[index++] = (byte) ( m_pParent.MSUDS.GetPortNumberForTVRec( EnTVRecType.RECEIVER ) ) ;
			buffer[index++] = (byte) ( m_pParent.MSUDS.GetPortTypeForTVRec( EnTVRecType.RECEIVER ) ) ;
			buffer[index++] = (byte) ( m_pParent.MSUDS.GetPortNumberForTVRec( EnTVRecType.TV2 ) ) ;
			buffer[index++] = (byte) ( m_pParent.MSUDS.GetPortTypeForTVRec( EnTVRecType.TV2 ) ) ;
			buffer[index++] = (byte) 0xFF ;

			m_iPagesSent++;
			bRet = SendAndWaitACK(CiNet_Commands.TAG_PARM_MSU_TVREC_SETUP, GetIPAddress(), buffer, index);

			buffer = null;
			GC.Collect();

			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

			return bRet ;
		}
		#endregion

		#region GET/SET MSU OBII REMOTE TS FUNCTION KEYS
		private bool GetMSUOBiiRemoteTSFunctionKeys()
		{
			bool bRet = false;

			int mk = 1 ;
			bRet = true ;

			// Masterkeys are handled from 1 up, and the first one that fails stops the rest.
			while ( mk <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet != false )
			{
				MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk) ;
				
				bRet = GetOBiiRemoteTSFunctionKeys(mk, MSUMasterKey) ;

				mk ++ ;
			}

			return bRet ;
		}

		private bool GetOBiiRemoteTSFunctionKeys( int mk_number, MasterKey mk )
		{
			int
				fk ;
			bool
				bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
										mk.MaximumKeys ) ;

			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "Reading Function Keys for Masterkey " + Convert.ToString(mk_number) ;
			
			fk = 1  ;
			bRet = true ;

			while ( fk < mk.MaximumKeys && bRet != false )
			{
				// Each request carries tag 59, the masterkey number and the function key number.
				BuildAndSendGetMessage( (byte) 59, (byte) mk_number, (byte) fk );
				bRet = DispatchGetOBiiRemoteTSFunctionKeys();
				
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				Win32.ReleaseMessages() ;
				
				fk++;
			}

			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "" ;

			return bRet ;
		}

		private bool DispatchGetOBiiRemoteTSFunctionKeys()
		{
			bool bRet = false;
			StCiNetPacket pStPacket;

			while ( !bRet && m_UDPMsg.GetMessage(out pStPacket) )
			{
				if ( pStPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected )
				{
					int DataLen = Win32.ntohs(pStPacket.stHeader.wPacketLen) - 8 ;

					if ( DataLen == 0 )
						continue;

					// Only a record with tag 59 and FUNC_KEY_TAG_LEN is parsed.
					if ( pStPacket.pData[0] == 59 &&
						 pStPacket.pData[1] == FUNC_KEY_TAG_LEN )
					{
						string			str = "" ;
						int				i = 2 ;
						int				mk_number ;
						int				fk_number ;
						HandheldKey		fKey = null ;
						
						
						mk_number = pStPacket.pData[i++] ;
						fk_number = pStPacket.pData[i++] ;

						// An unknown masterkey number ends the wait with success, so the caller
						// moves on to the next key.
						MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk_number) ;
						if ( null != MSUMasterKey )
						{
							// A fresh key is built for the masterkey's handheld type. The packet
							// then supplies a 16-byte label followed by its sequence.
							fKey = new HandheldKey(MSUMasterKey.HandheldType, 
													fk_number, false );
							if ( null != fKey )
							{
								i = FillBytesArrayInString( ref str, 16, pStPacket.pData, i ) ;
								fKey.Label = str ;
	
								JalviNo.IC2.Sequence SeqFK = fKey.Sequence ;
								AddToSeq( SeqFK, pStPacket, ref i ) ;
								// Only keys with at least one sequence item are stored on the
								// masterkey. An empty key is disposed and dropped.
								if ( fKey.Sequence.Count > 0 )
								{
									MSUMasterKey.AddFunctionKey( fk_number, fKey ) ;
								}
								else
								{
									fKey.Dispose();
									fKey = null;
								}
								bRet = true ;
							}
							else
							{
								bRet = false;
							}
						}
						else
						{
							bRet = true;
							break;
						}
					}
				}
			}

			return bRet ;
		}

		private bool SetMSUOBiiRemoteTSFunctionKeys()
		{
			bool bRet = false;

			int mk = 1 ;
			bRet = true ;

			while ( mk <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet != false )
			{
				MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk) ;
				
				bRet = SendOBiiRemoteTSFunctionKeys(mk, MSUMasterKey) ;

				mk ++ ;
			}

			return bRet ;
		}

		private bool SendOBiiRemoteTSFunctionKeys( int mk_number, MasterKey mk )
		{
			bool bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, mk.MaximumKeys ) ;

			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "Transfer Function Keys for Masterkey " + Convert.ToString(mk_number) ;

			int fk, n;
			// The buffer holds two function key records and a terminator before each send.
			byte[] data = new byte[176] ;
			int index = 0 ;
			fk = 1 ;
			bRet = true ;
			index = 0;
			n = 1;
			while ( fk <= mk.MaximumKeys && bRet != false )
			{
				// Index 0 selects the set written here; favorites use index 1 with the same
				// indexer.
				HandheldKey fKey = mk[ 0, fk ];
			
				index = FillFunctionKey( ref data,   index, (byte) mk_number, (byte) fk, fKey ) ;

				// A page is sent after every second key, so keys 1 and 2 go together, then keys 3
				// and 4.
				if ( fk == n * 2 )
				{
					data[index++] = 0xFF ;
					m_iPagesSent++;
					bRet = SendAndWaitACK((byte) 59, GetIPAddress(), data, index);
					n++;
					index = 0 ;
				}

				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
					
				Win32.ReleaseMessages() ;
				
				fk++;
			}

			data = null;
			GC.Collect();

			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "" ;

			return bRet ;
		}

		/// <summary>
		/// Writes tag 59, FUNC_KEY_TAG_LEN, the masterkey and key numbers, a 16-byte label and
		/// exactly 33 two-byte sequence slots, so every record has the same length.
		/// </summary>
		private int FillFunctionKey( ref byte[] buffer, int len,
			byte mk_number, byte fk_number, HandheldKey func_key )
		{
			buffer[len++] = (byte) 59;
			buffer[len++] = FUNC_KEY_TAG_LEN;
			buffer[len++] = mk_number;
			buffer[len++] = fk_number;
			
			// A missing key is written as a blank label and 33 zero pairs, which keeps the record
			// in place.
			if ( null == func_key )
			{
				len = FillStringInBytesArray( ref buffer, len, "", 16 );
				for ( int j = 0 ; j < 33 ; j++ )
				{
					// Add empty keys
					buffer[len++] = (byte) 0 ;
					buffer[len++] = (byte) 0 ;
				}
			}
			else if ( (m_pParent.MSUDS.HandheldType == EnHandheldType.IREMOTE_TS) || (m_pParent.MSUDS.HandheldType == EnHandheldType.OBI) ||
				( func_key.DisplayMode == 1 && ((m_pParent.MSUDS.HandheldType == EnHandheldType.OBI) || (m_pParent.MSUDS.HandheldType == EnHandheldType.OBI)) ) )
			{
				len = FillStringInBytesArray( ref buffer, len, func_key.Label, 16 );
				int j ;

				for ( j = 0 ; j < (int) BTM_LEN ; j++ )
				{
					if ( j < func_key.Sequence.Count )
					{
						SeqItem it = (SeqItem) func_key.Sequence.GetSequenceItem(j) ;

						// Add Key
						buffer[len++] = it.ByteKeyCode;
						buffer[len++] = it.ByteSeqPort;
					}
					else
						break;
				}
				
				// Pads the remaining sequence slots with zero pairs up to 33.
				while ( j < 33 )
				{
					buffer[len++] = 0;
					buffer[len++] = 0;
					j++;
				}
			}
			else
			{
				len = FillStringInBytesArray( ref buffer, len, "", 16 );
				for ( int j = 0 ; j < 33 ; j++ )
				{
					// Add empty keys
					buffer[len++] = (byte) 0 ;
					buffer[len++] = (byte) 0 ;
				}
			}
			return len ;
		}
		#endregion

		#region GET/SET MSU OBII REMOTE TS FAVORITE KEYS
		private bool GetMSUOBiiRemoteTSFavoriteKeys()
		{
			bool bRet = false;

			int mk = 1 ;
			bRet = true ;

			while ( mk <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet != false )
			{
				MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk) ;
				
				bRet = GetOBiiRemoteTSFavoriteKeys(mk, MSUMasterKey) ;

				mk ++ ;
			}

			return bRet ;
		}

		private bool GetOBiiRemoteTSFavoriteKeys( int mk_number, MasterKey mk )
		{
			int
				fav ;
			bool
				bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
										mk.MaximumFavorites ) ;

			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "Reading Favorite Keys for Masterkey " + Convert.ToString(mk_number) ;
			
			fav = 1  ;
			bRet = true ;

			// Favorites are requested from 1 through MaximumFavorites, and the first failure stops
			// the masterkey.
			while ( fav <= mk.MaximumFavorites && bRet != false )
			{
				// Each request carries tag 60, the masterkey number and the favorite number.
				BuildAndSendGetMessage( (byte) 60, (byte) mk_number, (byte) fav );
				bRet = DispatchGetOBiiRemoteTSFavoriteKeys();
				
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
				
				fav++;
			}

			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "" ;

			return bRet ;
		}

		private bool DispatchGetOBiiRemoteTSFavoriteKeys()
		{
			bool bRet = false;
			StCiNetPacket pStPacket;

			while ( !bRet && m_UDPMsg.GetMessage(out pStPacket) )
			{
				if ( pStPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected )
				{
					int DataLen = Win32.ntohs(pStPacket.stHeader.wPacketLen) - 8 ;

					if ( DataLen == 0 )
						continue;

					// Only a record with tag 60 and FAV_KEY_TAG_LEN is parsed.
					if ( pStPacket.pData[0] == 60 &&
						 pStPacket.pData[1] == FAV_KEY_TAG_LEN )
					{
						string			str = "" ;
						int				i = 2 ;
						int				mk_number ;
						int				fav_number ;
						
						
						mk_number  = pStPacket.pData[i++] ;
						fav_number = pStPacket.pData[i++] ;
						
						// The favorite label takes 20 bytes, which is wider than the 16 used for
						// function keys.
						i = FillBytesArrayInString( ref str, 20, pStPacket.pData, i ) ;

						// An empty label means no favorite is stored: the wait ends with success
						// and no key is created.
						if ( str != "" )
						{
							MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk_number) ;
							if ( null != MSUMasterKey )
							{
								// When CreateFavoriteKey returns null, bRet stays false and the
								// loop keeps reading packets.
								HandheldKey fKey = MSUMasterKey.CreateFavoriteKey(fav_number);
								if ( null != fKey )
								{
									fKey.Label = str ;

									JalviNo.IC2.Sequence SeqFK = fKey.Sequence ;
									AddToSeq( SeqFK, pStPacket, ref i ) ;

									bRet = true ;
								}
							}
						}
						else
						{
							bRet = true;
							break;
						}
					}
				}
			}

			return bRet ;
		}

		private bool SetMSUOBiiRemoteTSFavoriteKeys()
		{
			bool bRet = false;

			int mk = 1 ;
			bRet = true ;

			while ( mk <= m_pParent.MSUDS.MaxMasterKeysTiny && bRet != false )
			{
				MasterKey MSUMasterKey = m_pParent.MSUDS.GetMasterKeyByNum(mk) ;
				
				bRet = SendOBiiRemoteTSFavoriteKeys(mk, MSUMasterKey) ;

				mk ++ ;
			}

			return bRet ;
		}

		private bool SendOBiiRemoteTSFavoriteKeys( int mk_number, MasterKey mk )
		{
			bool bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
										mk.MaximumFavorites) ;
			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "Transfer Favorites Keys for Masterkey " + Convert.ToString(mk_number) ;

			int fav, n;
			// The buffer holds two favorite records and a terminator before each send.
			byte[] data = new byte[184] ;
			int index = 0 ;
			fav = 1 ;
			bRet = true ;
			index = 0;
			n = 1;
			while ( fav <= mk.MaximumFavorites && bRet != false )
			{
				// Index 1 selects favorites; function keys use index 0.
				HandheldKey fKey = mk[ 1, fav];
			
				index = FillFavoriteKey( ref data,   index, (byte) mk_number, (byte) fav, fKey ) ;

				// A page is sent after every second favorite, in the same pattern as function
				// keys.
				if ( fav == n * 2 )
				{
					data[index++] = (byte) 0xFF ;
					m_iPagesSent++;
					bRet = SendAndWaitACK((byte) 60, GetIPAddress(), data, index);
					n++;
					index = 0 ;
				}

				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

				Win32.ReleaseMessages() ;
				
				fav++;
			}

			data = null;
			GC.Collect();
			
			// This is for the case when switching from MSU to OBii Remote TS and back, the
			// text being left around on the screen.
			m_pParent.PartialText.Text = "" ;

			return bRet ;
		}

		/// <summary>
		/// Uses the same layout as FillFunctionKey but with tag 60, a 20-byte label and no handheld
		/// type check. A null key gets a blank label and 33 zero pairs.
		/// </summary>
		private int FillFavoriteKey( ref byte[] buffer, int len,
			byte mk_number, byte fk_number, HandheldKey fav_key )
		{
			buffer[len++] = (byte) 60;
			buffer[len++] = FAV_KEY_TAG_LEN;
			buffer[len++] = mk_number;
			buffer[len++] = fk_number;
			
			if ( fav_key == null )
			{
				len = FillStringInBytesArray( ref buffer, len, "", 20 ) ;
				for ( int j = 0 ; j < 33 ; j++ )
				{
					// Add empty keys
					buffer[len++] = (byte) 0 ;
					buffer[len++] = (byte) 0 ;
				}
			}
			else
			{
				len = FillStringInBytesArray( ref buffer, len, fav_key.Label, 20 );

				int j ;
				for ( j = 0 ; j < (int)BTM_LEN ; j++ )
				{
					if ( j < fav_key.Sequence.Count )
					{
						SeqItem it = (SeqItem) fav_key.Sequence.GetSequenceItem(j) ;

						// Add Key
						buffer[len++] = it.ByteKeyCode;
						buffer[len++] = it.ByteSeqPort;
					}
					else
						break;
				}
				
				while ( j < 33 )
				{
					buffer[len++] = 0;
					buffer[len++] = 0;
					j++;
				}
			}
			return len ;
		}
		#endregion

		#region GET MSU TELEVISION INPUT MANAGER
		private bool GetMSUTelevisionInputManager()
		{
			bool bRet = false;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 
										1 ) ;

			// A single request with tag 68 is sent, and DispatchGetMSUTelevisionInputManager
			// decides whether the reply was received.
			BuildAndSendGetMessage( (byte) 68 );
			bRet = DispatchGetMSUTelevisionInputManager();
			
			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

			return bRet ;
		}
		#endregion
	}
}
