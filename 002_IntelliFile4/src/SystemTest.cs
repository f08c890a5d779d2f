/*
 * Drives a test screen that finds one HT-MSU on the LAN over UDP, then sends it master keys, a
 * system-off key and function keys, and shows the source, relay, 12V and last-key indicators it
 * reports back. GetInfoFromMSU lays out the screen and starts a 5 ms one-shot timer, whose tick
 * calls DevicePresent. DevicePresent runs FindMSUorIRemoteTS, which opens a connection on each
 * local IPv4 address in turn and runs discovery until a device answers. On success, RequestStatus
 * paints the indicators and re-arms a 1 s polling timer; on failure, a 5 s timer retries. Every
 * exchange sends through m_CiNetProtocol, waits in SleepForReception, then drains m_UDPMsg for
 * replies whose command equals CommandExpected. m_bMKLocked keeps one key exchange from starting
 * while another is waiting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using JalviNo.ICS;
using LorvoTia.Common;
using static LorvoTia.Common.CiNet;
using DravaNor.Communication;
using DravaNor.Communication.Network;
using DravaNor.Communication.Protocol;
using DravaNor.Communication.Messages;
using JalviNo.IC2;
using System.Threading;
using PriroBex;
using System.Net;
using System.Net.Sockets;
using HTConfig.Properties;

namespace IntelliFile4
{
    /// <summary>
    /// Used to test various settings from the PC to the MSU.  Establishes a connection by finding a single HT-MSU
    /// on a LAN, then has the ability to send Master Keys, Relay messages, 12v messages, and displays DRV bits read 
    /// from the HT-MSU to include in the IO MP Detect Sense Buttons of the Active A Source.
    /// </summary>
    public class SystemTest : UserControlBase
    {
        #region Constants
        /// <summary>
        /// Interval of timerFoundDevice: after a failed discovery, DevicePresent calls
        /// StartTimerDevice, so the next attempt starts 5000 ms later and repeats until a device
        /// answers or SetInfoInMSU stops the timer.
        /// </summary>
        private const int TIMEOUT_FIND_DEVICE = 5000;  // Time out in ms to check if MSU is connected to LAN
        /// <summary>
        /// Interval of timerStatus: RequestStatus re-arms the timer with this value once it has
        /// sent a request, so the indicators are refreshed about once per second plus the up to 500
        /// ms reply wait.
        /// </summary>
        private const int TIMEOUT_STATUS = 1000;  // Time out exchange connection
        /// <summary>
        /// Used by RequestStatus as its reply wait; SleepForReception turns 500 ms into 25 polls of
        /// 20 ms each.
        /// </summary>
        private const int TIMEOUT_BLINK = 500;  // Time transition for blinking
        /// <summary>
        /// Upper bound on iterations of the master-key and system-off wait loops; each iteration
        /// toggles the indicator and waits up to 300 ms, so an exchange with no accepted reply
        /// keeps the lock for at most 120 × 300 = 36000 ms of waiting.
        /// </summary>
        private const int MAX_BLINK_TICKS = 120;


        /// <summary>
        /// Masks for byte 0 of a status reply, bit 0 for SRC_1 up to bit 7 for SRC_RCV;
        /// RequestStatus shows a set bit as RADIO_OFF and a clear bit as RADIO_ON.
        /// </summary>
        private const int SRC_STATUS_1 = 1 << 0;
        private const int SRC_STATUS_2 = 1 << 1;
        private const int SRC_STATUS_3 = 1 << 2;
        private const int SRC_STATUS_4 = 1 << 3;
        private const int SRC_STATUS_5 = 1 << 4;
        private const int SRC_STATUS_6 = 1 << 5;
        private const int SRC_STATUS_7 = 1 << 6;
        private const int SRC_STATUS_8 = 1 << 7;

        /// <summary>
        /// Masks for byte 1 of a status reply: bits 0 to 2 drive the three relay indicators, and a
        /// set bit shows RADIO_ON.
        /// </summary>
        private const int RELAY_STATUS_1 = 1 << 0;
        private const int RELAY_STATUS_2 = 1 << 1;
        private const int RELAY_STATUS_3 = 1 << 2;
        /// <summary>
        /// Bits 3 to 5 of the same byte drive the three 12V indicators, also showing RADIO_ON when
        /// set.
        /// </summary>
        private const int VOLT_12_STATUS_1 = 1 << 3;
        private const int VOLT_12_STATUS_2 = 1 << 4;
        private const int VOLT_12_STATUS_3 = 1 << 5;

        #endregion

        #region Enumeration
        private enum EnButtonState : int
        {
            BTN_NOT_REPEAT = 0,
            BTN_REPEAT = 1
        }

        private enum EnMKState : int
        {
            MK_IDLE = 0,
            MK_BUSY = 1
        }

        /// <summary>
        /// Selects which indicator picture SetRadioPictureState updates; values start at 1, and ALL
        /// updates all fifteen pictures, including the connection lamp.
        /// </summary>
        private enum EnRadioButton : int
        {
            SRC_1 = 1,
            SRC_2,
            SRC_3,
            SRC_4,
            SRC_5,
            SRC_6,
            SRC_TV,
            SRC_RCV,
            OUT_12V_1,
            OUT_12V_2,
            OUT_12V_3,
            OUT_RELAY_1,
            OUT_RELAY_2,
            OUT_RELAY_3,
            CONNECTION,
            ALL
        }

        /// <summary>
        /// Picks the image ChangeRadioPictureImage shows; m_enMKState also holds these values to
        /// remember which phase the blinking key indicator is in.
        /// </summary>
        private enum EnRadioButtonState : int
        {
            RADIO_DISABLE = 0,
            RADIO_ON,
            RADIO_OFF
        }
        #endregion

        #region Attributes
        /// <summary>UDP communication handle</summary>
        private UDPComm m_UDPComm = null;

        /// <summary>UDP message handle</summary>
        public MessageList m_UDPMsg = null;

        /// <summary>CiNet protocol</summary>
        public CiNetProtocol m_CiNetProtocol = null;

        /// <summary>Device detected</summary>
        private Device m_Device = null;

        /// <summary>Flag to open connection</summary>
        private bool m_bOpenConnection = false;

        /// <summary>Current Master Key state</summary>
        private bool m_bMKLocked = false;

        /// <summary>Keycode pressed in radiobutton mode</summary>
        private byte m_byKeycode = new byte();

        /// <summary>Current Master Key state</summary>
        private EnRadioButtonState m_enMKState = EnRadioButtonState.RADIO_DISABLE;

        /// Flag to enable connection
        private bool m_bEnableConnection = false;
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelTransport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelSystemIndicator;
        private PriroBex.ZalvazoShape nilesShapeIndicator;
        private System.Windows.Forms.Panel panelRelay;
        private System.Windows.Forms.Panel panel12VOutput;
        private System.Windows.Forms.Panel panelSourceIndicator;
        private PriroBex.ZalvazoShape nilesShapeFunctionKeys;
        private PriroBex.ZalvazoShape nilesShapeRelay;
        private PriroBex.ZalvazoShape nilesShape12V;
        private System.Windows.Forms.Label label1;
        private PriroBex.ZalvazoShape nilesShapeSourceIndicator;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxS7;
        private System.Windows.Forms.PictureBox pictureBoxS2;
        private System.Windows.Forms.PictureBox pictureBoxS1;
        private System.Windows.Forms.PictureBox pictureBoxS8;
        private System.Windows.Forms.PictureBox pictureBoxS6;
        private System.Windows.Forms.PictureBox pictureBoxS5;
        private System.Windows.Forms.PictureBox pictureBoxS4;
        private System.Windows.Forms.PictureBox pictureBoxS3;
        private System.Windows.Forms.PictureBox pictureBox12V3;
        private System.Windows.Forms.PictureBox pictureBox12V2;
        private System.Windows.Forms.PictureBox pictureBox12V1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBoxR3;
        private System.Windows.Forms.PictureBox pictureBoxR2;
        private System.Windows.Forms.PictureBox pictureBoxR1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panelMK;
        private PriroBex.ZalvazoShape nilesShapeMK;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBoxConnected;
        private System.Windows.Forms.Label labelConnected;
        private PriroBex.ZalvazoShape nilesShapeConnectionStatus;
        private System.Windows.Forms.Label label1MacID;
        private PriroBex.ZalvazoButton nilesButtonMK1;
        private PriroBex.ZalvazoButton nilesButtonMK2;
        private PriroBex.ZalvazoButton nilesButtonMK12;
        private PriroBex.ZalvazoButton nilesButtonMK11;
        private PriroBex.ZalvazoButton nilesButtonMK10;
        private PriroBex.ZalvazoButton nilesButtonMK9;
        private PriroBex.ZalvazoButton nilesButtonMK8;
        private PriroBex.ZalvazoButton nilesButtonMK7;
        private PriroBex.ZalvazoButton nilesButtonMK6;
        private PriroBex.ZalvazoButton nilesButtonMK5;
        private PriroBex.ZalvazoButton nilesButtonMK4;
        private PriroBex.ZalvazoButton nilesButtonMK3;
        private PriroBex.ZalvazoButton nilesButtonRec;
        private PriroBex.ZalvazoButton nilesButtonPause;
        private PriroBex.ZalvazoButton nilesButtonRew;
        private PriroBex.ZalvazoButton nilesButtonFFW;
        private PriroBex.ZalvazoButton nilesButtonStop;
        private PriroBex.ZalvazoButton nilesButtonPlay;
        private PriroBex.ZalvazoButton nilesButtonVolMinus;
        private PriroBex.ZalvazoButton nilesButtonVolPlus;
        private PriroBex.ZalvazoButton nilesButtonChMinus;
        private PriroBex.ZalvazoButton nilesButtonChPlus;
        private PriroBex.ZalvazoButton nilesButtonExit;
        private PriroBex.ZalvazoButton nilesButtonInfo;
        private PriroBex.ZalvazoButton nilesButtonGuide;
        private PriroBex.ZalvazoButton nilesButtonSelect;
        private PriroBex.ZalvazoButton nilesButtonLeft;
        private PriroBex.ZalvazoButton nilesButtonRight;
        private PriroBex.ZalvazoButton nilesButtonDown;
        private PriroBex.ZalvazoButton nilesButtonUp;
        /// <summary>
        /// A single indicator picture that MoveRadioBmp moves beside whichever master key is
        /// active, rather than one picture per key.
        /// </summary>
        private PictureBox pictureBoxMKPressed;
        /// <summary>
        /// One-shot retry timer for discovery; its tick disables it before calling DevicePresent
        /// again.
        /// </summary>
        private System.Windows.Forms.Timer timerFoundDevice;
        /// <summary>
        /// One-shot status poll timer; RequestStatus re-arms it, and the key-send methods stop it
        /// before they send so a poll does not run in the middle of an exchange.
        /// </summary>
        private System.Windows.Forms.Timer timerStatus;
        /// <summary>
        /// GetInfoFromMSU moves this panel vertically so it sits just below the master-key panel
        /// for either key count.
        /// </summary>
        private Panel panelSysOFF;
        private PictureBox pictureBoxSOFF;
        private ZalvazoButton nilesButtonSystemOFF;
        /// <summary>
        /// Started with a 5 ms interval by GetInfoFromMSU so that the first connection attempt runs
        /// from a timer tick.
        /// </summary>
        private System.Windows.Forms.Timer timerStartSystemTest;

        /// <summary>
        /// Builds the controls, then overrides the designer's colours with the shared colour
        /// scheme; the network objects stay null until GetInfoFromMSU starts discovery.
        /// </summary>
        public SystemTest(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();

            // Set the screen title font color
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

            // Starts unlocked, so the first key click can send; the connection fields start null,
            // so the send methods return early until discovery has succeeded.
            m_bMKLocked = false;

            m_UDPComm = null;
            m_UDPMsg = null;
            m_CiNetProtocol = null;

            m_bOpenConnection = false;
            m_Device = null;

            // Set the color scheme of the buttons
            this.nilesButtonMK1.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK2.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK3.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK4.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK5.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK6.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK7.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK8.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK9.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK10.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK11.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonMK12.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;

            // The system-off and function buttons get the same scheme as the master keys,
            // replacing the Gray scheme the designer assigns.
            this.nilesButtonSystemOFF.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonFFW.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonPause.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonPlay.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonRec.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonRew.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonStop.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonUp.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonDown.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonLeft.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonRight.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonSelect.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonGuide.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonInfo.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonExit.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonChPlus.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonChMinus.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonVolPlus.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;
            this.nilesButtonVolMinus.Scheme = CommonColor.SYSTEM_TEST_BUTTON_SCHEME;

            // Header shapes take their fill and text colour from CommonColor, replacing the
            // designer's Orange and ControlText values.
            this.nilesShapeMK.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeFunctionKeys.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeIndicator.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShape12V.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeRelay.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeSourceIndicator.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeConnectionStatus.BackRegion = CommonColor.PANEL_HEADER_TITLE;

            this.nilesShapeMK.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeFunctionKeys.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeIndicator.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShape12V.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeRelay.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeSourceIndicator.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeConnectionStatus.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // Stays false until GetInfoFromMSU arms the start timer, so a stray start tick does
            // nothing before the screen is shown.
            m_bEnableConnection = false;
        }

        /// <summary>
        /// Description = Get the information from the MSU to be displayed.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            // Resets the screen to a disabled state, sizes the master-key panel for the configured
            // key count, copies master-key labels onto the buttons and then schedules discovery.
            // Buttons are enabled only later, by DevicePresent, once a device has answered.
            MainForm.EnableDissableButtonNext(true);
            System.Drawing.Point offset = new System.Drawing.Point();
            ClearDataFields();
            m_bMKLocked = false;

            // X matches panelMK's designer X of 109, so the system-off panel stays aligned under
            // the master keys.
            offset.X = 109;
            // MDM-6 for Active A
            if (m_pMainForm.m_pMSU.MaxMasterKeys == 8)
            {
                // With 8 keys the panel is 315 high and the off panel sits at Y 426; with more
                // keys it is 456 high at Y 567. Both differ by 141, about four more 35-pixel
                // button rows.
                offset.Y = 426; // Change the Y-position of the "system OFF" button
                panelMK.Height = 315;
            }
            else  // MKM-12 for Active B
            {
                offset.Y = 567; // Change the Y-position of the "system OFF" button
                panelMK.Height = 456;
            }

            // Adjust screen's layout
            panelSysOFF.Location = offset;

            // Disable buttons
            EnableButtons(false);
            // ALL includes the connection lamp, so a reconnect starts with every indicator shown
            // as disabled.
            SetRadioPictureState(EnRadioButton.ALL, EnRadioButtonState.RADIO_DISABLE);
            label1MacID.Text = "";
            pictureBoxMKPressed.Visible = false;
            pictureBoxSOFF.Visible = false;

            // With no MSUDS nothing is scheduled, and the screen stays with its buttons disabled.
            if (MSUDS != null)
            {
                // Keys come from 1 to MaxMasterKeysTiny; a key number with no master key keeps its
                // button's current text, and EnableButtons later leaves a button disabled if that
                // text is empty.
                for (int i = 1; i <= m_pMainForm.m_pMSU.MaxMasterKeysTiny; i++)
                {
                    JalviNo.IC2.MasterKey masterKey = m_pMainForm.m_pMSU.GetMasterKeyByNum(i);

                    // Write the MKM screen button and tab arrays to the designated screen buttons
                    if (masterKey != null)
                    {
                        // Key number i maps straight to button MKi; numbers above 12 match no case
                        // and are ignored.
                        switch (i)
                        {
                            case 1:
                                this.nilesButtonMK1.Text = masterKey.Label;
                                break;
                            case 2:
                                this.nilesButtonMK2.Text = masterKey.Label;
                                break;
                            case 3:
                                this.nilesButtonMK3.Text = masterKey.Label;
                                break;
                            case 4:
                                this.nilesButtonMK4.Text = masterKey.Label;
                                break;
                            case 5:
                                this.nilesButtonMK5.Text = masterKey.Label;
                                break;
                            case 6:
                                this.nilesButtonMK6.Text = masterKey.Label;
                                break;
                            case 7:
                                this.nilesButtonMK7.Text = masterKey.Label;
                                break;
                            case 8:
                                this.nilesButtonMK8.Text = masterKey.Label;
                                break;
                            case 9:
                                this.nilesButtonMK9.Text = masterKey.Label;
                                break;
                            case 10:
                                this.nilesButtonMK10.Text = masterKey.Label;
                                break;
                            case 11:
                                this.nilesButtonMK11.Text = masterKey.Label;
                                break;
                            case 12:
                                this.nilesButtonMK12.Text = masterKey.Label;
                                break;
                        }
                    }
                }

                label1MacID.Text = "Finding a MSU";
                m_bEnableConnection = true;
                // A 5 ms interval lets this method return before discovery starts; discovery can
                // block for seconds in SleepForReception.
                timerStartSystemTest.Interval = 5;
                timerStartSystemTest.Enabled = true;
            }
        }

        /// <summary>
        /// Description = There is no data entered for this screen to set
        /// "into" the MSU
        /// </summary>
        public override void SetInfoInMSU()
        {
            // Order matters: clearing m_bEnableConnection first makes a pending start tick do
            // nothing, then both timers are stopped so no retry or poll reopens the link, and only
            // then is the connection closed.
            if (MSUDS != null)
            {
                m_bEnableConnection = false;
                StopTimerDevice();
                StopTimerStatus();
                timerStartSystemTest.Enabled = false;

                if (m_bOpenConnection == true)
                    CloseConnection();
            }
        }

        /// <summary>
        /// Description = Clears all data entry fields
        /// </summary>
        public override void ClearDataFields() { }
        #endregion

        /// <summary>
        /// Enabling turns on a master-key button only if it has a label, so unconfigured keys stay
        /// unusable; disabling turns every button off regardless of its text.
        /// </summary>
        private void EnableButtons(bool bEnabled)
        {
            if (bEnabled == true)
            {
                if (this.nilesButtonMK1.Text != "")
                    this.nilesButtonMK1.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK1.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK2.Text != "")
                    this.nilesButtonMK2.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK2.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK3.Text != "")
                    this.nilesButtonMK3.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK3.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK4.Text != "")
                    this.nilesButtonMK4.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK4.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK5.Text != "")
                    this.nilesButtonMK5.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK5.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK6.Text != "")
                    this.nilesButtonMK6.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK6.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK7.Text != "")
                    this.nilesButtonMK7.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK7.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK8.Text != "")
                    this.nilesButtonMK8.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK8.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK9.Text != "")
                    this.nilesButtonMK9.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK9.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK10.Text != "")
                    this.nilesButtonMK10.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK10.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK11.Text != "")
                    this.nilesButtonMK11.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK11.Enabled = bEnabled;     // Disable always

            if (bEnabled == true)
            {
                if (this.nilesButtonMK12.Text != "")
                    this.nilesButtonMK12.Enabled = bEnabled;
            }
            else
                this.nilesButtonMK12.Enabled = bEnabled;     // Disable always

            // The system-off button and the eighteen function buttons follow the flag with no
            // label check.
            this.nilesButtonSystemOFF.Enabled = bEnabled;
            this.nilesButtonFFW.Enabled = bEnabled;
            this.nilesButtonPause.Enabled = bEnabled;
            this.nilesButtonPlay.Enabled = bEnabled;
            this.nilesButtonRec.Enabled = bEnabled;
            this.nilesButtonRew.Enabled = bEnabled;
            this.nilesButtonStop.Enabled = bEnabled;
            this.nilesButtonUp.Enabled = bEnabled;
            this.nilesButtonDown.Enabled = bEnabled;
            this.nilesButtonLeft.Enabled = bEnabled;
            this.nilesButtonRight.Enabled = bEnabled;
            this.nilesButtonSelect.Enabled = bEnabled;
            this.nilesButtonGuide.Enabled = bEnabled;
            this.nilesButtonInfo.Enabled = bEnabled;
            this.nilesButtonExit.Enabled = bEnabled;
            this.nilesButtonChPlus.Enabled = bEnabled;
            this.nilesButtonChMinus.Enabled = bEnabled;
            this.nilesButtonVolPlus.Enabled = bEnabled;
            this.nilesButtonVolMinus.Enabled = bEnabled;
        }

        /// <summary>
        /// Maps an indicator id to its picture; SRC_TV and SRC_RCV use pictureBoxS7 and
        /// pictureBoxS8, which the designer places above SRC1 as the TV/7 and RCV/8 rows.
        /// </summary>
        private void SetRadioPictureState(EnRadioButton bmp, EnRadioButtonState state)
        {
            switch (bmp)
            {
                case EnRadioButton.SRC_1:
                    ChangeRadioPictureImage(pictureBoxS1, state);
                    break;
                case EnRadioButton.SRC_2:
                    ChangeRadioPictureImage(pictureBoxS2, state);
                    break;
                case EnRadioButton.SRC_3:
                    ChangeRadioPictureImage(pictureBoxS3, state);
                    break;
                case EnRadioButton.SRC_4:
                    ChangeRadioPictureImage(pictureBoxS4, state);
                    break;
                case EnRadioButton.SRC_5:
                    ChangeRadioPictureImage(pictureBoxS5, state);
                    break;
                case EnRadioButton.SRC_6:
                    ChangeRadioPictureImage(pictureBoxS6, state);
                    break;
                case EnRadioButton.SRC_TV:
                    ChangeRadioPictureImage(pictureBoxS7, state);
                    break;
                case EnRadioButton.SRC_RCV:
                    ChangeRadioPictureImage(pictureBoxS8, state);
                    break;
                case EnRadioButton.OUT_12V_1:
                    ChangeRadioPictureImage(pictureBox12V1, state);
                    break;
                case EnRadioButton.OUT_12V_2:
                    ChangeRadioPictureImage(pictureBox12V2, state);
                    break;
                case EnRadioButton.OUT_12V_3:
                    ChangeRadioPictureImage(pictureBox12V3, state);
                    break;
                case EnRadioButton.OUT_RELAY_1:
                    ChangeRadioPictureImage(pictureBoxR1, state);
                    break;
                case EnRadioButton.OUT_RELAY_2:
                    ChangeRadioPictureImage(pictureBoxR2, state);
                    break;
                case EnRadioButton.OUT_RELAY_3:
                    ChangeRadioPictureImage(pictureBoxR3, state);
                    break;
                case EnRadioButton.CONNECTION:
                    ChangeRadioPictureImage(pictureBoxConnected, state);
                    break;
                // Applies one state to all fifteen indicator pictures; values outside the enum
                // match no case and change nothing.
                case EnRadioButton.ALL:
                    ChangeRadioPictureImage(pictureBoxS1, state);
                    ChangeRadioPictureImage(pictureBoxS2, state);
                    ChangeRadioPictureImage(pictureBoxS3, state);
                    ChangeRadioPictureImage(pictureBoxS4, state);
                    ChangeRadioPictureImage(pictureBoxS5, state);
                    ChangeRadioPictureImage(pictureBoxS6, state);
                    ChangeRadioPictureImage(pictureBoxS7, state);
                    ChangeRadioPictureImage(pictureBoxS8, state);
                    ChangeRadioPictureImage(pictureBox12V1, state);
                    ChangeRadioPictureImage(pictureBox12V2, state);
                    ChangeRadioPictureImage(pictureBox12V3, state);
                    ChangeRadioPictureImage(pictureBoxR1, state);
                    ChangeRadioPictureImage(pictureBoxR2, state);
                    ChangeRadioPictureImage(pictureBoxR3, state);
                    ChangeRadioPictureImage(pictureBoxConnected, state);
                    break;
            }
        }

        /// <summary>
        /// Swaps in the image for the state and calls Win32.ReleaseMessages after each change; a
        /// state outside the three cases leaves the image unchanged.
        /// </summary>
        private void ChangeRadioPictureImage(PictureBox obj, EnRadioButtonState state)
        {
            switch (state)
            {
                case EnRadioButtonState.RADIO_DISABLE:
                    obj.Image = Resources.radio_button_dis;
                    Win32.ReleaseMessages();
                    break;
                case EnRadioButtonState.RADIO_OFF:
                    obj.Image = Resources.radio_button_off;
                    Win32.ReleaseMessages();
                    break;
                case EnRadioButtonState.RADIO_ON:
                    obj.Image = Resources.radio_button_on;
                    Win32.ReleaseMessages();
                    break;
            }
        }

        /// <summary>
        /// Releases the device and the UDP objects through CloseConnection; it does not stop the
        /// timers itself.
        /// </summary>
        public void FreeMemory()
        {
            CloseConnection();
        }

        /// <summary>
        /// Runs only while m_bEnableConnection is set, so a tick after SetInfoInMSU does nothing.
        /// </summary>
        private void timerStartSystemTest_Tick(object sender, EventArgs e)
        {
            if (m_bEnableConnection == true)
            {
                // Disabled first, making this a one-shot timer; later retries go through
                // timerFoundDevice instead.
                timerStartSystemTest.Enabled = false;

                // check if device is present and try to get connected
                DevicePresent();

                // SetInfoInMSU may have cleared the flag while DevicePresent was waiting for
                // replies; the connection that discovery opened is then closed again.
                if (!m_bEnableConnection)
                    CloseConnection();
            }
        }

        /// <summary>
        /// The button's Tag string holds its key number; tags 1 to 8 are sent as keycodes 1 to 8,
        /// and tags 9 to 12 as keycodes 80 to 83.
        /// </summary>
        private void buttonMK_Click(object sender, EventArgs e)
        {
            var btn = sender as ZalvazoButton;
            var keycode = Convert.ToInt32(btn.Tag);

            switch (keycode)
            {
                // send MasterKeys (MK is pressed and locked until feedback is true)
                case 1: SendMasterKey(1); break;
                case 2: SendMasterKey(2); break;
                case 3: SendMasterKey(3); break;
                case 4: SendMasterKey(4); break;
                case 5: SendMasterKey(5); break;
                case 6: SendMasterKey(6); break;
                case 7: SendMasterKey(7); break;
                case 8: SendMasterKey(8); break;
                // The upper four keys use a separate keycode range, which MoveRadioBmp and
                // RequestStatus also recognise.
                case 9: SendMasterKey(80); break;
                case 10: SendMasterKey(81); break;
                case 11: SendMasterKey(82); break;
                case 12: SendMasterKey(83); break;
            }
        }

        /// <summary>
        /// Tag is not read here; the system-off keycode is fixed in SendSystemOFFKey.
        /// </summary>
        private void nilesButtonSystemOFF_Click(object sender, EventArgs e)
        {
            SendSystemOFFKey();
        }

        /// <summary>
        /// Function buttons carry tags 13 to 30 and are translated to transport keycodes by a fixed
        /// table.
        /// </summary>
        private void buttonFunction_Click(object sender, EventArgs e)
        {
            var btn = sender as ZalvazoButton;
            var keycode = Convert.ToInt32(btn.Tag);

            // For example, PLAY has Tag "13" and sends keycode 17, and VOLUME - has Tag "30" and
            // sends keycode 13; a tag outside 13 to 30 sends nothing.
            switch (keycode)
            {
                // Send function keys
                case 13: SendFunctionKey(17); break;
                case 14: SendFunctionKey(18); break;
                case 15: SendFunctionKey(21); break;
                case 16: SendFunctionKey(20); break;
                case 17: SendFunctionKey(19); break;
                case 18: SendFunctionKey(144); break;
                case 19: SendFunctionKey(23); break;
                case 20: SendFunctionKey(29); break;
                case 21: SendFunctionKey(27); break;
                case 22: SendFunctionKey(25); break;
                case 23: SendFunctionKey(26); break;
                case 24: SendFunctionKey(24); break;
                case 25: SendFunctionKey(30); break;
                case 26: SendFunctionKey(28); break;
                case 27: SendFunctionKey(67); break;
                case 28: SendFunctionKey(68); break;
                case 29: SendFunctionKey(12); break;
                case 30: SendFunctionKey(13); break;
            }
        }

        /// <summary>
        /// Places the single key indicator beside the button for a keycode and shows it lit.
        /// </summary>
        private void MoveRadioBmp(int keycode)
        {
            System.Drawing.Point loc = new System.Drawing.Point();

            // The indicator is hidden on entry to the screen and after a status reply with no
            // valid key, so it is made visible again here.
            if (pictureBoxMKPressed.Visible == false)
            {
                pictureBoxMKPressed.Visible = true;
            }

            // X 137 puts the indicator just right of the 120-pixel-wide buttons at X 14.
            loc.X = 137;

            // Y is 42 + 35 × (n − 1) for keycodes 1 to 8, so keycode 3 gives 112; keycodes 80 to
            // 83 continue the same 35-pixel step from 322 to 427. Any other keycode leaves Y at 0.
            switch (keycode)
            {
                case 1: loc.Y = 42; break;
                case 2: loc.Y = 77; break;
                case 3: loc.Y = 112; break;
                case 4: loc.Y = 147; break;
                case 5: loc.Y = 182; break;
                case 6: loc.Y = 217; break;
                case 7: loc.Y = 252; break;
                case 8: loc.Y = 287; break;
                case 80: loc.Y = 322; break;
                case 81: loc.Y = 357; break;
                case 82: loc.Y = 392; break;
                case 83: loc.Y = 427; break;
            }

            pictureBoxMKPressed.Location = loc;
            // Lighting the indicator also sets m_enMKState to RADIO_ON.
            SetRadioBmpEnabled();
        }

        /// <summary>
        /// m_enMKState is shared by the key and system-off indicators, so these four setters also
        /// steer the blink toggle in both send loops.
        /// </summary>
        private void SetRadioBmpDisabled()
        {
            m_enMKState = EnRadioButtonState.RADIO_DISABLE;
            pictureBoxMKPressed.Image = Resources.radio_button_dis;
            Win32.ReleaseMessages();
        }

        private void SetRadioBmpEnabled()
        {
            m_enMKState = EnRadioButtonState.RADIO_ON;
            pictureBoxMKPressed.Image = Resources.radio_button_on;
            Win32.ReleaseMessages();
        }

        /// <summary>
        /// Same as SetRadioBmpDisabled but for the system-off indicator; the state field written is
        /// the same one.
        /// </summary>
        private void SetRadioBmpOFFDisabled()
        {
            m_enMKState = EnRadioButtonState.RADIO_DISABLE;
            pictureBoxSOFF.Image = Resources.radio_button_dis;
            Win32.ReleaseMessages();
        }

        private void SetRadioBmpOFFEnabled()
        {
            m_enMKState = EnRadioButtonState.RADIO_ON;
            pictureBoxSOFF.Image = Resources.radio_button_on;
            Win32.ReleaseMessages();
        }

        /// <summary>
        /// Always closes any previous connection first, so each attempt starts from fresh UDP
        /// objects.
        /// </summary>
        private void DevicePresent()
        {
            // Close connection
            CloseConnection();

            // On success, enabling the buttons and lighting the connection lamp come before
            // RequestStatus, which also starts the periodic status polling.
            if (FindMSUorIRemoteTS() == true)
            {
                // Enable buttons
                EnableButtons(true);
                // MSU is connected
                SetRadioPictureState(EnRadioButton.CONNECTION, EnRadioButtonState.RADIO_ON);

                // Request status for the actual source
                RequestStatus();
            }
            else
            {
                // On failure only the retry timer is armed; the status timer is not started.
                StartTimerDevice();
            }
        }

        /// <summary>
        /// Returns true only when some local IPv4 address opened a connection and discovery on it
        /// produced a device; on failure everything is closed again, so the result is false.
        /// </summary>
        private bool FindMSUorIRemoteTS()
        {
            bool bRetval = false;
            // A "LocalAddress" app setting limits the search to that single address, which
            // IPAddress.Parse must accept; without it, every address of this host's DNS entry is
            // tried.
            var hostEntry = System.Configuration.ConfigurationManager.AppSettings["LocalAddress"] is string strLocalIP ? new IPHostEntry { AddressList = new[] { IPAddress.Parse(strLocalIP) } } : Dns.GetHostEntry(Dns.GetHostName());
            bool bConnected = false;
            int i, length;
            m_bOpenConnection = false;

            // With an empty address list the loop is skipped, and the method ends up closing and
            // returning false.
            length = hostEntry.AddressList.Length;

            if (length != 0)
            {
                bConnected = false;

                // Stops at the first address where discovery succeeds; OpenConnection closes the
                // previous attempt, so only the last connection stays open.
                for (i = 0, bRetval = false; i < length && !bRetval; i++)
                {
                    // Only IPv4 addresses are tried; an IPv6 entry closes any connection left over
                    // from a failed earlier address.
                    if (hostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (OpenConnection(hostEntry.AddressList[i].ToString()) == true)
                        {
                            bRetval = DiscoverDevice();

                            if (bRetval == true)
                            {
                                // The label shows the MAC of the device that answered; on failure
                                // it keeps the message for the last address tried.
                                label1MacID.Text = m_Device.m_strMAC;
                                bConnected = true;
                            }
                            else
                            {
                                label1MacID.Text = "Cannot find any MSU";
                            }
                        }
                        else
                        {
                            label1MacID.Text = "Cannot open Ethernet port " + hostEntry.AddressList[i].ToString();
                        }
                    }
                    else
                    {
                        CloseConnection();
                    }
                }
            }

            // Guards against leaving a half-open connection after the last failed attempt.
            if (bConnected != true)
            {
                CloseConnection();
            }

            // m_bOpenConnection is true here only after a successful discovery, because every
            // failure path ends in CloseConnection, which clears it.
            return m_bOpenConnection;
        }

        /// <summary>
        /// Builds the message list, the UDP channel bound to the given local address and the
        /// protocol object on top of it, and reports whether all three were created.
        /// </summary>
        private bool OpenConnection(string strIPAddress)
        {
            // To open a connection the connection has need to be closed first if it is opened
            m_bOpenConnection = false;
            // Dropping any earlier connection first avoids leaving two UDP channels alive.
            CloseConnection();

            m_UDPMsg = new MessageList();

            if (m_UDPMsg != null)
            {
                // The message list is passed by ref, so replies received by UDPComm land in
                // m_UDPMsg, which the dispatch loops then drain. The broadcast and multicast
                // addresses can be overridden by app settings and otherwise use the defaults
                // shown.
                m_UDPComm = new UDPComm(strIPAddress, System.Configuration.ConfigurationManager.AppSettings["BroadcastAddress"] ?? "255.255.255.255", System.Configuration.ConfigurationManager.AppSettings["MulticastAddress"] ?? "232.0.0.1", 6001, 528, ref m_UDPMsg);

                if (m_UDPComm != null)
                {
                    // The protocol sends through the same UDPComm, so its CommandExpected refers
                    // to the last request sent on this channel.
                    m_CiNetProtocol = new CiNetProtocol(ref m_UDPComm);

                    if (m_CiNetProtocol != null)
                    {
                        m_bOpenConnection = true;
                    }
                }
            }

            return m_bOpenConnection;
        }

        /// <summary>
        /// Disposes the device, drops the protocol and message list, closes the UDP channel and
        /// clears the open flag; every field is null-checked, so calling it repeatedly or before
        /// any connection is harmless.
        /// </summary>
        private void CloseConnection()
        {
            if (m_Device != null)
            {
                m_Device.Dispose();
                m_Device = null;
            }

            if (m_CiNetProtocol != null)
            {
                m_CiNetProtocol = null;
            }

            if (m_UDPMsg != null)
            {
                m_UDPMsg = null;
            }

            if (m_UDPComm != null)
            {
                m_UDPComm.CloseConnection();
                m_UDPComm = null;
            }

            m_bOpenConnection = false;

            // Forces a collection after the objects are dropped.
            GC.Collect();
        }

        /// <summary>
        /// Waits with message catching turned off afterwards; only the key-send loops pass true.
        /// </summary>
        private void SleepForReception(int iMillisec)
        {
            SleepForReception(iMillisec, false);
        }

        /// <summary>
        /// Waits up to iMillisec in 20 ms steps, returning early once UDPComm reports an answer,
        /// then sets m_bCatchMsgs to bContinueListen.
        /// </summary>
        private void SleepForReception(int iMillisec, bool bContinueListen)
        {
            // Below 20 ms a single sleep is used, with no answer check.
            if (iMillisec < 20)
            {
                Thread.Sleep(iMillisec);
                Win32.ReleaseMessages();
            }
            else
            {
                bool bRes = true;

                // Integer division sets the step count: 300 ms gives 15 steps and 2000 ms gives
                // 100; 30 ms gives 1 step, so up to 10 ms of the request is dropped.
                var iTicks = ((iMillisec / 20));
                if (m_UDPComm == null)
                    return;

                // If an answer is already waiting, the loop is skipped and the method returns
                // without sleeping.
                bRes = m_UDPComm.GotAnswer();

                // The null checks after each pause end the wait if CloseConnection has cleared the
                // channel; the m_bCatchMsgs flag is then not set.
                while (iTicks != 0 && bRes == false)
                {
                    Thread.Sleep(20);
                    Win32.ReleaseMessages();

                    iTicks--;
                    if (m_UDPComm == null)
                        return;

                    bRes = m_UDPComm.GotAnswer();
                }

                Win32.ReleaseMessages();
            }
            if (m_UDPComm == null)
                return;
            // With true, UDPComm's message catching stays on after the wait; the key-send loops
            // rely on this between their 300 ms waits and turn it off themselves when a reply is
            // accepted.
            m_UDPComm.m_bCatchMsgs = bContinueListen;
        }

        /// <summary>
        /// Broadcasts an enumeration, waits up to 2000 ms and reports whether a matching reply was
        /// turned into m_Device.
        /// </summary>
        public bool DiscoverDevice()
        {
            if (m_CiNetProtocol == null)
                return false;

            m_CiNetProtocol.Enumeration();
            SleepForReception(2000);

            return DispatchEnumeration();
        }

        /// <summary>
        /// Drains queued messages until one matches; messages before the match are consumed and
        /// lost, and messages after it stay queued.
        /// </summary>
        private bool DispatchEnumeration()
        {
            bool bRetval = false;
            StCiNetPacket stPacket;

            if (m_UDPMsg == null)
                return false;

            while (!bRetval && m_UDPMsg.GetMessage(out stPacket))
            {
                // A reply must carry the expected command and also have byte 10 of its payload
                // equal to 61; other packets are skipped.
                if ((stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected) && (stPacket.pData[10] == 61))
                {
                    // The header's length field is converted from network byte order and reduced
                    // by 8; a field of 8 gives 0 and the packet is ignored.
                    var iPacketLen = (int)(Win32.ntohs(stPacket.stHeader.wPacketLen)) - 8;

                    if (iPacketLen != 0)
                    {
                        // Only the newest matching reply is kept as the device; any earlier one is
                        // disposed first.
                        if (m_Device != null)
                        {
                            m_Device.Dispose();
                            m_Device = null;
                        }

                        GC.Collect();

                        m_Device = new Device(stPacket.pData, iPacketLen);

                        bRetval = true;
                    }
                }

                // Rechecked each pass because CloseConnection can clear the list.
                if (m_UDPMsg == null)
                    return false;
            }

            return bRetval;
        }

        /// <summary>
        /// Ignored while another key exchange holds the lock. Polling is stopped so no status
        /// request interleaves, and the indicator moves to the key at once, before the reply
        /// arrives.
        /// </summary>
        private void SendMasterKey(int keycode)
        {
            if (m_bMKLocked)
                return;

            StopTimerStatus();
            MoveRadioBmp(keycode);

            SendTransportCommandForMK(keycode);
        }

        /// <summary>
        /// Sends the key with SendHT_MSU_TransportWaitTimeout, locks further key sends and then
        /// blinks the indicator while waiting for a reply with payload byte 1 equal to 0. The lock
        /// is released and status is re-requested whether or not such a reply came.
        /// </summary>
        private bool SendTransportCommandForMK(int keycode)
        {
            StCiNetPacket stPacket;
            bool bRetval = false;

            if (m_Device == null)
                return false;

            if (m_CiNetProtocol == null)
                return false;

            // Stored as a byte, so keycodes above 255 wrap; the shown callers use 1 to 8 and 80 to
            // 83.
            m_byKeycode = (byte)keycode;
            m_CiNetProtocol.SendHT_MSU_TransportWaitTimeout(m_Device.m_strIP, (byte)keycode, (byte)0);

            // MK pressed and locked
            m_bMKLocked = true;

            // Starts the blink from the disabled image, so the first loop pass switches it to lit.
            SetRadioBmpDisabled();

            // Stops early once a reply is accepted; otherwise it runs all 120 passes.
            for (int i = 0; i < MAX_BLINK_TICKS && !bRetval; i++)
            {
                // Change the status of the received message.
                if (m_enMKState == EnRadioButtonState.RADIO_ON)
                    SetRadioBmpDisabled();
                else if (m_enMKState == EnRadioButtonState.RADIO_DISABLE)
                    SetRadioBmpEnabled();

                // Passing true keeps message catching on between the 300 ms waits so replies are
                // not missed.
                SleepForReception(300, true);

                if (m_UDPMsg == null)
                    return false;

                // All queued messages are examined until one is accepted; non-matching ones are
                // consumed.
                while (!bRetval && m_UDPMsg.GetMessage(out stPacket))
                {
                    if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                    {
                        var iPacketLen = (int)(Win32.ntohs(stPacket.stHeader.wPacketLen)) - 8;

                        if (iPacketLen != 0)
                        {
                            // Payload byte 1 equal to 0 is the only accepted answer; other
                            // matching replies keep the loop going.
                            if (stPacket.pData[1] == 0)
                            {
                                // MK pressed and measured
                                SetRadioBmpEnabled();
                                // Catching is switched off once the answer is in, undoing the true
                                // passed to SleepForReception.
                                m_UDPComm.m_bCatchMsgs = false;
                                bRetval = true;
                            }
                        }
                    }

                    if (m_UDPMsg == null)
                        return false;
                }

                Win32.ReleaseMessages();
            }

            // MK unlockedd
            m_bMKLocked = false;

            // RequestStatus runs only when the loop ends normally; the early returns leave the
            // status timer stopped.
            RequestStatus();

            return bRetval;
        }

        private void SendSystemOFFKey()
        {
            if (m_bMKLocked)
                return;

            StopTimerStatus();
            // The key indicator is dimmed and hidden and the system-off indicator shown, so only
            // the off indicator blinks during the exchange.
            SetRadioBmpDisabled();
            pictureBoxMKPressed.Visible = false;
            pictureBoxSOFF.Visible = true;

            // Keycode 10 is the fixed value sent for system off.
            SendTransportCommandForSystemOFF(10);

            // After the exchange the off indicator is dimmed and hidden again; RequestStatus
            // inside the send has already repositioned or hidden the key indicator.
            SetRadioBmpOFFDisabled();
            pictureBoxSOFF.Visible = false;
        }

        /// <summary>
        /// Same exchange as SendTransportCommandForMK, but it blinks pictureBoxSOFF; it shares
        /// m_bMKLocked and m_enMKState with the master-key path.
        /// </summary>
        private bool SendTransportCommandForSystemOFF(int keycode)
        {
            StCiNetPacket stPacket;
            bool bRetval = false;

            if (m_Device == null)
                return false;

            if (m_CiNetProtocol == null)
                return false;

            m_byKeycode = (byte)keycode;
            m_CiNetProtocol.SendHT_MSU_TransportWaitTimeout(m_Device.m_strIP, (byte)keycode, (byte)0);

            // MK pressed and locked
            m_bMKLocked = true;

            // Starts from the dimmed image so the first pass lights it.
            SetRadioBmpOFFDisabled();

            for (int i = 0; i < MAX_BLINK_TICKS && !bRetval; i++)
            {
                // Change the status of the received message.
                if (m_enMKState == EnRadioButtonState.RADIO_ON)
                    SetRadioBmpOFFDisabled();
                else if (m_enMKState == EnRadioButtonState.RADIO_DISABLE)
                    SetRadioBmpOFFEnabled();

                SleepForReception(300, true);

                if (m_UDPMsg == null)
                    return false;

                while (!bRetval && m_UDPMsg.GetMessage(out stPacket))
                {
                    if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                    {
                        var iPacketLen = (int)(Win32.ntohs(stPacket.stHeader.wPacketLen)) - 8;

                        if (iPacketLen != 0)
                        {
                            if (stPacket.pData[1] == 0)
                            {
                                // MK pressed and measured
                                SetRadioBmpEnabled();
                                // Stops message catching once the answer is accepted, as in the
                                // master-key loop.
                                m_UDPComm.m_bCatchMsgs = false;
                                bRetval = true;
                            }
                        }
                    }

                    if (m_UDPMsg == null)
                        return false;
                }

                Win32.ReleaseMessages();
            }

            // MK unlocked
            m_bMKLocked = false;

            RequestStatus();

            return bRetval;
        }

        /// <summary>
        /// Sends a function key with SendHT_MSU_Transport and no blinking or locking; it returns
        /// without doing anything while a master-key or system-off exchange holds the lock.
        /// </summary>
        private void SendFunctionKey(int keycode)
        {
            StCiNetPacket stPacket;
            bool bRetval = false;

            // The lock check comes before the device checks, so a click during an exchange sends
            // nothing.
            if (m_bMKLocked)
                return;

            if (m_Device == null)
                return;

            if (m_CiNetProtocol == null)
                return;

            m_CiNetProtocol.SendHT_MSU_Transport(m_Device.m_strIP, (byte)keycode, (byte)0);
            // Waits up to 300 ms (15 steps) and leaves message catching off afterwards.
            SleepForReception(300);

            if (m_UDPMsg == null)
                return;

            // Drains messages until one reply with a nonzero length is seen; messages after it
            // stay queued.
            while (!bRetval && m_UDPMsg.GetMessage(out stPacket))
            {
                if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    var iPacketLen = (int)(Win32.ntohs(stPacket.stHeader.wPacketLen)) - 8;

                    if (iPacketLen != 0)
                    {
                        bRetval = true;
                    }
                }

                if (m_UDPMsg == null)
                    return;
            }
        }

        /// <summary>
        /// Asks the device for its status, waits up to 500 ms and paints the indicators from the
        /// first matching reply, then re-arms the poll timer. The timer is re-armed even with no
        /// reply, except when a null check returns early.
        /// </summary>
        private void RequestStatus()
        {
            StCiNetPacket stPacket;
            bool bRetval = false;

            if (m_Device == null)
                return;

            if (m_CiNetProtocol == null)
                return;

            // The request goes to the discovered device's IP rather than to the broadcast address.
            m_CiNetProtocol.RequestHT_MSU_Status(m_Device.m_strIP);
            SleepForReception(TIMEOUT_BLINK);

            if (m_UDPMsg == null)
                return;

            while (!bRetval && m_UDPMsg.GetMessage(out stPacket))
            {
                if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    var iPacketLen = (int)(Win32.ntohs(stPacket.stHeader.wPacketLen)) - 8;

                    // For example, byte 0 = 0x05 shows SRC_1 and SRC_3 as RADIO_OFF and the other
                    // six sources as RADIO_ON.
                    if (iPacketLen != 0)
                    {
                        // Update Source status (active or not active)
                        SetRadioPictureState(EnRadioButton.SRC_1, (((stPacket.pData[0] & SRC_STATUS_1) == SRC_STATUS_1) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_2, (((stPacket.pData[0] & SRC_STATUS_2) == SRC_STATUS_2) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_3, (((stPacket.pData[0] & SRC_STATUS_3) == SRC_STATUS_3) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_4, (((stPacket.pData[0] & SRC_STATUS_4) == SRC_STATUS_4) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_5, (((stPacket.pData[0] & SRC_STATUS_5) == SRC_STATUS_5) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_6, (((stPacket.pData[0] & SRC_STATUS_6) == SRC_STATUS_6) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_TV, (((stPacket.pData[0] & SRC_STATUS_7) == SRC_STATUS_7) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));
                        SetRadioPictureState(EnRadioButton.SRC_RCV, (((stPacket.pData[0] & SRC_STATUS_8) == SRC_STATUS_8) ? EnRadioButtonState.RADIO_OFF : EnRadioButtonState.RADIO_ON));

                        // Update Relays status
                        SetRadioPictureState(EnRadioButton.OUT_RELAY_1, (((stPacket.pData[1] & RELAY_STATUS_1) == RELAY_STATUS_1) ? EnRadioButtonState.RADIO_ON : EnRadioButtonState.RADIO_OFF));
                        // For example, byte 1 = 0x09 sets bit 0 and bit 3, so relay 1 and 12V
                        // output 1 show RADIO_ON and the rest RADIO_OFF.
                        SetRadioPictureState(EnRadioButton.OUT_RELAY_2, (((stPacket.pData[1] & RELAY_STATUS_2) == RELAY_STATUS_2) ? EnRadioButtonState.RADIO_ON : EnRadioButtonState.RADIO_OFF));
                        SetRadioPictureState(EnRadioButton.OUT_RELAY_3, (((stPacket.pData[1] & RELAY_STATUS_3) == RELAY_STATUS_3) ? EnRadioButtonState.RADIO_ON : EnRadioButtonState.RADIO_OFF));

                        // Update 12V output status
                        SetRadioPictureState(EnRadioButton.OUT_12V_1, (((stPacket.pData[1] & VOLT_12_STATUS_1) == VOLT_12_STATUS_1) ? EnRadioButtonState.RADIO_ON : EnRadioButtonState.RADIO_OFF));
                        SetRadioPictureState(EnRadioButton.OUT_12V_2, (((stPacket.pData[1] & VOLT_12_STATUS_2) == VOLT_12_STATUS_2) ? EnRadioButtonState.RADIO_ON : EnRadioButtonState.RADIO_OFF));
                        SetRadioPictureState(EnRadioButton.OUT_12V_3, (((stPacket.pData[1] & VOLT_12_STATUS_3) == VOLT_12_STATUS_3) ? EnRadioButtonState.RADIO_ON : EnRadioButtonState.RADIO_OFF));

                        // Update last keycode pressed
                        if ((stPacket.pData[2] > 0 && stPacket.pData[2] <= 8) || (stPacket.pData[2] >= 80 && stPacket.pData[2] <= 83))
                            MoveRadioBmp(stPacket.pData[2]);
                        else
                        {
                            // Byte 2 outside 1–8 and 80–83 counts as no active key, so both key
                            // indicators are hidden.
                            pictureBoxMKPressed.Visible = false;
                            pictureBoxSOFF.Visible = false;
                        }

                        // Only the first matching reply is painted; any later ones stay queued.
                        bRetval = true;
                    }
                }

                if (m_UDPMsg == null)
                    return;
            }

            // Keeps polling going; because each tick stops the timer before calling here, only one
            // poll runs at a time.
            StartTimerStatus();
        }

        /// <summary>
        /// Arms the one-shot retry; timerFoundDevice_Tick stops it before retrying.
        /// </summary>
        private void StartTimerDevice()
        {
            timerFoundDevice.Interval = TIMEOUT_FIND_DEVICE;
            timerFoundDevice.Enabled = true;
        }

        private void StopTimerDevice()
        {
            timerFoundDevice.Enabled = false;
        }

        /// <summary>
        /// Stops the timer first so a slow discovery cannot overlap a second tick; DevicePresent
        /// re-arms it only if this attempt fails too.
        /// </summary>
        private void timerFoundDevice_Tick(object sender, EventArgs e)
        {
            StopTimerDevice();

            label1MacID.Text = "Trying to find a MSU";

            DevicePresent();
        }

        private void StartTimerStatus()
        {
            timerStatus.Interval = TIMEOUT_STATUS;
            timerStatus.Enabled = true;
        }

        private void StopTimerStatus()
        {
            timerStatus.Enabled = false;
        }

        /// <summary>
        /// Stopped before the request and re-armed by RequestStatus, giving a fixed gap between
        /// polls rather than a fixed rate.
        /// </summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            StopTimerStatus();

            RequestStatus();
        }
        /// <summary>
        /// The three timers were created with the components container, so disposing it disposes
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events. Button Tag strings carry the numbers the click
        /// handlers parse: master keys 1 to 12, function keys 13 to 30, and the system-off button
        /// "1", which its handler does not read. Timer intervals are left to the code that starts
        /// each timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemTest));
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelTransport = new System.Windows.Forms.Panel();
            this.nilesButtonRec = new PriroBex.ZalvazoButton();
            this.nilesButtonPause = new PriroBex.ZalvazoButton();
            this.nilesButtonRew = new PriroBex.ZalvazoButton();
            this.nilesButtonFFW = new PriroBex.ZalvazoButton();
            this.nilesButtonStop = new PriroBex.ZalvazoButton();
            this.nilesButtonPlay = new PriroBex.ZalvazoButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nilesShapeFunctionKeys = new PriroBex.ZalvazoShape();
            this.panel4 = new System.Windows.Forms.Panel();
            this.nilesButtonVolMinus = new PriroBex.ZalvazoButton();
            this.nilesButtonVolPlus = new PriroBex.ZalvazoButton();
            this.nilesButtonChMinus = new PriroBex.ZalvazoButton();
            this.nilesButtonChPlus = new PriroBex.ZalvazoButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.nilesButtonExit = new PriroBex.ZalvazoButton();
            this.nilesButtonInfo = new PriroBex.ZalvazoButton();
            this.nilesButtonGuide = new PriroBex.ZalvazoButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nilesButtonSelect = new PriroBex.ZalvazoButton();
            this.nilesButtonLeft = new PriroBex.ZalvazoButton();
            this.nilesButtonRight = new PriroBex.ZalvazoButton();
            this.nilesButtonDown = new PriroBex.ZalvazoButton();
            this.nilesButtonUp = new PriroBex.ZalvazoButton();
            this.panelSystemIndicator = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label1MacID = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBoxConnected = new System.Windows.Forms.PictureBox();
            this.labelConnected = new System.Windows.Forms.Label();
            this.nilesShapeConnectionStatus = new PriroBex.ZalvazoShape();
            this.nilesShapeIndicator = new PriroBex.ZalvazoShape();
            this.panelRelay = new System.Windows.Forms.Panel();
            this.pictureBoxR3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxR2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxR1 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.nilesShapeRelay = new PriroBex.ZalvazoShape();
            this.panel12VOutput = new System.Windows.Forms.Panel();
            this.pictureBox12V3 = new System.Windows.Forms.PictureBox();
            this.pictureBox12V2 = new System.Windows.Forms.PictureBox();
            this.pictureBox12V1 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nilesShape12V = new PriroBex.ZalvazoShape();
            this.panelSourceIndicator = new System.Windows.Forms.Panel();
            this.pictureBoxS6 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS5 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS8 = new System.Windows.Forms.PictureBox();
            this.pictureBoxS7 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nilesShapeSourceIndicator = new PriroBex.ZalvazoShape();
            this.panelMK = new System.Windows.Forms.Panel();
            this.pictureBoxMKPressed = new System.Windows.Forms.PictureBox();
            this.nilesButtonMK12 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK11 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK10 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK9 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK8 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK7 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK6 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK5 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK4 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK3 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK2 = new PriroBex.ZalvazoButton();
            this.nilesButtonMK1 = new PriroBex.ZalvazoButton();
            this.nilesShapeMK = new PriroBex.ZalvazoShape();
            this.timerFoundDevice = new System.Windows.Forms.Timer(this.components);
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.panelSysOFF = new System.Windows.Forms.Panel();
            this.pictureBoxSOFF = new System.Windows.Forms.PictureBox();
            this.nilesButtonSystemOFF = new PriroBex.ZalvazoButton();
            this.timerStartSystemTest = new System.Windows.Forms.Timer(this.components);
            this.panelTransport.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelSystemIndicator.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnected)).BeginInit();
            this.panelRelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxR3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxR2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxR1)).BeginInit();
            this.panel12VOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12V3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12V2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12V1)).BeginInit();
            this.panelSourceIndicator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS7)).BeginInit();
            this.panelMK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMKPressed)).BeginInit();
            this.panelSysOFF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSOFF)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(237, 14);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(545, 58);
            this.labelTitle.TabIndex = 12;
            this.labelTitle.Text = "Test Basic System Functionality by Clicking a \r\nMaster Key and Applicable Functi" +
    "on Keys";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTransport
            // 
            this.panelTransport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelTransport.Controls.Add(this.nilesButtonRec);
            this.panelTransport.Controls.Add(this.nilesButtonPause);
            this.panelTransport.Controls.Add(this.nilesButtonRew);
            this.panelTransport.Controls.Add(this.nilesButtonFFW);
            this.panelTransport.Controls.Add(this.nilesButtonStop);
            this.panelTransport.Controls.Add(this.nilesButtonPlay);
            this.panelTransport.Location = new System.Drawing.Point(28, 39);
            this.panelTransport.Name = "panelTransport";
            this.panelTransport.Size = new System.Drawing.Size(115, 220);
            this.panelTransport.TabIndex = 27;
            // 
            // nilesButtonRec
            // 
            this.nilesButtonRec.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonRec.Location = new System.Drawing.Point(17, 182);
            this.nilesButtonRec.Name = "nilesButtonRec";
            this.nilesButtonRec.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonRec.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonRec.TabIndex = 44;
            this.nilesButtonRec.TabStop = false;
            this.nilesButtonRec.Tag = "18";
            this.nilesButtonRec.Text = "REC";
            this.nilesButtonRec.UseVisualStyleBackColor = true;
            this.nilesButtonRec.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonPause
            // 
            this.nilesButtonPause.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonPause.Location = new System.Drawing.Point(17, 147);
            this.nilesButtonPause.Name = "nilesButtonPause";
            this.nilesButtonPause.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonPause.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonPause.TabIndex = 43;
            this.nilesButtonPause.TabStop = false;
            this.nilesButtonPause.Tag = "17";
            this.nilesButtonPause.Text = "PAUSE";
            this.nilesButtonPause.UseVisualStyleBackColor = true;
            this.nilesButtonPause.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonRew
            // 
            this.nilesButtonRew.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonRew.Location = new System.Drawing.Point(17, 112);
            this.nilesButtonRew.Name = "nilesButtonRew";
            this.nilesButtonRew.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonRew.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonRew.TabIndex = 42;
            this.nilesButtonRew.TabStop = false;
            this.nilesButtonRew.Tag = "16";
            this.nilesButtonRew.Text = "REW";
            this.nilesButtonRew.UseVisualStyleBackColor = true;
            this.nilesButtonRew.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonFFW
            // 
            this.nilesButtonFFW.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonFFW.Location = new System.Drawing.Point(17, 77);
            this.nilesButtonFFW.Name = "nilesButtonFFW";
            this.nilesButtonFFW.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonFFW.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonFFW.TabIndex = 41;
            this.nilesButtonFFW.TabStop = false;
            this.nilesButtonFFW.Tag = "15";
            this.nilesButtonFFW.Text = "FFW";
            this.nilesButtonFFW.UseVisualStyleBackColor = true;
            this.nilesButtonFFW.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonStop
            // 
            this.nilesButtonStop.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonStop.Location = new System.Drawing.Point(17, 42);
            this.nilesButtonStop.Name = "nilesButtonStop";
            this.nilesButtonStop.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonStop.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonStop.TabIndex = 40;
            this.nilesButtonStop.TabStop = false;
            this.nilesButtonStop.Tag = "14";
            this.nilesButtonStop.Text = "STOP";
            this.nilesButtonStop.UseVisualStyleBackColor = true;
            this.nilesButtonStop.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonPlay
            // 
            this.nilesButtonPlay.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonPlay.Location = new System.Drawing.Point(17, 7);
            this.nilesButtonPlay.Name = "nilesButtonPlay";
            this.nilesButtonPlay.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonPlay.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonPlay.TabIndex = 39;
            this.nilesButtonPlay.TabStop = false;
            this.nilesButtonPlay.Tag = "13";
            this.nilesButtonPlay.Text = "PLAY";
            this.nilesButtonPlay.UseVisualStyleBackColor = true;
            this.nilesButtonPlay.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.panel1.Controls.Add(this.nilesShapeFunctionKeys);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panelTransport);
            this.panel1.Location = new System.Drawing.Point(301, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(596, 272);
            this.panel1.TabIndex = 28;
            // 
            // nilesShapeFunctionKeys
            // 
            this.nilesShapeFunctionKeys.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeFunctionKeys.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeFunctionKeys.Cut = 4;
            this.nilesShapeFunctionKeys.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeFunctionKeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeFunctionKeys.Location = new System.Drawing.Point(4, 4);
            this.nilesShapeFunctionKeys.Name = "nilesShapeFunctionKeys";
            this.nilesShapeFunctionKeys.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeFunctionKeys.Size = new System.Drawing.Size(586, 28);
            this.nilesShapeFunctionKeys.TabIndex = 31;
            this.nilesShapeFunctionKeys.Text = "Function Keys";
            this.nilesShapeFunctionKeys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.nilesButtonVolMinus);
            this.panel4.Controls.Add(this.nilesButtonVolPlus);
            this.panel4.Controls.Add(this.nilesButtonChMinus);
            this.panel4.Controls.Add(this.nilesButtonChPlus);
            this.panel4.Location = new System.Drawing.Point(454, 39);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(115, 220);
            this.panel4.TabIndex = 30;
            // 
            // nilesButtonVolMinus
            // 
            this.nilesButtonVolMinus.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonVolMinus.Location = new System.Drawing.Point(17, 112);
            this.nilesButtonVolMinus.Name = "nilesButtonVolMinus";
            this.nilesButtonVolMinus.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonVolMinus.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonVolMinus.TabIndex = 51;
            this.nilesButtonVolMinus.TabStop = false;
            this.nilesButtonVolMinus.Tag = "30";
            this.nilesButtonVolMinus.Text = "VOLUME -";
            this.nilesButtonVolMinus.UseVisualStyleBackColor = true;
            this.nilesButtonVolMinus.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonVolPlus
            // 
            this.nilesButtonVolPlus.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonVolPlus.Location = new System.Drawing.Point(17, 77);
            this.nilesButtonVolPlus.Name = "nilesButtonVolPlus";
            this.nilesButtonVolPlus.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonVolPlus.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonVolPlus.TabIndex = 50;
            this.nilesButtonVolPlus.TabStop = false;
            this.nilesButtonVolPlus.Tag = "29";
            this.nilesButtonVolPlus.Text = "VOLUME +";
            this.nilesButtonVolPlus.UseVisualStyleBackColor = true;
            this.nilesButtonVolPlus.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonChMinus
            // 
            this.nilesButtonChMinus.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonChMinus.Location = new System.Drawing.Point(17, 42);
            this.nilesButtonChMinus.Name = "nilesButtonChMinus";
            this.nilesButtonChMinus.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonChMinus.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonChMinus.TabIndex = 49;
            this.nilesButtonChMinus.TabStop = false;
            this.nilesButtonChMinus.Tag = "28";
            this.nilesButtonChMinus.Text = "CHANNEL -";
            this.nilesButtonChMinus.UseVisualStyleBackColor = true;
            this.nilesButtonChMinus.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonChPlus
            // 
            this.nilesButtonChPlus.AllowDrop = true;
            this.nilesButtonChPlus.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonChPlus.Location = new System.Drawing.Point(17, 7);
            this.nilesButtonChPlus.Name = "nilesButtonChPlus";
            this.nilesButtonChPlus.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonChPlus.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonChPlus.TabIndex = 48;
            this.nilesButtonChPlus.TabStop = false;
            this.nilesButtonChPlus.Tag = "27";
            this.nilesButtonChPlus.Text = "CHANNEL +";
            this.nilesButtonChPlus.UseVisualStyleBackColor = true;
            this.nilesButtonChPlus.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.nilesButtonExit);
            this.panel3.Controls.Add(this.nilesButtonInfo);
            this.panel3.Controls.Add(this.nilesButtonGuide);
            this.panel3.Location = new System.Drawing.Point(312, 39);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(115, 220);
            this.panel3.TabIndex = 29;
            // 
            // nilesButtonExit
            // 
            this.nilesButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonExit.Location = new System.Drawing.Point(17, 77);
            this.nilesButtonExit.Name = "nilesButtonExit";
            this.nilesButtonExit.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonExit.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonExit.TabIndex = 49;
            this.nilesButtonExit.TabStop = false;
            this.nilesButtonExit.Tag = "26";
            this.nilesButtonExit.Text = "EXIT";
            this.nilesButtonExit.UseVisualStyleBackColor = true;
            this.nilesButtonExit.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonInfo
            // 
            this.nilesButtonInfo.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonInfo.Location = new System.Drawing.Point(17, 42);
            this.nilesButtonInfo.Name = "nilesButtonInfo";
            this.nilesButtonInfo.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonInfo.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonInfo.TabIndex = 48;
            this.nilesButtonInfo.TabStop = false;
            this.nilesButtonInfo.Tag = "25";
            this.nilesButtonInfo.Text = "INFO";
            this.nilesButtonInfo.UseVisualStyleBackColor = true;
            this.nilesButtonInfo.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonGuide
            // 
            this.nilesButtonGuide.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonGuide.Location = new System.Drawing.Point(17, 7);
            this.nilesButtonGuide.Name = "nilesButtonGuide";
            this.nilesButtonGuide.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonGuide.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonGuide.TabIndex = 47;
            this.nilesButtonGuide.TabStop = false;
            this.nilesButtonGuide.Tag = "24";
            this.nilesButtonGuide.Text = "GUIDE";
            this.nilesButtonGuide.UseVisualStyleBackColor = true;
            this.nilesButtonGuide.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.nilesButtonSelect);
            this.panel2.Controls.Add(this.nilesButtonLeft);
            this.panel2.Controls.Add(this.nilesButtonRight);
            this.panel2.Controls.Add(this.nilesButtonDown);
            this.panel2.Controls.Add(this.nilesButtonUp);
            this.panel2.Location = new System.Drawing.Point(170, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(115, 220);
            this.panel2.TabIndex = 28;
            // 
            // nilesButtonSelect
            // 
            this.nilesButtonSelect.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonSelect.Location = new System.Drawing.Point(17, 147);
            this.nilesButtonSelect.Name = "nilesButtonSelect";
            this.nilesButtonSelect.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonSelect.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonSelect.TabIndex = 48;
            this.nilesButtonSelect.TabStop = false;
            this.nilesButtonSelect.Tag = "23";
            this.nilesButtonSelect.Text = "SELECT";
            this.nilesButtonSelect.UseVisualStyleBackColor = true;
            this.nilesButtonSelect.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonLeft
            // 
            this.nilesButtonLeft.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonLeft.Location = new System.Drawing.Point(17, 112);
            this.nilesButtonLeft.Name = "nilesButtonLeft";
            this.nilesButtonLeft.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonLeft.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonLeft.TabIndex = 47;
            this.nilesButtonLeft.TabStop = false;
            this.nilesButtonLeft.Tag = "22";
            this.nilesButtonLeft.Text = "LEFT";
            this.nilesButtonLeft.UseVisualStyleBackColor = true;
            this.nilesButtonLeft.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonRight
            // 
            this.nilesButtonRight.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonRight.Location = new System.Drawing.Point(17, 77);
            this.nilesButtonRight.Name = "nilesButtonRight";
            this.nilesButtonRight.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonRight.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonRight.TabIndex = 46;
            this.nilesButtonRight.TabStop = false;
            this.nilesButtonRight.Tag = "21";
            this.nilesButtonRight.Text = "RIGHT";
            this.nilesButtonRight.UseVisualStyleBackColor = true;
            this.nilesButtonRight.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonDown
            // 
            this.nilesButtonDown.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonDown.Location = new System.Drawing.Point(17, 42);
            this.nilesButtonDown.Name = "nilesButtonDown";
            this.nilesButtonDown.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonDown.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonDown.TabIndex = 45;
            this.nilesButtonDown.TabStop = false;
            this.nilesButtonDown.Tag = "20";
            this.nilesButtonDown.Text = "DOWN";
            this.nilesButtonDown.UseVisualStyleBackColor = true;
            this.nilesButtonDown.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // nilesButtonUp
            // 
            this.nilesButtonUp.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonUp.Location = new System.Drawing.Point(17, 7);
            this.nilesButtonUp.Name = "nilesButtonUp";
            this.nilesButtonUp.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonUp.Size = new System.Drawing.Size(80, 30);
            this.nilesButtonUp.TabIndex = 44;
            this.nilesButtonUp.TabStop = false;
            this.nilesButtonUp.Tag = "19";
            this.nilesButtonUp.Text = "UP";
            this.nilesButtonUp.UseVisualStyleBackColor = true;
            this.nilesButtonUp.Click += new System.EventHandler(this.buttonFunction_Click);
            // 
            // panelSystemIndicator
            // 
            this.panelSystemIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.panelSystemIndicator.Controls.Add(this.panel5);
            this.panelSystemIndicator.Controls.Add(this.nilesShapeIndicator);
            this.panelSystemIndicator.Controls.Add(this.panelRelay);
            this.panelSystemIndicator.Controls.Add(this.panel12VOutput);
            this.panelSystemIndicator.Controls.Add(this.panelSourceIndicator);
            this.panelSystemIndicator.Location = new System.Drawing.Point(301, 368);
            this.panelSystemIndicator.Name = "panelSystemIndicator";
            this.panelSystemIndicator.Size = new System.Drawing.Size(596, 255);
            this.panelSystemIndicator.TabIndex = 29;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.label1MacID);
            this.panel5.Controls.Add(this.label15);
            this.panel5.Controls.Add(this.pictureBoxConnected);
            this.panel5.Controls.Add(this.labelConnected);
            this.panel5.Controls.Add(this.nilesShapeConnectionStatus);
            this.panel5.Location = new System.Drawing.Point(223, 162);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(347, 85);
            this.panel5.TabIndex = 31;
            // 
            // label1MacID
            // 
            this.label1MacID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1MacID.Location = new System.Drawing.Point(129, 57);
            this.label1MacID.Name = "label1MacID";
            this.label1MacID.Size = new System.Drawing.Size(208, 20);
            this.label1MacID.TabIndex = 44;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(4, 58);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(119, 13);
            this.label15.TabIndex = 43;
            this.label15.Text = "Mac ID of HT-MSU:";
            // 
            // pictureBoxConnected
            // 
            this.pictureBoxConnected.Image = global::HTConfig.Properties.Resources.radio_button_dis;
            this.pictureBoxConnected.Location = new System.Drawing.Point(129, 35);
            this.pictureBoxConnected.Name = "pictureBoxConnected";
            this.pictureBoxConnected.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxConnected.TabIndex = 42;
            this.pictureBoxConnected.TabStop = false;
            // 
            // labelConnected
            // 
            this.labelConnected.AutoSize = true;
            this.labelConnected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConnected.Location = new System.Drawing.Point(55, 35);
            this.labelConnected.Name = "labelConnected";
            this.labelConnected.Size = new System.Drawing.Size(68, 13);
            this.labelConnected.TabIndex = 39;
            this.labelConnected.Text = "Connected";
            // 
            // nilesShapeConnectionStatus
            // 
            this.nilesShapeConnectionStatus.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeConnectionStatus.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeConnectionStatus.Cut = 4;
            this.nilesShapeConnectionStatus.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeConnectionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeConnectionStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nilesShapeConnectionStatus.Location = new System.Drawing.Point(3, 5);
            this.nilesShapeConnectionStatus.Name = "nilesShapeConnectionStatus";
            this.nilesShapeConnectionStatus.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeConnectionStatus.Size = new System.Drawing.Size(334, 23);
            this.nilesShapeConnectionStatus.TabIndex = 26;
            this.nilesShapeConnectionStatus.Text = "Connection Status";
            this.nilesShapeConnectionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShapeIndicator
            // 
            this.nilesShapeIndicator.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeIndicator.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeIndicator.Cut = 4;
            this.nilesShapeIndicator.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeIndicator.Location = new System.Drawing.Point(6, 6);
            this.nilesShapeIndicator.Name = "nilesShapeIndicator";
            this.nilesShapeIndicator.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeIndicator.Size = new System.Drawing.Size(586, 28);
            this.nilesShapeIndicator.TabIndex = 30;
            this.nilesShapeIndicator.Text = "System Indicators";
            this.nilesShapeIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelRelay
            // 
            this.panelRelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelRelay.Controls.Add(this.pictureBoxR3);
            this.panelRelay.Controls.Add(this.pictureBoxR2);
            this.panelRelay.Controls.Add(this.pictureBoxR1);
            this.panelRelay.Controls.Add(this.label12);
            this.panelRelay.Controls.Add(this.label13);
            this.panelRelay.Controls.Add(this.label14);
            this.panelRelay.Controls.Add(this.nilesShapeRelay);
            this.panelRelay.Location = new System.Drawing.Point(412, 40);
            this.panelRelay.Name = "panelRelay";
            this.panelRelay.Size = new System.Drawing.Size(158, 110);
            this.panelRelay.TabIndex = 29;
            // 
            // pictureBoxR3
            // 
            this.pictureBoxR3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxR3.Image")));
            this.pictureBoxR3.Location = new System.Drawing.Point(108, 84);
            this.pictureBoxR3.Name = "pictureBoxR3";
            this.pictureBoxR3.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxR3.TabIndex = 50;
            this.pictureBoxR3.TabStop = false;
            // 
            // pictureBoxR2
            // 
            this.pictureBoxR2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxR2.Image")));
            this.pictureBoxR2.Location = new System.Drawing.Point(108, 63);
            this.pictureBoxR2.Name = "pictureBoxR2";
            this.pictureBoxR2.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxR2.TabIndex = 49;
            this.pictureBoxR2.TabStop = false;
            // 
            // pictureBoxR1
            // 
            this.pictureBoxR1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxR1.Image")));
            this.pictureBoxR1.Location = new System.Drawing.Point(108, 42);
            this.pictureBoxR1.Name = "pictureBoxR1";
            this.pictureBoxR1.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxR1.TabIndex = 48;
            this.pictureBoxR1.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(33, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 13);
            this.label12.TabIndex = 47;
            this.label12.Text = "Relay #3";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(33, 63);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 13);
            this.label13.TabIndex = 46;
            this.label13.Text = "Relay #2";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(34, 42);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(50, 13);
            this.label14.TabIndex = 45;
            this.label14.Text = "Relay #1";
            // 
            // nilesShapeRelay
            // 
            this.nilesShapeRelay.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeRelay.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeRelay.Cut = 4;
            this.nilesShapeRelay.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeRelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeRelay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nilesShapeRelay.Location = new System.Drawing.Point(3, 5);
            this.nilesShapeRelay.Name = "nilesShapeRelay";
            this.nilesShapeRelay.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeRelay.Size = new System.Drawing.Size(150, 23);
            this.nilesShapeRelay.TabIndex = 27;
            this.nilesShapeRelay.Text = "Assignable Relays";
            this.nilesShapeRelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel12VOutput
            // 
            this.panel12VOutput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel12VOutput.Controls.Add(this.pictureBox12V3);
            this.panel12VOutput.Controls.Add(this.pictureBox12V2);
            this.panel12VOutput.Controls.Add(this.pictureBox12V1);
            this.panel12VOutput.Controls.Add(this.label9);
            this.panel12VOutput.Controls.Add(this.label10);
            this.panel12VOutput.Controls.Add(this.label11);
            this.panel12VOutput.Controls.Add(this.nilesShape12V);
            this.panel12VOutput.Location = new System.Drawing.Point(223, 40);
            this.panel12VOutput.Name = "panel12VOutput";
            this.panel12VOutput.Size = new System.Drawing.Size(158, 110);
            this.panel12VOutput.TabIndex = 28;
            // 
            // pictureBox12V3
            // 
            this.pictureBox12V3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12V3.Image")));
            this.pictureBox12V3.Location = new System.Drawing.Point(108, 84);
            this.pictureBox12V3.Name = "pictureBox12V3";
            this.pictureBox12V3.Size = new System.Drawing.Size(15, 15);
            this.pictureBox12V3.TabIndex = 44;
            this.pictureBox12V3.TabStop = false;
            // 
            // pictureBox12V2
            // 
            this.pictureBox12V2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12V2.Image")));
            this.pictureBox12V2.Location = new System.Drawing.Point(108, 63);
            this.pictureBox12V2.Name = "pictureBox12V2";
            this.pictureBox12V2.Size = new System.Drawing.Size(15, 15);
            this.pictureBox12V2.TabIndex = 43;
            this.pictureBox12V2.TabStop = false;
            // 
            // pictureBox12V1
            // 
            this.pictureBox12V1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox12V1.Image")));
            this.pictureBox12V1.Location = new System.Drawing.Point(108, 42);
            this.pictureBox12V1.Name = "pictureBox12V1";
            this.pictureBox12V1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox12V1.TabIndex = 42;
            this.pictureBox12V1.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(33, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 41;
            this.label9.Text = "12V #3";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(33, 63);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = "12V #2";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(34, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 13);
            this.label11.TabIndex = 39;
            this.label11.Text = "12V #1";
            // 
            // nilesShape12V
            // 
            this.nilesShape12V.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape12V.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape12V.Cut = 4;
            this.nilesShape12V.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape12V.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape12V.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nilesShape12V.Location = new System.Drawing.Point(3, 5);
            this.nilesShape12V.Name = "nilesShape12V";
            this.nilesShape12V.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape12V.Size = new System.Drawing.Size(150, 23);
            this.nilesShape12V.TabIndex = 26;
            this.nilesShape12V.Text = "Assignable 12V Output";
            this.nilesShape12V.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSourceIndicator
            // 
            this.panelSourceIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.panelSourceIndicator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS6);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS5);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS4);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS3);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS2);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS1);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS8);
            this.panelSourceIndicator.Controls.Add(this.pictureBoxS7);
            this.panelSourceIndicator.Controls.Add(this.label8);
            this.panelSourceIndicator.Controls.Add(this.label7);
            this.panelSourceIndicator.Controls.Add(this.label6);
            this.panelSourceIndicator.Controls.Add(this.label5);
            this.panelSourceIndicator.Controls.Add(this.label4);
            this.panelSourceIndicator.Controls.Add(this.label3);
            this.panelSourceIndicator.Controls.Add(this.label2);
            this.panelSourceIndicator.Controls.Add(this.label1);
            this.panelSourceIndicator.Controls.Add(this.nilesShapeSourceIndicator);
            this.panelSourceIndicator.Location = new System.Drawing.Point(24, 40);
            this.panelSourceIndicator.Name = "panelSourceIndicator";
            this.panelSourceIndicator.Size = new System.Drawing.Size(169, 208);
            this.panelSourceIndicator.TabIndex = 27;
            // 
            // pictureBoxS6
            // 
            this.pictureBoxS6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS6.Image")));
            this.pictureBoxS6.Location = new System.Drawing.Point(113, 184);
            this.pictureBoxS6.Name = "pictureBoxS6";
            this.pictureBoxS6.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS6.TabIndex = 43;
            this.pictureBoxS6.TabStop = false;
            // 
            // pictureBoxS5
            // 
            this.pictureBoxS5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS5.Image")));
            this.pictureBoxS5.Location = new System.Drawing.Point(113, 163);
            this.pictureBoxS5.Name = "pictureBoxS5";
            this.pictureBoxS5.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS5.TabIndex = 42;
            this.pictureBoxS5.TabStop = false;
            // 
            // pictureBoxS4
            // 
            this.pictureBoxS4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS4.Image")));
            this.pictureBoxS4.Location = new System.Drawing.Point(113, 142);
            this.pictureBoxS4.Name = "pictureBoxS4";
            this.pictureBoxS4.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS4.TabIndex = 41;
            this.pictureBoxS4.TabStop = false;
            // 
            // pictureBoxS3
            // 
            this.pictureBoxS3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS3.Image")));
            this.pictureBoxS3.Location = new System.Drawing.Point(113, 121);
            this.pictureBoxS3.Name = "pictureBoxS3";
            this.pictureBoxS3.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS3.TabIndex = 40;
            this.pictureBoxS3.TabStop = false;
            // 
            // pictureBoxS2
            // 
            this.pictureBoxS2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS2.Image")));
            this.pictureBoxS2.Location = new System.Drawing.Point(113, 100);
            this.pictureBoxS2.Name = "pictureBoxS2";
            this.pictureBoxS2.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS2.TabIndex = 39;
            this.pictureBoxS2.TabStop = false;
            // 
            // pictureBoxS1
            // 
            this.pictureBoxS1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS1.Image")));
            this.pictureBoxS1.Location = new System.Drawing.Point(113, 79);
            this.pictureBoxS1.Name = "pictureBoxS1";
            this.pictureBoxS1.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS1.TabIndex = 38;
            this.pictureBoxS1.TabStop = false;
            // 
            // pictureBoxS8
            // 
            this.pictureBoxS8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS8.Image")));
            this.pictureBoxS8.Location = new System.Drawing.Point(113, 58);
            this.pictureBoxS8.Name = "pictureBoxS8";
            this.pictureBoxS8.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS8.TabIndex = 37;
            this.pictureBoxS8.TabStop = false;
            // 
            // pictureBoxS7
            // 
            this.pictureBoxS7.ErrorImage = global::HTConfig.Properties.Resources.radio_button_off;
            this.pictureBoxS7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxS7.Image")));
            this.pictureBoxS7.Location = new System.Drawing.Point(113, 37);
            this.pictureBoxS7.Name = "pictureBoxS7";
            this.pictureBoxS7.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxS7.TabIndex = 36;
            this.pictureBoxS7.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(38, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 33;
            this.label8.Text = "SRC6";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(38, 163);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 32;
            this.label7.Text = "SRC5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "SRC4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "SRC3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "SRC2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "SRC1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "RCV/8";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "TV/7";
            // 
            // nilesShapeSourceIndicator
            // 
            this.nilesShapeSourceIndicator.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeSourceIndicator.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeSourceIndicator.Cut = 4;
            this.nilesShapeSourceIndicator.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeSourceIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeSourceIndicator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nilesShapeSourceIndicator.Location = new System.Drawing.Point(3, 4);
            this.nilesShapeSourceIndicator.Name = "nilesShapeSourceIndicator";
            this.nilesShapeSourceIndicator.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeSourceIndicator.Size = new System.Drawing.Size(160, 23);
            this.nilesShapeSourceIndicator.TabIndex = 25;
            this.nilesShapeSourceIndicator.Text = "Source Status Indicators";
            this.nilesShapeSourceIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelMK
            // 
            this.panelMK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.panelMK.Controls.Add(this.pictureBoxMKPressed);
            this.panelMK.Controls.Add(this.nilesButtonMK12);
            this.panelMK.Controls.Add(this.nilesButtonMK11);
            this.panelMK.Controls.Add(this.nilesButtonMK10);
            this.panelMK.Controls.Add(this.nilesButtonMK9);
            this.panelMK.Controls.Add(this.nilesButtonMK8);
            this.panelMK.Controls.Add(this.nilesButtonMK7);
            this.panelMK.Controls.Add(this.nilesButtonMK6);
            this.panelMK.Controls.Add(this.nilesButtonMK5);
            this.panelMK.Controls.Add(this.nilesButtonMK4);
            this.panelMK.Controls.Add(this.nilesButtonMK3);
            this.panelMK.Controls.Add(this.nilesButtonMK2);
            this.panelMK.Controls.Add(this.nilesButtonMK1);
            this.panelMK.Controls.Add(this.nilesShapeMK);
            this.panelMK.Location = new System.Drawing.Point(109, 90);
            this.panelMK.Name = "panelMK";
            this.panelMK.Size = new System.Drawing.Size(159, 456);
            this.panelMK.TabIndex = 30;
            // 
            // pictureBoxMKPressed
            // 
            this.pictureBoxMKPressed.ErrorImage = global::HTConfig.Properties.Resources.radio_button_off;
            this.pictureBoxMKPressed.Image = global::HTConfig.Properties.Resources.radio_button_dis;
            this.pictureBoxMKPressed.Location = new System.Drawing.Point(137, 42);
            this.pictureBoxMKPressed.Name = "pictureBoxMKPressed";
            this.pictureBoxMKPressed.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxMKPressed.TabIndex = 44;
            this.pictureBoxMKPressed.TabStop = false;
            // 
            // nilesButtonMK12
            // 
            this.nilesButtonMK12.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK12.Location = new System.Drawing.Point(14, 420);
            this.nilesButtonMK12.Name = "nilesButtonMK12";
            this.nilesButtonMK12.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK12.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK12.TabIndex = 44;
            this.nilesButtonMK12.TabStop = false;
            this.nilesButtonMK12.Tag = "12";
            this.nilesButtonMK12.UseVisualStyleBackColor = true;
            this.nilesButtonMK12.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK11
            // 
            this.nilesButtonMK11.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK11.Location = new System.Drawing.Point(14, 385);
            this.nilesButtonMK11.Name = "nilesButtonMK11";
            this.nilesButtonMK11.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK11.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK11.TabIndex = 43;
            this.nilesButtonMK11.TabStop = false;
            this.nilesButtonMK11.Tag = "11";
            this.nilesButtonMK11.UseVisualStyleBackColor = true;
            this.nilesButtonMK11.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK10
            // 
            this.nilesButtonMK10.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK10.Location = new System.Drawing.Point(14, 350);
            this.nilesButtonMK10.Name = "nilesButtonMK10";
            this.nilesButtonMK10.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK10.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK10.TabIndex = 42;
            this.nilesButtonMK10.TabStop = false;
            this.nilesButtonMK10.Tag = "10";
            this.nilesButtonMK10.UseVisualStyleBackColor = true;
            this.nilesButtonMK10.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK9
            // 
            this.nilesButtonMK9.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK9.Location = new System.Drawing.Point(14, 315);
            this.nilesButtonMK9.Name = "nilesButtonMK9";
            this.nilesButtonMK9.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK9.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK9.TabIndex = 41;
            this.nilesButtonMK9.TabStop = false;
            this.nilesButtonMK9.Tag = "9";
            this.nilesButtonMK9.UseVisualStyleBackColor = true;
            this.nilesButtonMK9.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK8
            // 
            this.nilesButtonMK8.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK8.Location = new System.Drawing.Point(14, 280);
            this.nilesButtonMK8.Name = "nilesButtonMK8";
            this.nilesButtonMK8.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK8.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK8.TabIndex = 40;
            this.nilesButtonMK8.TabStop = false;
            this.nilesButtonMK8.Tag = "8";
            this.nilesButtonMK8.UseVisualStyleBackColor = true;
            this.nilesButtonMK8.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK7
            // 
            this.nilesButtonMK7.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK7.Location = new System.Drawing.Point(14, 245);
            this.nilesButtonMK7.Name = "nilesButtonMK7";
            this.nilesButtonMK7.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK7.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK7.TabIndex = 39;
            this.nilesButtonMK7.TabStop = false;
            this.nilesButtonMK7.Tag = "7";
            this.nilesButtonMK7.UseVisualStyleBackColor = true;
            this.nilesButtonMK7.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK6
            // 
            this.nilesButtonMK6.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK6.Location = new System.Drawing.Point(14, 210);
            this.nilesButtonMK6.Name = "nilesButtonMK6";
            this.nilesButtonMK6.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK6.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK6.TabIndex = 38;
            this.nilesButtonMK6.TabStop = false;
            this.nilesButtonMK6.Tag = "6";
            this.nilesButtonMK6.UseVisualStyleBackColor = true;
            this.nilesButtonMK6.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK5
            // 
            this.nilesButtonMK5.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK5.Location = new System.Drawing.Point(14, 175);
            this.nilesButtonMK5.Name = "nilesButtonMK5";
            this.nilesButtonMK5.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK5.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK5.TabIndex = 37;
            this.nilesButtonMK5.TabStop = false;
            this.nilesButtonMK5.Tag = "5";
            this.nilesButtonMK5.UseVisualStyleBackColor = true;
            this.nilesButtonMK5.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK4
            // 
            this.nilesButtonMK4.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK4.Location = new System.Drawing.Point(14, 140);
            this.nilesButtonMK4.Name = "nilesButtonMK4";
            this.nilesButtonMK4.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK4.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK4.TabIndex = 36;
            this.nilesButtonMK4.TabStop = false;
            this.nilesButtonMK4.Tag = "4";
            this.nilesButtonMK4.UseVisualStyleBackColor = true;
            this.nilesButtonMK4.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK3
            // 
            this.nilesButtonMK3.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK3.Location = new System.Drawing.Point(14, 105);
            this.nilesButtonMK3.Name = "nilesButtonMK3";
            this.nilesButtonMK3.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK3.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK3.TabIndex = 35;
            this.nilesButtonMK3.TabStop = false;
            this.nilesButtonMK3.Tag = "3";
            this.nilesButtonMK3.UseVisualStyleBackColor = true;
            this.nilesButtonMK3.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK2
            // 
            this.nilesButtonMK2.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK2.Location = new System.Drawing.Point(14, 70);
            this.nilesButtonMK2.Name = "nilesButtonMK2";
            this.nilesButtonMK2.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK2.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK2.TabIndex = 34;
            this.nilesButtonMK2.TabStop = false;
            this.nilesButtonMK2.Tag = "2";
            this.nilesButtonMK2.UseVisualStyleBackColor = true;
            this.nilesButtonMK2.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesButtonMK1
            // 
            this.nilesButtonMK1.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonMK1.Location = new System.Drawing.Point(14, 35);
            this.nilesButtonMK1.Name = "nilesButtonMK1";
            this.nilesButtonMK1.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonMK1.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonMK1.TabIndex = 33;
            this.nilesButtonMK1.TabStop = false;
            this.nilesButtonMK1.Tag = "1";
            this.nilesButtonMK1.UseVisualStyleBackColor = true;
            this.nilesButtonMK1.Click += new System.EventHandler(this.buttonMK_Click);
            // 
            // nilesShapeMK
            // 
            this.nilesShapeMK.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMK.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMK.Cut = 4;
            this.nilesShapeMK.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeMK.Location = new System.Drawing.Point(2, 5);
            this.nilesShapeMK.Name = "nilesShapeMK";
            this.nilesShapeMK.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMK.Size = new System.Drawing.Size(154, 23);
            this.nilesShapeMK.TabIndex = 24;
            this.nilesShapeMK.Text = "Master Keys";
            this.nilesShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerFoundDevice
            // 
            this.timerFoundDevice.Tick += new System.EventHandler(this.timerFoundDevice_Tick);
            // 
            // timerStatus
            // 
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // panelSysOFF
            // 
            this.panelSysOFF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.panelSysOFF.Controls.Add(this.pictureBoxSOFF);
            this.panelSysOFF.Controls.Add(this.nilesButtonSystemOFF);
            this.panelSysOFF.Location = new System.Drawing.Point(109, 567);
            this.panelSysOFF.Name = "panelSysOFF";
            this.panelSysOFF.Size = new System.Drawing.Size(159, 56);
            this.panelSysOFF.TabIndex = 31;
            // 
            // pictureBoxSOFF
            // 
            this.pictureBoxSOFF.ErrorImage = global::HTConfig.Properties.Resources.radio_button_off;
            this.pictureBoxSOFF.Image = global::HTConfig.Properties.Resources.radio_button_dis;
            this.pictureBoxSOFF.Location = new System.Drawing.Point(137, 21);
            this.pictureBoxSOFF.Name = "pictureBoxSOFF";
            this.pictureBoxSOFF.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxSOFF.TabIndex = 44;
            this.pictureBoxSOFF.TabStop = false;
            // 
            // nilesButtonSystemOFF
            // 
            this.nilesButtonSystemOFF.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonSystemOFF.Location = new System.Drawing.Point(14, 14);
            this.nilesButtonSystemOFF.Name = "nilesButtonSystemOFF";
            this.nilesButtonSystemOFF.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButtonSystemOFF.Size = new System.Drawing.Size(120, 28);
            this.nilesButtonSystemOFF.TabIndex = 33;
            this.nilesButtonSystemOFF.TabStop = false;
            this.nilesButtonSystemOFF.Tag = "1";
            this.nilesButtonSystemOFF.Text = "System OFF";
            this.nilesButtonSystemOFF.UseVisualStyleBackColor = true;
            this.nilesButtonSystemOFF.Click += new System.EventHandler(this.nilesButtonSystemOFF_Click);
            // 
            // timerStartSystemTest
            // 
            this.timerStartSystemTest.Tick += new System.EventHandler(this.timerStartSystemTest_Tick);
            // 
            // SystemTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.Controls.Add(this.panelSysOFF);
            this.Controls.Add(this.panelMK);
            this.Controls.Add(this.panelSystemIndicator);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelTitle);
            this.Name = "SystemTest";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTransport.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelSystemIndicator.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnected)).EndInit();
            this.panelRelay.ResumeLayout(false);
            this.panelRelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxR3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxR2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxR1)).EndInit();
            this.panel12VOutput.ResumeLayout(false);
            this.panel12VOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12V3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12V2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12V1)).EndInit();
            this.panelSourceIndicator.ResumeLayout(false);
            this.panelSourceIndicator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxS7)).EndInit();
            this.panelMK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMKPressed)).EndInit();
            this.panelSysOFF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSOFF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
