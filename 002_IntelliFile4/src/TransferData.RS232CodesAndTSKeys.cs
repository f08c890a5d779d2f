/*
 * Moves code libraries and touch-screen key settings between the MSUDS data model and networked
 * devices, one page of fixed-layout records at a time. Reads follow one pattern:
 * BuildAndSendGetMessage sends a request, then a matching Dispatch method drains m_UDPMsg until a
 * response whose command equals m_CiNetProtocol.CommandExpected parses, and that method writes the
 * result into the model. Writes build records into a page buffer with a Fill helper, close the
 * page with a 255 byte, count it in m_iPagesSent and hand it to SendAndWaitACK. Every loop stops
 * at the first false result and returns it to the caller. Progress and status text go through
 * m_pParent, with ReleaseMessages called between steps.
 */
using System;

namespace IntelliFile4
{
	public partial class TransferData
	{
		/// <summary>
		/// Sends one component's key codes with command 24 to the address from GetIPAddress, using
		/// port_number as the port byte. The buffer from PrepareCodesToSendMSU is cut into chunks
		/// of at most MAX_BYTES_CODES_TRANSFER bytes, and two chunks share a page. Returns true
		/// when there are no codes or every page was acknowledged, and false at the first failed
		/// page.
		/// </summary>
		private bool SendIRCodes(int port_number, JalviNo.IC2.Component component)
		{
			bool bContinue = true;

			// A component without KeyCodes counts as success, with nothing sent.
			if (component.KeyCodes == null)
			{
				return bContinue;
			}

			m_pParent.AddMessage("        Preparing " + component.Brand + "_" + component.Type + "_" + component.Model + " to write IR Codes ... ");
			byte[] aBuffer;
			int c_code_size = 0;
			component.KeyCodes.PrepareCodesToSendMSU(out aBuffer, out c_code_size);
			m_pParent.AppendMessage("Done");
			
			m_pParent.AddMessage("        Transfering " + component.Brand + "_" + component.Type + "_" + component.Model + " IR Codes ... ");

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, c_code_size);

			int n_code = 0;
			bool is_last = false;
			byte format = 0;
			int seq = 0;
			bool b_send = false;
			byte[] packet_buffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
			int bytes_to_add;
			int pos = 0;

			// Example: a buffer 2.5 chunks long goes out as two pages. Chunks one and two form
			// page seq 0, and the final half chunk, flagged is_last, goes alone as page seq 1.
			while (n_code < c_code_size && bContinue == true)
			{
				byte[] b = new byte[MAX_BYTES_CODES_TRANSFER];
				bytes_to_add = MAX_BYTES_CODES_TRANSFER;
				if (c_code_size - n_code < MAX_BYTES_CODES_TRANSFER)
				{
					bytes_to_add = c_code_size - n_code;
				}
				Array.Copy(aBuffer, n_code, b, 0, bytes_to_add);
				n_code += bytes_to_add;
				if (n_code == c_code_size)
				{
					is_last = true;
				}
				// format alternates between 0 and 1. An even turn starts a page and sends it only
				// when it holds the final chunk; an odd turn adds the second chunk and always
				// sends.
				if ((format % 2) == 0)
				{
					pos = FillPacketCodes(is_last, 24, ref packet_buffer, pos, b, bytes_to_add, (byte)port_number, seq);
					if (n_code == c_code_size)
					{
						b_send = true;
					}
					format++;
				}
				else
				{
					pos = FillPacketCodes(is_last, 24, ref packet_buffer, pos, b, bytes_to_add, (byte)port_number, seq);
					b_send = true;
					format = 0;
				}
				if (b_send == true)
				{
					// The 255 byte closes the page after its records. seq advances once per page
					// sent, so both chunks of a page carry the same seq.
					packet_buffer[pos++] = 255;
					seq ++;
					m_iPagesSent ++;
					// A failed acknowledgement makes bContinue false, which ends the loop with the
					// later chunks unsent.
					bContinue = SendAndWaitACK((byte) 24, GetIPAddress(), packet_buffer, pos);
					pos = 0;
					b_send = false;
				}
				m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, n_code);
				LorvoTia.Common.Win32.ReleaseMessages();
				b = null;
				GC.Collect();
			}
			if (bContinue)
			{
				m_pParent.AppendMessage("Done");
			}
			else
			{
				m_pParent.AppendMessage("Fail");
			}
			packet_buffer = null;
			pos = 0;
			GC.Collect();
			return bContinue;
		}

		/// <summary>
		/// Reads RS232 codes for RS232 components 1 to MaxRS232Component. Only components whose
		/// Brand, Type and Model are all non-empty are queried; the others are passed over with
		/// bContinue kept true. The first failed read stops the loop, and that false is returned.
		/// bDoGetAgain records whether any read succeeded, and the "nothing to read" line appears
		/// only when none did.
		/// </summary>
		private bool GetMSURS232Codes()
		{
			bool bContinue = false;

			int i;
			bool bDoGetAgain = false;
			bDoGetAgain = false;
			i = 1;
			bContinue = true;

			while ((i <= m_pParent.MSUDS.MaxRS232Component) && (bContinue != false))
			{
				JalviNo.IC2.Component component = m_pParent.MSUDS.RS232Component(i);
				if ((component.Brand != "") && (component.Type != "") && (component.Model != ""))
				{
					bContinue = GetRS232Codes(i, component);
					if (bContinue)
					{
						bDoGetAgain = true;
					}
				}
				else
				{
					bContinue = true;
				}
				i ++;
			}
			if (bDoGetAgain == false)
			{
				m_pParent.AddMessage("        No RS232 Codes to Read.");
			}
			return bContinue;
		}

		/// <summary>
		/// Reads one component's RS232 library from the MSU with command 72 and rebuilds it through
		/// RebuildRS232File. Page 0 is requested first. Its first data byte gives the number of
		/// further pages, which are then requested as seq 1 to txs and appended in order to
		/// complete_buffer. A null component counts as success.
		/// </summary>
		private bool GetRS232Codes(int port_number, JalviNo.IC2.Component component)
		{
			bool bContinue = true;

            if (component == null)
            {
                return bContinue;
            }

			byte[] packet_buffer;
			int pos;
			packet_buffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
			pos = 0;
			byte[] complete_buffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
			int complete_buffer_len = TOTAL_BYTES_CODES_TRANSFER;
			int pos_complete = 0;

			int seq;
			m_pParent.AddMessage("        Preparing " + component.Brand + "_" + component.Type + "_" + component.Model + " to read RS232 Codes from MSU ... ");
			
			BuildAndSendGetMessage((byte) 72,
									(byte)port_number, (byte)0);

			bContinue = DispatchGetRS232Codes(ref packet_buffer, ref pos);
			if (bContinue)
			{
				m_pParent.AppendMessage("Done");
				m_pParent.AddMessage("        Reading " + component.Brand + "_" + component.Type + "_" + component.Model + " RS232 Codes from MSU ... ");
				
				// The first byte of page 0's data is read as the count of pages still to fetch,
				// and page 0 itself, including that byte, starts complete_buffer. Example: txs 3
				// leads to requests for seq 1, 2 and 3 and a progress range of 0 to 4, with the
				// bar already at 1.
				int txs = packet_buffer[0];
				Array.Copy(packet_buffer, 0, complete_buffer, pos_complete, pos);
				pos_complete += pos;

				m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, txs+1);
				m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, 1);

				seq = 1;
				while ((seq <= txs) && (bContinue != false))
				{
					// The page buffer is cleared and pos reset, because DispatchGetRS232Codes
					// appends at len and each response must start at offset zero.
					Array.Clear(packet_buffer, 0, TOTAL_BYTES_CODES_TRANSFER);
					pos = 0;
					BuildAndSendGetMessage((byte) 72,
									(byte)port_number, (byte)seq);

					bContinue = DispatchGetRS232Codes(ref packet_buffer, ref pos);
					if (bContinue)
					{
						// Grows complete_buffer by TOTAL_BYTES_CODES_TRANSFER once 20 or fewer
						// bytes would remain free, keeping the bytes already gathered. One step is
						// always enough, because DispatchGetRS232Codes limits a page to
						// packet_buffer's length of TOTAL_BYTES_CODES_TRANSFER.
						if ((pos_complete + pos + 20) >= complete_buffer_len)
						{
							byte[] temp = new byte[pos_complete];
							Array.Copy(complete_buffer, 0, temp, 0, pos_complete);
							complete_buffer = null;
							GC.Collect();
							complete_buffer_len += TOTAL_BYTES_CODES_TRANSFER;
							complete_buffer = new byte[complete_buffer_len];
							Array.Copy(temp, 0, complete_buffer, 0, pos_complete);
							temp = null;
							GC.Collect();
						}
						Array.Copy(packet_buffer, 0, complete_buffer, pos_complete, pos);
						pos_complete += pos;
						m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, seq);
						LorvoTia.Common.Win32.ReleaseMessages();
					}
					seq ++;
				}

				if (bContinue)
				{
					m_pParent.AppendMessage("Done");
					m_pParent.AddMessage("        Build RS232 Library " + component.Brand + "_" + component.Type + "_" + component.Model + " ... ");
					// This runs only when every page arrived, and pos_complete is the exact byte
					// count handed over.
					component.RebuildRS232File(complete_buffer, pos_complete);
					m_pParent.AppendMessage("Done");
				}
				else
				{
					m_pParent.AppendMessage("Fail");
				}
			}
			else
			{
				m_pParent.AppendMessage("Fail");
			}

			complete_buffer = null;
			packet_buffer = null;
			GC.Collect();
			return bContinue;
		}

		/// <summary>
		/// Takes queued UDP messages until one with the expected command parses, appending its code
		/// bytes to buffer at len and advancing len. Messages with another command or a zero
		/// payload length are passed over. Returns false only when the queue runs out before a
		/// valid response.
		/// </summary>
		private bool DispatchGetRS232Codes(ref byte[] buffer, ref int len)
		{
			bool bResult = false;
			while ((bResult == false) &&
					(m_UDPMsg.GetMessage(out LorvoTia.Common.CiNet.StCiNetPacket response) == true))
			{
                if (response.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					// wPacketLen arrives in network byte order; subtracting 8 leaves the payload
					// length, and zero means there is no data.
					int nLen = LorvoTia.Common.Win32.ntohs(response.stHeader.wPacketLen) - 8;
					if (nLen != 0)
					{
						int cont = 0;
						int len_codes = 0;
						int data_len = response.pData.Length;
						bool bValid = true;
						// The payload is a run of records: byte 72, a length, subnet, pos, then
						// length minus 2 code bytes. Example: 72, 10, s, p is followed by 8 code
						// bytes. Parsing stops at the end of pData or at the first byte that is
						// not 72. A payload that does not start with 72 still counts as success
						// with nothing appended.
						while ((cont < data_len) && (response.pData[cont++] == 72))
						{
							if (cont + 3 > data_len)
							{
								bValid = false;
								break;
							}
							int codes_len = response.pData[cont++];
							int subnet = response.pData[cont++];
							int pos = response.pData[cont++];
							len_codes = codes_len - 2;
							// Rejects a negative data length, one that runs past pData, or one
							// that would overflow buffer. bResult then stays false and the next
							// queued message is tried, while len still holds any bytes appended
							// from earlier records.
							if ((len_codes < 0) ||
								(len_codes > data_len - cont) ||
								(len < 0) ||
								(len_codes > buffer.Length - len))
							{
								bValid = false;
								break;
							}
							Array.Copy(response.pData, cont, buffer, len, len_codes);
							len += len_codes;
							cont += len_codes;
						}
						bResult = bValid;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// Walks the components the same way as GetMSURS232Codes, but writes each fully named RS232
		/// component through SendRS232Codes and reports when none was sent.
		/// </summary>
		private bool SetMSURS232Codes()
		{
			bool bContinue = false;

			int i;
			bool bDoGetAgain = false;
			bDoGetAgain = false;
			i = 1;
			bContinue = true;

			while ((i <= m_pParent.MSUDS.MaxRS232Component) && (bContinue != false))
			{
				JalviNo.IC2.Component component = m_pParent.MSUDS.RS232Component(i);
				if ((component.Brand != "") && (component.Type != "") && (component.Model != ""))
				{
					bContinue = SendRS232Codes(i, component);
					if (bContinue)
					{
						bDoGetAgain = true;
					}
				}
				else
				{
					bContinue = true;
				}
				i ++;
			}
			if (bDoGetAgain == false)
			{
				m_pParent.AddMessage("        No RS232 Codes to Transfer.");
			}
			return bContinue;
		}

		/// <summary>
		/// Uses the same chunk-pairing scheme as SendIRCodes, but with command 72, the component's
		/// port number as the port byte, and m_MSUDev.m_strIP as the destination. The bytes again
		/// come from KeyCodes.PrepareCodesToSendMSU.
		/// </summary>
		private bool SendRS232Codes(int port_number, JalviNo.IC2.Component component)
		{
			bool bContinue = true;

            if (component.KeyCodes == null)
            {
                return bContinue;
            }

            m_pParent.AddMessage("        Preparing " + component.Brand + "_" + component.Type + "_" + component.Model + " to write RS232 Codes to MSU ... ");
			byte[] aRS232Buffer;
			int len = 0;
			component.KeyCodes.PrepareCodesToSendMSU(out aRS232Buffer, out len);
			m_pParent.AppendMessage("Done");
			
			m_pParent.AddMessage("        Transfering " + component.Brand + "_" + component.Type + "_" + component.Model + " RS232 Codes to MSU ... ");

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, len);

			int n_code = 0;
			bool is_last = false;
			byte format = 0;
			int seq = 0;
			bool b_send = false;
			byte[] packet_buffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
			int bytes_to_add;
			int pos = 0;

			while (n_code < len && bContinue == true)
			{
				byte[] b = new byte[MAX_BYTES_CODES_TRANSFER];
				bytes_to_add = MAX_BYTES_CODES_TRANSFER;
				if (len - n_code < MAX_BYTES_CODES_TRANSFER)
				{
					bytes_to_add = len - n_code;
				}
				Array.Copy(aRS232Buffer, n_code, b, 0, bytes_to_add);
				n_code += bytes_to_add;
				if (n_code == len)
				{
					is_last = true;
				}
				if ((format % 2) == 0)
				{
					pos = FillPacketCodes(is_last, 72, ref packet_buffer, pos, b, bytes_to_add, (byte)port_number, seq);
					if (n_code == len)
					{
						b_send = true;
					}
					format++;
				}
				else
				{
					pos = FillPacketCodes(is_last, 72, ref packet_buffer, pos, b, bytes_to_add, (byte)port_number, seq);
					b_send = true;
					format = 0;
				}
				if (b_send == true)
				{
					packet_buffer[pos++] = 255;
					seq ++;
					m_iPagesSent ++;
					bContinue = SendAndWaitACK((byte) 72, m_MSUDev.m_strIP, packet_buffer, pos);
					pos = 0;
					b_send = false;
				}
				m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, n_code);
				LorvoTia.Common.Win32.ReleaseMessages();
				b = null;
				GC.Collect();
			}
			if (bContinue)
			{
				m_pParent.AppendMessage("Done");
			}
			else
			{
				m_pParent.AppendMessage("Fail");
			}
			packet_buffer = null;
			pos = 0;
			GC.Collect();
			return bContinue;
		}

		/// <summary>
		/// Requests the screen configuration of master keys 1 to MaxMasterKeysTiny in turn with
		/// command 86, the model's Zone and the key number. Each request waits for its dispatch,
		/// and the first unanswered request ends the loop.
		/// </summary>
		private bool GetiRemoteTSScreensConfiguration()
		{
			int i;
			bool bContinue = false;
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);
			i = 1;
			bContinue = true;
			while ((i <= m_pParent.MSUDS.MaxMasterKeysTiny) && (bContinue != false))
			{
				BuildAndSendGetMessage((byte) 86,
									m_pParent.MSUDS.Zone, (byte) i);
				bContinue = DispatchGetiRemoteTSScreensConfiguration();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				LorvoTia.Common.Win32.ReleaseMessages();
				i ++;
			}
			return bContinue;
		}

		/// <summary>
		/// Accepts a response only when its payload starts with 86 and
		/// MASTERKEY_SCREEN_CONFIG_TAG_LEN and it names an existing master key in the model's Zone.
		/// Any other response is skipped and the next queued one is read.
		/// </summary>
		private bool DispatchGetiRemoteTSScreensConfiguration()
		{
			bool bResult = false;
			while ((bResult == false) &&
					(m_UDPMsg.GetMessage(out LorvoTia.Common.CiNet.StCiNetPacket response) == true))
			{
                if (response.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					int nLen = LorvoTia.Common.Win32.ntohs(response.stHeader.wPacketLen) - 8;
					if ((nLen != 0) &&
						(response.pData[0] == 86) &&
						(response.pData[1] == MASTERKEY_SCREEN_CONFIG_TAG_LEN))
					{
						string StrBuff = "";
						JalviNo.IC2.MasterKey masterkey;
						int index = 2;
						byte subnet = response.pData[index++];
						byte screens;
						int mk_number = (int) response.pData[index++];
						masterkey = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);
						if ((masterkey != null) && (subnet == m_pParent.MSUDS.Zone))
						{
							masterkey.MainScreen = (int) response.pData[index++];
							screens = response.pData[index++];
							// Bits 1 to 4 of the screens byte select contact screens 1 to 4; bit 0
							// is not read. Example: screens 0x0A sets bits 1 and 3, giving
							// SelectedContactScreens {1, -1, 3, -1}.
							for (int i = 0; i < 4; i ++)
							{
								if (((screens >> (i + 1)) & 1) == 1)
								{
									masterkey.SelectedContactScreens[i] = i+1;
								}
								else
								{
									masterkey.SelectedContactScreens[i] = -1;
								}
							}
							// Four 9-byte labels follow in order; FillBytesArrayInString returns
							// the index just past each one.
							for (int i = 0; i < 4; i ++)
							{
								index = FillBytesArrayInString(ref StrBuff, 9, response.pData, index);
								masterkey.ContactScreens[i].ScreenLabel = StrBuff;
							}
							bResult = true;
						}
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// Writes master key screen configurations to m_iRemoteTSDev.m_strIP with command 86, four
		/// records per page. Keys 1 to 4 form page 1, sent when i reaches 4, and keys 5 to 8 are
		/// sent when i reaches 8. The page buffer holds 164 + 24 bytes and is refilled from offset
		/// zero after each send.
		/// </summary>
		private bool SetiRemoteTSScreensConfiguration()
		{
			bool bContinue = false;

			int nPage;
			int i;
			byte[] packet_buffer;
			int pos = 0;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxMasterKeysTiny);

			packet_buffer = new byte[164 + 24];
			pos = 0;

			i = 1;
			bContinue = true;
			nPage = 1;
			pos = 0;

			while ((i <= m_pParent.MSUDS.MaxMasterKeysTiny) && (bContinue != false))
			{
				JalviNo.IC2.MasterKey masterkey = m_pParent.MSUDS.GetMasterKeyByNum(i);

				pos = FillMasterkeyScreenConfiguration(ref packet_buffer, pos, (byte)i, masterkey);

				if (i == (nPage * 4))
				{
					packet_buffer[pos++] = 255;
					m_iPagesSent ++;
					bContinue = SendAndWaitACK((byte) 86, m_iRemoteTSDev.m_strIP, packet_buffer, pos);
					nPage ++;
					pos = 0;
				}
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				LorvoTia.Common.Win32.ReleaseMessages();
				i ++;
			}

			packet_buffer = null;
			GC.Collect();
			return bContinue;
		}

		/// <summary>
		/// Appends one record at len and returns the offset after it: 86,
		/// MASTERKEY_SCREEN_CONFIG_TAG_LEN, Zone, key number, MainScreen, SelectedScreens, then the
		/// four contact screen labels in 9-byte fields. DispatchGetiRemoteTSScreensConfiguration
		/// reads the same order, but stores the screens byte into SelectedContactScreens.
		/// </summary>
		private int FillMasterkeyScreenConfiguration(ref byte[] buffer, int len, byte mk_number, JalviNo.IC2.MasterKey mk)
		{
			buffer[len ++] = 86;
			buffer[len ++] = MASTERKEY_SCREEN_CONFIG_TAG_LEN;
			buffer[len ++] = m_pParent.MSUDS.Zone;
			buffer[len ++] = mk_number;
			buffer[len ++] = (byte) mk.MainScreen;
			buffer[len ++] = (byte) mk.SelectedScreens;
			for (int i = 0; i < 4; i ++)
			{
				len = FillStringInBytesArray(ref buffer, len, mk.ContactScreens[i].ScreenLabel, 9);
			}
			return len;
		}

		/// <summary>
		/// Reads the function keys of each master key up to MaxMasterKeysTiny, stopping at the
		/// first failure.
		/// </summary>
		private bool GetiRemoteTSScreenKeysConfiguration()
		{
			bool bContinue = false;

			int i;

			i = 1;
			bContinue = true;
			while ((i <= m_pParent.MSUDS.MaxMasterKeysTiny) && (bContinue != false))
			{
				JalviNo.IC2.MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bContinue = GetiRemoteTSFunctionKeys(i, mk);
				i ++;
			}
			return bContinue;
		}

		/// <summary>
		/// Requests key positions 0 to 37 of one master key with command 87, addressing each
		/// position by a digit and display pair. The first unanswered request ends the loop.
		/// </summary>
		private bool GetiRemoteTSFunctionKeys(int mk_number, JalviNo.IC2.MasterKey mk)
		{
			int i;
			bool bContinue = false;
			byte bDigits = 0;
			byte bDisplay = 0;
			int cont = 38;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, mk.MaximumKeys);
			m_pParent.PartialText.Text = "Reading iRemoteTS Function Keys for Masterkey " + Convert.ToString(mk_number);
			i = 0;
			bContinue = true;
			while ((i < cont) && (bContinue != false))
			{
				// i maps to (bDigits, bDisplay) as follows: 0 to 15 give (i, 0), 16 up to
				// SPLASH_SCREEN_LEN-1 give (i-16, 1), and SPLASH_SCREEN_LEN upward give
				// (i-SPLASH_SCREEN_LEN, 2). Example: i 5 gives (5, 0) and i 16 gives (0, 1).
				// FilliRemoteTSKeyConfig uses the same mapping, so reads and writes address the
				// same positions.
				if ((0 <= i) && (i < 16))
				{
					bDigits = (byte) i;
					bDisplay = 0;
				}
				else if ((16 <= i)  && (i < SPLASH_SCREEN_LEN))
				{
					bDigits = (byte)(i - 16);
					bDisplay = 1;
				}
				else if ((SPLASH_SCREEN_LEN <= i) && (i <= 38))
				{
					bDigits = (byte)(i - SPLASH_SCREEN_LEN);
					bDisplay = 2;
				}

                BuildAndSendGetMessage((byte) 87,
								m_pParent.MSUDS.Zone, (byte)mk_number, bDigits, bDisplay);
				bContinue = DispatchGetiRemoteTSFunctionKeys();
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				LorvoTia.Common.Win32.ReleaseMessages();
				i ++;
			}
			m_pParent.PartialText.Text = "";
			return bContinue;
		}

		/// <summary>
		/// Accepts a response whose payload starts with 87 and 23. An empty 16-byte label counts as
		/// success with no key created. A non-empty label creates function key fk_number on the
		/// named master key, provided that key exists and the subnet matches Zone, and sets its
		/// DisplayMode and Label. Any other response leads to the next queued message.
		/// </summary>
		private bool DispatchGetiRemoteTSFunctionKeys()
		{
			bool bResult = false;
			while ((bResult == false) &&
					(m_UDPMsg.GetMessage(out LorvoTia.Common.CiNet.StCiNetPacket response) == true))
			{
                if (response.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					int nLen = LorvoTia.Common.Win32.ntohs(response.stHeader.wPacketLen) - 8;
					if ((nLen != 0) &&
						(response.pData[0] == 87) &&
						(response.pData[1] == 23))
					{
						string StrBuff = "";
						int index = 2;
						byte subnet = response.pData[index++];
						int mk_number = (int) response.pData[index++];
						int fk_number = (int) response.pData[index++];
						int page_number = (int) response.pData[index++];
						int position = (int) response.pData[index++];
						int intDisplayMode = (int) response.pData[index++];
						index = FillBytesArrayInString(ref StrBuff, 16, response.pData, index);
						if (StrBuff != "")
						{
							JalviNo.IC2.MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_number);
							if ((mk != null) && m_pParent.MSUDS.Zone == subnet)
							{
								JalviNo.IC2.HandheldKey func_key = null;
								func_key = mk.CreateFunctionKey(fk_number);
								if (func_key != null)
								{
									func_key.DisplayMode = intDisplayMode;
									func_key.Label = StrBuff;
									bResult = true;
								}
							}
						}
                        else
                        {
                            bResult = true;
                        }
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// Writes the key configuration of each master key in turn, stopping at the first failure.
		/// </summary>
		private bool SetiRemoteTSScreenKeysConfiguration()
		{
			bool bContinue = false;

			int i;

			i = 1;
			bContinue = true;
			while ((i <= m_pParent.MSUDS.MaxMasterKeysTiny) && (bContinue != false))
			{
				JalviNo.IC2.MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bContinue = SendiRemoteTSKeysConfiguration(i, mk);
				i ++;
			}
			return bContinue;
		}

		/// <summary>
		/// Sends 38 key records for one master key with command 87 to m_iRemoteTSDev.m_strIP,
		/// IREMOTETS_SET_KEY_CFG_DIV records per page. The buffer allows 26 bytes per record, and a
		/// page goes out when i+1 reaches a multiple of IREMOTETS_SET_KEY_CFG_DIV.
		/// </summary>
		private bool SendiRemoteTSKeysConfiguration(int mk_number, JalviNo.IC2.MasterKey mk)
		{
			bool bContinue = false;
			int cont;
			int n_page;
			int i;
			byte[] packet_buffer;
			int pos;

			cont = 38;
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, cont);
			m_pParent.PartialText.Text = "Transfer iRemoteTS Keys Configuration for Masterkey " + Convert.ToString(mk_number);
			packet_buffer = new byte[26 * IREMOTETS_SET_KEY_CFG_DIV];
			pos = 0;
			i = 0;
			bContinue = true;
			n_page = 1;
			pos = 0;
			while ((i < cont) && (bContinue != false))
			{
				// TSTouchScreenKeyCodes[i] gives the key code for position i. It serves as the
				// second index into mk, with first index 0, and is also sent as the key number.
				JalviNo.IC2.HandheldKey func_key = mk[0, LorvoTia.Common.CommonMsg.TSTouchScreenKeyCodes[i]];
				pos = FilliRemoteTSKeyConfig(ref packet_buffer, pos, (byte)mk_number,
					(byte)LorvoTia.Common.CommonMsg.TSTouchScreenKeyCodes[i],
					i, func_key);

				if ((i+1) == (n_page * IREMOTETS_SET_KEY_CFG_DIV))
				{
					packet_buffer[pos++] = 255;
					m_iPagesSent ++;
					bContinue = SendAndWaitACK((byte) 87, m_iRemoteTSDev.m_strIP, packet_buffer, pos);
					n_page ++;
					pos = 0;
				}

				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				LorvoTia.Common.Win32.ReleaseMessages();
				i ++;
			}

			packet_buffer = null;
			GC.Collect();
			m_pParent.PartialText.Text = "";
			return bContinue;
		}

		/// <summary>
		/// Appends one key record at len and returns the new offset: 87, 23, Zone, master key, key
		/// number, digit, display, display mode, then a 16-byte label. A null key is written as
		/// display mode 255 with an empty label.
		/// </summary>
		private int FilliRemoteTSKeyConfig(ref byte[] buffer, int len, byte mk_number, byte fk_number, int index, JalviNo.IC2.HandheldKey func_key)
		{
			byte bDigits = 0;
			byte bDisplay = 0;

			buffer[len ++] = 87;
			buffer[len ++] = 23;
			buffer[len ++] = m_pParent.MSUDS.Zone;
			buffer[len ++] = mk_number;
			buffer[len ++] = fk_number;

			// Uses the same position mapping as GetiRemoteTSFunctionKeys; an index of 38 or more
			// leaves both bytes 0.
			if ((0 <= index) && (index < 16))
			{
				bDigits = (byte) index;
				bDisplay = 0;
			}
			else if ((16 <= index)  && (index < SPLASH_SCREEN_LEN))
			{
				bDigits = (byte)(index - 16);
				bDisplay = 1;
			}
			else if ((SPLASH_SCREEN_LEN <= index) && (index < 38))
			{
				bDigits = (byte)(index - SPLASH_SCREEN_LEN);
				bDisplay = 2;
			}
			buffer[len ++] = bDigits;
			buffer[len ++] = bDisplay;
			if (func_key == null)
			{
				buffer[len ++] = 255;
				len = FillStringInBytesArray(ref buffer, len, "", 16);
			}
			else
			{
				buffer[len ++] = (byte) func_key.DisplayMode;
				len = FillStringInBytesArray(ref buffer, len, func_key.Label, 16);
			}
			return len;
		}

		/// <summary>
		/// Reads the favorite keys of each master key up to MaxMasterKeysTiny, stopping at the
		/// first failure.
		/// </summary>
		private bool GetiRemoteTSScreenFavoriteKeysConfiguration()
		{
			bool bContinue = false;

			int i;

			i = 1;
			bContinue = true;
			while ((i <= m_pParent.MSUDS.MaxMasterKeysTiny) && (bContinue != false))
			{
				bContinue = GetiRemoteTSFavoriteKeys(i);
				i ++;
			}
			return bContinue;
		}

		/// <summary>
		/// Requests favorites 1 to 20 of one master key, using FUNC_KEY_BUFFER_LEN as the command
		/// byte and subnet 0x01 in each request. Each request waits for its dispatch before the
		/// next is sent.
		/// </summary>
		private bool GetiRemoteTSFavoriteKeys(int mk_number)
		{
			int i;
			bool bContinue = false;
			byte subnet = 0x01;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 20);
			m_pParent.PartialText.Text = "Reading Favorite Keys for Masterkey " + Convert.ToString(mk_number);
			i = 1;
			bContinue = true;
			while ((i <= 20) && (bContinue != false))
			{
				BuildAndSendGetMessage(FUNC_KEY_BUFFER_LEN, subnet, (byte) mk_number, (byte) i, (byte) 0x00);
				bContinue = DispatchGetiRemoteTSFavoriteKeys(mk_number, i);
				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				LorvoTia.Common.Win32.ReleaseMessages();
				i ++;
			}
			m_pParent.PartialText.Text = "";
			return bContinue;
		}

		/// <summary>
		/// Accepts a response whose payload starts with FUNC_KEY_BUFFER_LEN and 23, taking the
		/// master key and favorite numbers from the response itself. An empty label counts as
		/// success; otherwise the favorite is created on an existing master key and given the
		/// label. A type byte of 2 turns ShowIcons on for the favorite and also sets the master
		/// key's ShowIcons, so the last favorite read decides the master key's value.
		/// </summary>
		private bool DispatchGetiRemoteTSFavoriteKeys(int mk_number, int fk_number)
		{
			bool bResult = false;
			while ((bResult == false) &&
					(m_UDPMsg.GetMessage(out LorvoTia.Common.CiNet.StCiNetPacket response) == true))
			{
                if (response.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					int nLen = LorvoTia.Common.Win32.ntohs(response.stHeader.wPacketLen) - 8;
					if ((nLen != 0) &&
						(response.pData[0] == FUNC_KEY_BUFFER_LEN) &&
						(response.pData[1] == 23))
					{
						string StrBuff = "";
						int index = 2;
						byte subnet = response.pData[index ++];
						int mk_read = (int) response.pData[index ++];
						int fk_read = (int) response.pData[index ++];
						int MsuType = (int) response.pData[index ++];
						int IconIndex = (int) response.pData[index ++];
						IconIndex += (int) response.pData[index ++] << 4;
						index = FillBytesArrayInString(ref StrBuff, 16, response.pData, index);

						if (StrBuff != "")
						{
							JalviNo.IC2.MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(mk_read);
							if (mk != null)
							{
								JalviNo.IC2.HandheldKey fk = mk.CreateFavoriteKey(fk_read);
								if (fk != null)
								{
									fk.Label = StrBuff;
									fk.ShowIcons = ((int) MsuType == 2);
									mk.ShowIcons = fk.ShowIcons;
									bResult = true;
								}
							}
						}
                        else
                        {
                            bResult = true;
                        }
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// PrepareiRemoteTsFavoriteKeysIconsList runs before any favorite record is filled, ahead
		/// of the GetFavoriteIconIndex lookups in FilliRemoteTSFavoriteKey. The master keys are
		/// then written one by one, stopping at the first failure.
		/// </summary>
		private bool SetiRemoteTSScreenFavoritesKeysConfiguration()
		{
			bool bContinue = false;

			m_pParent.AddMessage("        Preparing Favorite Keys Configuration ... ");
			m_pParent.MSUDS.PrepareiRemoteTsFavoriteKeysIconsList();
			m_pParent.AppendMessage("Done");
			m_pParent.AddMessage("        Transfering Favorite Keys Configuration ... ");
			int i;

			i = 1;
			bContinue = true;
			while ((i <= m_pParent.MSUDS.MaxMasterKeysTiny) && (bContinue != false))
			{
				JalviNo.IC2.MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum(i);
				bContinue = SendiRemoteTSFavoriteKeys(i, mk);
				i ++;
			}
			return bContinue;
		}

		/// <summary>
		/// Sends favorites 1 to MaximumFavorites of one master key, twenty records per page, in a
		/// buffer of 26 × 20 bytes. A page is sent when i reaches 20, 40 and so on.
		/// </summary>
		private bool SendiRemoteTSFavoriteKeys(int mk_number, JalviNo.IC2.MasterKey mk)
		{
			bool bContinue = false;
			int cont;
			int n_page;
			int i;
			byte[] packet_buffer;
			int pos;

			cont = mk.MaximumFavorites;
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, cont);
			m_pParent.PartialText.Text = "Transfer Favorites Keys for Masterkey " + Convert.ToString(mk_number);
			packet_buffer = new byte[26 * 20];
			pos = 0;
			i = 1;
			bContinue = true;
			n_page = 1;
			pos = 0;
			while ((i <= cont) && (bContinue != false))
			{
				// mk[1, i] fetches favorite i; a null result is still written, as an empty record.
				JalviNo.IC2.HandheldKey fav_key = mk[1, i];
				pos = FilliRemoteTSFavoriteKey(ref packet_buffer, pos, (byte)mk_number, (byte)i, fav_key);

				if (i == (n_page * 20))
				{
					packet_buffer[pos++] = 255;
					m_iPagesSent ++;
					bContinue = SendAndWaitACK((byte) FUNC_KEY_BUFFER_LEN, m_iRemoteTSDev.m_strIP, packet_buffer, pos);
					n_page ++;
					pos = 0;
				}

				m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
				LorvoTia.Common.Win32.ReleaseMessages();
				i ++;
			}

			packet_buffer = null;
			GC.Collect();
			m_pParent.PartialText.Text = "";
			return bContinue;
		}

		/// <summary>
		/// Appends one favorite record and returns the new offset: command byte, 23, Zone, master
		/// key, favorite number, a type byte of 2 or 1 taken from the master key's ShowIcons, the
		/// icon index as low byte then high byte, and a 16-byte label. A null favorite writes three
		/// zero bytes and an empty label.
		/// </summary>
		private int FilliRemoteTSFavoriteKey(ref byte[] buffer, int len, byte mk_number, byte fk_number, JalviNo.IC2.HandheldKey fav_key)
		{
			buffer[len ++] = FUNC_KEY_BUFFER_LEN;
			buffer[len ++] = 23;
			buffer[len ++] = m_pParent.MSUDS.Zone;
			buffer[len ++] = mk_number;
			buffer[len ++] = fk_number;
			if (fav_key == null)
			{
				buffer[len ++] = 0;
				buffer[len ++] = 0;
				buffer[len ++] = 0x00;
				len = FillStringInBytesArray(ref buffer, len, "", 16);
			}
			else
			{
				int iconIndex;
				JalviNo.IC2.MasterKey mk = m_pParent.MSUDS.GetMasterKeyByNum((int) mk_number);
				buffer[len ++] = (byte) ((mk.ShowIcons == true) ? 2 : 1);
				iconIndex = m_pParent.MSUDS.GetFavoriteIconIndex(fav_key.IconPath);
				// Example: icon index 300 is written as 44 and then 1.
				buffer[len ++] = (byte) (((byte) iconIndex) & 0xFF);
				buffer[len ++] = (byte) (((byte) (iconIndex >> 8)) & 0xFF);
				len = FillStringInBytesArray(ref buffer, len, fav_key.Label, 16);
			}
			return len;
		}

		/// <summary>
		/// Sends the icon request with FAV_KEY_TAG_LEN as the command and advances the one-step
		/// progress bar. No reply is read in this method, and it returns true.
		/// </summary>
		private bool GetiRemoteTSIcons()
		{
			bool bContinue = true;

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
			BuildAndSendGetMessage((byte) FAV_KEY_TAG_LEN);
			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
			return bContinue;
		}

		/// <summary>
		/// Sends the buffer from PrepareIconBufferToSendiRemoteTS to m_iRemoteTSDev.m_strIP with
		/// the same two-chunks-per-page scheme as SendIRCodes. It uses FAV_KEY_TAG_LEN as the
		/// command and Zone as the port byte. len is a long and is narrowed to int for the progress
		/// range and the last chunk's size.
		/// </summary>
		private bool SetiRemoteTSIcons()
		{
			bool bContinue = true;

			byte[] buf;
			long len = 0;
			m_pParent.AddMessage("        Preparing Icons Buffer ... ");
			m_pParent.MSUDS.PrepareIconBufferToSendiRemoteTS(out buf, out len);
			m_pParent.AppendMessage("Done");
			m_pParent.AddMessage("        Transfering Favorite Keys Icons ... ");

			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, (int) len);

			int n_code = 0;
			bool is_last = false;
			byte format = 0;
			int seq = 0;
			bool b_send = false;
			byte[] packet_buffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
			int bytes_to_add;
			int pos = 0;

			while (n_code < len && bContinue == true)
			{
				byte[] b = new byte[MAX_BYTES_CODES_TRANSFER];
				bytes_to_add = MAX_BYTES_CODES_TRANSFER;
				if ((len - n_code) < MAX_BYTES_CODES_TRANSFER)
				{
					bytes_to_add = (int) len - n_code;
				}
				Array.Copy(buf, n_code, b, 0, bytes_to_add);
				n_code += bytes_to_add;
				if (n_code == len)
				{
					is_last = true;
				}
				if ((format % 2) == 0)
				{
					pos = FillPacketCodes(is_last, FAV_KEY_TAG_LEN, ref packet_buffer, pos, b, bytes_to_add, m_pParent.MSUDS.Zone, seq);
					if (n_code == len)
					{
						b_send = true;
					}
					format ++;
				}
				else
				{
					pos = FillPacketCodes(is_last, FAV_KEY_TAG_LEN, ref packet_buffer, pos, b, bytes_to_add, m_pParent.MSUDS.Zone, seq);
					b_send = true;
					format = 0;
				}
				// Here seq advances for every chunk, so the two chunks of one page carry
				// consecutive seq values.
				seq ++;
				if (b_send == true)
				{
					packet_buffer[pos++] = 255;
					m_iPagesSent ++;
					bContinue = SendAndWaitACK((byte) FAV_KEY_TAG_LEN, m_iRemoteTSDev.m_strIP, packet_buffer, pos);
					pos = 0;
					b_send = false;
				}
				m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, n_code);
				LorvoTia.Common.Win32.ReleaseMessages();
				b = null;
				GC.Collect();
			}
			if (bContinue)
			{
				m_pParent.AppendMessage("Done");
			}
			else
			{
				m_pParent.AppendMessage("Fail");
			}
			packet_buffer = null;
			pos = 0;
			GC.Collect();
			return bContinue;
		}

		/// <summary>
		/// Requests splash page 0 with command 90; the two bytes after the 2 are the page number's
		/// high and low bytes, both 0 here. No reply is read in this method.
		/// </summary>
		private bool GetiRemoteTSSplashScreen()
		{
			bool bContinue = true;

			int nPage = 0;
			m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
			BuildAndSendGetMessage(
				(byte) 90,
				(byte) 2, (byte)(nPage>>8), (byte)nPage);
			m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

			nPage ++;
			return bContinue;
		}

		/// <summary>
		/// Reads queued messages until one with the expected command and a payload starting with 90
		/// arrives. Its content is not parsed, and the method returns false if the queue runs out
		/// first.
		/// </summary>
		private bool DispatchGetSplashImage()
		{
			bool bResult = false;
			while ((bResult == false) &&
					(m_UDPMsg.GetMessage(out LorvoTia.Common.CiNet.StCiNetPacket response) == true))
			{
                if (response.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
				{
					int nLen = LorvoTia.Common.Win32.ntohs(response.stHeader.wPacketLen) - 8;
					if ((nLen != 0) &&
						(response.pData[0] == 90))
					{
						bResult = true;
					}
				}
			}
			return bResult;
		}
	}
}
