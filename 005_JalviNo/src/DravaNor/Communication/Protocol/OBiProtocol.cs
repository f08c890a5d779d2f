using System;
using DravaNor.Communication.Serial;
using LorvoTia.Common;

namespace DravaNor.Communication.Protocol
{
    /// <summary>
    /// Serial protocol of the iC2 Remote (OBi88). Requests and replies are CiNet frames, the same
    /// 8-byte header as on the network (wPacketLen in network order, header included) followed by
    /// the payload. A reply carries the command of its request. The serial port must be set before
    /// any command is sent.
    /// </summary>
    public class OBiProtocol
    {
        #region VARIABLES
        private CommApi m_pPort;
        private byte m_byTID;
        private byte[] m_pBuffer;
        private int m_iBuffer;
        #endregion // VARIABLES

        #region CONSTRUCTORS
        public OBiProtocol()
        {
            m_pPort = null;
            m_byTID = 0;
            m_pBuffer = new byte[4096];
            m_iBuffer = 0;
            return;
        }

        public void Dispose()
        {
            m_pBuffer = null;
            GC.Collect();
            return;
        }
        #endregion // CONSTRUCTORS

        #region PROPERTIES
        public CommApi SerialPort
        {
            get
            {
                return m_pPort;
            }
            set
            {
                m_pPort = value;
            }
        }
        #endregion // PROPERTIES

        #region COMMON METHODS
        /// <summary>
        /// Returns 1..255 in turn, never 0.
        /// </summary>
        private byte GetTID()
        {
            m_byTID++;
            if (m_byTID == 0)
            {
                m_byTID = 1;
            }
            return m_byTID;
        }

        /// <summary>
        /// Drops stale input first, so the next read sees only the reply to this frame. Returns
        /// true when the whole frame was written.
        /// </summary>
        private bool BuildAndSend(byte byCmd, byte[] pData, int iLen)
        {
            CiNetMessage msg;

            if (m_pPort == null)
            {
                return false;
            }
            msg = new CiNetMessage(GetTID(), byCmd, pData, iLen);
            m_pPort.Flush();
            m_iBuffer = 0;
            return m_pPort.Send(msg.Buffer, msg.Length) == (uint)msg.Length;
        }
        #endregion

        public bool Enumeration()
        {
            return this.BuildAndSend(CiNet_Commands.CMD_ENUMERATION, null, 0);
        }

        public bool StartMainFirmwareUpdate()
        {
            return this.BuildAndSend(CiNet_Commands.CMD_BBR_FWUPDATE, null, 0);
        }

        /// <summary>
        /// pBlock is [frame number][data][checksum]; the remote answers with the next frame number.
        /// </summary>
        public bool SendMainFirmwareBlock(byte[] pBlock, int iLen)
        {
            return this.BuildAndSend(CiNet_Commands.CMD_BBR_FWBLOCK, pBlock, iLen);
        }

        public bool StartZigbeeFirmwareUpdate()
        {
            return this.BuildAndSend(CiNet_Commands.CMD_BBR_RADIO_FWUPDATE, null, 0);
        }

        public bool SendZigbeeFirmwareBlock(byte[] pBlock, int iLen)
        {
            return this.BuildAndSend(CiNet_Commands.CMD_BBR_RADIO_FWBLOCK, pBlock, iLen);
        }

        /// <summary>
        /// Waits up to iTimeout ms for one whole frame and unpacks it into stPacket. On timeout
        /// stPacket is left as it was. Bytes after the frame stay buffered for the next call; a
        /// header with an impossible length is dropped.
        /// </summary>
        public void ReadMessage(ref CiNet.StCiNetPacket stPacket, int iTimeout)
        {
            uint dwStartTick;
            byte[] byteData = null;
            int iFrameLen;
            int i;

            dwStartTick = Win32.GetTickCount();
            do
            {
                if (m_pPort.Recv(out byteData) != 0)
                {
                    if (m_iBuffer + byteData.Length > m_pBuffer.Length)
                    {
                        m_iBuffer = 0;
                    }
                    Array.Copy(byteData, 0, m_pBuffer, m_iBuffer, byteData.Length);
                    m_iBuffer += byteData.Length;
                }
                if (m_iBuffer >= CiNet.MAX_UDP_HEADER_SIZE)
                {
                    iFrameLen = (m_pBuffer[4] << 8) | m_pBuffer[5];
                    if (iFrameLen < CiNet.MAX_UDP_HEADER_SIZE || iFrameLen > CiNet.MAX_UDP_HEADER_SIZE + CiNet.MAX_UDP_PACKET_SIZE)
                    {
                        m_iBuffer = 0;
                    }
                    else if (m_iBuffer >= iFrameLen)
                    {
                        stPacket = CiNet.GetCiNetPacket(m_pBuffer, iFrameLen);
                        for (i = iFrameLen; i < m_iBuffer; i++)
                        {
                            m_pBuffer[i - iFrameLen] = m_pBuffer[i];
                        }
                        m_iBuffer -= iFrameLen;
                        return;
                    }
                }
                System.Threading.Thread.Sleep(1);
                Win32.ReleaseMessages();
            } while ((Win32.GetTickCount() - dwStartTick) < iTimeout);
            return;
        }
    }
}
