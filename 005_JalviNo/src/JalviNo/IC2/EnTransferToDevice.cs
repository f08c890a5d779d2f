/*
 * Transfer targets: NO_ONE is -1, then OBI 0, HT_MSU 1 and I_REMOTE_TS 2.
 */
namespace JalviNo.IC2
{
	public enum EnTransferToDevice
	{
		NO_ONE = -1,
		OBI,
		HT_MSU,
        I_REMOTE_TS
	}
}
