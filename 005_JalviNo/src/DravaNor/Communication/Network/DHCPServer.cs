/*
 * Runs a small DHCP responder on UDP port 67 of one local address, handing out addresses from a
 * configured range. Start opens and binds the socket, then a worker thread in ReadDHCPServer
 * blocks on ReceiveFrom and passes each datagram to ParsePacket. ParsePacket marshals the datagram
 * into a Bootp, reads the message type from the options and, for DISCOVER or REQUEST, builds an
 * OFFER or ACK. The address comes from the m_fnSearchIpByMAC delegate if it returns one, else from
 * GetNextIP, which walks m_ipCurr upward and lets m_fnAddNewDevice accept a candidate. SendTo
 * flattens the reply and sends it twice, to a broadcast address and to the offered address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using LorvoTia.Common;
using System.Windows.Forms;


namespace DravaNor.Communication.Network
{
	public class DHCPServer
	{
		const int COOKIE_SIZE = 4;

		public ClassThread m_clssThread = new ClassThread();
		public System.Net.Sockets.Socket m_hSocket = null;
		public object m_pParentObj = null;
		public DravaNor.Communication.Network.DelegateSearchIpByMAC m_fnSearchIpByMAC = null;
		public DravaNor.Communication.Network.DelegateAddNewDevice m_fnAddNewDevice = null;

		/// <summary>
		/// Client filter: all zeros lets every client through; otherwise ParsePacket compares only
		/// the first three bytes with the request's bp_chaddr.
		/// </summary>
		byte[] m_pMAC = new byte[6];

		string m_strLocalIP = null;
		string m_strMask = null;
		string m_strMin = null;
		/// <summary>
		/// m_ipMin, m_ipMax and m_ipCurr hold addresses as host-order ints; GetNextIP offers values
		/// from m_ipCurr up to but not including m_ipMax.
		/// </summary>
		int m_ipMin = 0;
		string m_strMax = null;
		int m_ipMax = 0;
		int m_ipCurr = 0;

		/// <summary>
		/// Holds the most recently parsed request; each datagram overwrites it, and the lookup
		/// delegate receives its bp_chaddr by ref.
		/// </summary>
		public DravaNor.Communication.Network.DHCP.Bootp m_Bootp;

		public DHCPServer(String strIP, String strMask, String strMin, String strMax, byte[] pMAC)
		{
			// pMAC must hold at least six bytes, or Array.Copy throws; the caller's array itself
			// is not kept.
			Array.Copy(pMAC, m_pMAC, 6);

			m_strLocalIP = strIP;
			m_strMask = strMask;

			m_strMin = strMin;
			System.Net.IPAddress add1 = System.Net.IPAddress.Parse(m_strMin);
			// The address bytes read as an int give its 32-bit value, so htonl turns the range
			// ends into host order and m_ipCurr can simply be incremented across the range.
			m_ipMin = (int)(uint)LorvoTia.Common.Win32.htonl((uint)BitConverter.ToInt32(add1.GetAddressBytes(), 0));
			m_strMax = strMax;
			System.Net.IPAddress add2 = System.Net.IPAddress.Parse(m_strMax);
			m_ipMax = (int)(uint)LorvoTia.Common.Win32.htonl((uint)BitConverter.ToInt32(add2.GetAddressBytes(), 0));
			m_ipCurr = m_ipMin;


			m_hSocket = null;
		}

		public void SetParent(Object pParentObj)
		{
			m_pParentObj = pParentObj;
		}

		/// <summary>
		/// Returns false if the socket cannot be opened or the thread cannot start; the socket must
		/// exist first because the worker reads m_hSocket on its first loop.
		/// </summary>
		public bool Start()
		{
			try
			{
				if (!OpenSocketConnection())
					return false;

				m_clssThread.m_hThread = new System.Threading.Thread(ReadDHCPServer);
				m_clssThread.m_hObject = this;
				m_clssThread.m_bRunning = true;
				m_clssThread.m_hThread.Start(m_clssThread);
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		public void Stop()
		{
			// The thread is aborted before the socket is closed, and m_hSocket ends up null after
			// either close path.
			if (m_clssThread.m_hThread != null)
				m_clssThread.m_hThread.Abort();

			CloseSocketConnection();
		}


		bool OpenSocketConnection()
		{
			try
			{
				System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse(m_strLocalIP);
				System.Net.IPEndPoint localEP = new System.Net.IPEndPoint(ipAddress, 67);
				m_hSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.IP);

				m_hSocket.Bind(localEP);
				// Broadcast must be enabled for SendTo to reach the broadcast destination used for
				// replies.
				m_hSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		void CloseSocketConnection()
		{
			if (m_hSocket != null)
			{
				try
				{
					m_hSocket.Close();
				}
				catch (Exception ex)
				{
				}
			}

			m_hSocket = null;
		}


		public void ParsePacket(byte[] buff, int len)
		{
			int HEADER_LEN;
			int i;
			int OptionOffset = 4;
			int found_server_id = 0;
			bool foundMsgType = false;

			// Read Datagram type
			byte message_type = 0;

			DravaNor.Communication.Network.DHCP.Bootp bootp = new DravaNor.Communication.Network.DHCP.Bootp();


			int structSize = Marshal.SizeOf(typeof(DravaNor.Communication.Network.DHCP.Bootp));
			byte[] raw = new byte[structSize];
			// Copies at most structSize bytes; a shorter datagram leaves the tail of raw
			// zero-filled.
			Array.Copy(buff, raw, Math.Max(0, Math.Min(Math.Min(len, buff.Length), structSize)));

			// The bytes pass through unmanaged memory because PtrToStructure needs a pointer; the
			// block is freed right after.
			IntPtr pBootp = Marshal.AllocCoTaskMem(structSize);

			Marshal.Copy(raw, 0, pBootp, structSize);

			bootp = (DravaNor.Communication.Network.DHCP.Bootp)Marshal.PtrToStructure(pBootp, typeof(DravaNor.Communication.Network.DHCP.Bootp));

			Marshal.FreeCoTaskMem(pBootp);

			m_Bootp = bootp;

			// With sequential layout the fixed BOOTP header is 548 - 312 = 236 bytes.
			HEADER_LEN = System.Runtime.InteropServices.Marshal.SizeOf(typeof(DravaNor.Communication.Network.DHCP.Bootp)) - DravaNor.Communication.Network.DHCP.BOOT_MAX_OPTION;

			foundMsgType = false;

			// Options are walked as code, length, value from offset 4, past the cookie, which is
			// not checked. Each step adds length + 2; the loop ends at an END code, when no room
			// is left for a length byte, or when an option would run past the 312-byte array.
			// Example: 53,1,1 at offset 4 moves i to 7.
			for (i = OptionOffset; i + 1 < DravaNor.Communication.Network.DHCP.BOOT_MAX_OPTION && m_Bootp.bp_options[i] != DravaNor.Communication.Network.DHCP.DHCPOPT_END; i += m_Bootp.bp_options[i + 1] + 2)
			{
				int optionCode;
				int optionLen = m_Bootp.bp_options[i + 1];

				if (i + 2 + optionLen > DravaNor.Communication.Network.DHCP.BOOT_MAX_OPTION)
					break;

				optionCode = m_Bootp.bp_options[i];

				if (optionCode == DravaNor.Communication.Network.DHCP.DHCPOPT_MSGTYPE && optionLen >= 1)
				{
					foundMsgType = true;
					message_type = m_Bootp.bp_options[i + 2];

				}
				else if (optionCode == DravaNor.Communication.Network.DHCP.DHCPOPT_REQESTIP && optionLen >= 4)
				{
					// The four value bytes are combined with the first as the most significant,
					// giving the requested address in host order.
					found_server_id = (int)((uint)(m_Bootp.bp_options[i + 2] << 24));
					found_server_id += (int)((uint)(m_Bootp.bp_options[i + 3] << 16));
					found_server_id += (int)((uint)(m_Bootp.bp_options[i + 4] << 8));
					found_server_id += (int)((uint)m_Bootp.bp_options[i + 5]);
				}
			}

			if (foundMsgType)
			{
				// With an all-zero m_pMAC the check stays true for every client; otherwise any
				// difference in the first three hardware address bytes drops the request with no
				// reply.
				bool bCheckMAC = true;

				if (m_pMAC[0] == 0 && 
					m_pMAC[1] == 0 && 
					m_pMAC[2] == 0 && 
					m_pMAC[3] == 0 && 
					m_pMAC[4] == 0 && 
					m_pMAC[5] == 0)
				{
					bCheckMAC = true;
				}
				else
				{
					for(i=0; i<3; i++)
					{
						if(m_Bootp.bp_chaddr[i]!=m_pMAC[i])
							bCheckMAC = false;
					}
				}

				if(bCheckMAC)
				{

					int myIp;
					string validIp = "";

					if(m_fnSearchIpByMAC!=null)
						validIp = m_fnSearchIpByMAC(m_pParentObj, ref m_Bootp.bp_chaddr);


					// An empty string from the delegate, or no delegate at all, falls back to
					// GetNextIP.
					if(validIp!="")
					{
						System.Net.IPAddress add3 = System.Net.IPAddress.Parse(validIp);
						// ToInt32 over the address bytes gives the same form GetNextIP returns
						// after ntohl, so both paths feed bp_yiaddr and SendTo directly.
						myIp = BitConverter.ToInt32(add3.GetAddressBytes(), 0);
					}
					else
					{
						myIp = GetNextIP(m_Bootp.bp_chaddr);
					}


					if (myIp!=0)
					{

						byte BOOTREQUEST = 2;
						byte ETHERNET = 1;

						bool gameOver = false;

						int localIP = BitConverter.ToInt32(System.Net.IPAddress.Parse(m_strLocalIP).GetAddressBytes(), 0);

						DravaNor.Communication.Network.DHCP.Bootp bootpAck = new DravaNor.Communication.Network.DHCP.Bootp();
						bootpAck.bp_chaddr = new byte[DravaNor.Communication.Network.DHCP.BOOT_MAX_ADDR];
						bootpAck.bp_sname = new byte[DravaNor.Communication.Network.DHCP.BOOT_MAX_NAME];
						bootpAck.bp_file = new byte[DravaNor.Communication.Network.DHCP.BOOT_MAX_FILE];
						bootpAck.bp_options = new byte[DravaNor.Communication.Network.DHCP.BOOT_MAX_OPTION];


						// Only DISCOVER and REQUEST get an answer; other types leave gameOver
						// false. The type byte goes at offset 6, inside the option-53 entry whose
						// code and length are written below.
						if (message_type == DravaNor.Communication.Network.DHCP.DHCP_DISCOVER)
						{
							bootpAck.bp_options[OptionOffset + 2] = DravaNor.Communication.Network.DHCP.DHCP_OFFER;
							gameOver = true;
						}

						if (message_type == DravaNor.Communication.Network.DHCP.DHCP_REQUEST)
						{
							bootpAck.bp_options[OptionOffset + 2] = DravaNor.Communication.Network.DHCP.DHCP_ACK;
							gameOver = true;
						}

						if(gameOver)
						{
							bootpAck.bp_op = BOOTREQUEST;
							bootpAck.bp_htype = ETHERNET;
							bootpAck.bp_hlen = 6;
							bootpAck.bp_xid = m_Bootp.bp_xid;
							bootpAck.bp_yiaddr = (uint)myIp;

							// Only six bytes of chaddr are copied; the other ten stay zero.
							for (i = 0; i<6; i++)
								bootpAck.bp_chaddr[i] = m_Bootp.bp_chaddr[i];

							bootpAck.bp_options[0] = (99); /* MAGIC_COOKIE */
							bootpAck.bp_options[1] = (130); /* MAGIC_COOKIE */
							bootpAck.bp_options[2] = (83); /* MAGIC_COOKIE */
							bootpAck.bp_options[3] = (99); /* MAGIC_COOKIE */

							bootpAck.bp_options[OptionOffset] = DravaNor.Communication.Network.DHCP.DHCPOPT_MSGTYPE;
							bootpAck.bp_options[OptionOffset + 1] = 1; /* RFC 1533, section 9.6: This option MUST appear */
							// The subnet mask option: its code (1), its length (4), then the mask.
							bootpAck.bp_options[OptionOffset + 3] = 1;

							bootpAck.bp_options[OptionOffset + 4] = 4;
							bootpAck.bp_options[OptionOffset + 5] = 255;
							bootpAck.bp_options[OptionOffset + 6] = 255;
							bootpAck.bp_options[OptionOffset + 7] = 0;
							bootpAck.bp_options[OptionOffset + 8] = 0;

							bootpAck.bp_options[OptionOffset + 9] = DravaNor.Communication.Network.DHCP.DHCPOPT_SID;
							bootpAck.bp_options[OptionOffset + 10] = 4;
							// On a little-endian host the low byte of localIP is the first dotted
							// part, so the server id goes out in address order.
							bootpAck.bp_options[OptionOffset + 11] = (byte)(localIP & 0xFF);
							bootpAck.bp_options[OptionOffset + 12] = (byte)((localIP>>8) & 0xFF);
							bootpAck.bp_options[OptionOffset + 13] = (byte)((localIP>>16) & 0xFF);
							bootpAck.bp_options[OptionOffset + 14] = (byte)((localIP>>24) & 0xFF);

							bootpAck.bp_options[OptionOffset + 15] = DravaNor.Communication.Network.DHCP.DHCPOPT_LEASETIME;
							bootpAck.bp_options[OptionOffset + 16] = 4;
							// Read big-endian, the lease value is 0x00000708, i.e. 1800 seconds.
							bootpAck.bp_options[OptionOffset + 17] = 0;
							bootpAck.bp_options[OptionOffset + 18] = 0;
							bootpAck.bp_options[OptionOffset + 19] = 7;
							bootpAck.bp_options[OptionOffset + 20] = 8;
							bootpAck.bp_options[OptionOffset + 21] = 255; // End

							// 236 header bytes + 64 option bytes = 300 bytes sent, covering the 26
							// option bytes written; the rest of that area is zero.
							int cbOut = (int)HEADER_LEN + 64;

							System.Net.IPAddress add4 = System.Net.IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["DhcpBroadcastAddress"] ?? System.Net.IPAddress.Broadcast.ToString());
							int broadcast = BitConverter.ToInt32(add4.GetAddressBytes(), 0);
							// Both copies go to client port 68, first to the broadcast address,
							// then unicast to the offered address.
							SendTo(ref bootpAck, (int)cbOut, (uint)broadcast, 68);
							SendTo(ref bootpAck, (int)cbOut, (uint)myIp, 68);
						}
					}
				}
			}
		}

		/// <summary>
		/// Without m_fnAddNewDevice it returns m_ipCurr unchanged, so every client gets the same
		/// address. With it, each candidate from m_ipCurr is passed to the delegate: false moves
		/// on, true stops and returns that address without advancing m_ipCurr, and reaching m_ipMax
		/// returns 0. Example: for range .10 to .12, refusing .10 and .11 returns 0, and .12 is
		/// never tried.
		/// </summary>
		int GetNextIP(byte[] MAC)
		{
			int currIp = 0;

			bool notFound = true;

			if (m_fnAddNewDevice != null)
			{
				bool found = false;
				notFound = false;
				while (!found && !notFound)
				{
					if (m_ipCurr < m_ipMax)
						notFound = m_fnAddNewDevice(m_pParentObj, MAC, m_ipCurr);
					else
						found = true;

					if(!notFound)
						m_ipCurr++;
				}
			}

			if (notFound == true)
				currIp = m_ipCurr;

			// ntohl turns the host-order counter back into the byte form used in ParsePacket; 0
			// stays 0.
			int returnIp = (int)LorvoTia.Common.Win32.ntohl((uint)currIp);
			return returnIp;
		}

		/// <summary>
		/// Marshals the whole struct into a byte array but sends only the first len bytes. Every
		/// array field must already have its full SizeConst length, as ParsePacket allocates them.
		/// Send errors are swallowed, and the unmanaged block is freed either way.
		/// </summary>
		void SendTo(ref DravaNor.Communication.Network.DHCP.Bootp bootp, int len, uint dest, int port)
		{

			EndPoint endp = new System.Net.IPEndPoint(dest, port);

			int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(DravaNor.Communication.Network.DHCP.Bootp));
			IntPtr pBootp = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(size);
			byte[] io = new byte[size];

			System.Runtime.InteropServices.Marshal.StructureToPtr(bootp, pBootp, false);
			System.Runtime.InteropServices.Marshal.Copy(pBootp, io, 0, size);

			try
			{
				m_hSocket.SendTo(io, len, System.Net.Sockets.SocketFlags.None, endp);
			}
			catch (Exception ex)
			{
			}

			System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pBootp);
		}

		/// <summary>
		/// Runs on the worker thread started by Start; each datagram is parsed and answered here
		/// before the next receive. ReceiveFrom blocks, so clearing m_bRunning takes effect only
		/// after the next datagram arrives.
		/// </summary>
		public void ReadDHCPServer(object param)
		{
			ClassThread clThread = (ClassThread)param;
			DHCPServer obj = (DHCPServer)clThread.m_hObject;
			int size;
			EndPoint epSender = new IPEndPoint(IPAddress.Any, 0);

			byte[] DataBuf = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(DravaNor.Communication.Network.DHCP.Bootp))];

			while (clThread.m_bRunning)
			{
				size = obj.m_hSocket.ReceiveFrom(DataBuf, ref epSender);
				if (size > 0)
				{
					obj.ParsePacket(DataBuf, size);
				}
			}
		}
	}
}
