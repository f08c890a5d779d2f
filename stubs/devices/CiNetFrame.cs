// Stand-in helper (not a device itself): reads and writes the CiNet frames the device stand-ins
// exchange with the programs: an 8-byte header (CIP type, transaction ID, source object, destination
// object, packet length in network order counting the header, packet form, command) and the payload.
using System;

namespace StandIns
{
    public class CiNetFrame
    {
        public const int HEADER_LEN = 8;
        public const byte CIP_RESPONSE = 1;

        public byte CipType;
        public byte Tid;
        public byte SrcObject;
        public byte DstObject;
        public byte Form;
        public byte Cmd;
        public byte[] Payload = new byte[0];

        /// <summary>
        /// Null when buf holds no whole frame (too short, or a length outside the received bytes).
        /// Bytes past the length field's count (a padded datagram) are ignored.
        /// </summary>
        public static CiNetFrame Parse(byte[] buf, int len)
        {
            int iFrameLen;
            CiNetFrame f;

            if (len < HEADER_LEN)
                return null;
            iFrameLen = (buf[4] << 8) | buf[5];
            if (iFrameLen < HEADER_LEN || iFrameLen > len)
                return null;
            f = new CiNetFrame();
            f.CipType = buf[0];
            f.Tid = buf[1];
            f.SrcObject = buf[2];
            f.DstObject = buf[3];
            f.Form = buf[6];
            f.Cmd = buf[7];
            f.Payload = new byte[iFrameLen - HEADER_LEN];
            Array.Copy(buf, HEADER_LEN, f.Payload, 0, f.Payload.Length);
            return f;
        }

        /// <summary>
        /// The frame length a buffer starting with a header announces, or -1 for fewer than 8 bytes.
        /// </summary>
        public static int AnnouncedLength(byte[] buf, int len)
        {
            return len < HEADER_LEN ? -1 : (buf[4] << 8) | buf[5];
        }

        /// <summary>
        /// A reply to this frame: same transaction ID and command, addressed back to its source.
        /// </summary>
        public CiNetFrame Reply(byte srcObject, byte[] payload)
        {
            CiNetFrame r = new CiNetFrame();
            r.CipType = CIP_RESPONSE;
            r.Tid = Tid;
            r.SrcObject = srcObject;
            r.DstObject = SrcObject;
            r.Cmd = Cmd;
            r.Payload = payload ?? new byte[0];
            return r;
        }

        public byte[] ToBytes()
        {
            int iLen = HEADER_LEN + Payload.Length;
            byte[] b = new byte[iLen];
            b[0] = CipType;
            b[1] = Tid;
            b[2] = SrcObject;
            b[3] = DstObject;
            b[4] = (byte)(iLen >> 8);
            b[5] = (byte)iLen;
            b[6] = Form;
            b[7] = Cmd;
            Array.Copy(Payload, 0, b, HEADER_LEN, Payload.Length);
            return b;
        }
    }

    /// <summary>
    /// Firmware images the stand-ins accept carry their version as the first text line
    /// ("1.0.0.2\n" for a main or Zigbee processor, "0102\n" for the IR processor); the sample
    /// release data (SampleRelease) is written that way.
    /// </summary>
    public static class FirmwareImage
    {
        public static string VersionLine(byte[] image, int maxLen)
        {
            int i;
            if (image == null)
                return null;
            for (i = 0; i < image.Length && i <= maxLen; i++)
            {
                if (image[i] == (byte)'\n')
                    return System.Text.Encoding.ASCII.GetString(image, 0, i).TrimEnd('\r');
                if (image[i] < 0x20 || image[i] > 0x7E)
                    return null;
            }
            return null;
        }

        /// <summary>
        /// The four numbers of a dotted version line, or null when the image has none.
        /// </summary>
        public static byte[] DottedVersion(byte[] image)
        {
            string s = VersionLine(image, 15);
            string[] parts;
            byte[] v = new byte[4];
            if (s == null || (parts = s.Split('.')).Length != 4)
                return null;
            for (int i = 0; i < 4; i++)
                if (!byte.TryParse(parts[i], out v[i]))
                    return null;
            return v;
        }
    }
}
