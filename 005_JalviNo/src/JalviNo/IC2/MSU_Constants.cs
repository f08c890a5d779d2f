/*
 * Fixed sizes, key indexes and defaults for the IC2 code, all held as compile-time int constants
 * with no behaviour. Other code can size arrays and address touch-screen keys through these names
 * rather than bare numbers.
 */
using System;

namespace JalviNo.IC2
{
    [Serializable]
    public class MSU_Constants
    {
        public const int MAX_12_VOLTS_OUTPUTS = 3;
        public const int MAX_RELAYS_OUTPUTS = 3;
        /// <summary>
        /// Equal to MAX_IR_COMPONENTS plus MAX_RS232_COMPONENTS (8 + 8).
        /// </summary>
        public const int MAX_COMPONENTS = 16;
        public const int MAX_IR_COMPONENTS = 8;
        public const int MAX_RS232_COMPONENTS = 8;
        public const int MAX_CINET_COMPONENTS = 6;
        public const int MAX_MASTERKEYS_OBI = 8;
        public const int MAX_MASTERKEYS_TS = 12;
        public const int MAX_MASTERKEYS_FOR_FUTURE = 24;
        public const int MAX_OBI_KEYS = 36;
        public const int MAX_OBI_FAV_KEYS = 10;
        public const int MAX_KEY_CODES = 256;
        public const int MAX_IREMOTE_TS_HARD_KEYS = 14;
        public const int MAX_FAV_KEYS = 20;
        public const int MAX_IREMOTE_TS_FAV_KEYS = 10;
        public const int MAX_SEQUENCE = 64;
        public const int MAX_AVAILABLE_CINET_KEY_CODES = 140;
        public const int MAX_CONTACT_SCRNS_PER_MASTER_KEY = 4;
        public const int TOTAL_CONTACT_SCREENS = 4;
        public const int MAX_KEY_NUMBER_PER_SCREEN = 16;
        /// <summary>
        /// Screen numbers count from 1 (1 to 4, matching TOTAL_CONTACT_SCREENS), while the key
        /// indexes further down count from 0.
        /// </summary>
        public const int TS_NUMERIC_SCREEN = 1;
        public const int TS_EXTRA_SCREEN = 2;
        public const int TS_CONTROL_SCREEN = 3;
        public const int TS_FAVORITE_SCREEN = 4;
        /// <summary>
        /// The three screen key counts 16 + 14 + 8 add up to TOTAL_NUMBER_TS_TOUCH_KEYS (38).
        /// </summary>
        public const int NUMBER_KEYS_NUMERIC_SCREEN = 16;
        public const int NUMBER_KEYS_EXTRA_SCREEN = 14;
        public const int NUMBER_KEYS_CONTROL_SCREEN = 8;
        public const int TOTAL_NUMBER_TS_TOUCH_KEYS = 38;
        /// <summary>
        /// Touch keys share one index range 0 to 37: numeric screen 0 to 15, extras 16 to 29,
        /// control 30 to 37, each block as long as its NUMBER_KEYS_ constant.
        /// </summary>
        public const int NUMERIC_NEXT_KEY = 0;
        public const int NUMERIC_PREVIOUS_KEY = 1;
        public const int NUMERIC_PROGRAM_KEY = 2;
        public const int NUMERIC_POINT_KEY = 3;
        public const int NUMERIC_1_KEY = 4;
        public const int NUMERIC_2_KEY = 5;
        public const int NUMERIC_3_KEY = 6;
        public const int NUMERIC_4_KEY = 7;
        public const int NUMERIC_5_KEY = 8;
        public const int NUMERIC_6_KEY = 9;
        public const int NUMERIC_7_KEY = 10;
        public const int NUMERIC_8_KEY = 11;
        public const int NUMERIC_9_KEY = 12;
        /// <summary>
        /// Index 13 is the 0 key and 14 is clear, so the values do not follow the order of these
        /// two declarations.
        /// </summary>
        public const int NUMERIC_CLEAR_KEY = 14;    //14
        public const int NUMERIC_0_KEY = 13;        //13
        public const int NUMERIC_ENTER_KEY = 15;
        public const int XTRAS_A_KEY = 16;
        public const int XTRAS_B_KEY = 17;
        public const int XTRAS_C_KEY = 18;
        public const int XTRAS_LIST_KEY = 19;
        public const int XTRAS_RATIO_KEY = 20;
        public const int XTRAS_BLUE_KEY = 21;
        public const int XTRAS_MENU_KEY = 22;
        public const int XTRAS_SETUP_KEY = 23;
        public const int XTRAS_TITLE_KEY = 24;
        public const int XTRAS_INTRO_KEY = 25;
        public const int XTRAS_SLOW_KEY = 26;
        public const int XTRAS_STEP_KEY = 27;
        public const int XTRAS_RAISE_KEY = 28;
        public const int XTRAS_LOWER_KEY = 29;
        public const int CONTROL_REWIND_KEY = 30;
        public const int CONTROL_FASTFORWARD_KEY = 31;
        public const int CONTROL_STOP_KEY = 32;
        public const int CONTROL_PAUSE_KEY = 33;
        public const int CONTROL_PLAY_KEY = 34;
        public const int CONTROL_RECORD_KEY = 35;
        public const int CONTROL_SKIP_KEY = 36;
        public const int CONTROL_LIVE_TV_KEY = 37;
        /// <summary>
        /// With START_CONTROL_ICON_KEYS at 30 these cover indexes 30 to 36, rewind through skip;
        /// live TV at 37 falls outside the icon range.
        /// </summary>
        public const int TOTAL_CONTROL_ICON_KEYS = 7;
        public const int START_CONTROL_ICON_KEYS = 30;
        /// <summary>
        /// Kind values, 0 for function keys and 1 for favourite keys, not key indexes.
        /// </summary>
        public const int FUNC_KEY = 0;
        public const int FAV_KEY = 1;
        public const int DEFAULT_RF_CHANNEL = 5;
        public const int DEFAULT_NETWORK_ID = 1;
        public const int DEFAULT_MOMENTARY_DURATION = 1;
        public const int DEFAULT_POWER_ON_DEAD_TIME = 2;
        public const int MAX_IR_FLASHER_PORTS = 9;
        public const int MAX_TV_INPUT_NAMES = 11;
        public const int DEFAULT_NUMBER_TV_INPUTS = 0;
    }
}
