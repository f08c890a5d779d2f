/*
 * Main window of a launcher. The constructor fixes a run mode and dongle flag, builds paths to
 * companion executables in the working directory and picks a background, then posts a private init
 * message that WndProc handles once the message loop runs, releasing any dongle object. Every
 * designer button routes through one click handler, which casts the button's Tag to an enum.
 * Depending on the button, the handler either calls native IP routines from ipConfigDLL.dll behind
 * a progress dialog, or starts a child process, hides the form and blocks until that process
 * exits. The m_bInSetupIPResotreIPMode flag, set by PrepareForOptimizeRestore and cleared by
 * PostOptimizeRestore, lets FormClosing refuse to close mid-operation; on a normal close it runs
 * the restore routine if startupRestore succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Threading;
using System.Runtime.InteropServices;
using PriroBex;

namespace Setup {
    /// <summary>
    /// SetupForm
    /// </summary>
    public partial class SetupForm : Form {

        #region Timeout Constants

		/// <summary>
		/// Delays in milliseconds that Processing sleeps on the UI thread after launching the
		/// matching program, with a wait cursor shown meanwhile; the image resizer launch has no
		/// delay.
		/// </summary>
		private const int TIMEOUT_IF3 = 2000;

		private const int TIMEOUT_IF4 = 2100;

		private const int TIMEOUT_IR = 350;

		private const int TIMEOUT_LIBRARY_MANAGER = 3000;

		private const int TIMEOUT_FIRMWARE_UPDATE = 300;

		private const int TIMEOUT_ICS_FIRMWARE_UPDATE = 1500;

        #endregion

        #region Private Attribute

		/// <summary>
		/// Run mode values compared by string equality against m_strRunMode; only the ICS value
		/// unlocks the multizone buttons and selects the ICS argument strings.
		/// </summary>
		private string RUN_NO_DONGLE = "RUN_NO_DONGLE";

		private string RUN_ZALVAZO_DONGLE = "RUN_ZALVAZO_DONGLE";

		private string RUN_ICS_DONGLE = "RUN_ICS_DONGLE";

		/// <summary>
		/// Created only by the detection branch of the constructor; WndProc disposes it and sets it
		/// to null when the init message arrives.
		/// </summary>
		private DravaNor.Dongle.DongleCaptureStation m_Dongle;

		/// <summary>
		/// Suffix appended to the launch argument strings, e.g. "ICS_IF3_NEW" plus "_DONGLE" gives
		/// "ICS_IF3_NEW_DONGLE".
		/// </summary>
		private string m_strDongleFlag;

        #endregion

        #region Private Path Attribute

		private string m_strIF3Path;

		private string m_strIF4Path;

		private string m_strLibraryManagerPath;

		private string m_strICSFirmwareUpdatePath;

		private string m_strIC2FirmwareUpdatePath;

		private string m_strICSIconGeneratorPath;

        #endregion

        #region Private Application's Run Mode

		private string m_strRunMode;

        #endregion

        #region Private Flags

		private bool m_bWaitCursorEnabled;

		/// <summary>
		/// True between PrepareForOptimizeRestore and PostOptimizeRestore; while it is set,
		/// SetupForm_FormClosing cancels the close.
		/// </summary>
		private bool m_bInSetupIPResotreIPMode;

        #endregion

        #region Private Dialog

		/// <summary>
		/// Created once in the constructor, then shown or hidden around each native IP operation
		/// rather than recreated.
		/// </summary>
		private LorvoTia.Dialog.DlgProgressForm m_DlgPrgs;

        #endregion

        #region DLL Import

		/// <summary>
		/// Each startup call returns a Boolean that gates its paired action: startupStatic before
		/// makeStatic, and startupRestore before RestoreIPs. The results of makeStatic and
		/// RestoreIPs are not checked.
		/// </summary>
		[DllImport("ipConfigDLL.dll")]
		private static extern Boolean startupStatic();

		[DllImport("ipConfigDLL.dll")]
		private static extern Boolean makeStatic();

		[DllImport("ipConfigDLL.dll")]
		private static extern Boolean startupRestore();

		[DllImport("ipConfigDLL.dll")]
		private static extern Boolean RestoreIPs();

        #endregion

        #region Window Message Constants

		/// <summary>
		/// WM_USER is 0x0400, so this is the first private message value after it; the constructor
		/// posts it to this window so cleanup runs after construction.
		/// </summary>
		private const int WM_USER_INIT = 0x0401;

        #endregion

        #region Constructors

		public SetupForm() {
			this.m_strRunMode = "";

			// Read only to append its version to the window title further down.
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetEntryAssembly();

			InitializeComponent();

			this.m_Dongle = null;

			this.m_bWaitCursorEnabled = false;
			this.m_strDongleFlag = "";
			this.m_strRunMode = "";

			this.Icon = global::Setup.Properties.Resources.QuickConfig;

            this.Text = "Zalvazo Configuration";

			// The mode and flag are set here, before the detection check below, so the branch
			// taken below follows from these values.
			this.m_strRunMode = RUN_ZALVAZO_DONGLE;
			this.m_strDongleFlag = "_DONGLE";

			this.Text += " - Version " + myAssembly.GetName().Version.ToString();

			// Paths resolve against the process working directory, not the executable's folder, so
			// starting the program from another directory points them elsewhere.
			this.m_strIF3Path = System.IO.Path.Combine(System.Environment.CurrentDirectory, "IntelliFile3.exe");
			this.m_strIF4Path = System.IO.Path.Combine(System.Environment.CurrentDirectory, "HTConfig.exe");
			this.m_strLibraryManagerPath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "LibraryManager.exe");
			this.m_strICSFirmwareUpdatePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "ICSFirmwareUpdate.exe");
			this.m_strIC2FirmwareUpdatePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "IC2FirmwareUpdate.exe");
			this.m_strICSIconGeneratorPath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "Image Resizer.exe");

			// Detection runs only while the run mode is still empty. Domotica2 selects the ICS
			// screen and mode. Any other type, a failed StartDongle, or no dongle falls back to
			// Zalvazo.
			if (this.m_strRunMode == "") {
				this.m_Dongle = new DravaNor.Dongle.DongleCaptureStation();

				if (this.m_Dongle != null) {
					if (this.m_Dongle.StartDongle(false, this)) {
						this.m_strDongleFlag = "_DONGLE";

                        if (this.m_Dongle.DongleType == DravaNor.Communication.Protocol.IRCaptureProtocol.EnIRCaptureBoxType.IR_CAPTURE_STATION_IC2) {
							SetZalvazoScreen();
                            this.m_strRunMode = this.RUN_ZALVAZO_DONGLE;
						}
                        else if (this.m_Dongle.DongleType == DravaNor.Communication.Protocol.IRCaptureProtocol.EnIRCaptureBoxType.IR_CAPTURE_STATION_ICS) {
							SetICSScreen();
                            this.m_strRunMode = this.RUN_ICS_DONGLE;
						}
						else {
							// Defaults to Zalvazo.
							SetZalvazoScreen();
                            this.m_strRunMode = this.RUN_ZALVAZO_DONGLE;
						}
					}
					else {
						// Defaults to Zalvazo.
						SetZalvazoScreen();
                        this.m_strRunMode = this.RUN_ZALVAZO_DONGLE;
					}
				}
				else {
					// Defaults to Zalvazo.
					SetZalvazoScreen();
                    this.m_strRunMode = this.RUN_ZALVAZO_DONGLE;
				}
			}
            else if (this.m_strRunMode == this.RUN_ZALVAZO_DONGLE) {
				SetZalvazoScreen();
			}
            else if (this.m_strRunMode == this.RUN_ICS_DONGLE) {
				SetICSScreen();
			}
            else if (this.m_strRunMode == this.RUN_NO_DONGLE) {
				SetNoDongleScreen();
			}

			// Posting instead of calling defers the work to WndProc until the message loop pumps
			// this window; reading Handle here forces the window handle to exist.
			LorvoTia.Common.Win32.PostMessage(LorvoTia.Common.Win32.GetWnd(this.Handle), WM_USER_INIT, 0, 0);

			this.m_DlgPrgs = new LorvoTia.Dialog.DlgProgressForm();

			this.m_bInSetupIPResotreIPMode = false;

            // Restates the designer schemes and hides the image resizer button, so ICON_GENERATOR
            // cannot be reached from the window.
            this.zalvazoButtonOptimizeAuto.Scheme = PriroBex.EnSchemes.Gray; 
			this.zalvazoButtonRestore.Scheme = EnSchemes.DarkGray; 
			this.zalvazoButtonMultiNew.Scheme = EnSchemes.GrayLong; 
			this.zalvazoButtonMultiExisting.Scheme = EnSchemes.DarkGrayLong; 
			this.zalvazoButtonHTNew.Scheme = EnSchemes.GrayLong; 
			this.zalvazoButtonHTExisting.Scheme = EnSchemes.DarkGrayLong; 
			this.zalvazoButtonFWU.Scheme = EnSchemes.DarkGrayLong; 
			this.zalvazoButtonIRRS232.Scheme = EnSchemes.GrayLong;
			this.zalvazoButtonIcon.Visible = false; 
		}
		#endregion
		/// <summary>
		/// Zalvazo and no-dongle modes share the same background; ICS mode keeps the image that the
		/// designer also sets.
		/// </summary>
		private void SetZalvazoScreen() {
            this.BackgroundImage = global::Setup.Properties.Resources.QC_Background;
        }

		private void SetICSScreen() {
            this.BackgroundImage = global::Setup.Properties.Resources.IF3_Background;
        }

		private void SetNoDongleScreen() {
			this.BackgroundImage = global::Setup.Properties.Resources.QC_Background;
		}

		/// <summary>
		/// Cancels the close while an IP operation is in progress. Otherwise, if startupRestore
		/// succeeds, it runs the restore under the progress dialog before the window goes away; a
		/// cancel set earlier by another handler also skips this.
		/// </summary>
		private void SetupForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (this.m_bInSetupIPResotreIPMode) {
				e.Cancel = true;
			}

			if (!e.Cancel && startupRestore()) {
				PrepareForOptimizeRestore();
				this.m_DlgPrgs.SetMarquee("Restoring before exit...");
				RestoreIPs();
				PostOptimizeRestore();
			}
		}

		#region WindowProc

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m) {
			int message = m.Msg;

			// Shows a wait cursor, pumps pending messages, disposes and drops the dongle, forces a
			// collection, then restores the cursor; the message is still passed to the base
			// procedure.
			if(message == WM_USER_INIT) {
				m_bWaitCursorEnabled = true;
				
				this.Cursor = Cursors.WaitCursor;
				LorvoTia.Common.Win32.ReleaseMessages();
				if (m_Dongle != null) {
					m_Dongle.Dispose();
					m_Dongle = null;
				}

				GC.Collect();
		        
				this.Cursor = Cursors.Default;
				m_bWaitCursorEnabled = false;
				LorvoTia.Common.Win32.ReleaseMessages();
			}

			base.WndProc(ref m);
		}

		#endregion

		#region Control Event Handlers

		private void zalvazoButton_Click(object sender, System.EventArgs e) {
			Button bt = (Button)sender;
			bool bContinue = true;
			Process procObject = null;

			// The designer Tag strings "1" to "9" become the enum value, so the Tag numbers must
			// match ZalvazoButton.EnButtons; a non-numeric Tag throws here, outside the try.
			int nBtnIndex = Convert.ToInt32(bt.Tag);
			ZalvazoButton.EnButtons enBtn = (ZalvazoButton.EnButtons)nBtnIndex;

			try {
				switch (enBtn) {
					case ZalvazoButton.EnButtons.CHANGE_IP_ADDRESS:
					case ZalvazoButton.EnButtons.RESTORE_IP_ADDRESS:
						{		
							// Both IP buttons share setup and teardown; the finally restores
							// cursor, dialog and buttons even if a native call throws. Afterwards
							// bContinue is true and procObject is null, so the form is hidden and
							// at once shown again below.
							PrepareForOptimizeRestore();

							try {
								if (enBtn == ZalvazoButton.EnButtons.CHANGE_IP_ADDRESS) {
									m_DlgPrgs.SetMarquee("Optimizing...");

									if (startupStatic()) {
										makeStatic();
									}
								}
								else if (enBtn == ZalvazoButton.EnButtons.RESTORE_IP_ADDRESS) {
									m_DlgPrgs.SetMarquee("Restoring...");

									if (startupRestore()) {
										RestoreIPs();
									}
								}
							}
							finally {
								PostOptimizeRestore();
							}
							m_bInSetupIPResotreIPMode = false;
							break;
						}
					case ZalvazoButton.EnButtons.MULTIZONE_NEW_CONFIGURATION:
						{
							// Multizone is offered only in ICS mode; otherwise a message appears
							// and bContinue is cleared so the form stays visible.
							if (m_strRunMode == RUN_ICS_DONGLE) {
								procObject = System.Diagnostics.Process.Start(this.m_strIF3Path, "ICS_IF3_NEW" + m_strDongleFlag);
								Processing(TIMEOUT_IF3);
							}
							else {
								MessageBox.Show(LorvoTia.Common.CommonMsg.MULTIZONENOTAVAILABLE, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								bContinue = false;
							}
							break;
						}
					case ZalvazoButton.EnButtons.MULTIZONE_EXISTING_CONFIGURATION:
						{
							if (m_strRunMode == RUN_ICS_DONGLE) {
								procObject = System.Diagnostics.Process.Start(this.m_strIF3Path, "ICS_IF3_EXISTING" + m_strDongleFlag);
								Processing(TIMEOUT_IF3);
							}
							else {
								MessageBox.Show(LorvoTia.Common.CommonMsg.MULTIZONENOTAVAILABLE, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								bContinue = false;
							}
							break;
						}
					case ZalvazoButton.EnButtons.HOME_THEATER_NEW_CONFIGURATION:
						{
							if (m_strRunMode == RUN_ICS_DONGLE) {
								// Home theater launches in either mode and only the argument
								// prefix changes, e.g. "ZALVAZO_IF4_NEW_DONGLE" outside ICS mode.
								procObject = System.Diagnostics.Process.Start(this.m_strIF4Path, "ICS_IF4_NEW" + m_strDongleFlag);								
							}
							else {
								procObject = System.Diagnostics.Process.Start(this.m_strIF4Path, "ZALVAZO_IF4_NEW" + m_strDongleFlag);
							}

							Processing(TIMEOUT_IF4);
							break;
						}
					case ZalvazoButton.EnButtons.HOME_THEATER_EXISTING_CONFIGURATION:
						{
							if (m_strRunMode == RUN_ICS_DONGLE) {
								procObject = System.Diagnostics.Process.Start(this.m_strIF4Path, "ICS_IF4_EXISTING" + m_strDongleFlag);
							}
							else {
								procObject = System.Diagnostics.Process.Start(this.m_strIF4Path, "ZALVAZO_IF4_EXISTING" + m_strDongleFlag);
							}

							Processing(TIMEOUT_IF4);
							break;
						}
					case ZalvazoButton.EnButtons.FIRMWARE_UPDATE:
						{
							// ICS mode starts the ICS updater with no argument and waits 1500 ms;
							// any other mode starts the IC2 updater with an argument and waits 300
							// ms.
							if (m_strRunMode == RUN_ICS_DONGLE) {
								procObject = System.Diagnostics.Process.Start(this.m_strICSFirmwareUpdatePath);
								Processing(TIMEOUT_ICS_FIRMWARE_UPDATE);
							}
							else {
								procObject = System.Diagnostics.Process.Start(this.m_strIC2FirmwareUpdatePath, "ICS_IF4_EXISTING" + m_strDongleFlag);
								Processing(TIMEOUT_FIRMWARE_UPDATE);
							}

							break;                       
						}
					case ZalvazoButton.EnButtons.IR_RS232_LIBRARY:
						{		
							procObject = System.Diagnostics.Process.Start(this.m_strLibraryManagerPath);
							Processing(TIMEOUT_LIBRARY_MANAGER);
							break;
						}
					case ZalvazoButton.EnButtons.ICON_GENERATOR:
						{	
							// No Processing delay here, so the form hides as soon as the process
							// starts.
							procObject = System.Diagnostics.Process.Start(this.m_strICSIconGeneratorPath);
							break;
						}
				}

				// Hiding and disabling the form, then calling WaitForExit, blocks the UI thread
				// until the child exits, so only one child runs at a time.
				if (bContinue) {
                    this.Visible = false;
					this.Enabled = false;

					if (procObject != null) {
						procObject.WaitForExit();

						procObject = null;
					}
				}
			}
			catch (Exception ex) {
				// A launch failure, such as a missing executable, lands here; the form is then
				// re-enabled and shown as on the normal path.
				MessageBox.Show(ex.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			// Runs on every path, including the multizone refusal and after an exception, then
			// uses Win32 calls to restore, repaint and bring the window to the front.
			this.Enabled = true;
            this.Visible = true;

			LorvoTia.Common.Win32.ShowWindow(LorvoTia.Common.Win32.GetWnd(this.Handle), LorvoTia.Common.Win32.SW_RESTORE);
			LorvoTia.Common.Win32.UpdateWindow(LorvoTia.Common.Win32.GetWnd(this.Handle));
			LorvoTia.Common.Win32.SetForegroundWindow(LorvoTia.Common.Win32.GetWnd(this.Handle));
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Order matters: the flag is set first so a close request during the operation is refused,
		/// and the dialog is shown and messages pumped before the UI thread blocks in native code.
		/// </summary>
		private void PrepareForOptimizeRestore() {
			m_bInSetupIPResotreIPMode = true;

			m_bWaitCursorEnabled = true;
			this.Cursor = Cursors.WaitCursor;
			m_DlgPrgs.Show(this);
			LorvoTia.Common.Win32.ReleaseMessages();

			EnableDisableButtons(false);
		}

		/// <summary>
		/// Undoes PrepareForOptimizeRestore; clearing the flag last keeps the close guard active
		/// until the buttons are usable again.
		/// </summary>
		private void PostOptimizeRestore() {
			LorvoTia.Common.Win32.ReleaseMessages();     
			this.Cursor = Cursors.Default;
			m_bWaitCursorEnabled = false;
			m_DlgPrgs.Hide();

			EnableDisableButtons(true);

			m_bInSetupIPResotreIPMode = false;
		}

		/// <summary>
		/// Covers all nine buttons, including the hidden image resizer button.
		/// </summary>
		private void EnableDisableButtons(bool bEnable) {
			this.zalvazoButtonRestore.Enabled = bEnable;        
			this.zalvazoButtonOptimizeAuto.Enabled = bEnable;
			this.zalvazoButtonMultiNew.Enabled = bEnable;
			this.zalvazoButtonMultiExisting.Enabled = bEnable;
			this.zalvazoButtonHTNew.Enabled = bEnable;
			this.zalvazoButtonHTExisting.Enabled = bEnable;
			this.zalvazoButtonFWU.Enabled = bEnable;
			this.zalvazoButtonIRRS232.Enabled = bEnable;
            this.zalvazoButtonIcon.Enabled = bEnable;
		}

		/// <summary>
		/// Sleeps on the UI thread for timeout milliseconds, e.g. 3000 for the library manager, so
		/// the window does not repaint during the wait; messages are pumped before and after so the
		/// cursor change shows.
		/// </summary>
		private void Processing(int timeout) {
			m_bWaitCursorEnabled = true;
			this.Cursor = Cursors.WaitCursor;
			LorvoTia.Common.Win32.ReleaseMessages();
			Thread.Sleep(timeout);
			this.Cursor = Cursors.Default;
			m_bWaitCursorEnabled = false;
			LorvoTia.Common.Win32.ReleaseMessages();
		}

		#endregion
	}
}
