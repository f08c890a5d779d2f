/*
 * Defines byte codes for IR key functions as a static table of constants with no behaviour.
 * Generic keys take the low values, and master keys MK_1 to MK_24 are split between 1–8 and 80–95.
 * Device-specific IR_ codes run from 112 to 127 and from 144 to 191. XIR_ and XLIR_ codes reuse
 * 128–136 and 160–178, and handheld codes occupy 0xF8–0xFF. Many values match TCM_ key codes in
 * CiNet_Commands, and several carry two names, so a byte's meaning depends on which group is
 * expected.
 */
namespace LorvoTia.Common
{
    public class CiNet_IR
    {
        /// <summary>
        /// CiNet IR Commands
        /// </summary>
        #region IR Commands
        public const byte IR_NO_OP			    = (byte)   0;
	    //Device Agnostic Commands
		public const byte IR_MK_1			    = (byte)   1;
		public const byte IR_MK_2			    = (byte)   2;
		public const byte IR_MK_3			    = (byte)   3;
		public const byte IR_MK_4			    = (byte)   4;
		public const byte IR_MK_5			    = (byte)   5;
		public const byte IR_MK_6			    = (byte)   6;
		public const byte IR_MK_7			    = (byte)   7;
		public const byte IR_MK_8			    = (byte)   8;
		public const byte IR_OFF			    = (byte)  10;
		public const byte IR_MUTE			    = (byte)  11;
		public const byte IR_VOL_UP			    = (byte)  12;
		public const byte IR_VOL_DN			    = (byte)  13;
		public const byte IR_PLAY			    = (byte)  17;
		public const byte IR_STOP			    = (byte)  18;
		public const byte IR_PAUSE			    = (byte)  19;
		public const byte IR_REWIND			    = (byte)  20;
		public const byte IR_FAST_FORWARD	    = (byte)  21;
		public const byte IR_MENU			    = (byte)  22;
        public const byte IR_UP                 = (byte)  23;
		public const byte IR_GUIDE			    = (byte)  24;
        public const byte IR_LEFT               = (byte)  25;
		public const byte IR_SELECT			    = (byte)  26;
        public const byte IR_RIGHT              = (byte)  27;
		public const byte IR_EXIT			    = (byte)  28;
        public const byte IR_DOWN               = (byte)  29;
        public const byte IR_INFO               = (byte)  30;
        /// <summary>
        /// 31 has no TCM_ counterpart in CiNet_Commands, and 32 is unused before IR_NUM_1 (33).
        /// </summary>
        public const byte IR_SLOW               = (byte)  31;
		public const byte IR_NUM_1			    = (byte)  33;
		public const byte IR_NUM_2			    = (byte)  34;
		public const byte IR_NUM_3			    = (byte)  35;
		public const byte IR_NUM_4			    = (byte)  36;
		public const byte IR_NUM_5			    = (byte)  37;
		public const byte IR_NUM_6			    = (byte)  38;
		public const byte IR_NUM_7			    = (byte)  39;
		public const byte IR_NUM_8			    = (byte)  40;
		public const byte IR_NUM_9			    = (byte)  41;
		public const byte IR_NUM_0			    = (byte)  42;
        public const byte IR_PREV               = (byte)  43;
        public const byte IR_NEXT               = (byte)  44;
        public const byte IR_RANDOM             = (byte)  45;
        public const byte IR_GROUP              = (byte)  46;
        public const byte IR_DISC               = (byte)  47;
        public const byte IR_FAV                = (byte)  48;
        /// <summary>
        /// The power codes 49 to 51 and the block 55 to 59 have no TCM_ counterpart, and 52 to 54
        /// are unused.
        /// </summary>
        public const byte IR_POWER_TOGGLE       = (byte)  49;
        public const byte IR_POWER_ON           = (byte)  50;
        public const byte IR_POWER_OFF          = (byte)  51;
        public const byte IR_THUMBS_UP          = (byte)  55;
        public const byte IR_THUMBS_DOWN        = (byte)  56;
        public const byte IR_LIVE_TV            = (byte)  57;
        public const byte IR_INSTANT_REPLAY     = (byte)  58;
        public const byte IR_SKIP_AHEAD         = (byte)  59;
        public const byte IR_AM                 = (byte)  65;
        public const byte IR_FM                 = (byte)  66;
        /// <summary>
        /// IR_CH_UP and IR_PG_UP both equal 67, and IR_CH_DN and IR_PG_DN both equal 68, so channel
        /// and page keys send the same byte. TCM_PG_UP and TCM_PG_DN in CiNet_Commands use the same
        /// two values.
        /// </summary>
        public const byte IR_CH_UP              = (byte)  67;
        public const byte IR_CH_DN              = (byte)  68;
        public const byte IR_PG_UP              = (byte)  67;
        public const byte IR_PG_DN              = (byte)  68;
        public const byte IR_ENTER              = (byte)  69;
        public const byte IR_CLEAR              = (byte)  70;
        public const byte IR_BRAND              = (byte)  71;
		/// <summary>
		/// Master keys above 8 restart at 80, so IR_MK_n for n from 9 to 24 is 71 + n. For example,
		/// IR_MK_9 = 80 and IR_MK_24 = 95. Code that computes a master-key byte needs both ranges.
		/// </summary>
		public const byte IR_MK_9			    = (byte)  80;
		public const byte IR_MK_10			    = (byte)  81;
		public const byte IR_MK_11			    = (byte)  82;
		public const byte IR_MK_12			    = (byte)  83;
		public const byte IR_MK_13			    = (byte)  84;
		public const byte IR_MK_14			    = (byte)  85;
		public const byte IR_MK_15			    = (byte)  86;
		public const byte IR_MK_16			    = (byte)  87;
		public const byte IR_MK_17			    = (byte)  88;
		public const byte IR_MK_18			    = (byte)  89;
		public const byte IR_MK_19			    = (byte)  90;
		public const byte IR_MK_20			    = (byte)  91;
		public const byte IR_MK_21			    = (byte)  92;
		public const byte IR_MK_22			    = (byte)  93;
		public const byte IR_MK_23			    = (byte)  94;
		public const byte IR_MK_24			    = (byte)  95;
        //Device Specific Commands 
        //Tuner/Amplifier
        public const byte IR_A                  = (byte) 112;
        public const byte IR_B                  = (byte) 113;
        public const byte IR_C                  = (byte) 114;
        public const byte IR_THEATER            = (byte) 115;       
        public const byte IR_LIST               = (byte) 116;       
        public const byte IR_POINT              = (byte) 117;      
        //Disc Changer
        public const byte IR_BLUE               = (byte) 118;
        public const byte IR_10_PLUS            = (byte) 119;
        
        //TV
        public const byte IR_RATIO              = (byte) 120;
        public const byte IR_PROGRAM            = (byte) 121;
        public const byte IR_SETUP              = (byte) 122;
        public const byte IR_TITLE              = (byte) 123;
        public const byte IR_INTRO              = (byte) 124;
        public const byte IR_STEP               = (byte) 125;
        public const byte IR_PG_PLUS            = (byte) 126;
        public const byte IR_PG_MINUS           = (byte) 127;
		/// <summary>
		/// The IR_ list skips 128 to 143, which the XIR_ codes below use. The IR_ sequence resumes
		/// at 144 and runs without gaps to 191.
		/// </summary>
		public const byte IR_RECORD			    = (byte) 144;
		public const byte IR_LAST			    = (byte) 145;
		public const byte IR_ZONE_MENU			= (byte) 146;
		public const byte IR_HOUSE			    = (byte) 147;
        public const byte IR_PLAY_PAUSE         = (byte) 148;
        public const byte IR_DIM                = (byte) 149;
        public const byte IR_BRIGHTEN           = (byte) 150;
        public const byte IR_OPEN               = (byte) 151;
        public const byte IR_CLOSE              = (byte) 152;
        public const byte IR_SCREEN             = (byte) 153;
        public const byte IR_LETTER_BOX         = (byte) 154;
        public const byte IR_WIDESCREEN         = (byte) 155;
        public const byte IR_NORMAL             = (byte) 156;
        public const byte IR_DIPOLE             = (byte) 157;
        public const byte IR_BIPOLE             = (byte) 158;
        public const byte IR_MASKING            = (byte) 159;
        /// <summary>
        /// The values 160 to 178 here coincide with the XLIR_ codes below. For example,
        /// IR_SURROUND_TOGGLE and XLIR_ALL_ON are both 160, and IR_HALL and XLIR_LOWER are both
        /// 178.
        /// </summary>
        public const byte IR_SURROUND_TOGGLE    = (byte) 160;
        public const byte IR_DIGITAL_DOLBY      = (byte) 161;
        public const byte IR_DTS                = (byte) 162;
        public const byte IR_THX                = (byte) 163;
        public const byte IR_DOLBY_SURROUND     = (byte) 164;
        public const byte IR_DSP_MODE           = (byte) 165;
        public const byte IR_JAZZ               = (byte) 166;
        public const byte IR_CONCERT            = (byte) 167;
        public const byte IR_ROCK               = (byte) 168;
        public const byte IR_STEREO             = (byte) 169;
        public const byte IR_FIVE_SPEAKER_STEREO= (byte) 170;
        public const byte IR_CINEMA             = (byte) 171;
        public const byte IR_AUDIO              = (byte) 172;
        public const byte IR_LATE_NIGHT         = (byte) 173;
        public const byte IR_FIVE_DOT_ONE       = (byte) 174;
        public const byte IR_SIX_DOT_ONE        = (byte) 175;
        public const byte IR_DIRECT             = (byte) 176;
        public const byte IR_PURE_DIRECT        = (byte) 177;
        public const byte IR_HALL               = (byte) 178;
        public const byte IR_VIRTUAL            = (byte) 179;
        public const byte IR_SIMULATED          = (byte) 180;
        /// <summary>
        /// IR_SCENE_1 to IR_SCENE_4 are 181 to 184, which differ from XLIR_SCENE_1 to XLIR_SCENE_4
        /// (162 to 165).
        /// </summary>
        public const byte IR_SCENE_1            = (byte) 181;
        public const byte IR_SCENE_2            = (byte) 182;
        public const byte IR_SCENE_3            = (byte) 183;
        public const byte IR_SCENE_4            = (byte) 184;
        public const byte IR_REPEAT             = (byte) 185;
        public const byte IR_RED                = (byte) 186;
        public const byte IR_GREEN              = (byte) 187;
        public const byte IR_YELLOW             = (byte) 188;
        public const byte IR_RETURN             = (byte) 189;
        public const byte IR_BAND               = (byte) 190;
        public const byte IR_SEVEN_DOT_ONE      = (byte) 191;
        /// <summary>
        /// 210 lies above every IR_ code (the highest is 191) and below the handheld codes from
        /// 0xF8 (248). No name is bound to 192 through 209.
        /// </summary>
        public const byte START_CUSTOMS_IR_CODES= (byte) 210;


        
        /// <summary>
        /// I-CLIP Custom IR Commands
        /// </summary>
        public const byte XIR_BASS_UP            = (byte) 128;
        public const byte XIR_BASS_DN            = (byte) 129;
        public const byte XIR_TREBLE_UP          = (byte) 130;
        public const byte XIR_TREBLE_DN          = (byte) 131;
        public const byte XIR_BALANCE_LEFT       = (byte) 132;
        public const byte XIR_BALANCE_RIGHT      = (byte) 133;
        public const byte XIR_BALANCE_CENTER     = (byte) 134;
        public const byte XIR_BASS_FLAT          = (byte) 135;
        public const byte XIR_TREBLE_FLAT        = (byte) 136;

        /// <summary>
        /// Shares 136 with XIR_TREBLE_FLAT, just as TCM_SET_CLOCK shares it with TCM_TREBLE_FLAT.
        /// </summary>
        public const byte XIR_ZONE_TIMER          = (byte) 136;


        /// <summary>
        /// I-LINK Custom IR Commands
        /// </summary>
        public const byte XLIR_ALL_ON       = (byte)160;
        public const byte XLIR_ALL_OFF      = (byte)161;
        public const byte XLIR_SCENE_1      = (byte)162;
        public const byte XLIR_SCENE_2      = (byte)163;
        public const byte XLIR_SCENE_3      = (byte)164;
        public const byte XLIR_SCENE_4      = (byte)165;
        public const byte XLIR_SCENE_5      = (byte)166;
        public const byte XLIR_SCENE_6      = (byte)167;
        public const byte XLIR_SCENE_7      = (byte)168;
        public const byte XLIR_SCENE_8      = (byte)169;
        public const byte XLIR_SCENE_9      = (byte)170;
        public const byte XLIR_SCENE_10     = (byte)171;
        public const byte XLIR_SCENE_11     = (byte)172;
        public const byte XLIR_SCENE_12     = (byte)173;
        public const byte XLIR_SCENE_13     = (byte)174;
        public const byte XLIR_SCENE_14     = (byte)175;
        public const byte XLIR_SCENE_15     = (byte)176;
        public const byte XLIR_RAISE        = (byte)177;
        public const byte XLIR_LOWER        = (byte)178;

        /// <summary>
        /// Handheld Specific Codes
        /// </summary>
        public const byte IR_DISPLAY_SOFT_BUTTON_1               = 0xF8;
        public const byte IR_DISPLAY_SOFT_BUTTON_2               = 0xF9;
        public const byte IR_DISPLAY_SOFT_BUTTON_3               = 0xFA;
        public const byte IR_CONTACT_NUMERIC_BLANK_1             = 0xFB;
        public const byte IR_CONTACT_NUMERIC_BLANK_2             = 0xFC;
        public const byte IR_CONTACT_NUMERIC_BLANK_3             = 0xFD;
        public const byte IR_CONTACT_NUMERIC_BLANK_4             = 0xFE;
        public const byte XIR_MACRO_DELAY                        = 0xFF;
        #endregion
    }
}
