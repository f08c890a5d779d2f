/*
 * Holds the application's palette as public static fields that any code can read or overwrite,
 * plus two methods that switch themes by rewriting every field. The field initialisers match
 * SetICSColorTheme, so reads before any theme call give the same values as calling it.
 * SetZalvazoColorTheme keeps the first seven colors and both grid enabled and disabled colors
 * unchanged, and alters only the header, device grid, button and scheme values. Because the fields
 * are shared statics, a switch affects every read that comes after it.
 */
using System.Drawing;
using PriroBex;

namespace LorvoTia.Common
{
    public class CommonColor
    {
        public static Color USER_CONTROL_BACK_COLOR = Color.FromArgb(245, 249, 250);
        public static Color PANEL_BACKGROUND = Color.FromArgb(212, 238, 245);
        /// <summary>
        /// In this theme it has the same RGB values as SCREEN_TITLE_DARK_BLUE and
        /// GRID_HEADER_TITLE; of the three, only GRID_HEADER_TITLE takes a different value in
        /// SetZalvazoColorTheme.
        /// </summary>
        public static Color USER_CONTROL_DARK_BLUE = Color.FromArgb(7, 41, 122);         //ICS dark blue    (07, 41, 122);
        public static Color USER_CONTROL_GOLD = Color.FromArgb(249, 195, 77);            //Control GOLD     (249, 195, 77);
        public static Color USER_CONTROL_LIGHT_GOLD = Color.FromArgb(243, 237, 205);     //ICS light gold   (243, 237, 205);
        /// <summary>
        /// This differs from USER_CONTROL_DARK_BLUE by only two steps in green and blue (41 to 43,
        /// 122 to 124).
        /// </summary>
        public static Color USER_CONTROL_QUESTION_BLUE = Color.FromArgb(7, 43, 124);     //ICS bright blue  (07, 43, 124);
        public static Color SCREEN_TITLE_DARK_BLUE = Color.FromArgb(7, 41, 122);

        public static Color DEVICE_FUNCTION_GRID_COLUMN_BACK_COLOR = Color.LemonChiffon;
        public static Color PANEL_HEADER_TITLE = Color.Orange;
        public static Color GRID_HEADER_TITLE = Color.FromArgb(7, 41, 122);

        public static Color DEVICE_LIB_GRID_BUTTON_BACK_COLOR = Color.LemonChiffon;
        public static Color PANEL_HEADER_TITLE_TEXT_COLOR = Color.Black;

        public static Color GridEnabledColor = Color.LemonChiffon;
        public static Color GridDissabledColor = Color.LightGray;

        /// <summary>
        /// This is the only field that is not a Color. The two theme methods set it to
        /// EnSchemes.Yellow or EnSchemes.Blue.
        /// </summary>
        public static EnSchemes SYSTEM_TEST_BUTTON_SCHEME = EnSchemes.Yellow;

        /// <summary>
        /// Resets every field to the same values as the field initialisers. A field added to the
        /// class needs a matching line here and in SetZalvazoColorTheme, or it will carry over
        /// from the last theme.
        /// </summary>
        public static void SetICSColorTheme() 
        {
            USER_CONTROL_BACK_COLOR           = Color.FromArgb(245, 249, 250);
            PANEL_BACKGROUND                  = Color.FromArgb(212, 238, 245);
            USER_CONTROL_DARK_BLUE            = Color.FromArgb(7, 41, 122);
            USER_CONTROL_GOLD                 = Color.FromArgb(249, 195, 77);
            USER_CONTROL_LIGHT_GOLD           = Color.FromArgb(243, 237, 205);
            USER_CONTROL_QUESTION_BLUE        = Color.FromArgb(7, 43, 124);
            SCREEN_TITLE_DARK_BLUE            = Color.FromArgb(7, 41, 122);

            DEVICE_FUNCTION_GRID_COLUMN_BACK_COLOR = Color.LemonChiffon;
            PANEL_HEADER_TITLE                = Color.Orange;
            GRID_HEADER_TITLE                 = Color.FromArgb(7, 41, 122);

            DEVICE_LIB_GRID_BUTTON_BACK_COLOR = Color.LemonChiffon;
            PANEL_HEADER_TITLE_TEXT_COLOR     = Color.Black;

            GridEnabledColor                  = Color.LemonChiffon;
            GridDissabledColor                = Color.LightGray;

            SYSTEM_TEST_BUTTON_SCHEME         = EnSchemes.Yellow;
        }

        /// <summary>
        /// Like SetICSColorTheme, this assigns every field, so the last theme method called fully
        /// determines the palette, whatever the calling order.
        /// </summary>
        public static void SetZalvazoColorTheme()
        {
            // using the ICS colors for now
            USER_CONTROL_BACK_COLOR = Color.FromArgb(245, 249, 250);
            PANEL_BACKGROUND = Color.FromArgb(212, 238, 245);
            USER_CONTROL_DARK_BLUE = Color.FromArgb(7, 41, 122);
            USER_CONTROL_GOLD = Color.FromArgb(249, 195, 77);
            USER_CONTROL_LIGHT_GOLD = Color.FromArgb(243, 237, 205);
            USER_CONTROL_QUESTION_BLUE = Color.FromArgb(7, 43, 124);
            SCREEN_TITLE_DARK_BLUE = Color.FromArgb(7, 41, 122); 

            // Normal Color   
            DEVICE_FUNCTION_GRID_COLUMN_BACK_COLOR = Color.FromArgb(219, 237, 241);
            // Both header colors become blues here, replacing Orange and the dark blue of the
            // other theme.
            PANEL_HEADER_TITLE = Color.FromArgb(0, 69, 148);
            GRID_HEADER_TITLE = Color.FromArgb(104, 175, 226);

            // Light blue buttons, white header text
            DEVICE_LIB_GRID_BUTTON_BACK_COLOR = Color.FromArgb(104, 175, 226);
            // White replaces Black from the other theme, and is set together with the blue header
            // and button colors above.
            PANEL_HEADER_TITLE_TEXT_COLOR = Color.White;

            // Color grid enabled - same as Ics
            GridEnabledColor = Color.LemonChiffon;
            GridDissabledColor = Color.LightGray;

            // Blue button
            SYSTEM_TEST_BUTTON_SCHEME = EnSchemes.Blue;
        }
        
    }
}
