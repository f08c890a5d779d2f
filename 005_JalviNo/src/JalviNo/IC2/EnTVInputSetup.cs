/*
 * TV input start behaviour: DEFAULT_TO_INPUT_1 is 0, LAST_SELECTED is 1, and there is no MAX
 * member.
 */
namespace JalviNo.IC2
{
	public enum EnTVInputSetup
	{
		NONE = -1,
		DEFAULT_TO_INPUT_1,
		LAST_SELECTED,
	}
}
