/*
 * Port types as integers: ALL is -1, NONE is 0, then IR 1 through CiNet 3, so MAX_PORT_TYPE is 4.
 */
namespace JalviNo.IC2
{
	public enum EnPortType
	{
		ALL = -1,
		NONE = 0,
		IR,
		RS232,
		CiNet,
		MAX_PORT_TYPE
	}
}
