/*
 * Defines the CiNet packet layout and its constants. StCiNetPacket is a packed 8-byte header
 * followed by a fixed 520-byte payload. GetCiNetPacket copies a byte buffer into zeroed unmanaged
 * memory and marshals that block back into a StCiNetPacket, so the result always carries a
 * full-length payload array.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvoTia.Common
{
    public class CiNet
    {
        public enum EnCiNetMessages : int
        {
            BROADCAST,
            MULTICAST,
            UNICAST
        }


        /// <summary>
        /// Pack = 1 removes padding, so the header marshals to exactly 8 bytes (six single bytes
        /// plus one ushort), the same as HDR_LEN. PtrToStructure fills wPacketLen in the host's
        /// byte order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StCiNetPacketHeader
        {
            public byte byCIPType;
            public byte byTID;
            public byte bySrcObjectID;
            public byte byDstObjectID;
            public ushort wPacketLen;
            public byte byPacketForm;
            public byte byCmd;
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StCiNetPacket
        {
            public StCiNetPacketHeader stHeader;

            /// <summary>
            /// ByValArray makes pData an inline 520-byte block, so Marshal.SizeOf(StCiNetPacket) is
            /// 8 + 520 = 528.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_UDP_PACKET_SIZE)]
            public byte[] pData;
        };

        public const int MAX_HANDHELDS      = 15;
        public const int MAX_CHASSIS        = 6;
        public const int MAX_SOURCES        = 6;
        public const int MAX_SLOTS          = 6;

        public const int MAX_UDP_HEADER_SIZE    = 8;
        public const int MAX_UDP_PACKET_SIZE    = 520;
        public const int MAC_ID_BYTES           = 6;
        public const int IP_ADDRR_BYTES         = 4;
        public const int HDR_LEN                = MAX_UDP_HEADER_SIZE;
        public const int MSG_MAX_LEN            = MAX_UDP_PACKET_SIZE;

        /// <summary>
        /// HT-MSU loader commands, sent with CIP 0x10. Their values lie outside every command that
        /// CiNetProtocol sends.
        /// </summary>
        public enum CMD : byte
        {
            UPLOAD_RESPONSE         = 0x60,
            BOOTLOAD_INFO_RESPONSE  = 0x61,
            BOOTLOAD_CODE_RESPONSE  = 0x62,
            BOOTLOAD_RESET_CMD      = 0x63
        }

        public const int MAX_TIMEOUT_BROADCAST	= 2000;
        public const int MAX_TIMEOUT_MULTICAST	= 2000;
        public const int MAX_TIMEOUT_UNICAST	= 300;
        public const int CINET_PORT				= 6001;
        public const byte CINET_OBJECT_ID       = 0x00;



        /// <summary>
        /// Each CiNet object gets its own six-byte array, the length MAC_ID_BYTES names.
        /// </summary>
        public byte[] ZalvazoMAC = {0x00,0x13,0x51,0x00,0x00,0x00};

        public static CiNet.StCiNetPacket GetCiNetPacket(byte[] data, int len)
        {
            CiNet.StCiNetPacket packet = new CiNet.StCiNetPacket();

            packet.pData = new byte[MAX_UDP_PACKET_SIZE];

            // Short input is padded with zeros. For example, len 20 gives size 528, which fills
            // the header and 12 payload bytes. Len 600 gives size 600, but only the first 528
            // bytes reach the struct.
            int size = Math.Max(len, Marshal.SizeOf(typeof(CiNet.StCiNetPacket)));

            IntPtr buffer = Marshal.AllocCoTaskMem(size);

            // AllocCoTaskMem does not zero memory, so copying a fresh zero array clears the block
            // before data overwrites its start.
            Marshal.Copy(new byte[size], 0, buffer, size);

            Marshal.Copy(data, 0, buffer, len);

            // This must run before FreeCoTaskMem, because PtrToStructure copies the block into a
            // new struct and a new pData array.
            packet = (CiNet.StCiNetPacket)Marshal.PtrToStructure(buffer, typeof(CiNet.StCiNetPacket));

            Marshal.FreeCoTaskMem(buffer);

            return packet;
        }
    }
}
