// Sample release data for runs and tests (not product data): Bins\release.txt and the firmware
// files it names, as 003 IC2FirmwareUpdate reads them (005 ReleaseFile: line 1 date, line 2 build,
// then productID TAB version TAB file TAB type, CRLF line ends). Each image starts with its version
// line, which the device stand-ins take as the version they run after the update.
using System;
using System.IO;
using System.Text;

namespace StandIns
{
    public static class SampleRelease
    {
        /// <summary>
        /// Writes dir/Bins/release.txt, the .bin images in dir/Bins and dir/arm/ircs.hex.
        /// </summary>
        public static void Write(string dir, string strVersion = "1.0.0.2", string strIrVersion = "0102")
        {
            string bins = Path.Combine(dir, "Bins"), arm = Path.Combine(dir, "arm");
            StringBuilder rel = new StringBuilder();

            Directory.CreateDirectory(bins);
            Directory.CreateDirectory(arm);
            rel.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("\r\n");
            rel.Append("Build 1 (sample)\r\n");
            // HT-MSU main, HT-MSU Zigbee, IR processor, iC2 Remote main, iC2 Remote Zigbee
            Image(rel, bins, 61, strVersion, "htmsu.bin", 3000);
            Image(rel, bins, 57, strVersion, "MasterRadio.bin", 1800);
            Image(rel, bins, 60, strVersion, "ic2remote.bin", 1400);
            Image(rel, bins, 59, strVersion, "EndpointRadio.bin", 900);
            rel.Append("68\t").Append(strIrVersion).Append("\tircs.hex\t0\r\n");
            File.WriteAllText(Path.Combine(arm, "ircs.hex"), IntelHex(Content(strIrVersion, 256)));
            File.WriteAllText(Path.Combine(bins, "release.txt"), rel.ToString(), Encoding.ASCII);
        }

        private static void Image(StringBuilder rel, string bins, int product, string strVersion, string file, int size)
        {
            rel.Append(product).Append('\t').Append(strVersion).Append('\t').Append(file).Append("\t0\r\n");
            File.WriteAllBytes(Path.Combine(bins, file), Content(strVersion, size));
        }

        /// <summary>
        /// The version line, then a byte pattern up to size bytes (a multiple of 4 for the IR image).
        /// </summary>
        private static byte[] Content(string strFirstLine, int size)
        {
            byte[] b = new byte[size];
            byte[] head = Encoding.ASCII.GetBytes(strFirstLine + "\n");
            for (int i = 0; i < size; i++)
                b[i] = (byte)(i * 7 + 3);
            Array.Copy(head, b, head.Length);
            return b;
        }

        private static string IntelHex(byte[] image)
        {
            StringBuilder hex = new StringBuilder();
            for (int at = 0; at < image.Length; at += 16)
            {
                int n = Math.Min(16, image.Length - at);
                byte sum = (byte)(n + (at >> 8) + at);
                hex.AppendFormat(":{0:X2}{1:X4}00", n, at);
                for (int i = 0; i < n; i++)
                {
                    hex.AppendFormat("{0:X2}", image[at + i]);
                    sum += image[at + i];
                }
                hex.AppendFormat("{0:X2}\r\n", (byte)(0x100 - sum));
            }
            hex.Append(":00000001FF\r\n");
            return hex.ToString();
        }
    }
}
