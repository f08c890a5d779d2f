/*
 * Connects to a telnet endpoint on a worker thread and lets callers wait until a prompt string
 * appears in the received text. Connect starts ReadTelnetClient on a new thread. That thread opens
 * the TCP connection to port 23, scans each received chunk for m_strPrompt and calls SetPrompt on
 * a match. GetPrompt polls that shared flag, clearing it when seen, and every access to the flag
 * goes through the m_hSemaphore wait/set pair.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using LorvoTia.Common;

namespace DravaNor.Communication.Network
{
    public class TelnetClient
    {
        /// <summary>
        /// Used as a lock around m_bPrompt: each accessor waits on it, reads or changes the flag,
        /// then sets it again so the next caller can enter.
        /// </summary>
        private AutoResetEvent m_hSemaphore;
        /// <summary>
        /// Set by the reader thread when a prompt arrives and cleared by GetPrompt as it consumes
        /// it, so one received prompt satisfies one wait.
        /// </summary>
        private bool m_bPrompt;
        
        public  ClassThread m_clssThread;
        public  TcpClient   m_Client;

        public string m_strIP;
        public int    m_iPort;
        public string m_strPrompt;

        public TelnetClient(string pIP, string pPrompt)
        {
            m_clssThread = new ClassThread();

            m_strIP  = pIP;
            m_iPort = 23;
            // Created signaled so the first WaitOne, here in ResetPrompt, passes at once instead
            // of blocking.
            m_hSemaphore = new AutoResetEvent(true);

            m_strPrompt = pPrompt; 

            ResetPrompt();
        }

        /// <summary>
        /// Returns true if the flag is seen set within timeout ticks; with timeout 0 the loop never
        /// runs and the result is false.
        /// </summary>
        public bool GetPrompt(uint timeout)
        {
            uint iTimer = Win32.GetTickCount();
            uint iDelta = Win32.GetTickCount() - iTimer;

            uint iYieldTimer = Win32.GetTickCount();
            uint iYieldDelta = Win32.GetTickCount() - iTimer;

            bool retVal = false;

            // Tick counts are uint, so the elapsed difference stays correct even if the counter
            // wraps between readings.
            while (iDelta < timeout)
            {
                m_hSemaphore.WaitOne(-1, false);
                m_hSemaphore.Reset();

                if (m_bPrompt)
                {
                    m_bPrompt = false;

                    retVal = true;

                    m_hSemaphore.Set();
                    break;
                }

                m_hSemaphore.Set();

                iDelta = Win32.GetTickCount() - iTimer;

                // Between flag checks, Win32.ReleaseMessages is called only when at least one tick
                // has passed since the last call.
                if (iYieldDelta > 0)
                {
                    Win32.ReleaseMessages();
                    iYieldTimer = Win32.GetTickCount();
                }

                iYieldDelta = Win32.GetTickCount() - iYieldTimer;

            }

            
            return (retVal);
        }

        public void SetPrompt()
        {
            m_hSemaphore.WaitOne(-1, false);
            m_hSemaphore.Reset();

            m_bPrompt = true;

            m_hSemaphore.Set();
        }

        public void ResetPrompt()
        {
            m_hSemaphore.WaitOne(-1, false);
            m_hSemaphore.Reset();

            m_bPrompt = false;

            m_hSemaphore.Set();
        }

        /// <summary>
        /// Returns true as soon as the reader thread starts; the TCP connection is opened later on
        /// that thread, so connection failures never change this result.
        /// </summary>
        public bool Connect()
        {
            bool retVal;

            try
            {
                m_clssThread.m_hThread = new Thread(new ParameterizedThreadStart(ReadTelnetClient));
                m_clssThread.m_hObject = this;
                m_clssThread.m_bRunning = true;
                m_clssThread.m_hThread.Start(m_clssThread);
   
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            return (retVal);
        }

        public void Disconnect()
        {
            if (m_clssThread.m_hThread != null)
            {
                m_clssThread.m_hThread.Abort();
            }

            if (m_Client != null)
            {
                try
                {
                    m_Client.Close();
                }
                catch (Exception)
                {
                }

            }

        }

        /// <summary>
        /// Each character is cast to a byte, keeping only its low 8 bits, e.g. 'A' (65) is sent as
        /// 65. Any send error, including m_Client still being null before the reader thread creates
        /// it, is caught and the message is dropped.
        /// </summary>
        public void SendMessage(string strMsg)
        {
            int index;
            int len = strMsg.Length;
            byte[] u8ByteMsg = new byte[len];

            for (index = 0; index < len; index++)
            {
                u8ByteMsg[index] = (byte)(strMsg[index]);
            }

            try
            {
                m_Client.Client.Send(u8ByteMsg, len, SocketFlags.None);
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Runs on the thread started by Connect; any connect or read exception ends the thread
        /// without being reported.
        /// </summary>
        public void ReadTelnetClient(Object param)
        {
            ClassThread pThread = (ClassThread)param;
            TelnetClient pClass = (TelnetClient)pThread.m_hObject;
            
            try
            {
                pClass.m_Client = new TcpClient();
                pClass.m_Client.Connect(pClass.m_strIP, pClass.m_iPort);

                NetworkStream ns = pClass.m_Client.GetStream();

                while (pThread.m_bRunning == true)
                {
                    if (ns.CanRead == true)
                    {
                        // Loops until m_bRunning is cleared, the stream fails or a read returns
                        // 0 at close.
                        byte[] u8Byte = new byte[pClass.m_Client.ReceiveBufferSize];

                        int iBytedRead = ns.Read(u8Byte, 0, pClass.m_Client.ReceiveBufferSize);

                        if (iBytedRead == 0)
                        {
                            break;
                        }

                        if (iBytedRead > 0)
                        {
                            int iCount;
                            string strTemp = "";
                            
                            for (iCount = 0; iCount < iBytedRead; iCount++)
                            {
                                // Each byte maps one to one onto a char from 0 to 255 before the
                                // prompt search.
                                strTemp = strTemp + (char)u8Byte[iCount];
                            }
                            
                            if (strTemp.Contains(pClass.m_strPrompt) == true)
                            {
                                pClass.SetPrompt();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
