/*
 * Wraps the serial-port base class with an API that opens ports by number and forwards each line
 * and data event from the base class to callbacks held in a WithEvents value. The constructor
 * builds one SerialConfig for port 1, and every Open and ReOpen overload shares it. Each overload
 * edits the config's port name, baud rate or flow control and then hands it to Create, so a later
 * call reuses whatever earlier calls left in it. Close and Dispose release the port through
 * Destroy, and ReOpen closes before it creates again.
 */
using System;

namespace DravaNor.Communication.Serial
{
    public class CommApi : SerialComm
    {
        /// <summary>
        /// Port number the config currently names. It starts at 1 to match the config built in the
        /// constructors, so opening port 1 leaves the port name as the config set it.
        /// </summary>
        private Int32 m_Index;

        /// <summary>
        /// Callbacks that the On... overrides forward to; each callback is checked for null before
        /// it is called.
        /// </summary>
        private WithEvents n_Event;

        private SerialConfig m_Config;

        public CommApi( WithEvents ev )
        {
            this.m_Index = 1;
            this.n_Event = ev;
			this.m_Config = new SerialConfig( this.m_Index );
        }

        public CommApi()
        {
            this.m_Index = 1;

            // Sets every callback on n_Event to null, so each On... override finds nothing to
            // raise until a handler is assigned.
            n_Event.Break     = null;
            n_Event.TxDone    = null;
            n_Event.Error     = null;
            n_Event.RxChar    = null;
            n_Event.CtsSig    = null;
            n_Event.DsrSig    = null;
            n_Event.RlsdSig   = null;
            n_Event.RingSig   = null;

			m_Config = new SerialConfig( this.m_Index );
        }

        public void Dispose()
        {
            // Releases the port through the base class before the config reference is dropped.
            Destroy();

            m_Config=null;

            GC.Collect();
        }

        /// <summary>
        /// Fire the 'Error' event
        /// </summary>
        /// <param name="fault"> code of error</param>
        protected override void OnError( string fault )
        {
            if (n_Event.Error != null) 
            {
                n_Event.Error(fault);
            }
        }

        protected override void OnBreak()
        {
            if( n_Event.Break != null )
            {
                n_Event.Break();
            }
        }

        protected override void OnTxDone()
        {
            if( n_Event.TxDone != null )
            {
                n_Event.TxDone();
            }
        }

        /// <summary>
        /// Passes the same array the base class supplied straight to the RxChar callback.
        /// </summary>
        protected override void OnRxChar( Byte[] b )
        {
            if( n_Event.RxChar != null )
            {
                n_Event.RxChar( b );
            }
        }

        /// <summary>
        /// The four modem-line handlers here each pass the new line state straight to their own
        /// callback.
        /// </summary>
        protected override void OnCTS( bool state )
        {
            if( n_Event.CtsSig != null )
            {
                n_Event.CtsSig( state );
            }
        }

        protected override void OnDSR( bool state )
        {
            if( n_Event.DsrSig != null )
            {
                n_Event.DsrSig( state );
            }
        }

        protected override void OnRLSD( bool state )
        {
            if( n_Event.RlsdSig != null )
            {
                n_Event.RlsdSig( state );
            }
        }

        protected override void OnRING( bool state )
        {
            if( n_Event.RingSig != null )
            {
                n_Event.RingSig( state );
            }
        }

        public bool Open( int index )
        {
            // PortName is rebuilt only when the number changes. Numbers above 9 get the \\.\
            // device-namespace prefix Windows needs for COM10 and up, so Open(12) names \\.\COM12
            // while Open(3) names COM3.
            if( index != this.m_Index )
            {
                this.m_Index = index;
                if( index > 9 )
                {
                    this.m_Config.PortName = @"\\.\COM" + Convert.ToString( this.m_Index );
                }
                else
                {
                    this.m_Config.PortName = "COM" + Convert.ToString( this.m_Index );
                }
            }
            
            // Create receives the shared config, so a baud or flow setting made by an earlier call
            // still applies.
            return Create( this.m_Config );
        }

        public bool Open( int index, int baud )
        {
            if( index != this.m_Index )
            {
                this.m_Index = index;
                if (index > 9)
                {
                    this.m_Config.PortName = @"\\.\COM" + Convert.ToString(this.m_Index);
                }
                else
                {
                    this.m_Config.PortName = "COM" + Convert.ToString(this.m_Index);
                }
            }

            // The int is cast straight into EnBaud, so the rate is stored as the raw number passed
            // in; for example, 9600 becomes (EnBaud)9600. An equal value leaves the config as it
            // is.
            if((int)this.m_Config.BaudRate != baud )
            {
                // - Set fixed baud rate -
                this.m_Config.BaudRate = (EnBaud)baud;
            }

            return Create( this.m_Config );
        }

        public bool Open( string com, int baud )
        {
            // Drops the first three characters, the length of "COM", without checking them and
            // parses the rest, so "COM7" gives 7 and "COM12" gives 12. A rest that is not a number
            // makes Convert.ToInt32 throw FormatException, and a string shorter than three
            // characters makes Substring throw.
            string sKey = "COM";
            Int32 iLenKey = sKey.Length;
            string sCom = com.Substring( iLenKey );
            int iIndex = Convert.ToInt32( sCom );

            if( iIndex != this.m_Index )
            {
                this.m_Index = iIndex;
                if( iIndex > 9 )
                {
                    this.m_Config.PortName = @"\\.\COM" + Convert.ToString( this.m_Index );
                }
                else
                {
                    this.m_Config.PortName = "COM" + Convert.ToString( this.m_Index );
                }
            }

            if( (int)this.m_Config.BaudRate != baud )
            {
                // - Set fixed baud rate -
                this.m_Config.BaudRate = (EnBaud)baud;
            }

            return Create( this.m_Config );
        }

        /// <summary>
        /// Parses the name the same way as the overload above but keeps whatever baud rate the
        /// config already holds.
        /// </summary>
        public bool Open( string com )
        {
            string sKey = "COM";
            Int32 iLenKey = sKey.Length;
            string sCom = com.Substring( iLenKey );
            int iIndex = Convert.ToInt32( sCom );

            if( iIndex != this.m_Index )
            {
                this.m_Index = iIndex;
                if( iIndex > 9 )
                {
                    this.m_Config.PortName = @"\\.\COM" + Convert.ToString( this.m_Index );
                }
                else
                {
                    this.m_Config.PortName = "COM" + Convert.ToString( this.m_Index );
                }
            }
            
            return Create( this.m_Config );
        }

        /// <summary>
        /// Closes first so that a fresh Create applies the new baud rate; the rest of the config,
        /// including the port name, is reused.
        /// </summary>
        public bool ReOpen( int baud )
        {
            // - Sets the interface baud rate -
            Close();

            if( (int)this.m_Config.BaudRate != baud )
            {
                // - Set fixed baud rate -
                this.m_Config.BaudRate = (EnBaud)baud;
            }

            return Create( this.m_Config );
        }

        /// <summary>
        /// Uses the same close-then-create order as the baud overload and changes only the
        /// flow-control mode.
        /// </summary>
        public bool ReOpen( EnHandshake flowCtrl )
        {
            // - Need Com reOpen -
            Close();

            if( this.m_Config.FlowCtrl != flowCtrl )
            {
                // - Set fixed flow-handshaking -
                this.m_Config.FlowCtrl = flowCtrl;
            }

            return Create( this.m_Config );
        }

        /// <summary>
        /// Creates the port again with the config left as it is.
        /// </summary>
        public bool ReOpen()
        {
            Close();

            return Create( this.m_Config );
        }

        public void Close() 
        {
            Destroy(); 
        }

        /// <summary>
        /// Returns this same instance, not a new port.
        /// </summary>
        public CommApi Port
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Returns the shared config object itself, so changes made through it are picked up by the
        /// next Open or ReOpen.
        /// </summary>
        public SerialConfig Config
        {
            get
            {
                return this.m_Config;
            }
        }

        /// <summary>
        /// Identifies when the DTR function is restricted. (The DTR function is not allowed by the host.)
        /// </summary>
        public bool AllowManageDTR
        {
            // Reports the base class's AvailableDTR flag unchanged.
            get
            {
                return AvailableDTR;			
            }
        }

        /// <summary>
        /// Sets the DTR function of your serial device.
        /// </summary>
        public void SetDTR()
        {
            // Passes false to SetupDTR; ResetDTR passes true.
            SetupDTR(false);
        }

        /// <summary>
        /// Resets the DTR function of your serial device.
        /// </summary>
        public void ResetDTR()
        {
            SetupDTR(true);
        }

        /// <summary>
        /// Identifies when the RTS function is constrained.
        /// (The RTS function is not allowed by the host.)
        /// </summary>
        public bool AllowManageRTS
        {
            get
            {  
                // Reports the base class's AvilableRTS flag unchanged.
                return AvilableRTS;
            }
        }

        /// <summary>
        /// Sets the RTS function of your serial device.
        /// </summary>
        public void SetRTS()
        {
            // Passes false to SetupRTS; ResetRTS passes true.
            SetupRTS(false);            
        }

        /// <summary>
        /// Resets the RTS function of your serial device.
        /// </summary>
        public void ResetRTS()
        {
            SetupRTS(true);            
        }
    }
}
