/*
 * Shared types for serial port drivers: delegate types for event callbacks, a WithEvents struct
 * that groups one callback per port event, and byte- or int-backed enums for line settings and
 * extended control codes.
 */
#region usings
#endregion

namespace DravaNor.Communication.Serial
{
	#region delegates
	//-------------------------------------------//
	//  delegates
	//-------------------------------------------//
	public delegate void VoidFunc();
	public delegate void StrnFunc(string s);
	public delegate void BoolFunc(bool b);
	public delegate void ByteFunc(byte[] b);
	#endregion

	#region structs
	//-------------------------------------------//
	//  structs
	//-------------------------------------------//
	public struct WithEvents 
	{
		/// <summary>
		/// Each field is a callback slot; a slot left unassigned stays null.
		/// </summary>
		public VoidFunc Break;
		public VoidFunc TxDone;
		public StrnFunc Error;
		/// <summary>
		/// Received data is handed over as a byte array.
		/// </summary>
		public ByteFunc RxChar;
		public BoolFunc CtsSig;
		public BoolFunc DsrSig;
		public BoolFunc RlsdSig;
		public BoolFunc RingSig;
	}
	#endregion

	#region enums
	//-------------------------------------------//
	//  enums
	//-------------------------------------------//
	public enum EnPinState : byte	{
		/// <summary>
		/// The four pin states are encoded 0 to 3 in a byte.
		/// </summary>
		Disable  = 0, 
		Enable   = 1, 
		Handshake= 2,
		Toggle   = 3		//only for DTR
	}
	
	public enum EnHandshake: byte	{
		None     = 0,
		CtsRts   = 1, 
		DsrDtr   = 2, 
		XonXoff  = 3,
		ForceDtrAndRts = 4	// no flow control, DTR and RTS raised (LPC ISP entry)
	}

	public enum EnParity : byte	{
		None     = 0,
		Odd      = 1,
		Even     = 2,
		Mark     = 3,	//for m-proc
		Space    = 4
	}

	public enum EnByteSize : byte {
		/// <summary>
		/// Values equal the number of data bits, so a cast yields 5 to 8 directly.
		/// </summary>
		Five     = 5,
		Six      = 6,
		Seven    = 7,
		Eight    = 8
	}

	public enum EnStopBits : byte	{
		/// <summary>
		/// These values are codes, not bit counts: One is 0, OneFive is 1 and Two is 2.
		/// </summary>
		One		 = 0,
		OneFive	 = 1,
		Two		 = 2
	}

	public enum EnBaud : int {
		/// <summary>
		/// Each value equals its rate, so casting to int yields the numeric baud.
		/// </summary>
		Baud_110     = 110,
		Baud_300     = 300,
		Baud_600     = 600,
		Baud_1200    = 1200,
		Baud_2400    = 2400,
		Baud_4800    = 4800,
		Baud_9600    = 9600,
		Baud_14400   = 14400,
		Baud_19200   = 19200,
		Baud_38400   = 38400, 
		Baud_56000   = 56000,
		Baud_57600   = 57600,
		Baud_115200  = 115200,
		Baud_128000  = 128000,
		Baud_256000  = 256000,
	}

	public enum EnExtCodes : uint {
		/// <summary>
		/// Numbered upward from 1 in declaration order, so ClrBreak is 9.
		/// </summary>
		SetXOFF  = 1,    //Стоп передачи
		SetXON,          //Старт передачи
		SetRTS,          //RTS=On
		ClrRTS,          //RTS=Off
		SetDTR,          //DTR=On
		ClrDTR,          //DTR=Off
		ResetDEV,        //Reset device if possible
		SetBreak,        //Posix - поставить упр. бит Break
		ClrBreak         //Posix - убрать упр. бит Break
	};
	#endregion
}//DravaNor.Communication.Serial
