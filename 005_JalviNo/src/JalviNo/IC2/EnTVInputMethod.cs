/*
 * TV input methods at 0 and 1, with NONE at -1 and the MAX member at 2.
 */
namespace JalviNo.IC2
{
	public enum EnTVInputMethod
	{
		NONE = -1,
		DIRECT_OR_SEQUENCE,
		TV_INPUT_MANAGER,
		MAX_TV_INPUT_SELECTION
	}
}
