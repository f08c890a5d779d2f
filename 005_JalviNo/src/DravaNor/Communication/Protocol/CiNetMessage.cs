/*
 * Builds one outgoing CiNet packet per instance. Each constructor allocates a 528-byte buffer and
 * calls Build once, with the CIP type chosen by GetCIP from the command or forced to 0x10. Build
 * fills an StCiNetPacket header and payload, marshals the struct to unmanaged memory and copies
 * the image into the buffer. Callers send the bytes in Buffer, up to Length, which counts only
 * header plus payload and not the whole buffer.
 */
using System;

namespace DravaNor.Communication.Protocol
{
    class CiNetMessage
    {
        /// <summary>
        /// "All objects" marker in a GET payload, the 0xFF other requests put in their object slot.
        /// </summary>
        public const byte CI_BROADCAST = 0xFF;

        /// <summary>
        /// Receives the full marshaled struct image of MSG_MAX_LEN + HDR_LEN bytes, so that sum
        /// must fit in 528 or the copy in Build throws.
        /// </summary>
        private byte[] m_pbyBuffer;
        /// <summary>
        /// Header length plus the payload bytes actually copied; it stays 0 until Build runs.
        /// </summary>
        private Int32 m_iLen;

        public CiNetMessage(byte tid, byte cmd)
        {
            this.m_iLen = 0;
            m_pbyBuffer = new byte[528];

            if (m_pbyBuffer != null)
            {
                Build(tid, GetCIP(cmd), 0, 0, cmd, null, 0);
            }
        }

        public CiNetMessage(byte tid, byte cmd, byte[] data, Int32 len)
        {
            this.m_iLen = 0;
            m_pbyBuffer = new byte[528];

            if (m_pbyBuffer != null)
            {
                Build(tid, GetCIP(cmd), 0, 0, cmd, data, len);
            }
        }

        public CiNetMessage(Boolean bForzeHTMSU, byte tid, byte cmd, byte[] data, Int32 len)
        {
            this.m_iLen = 0;
            m_pbyBuffer = new byte[528];

            if (m_pbyBuffer != null)
            {
                Build(tid, GetCIP(cmd, bForzeHTMSU), 0, 0, cmd, data, len);
            }
        }

        /// <summary>
        /// The single object ID goes into the destination slot, and the source object ID stays 0.
        /// </summary>
        public CiNetMessage(byte tid, byte objID, byte cmd, byte[] data, Int32 len)
        {
            this.m_iLen = 0;
            m_pbyBuffer = new byte[528];

            if (m_pbyBuffer != null)
            {
                Build(tid, GetCIP(cmd), 0, objID, cmd, data, len);
            }
        }

        public CiNetMessage(byte tid, byte objID, byte cmd)
        {
            this.m_iLen = 0;
            m_pbyBuffer = new byte[528];

            if (m_pbyBuffer != null)
            {
                Build(tid, GetCIP(cmd), 0, objID, cmd, null, 0);
            }
        }

        /// <summary>
        /// This is the only constructor that can set a nonzero source object ID.
        /// </summary>
        public CiNetMessage(byte tid, byte objIDSrc, byte objIDDst, byte cmd, byte[] data, Int32 len)
        {
            this.m_iLen = 0;
            m_pbyBuffer = new byte[528];

            if (m_pbyBuffer != null)
            {
                Build(tid, GetCIP(cmd), objIDSrc, objIDDst, cmd, data, len);
            }
        }

        public byte[] Buffer
        {
            get { return m_pbyBuffer; }
        }

        public Int32 Length
        {
            get { return m_iLen; }
        }

        private byte GetCIP(byte cmd)
        {
            return GetCIP(cmd, false);
        }

        /// <summary>
        /// Returns 0x10 when forced or when cmd is one of the four upload or bootload commands
        /// listed, and 0x00 otherwise; for example BOOTLOAD_RESET_CMD gets 0x10 even without the
        /// flag.
        /// </summary>
        private byte GetCIP(byte cmd, bool bForzeHTMSU)
        {
            byte byCIP = 0x00;

            if (bForzeHTMSU)
            {
                byCIP = 0x10;
            }
            else
            {
                if (cmd == (byte)LorvoTia.Common.CiNet.CMD.UPLOAD_RESPONSE ||
                    cmd == (byte)LorvoTia.Common.CiNet.CMD.BOOTLOAD_INFO_RESPONSE ||
                    cmd == (byte)LorvoTia.Common.CiNet.CMD.BOOTLOAD_CODE_RESPONSE ||
                    cmd == (byte)LorvoTia.Common.CiNet.CMD.BOOTLOAD_RESET_CMD)
                {
                    byCIP = 0x10;
                }
            }

            return byCIP;
        }

        /// <summary>
        /// Public, so it can rebuild an existing message, and each call overwrites m_iLen. The data
        /// array must hold at least len bytes and len must not exceed MSG_MAX_LEN, or the copy loop
        /// throws. Null data copies nothing, whatever len says.
        /// </summary>
        public void Build(byte tid, byte CIPType, byte srcObjID, byte dstObjID, byte cmd, byte[] data, Int32 len)
        {
            const Int32 iMsgLen = LorvoTia.Common.CiNet.MSG_MAX_LEN + LorvoTia.Common.CiNet.HDR_LEN;

            Int32 i;
            UInt16 packetLen;
            IntPtr pBuffer;
            LorvoTia.Common.CiNet.StCiNetPacket packet;

            pBuffer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(iMsgLen);
            packet = new LorvoTia.Common.CiNet.StCiNetPacket();

            packet.pData = new Byte[LorvoTia.Common.CiNet.MSG_MAX_LEN];
            packet.stHeader.byCIPType = CIPType;
            packet.stHeader.byTID = tid;
            packet.stHeader.bySrcObjectID = srcObjID;
            packet.stHeader.byDstObjectID = dstObjID;
            packet.stHeader.byPacketForm = 0x00;
            packet.stHeader.wPacketLen = 0;
            packet.stHeader.byCmd = cmd;

            for (i = 0; data != null && i < len; ++i)
            {
                packet.pData[i] = data[i];
            }

            // i ends as the number of bytes copied, so len 3 gives HDR_LEN + 3 and null data gives
            // just HDR_LEN.
            packetLen = (UInt16)(LorvoTia.Common.CiNet.HDR_LEN + i);
            m_iLen = packetLen;
            // The header field gets the value passed through Win32.htons, while m_iLen keeps the
            // unconverted count for callers.
            packet.stHeader.wPacketLen = LorvoTia.Common.Win32.htons(packetLen);

            System.Runtime.InteropServices.Marshal.StructureToPtr(packet, pBuffer, true);
            System.Runtime.InteropServices.Marshal.Copy(pBuffer, m_pbyBuffer, 0, iMsgLen);

            // The unmanaged block is freed as soon as its bytes are in m_pbyBuffer, and no pointer
            // to it is kept.
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pBuffer);
        }
    }
}
