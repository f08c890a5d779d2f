using System;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using DravaNor.Communication.Messages;
using LorvoTia.Common;

namespace DravaNor.Communication.Network
{
	/// <summary>
	/// Owns one datagram socket bound to m_strIP:m_iPort and a reader thread that queues received
	/// datagrams into the shared MessageList while m_bCatchMsgs is set.
	/// </summary>
	public class UDPComm
	{
		#region "Variables"

		public string				m_strIP;
		private string				m_strBroadcastIP;
		private string				m_strMulticastIP;
		private int					m_iPort;
		private int					m_iMaxByteBufferRx;
		public ClassThread			m_clssThread;
		private bool				m_bInitialized;
		public Socket				m_pSock;
		public MessageList			m_pUDPMsgList;
		public bool					m_bCatchMsgs;
		public bool					m_bFirstHappend;
        public byte                 m_byEvent;
		private bool				m_bGetAnswer;
		private AutoResetEvent		m_hSemaphore;

		#endregion

		/// <summary>
		/// The socket is opened and the reader thread started here, so a failure shows a message
		/// box and leaves Initialized() false instead of throwing.
		/// </summary>
		public UDPComm(string strIP, string strBroadcastIP, string strMulticastIP, int iPort, int iMaxByteBufferRx, ref MessageList pList)
		{
			m_bInitialized			= false;
			m_strIP					= strIP;
			m_strBroadcastIP		= strBroadcastIP;
			m_strMulticastIP		= strMulticastIP;
			m_iPort					= iPort;
			m_iMaxByteBufferRx		= iMaxByteBufferRx;	
			m_pUDPMsgList			= pList;
			m_bCatchMsgs			= false;
			m_bFirstHappend			= false;
            m_byEvent               = 0;
            // Created signalled so the first WaitOne in ResetGetAnswer below returns at once
            // instead of blocking the constructor.
            m_hSemaphore			= new AutoResetEvent(true);
			ResetGetAnswer();
			if(OpenConnection() == true)
			{
				m_clssThread		= new ClassThread();
				try
				{
				    //Create new thread
					m_clssThread.m_hThread		= new Thread(new ParameterizedThreadStart(ReadUDP));
					//Get the current UDP object
					m_clssThread.m_hObject		= this;
					//Set the thread to running
					m_clssThread.m_bRunning		= true;
					//Begin the thread
					m_clssThread.m_hThread.Start(m_clssThread);
                    //Set the connection status
                    m_bInitialized = true;
				}
				catch(Exception)
				{
					// The reader thread could not start, so the bound socket is closed to free the
					// port for a later attempt.
					m_pSock.Close();
					MessageBox.Show("Cannot allocate Read UDP function", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_bInitialized = false;
				}
			}
		}

		public bool Initialized()
		{
			return m_bInitialized;
		}

		private bool OpenConnection()
		{
			bool b;

			try
			{
				//Create an IP address from IP string
				IPAddress ipAd = IPAddress.Parse(m_strIP);
				//Set the connection point IP endpoint
				IPEndPoint endP = new IPEndPoint(ipAd, m_iPort);
				IPAddress ipM = IPAddress.Parse(m_strMulticastIP);
				// Joins the multicast group on the interface given by m_strIP, so multicast
				// traffic arrives on the same socket that sends.
				MulticastOption mC = new MulticastOption(ipM, ipAd);
				//Create a new datagram socket
				m_pSock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP);
				//Bind the socket to the desired end point
				m_pSock.Bind(endP);
				//Set the socket options
				m_pSock.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mC);
				//Allow sending broadcast messages
				m_pSock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
				b = true;
			}
			catch(Exception ex)
			{
				string msg = "Winsock error: ";
				msg += ex.Message.ToString();
				MessageBox.Show(msg, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				b = false;
			}
			return b;
		}

		/// <summary>
		/// Abort runs before Close, so the reader is stopped before its socket goes away; a
		/// ReceiveFrom still blocked ends in the reader's catch and the thread returns.
		/// </summary>
		public void CloseConnection()
		{
			//Check if a background thread is running
			if((m_clssThread != null) && (m_clssThread.m_hThread != null))
			{
				//Terminate the thread execution
				m_clssThread.m_hThread.Abort();
			}
			//Check if the socket exists
			if(m_pSock != null)
			{
				try
				{
					//Close socket
					m_pSock.Close();
				}
				catch(Exception)
				{
				}
			}
			//Nullify the socket object
			m_pSock = null;
		}

		/// <summary>
		/// The AutoResetEvent acts as a lock around m_bGetAnswer: WaitOne takes it and Set releases
		/// it, because the reader thread and callers touch the flag together.
		/// </summary>
		public void SetGetAnswer()
		{
			//Lock
			m_hSemaphore.WaitOne(-1, false);
			//Reset events
			m_hSemaphore.Reset();
			//Set value
			m_bGetAnswer = true;
			//Signal event
			m_hSemaphore.Set();
		}

		public void ResetGetAnswer()
		{
			//Lock
			m_hSemaphore.WaitOne(-1, false);
			//Reset events
			m_hSemaphore.Reset();
			//Set value
			m_bGetAnswer = false;
			//Signal event
			m_hSemaphore.Set();
		}

		/// <summary>
		/// Callers poll this after a unicast send; it turns true only when the reader sees a reply
		/// whose byte 7 equals m_byEvent.
		/// </summary>
		public bool GotAnswer()
		{
			bool b;
			//Lock
			m_hSemaphore.WaitOne(-1, false);
			//Reset events
			m_hSemaphore.Reset();
			//GET get value
			b = m_bGetAnswer;
			//Signal event
			m_hSemaphore.Set();
			return b;
		}

		public void SendBroadcast(byte[] msg, int len)
		{
			IPAddress ipAd = IPAddress.Parse(m_strBroadcastIP);
			EndPoint endP = new IPEndPoint(ipAd, m_iPort);
			//Enable
			m_bCatchMsgs = true;
			//Disable wait for feedback
			m_bFirstHappend = false;
			//Reset get answer
			ResetGetAnswer();
			try
			{
				//Send data
				m_pSock.SendTo(msg, len, SocketFlags.None, endP);
			}
			catch(Exception)
			{
			}
		}

		public void SendMulticast(byte[] msg, int len)
		{
			IPAddress ipAd = IPAddress.Parse(m_strMulticastIP);
			EndPoint endP = new IPEndPoint(ipAd, m_iPort);
			//Enable
			m_bCatchMsgs = true;
			//Disable wait for feedback
			m_bFirstHappend = false;
			//Reset get answer
			ResetGetAnswer();
			try
			{
				//Send data
				m_pSock.SendTo(msg, len, SocketFlags.None, endP);
			}
			catch(Exception)
			{
			}
		}

		public void SendUnicast(string IP, byte[] msg, int len)
		{
			IPAddress ipAd = IPAddress.Parse(IP);
			EndPoint endP = new IPEndPoint(ipAd, m_iPort);
			//Enable
			m_bCatchMsgs = true;
			//Enable wait for feedback
			m_bFirstHappend = true;
			// Byte 7 of the outgoing message is the event code that a reply must echo; msg needs
			// at least 8 bytes or this throws before sending.
			m_byEvent = msg[7];
			//Reset get answer
			ResetGetAnswer();
			try
			{
				//Send data
				m_pSock.SendTo(msg, len, SocketFlags.None, endP);
			}
			catch(Exception)
			{
			}
		}

        public void SendUnicast(string IP, byte byEvent, byte[] msg, int len)
        {
            IPAddress ipAd = IPAddress.Parse(IP);
            EndPoint endP = new IPEndPoint(ipAd, m_iPort);
            //Enable
            m_bCatchMsgs = true;
            //Enable wait for feedback
            m_bFirstHappend = true;
            m_byEvent = byEvent;
            //Reset get answer
            ResetGetAnswer();
            try
            {
                //Send data
                m_pSock.SendTo(msg, len, SocketFlags.None, endP);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Same as SendUnicast but with m_bFirstHappend false, so GotAnswer stays false and the
		/// caller waits out its own timeout.
		/// </summary>
		public void SendUnicastWaitTimeout(string IP, byte[] msg, int len)
		{
			IPAddress ipAd = IPAddress.Parse(IP);
			EndPoint endP = new IPEndPoint(ipAd, m_iPort);
			//Enable
			m_bCatchMsgs = true;
			//Disable wait for feedback
			m_bFirstHappend = false;
			m_byEvent = msg[7];
			//Reset get answer
			ResetGetAnswer();
			try
			{
				//Send data
				m_pSock.SendTo(msg, len, SocketFlags.None, endP);
			}
			catch(Exception)
			{
			}
		}

        public void SendUnicastWaitTimeout(string IP, byte byEvent, byte[] msg, int len)
        {
            IPAddress ipAd = IPAddress.Parse(IP);
            EndPoint endP = new IPEndPoint(ipAd, m_iPort);
            //Enable
            m_bCatchMsgs = true;
            //Disable wait for feedback
            m_bFirstHappend = false;
            m_byEvent = byEvent;
            //Reset get answer
            ResetGetAnswer();
            try
            {
                //Send data
                m_pSock.SendTo(msg, len, SocketFlags.None, endP);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Unlike the other sends, a SendTo error here is not caught and reaches the caller;
		/// replies are not queued.
		/// </summary>
		public void SendUnicastNoReplay(string IP, byte[] msg, int len)
		{
			IPAddress ipAd = IPAddress.Parse(IP);
			EndPoint endP = new IPEndPoint(ipAd, m_iPort);
			//Disable
			m_bCatchMsgs = false;
			//Disable wait for feedback
			m_bFirstHappend = false;
			//Reset get answer
			ResetGetAnswer();
			//Send data
			m_pSock.SendTo(msg, len, SocketFlags.None, endP);
		}

        /// <summary>
        /// Arms the answer wait for byEvent without sending, for a message sent by other means.
        /// </summary>
        public void EnableWaitAnswer(byte byEvent)
        {
            //Enable
            m_bCatchMsgs = true;
            //Enable wait for feedback
            m_bFirstHappend = true;
            m_byEvent = byEvent;
            //Reset get answer
            ResetGetAnswer();
        }

		public void ReadUDP(object param)
		{
			ClassThread otherThread = (ClassThread)param;
			UDPComm pOwner = (UDPComm)otherThread.m_hObject;
			// The whole receive buffer length, not iRead, is passed to AddMessage, so bytes left
			// from a longer earlier datagram can follow a shorter one.
			int iMaxByteBufferRx = m_iMaxByteBufferRx;
			try
			{
				int iRead;
				EndPoint endP = new IPEndPoint(IPAddress.Any, 0);
				byte[] bfr = new byte[iMaxByteBufferRx];
				while(otherThread.m_bRunning == true)
				{
					try
					{
						iRead = pOwner.m_pSock.ReceiveFrom(bfr, ref endP);
					}
					catch(SocketException)
					{
						// A single failed receive, such as a refused unicast reply, does not end
						// the reader; a closed socket still ends it through the outer catch.
						continue;
					}
					if((iRead > 0) && (pOwner.m_bCatchMsgs == true))
					{
						//Add data to list
						pOwner.m_pUDPMsgList.AddMessage(bfr, iMaxByteBufferRx);
						//Check if blocking event properties are required
						if((pOwner.m_bFirstHappend == true) && (pOwner.m_byEvent == bfr[7]))
						{
							//Stop waiting
							pOwner.SetGetAnswer();
						}
					}
				}
			}
			catch(Exception)
			{
				// Any socket error, including Close or Abort from CloseConnection, ends the reader
				// thread quietly.
				return;
			}
		}
	}
}
