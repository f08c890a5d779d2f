using IRCapture;

namespace Zalvazo
{
	/// <summary>
	/// Page ids as SelectComponentPage names them: the device type is the id of its edit page.
	/// </summary>
	public enum DEVICE_TYPE
	{
		IR		= IRCaptureForm.WM_SELECT_EDIT_IR,
		RS232	= IRCaptureForm.WM_SELECT_EDIT_RS232
	}

	public enum INCLUDE_COMPONENT_PAGES
	{
		PAGE_INCLUDE_COMPONENTS	= IRCaptureForm.WM_SELECT_COMPONENT
	}

	public enum EDIT_COMPONENT_PAGES
	{
		PAGE_IR_MODIFY_LIBRARY	= IRCaptureForm.WM_SELECT_DEVICE_TYPE
	}
}
