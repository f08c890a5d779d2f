namespace IC2FirmwareUpdate
{
    /// <summary>
    /// Message IDs passed between wizard pages; the existing notes keep each value inside the range
    /// 1023 to 32768.
    /// </summary>
    public class Win32_Msg_App1
    {
        public const int WM_SELECT_ENTRY = 1128;    //Note this value is a number in between 1023 and 32768.
        public const int WM_SELECT_HTMSU = 1129;    //Note this value is a number in between 1023 and 32768.
        public const int WM_SELECT_IC2REMOTE = 1130;//Note this value is a number in between 1023 and 32768.
        public const int WM_SELECT_MAIN = 1131;     //Note this value is a number in between 1023 and 32768.
        /// <summary>
        /// Derived from WM_SELECT_IC2REMOTE: 1130 + 97 = 1227, and WM_START_UPDATING follows at
        /// 1228.
        /// </summary>
        public const int WM_START_SEARCHING_DEVICE = WM_SELECT_IC2REMOTE + 97;  //Note this value is a number in between 1023 and 32768.
        public const int WM_START_UPDATING = WM_START_SEARCHING_DEVICE + 1;     //Note this value is a number in between 1023 and 32768.

        public const int HT_MSU = 1;
        public const int IC2_REMOTE = 1;
    }
}
