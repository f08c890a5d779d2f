namespace IRCapture
{
	public partial class IRCaptureForm
	{
        /// <summary>
        /// Page ids as SelectNewComponentPage names them: the two "new" editors double as the
        /// device type the page is opened for.
        /// </summary>
        public enum EnSelectScreenIndex
        {
            SELECT_NEW_COMPONENT    = WM_SELECT_DEVICE_TYPE,
            NEW_COMPONENT_NIR       = WM_SELECT_NEW_IR,
            NEW_COMPONENT_RS232     = WM_SELECT_NEW_RS232,
            LEARN_BUTTONS           = WM_SELECT_KEYCODES_BY_GROUP
        }

        /// <summary>
        /// The page being left.
        /// </summary>
        public enum EnLSO
        {
            NEW_C                   = WM_SELECT_NEW_COMPONENT
        }

        public enum Screens
        {
            IR_LIBRARIES            = WM_SELECT_DEVICE_TYPE,
            RS232_FORM              = WM_SELECT_NEW_RS232
        }
	}
}
