/*
 * Preamp states from STILL_MUTE 0 to UNMUTE 1, with MAX_PREAMP_STATE 2 as the count.
 */
namespace JalviNo.IC2
{
	public enum EnPreampState
	{
		NONE = -1,
		STILL_MUTE,
		UNMUTE,
		MAX_PREAMP_STATE,
    }
}
