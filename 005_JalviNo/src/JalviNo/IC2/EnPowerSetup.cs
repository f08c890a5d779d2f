/*
 * Power setup modes start at 0, so MAX_POWER_SETUP (3) equals the count of real modes.
 */
namespace JalviNo.IC2
{
	public enum EnPowerSetup
	{
		NONE	= -1,
		LATCHING,
		TOGGLE,
		SEPARATE_ON_OFF,
		MAX_POWER_SETUP
    }
}
