namespace IC2FirmwareUpdate
{
	/// <summary>
	/// One part of a Packet.
	/// </summary>
	internal class SubPacket
	{
		public void Dispose()
		{
		}
	} // Class
}
