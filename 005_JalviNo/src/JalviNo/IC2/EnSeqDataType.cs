/*
 * Sequence step kinds: NONE is 0, IR through LED run 1 to 7, so MAX_SEQUENCE_TYPE is 8.
 */
namespace JalviNo.IC2
{
	public enum EnSeqDataType
	{
		NONE = 0,
		IR,
		RS232,
		CINET,
		l2V,
		RELAY,
		DELAY,
		LED,
		MAX_SEQUENCE_TYPE
	}
}
