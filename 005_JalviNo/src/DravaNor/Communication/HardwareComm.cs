/*
 * Opens a serial link to IR capture hardware and binds a protocol handler to it. The port-taking
 * constructor creates an IRCaptureProtocol and a CommApi, gives the protocol that CommApi as its
 * serial port, then opens the port at 38400 baud. Initialized is true only if all of that
 * succeeded. Dispose tears things down in reverse order: protocol first, then the serial port.
 */
using System;

namespace DravaNor.Communication
{
    public class HardwareComm
    {
        public HardwareComm(string strPort)
        {
            m_strCommPort = strPort;
            m_iBaudRate = 38400;
            m_bInitialized = false;

            // Initialize Protocol
            m_IRCaptureProtocol = new Protocol.IRCaptureProtocol();
            if (m_IRCaptureProtocol != null)
            {
                // Initialize Serial Port
                m_SerComm = new Serial.CommApi();
                if (m_SerComm != null)
                {
                    // The protocol receives the port before it is opened, so it holds the port
                    // even when Open fails and Initialized stays false.
                    m_IRCaptureProtocol.SerialPort = m_SerComm;

                    // Open Comm Port
                    if (m_SerComm.Open(m_strCommPort, m_iBaudRate))
                    {
                        m_bInitialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// With no port and no protocol, Comm and Protocol return null, yet Initialized reports
        /// true.
        /// </summary>
        public HardwareComm()
        {
            m_strCommPort = "";
            m_iBaudRate = 0;
            m_bInitialized = false;
            m_SerComm = null;
            m_IRCaptureProtocol = null;
            m_bInitialized = true;
        }

        /// <summary>
        /// Both references are set to null after release, so a second call to Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_IRCaptureProtocol != null)
            {
                m_IRCaptureProtocol.Dispose();
                m_IRCaptureProtocol = null;
            }
            if (m_SerComm != null)
            {
                m_SerComm.Close();
                m_SerComm.Dispose();
                m_SerComm = null;
            }
            GC.Collect();
        }

        public bool Initialized
        {
            get { return m_bInitialized; }
        }

        public string CommPort
        {
            get { return m_strCommPort; }
        }

        public int BaudRate
        {
            get { return m_iBaudRate; }
        }

        public Serial.CommApi Comm
        {
            get { return m_SerComm; }
        }

        public Protocol.IRCaptureProtocol Protocol
        {
            get { return m_IRCaptureProtocol; }
        }

        private string m_strCommPort;
        private int m_iBaudRate;
        private Serial.CommApi m_SerComm;
        private Protocol.IRCaptureProtocol m_IRCaptureProtocol;
        private bool m_bInitialized;
    }
}
