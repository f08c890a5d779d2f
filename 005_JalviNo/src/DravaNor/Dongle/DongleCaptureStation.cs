/*
 * Finds and keeps an open link to an IR capture box on a serial port, or stands in for one when
 * built with a fixed box type. StartDongle probes COM1 to COM16 and picks the port last stored in
 * the registry, or COM6 when none is stored. It opens a HardwareComm on that port and asks its
 * protocol whether a box answers. On failure it can loop through a dialog that lets the user pick
 * another port, which is then saved. The properties and HasDongle read the HardwareComm held in
 * m_Dongle, so in detection mode StartDongle must succeed before they are used.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Microsoft.Win32;

using System.IO.Ports;


using DravaNor.Communication;
using DravaNor.Communication.Protocol;

using LorvoTia;
using LorvoTia.Common;

using LorvoTia.Dialog;




namespace DravaNor.Dongle
{

	public class DongleCaptureStation:System.IDisposable
	{
		/// <summary>
		/// Upper bound of the probe in GetAvailableSerialPorts, so only COM1 to COM16 are ever
		/// tried.
		/// </summary>
		private const int MAX_SERIAL_PORTS  = 16;

		#region IDisposable Members

        /// <summary>
        /// Dispose HardwareComm's resources (acitive object)
        /// </summary>
		public void Dispose()
		{
			// Nulling after disposal makes a second Dispose call do nothing.
			if (this.m_Dongle != null)
			{
				this.m_Dongle.Dispose();
				this.m_Dongle = null;
			}
		}

		#endregion
		/// <summary>
		/// Fields
		/// </summary>
		private DravaNor.Communication.HardwareComm m_Dongle;
		/// <summary>
		/// True only when built with a box type; then no port is opened and every presence check
		/// answers true.
		/// </summary>
		private bool m_bForzeDonglePresent;
		private IRCaptureProtocol.EnIRCaptureBoxType m_enBoxType;
		

		/// <summary>
		/// Constructor
		/// </summary>
		public DongleCaptureStation()
		{
			// Detection mode: presence is decided later by StartDongle talking to the hardware.
			m_Dongle = null;
			m_bForzeDonglePresent = false;
			m_enBoxType = IRCaptureProtocol.EnIRCaptureBoxType.IR_CAPTURE_STATION_NONE;
		}


		/// <summary>
		/// Forced mode: the given box type is reported as is, and StartDongle and HasDongle return
		/// true without touching any port.
		/// </summary>
		public DongleCaptureStation(IRCaptureProtocol.EnIRCaptureBoxType enBoxType)
		{
			m_Dongle = null;
			m_bForzeDonglePresent = true;
			m_enBoxType = enBoxType;
		}


		/// <summary>
		/// This method reads the last comm port used
		/// from the registry.
		/// </summary>
		/// <returns>The last comm port used.</returns>
		private string GetLastPortComm()
		{
			string strCommNumber;
			RegistryKey hkml = Registry.LocalMachine;
			try
			{
				// The key is opened writable though it is only read here; any failure, such as
				// lacking write rights under HKLM, lands in the catch and yields an empty string,
				// which StartDongle treats as COM6.
				RegistryKey hkSoftware = hkml.OpenSubKey("Software\\Zalvazo Audio\\IR\\SerialPort", true);
				if(hkSoftware == null)
				{
					strCommNumber = "";
				}
				else
				{
					// A missing Port value comes back null and is turned into the empty string
					// below; a non-string value makes the cast throw and also ends as empty.
					strCommNumber = (string)hkSoftware.GetValue("Port");
					hkSoftware.Close();
					if(strCommNumber == null)
					{
						strCommNumber = "";
					}
				}
			}
			catch(Exception ex)
			{
				string str = ex.Message;
				strCommNumber = "";
			}
			hkml.Close();
			
			return strCommNumber;
		}


		/// <summary>
		/// This message saves the last port comm used by IR Commander
		/// into the registry.
		/// </summary>
		/// <param name="strComm">The last port comm used by IR Commander</param>
		private void SaveLastPortComm(String strComm)
		{
			RegistryKey hkml = Registry.LocalMachine;
			try
			{
				// Created when absent so the first successful pick is remembered; errors are
				// swallowed so a failed save never stops the port search.
				RegistryKey hkSoftware = hkml.OpenSubKey("Software\\Zalvazo Audio\\IR\\SerialPort", RegistryKeyPermissionCheck.ReadWriteSubTree);

				if(hkSoftware == null)
				{
					hkSoftware = hkml.CreateSubKey("Software\\Zalvazo Audio\\IR\\SerialPort");
				}
				hkSoftware.SetValue("Port", strComm);
				hkSoftware.Close();
			}
			catch(Exception ex)
			{
				string str = ex.Message;
			}
			hkml.Close();
		}


		public DravaNor.Communication.HardwareComm Hardware
		{
			get
			{
				return m_Dongle;
			}
		}


		/// <summary>
		/// In forced mode the name comes from the stored box type; otherwise it is the protocol's
		/// own name once StartDongle has opened a port.
		/// </summary>
		public string DongleStrType
		{
			get
			{
				if (m_bForzeDonglePresent)
				{
					if (m_enBoxType == IRCaptureProtocol.EnIRCaptureBoxType.IR_CAPTURE_STATION_IC2)
					{
						return "IC2";
					}
					else if (m_enBoxType == IRCaptureProtocol.EnIRCaptureBoxType.IR_CAPTURE_STATION_ICS)
					{
						return "ICS";
					}
					else
					{
						return "NO IR CAPTURE STATION  FOUND";
					}
				}
				else
				{
					if (m_Dongle != null)
					{
						return m_Dongle.Protocol.IRCaptureStrType;
					}
					else
					{
						return  "NO IR CAPTURE STATION FOUND";
					}	
				}
			}
		}


		/// <summary>
		/// In detection mode this reads through m_Dongle, so it needs a successful StartDongle
		/// first.
		/// </summary>
		public IRCaptureProtocol.EnIRCaptureBoxType DongleType
		{
			get
			{
				if (m_bForzeDonglePresent)
				{
					return m_enBoxType;
				}
				else
				{
					return m_Dongle.Protocol.IRCaptureType;
				}
			}
		}

		
		public bool IsForzeDonglePresent
		{
			get
			{
				return m_bForzeDonglePresent;
			}
		}


		/// <summary>
		/// This method gets the availible serial ports.
		/// </summary>
		/// <param name="aPorts">The availible ports</param>
		private void GetAvailableSerialPorts(ref ArrayList aPorts)
		{
			string strPort;
			// One SerialPort object is reused for every candidate; a port counts as available only
			// if it can be opened and closed, so ports held open by another program are left out.
			SerialPort serialPort = new SerialPort();
			serialPort.BaudRate = 9600;
			serialPort.Parity = System.IO.Ports.Parity.None;
			serialPort.DataBits = 8;
			serialPort.StopBits = StopBits.One;
			serialPort.Handshake = System.IO.Ports.Handshake.None;
			

			for(int i = 0; i < MAX_SERIAL_PORTS; ++i)
			{
				strPort = "COM"+Convert.ToString(i+1);
				try
				{
					serialPort.PortName = strPort;
					serialPort.Open();
					serialPort.Close();
					// Stores the number, not the name: opening COM3 adds the int 3, which
					// StartDongle turns back into "COM3" for matching.
					aPorts.Add(i+1);
				}
				catch(Exception ex)
				{
					string str = ex.Message;
				}
			}
		}


		/// <summary>
		/// This method shows the messages to connect the Dongle
		/// and communicate with it.
		/// </summary>
		/// <returns></returns>
		public bool StartDongle(Form parent)
		{
			return StartDongle(true, parent);
		}


        /// <summary>
        /// Returns true when a box answers, or at once in forced mode. With bShowErrorForm false
        /// only the stored port is tried, once.
        /// </summary>
        public bool StartDongle(bool bShowErrorForm, Form parent)
        {
            ArrayList aPorts = new ArrayList();


            bool bDonglePresent;
            bDonglePresent = false;
            int i;

            bool errored = false;
            string dummyPortNumber = "COM6";

            bool bExit = false;

            string strHelpText = "";

            if (m_bForzeDonglePresent)
            {
                bDonglePresent = true;
            }
            else
            {
                bool comPortFound = false;

                // Any earlier connection is dropped so the probe below can open the same port
                // afresh.
                if (m_Dongle != null)
                {
                    m_Dongle.Dispose();
                    m_Dongle = null;
                }

                GetAvailableSerialPorts(ref aPorts);

                // Example: the registry holds "COM4" and COM4 opened in the probe, so comPortFound
                // becomes true; if it holds "COM9" but only COM1 and COM3 opened, the first pass
                // fails with "Cannot find the port."
                dummyPortNumber = GetLastPortComm();
                if (dummyPortNumber == "")
                {
                    dummyPortNumber = "COM6";
                }

                if (aPorts.Count != 0)
                {
                    for (i = 0; i < aPorts.Count; i++)
                    {
                        string strTmp = "COM" + Convert.ToString((int)aPorts[i]);
                        if (strTmp == dummyPortNumber)
                        {
                            comPortFound = true;
                            break;
                        }
                    }

                    // bExit true keeps the do-while running; it is cleared on success, on dialog
                    // cancel, or when no dialog is to be shown.
                    bExit = true;

                    do
                    {
                        if (comPortFound)
                        {
                            m_Dongle = new DravaNor.Communication.HardwareComm(dummyPortNumber);
                            if (m_Dongle.Initialized == true)
                            {
                                // The port opened, but only the protocol's answer shows whether a
                                // box is attached to it.
                                bDonglePresent = m_Dongle.Protocol.HasDongle();
                                if (bDonglePresent == true)
                                {
                                    errored = false;

                                    bExit = false;
                                }
                                else
                                {
                                    errored = true;
                                    strHelpText = "There is no IR capture station connected.";
                                }
                            }
                            else
                            {
                                errored = true;
                                strHelpText = "There has been an error opening the port.";
                            }

                            // A port that opened without a box is closed here so the next pass,
                            // possibly on the same port, can open it again.
                            if (errored==true)
                            {
                                m_Dongle.Dispose();
                                m_Dongle = null;
                                
								GC.Collect();
                            }
                        }
                        else
                        {
                            errored = true;
                            strHelpText = "Cannot find the port.";
                        }



                        if (errored)
                        {
                            if (bShowErrorForm == true)
                            {
                                DongleSerialPortErrorDlgForm serialPortErrorDlg = new DongleSerialPortErrorDlgForm(dummyPortNumber, strHelpText, aPorts);

                                // Show form
                                if (serialPortErrorDlg.ShowDialog(parent) == DialogResult.OK)
                                {
                                    // Get new port
                                    comPortFound = true;
                                    // OK leaves bExit true, so the loop retries with the chosen
                                    // port, which is also stored for the next start.
                                    dummyPortNumber = serialPortErrorDlg.SelectedComm;

                                    SaveLastPortComm(dummyPortNumber);
                                }
                                else
                                {
                                    // Cancel ends the loop with bDonglePresent still false from
                                    // the failed attempt.
                                    bExit = false;
                                }

                                // Release dialog
                                serialPortErrorDlg.Dispose();
                                serialPortErrorDlg = null;

                                // Release memory
                                GC.Collect();
                            }
                            else
                            {
                                bExit = false;
                            }
                        }

                        Win32.ReleaseMessages();
                    }
                    while (bExit);
                }
                else
                {
                    MessageBox.Show("Do not have any available serial port in this PC", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }



            aPorts.Clear();
            aPorts = null;

            GC.Collect();

            return bDonglePresent;
        }


		public bool HasDongle()
		{
			return HasDongle(null);
		}


		/// <summary>
		/// Asks the open connection first; if the box no longer answers, or the check throws
		/// because no connection is held, it falls back to a full StartDongle with dialogs when a
		/// parent form is given, and otherwise reports false.
		/// </summary>
		public bool HasDongle(Form parent)
		{
			bool bResult;

			bResult = false;

			if (m_bForzeDonglePresent)
			{
				bResult = true;
			}
			else
			{
					try
					{
						if (m_Dongle.Protocol.HasDongle() == true)
						{
							bResult = true;
						}
						else
						{
							if (parent == null)
							{
								bResult = false;
							}
							else
							{
								bResult = StartDongle(true, parent);
							}
						}
					}
					catch(Exception e)
					{
						e.Message.ToString();
						
						if (parent == null)
						{
							bResult = false;
						}
						else
						{
							bResult = StartDongle(true, parent);
						}
					}
			}

			return bResult;
		}
	}
}
