// Stand-in helper (part of the HT-MSU stand-in): the device's TFTP client (RFC 1350 read request,
// octet mode), with which the HT-MSU pulls a firmware file from the PC's TFTP server (the
// ZalvazoTransfer.dll stand-in) after a firmware-update request.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StandIns
{
    public static class TftpClient
    {
        private const int BLOCK = 512;

        /// <summary>
        /// Reads strFile from server:port, sending from strLocalIP. Returns the file, or null with
        /// strError set (ERROR packet from the server, or no answer after the retries).
        /// </summary>
        public static byte[] Read(string strLocalIP, IPAddress server, int port, string strFile, out string strError)
        {
            MemoryStream data = new MemoryStream();
            EndPoint peer = new IPEndPoint(server, port);
            byte[] last, buf = new byte[BLOCK + 4];
            int block = 1, tries = 0;
            bool bPeerKnown = false;

            strError = null;
            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                s.Bind(new IPEndPoint(IPAddress.Parse(strLocalIP), 0));
                s.ReceiveTimeout = 1000;
                MemoryStream rrq = new MemoryStream();
                rrq.WriteByte(0); rrq.WriteByte(1);
                byte[] name = Encoding.ASCII.GetBytes(strFile);
                rrq.Write(name, 0, name.Length); rrq.WriteByte(0);
                byte[] mode = Encoding.ASCII.GetBytes("octet");
                rrq.Write(mode, 0, mode.Length); rrq.WriteByte(0);
                last = rrq.ToArray();
                s.SendTo(last, peer);
                for (;;)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n;
                    try
                    {
                        n = s.ReceiveFrom(buf, ref from);
                    }
                    catch (SocketException)
                    {
                        if (++tries > 5)
                        {
                            strError = "no answer from " + peer;
                            return null;
                        }
                        s.SendTo(last, peer);
                        continue;
                    }
                    if (n < 4 || buf[0] != 0)
                        continue;
                    if (buf[1] == 5)
                    {
                        strError = "TFTP error " + ((buf[2] << 8) | buf[3]) + ": " + Encoding.ASCII.GetString(buf, 4, Math.Max(0, n - 5));
                        return null;
                    }
                    if (buf[1] != 3)
                        continue;
                    // The server answers from its own port (its transfer ID); the ACKs go there.
                    if (!bPeerKnown)
                    {
                        peer = from;
                        bPeerKnown = true;
                    }
                    int got = (buf[2] << 8) | buf[3];
                    if (got == block)
                    {
                        data.Write(buf, 4, n - 4);
                        tries = 0;
                    }
                    last = new byte[] { 0, 4, buf[2], buf[3] };
                    s.SendTo(last, peer);
                    if (got == block)
                    {
                        if (n - 4 < BLOCK)
                            return data.ToArray();
                        block = (block + 1) & 0xFFFF;
                    }
                }
            }
        }
    }
}
