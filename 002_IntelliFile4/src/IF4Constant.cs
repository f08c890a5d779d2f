/*
 * Collects the shared integer, byte and string values the application refers to by name. These
 * include project type codes, drag item kinds, yes/no flags, indices of the wizard pages in a
 * user-control array, and form and page sizes. It also holds byte tags numbered 55 to 74, display
 * labels and title texts, and a list of device type names together with its count. The class holds
 * no instance state, and every member is reached through the class name.
 */
namespace IntelliFile4
{
    /// <summary>
    /// IF4Constant class defines integer constant values for each of steps in Macro and ICS methods.
    /// </summary>
    public class IF4Constant
    {
        #region Constants
        
        // Project Type
        public const int QUICK_CONFIG = 0;
        /// <summary>
        /// The two project types are 0 and 1, so a boolean-like test against QUICK_CONFIG separates
        /// them; any third type would need its own value.
        /// </summary>
        public const int ICS_CONFIG = 1;

        /// <summary>
        /// Drag item kinds are numbered 0 through 4 with no gaps, so they can serve directly as
        /// indices into a five-element table.
        /// </summary>
        public const int DRAG_KEY_CODE = 0;
        public const int DRAG_DELAY = 1;
        public const int DRAG_REALY = 2;
        public const int DRAG_12V_OUT = 3;
        public const int DRAG_DEV_PORT = 4;

        /// <summary>
        /// Stored as int rather than bool, so they can be written into integer fields alongside
        /// other numeric settings.
        /// </summary>
        public const int NO = 0;
        public const int YES = 1;

        // User Control Array Element index
        public const int PRODUCT_SELECTION = 0;
        /// <summary>
        /// Page indices run 0 through 15 with no gaps, so an array indexed by them needs 16 slots.
        /// Inserting a page between two others means renumbering every later entry and resizing
        /// that array.
        /// </summary>
        public const int CLIENT_INFO = 1;
        public const int INITIAL_SETUP = 2;
        public const int ASSIGN_MSU_SOURCES = 3;
        public const int ASSIGN_SHARED_SOURCES = 4;
        public const int ASSIGN_LINE_OF_SIGHT = 5;
        public const int LABEL_MASTER_KEYS = 6;
        public const int EDIT_FUNCTION_KEY_MAP_BBR = 7;
        public const int SCREEN_SLECTION_TS = 8;
        public const int EDIT_FUNCTION_KEY_MAP_TS = 9;
        public const int MK_FAVORITES_BBR = 10;
        public const int MK_FAVORITES_TS = 11;
        public const int MK_SCENE_SETTING = 12;
        public const int SYSTEM_ON_OFF_SEQUENCE= 13;
        public const int IC2_UTILITIES = 14;
        public const int TRANSFER = 15;

        /// <summary>
        /// The page area fits exactly between the bars. The main form height 750 minus the menu bar
        /// 30 minus the button bar 95 gives 625, which is USER_CONTROL_HEIGHT. Changing any one of
        /// these four values without adjusting the others breaks that fit.
        /// </summary>
        public const int MENU_BAR_HEIGHT = 30;
        public const int BUTTON_BAR_HEIGHT = 95;
        
        /// <summary>
        /// The form and each user control share the width 1018, so a page fills the form
        /// horizontally.
        /// </summary>
        public const int MAIN_FORM_WIDTH = 1018;
        public const int MAIN_FORM_HEIGHT = 750;
        
        public const int USER_CONTROL_WIDTH = 1018;
        public const int USER_CONTROL_HEIGHT = 625;

        /// <summary>
        /// The tags are 20 consecutive byte values from 55 to 74. Each must stay distinct so that
        /// one tag identifies exactly one parameter section.
        /// </summary>
        public const byte TAG_PARM_MSU_CONFIG       = 55;
        public const byte TAG_PARM_MSU_IR_CODES     = 56;
        public const byte TAG_PARM_MSU_RS232_CODES  = 57;
        public const byte TAG_PARM_MSU_INIT_SETUP   = 58;
        public const byte TAG_PARM_MSU_POWER        = 59;
        public const byte TAG_PARM_MSU_MKEY         = 60;
        public const byte TAG_PARM_BBR_FUNC_KEY     = 61;
        public const byte TAG_PARM_BBR_FAV_KEY      = 62;
        public const byte TAG_PARM_MKEY_INIT_SCENE  = 63;
        public const byte TAG_PARM_MKEY_TV_STATUS   = 64;
        public const byte TAG_PARM_MKEY_RCVR_STATUS = 65;
        public const byte TAG_PARM_MKEY_TV_INPUT    = 66;
        public const byte TAG_PARM_MKEY_RCVR_INPUT  = 67;
        public const byte TAG_PARM_MKEY_RCVR_SURR   = 68;
        public const byte TAG_PARM_MKEY_SCENE_END   = 69;
        public const byte TAG_PARM_MKEY_SCENE_TV_MAN= 70;
        public const byte TAG_PARM_MSU_SYSTEM_ON    = 71;
        public const byte TAG_PARM_MSU_SYSTEM_OFF   = 72;
        public const byte TAG_PARM_MSU_SYSTEM_END   = 73;
        public const byte TAG_PARM_MSU_UTILITIES    = 74;

        #endregion

        #region Strings

        /// <summary>
        /// These are static fields rather than const, so they can be reassigned at run time and
        /// cannot be used as case labels in a switch statement.
        /// </summary>
        public static string FUNCTION_KEY_SEQUENCE      = "Command Sequence";
        public static string INITIAL_SEQUENCE           = "Initial Sequence";
        public static string ENDING_SEQUENCE            = "Ending Sequence";
        public static string TV1_INITIAL_SEQUENCE       = "TV1 Initial Sequence";
        public static string TV2_INITIAL_SEQUENCE       = "TV2 Initial Sequence";
        public static string TV_INPUT_SEQUENCE          = "TV Input Sequence";
        public static string TV1_INPUT_SEQUENCE         = "TV1 Input Sequence";
        public static string TV2_INPUT_SEQUENCE         = "TV2 Input Sequence";
        public static string TV_ENDING_SEQUENCE         = "TV Ending Sequence";
        public static string TV1_ENDING_SEQUENCE        = "TV1 Ending Sequence";
        public static string TV2_ENDING_SEQUENCE        = "TV2 Ending Sequence";
        public static string REC_INPUT_SEQUENCE         = "Rec Input Sequence";
        public static string REC_SURR_SEQUENCE          = "Rec Surr Sequence";
        public static string SEQUENCE                   = "Sequence";
        public static string INPUT                      = "Input";
        /// <summary>
        /// BBR_FK_SEQUENCE and TS_FK_SEQUENCE hold identical text, so a label compared against
        /// either one matches both.
        /// </summary>
        public static string BBR_FK_SEQUENCE            = "Function Key Commands";
        public static string TS_FK_SEQUENCE             = "Function Key Commands";
        public static string TV                         = "TV";
        public static string THETV                      = "the TV";
        public static string TV1                        = "TV1";
        public static string TV2                        = "TV2";
        /// <summary>
        /// REC holds the text "RCV", which differs from the field name.
        /// </summary>
        public static string REC                        = "RCV";
        public static string SWAP_TV                    = "Swap TV";
        public static string TV_ARRAY                   = "TV Array";
        public static string TV3                        = "TV3";
        public static string TV4                        = "TV4";
        public static string MAIN_TV                    = "Default TV";
        public static string TV5                        = "TV5";
        public static string TV6                        = "TV6";
        /// <summary>
        /// TV77 holds "TV7", while the separate field TV7 holds "TV/7". Code must pick the field by
        /// the text it needs, not by its name.
        /// </summary>
        public static string TV77                       = "TV7";
        public static string TV8                        = "TV8";

        /// <summary>
        /// These four short labels are kept apart from the longer TV names above and include slash
        /// forms such as "TV/7" and "RCV/8".
        /// </summary>
        public static string SEQ                        = "SEQ";
        public static string SRC                        = "SRC";
        public static string TV7                        = "TV/7";
        public static string RCV8                       = "RCV/8";

        public static string GLOBALIR                   = "Global IR";
        public static string TV_CODES                   = "TV Codes";
        public static string TV1_CODES                  = "TV1 Codes";
        public static string TV2_CODES                  = "TV2 Codes";
        public static string REC_CODES                  = "Receiver Codes";
        public static string DEVICE_LIBRARY             = "Device Library";
        public static string IR_DEVICE_LIBRARY          = "IR Library";
        public static string RS232_DEVICE_LIBRARY       = "RS232 LIbrary";
        public static string SHARED_MULTIZONE_SOURCES   = "Shared Sources Library";
        public static string IR_DEVICE_FUNCTIONS        = "IR Functions";
        public static string RS232_DEVICE_FUNCTIONS     = "RS232 Functions";
        public static string TV_FUNCTIONS               = "TV Functions";
        public static string ICS                        = "IntelliControl ICS";
        public static string ZALVAZO                      = "Zalvazo";

        /// <summary>
        /// Title texts break lines with "\n" alone. The congratulation texts below use "\r\n" and
        /// begin with a blank line.
        /// </summary>
        public static string SINGLE_TV_BTM_SETUP_TITLE_TEXT = "Choose IR or RS232 Control Method for the TV,\nand Assign the TV from the IR/RS232 Library";
        public static string SINGLE_TV_BTM_SETUP_TITLE_TEXT_TS_ONLY = "Assign the Brand, Type and Model of the Television \nfrom IR Library";

        public static string RECEIVER_BTM_SETUP_TITLE_TEXT = "Choose IR or RS232 Control Method for the Receiver\nand Assign the Receiver from the IR/RS232 Library";
        public static string RECEIVER_BTM_SETUP_TITLE_TEXT_TS_ONLY = "Assign the Brand, Type and Model of the Receiver";

        public static string ASSIGN_SOURCES_TITLE_TEXT     = "Assign All Sources and Devices by Choosing from the IR/RS232\nLibrary and Clicking Assign";
        public static string ASSIGN_SOURCES_TITLE_TEXT_TS_ONLY = "Assign the Brand, Type and Model of the Sources\nfrom IR Library and Clicking Assign";
 
        public static string BASIC_INQUIRY_TSONLY_TEXT 
            = "\r\nCongratulations!\r\n\r\nBasic programming of the Zalvazo \r\niRemote TS has been completed. \r\n\r\nDo you wish to...";
        public static string BASIC_INQUIRY_TEXT 
            = "\r\nCongratulations!\r\n\r\nBasic programming of the Zalvazo Home Theater\r\nAutomation & Control System has been completed.\r\n\r\nDo you wish to...";

        /// <summary>
        /// Holds 13 device type names. Some overlap, such as "Processor" and "Surround Processor",
        /// so an exact-match lookup treats them as separate entries.
        /// </summary>
        public static string[] TypeAutomationBypass = new string[] { "Lights", "Lighting", "Drapes", "Curtain", "Screen Control", "Scaler", "Video Processor",
            "Processor", "Shades", "Controller", "Surround", "Receiver", "Surround Processor" };

        /// <summary>
        /// Equals the 13 entries in TypeAutomationBypass but is kept by hand. Adding or removing a
        /// name from the array requires changing this value, or loops bounded by it will skip
        /// entries or run past the end.
        /// </summary>
        public const int MAX_AUTOMATION_BYPASS_TYPE = 13;
        #endregion
    }
}
