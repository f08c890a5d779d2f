/*
 * Owns the communication objects for one firmware-update session, over either a network link or a
 * serial link. The string constructor builds a chain on a local IP address: a TFTP driver that
 * must start, then a DHCP server wired to static callbacks on Update, then a UDP endpoint that
 * fills a shared message list, and finally a CiNet protocol on top of it. The port constructor
 * opens a COM port at 38400 baud and binds it to the IR-capture protocol or the OBi protocol,
 * chosen by product ID. Either way, Initialized turns true only when the whole chain is built, and
 * Dispose tears down whatever exists.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using LorvoTia;
using static LorvoTia.Common.CiNet;
using LorvoTia.Common;
using DravaNor.Communication.Protocol;
using System.Configuration;
using DravaNor.Communication.Network;
using DravaNor.Communication.Messages;
using DravaNor.Communication.Serial;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Summary description for Hardware.
	/// </summary>
	public class Hardware
	{
		private string m_strIP;

		private TFTPDriver m_TFTP;
		private DHCPServer m_DHCP;
		private UDPComm m_UDPComm;
		public MessageList m_UDPMsg;

		public CiNetProtocol m_CiNetProtocol;

		private string m_strCommPort;
		private int m_iBaudRate;
		private CommApi m_SerComm;
		public IRCaptureProtocol m_IRCaptureProtocol;
		public OBiProtocol m_OBiProtocol;

		private bool m_bInitialized;

		/// <summary>
		/// Each component is created only after the one before it succeeds. A failure at any step,
		/// for example TFTP.Start returning false, leaves every later field null and Initialized
		/// false.
		/// </summary>
		public Hardware(string strIP, object pObj)
		{
			byte[] address = new byte[6];

			m_bInitialized = false;
			m_strCommPort = "";
			m_SerComm = null;
			m_IRCaptureProtocol = null;
			m_OBiProtocol = null;
			m_iBaudRate = 0;

			m_strIP = strIP;

			m_TFTP = new TFTPDriver(m_strIP);
			if (m_TFTP != null)
			{
				if (m_TFTP.Start("Test"))
				{
					// Each address falls back to a literal when its appSettings key is absent;
					// with no DhcpPoolStart key the pool begins at 10.100.0.1.
					m_DHCP = new DHCPServer(m_strIP, ConfigurationManager.AppSettings["BroadcastAddress"] ?? "255.255.255.255", ConfigurationManager.AppSettings["DhcpPoolStart"] ?? "10.100.0.1", ConfigurationManager.AppSettings["DhcpPoolEnd"] ?? "10.100.0.240", address);
					if (m_DHCP != null)
					{
						m_DHCP.SetParent(pObj);
						// The DHCP server calls back into these static members of Update; Dispose
						// clears both delegates after stopping the server.
						m_DHCP.m_fnSearchIpByMAC = new DelegateSearchIpByMAC(Update.SearchIpByMAC);
						m_DHCP.m_fnAddNewDevice = new DelegateAddNewDevice(Update.AddNewDevice);
						m_UDPMsg = new MessageList();
						if (m_UDPMsg != null)
						{
							// m_UDPMsg here and m_UDPComm on the next call are passed by
							// reference, so the callee works with the field itself rather than a
							// copy of its value.
							m_UDPComm = new UDPComm(m_strIP, ConfigurationManager.AppSettings["BroadcastAddress"] ?? "255.255.255.255", ConfigurationManager.AppSettings["MulticastAddress"] ?? "232.0.0.1", 6001, 528, ref m_UDPMsg);
							if (m_UDPComm != null)
							{
								m_CiNetProtocol = new CiNetProtocol(ref m_UDPComm);
								// if m_iCommIndex < m_iNumControllers				Master -> Register RS
								// if m_iCommIndex = m_iNumControllers				Slave -> Slave from controller
								// if m_iCommIndex = m_iNumControllers + 1			Registered CI (Rack, etc...)
								// if m_iCommIndex = m_iNumControllers + 2			No Registered

								if (m_CiNetProtocol != null)
								{
									m_bInitialized = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The port number becomes a name such as COM3 for iPort 3. Only IC2_OBI88_DB9 (IR capture)
		/// and IC2_OBI88 (OBi) are handled; any other product ID creates no protocol or port and
		/// leaves Initialized false.
		/// </summary>
		public Hardware(int iPort, short productID)
		{
			m_bInitialized = false;
			m_strIP = "";
			m_TFTP = null;
			m_DHCP = null;
			m_UDPComm = null;
			m_UDPMsg = null;
			m_CiNetProtocol = null;

			m_strCommPort = "COM" + Convert.ToString(iPort);
			m_iBaudRate = 38400;
			if (productID == JalviNo.ICS.Device.IC2_OBI88_DB9)
			{
				m_OBiProtocol = null;
				m_IRCaptureProtocol = new IRCaptureProtocol();
				if (m_IRCaptureProtocol != null)
				{
					m_SerComm = new CommApi();
					if (m_SerComm != null)
					{
						m_IRCaptureProtocol.SerialPort = m_SerComm;
						// The protocol is bound to the port before Open. If Open fails, the
						// objects stay assigned, so Dispose still closes and disposes them.
						if (m_SerComm.Open(m_strCommPort, m_iBaudRate))
						{
							m_bInitialized = true;
						}
					}
				}
			}
			else if (productID == JalviNo.ICS.Device.IC2_OBI88)
			{
				m_IRCaptureProtocol = null;
				m_OBiProtocol = new OBiProtocol();
				if (m_OBiProtocol != null)
				{
					m_SerComm = new CommApi();
					if (m_SerComm != null)
					{
						m_OBiProtocol.SerialPort = m_SerComm;
						if (m_SerComm.Open(m_strCommPort, m_iBaudRate))
						{
							m_bInitialized = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Network parts go first, closing UDP before stopping DHCP and TFTP; then the serial
		/// protocol is disposed before its port is closed. Each field is nulled, so a second call
		/// only runs the collection.
		/// </summary>
		public void Dispose()
		{
			if (m_CiNetProtocol != null)
			{
				m_CiNetProtocol = null;
			}
			if (m_UDPMsg != null)
			{
				m_UDPMsg = null;
			}
			if (m_UDPComm != null)
			{
				m_UDPComm.CloseConnection();
				m_UDPComm = null;
			}
			if (m_DHCP != null)
			{
				m_DHCP.Stop();
				m_DHCP.m_fnAddNewDevice = null;
				m_DHCP.m_fnSearchIpByMAC = null;
				m_DHCP = null;
			}
			if (m_TFTP != null)
			{
				m_TFTP.Stop();
				m_TFTP = null;
			}

			if (m_IRCaptureProtocol != null)
			{
				m_IRCaptureProtocol.Dispose();
				m_IRCaptureProtocol = null;
			}
			if (m_OBiProtocol != null)
			{
				m_OBiProtocol.Dispose();
				m_OBiProtocol = null;
			}
			if (m_SerComm != null)
			{
				m_SerComm.Close();
				m_SerComm.Dispose();
				m_SerComm = null;
			}

			System.GC.Collect();
		}

		public bool Initialized
		{
			get { return m_bInitialized; }
		}
		public string IpAddress
		{
			get { return m_strIP; }
		}
		public string CommPort
		{
			get { return m_strCommPort; }
		}
		public int BaudRate
		{
			get { return m_iBaudRate; }
		}
		public TFTPDriver TFTP
		{
			get { return m_TFTP; }
		}
		public DHCPServer DHCP
		{
			get { return m_DHCP; }
		}
		public UDPComm UDPComm
		{
			get { return m_UDPComm; }
		}
		public MessageList UDPMsgManager
		{
			get { return m_UDPMsg; }
		}
		public CiNetProtocol CiNetProtocol
		{
			get { return m_CiNetProtocol; }
		}
		public IRCaptureProtocol IRCaptureProtocol
		{
			get { return m_IRCaptureProtocol; }
		}
		public OBiProtocol OBiProtocol
		{
			get { return m_OBiProtocol; }
		}
		public CommApi PortSerial
		{
			get { return m_SerComm; }
		}
	} // Class
} // Namespace
