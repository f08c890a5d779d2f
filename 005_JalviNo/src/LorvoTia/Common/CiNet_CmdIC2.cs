/*
 * Gives byte codes 33 to 41 for firmware-update and RS232-device commands. Each one equals the
 * matching constant in CiNet_Commands, so both classes yield the same byte.
 */
namespace LorvoTia.Common
{
    public class CiNet_CmdIC2
    {
        public const byte CMD_HTMSU_FIRMWARE_UPDATE         = (byte)33;


        /// <summary>
        /// Two names share 34 here, as the two RS232 device names share 40 below. A C# switch can
        /// list only one name of each pair as a case label.
        /// </summary>
        public const byte CMD_HTMSU_RS232_FIRMWARE_UPDATE   = (byte)34;
        public const byte CMD_PHILIPS_FW_UPDATE             = (byte)34;

        public const byte CMD_BBR_RADIO_FWUPDATE            = (byte)35;
        public const byte CMD_BBR_RADIO_FWBLOCK             = (byte)36;
        public const byte CMD_BBR_FWUPDATE                  = (byte)37;
        public const byte CMD_BBR_FWBLOCK                   = (byte)38;


        public const byte CMD_RFG_FW_UPDATE                 = (byte)39;
        public const byte CMD_HT_MSU_RS232_DEVICE           = (byte)40;
        public const byte CMD_PHILIPS_RS232_DEVICE          = (byte)40;


        public const byte CMD_IRG_FW_UPDATE                 = (byte)41;
    }
}
