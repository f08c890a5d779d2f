/*
 * Sequence kinds: SINGLE is 0, MULTIPLE is 1, and MAX_SEQUENCE_TYPE is 2, the count.
 */
namespace JalviNo.IC2
{
	public enum EnSequenceType
	{
		NONE = -1,
		SEQUENCE_SINGLE,
		SEQUENCE_MULTIPLE,
		MAX_SEQUENCE_TYPE
    }
}
