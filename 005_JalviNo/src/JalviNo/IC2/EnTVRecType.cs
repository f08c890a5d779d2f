/*
 * Device slots: NONE is 0, TV1 is 1, TV2 is 2, RECEIVER is 3, and MAX_TV_REC_TYPE is 4.
 */
namespace JalviNo.IC2
{
	public enum EnTVRecType
	{
		NONE = 0,
		TV1,
		TV2,
		RECEIVER,
		MAX_TV_REC_TYPE
	}
}
