using System;

namespace DravaNor.Communication.Serial
{
	/// <summary>
	/// Settings read by SerialComm.Create. Defaults are 9600 baud, 8 data bits, no parity, one
	/// stop bit and no flow control.
	/// </summary>
	public class SerialConfig
	{
		public string		PortName;
		public EnBaud		BaudRate	= EnBaud.Baud_9600;
		public EnHandshake	FlowCtrl	= EnHandshake.None;
		public EnByteSize	DataBits	= EnByteSize.Eight;
		public EnParity		Parity		= EnParity.None;
		public EnStopBits	StopBits	= EnStopBits.One;

		public SerialConfig( int index )
		{
			PortName = "COM" + Convert.ToString( index );
		}
	}
}
