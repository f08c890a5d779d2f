namespace JalviNo.PROTOCOL
{
	/// <summary>
	/// Sizes shared by the CiNet frames sent over a serial line (iC2 Remote).
	/// </summary>
	public class CICommon
	{
		/// <summary>
		/// Frame header length: the 8-byte CiNet header (LorvoTia.Common.CiNet.StCiNetPacketHeader),
		/// counted in wPacketLen.
		/// </summary>
		public const int FDXHDR_LEN = LorvoTia.Common.CiNet.MAX_UDP_HEADER_SIZE;
	}
}
