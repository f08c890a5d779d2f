/*
 * A wizard screen for choosing whether the configuration targets an OBI or an HT_MSU_ONLY
 * handheld, using two radio buttons. GetInfoFromMSU reads the type from MSUDS and stores it as
 * both the current and the initial choice. The click handlers change only the current choice and
 * enable Next. SetInfoInMSU rebuilds the MSU data behind a progress dialog only when the two
 * choices differ, and then refreshes the main form's screen sequence. It then sets the master-key
 * limit and, for HT_MSU_ONLY, zeroes the RF channel and network ID.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LorvoTia.Common;
using JalviNo.IC2;
using System.ComponentModel;

namespace IntelliFile4
{
    public class ProductSelection2 : UserControlBase
    {
        /// <summary>
        /// Choice shown on screen. GetInfoFromMSU and the click handlers set it, and
        /// ClearDataFields resets it to NONE.
        /// </summary>
        private EnHandheldType m_enHandheldType;
        /// <summary>
        /// Type read from MSUDS when the screen loads. SetInfoInMSU compares it with
        /// m_enHandheldType to decide whether to reinitialize.
        /// </summary>
        private EnHandheldType m_enInitialHandheldType;

        /// <summary>
        /// Created once in the constructor and reused; it is shown only while the MSU data is being
        /// reinitialized.
        /// </summary>
        private LorvoTia.Dialog.DlgProgressForm m_dlgPrgs;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelPS;
        private System.Windows.Forms.Panel panelProductSelection;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButtonMsuBBR;
        private System.Windows.Forms.RadioButton radioButtonMsu;
        private System.Windows.Forms.Label labelTM;

        /// <summary>
        /// The colours are assigned after InitializeComponent, so they replace the designer's
        /// values, such as the panel's fixed BackColor.
        /// </summary>
        public ProductSelection2(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();
            m_dlgPrgs = new LorvoTia.Dialog.DlgProgressForm();
            this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            this.panelProductSelection.BackColor = CommonColor.PANEL_BACKGROUND;
            this.labelPS.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
        }

        /// <summary>
        /// If MSUDS is null, only the current choice is reset to NONE (through ClearDataFields),
        /// and the initial type keeps its previous value.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            this.radioButtonMsuBBR.Checked = false;
            this.radioButtonMsu.Checked = false;

            if (MSUDS != null)
            {
                if (MSUDS.HandheldType == EnHandheldType.OBI)
                {
                    this.radioButtonMsuBBR.Checked = true;
                    m_enHandheldType = m_enInitialHandheldType = EnHandheldType.OBI;
                }
                else if (MSUDS.HandheldType == EnHandheldType.HT_MSU_ONLY)
                {
                    this.radioButtonMsu.Checked = true;
                    m_enHandheldType = m_enInitialHandheldType = EnHandheldType.HT_MSU_ONLY;
                }
                else
                {
                    // Any other type leaves both buttons unchecked and disables Next, so the user
                    // has to click a product before moving on.
                    this.MainForm.ButtonNext.Enabled = false;
                    m_enHandheldType = m_enInitialHandheldType = EnHandheldType.NONE;
                }
            }
        }

        /// <summary>
        /// With OBI loaded and HT_MSU_ONLY clicked, the values differ and the whole object is
        /// reinitialized. Reselecting the loaded type skips that block.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
                if (m_enInitialHandheldType != m_enHandheldType) //It has been modified
                {
                    bool deviceOutside = MSUDS.DeviceOutsideEnvironment;
                    bool icsPresent = MSUDS.ICSPresent;
                    // The dialog is shown and MainForm is disabled before FreeMemory and
                    // InitializeMSU. Nothing wraps these steps in try/finally, so an exception
                    // there leaves MainForm disabled and the dialog visible.
                    m_dlgPrgs.Show(MainForm);
                    m_dlgPrgs.SetMarquee("Initializing ...");
                    MainForm.Enabled = false;
                    Win32.ReleaseMessages();

                    //Free some memory
                    MSUDS.FreeMemory(false);

                    //Initialize the whole object.
                    MSUDS.InitializeMSU(m_enHandheldType, false, false);

                    Win32.ReleaseMessages();
                    MainForm.Enabled = true;
                    m_dlgPrgs.Hide();

                    //Update the main form navigation
                    if (m_pMainForm != null)
                        m_pMainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
                }

                //To enable the user to enter up to 8 master keys in Device HH or Device IR.
                if (MSUDS.HandheldType == EnHandheldType.OBI || MSUDS.HandheldType == EnHandheldType.HT_MSU_ONLY)
                    MSUDS.MaxMasterKeys = 8;
                else
                    MSUDS.MaxMasterKeys = 0;

                // Like the master-key limit above, this runs on every call, whether or not the
                // type changed, and it tests MSUDS.HandheldType rather than m_enHandheldType.
                if (MSUDS.HandheldType == EnHandheldType.HT_MSU_ONLY)
                {
                    MSUDS.HandheldConfiguration.RFChannel = 0;
                    MSUDS.HandheldConfiguration.NetworkID = 0;
                }
            }
        }

        /// <summary>
        /// Leaves m_enInitialHandheldType untouched, so the comparison in SetInfoInMSU still sees
        /// the loaded type.
        /// </summary>
        public override void ClearDataFields()
        {
            m_enHandheldType = EnHandheldType.NONE;
        }

        /// <summary>
        /// The Checked test makes the handler act only when the button ends up selected. It records
        /// HT_MSU_ONLY, enables Next and flags the MSU as modified.
        /// </summary>
        private void radioButtonMsu_Click(object sender, System.EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            if (radio.Checked)
            {
                m_enHandheldType = EnHandheldType.HT_MSU_ONLY;
                MainForm.EnableDissableButtonNext(true);
                MSU.m_bModify = true;
            }
        }

        /// <summary>
        /// Same steps as radioButtonMsu_Click, recording OBI instead.
        /// </summary>
        private void radioButtonMsuBBR_Click(object sender, System.EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            if (radio.Checked)
            {
                m_enHandheldType = EnHandheldType.OBI;
                MainForm.EnableDissableButtonNext(true);
                MSU.m_bModify = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels 2 to 4 show background images taken from the control's resources. radioButtonMsu
        /// starts disabled, so only the OBI option can be clicked unless something else enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductSelection2));
            labelPS = new System.Windows.Forms.Label();
            panelProductSelection = new System.Windows.Forms.Panel();
            labelTM = new System.Windows.Forms.Label();
            panel4 = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            radioButtonMsuBBR = new System.Windows.Forms.RadioButton();
            radioButtonMsu = new System.Windows.Forms.RadioButton();
            panelProductSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPS
            // 
            labelPS.AutoSize = true;
            labelPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            labelPS.Location = new System.Drawing.Point(164, 16);
            labelPS.Name = "labelPS";
            labelPS.Size = new System.Drawing.Size(612, 29);
            labelPS.TabIndex = 11;
            labelPS.Text = "Select Which Home Theater Controller to Configure\r\n";
            // 
            // panelProductSelection
            // 
            panelProductSelection.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            panelProductSelection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelProductSelection.Controls.Add(labelTM);
            panelProductSelection.Controls.Add(panel4);
            panelProductSelection.Controls.Add(panel3);
            panelProductSelection.Controls.Add(panel2);
            panelProductSelection.Controls.Add(radioButtonMsuBBR);
            panelProductSelection.Controls.Add(radioButtonMsu);
            panelProductSelection.Location = new System.Drawing.Point(44, 126);
            panelProductSelection.Name = "panelProductSelection";
            panelProductSelection.Size = new System.Drawing.Size(917, 362);
            panelProductSelection.TabIndex = 10;
            // 
            // labelTM
            // 
            labelTM.AutoSize = true;
            labelTM.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            labelTM.Location = new System.Drawing.Point(95, 255);
            labelTM.Name = "labelTM";
            labelTM.Size = new System.Drawing.Size(21, 12);
            labelTM.TabIndex = 10;
            labelTM.Text = "TM";
            // 
            // panel4
            //  
            panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
            panel4.Location = new System.Drawing.Point(771, 224);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(125, 85);
            panel4.TabIndex = 8;
            // 
            // panel3
            // 
            panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            panel3.Location = new System.Drawing.Point(628, 223);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(125, 88);
            panel3.TabIndex = 8;
            // 
            // panel2
            // 
            panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            panel2.Location = new System.Drawing.Point(771, 59);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(125, 85);
            panel2.TabIndex = 8;
            // 
            // radioButtonMsuBBR
            // 
            radioButtonMsuBBR.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            radioButtonMsuBBR.Location = new System.Drawing.Point(44, 254);
            radioButtonMsuBBR.Name = "radioButtonMsuBBR";
            radioButtonMsuBBR.Size = new System.Drawing.Size(478, 26);
            radioButtonMsuBBR.TabIndex = 6;
            radioButtonMsuBBR.Text = "iC2    Home Theater Automation and Control System";
            radioButtonMsuBBR.UseVisualStyleBackColor = true;
            radioButtonMsuBBR.Click += new System.EventHandler(this.radioButtonMsuBBR_Click);
            // 
            // radioButtonMsu
            // 
            radioButtonMsu.Enabled = false;
            radioButtonMsu.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            radioButtonMsu.Location = new System.Drawing.Point(44, 85);
            radioButtonMsu.Name = "radioButtonMsu";
            radioButtonMsu.Size = new System.Drawing.Size(654, 51);
            radioButtonMsu.TabIndex = 4;
            radioButtonMsu.Text = "HT-MSU Home Theater Main System Unit Controlled by an IR Remote\r\n(An IR Sensor Must Be Connected to the IR Input of the HT-MSU)";
            radioButtonMsu.UseVisualStyleBackColor = true;
            radioButtonMsu.Click += new System.EventHandler(this.radioButtonMsu_Click);
            // 
            // ProductSelection2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(labelPS);
            this.Controls.Add(panelProductSelection);
            this.Name = "ProductSelection2";
            this.Size = new System.Drawing.Size(1000, 691);
            panelProductSelection.ResumeLayout(false);
            panelProductSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
