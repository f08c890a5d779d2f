/*
 * Drives the Win32 EscapeCommFunction call on one port handle and records, in a single byte, the
 * last state it set for each of four line groups: XON/XOFF, RTS, DTR and break. Each group owns
 * two bits of escState. The pair holds 0 before any change, 1 after the group's set code, 2 after
 * its clear code, and 3 when the group is marked unavailable, which makes ExtFunc refuse it
 * without touching the port. The boolean properties read those bits, and their setters either edit
 * the bits directly or go through ExtFunc.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DravaNor.Communication.Serial
{
	internal class Win32Escape
	{
        /// <summary>
        ///  Rem: Extended functions
        /// </summary>
		internal const uint SETXOFF    = 1;   // Simulate XOFF received 
		internal const uint SETXON     = 2;   // Simulate XON received 
		internal const uint SETRTS     = 3;   // Set RTS high 
		internal const uint CLRRTS     = 4;   // Set RTS low 
		internal const uint SETDTR     = 5;   // Set DTR high 
		internal const uint CLRDTR     = 6;   // Set DTR low 
		internal const uint RESETDEV   = 7;   // Reset device if possible 
		internal const uint SETBREAK   = 8;   // Set the device break line. 
		internal const uint CLRBREAK   = 9;   // Clear the device break line. 

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool EscapeCommFunction(IntPtr hFile, uint dwFunc );
  
		/// <summary>
		/// Bit pairs: bits 0–1 are XON/XOFF, 2–3 RTS, 4–5 DTR and 6–7 break.
		/// </summary>
		private byte	 escState = 0;
		private IntPtr	 handle;
		private string	 fault;

		internal Win32Escape( IntPtr handle )
		{
			this.handle = handle;
			escState    = 0;
		}

		internal bool ExtFunc( uint code )
		{	
			// A group whose two bits are both set (3, 12, 48 or 192) counts as unavailable, so the
			// request returns false before any system call.
			if (((code == SETXOFF) || (code == SETXON)) && ((escState & 3) == 3))
				return false;
			if (((code == SETRTS) || (code == CLRRTS)) && ((escState & 12) == 12))
				return false;
			if (((code == SETDTR) || (code == CLRDTR)) && ((escState & 48) == 48))
				return false;
			if (((code == SETBREAK) || (code == CLRBREAK)) && ((escState & 192) == 192))
				return false;

			// On failure the bits stay as they were and the Win32 error code is kept in fault.
			// SetLastError on the import makes GetLastWin32Error return this call's code.
			if (!EscapeCommFunction(handle, code))
			{
				fault = "EscapeCommFunction() Failed. System Returned Error Code: " + Marshal.GetLastWin32Error().ToString();
				return false;
			}

			// Each case clears its own pair with the inverted mask (252, 243, 207 or 63) and
			// writes 1 or 2 into it. Starting from 0, SETRTS gives (0 & 243) | 4 = 4, and a later
			// CLRRTS gives (4 & 243) | 8 = 8. RESETDEV still reaches the system call but lands in
			// default and returns false.
			switch (code)
			{
				case SETXOFF:  escState = (byte)((escState & (byte)252) | (byte)1); break;
				case SETXON:   escState = (byte)((escState & (byte)252) | (byte)2); break;
				case SETRTS:   escState = (byte)((escState & (byte)243) | (byte)4); break;
				case CLRRTS:   escState = (byte)((escState & (byte)243) | (byte)8); break;
				case SETDTR:   escState = (byte)((escState & (byte)207) | (byte)16); break;
				case CLRDTR:   escState = (byte)((escState & (byte)207) | (byte)32); break;
				case SETBREAK: escState = (byte)((escState & (byte)63)  | (byte)64); break;
				case CLRBREAK: escState = (byte)((escState & (byte)63)  | (byte)128); break;
				default:       return false;
			}
			return true;
		}

        public byte EscState
        {
            get { return escState; }
            set { escState = value;}
        }

        public bool XOFFavailable
        {
            get { return ((escState & 3) != 3); }
            // True clears the pair back to 0, so XOFF reads false until a new code succeeds. False
            // sets both bits, which blocks SETXOFF and SETXON in ExtFunc.
            set 
            {
                if(value == true)
                { 
                    escState = (byte)(escState & (byte)252); 
                    return; 
                }            
                escState = (byte)(escState | (byte)3); 
            }
        }

        public bool XOFF
        {
            get { return ((escState & 3) == 1); }
            // ExtFunc's result is discarded, so a refused or failed change shows only through the
            // getter and Fault.
            set { ExtFunc(value ? SETXOFF : SETXON); }
        }

        public bool RTSavailable
        {
            get { return ((escState & 12) != 12); }
            set 
            {
                if(value == true)
                { 
                    escState = (byte)(escState & (byte)243); 
                    return; 
                }
                escState = (byte)(escState | (byte)12); 
            }
        }

        public bool RTS
        {
            // True only when the last successful RTS code was SETRTS (pair value 4); the values 0,
            // 8 and 12 all read false.
            get { return ((escState & 12) == 4); }
            set { ExtFunc(value ? SETRTS : CLRRTS); }
        }

        public bool DTRavailable
        {
            get { return ((escState & 48) != 48); }
            set 
            {
                if(value == true)
                { 
                    escState = (byte)(escState & (byte)207); 
                    return; 
                }
                escState = (byte)(escState | (byte)48); 
            }
        }

        public bool DTR
        {
            get { return ((escState & 48) == 16); }
            set { ExtFunc(value ? SETDTR : CLRDTR); }
        }

        public bool BreakAvailable
        {
            get { return ((escState & 192) != 192); }
            set 
            {
                if(value == true)
                { 
                    escState = (byte)(escState & (byte)63); 
                    return; 
                }
                escState = (byte)(escState | (byte)192); 
            }
        }

        public bool Break
        {
            get { return ((escState & 192) == 64); }
            set { ExtFunc(value ? SETBREAK : CLRBREAK); }
        }

        internal string Fault
        {
            get { return fault; }
        }
  
	}
}
