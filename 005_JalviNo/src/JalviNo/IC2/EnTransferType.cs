/*
 * Transfer direction: TRANSFER_TO is 0, TRANSFER_FROM is 1, and TRANSFER_NONE is -1.
 */
namespace JalviNo.IC2
{
	public enum EnTransferType
	{
		TRANSFER_NONE = -1,
		TRANSFER_TO,
		TRANSFER_FROM
	}
}
