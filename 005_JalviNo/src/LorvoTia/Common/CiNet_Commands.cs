/*
 * Holds byte constants for CiNet packets, grouped by prefix: CIP_, CMD_, RSP_, TCM_ with
 * TCM_FLAG_, DEV_, MSC_, ERR_ and TAG_PARM_ ending with TAG_EOP. The class has no behaviour; its
 * constants are compile-time values. Several groups reuse the same small numbers, and some names
 * within a group share one value. A byte can therefore be decoded only once the group it belongs
 * to is known.
 */
namespace LorvoTia.Common
{
    public class CiNet_Commands
    {
        #region CiNet character definitions
        /// <summary>
        /// Several request and response classes pair up with the response one above the request:
        /// 0/1, 4/5, 6/7, 8/9 and 16/17. CIP_HT_CONTROL is 0x10, the CIP given for CiNet.CMD's
        /// loader commands.
        /// </summary>
        public const byte CIP_CONTROL		    = (byte) 0;
		public const byte CIP_RESPONSE		    = (byte) 1;
		public const byte CIP_BROADCAST		    = (byte) 2;
		public const byte CIP_METADATA		    = (byte) 3;
		/// <summary>
		/// Shares 3 with CIP_METADATA, so both names give the same byte and a C# switch cannot list
		/// both as case labels.
		/// </summary>
		public const byte CIP_MULTICAST		    = (byte) 3;
		public const byte CIP_SPI_REQUEST	    = (byte) 4;
		public const byte CIP_SPI_RESPONSE	    = (byte) 5;
		public const byte CIP_RF_REQUEST	    = (byte) 6;
		public const byte CIP_RF_RESPONSE	    = (byte) 7;
		public const byte CIP_PP_REQUEST	    = (byte) 8;
		public const byte CIP_PP_RESPONSE	    = (byte) 9;
		public const byte CIP_HT_CONTROL	    = (byte)16;
		public const byte CIP_HT_RESPONSE	    = (byte)17;

		/// <summary>
		/// General commands run from 0 upward with 5 left unused and continue past 18 below. The
		/// values 48 and 49 sit just above CMD_DISCOVER (47), which is declared further down.
		/// </summary>
		public const byte CMD_RESET			    = (byte) 0;
		public const byte CMD_ECHO			    = (byte) 1;
		public const byte CMD_RARP			    = (byte) 2;
		public const byte CMD_GET_PARAM		    = (byte) 3;
		public const byte CMD_SET_PARAM		    = (byte) 4;
		public const byte CMD_TRANSPORT		    = (byte) 6;
		public const byte CMD_DISCOVER_MASTER   = (byte) 7;
		public const byte CMD_ENUMERATION	    = (byte) 8;
		public const byte CMD_RF_DISCOVERY	    = (byte) 9;
		public const byte CMD_HAND_HELD_LIST    = (byte)10;
		public const byte CMD_PRODUCT_ID	    = (byte)11;
		public const byte CMD_FIRMWARE_UPDATE	= (byte)12;
		public const byte CMD_FIRMWARE_VERSION	= (byte)13;
		public const byte CMD_IR_WIGGLE		    = (byte)14;
		public const byte CMD_IR_PORT_SCAN	    = (byte)15;
		public const byte CMD_SLAVE_UPDATE	    = (byte)16;
        public const byte CMD_DIRECT_ENTRY      = (byte)17;
        public const byte CMD_SCREEN_REQUEST    = (byte)18;
        public const byte CMD_DELAYED_RESET     = (byte)48;
        public const byte CMD_GET_NET_DEVICES_DISCOVERED = (byte)49;

		public const byte CMD_NOW_PLAYING	    = (byte)19;
		public const byte CMD_MENU			    = (byte)20;
		public const byte CMD_ORDERED_MENU	    = (byte)21;
		public const byte CMD_BUTTON_LIST	    = (byte)22;

		public const byte CMD_12_V_CONTROL	    = (byte)23;
		public const byte CMD_VOLUME_CONTROL	= (byte)24;
		public const byte CMD_TONE_GENERATOR	= (byte)25;
		public const byte CMD_EEPROM_CHKSUM	    = (byte)26;
		public const byte CMD_EEPROM_CLEAR	    = (byte)27;
		public const byte CMD_APP_CHKSUM	    = (byte)28;
		public const byte CMD_SLAVE_RTC		    = (byte)29;
		public const byte CMD_SLAVE_IR		    = (byte)30;

		public const byte CMD_NON_AUDIO_MENU	= (byte)31;
		public const byte CMD_HT_STATUS		    = (byte)32;
		/// <summary>
		/// The values 33 to 41 repeat the matching constants in CiNet_CmdIC2. Here too, 34 and 40
		/// are each bound to two names, and 41 is declared ahead of 35 to 38.
		/// </summary>
		public const byte CMD_HT_MSU_FIRMWARE_UPDATE = (byte)33;
        public const byte CMD_HT_MSU_RS232_FIRMWARE_UPDATE = (byte)34;
        public const byte CMD_PHILIPS_FW_UPDATE = (byte)34;

        public const byte CMD_IRG_FW_UPDATE = (byte)41;
        public const byte CMD_BBR_RADIO_FWUPDATE= (byte)35;
        public const byte CMD_BBR_RADIO_FWBLOCK = (byte)36;
        public const byte CMD_BBR_FWUPDATE      = (byte)37;
        public const byte CMD_BBR_FWBLOCK       = (byte)38;

		public const byte CMD_RFG_FW_UPDATE	    = (byte)39;
        public const byte CMD_HT_MSU_RS232_DEVICE   = (byte)40;
        public const byte CMD_PHILIPS_RS232_DEVICE = (byte)40;

        public const byte CMD_CINET_TFTP_GET    = (byte)50;

		/// <summary>
		/// The values 64 to 69 form a separate block. Because 66 and 67 each carry two names, a
		/// test for CMD_IDENTIFY also matches CMD_ZIGBEE_ID.
		/// </summary>
		public const byte CMD_IREMOTE_TEST	        = (byte)65;
		public const byte CMD_ZIGBEE_RESET	        = (byte)64;
		public const byte CMD_ZIGBEE_SNIFF	        = (byte)66;
        public const byte CMD_ZIGBEE_STACK          = (byte)66;
		public const byte CMD_ZIGBEE_ID		        = (byte)67;
        public const byte CMD_IDENTIFY              = (byte)67;
		public const byte CMD_ZIGBEE_PURGE	        = (byte)68;
        public const byte CMD_HT_MSU_SYSTEM_STATUS  = (byte)69;

		/// <summary>
		/// Every RSP_ value has the high bit set (0x80 to 0x8C), while every CMD_ value in this
		/// class is 69 or lower. So (value &amp; 0x80) != 0 separates a response code from a
		/// command code within these two groups.
		/// </summary>
		public const byte RSP_ACK			= (byte)0x80;
		public const byte RSP_NAK			= (byte)0x81;
		public const byte RSP_DATA 			= (byte)0x82;
		public const byte RSP_ERROR			= (byte)0x83;
		public const byte RSP_NOT_FOUND 	= (byte)0x84;
		public const byte RSP_UNKNOWN 		= (byte)0x85;
		public const byte RSP_OTHER_CONTROL = (byte)0x86;
		public const byte RSP_NET_ERROR 	= (byte)0x87;
		public const byte RSP_DATE		 	= (byte)0x88;
		public const byte RSP_BYTE		 	= (byte)0x89;
		public const byte RSP_WORD		 	= (byte)0x8A;
		public const byte RSP_PARAM_LIST	= (byte)0x8B;
		public const byte RSP_LOCATION		= (byte)0x8C;

        /// <summary>
        /// Declared apart from the other commands but numbered 46 and 47, just below
        /// CMD_DELAYED_RESET (48).
        /// </summary>
        public const byte CMD_DISCOVER          = (byte)47;
        public const byte CMD_POWER             = (byte)46;

        /// <summary>
        /// These reuse 3 to 8, the same bytes as CMD_GET_PARAM through CMD_ENUMERATION, so which
        /// list applies cannot be read from the command byte alone.
        /// </summary>
        public const byte CMD_ZONE_CFG          = (byte)3;
        public const byte CMD_ZONE_UPDATE       = (byte)4;
        public const byte CMD_IR_ROUTING        = (byte)5;
        public const byte CMD_HT_TRANSPORT      = (byte)6;
        public const byte CMD_HT_SYNC           = (byte)7;
        public const byte CMD_BLASTER           = (byte)8;

        /// <summary>
        /// The values 1 to 4 overlap both CMD_ECHO through CMD_SET_PARAM and, at 3 and 4, the
        /// CMD_ZONE_CFG group above.
        /// </summary>
        public const byte CMD_SET_BUS_ID        = (byte)1;
        public const byte CMD_ZONE_SELECT       = (byte)2;
        public const byte CMD_SOURCE_SELECT     = (byte)3;
        public const byte CMD_REJOIN_NETWORK    = (byte)4;

        /// <summary>
        /// The values 1 and 2 are also bound to CMD_SET_BUS_ID and CMD_ZONE_SELECT and to CMD_ECHO
        /// and CMD_RARP.
        /// </summary>
        public const byte CMD_PP_DISCOVER        = (byte)1;
        public const byte CMD_NP_CFG             = (byte)2;

        /// <summary>
        /// TCM_NO_OP through TCM_ENTER each equal the CiNet_IR constant with the same suffix. For
        /// example, TCM_PLAY and IR_PLAY are both 17, and TCM_NUM_0 and IR_NUM_0 are both 42.
        /// Converting a key code between the two tables therefore needs no lookup.
        /// </summary>
        public const byte TCM_NO_OP				= (byte) 0;
		//Device Agnostic Commands
		public const byte TCM_MK_1				= (byte) 1;
		public const byte TCM_MK_2				= (byte) 2;
		public const byte TCM_MK_3				= (byte) 3;
		public const byte TCM_MK_4				= (byte) 4;
		public const byte TCM_MK_5				= (byte) 5;
		public const byte TCM_MK_6				= (byte) 6;
		public const byte TCM_MK_7				= (byte) 7;
		public const byte TCM_MK_8				= (byte) 8;
		public const byte TCM_OFF				= (byte) 10;
		public const byte TCM_PLAY				= (byte) 17;
		public const byte TCM_STOP				= (byte) 18;
		public const byte TCM_PAUSE				= (byte) 19;
		public const byte TCM_REWIND			= (byte) 20;
		public const byte TCM_FAST_FORWARD		= (byte) 21;
		public const byte TCM_MENU				= (byte) 22;
        public const byte TCM_UP                = (byte) 23;
		public const byte TCM_GUIDE				= (byte) 24;
        public const byte TCM_LEFT              = (byte) 25;
		public const byte TCM_SELECT			= (byte) 26;
        public const byte TCM_RIGHT             = (byte) 27;
		public const byte TCM_EXIT				= (byte) 28;
        public const byte TCM_DOWN              = (byte) 29;
        public const byte TCM_INFO              = (byte) 30;
		public const byte TCM_NUM_1				= (byte) 33;
		public const byte TCM_NUM_2				= (byte) 34;
		public const byte TCM_NUM_3				= (byte) 35;
		public const byte TCM_NUM_4				= (byte) 36;
		public const byte TCM_NUM_5				= (byte) 37;
		public const byte TCM_NUM_6				= (byte) 38;
		public const byte TCM_NUM_7				= (byte) 39;
		public const byte TCM_NUM_8				= (byte) 40;
		public const byte TCM_NUM_9				= (byte) 41;
		public const byte TCM_NUM_0				= (byte) 42;
        public const byte TCM_PREV              = (byte) 43;
        public const byte TCM_NEXT              = (byte) 44;
        public const byte TCM_RANDOM            = (byte) 45;
        public const byte TCM_GROUP             = (byte) 46;
        public const byte TCM_DISC              = (byte) 47;
        public const byte TCM_FAV               = (byte) 48;
        /// <summary>
        /// Mute and volume are declared here but numbered 11 to 13, filling part of the gap between
        /// TCM_OFF (10) and TCM_PLAY (17). The values 9 and 14 to 16 stay unused.
        /// </summary>
        public const byte TCM_MUTE              = (byte) 11;
        public const byte TCM_VOL_UP            = (byte) 12;
        public const byte TCM_VOL_DN            = (byte) 13;
        public const byte TCM_AM                = (byte) 65;
        public const byte TCM_FM                = (byte) 66;
        public const byte TCM_PG_UP             = (byte) 67;
        public const byte TCM_PG_DN             = (byte) 68;
        public const byte TCM_ENTER             = (byte) 69;

		/// <summary>
		/// The values 128 to 136 equal the XIR_ tone and balance codes in CiNet_IR. BALANCE_LEFT is
		/// 132 and BALANCE_RIGHT is 133, whatever their declaration order.
		/// </summary>
		public const byte TCM_BASS_UP			    = (byte)128;
		public const byte TCM_BASS_DN			    = (byte)129;
		public const byte TCM_TREBLE_UP			= (byte)130;
		public const byte TCM_TREBLE_DN			= (byte)131;
		public const byte TCM_BALANCE_RIGHT	    = (byte)133;
		public const byte TCM_BALANCE_LEFT		= (byte)132;
		public const byte TCM_BALANCE_CENTER	    = (byte)134;
		public const byte TCM_BASS_FLAT		    = (byte)135;
		public const byte TCM_TREBLE_FLAT		    = (byte)136;
        /// <summary>
        /// Shares 136 with TCM_TREBLE_FLAT, so the byte alone does not tell the two apart. The
        /// values 137 and 138 have no CiNet_IR counterpart.
        /// </summary>
        public const byte TCM_SET_CLOCK         = (byte)136;
        public const byte TCM_SET_ALARM         = (byte)137;  
        public const byte TCM_SET_SLEEP         = (byte)138;


		/// <summary>
		/// TCM_FLAG_NONE is zero, so a flag byte left at zero reads as no modifier.
		/// </summary>
		public const byte TCM_FLAG_NONE	        = (byte)0;
		public const byte TCM_FLAG_REPEAT	    = (byte)1;
		public const byte TCM_FLAG_HOLD	        = (byte)2;

		/// <summary>
		/// Device states are contiguous from 0 to 10. Zero maps to DEV_UNUSED, and any byte above
		/// DEV_UNKNOWN (10) matches no named state.
		/// </summary>
		public const byte DEV_UNUSED	        = (byte)0;
		public const byte DEV_IDLE		        = (byte)1;
		public const byte DEV_PLAYING	        = (byte)2;
		public const byte DEV_PAUSED	        = (byte)3;
		public const byte DEV_STARTING	        = (byte)4;
		public const byte DEV_STOPPING	        = (byte)5;
		public const byte DEV_SEIZING	        = (byte)6;
		public const byte DEV_STALLED	        = (byte)7;
		public const byte DEV_ERROR		        = (byte)8;
		public const byte DEV_INITIALIZING	    = (byte)9;
		public const byte DEV_UNKNOWN	        = (byte)10;

		/// <summary>
		/// Menu subcommands run contiguously from 0 to 6.
		/// </summary>
		public const byte MSC_LIST_ALL_ITEMS	= (byte)0;
		public const byte MSC_CREATE_MENU_ITEM	= (byte)1;
		public const byte MSC_CHECK_MENU_ITEM	= (byte)2;
		public const byte MSC_CLEAR_MENU_ITEM	= (byte)3;
		public const byte MSC_DELETE_MENU_ITEM	= (byte)4;
		public const byte MSC_STORE_MENU_ITEM	= (byte)5;
		public const byte MSC_READ_MENU_ITEM	= (byte)6;

		/// <summary>
		/// Error codes start at 1, and no ERR_ name is bound to 0.
		/// </summary>
		public const byte ERR_BAD_PACKET 	    = (byte)1;
		public const byte ERR_BAD_TOKEN 	    = (byte)2;
		public const byte ERR_BUSY 		        = (byte)3;

		/// <summary>
		/// Tags 0 to 25 are contiguous. Later tags leave 26 to 31, 42 to 47, 49, 50 and 73 unused.
		/// Some are declared out of numeric order: 48 comes before 40 and 41, and 68 comes after
		/// 77.
		/// </summary>
		public const byte TAG_PARM_ZONE 	    = (byte)0;
		public const byte TAG_PARM_ZONE_NAME	= (byte)1;
		public const byte TAG_PARM_MK_NAME 	    = (byte)2;
		public const byte TAG_PARM_CHASSIS_NUM	= (byte)3;
		public const byte TAG_PARM_TIME 	    = (byte)4;
		public const byte TAG_PARM_MAC 		    = (byte)5;
		public const byte TAG_PARM_RF_CONFIG	= (byte)6;
		public const byte TAG_PARM_REMOTE_LIST 	= (byte)7;
		public const byte TAG_PARM_SLEEP_TIMER 	= (byte)8;
		public const byte TAG_PARM_ALARM_CLOCK	= (byte)9;
		public const byte TAG_PARM_PAGE_SETTING	= (byte)10;
		public const byte TAG_PARM_TURN_ON_VOL	= (byte)11;
		public const byte TAG_PARM_SRC_DELTA 	= (byte)12;
		public const byte TAG_PARM_PARTY_GROUP	= (byte)13;
		public const byte TAG_PARM_ZONE_PRESETS	= (byte)14;
		public const byte TAG_PARM_ZONE_GROUP	= (byte)15;
		public const byte TAG_PARM_CHASSIS_INFO	= (byte)16;
		public const byte TAG_PARM_VOLUME 		= (byte)17;
		public const byte TAG_PARM_MK_SEQ 		= (byte)18;
		public const byte TAG_PARM_ZONE_SETTING	= (byte)19;
        /// <summary>
        /// Shares 19 with TAG_PARM_ZONE_SETTING, so either spelling produces the same tag byte.
        /// </summary>
        public const byte TAG_PARM_ZONE_SETTTING = (byte)19;
		public const byte TAG_PARM_GXR2_VER 	= (byte)20;
		public const byte TAG_PARM_CLIENT_INFO	= (byte)21;
		public const byte TAG_PARM_CARD_INFO 	= (byte)22;
		public const byte TAG_PARM_LEGACY_ID 	= (byte)23;
		public const byte TAG_PARM_IR_MEM 		= (byte)24;
		public const byte TAG_PARM_UI_KEY_CFG	= (byte)25;
        public const byte TAG_PARM_SRC_SCRN_CFG = (byte)32;
        public const byte TAG_PARM_LEGACY_POWER = (byte)33;
        public const byte TAG_PARM_FAV          = (byte)34;
        public const byte TAG_PARM_MAX_VOL      = (byte)35;
        public const byte TAG_PARM_SET_PWR      = (byte)36;
        public const byte TAG_PARM_GET_PWR      = (byte)37;
        public const byte TAG_PARM_TS2_SCRN     = (byte)38;
        public const byte TAG_PARM_BLST_PWR_LEV = (byte)39;
        public const byte TAG_PARM_GENERIC_IP_PORT = (byte)48;
        public const byte TAG_PARM_RS232G_EXT_ID = (byte)40;
        public const byte TAG_PARM_RS232G_CONFIG = (byte)41;

        public const byte TAG_PARM_IM_NET_SETUP = (byte)51;
        public const byte TAG_PARM_EXT_NET_DEV_SETUP = (byte)52;
        public const byte TAG_PARM_VERSION      = (byte)53;
        public const byte TAG_PARM_CHKSUM       = (byte)54;
        public const byte TAG_PARM_MSU_CONFIG   = (byte)55;
        public const byte TAG_PARM_MSU_INIT_SETUP   = (byte)56;
        public const byte TAG_PARM_MSU_PORT_SETUP   = (byte)57;
        public const byte TAG_PARM_MSU_MKEY     = (byte)58;
        public const byte TAG_PARM_BBR_FUNC_KEY     = (byte)59;
        public const byte TAG_PARM_BBR_FAV_KEY  = (byte)60;
        public const byte TAG_PARM_MKEY_INIT_SCENE = (byte)61;
        public const byte TAG_PARM_MKEY_TV_STATUS = (byte)62;
        public const byte TAG_PARM_MKEY_RCVR_STATUS = (byte)63;
        public const byte TAG_PARM_MKEY_TV_INPUT = (byte)64;
        public const byte TAG_PARM_MKEY_RCVR_INPUT = (byte)65;
        public const byte TAG_PARM_MKEY_RCVR_SURR = (byte)66;
        public const byte TAG_PARM_MKEY_SCENE_END = (byte)67;
        public const byte TAG_PARM_MSU_SYSTEM_ON = (byte)69;
        public const byte TAG_PARM_MSU_SYSTEM_OFF = (byte)70;
        public const byte TAG_PARM_MSU_UTILITIES = (byte)71;
        public const byte TAG_PARM_RS232_MEM = (byte)72;
        public const byte TAG_PARM_MSU_ENVIRONMENT = (byte)74;
        public const byte TAG_PARM_MSU_CLIENT = (byte)75;
        public const byte TAG_PARM_GXR2_SOURCE_SETUP = (byte)76;
        public const byte TAG_PARM_MSU_TVREC_SETUP = (byte)77;
        public const byte TAG_PARM_TV_INPUT_MANAGER = (byte) 68;
        public const byte TAG_PARM_MSU_FLOW_CONTROL = (byte) 78;
        public const byte TAG_PARM_INPUT_SELECT = (byte) 79;
        public const byte TAG_PARM_HOT_MASTERKEYS = (byte) 80;
        public const byte TAG_PARM_POWER_SELECTIVE = (byte) 81;
        public const byte TAG_PARM_VOL_LINKING = (byte) 82;

        public const byte TAG_PARM_VS_INFO = (byte) 83;
        public const byte TAG_PARM_SRC_SCRN_CFG_TS = (byte) 84;
        public const byte TAG_PARM_UI_KEY_CFG_TS = (byte) 85;
        public const byte TAG_PARM_IREMOTETS_SCRN_CFG = (byte) 86;
        public const byte TAG_PARM_IREMOTETS_KEY_CFG = (byte) 87;
        public const byte TAG_PARM_IREMOTETS_FAV_KEY_CFG = (byte) 88;
        public const byte TAG_PARM_IREMOTETS_ICONS_MEM = (byte) 89;
        public const byte TAG_PARM_IREMOTETS_SPLASH_SCRN_MEM = (byte) 90;

        public const byte TAG_PARM_LOS_SETUP = (byte) 91;

		/// <summary>
		/// 255 is the largest byte value and lies above the highest TAG_PARM_ value (91), so it
		/// never collides with a parameter tag.
		/// </summary>
		public const byte TAG_EOP			    = (byte)255;
        #endregion

    }
}
