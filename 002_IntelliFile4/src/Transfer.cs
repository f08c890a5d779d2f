/*
 * Lets the user move configuration between the loaded MSU data and a device reached over the local
 * network, logging each step in a list box and showing progress on two bars. When the screen is
 * shown, GetInfoFromMSU checks for a capture dongle and enables the transfer buttons according to
 * the handheld type and the client name. It also saves the main form's Prev/Exit/Next enabled
 * states. A button click runs DoTransfer, which picks a local IPv4 address, builds a TransferData
 * object over it, discovers the device and runs the transfer. The control passes itself to
 * TransferData, and the public message and progress-bar helpers are available to that caller. A
 * finally block disposes the network object, re-evaluates the buttons and restores the saved
 * navigation states.
 */
using DravaNor.Dongle;
using JalviNo.IC2;
using LorvoTia;
using LorvoTia.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace IntelliFile4
{
    public class Transfer : UserControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBox_Transfer;
        private PriroBex.ZalvazoButton zalvazoButton_XfrToHT_MSU;
        private PriroBex.ZalvazoButton zalvazoButton_XfrFromHT_MSU;
        private PriroBex.ZalvazoButton zalvazoButton_XfrFromiRemTS;
        private PriroBex.ZalvazoButton zalvazoButton_XfrToiRemTS;
        private Label labelTitle;
        public ProgressBar progressBarTotal;
        public ProgressBar progressBarPartial;
        private Label labelTotal;
        private Label labelPartial;

        /// <summary>
        /// The network transfer object for the current operation. It is null outside DoTransfer,
        /// created only by CreateNetcard and disposed only by DestroyNetcard.
        /// </summary>
        TransferData m_Transfer;
        /// <summary>
        /// Snapshot of the main form's Prev/Exit/Next Enabled states, taken in GetInfoFromMSU and
        /// written back after every transfer and by CheckForComponentsAndEnableButtons.
        /// </summary>
        bool m_bSttPrev;
        bool m_bSttExit;
        bool m_bSttNext;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }		

		/// <summary>
		/// Lays out the list box, the four transfer buttons, the title and the two labelled
		/// progress bars. The upload-from-iRemote button starts disabled.
		/// </summary>
		void InitializeComponent()
        {
            this.listBox_Transfer = new System.Windows.Forms.ListBox();
            this.zalvazoButton_XfrToHT_MSU = new PriroBex.ZalvazoButton();
            this.zalvazoButton_XfrFromHT_MSU = new PriroBex.ZalvazoButton();
            this.zalvazoButton_XfrFromiRemTS = new PriroBex.ZalvazoButton();
            this.zalvazoButton_XfrToiRemTS = new PriroBex.ZalvazoButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.progressBarTotal = new System.Windows.Forms.ProgressBar();
            this.progressBarPartial = new System.Windows.Forms.ProgressBar();
            this.labelTotal = new System.Windows.Forms.Label();
            this.labelPartial = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listBox_Transfer
            // 
            this.listBox_Transfer.FormattingEnabled = true;
            this.listBox_Transfer.Location = new System.Drawing.Point(255, 70);
            this.listBox_Transfer.Name = "listBox_Transfer";
            this.listBox_Transfer.Size = new System.Drawing.Size(509, 290);
            this.listBox_Transfer.TabIndex = 6;
            this.listBox_Transfer.TabStop = false;
            this.zalvazoButton_XfrToHT_MSU.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_XfrToHT_MSU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_XfrToHT_MSU.Location = new System.Drawing.Point(307, 472);
            this.zalvazoButton_XfrToHT_MSU.Name = "zalvazoButton_XfrToHT_MSU";
            this.zalvazoButton_XfrToHT_MSU.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_XfrToHT_MSU.Size = new System.Drawing.Size(158, 48);
            this.zalvazoButton_XfrToHT_MSU.TabIndex = 7;
            this.zalvazoButton_XfrToHT_MSU.Text = "Download To HT-MSU";
            this.zalvazoButton_XfrToHT_MSU.TabStop = false;
            this.zalvazoButton_XfrToHT_MSU.UseVisualStyleBackColor = true;
            this.zalvazoButton_XfrToHT_MSU.Click += new System.EventHandler(this.zalvazoButton_XfrToHT_MSU_Click);
            // 
            // zalvazoButton_XfrFromHT_MSU
            // 
            this.zalvazoButton_XfrFromHT_MSU.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_XfrFromHT_MSU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_XfrFromHT_MSU.Location = new System.Drawing.Point(307, 540);
            this.zalvazoButton_XfrFromHT_MSU.Name = "zalvazoButton_XfrFromHT_MSU";
            this.zalvazoButton_XfrFromHT_MSU.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_XfrFromHT_MSU.Size = new System.Drawing.Size(158, 48);
            this.zalvazoButton_XfrFromHT_MSU.TabIndex = 8;
            this.zalvazoButton_XfrFromHT_MSU.Text = "Upload From HT-MSU";
            this.zalvazoButton_XfrFromHT_MSU.TabStop = false;
            this.zalvazoButton_XfrFromHT_MSU.UseVisualStyleBackColor = true;
            this.zalvazoButton_XfrFromHT_MSU.Click += new System.EventHandler(this.zalvazoButton_XfrFromHT_MSU_Click);
            // 
            // zalvazoButton_XfrFromiRemTS
            // 
            this.zalvazoButton_XfrFromiRemTS.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_XfrFromiRemTS.Enabled = false;
            this.zalvazoButton_XfrFromiRemTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_XfrFromiRemTS.Location = new System.Drawing.Point(553, 540);
            this.zalvazoButton_XfrFromiRemTS.Name = "zalvazoButton_XfrFromiRemTS";
            this.zalvazoButton_XfrFromiRemTS.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_XfrFromiRemTS.Size = new System.Drawing.Size(158, 48);
            this.zalvazoButton_XfrFromiRemTS.TabIndex = 10;
            this.zalvazoButton_XfrFromiRemTS.Text = "Upload From  iRemote TS";
            this.zalvazoButton_XfrFromiRemTS.TabStop = false;
            this.zalvazoButton_XfrFromiRemTS.UseVisualStyleBackColor = true;
            this.zalvazoButton_XfrFromiRemTS.Click += new System.EventHandler(this.zalvazoButton_XfrFromiRemTS_Click);
            // 
            // zalvazoButton_XfrToiRemTS
            // 
            this.zalvazoButton_XfrToiRemTS.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_XfrToiRemTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_XfrToiRemTS.Location = new System.Drawing.Point(553, 472);
            this.zalvazoButton_XfrToiRemTS.Name = "zalvazoButton_XfrToiRemTS";
            this.zalvazoButton_XfrToiRemTS.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_XfrToiRemTS.Size = new System.Drawing.Size(158, 48);
            this.zalvazoButton_XfrToiRemTS.TabIndex = 9;
            this.zalvazoButton_XfrToiRemTS.Text = "Download To iRemote TS";
            this.zalvazoButton_XfrToiRemTS.TabStop = false;
            this.zalvazoButton_XfrToiRemTS.UseVisualStyleBackColor = true;
            this.zalvazoButton_XfrToiRemTS.Click += new System.EventHandler(this.zalvazoButton_XfrToiRemTS_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(424, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(171, 29);
            this.labelTitle.TabIndex = 10;
            this.labelTitle.Text = "Transfer Data";
            // 
            // progressBarTotal
            // 
            this.progressBarTotal.Location = new System.Drawing.Point(255, 388);
            this.progressBarTotal.Name = "progressBarTotal";
            this.progressBarTotal.Size = new System.Drawing.Size(509, 13);
            this.progressBarTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarTotal.TabIndex = 11;
            // 
            // progressBarPartial
            // 
            this.progressBarPartial.Location = new System.Drawing.Point(255, 429);
            this.progressBarPartial.Name = "progressBarPartial";
            this.progressBarPartial.Size = new System.Drawing.Size(509, 13);
            this.progressBarPartial.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarPartial.TabIndex = 12;
            // 
            // labelTotal
            // 
            this.labelTotal.Location = new System.Drawing.Point(255, 367);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(509, 18);
            this.labelTotal.TabIndex = 13;
            this.labelTotal.Text = "label1";
            this.labelTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPartial
            // 
            this.labelPartial.Location = new System.Drawing.Point(258, 408);
            this.labelPartial.Name = "labelPartial";
            this.labelPartial.Size = new System.Drawing.Size(506, 18);
            this.labelPartial.TabIndex = 14;
            this.labelPartial.Text = "label1";
            this.labelPartial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Transfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPartial);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.progressBarPartial);
            this.Controls.Add(this.progressBarTotal);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.zalvazoButton_XfrToiRemTS);
            this.Controls.Add(this.zalvazoButton_XfrFromHT_MSU);
            this.Controls.Add(this.listBox_Transfer);
            this.Controls.Add(this.zalvazoButton_XfrFromiRemTS);
            this.Controls.Add(this.zalvazoButton_XfrToHT_MSU);
            this.Name = "Transfer";
            this.Size = new System.Drawing.Size(1018, 888);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public Transfer( foMainForm mainForm ) : base( mainForm )
        {
            InitializeComponent();
         
            // The designer leaves "label1" in both progress labels, so they are blanked here and
            // both bars are zeroed.
            labelTotal.Text = "";
            labelPartial.Text = "";
            ResetProgressBar(progressBarTotal);
            ResetProgressBar(progressBarPartial);
            m_bSttPrev = false;
            m_bSttExit = false;
            m_bSttNext = false;
            m_Transfer = null;

            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

            // Only the HT-MSU pair of buttons is ever visible. EnableDisableButtons and
            // EnableControls still set the Enabled state of the hidden iRemote buttons.
            this.zalvazoButton_XfrToiRemTS.Visible = false;
            this.zalvazoButton_XfrFromiRemTS.Visible = false;
        }

        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            MSU Msu = MSUDS;

            // Buttons are evaluated before the snapshot below, so the snapshot records the main
            // form's navigation state as it was on entering this screen.
            EnableDisableButtons();

            m_bSttPrev = MainForm.ButtonPrev.Enabled;
            m_bSttExit = MainForm.ButtonExit.Enabled;
            m_bSttNext = MainForm.ButtonNext.Enabled;
            MainForm.OpenMenu.Enabled = true;

            // May override Prev/Next right after the snapshot, depending on whether the MSU has
            // any components.
            CheckForComponentsAndEnableButtons();
            
        }

        private void EnableDisableButtons()
        {
            // The dongle object is created lazily: the first call starts it with StartDongle, and
            // later calls only poll HasDongle.
            if (MainForm.m_ProcDongle == null)
            {
                MainForm.m_bDdonglePresent = false;

                MainForm.m_ProcDongle = new DongleCaptureStation();
                MainForm.m_bDdonglePresent = MainForm.m_ProcDongle.StartDongle(MainForm);
            }
            else
            {
                MainForm.m_bDdonglePresent = MainForm.m_ProcDongle.HasDongle(MainForm);
            }
            // A missing dongle, or a dongle whose type is IR_CAPTURE_STATION_NONE, disables every
            // transfer button, shows an error box and returns before the handheld-type rules run.
            if (MainForm.m_bDdonglePresent)
            {
                if (MainForm.m_ProcDongle.DongleType == DravaNor.Communication.Protocol.IRCaptureProtocol.EnIRCaptureBoxType.IR_CAPTURE_STATION_NONE)
                {
                    this.EnableControls(false);
                    MessageBox.Show("You are not authorized! ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                this.EnableControls(false);
                MessageBox.Show("You are not authorized! ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // A client with both names equal to "" leaves only "Upload From HT-MSU" enabled. Both
            // run-mode branches set identical states.
            if (MainForm.m_pMSU != null && MainForm.m_pMSU.Client.FirstName == "" && MainForm.m_pMSU.Client.LastName == "")
            {
                if (MainForm.IF4tRunMode() == foMainForm.CTestMode.Normal)
                {
                    this.zalvazoButton_XfrToHT_MSU.Enabled = false;
                    this.zalvazoButton_XfrFromHT_MSU.Enabled = true;
                    this.zalvazoButton_XfrToiRemTS.Enabled = false;
                    this.zalvazoButton_XfrFromiRemTS.Enabled = false;
                }
                else
                {
                    this.zalvazoButton_XfrToHT_MSU.Enabled = false;
                    this.zalvazoButton_XfrFromHT_MSU.Enabled = true;
                    this.zalvazoButton_XfrToiRemTS.Enabled = false;
                    this.zalvazoButton_XfrFromiRemTS.Enabled = false;
                }
            }
            else
            {
                // A null MSU fails every test below and ends in the final else, which disables all
                // controls. iRemote TS handheld types are disabled the same way.
                if (MainForm.m_pMSU != null && (MainForm.m_pMSU.HandheldType == EnHandheldType.IREMOTE_TS ||
                    MainForm.m_pMSU.HandheldType == EnHandheldType.IREMOTE_TS_ONLY))
                {
                    this.EnableControls(false);
                }
                else if (MainForm.m_pMSU != null && (MainForm.m_pMSU.HandheldType == EnHandheldType.HT_MSU_ONLY
                    || MainForm.m_pMSU.HandheldType == EnHandheldType.OBI))
                {
                    // m_bDdonglePresent is always true at this point, because the false case
                    // returned above, so both HT-MSU buttons end up enabled.
                    this.zalvazoButton_XfrToHT_MSU.Enabled = MainForm.m_bDdonglePresent;
                    this.zalvazoButton_XfrFromHT_MSU.Enabled = MainForm.m_bDdonglePresent;
                    this.zalvazoButton_XfrToiRemTS.Enabled = false;
                    this.zalvazoButton_XfrFromiRemTS.Enabled = false;
                }
                else
                {
                    this.EnableControls(false);
                }
            }
        }

        public override void SetInfoInMSU()
        {
            MSU Msu = MSUDS;

        }
		
        /// <summary>
        /// This screen has no data fields to clear. The method is still called at the start of
        /// GetInfoFromMSU.
        /// </summary>
        public override void ClearDataFields()
        {
        }

        /// <summary>
        /// Counts components across all port types, treating a null MSUDS as 0. With at least one
        /// component it restores the saved Prev/Next states and shows the engineering menu;
        /// otherwise it disables both navigation buttons and hides the menu.
        /// </summary>
        void CheckForComponentsAndEnableButtons()
        {
            int nComponents = (MSUDS == null ? 0 : MSUDS.NumOfComponents(EnPortType.ALL));
            if (nComponents > 0)
            {
                MainForm.ButtonPrev.Enabled = m_bSttPrev;
                MainForm.ButtonNext.Enabled = m_bSttNext;

                MainForm.ShowEngineeringMenu(true);
            }
            else
            {
                MainForm.ButtonPrev.Enabled = false;
                MainForm.ButtonNext.Enabled = false;

                MainForm.ShowEngineeringMenu(false);
            }
        }

        /// <summary>
        /// Exposes the partial-progress label so code outside this control can set its text.
        /// </summary>
        public Label PartialText
        {
            get
            {
                return (labelPartial);
            }
        }

        /// <summary>
        /// Releases any network object still held, the same way the end of DoTransfer does.
        /// </summary>
        public void FreeMemory()
        {
            DestroyNetcard();
        }

        /// <summary>
        /// Disposes any previous instance first, so at most one TransferData exists at a time. The
        /// new instance is bound to the given local IP and to this control.
        /// </summary>
        void CreateNetcard(string strIP)
        {
            DestroyNetcard();
            m_Transfer = new TransferData(strIP, this);
        }

        /// <summary>
        /// With m_Transfer already null, this only runs the forced garbage collection, which
        /// happens on every call.
        /// </summary>
        void DestroyNetcard()
        {
            if (m_Transfer != null)
            {
                m_Transfer.Dispose();
                m_Transfer = null;
            }
          
            GC.Collect();
        }

        /// <summary>
        /// The upload-from-iRemote button is set to false whatever bEnabled is, so
        /// EnableControls(true) never enables it.
        /// </summary>
        void EnableControls(bool bEnabled)
        {
            this.zalvazoButton_XfrToHT_MSU.Enabled = bEnabled;
            this.zalvazoButton_XfrFromHT_MSU.Enabled = bEnabled;
            this.zalvazoButton_XfrToiRemTS.Enabled = bEnabled;
            this.zalvazoButton_XfrFromiRemTS.Enabled = false;
        }

        void zalvazoButton_XfrToHT_MSU_Click(object sender, EventArgs e)
        {
            EnableControls(false);
            
            DoTransfer(EnTransferType.TRANSFER_TO, EnTransferToDevice.HT_MSU);
        }

        void zalvazoButton_XfrFromHT_MSU_Click( Object sender, System.EventArgs e )
        {
            // The upload handlers re-run the component check afterwards, so navigation reflects
            // the components present after the read. The download handlers do not.
            EnableControls(false);     
            DoTransfer(EnTransferType.TRANSFER_FROM, EnTransferToDevice.HT_MSU);
            
            CheckForComponentsAndEnableButtons();
        }
        
        void zalvazoButton_XfrToiRemTS_Click(object sender, EventArgs e)
        {
            EnableControls(false);
            
            DoTransfer(EnTransferType.TRANSFER_TO, EnTransferToDevice.I_REMOTE_TS);
        }

        void zalvazoButton_XfrFromiRemTS_Click(Object sender, System.EventArgs e)
        {
            EnableControls(false);        
            DoTransfer(EnTransferType.TRANSFER_FROM, EnTransferToDevice.I_REMOTE_TS);
            
            CheckForComponentsAndEnableButtons();
        }

        public void ClearMessages()
        {
            listBox_Transfer.Items.Clear();
        }

        public void AddNewLine()
        {
            AddMessage("");
        }

        /// <summary>
        /// Selecting the new item scrolls the list box to it. Resetting SelectedIndex to -1 then
        /// removes the highlight.
        /// </summary>
        public void AddMessage(string strMsg)
        {
            int index = listBox_Transfer.Items.Count;

            listBox_Transfer.Items.Add(strMsg);

            listBox_Transfer.SelectedIndex = index;
            listBox_Transfer.SelectedIndex = -1;
        }

        /// <summary>
        /// Joins strMsg onto the last line by removing that line and re-adding the joined text at
        /// the end. For example, "Gathering PC available netcards ... " becomes "Gathering PC
        /// available netcards ... DONE". The list must hold at least one item; on an empty list the
        /// index is -1 and Items[-1] throws.
        /// </summary>
        public void AppendMessage(string strMsg)
        {
            int iLastIndex = listBox_Transfer.Items.Count - 1;
            string s = listBox_Transfer.Items[iLastIndex].ToString();
            s += strMsg;

            //Remplaza string
            listBox_Transfer.Items.RemoveAt(iLastIndex);
            listBox_Transfer.Items.Add(s);

            listBox_Transfer.SelectedIndex = iLastIndex;
            listBox_Transfer.SelectedIndex = -1;
        }

        public void ResetProgressBar(ProgressBar pObj)
        {
            // Maximum is set before Minimum, so the range never has Minimum above Maximum while
            // Value is reset to 0.
            pObj.Maximum = 0;
            pObj.Minimum = 0;
            pObj.Value = 0;
        }

        /// <summary>
        /// Value is reset to 0, so iMinimum must be at most 0 and iMaximum at least 0, or
        /// ProgressBar throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetProgressBar(ProgressBar pObj, int iMinimum, int iMaximum)
        {
            pObj.Maximum = iMaximum;
            pObj.Minimum = iMinimum;
            pObj.Value = 0;
        }
        public void IncrementProgressBar(ProgressBar pObj)
        {
            // Throws ArgumentOutOfRangeException if the bar is already at Maximum. Callers must
            // size the range to the number of increments.
            int iPos = pObj.Value;
            pObj.Value = iPos + 1;
        }
        public void SetValueProgressBar(ProgressBar pObj, int iValue)
        {
            pObj.Value = iValue;
        }

        /// <summary>
        /// Runs one whole transfer. It disables all buttons and navigation, logs a timestamp, gets
        /// the local address list, tries each IPv4 address until discovery succeeds, then hands off
        /// to TransferData.Transfer. Exceptions are not caught here, but the finally block still
        /// runs.
        /// </summary>
        private void DoTransfer(EnTransferType type, EnTransferToDevice device)
        {
            IPHostEntry ipHostEntry;

            int i, count;
            bool bFound = false;

            // disable controls
            this.zalvazoButton_XfrToHT_MSU.Enabled = false;
            this.zalvazoButton_XfrFromHT_MSU.Enabled = false;
            this.zalvazoButton_XfrToiRemTS.Enabled = false;
            this.zalvazoButton_XfrFromiRemTS.Enabled = false;
            MainForm.ButtonPrev.Enabled = false;
            MainForm.ButtonExit.Enabled = false;
            MainForm.ButtonNext.Enabled = false;
            ClearMessages();
            if (type == EnTransferType.TRANSFER_TO) UpdateSharedSourceFavs();	//since client requests indefinite transfers for shared source fav sequences

            // print header message
            AddMessage(System.DateTime.Now.ToString());
            AddMessage("Gathering PC available netcards ... ");
            // The address list is one parsed address when the LocalAddress app setting exists;
            // otherwise it is the DNS host entry for this machine's name.
            try
            {

    		    // Return the host entry for the given hostname (actually using the local machine name)
                ipHostEntry = System.Configuration.ConfigurationManager.AppSettings["LocalAddress"] is string strLocalIP ? new IPHostEntry { AddressList = new[] { IPAddress.Parse(strLocalIP) } } : Dns.GetHostEntry(Dns.GetHostName());
                
                AppendMessage("DONE");
                AddNewLine();

                bool bFoundIP = false;
                // Get its associated list of IP Address
    	        count = ipHostEntry.AddressList.Length;
                // bFoundIP means only that the address list was non-empty. It stays true even when
                // no address is IPv4, in which case only the per-address messages appear.
                if ((count == 0) == false)
                {
                    bFoundIP = true;
                    // Each pass scans the addresses once. Another pass runs only when more than
                    // one HT-MSU answered and the user dismissed the prompt, up to 3 passes. For
                    // example, two MSUs answering on all three passes leaves trycount at 3 and
                    // bFound false, so no transfer runs.
                    bool doOnce = true;
                    int trycount = 0;
                    while (doOnce && trycount < 3)
                    {
                        doOnce = false;
                        bFound = false;
                        // foreach IP Address on the pc
                        for (i = 0; i < count && !bFound; i++)
                        {
                            // check if the address family is InterNetwork, which is the default used by TCP/IP
                            if (ipHostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                            {
                                // Each IPv4 address gets a new TransferData, replacing the
                                // previous one. The for condition stops the scan at the first
                                // address where discovery succeeds, so m_Transfer stays bound to
                                // that address.
                                CreateNetcard(ipHostEntry.AddressList[i].ToString());
                                if (m_Transfer != null)
                                {
                                    // check if able to open socket connection
                                    if (m_Transfer.Initialized)
                                    {
                                        // The single-device check through MSUCounter applies only
                                        // to HT-MSU. For I_REMOTE_TS, a successful discovery is
                                        // accepted as is.
                                        bFound = m_Transfer.DiscoverHTMSUorIREMOTETS(device);
                                        if (bFound)
                                        {
                                            if (device == EnTransferToDevice.HT_MSU)
                                            {
                                                if (m_Transfer.MSUCounter == 1)
                                                {
                                                    AddMessage("Found HT-MSU (MAC: " + m_Transfer.DevMSU.m_strMAC + "     IP: " + m_Transfer.DevMSU.m_strIP + ")");
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Found two or more MSU in the system. Please disconnect all MSU and plug only MSU that need to be configure and the press OK.", "MSU Discovery", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                    bFound = false;
                                                    doOnce = true;
                                                    trycount++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            AddMessage("Cannot find any HT-MSU.");
                                        }
                                        AddNewLine();
                                    }
                                    else
                                    {
                                        // An address whose TransferData did not initialize is
                                        // logged and skipped, and the scan moves on to the next
                                        // address.
                                        AddMessage("Cannot link Ethernet port " + ipHostEntry.AddressList[i].ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                if (bFoundIP)
                {
                    if (bFound)
                    {
                        PrintTitle(type, device);

                        // labelTotal names the phase only while Transfer runs and is blanked once
                        // it returns.
                        if (m_Transfer != null)
                        {
                            switch (type)
                            {
                                case EnTransferType.TRANSFER_TO:
                                    labelTotal.Text = "Total Transfer";
                                    break;
                                case EnTransferType.TRANSFER_FROM:
                                    labelTotal.Text = "Total Reading";
                                    break;
                            }
                            m_Transfer.Transfer(type, device);
                            labelTotal.Text = "";
                        }
                    }
                }
                else
                {
                    // Reached only when the host entry listed no addresses at all.
                    AddNewLine();
                    AddMessage("Your PC does not have network cards");
                }

            }
            finally
            {
                // Disposes the network object, then re-evaluates the transfer buttons, which can
                // show the "not authorized" box again if the dongle was lost. The navigation
                // buttons are then restored from the snapshot, undoing the disabling at the top of
                // the method.
                DestroyNetcard();
                
                EnableDisableButtons();

                MainForm.ButtonPrev.Enabled = m_bSttPrev;
                MainForm.ButtonExit.Enabled = m_bSttExit;
                MainForm.ButtonNext.Enabled = m_bSttNext;
            }
         }

        /// <summary>
        /// Adds one header line per direction and device pair. Any other enum value adds nothing.
        /// </summary>
        private void PrintTitle(EnTransferType type, EnTransferToDevice device)
        {
            switch (type)
            {
                default:
                    break;
                case EnTransferType.TRANSFER_TO:
                    switch (device)
                    {
                        default:
                            break;
                        case EnTransferToDevice.HT_MSU:
                            AddMessage("*** Writting (Send) Configuration to HT MSU ***");
                            break;
                        case EnTransferToDevice.I_REMOTE_TS:
                            AddMessage("*** Writting (Send) Configuration to iRemoteTS ***");
                            break;
                    }
                    break;
                case EnTransferType.TRANSFER_FROM:
                    switch (device)
                    {
                        default:
                            break;
                        case EnTransferToDevice.HT_MSU:
                            AddMessage("*** Reading Configuration from HT MSU ***");
                            break;
                        case EnTransferToDevice.I_REMOTE_TS:
                            AddMessage("*** Reading Configuration from iRemoteTS ***");
                            break;
                    }
                    break;
            }
        }

        private void UpdateSharedSourceFavs()	//updates the component fav items with the shared source sequence, required because a reset clears sequences
        {
            // Indexed by favorite number; the j < 10 branch reads indexes 1 to 9, and the other
            // branches read indexes 0, 1 and 2.
            byte[] favintervals = { 42, 33, 34, 35, 36, 37, 38, 39, 40, 41 };
            // Master keys and favorites are both indexed from 1 up to and including their maximum.
            // Only master keys whose port type is CiNet are rebuilt.
            for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
            {
                MasterKey mk = MSUDS.MasterKeys[i];
                if (mk != null)
                    if (mk.ComponentPortType == EnPortType.CiNet)
                    {
                        for (int j=1; j<=mk.MaximumFavorites; j++)
                        {
                            if (mk.Favorites[j] == null)
                            {
                                // An empty favorite slot gets a new IREMOTE_TS HandheldKey so
                                // every slot up to MaximumFavorites has a sequence to fill.
                                mk.Favorites[j] = new HandheldKey(EnHandheldType.IREMOTE_TS, 0, false);
                            }
                            HandheldKey hkfav = mk.Favorites[j] as HandheldKey;
                            // Each favorite is relabelled "Fav-j" and its sequence is rebuilt from
                            // scratch, starting with the item 0x30.
                            hkfav.Sequence.Clear();
                            hkfav.Label = "Fav-" + j.ToString();
                            hkfav.Sequence.AddItem(EnSeqDataType.CINET, (byte)0, 0x30);
                            // The items after 0x30 are chosen by j. For j < 10, one item:
                            // favintervals[j]. For 10 to 19, favintervals[1] then
                            // favintervals[j-10]; for example, j = 13 adds favintervals[1] and
                            // favintervals[3]. For j = 20, favintervals[2] then favintervals[0].
                            // For j above 20, only the 0x30 item.
                            if (j < 10)
                            {
                                hkfav.Sequence.AddItem(EnSeqDataType.CINET, (byte)0, favintervals[j]);
                            }
                            else if (j < 20)
                            {
                                hkfav.Sequence.AddItem(EnSeqDataType.CINET, (byte)0, favintervals[1]);
                                hkfav.Sequence.AddItem(EnSeqDataType.CINET, (byte)0, favintervals[j-10]);
                            }
                            else if (j == 20)
                            {
                                hkfav.Sequence.AddItem(EnSeqDataType.CINET, (byte)0, favintervals[2]);
                                hkfav.Sequence.AddItem(EnSeqDataType.CINET, (byte)0, favintervals[0]);
                            }
                        }
                    }
            }
        }
   }

  }
