using System;
using JalviNo.IC2;

namespace LorvoTia.Common
{
    /// <summary>
    /// Shared folders, messages and key tables. The folders are under the current directory and
    /// end in a separator, so a file name can be appended directly.
    /// </summary>
    public static class CommonMsg
    {
        #region Folders
        public static string IRPath
        {
            get { return Environment.CurrentDirectory + "\\IR Files\\"; }
        }

        public static string RS232Path
        {
            get { return Environment.CurrentDirectory + "\\RS232 Files\\"; }
        }

        public static string ResourcePath
        {
            get { return Environment.CurrentDirectory + "\\Resources\\"; }
        }

        public static string IconPath
        {
            get { return Environment.CurrentDirectory + "\\Picture Files\\"; }
        }
        #endregion

        #region Messages and names
        public const string MULTIZONENOTAVAILABLE = "Multizone configuration is available only for IntelliControl ICS systems.";
        public const string OPTION_SEPARATOR = ", ";
        /// <summary>
        /// Lower case, because callers compare it with a lower-cased component type.
        /// </summary>
        public const string COMPONENT_ID_IM_AUDIO = "im_audio";
        public const int FILE_ATTRIBUTE_ARCHIVE = 0x20;
        #endregion

        #region CiNet device library (brand, type and model lists)
        public static string[] BrandICS = { "IntelliControl ICS" };
        public static string[] TypeICS = { "IM_AUDIO", "IM_IPOD", "IM_MP3", "IM_SERVER", "IM_S_REQUEST", "IM_S_DMS4", "IM_S_ESCIENT",
                                           "TM_AMFM", "TM_XM", "TM_SIRIUS", "TM_DAB", "TM_HD" };
        public static string[] ModelICS = { "Slot 1", "Slot 2", "Slot 3", "Slot 4", "Slot 5", "Slot 6" };
        public static string[] BrandNiles = { "Zalvazo" };
        public static string[] TypeNiles = { "IM_AUDIO", "IM_IPOD", "IM_MP3", "IM_SERVER", "IM_S_REQUEST", "IM_S_DMS4", "IM_S_ESCIENT",
                                             "TM_AMFM", "TM_XM", "TM_SIRIUS", "TM_DAB", "TM_HD" };
        public static string[] ModelNiles = { "Slot 1", "Slot 2", "Slot 3", "Slot 4", "Slot 5", "Slot 6" };
        #endregion

        #region BBR (HT-MSU handheld) keys
        /// <summary>
        /// Rows of the BBR function key grid: BBRKeyCodes[i] is labelled BBRKeyLabels[i].
        /// </summary>
        public const int BBR_KEY_COUNT = MSU_Constants.MAX_OBI_KEYS;
        /// <summary>
        /// The AV1 key sends a handheld command of its own, not a component code.
        /// </summary>
        public const int BBR_AV1_KEY = CiNet_IR.IR_DISPLAY_SOFT_BUTTON_1;

        public static int[] BBRKeyCodes = {
            CiNet_IR.IR_OFF, CiNet_IR.IR_MUTE, CiNet_IR.IR_VOL_UP, CiNet_IR.IR_VOL_DN,
            CiNet_IR.IR_CH_UP, CiNet_IR.IR_CH_DN, CiNet_IR.IR_LAST,
            CiNet_IR.IR_UP, CiNet_IR.IR_DOWN, CiNet_IR.IR_LEFT, CiNet_IR.IR_RIGHT, CiNet_IR.IR_SELECT,
            CiNet_IR.IR_MENU, CiNet_IR.IR_GUIDE, CiNet_IR.IR_EXIT, CiNet_IR.IR_INFO,
            CiNet_IR.IR_PLAY, CiNet_IR.IR_STOP, CiNet_IR.IR_PAUSE, CiNet_IR.IR_REWIND, CiNet_IR.IR_FAST_FORWARD, CiNet_IR.IR_RECORD,
            CiNet_IR.IR_PREV, CiNet_IR.IR_NEXT,
            CiNet_IR.IR_NUM_1, CiNet_IR.IR_NUM_2, CiNet_IR.IR_NUM_3, CiNet_IR.IR_NUM_4, CiNet_IR.IR_NUM_5,
            CiNet_IR.IR_NUM_6, CiNet_IR.IR_NUM_7, CiNet_IR.IR_NUM_8, CiNet_IR.IR_NUM_9, CiNet_IR.IR_NUM_0,
            CiNet_IR.IR_ENTER, BBR_AV1_KEY };

        public static string[] BBRKeyLabels = {
            "Power", "Mute", "Vol+", "Vol-",
            "Ch+", "Ch-", "Last",
            "Up", "Down", "Left", "Right", "Select",
            "Menu", "Guide", "Exit", "Info",
            "Play", "Stop", "Pause", "Rewind", "FFW", "Rec",
            "Previous", "Next",
            "1", "2", "3", "4", "5",
            "6", "7", "8", "9", "0",
            "Enter", "AV1" };
        #endregion

        #region iRemote TS keys
        public const int TOTAL_TS_HARD_KEYS = MSU_Constants.MAX_IREMOTE_TS_HARD_KEYS;
        public const int HARD_KEY_NUMS = TOTAL_TS_HARD_KEYS;
        public const int TOTAL_TS_TOUCH_SCREEN_KEYS = MSU_Constants.TOTAL_NUMBER_TS_TOUCH_KEYS;
        /// <summary>
        /// Rows of the TS function key grid: the hard keys, then the touch screen keys.
        /// </summary>
        public const int TSF4_KEY_COUNT = TOTAL_TS_HARD_KEYS + TOTAL_TS_TOUCH_SCREEN_KEYS;

        public const int TS_MUTE_BUTTON = CiNet_IR.IR_MUTE;
        public const int TS_VOLUME_UP_BUTTON = CiNet_IR.IR_VOL_UP;
        public const int TS_VOLUME_DOWN_BUTTON = CiNet_IR.IR_VOL_DN;

        /// <summary>
        /// Hard and touch screen keys share one key table per master key, so no code may appear in
        /// both lists.
        /// </summary>
        public static int[] TSHardKeyCodes = {
            CiNet_IR.IR_OFF, TS_MUTE_BUTTON, TS_VOLUME_UP_BUTTON, TS_VOLUME_DOWN_BUTTON,
            CiNet_IR.IR_CH_UP, CiNet_IR.IR_CH_DN,
            CiNet_IR.IR_UP, CiNet_IR.IR_DOWN, CiNet_IR.IR_LEFT, CiNet_IR.IR_RIGHT, CiNet_IR.IR_SELECT,
            CiNet_IR.IR_GUIDE, CiNet_IR.IR_EXIT, CiNet_IR.IR_INFO };

        public static string[] TSHardKeyLabels = {
            "Power", "Mute", "Vol+", "Vol-",
            "Ch+", "Ch-",
            "Up", "Down", "Left", "Right", "Select",
            "Guide", "Exit", "Info" };

        /// <summary>
        /// Indexed by touch key number: 0-15 numeric screen, 16-29 extras screen, 30-37 control
        /// screen, in the order the key editor lays them out.
        /// </summary>
        public static int[] TSTouchScreenKeyCodes = {
            CiNet_IR.IR_NEXT, CiNet_IR.IR_PREV, CiNet_IR.IR_PROGRAM, CiNet_IR.IR_POINT,
            CiNet_IR.IR_NUM_1, CiNet_IR.IR_NUM_2, CiNet_IR.IR_NUM_3, CiNet_IR.IR_NUM_4, CiNet_IR.IR_NUM_5,
            CiNet_IR.IR_NUM_6, CiNet_IR.IR_NUM_7, CiNet_IR.IR_NUM_8, CiNet_IR.IR_NUM_9,
            CiNet_IR.IR_NUM_0, CiNet_IR.IR_CLEAR, CiNet_IR.IR_ENTER,
            CiNet_IR.IR_A, CiNet_IR.IR_B, CiNet_IR.IR_C, CiNet_IR.IR_LIST, CiNet_IR.IR_RATIO, CiNet_IR.IR_BLUE,
            CiNet_IR.IR_MENU, CiNet_IR.IR_SETUP, CiNet_IR.IR_TITLE, CiNet_IR.IR_INTRO, CiNet_IR.IR_SLOW,
            CiNet_IR.IR_STEP, CiNet_IR.XLIR_RAISE, CiNet_IR.XLIR_LOWER,
            CiNet_IR.IR_REWIND, CiNet_IR.IR_FAST_FORWARD, CiNet_IR.IR_STOP, CiNet_IR.IR_PLAY,
            CiNet_IR.IR_PAUSE, CiNet_IR.IR_RECORD, CiNet_IR.IR_SKIP_AHEAD, CiNet_IR.IR_LIVE_TV };

        public static string[] TSTouchScreenKeyDefaultLabels = {
            "Next", "Previous", "Program", ".",
            "1", "2", "3", "4", "5",
            "6", "7", "8", "9",
            "0", "Clear", "Enter",
            "A", "B", "C", "List", "Ratio", "Blue",
            "Menu", "Setup", "Title", "Intro", "Slow",
            "Step", "Raise", "Lower",
            "Rewind", "FFW", "Stop", "Play",
            "Pause", "Rec", "Skip", "Live TV" };
        #endregion
    }
}
