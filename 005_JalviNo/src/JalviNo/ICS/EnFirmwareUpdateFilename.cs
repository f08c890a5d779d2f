namespace JalviNo.ICS
{
	/// <summary>
	/// Chassis processor IDs, as sent in a chassis version report.
	/// </summary>
	public enum EnFirmwareUpdateFilename : byte
	{
		FILENAME_CHASSIS_NETWORK = 0,
		FILENAME_CHASSIS_CONTROL = 1,
		FILENAME_CHASSIS_BRIDGE = 2,
		FILENAME_CHASSIS_ZONE = 3,
		FILENAME_CHASSIS_CP2NPCPLD = 4,
		FILENAME_CHASSIS_BRIDGECPLD = 5
	}
}
