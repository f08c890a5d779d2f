/*
 * Lets the user choose which device to update and passes that choice to the main form. Each button
 * calls IC2FUForm.SelectScreen with the main page id and a device id. The form calls Start and
 * Stop on this page to enable or disable both buttons as the page becomes current or is left.
 */
using System;
using System.Windows.Forms;

namespace IC2FirmwareUpdate
{
    /// <summary>
    /// Entry page: the user picks the device to update, HT-MSU (network) or iC2 Remote (RS232).
    /// The buttons are enabled while this page is the current one.
    /// </summary>
    public class wzdEntry : wzdWizard
    {
        private PriroBex.ZalvazoShape   shapeTitle;
        private PriroBex.ZalvazoButton  buttonHTMSU;
        private PriroBex.ZalvazoButton  buttonIC2Remote;

        public wzdEntry(IC2FUForm pParent, string strCurDir, ref LorvoTia.Common.ReleaseFile pReleaseFile) :
            base(pParent, strCurDir, ref pReleaseFile)
        {
            InitializeComponent();
        }
        public override string ClassName()
        {
            return "wzdEntry";
        }
        /// <summary>
        /// lParam is ignored here; Start only re-enables the buttons so that another device can be
        /// chosen.
        /// </summary>
        public override void Start(int lParam)
        {
            buttonHTMSU.Enabled = true;
            buttonIC2Remote.Enabled = true;
        }
        /// <summary>
        /// Returning true means this page never blocks leaving it. Disabling the buttons stops a
        /// second choice while the main page runs.
        /// </summary>
        public override bool Stop()
        {
            buttonHTMSU.Enabled = false;
            buttonIC2Remote.Enabled = false;
            return true;
        }

        /// <summary>
        /// If the main page refuses to stop, SelectScreen leaves both pages as they are, so this
        /// click has no visible effect.
        /// </summary>
        private void buttonHTMSU_Click(object sender, EventArgs e)
        {
            m_pParent.SelectScreen(Win32_Msg_App1.WM_SELECT_MAIN, Win32_Msg_App1.WM_SELECT_HTMSU);
        }
        private void buttonIC2Remote_Click(object sender, EventArgs e)
        {
            m_pParent.SelectScreen(Win32_Msg_App1.WM_SELECT_MAIN, Win32_Msg_App1.WM_SELECT_IC2REMOTE);
        }

        private void InitializeComponent()
        {
            this.shapeTitle = new PriroBex.ZalvazoShape();
            this.buttonHTMSU = new PriroBex.ZalvazoButton();
            this.buttonIC2Remote = new PriroBex.ZalvazoButton();
            this.SuspendLayout();
            // 
            // shapeTitle
            // 
            this.shapeTitle.BackColor = System.Drawing.Color.Transparent;
            this.shapeTitle.BackRegion = System.Drawing.Color.Orange;
            this.shapeTitle.Cut = 4;
            this.shapeTitle.EdgeRegion = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(4)))), ((int)(((byte)(102)))));
            this.shapeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shapeTitle.ForeColor = System.Drawing.Color.Black;
            this.shapeTitle.Location = new System.Drawing.Point(20, 14);
            this.shapeTitle.Name = "shapeTitle";
            this.shapeTitle.Shape = PriroBex.EnShape.Rectangle;
            this.shapeTitle.Size = new System.Drawing.Size(160, 30);
            this.shapeTitle.TabIndex = 0;
            this.shapeTitle.Text = "Device";
            this.shapeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonHTMSU
            // 
            this.buttonHTMSU.BackColor = System.Drawing.Color.Transparent;
            this.buttonHTMSU.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHTMSU.ForeColor = System.Drawing.Color.White;
            this.buttonHTMSU.Location = new System.Drawing.Point(20, 54);
            this.buttonHTMSU.Name = "buttonHTMSU";
            this.buttonHTMSU.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonHTMSU.Size = new System.Drawing.Size(160, 41);
            this.buttonHTMSU.TabIndex = 1;
            this.buttonHTMSU.Text = "HT-MSU";
            this.buttonHTMSU.UseVisualStyleBackColor = true;
            this.buttonHTMSU.Click += new System.EventHandler(this.buttonHTMSU_Click);
            // 
            // buttonIC2Remote
            // 
            this.buttonIC2Remote.BackColor = System.Drawing.Color.Transparent;
            this.buttonIC2Remote.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonIC2Remote.ForeColor = System.Drawing.Color.White;
            this.buttonIC2Remote.Location = new System.Drawing.Point(20, 105);
            this.buttonIC2Remote.Name = "buttonIC2Remote";
            this.buttonIC2Remote.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonIC2Remote.Size = new System.Drawing.Size(160, 41);
            this.buttonIC2Remote.TabIndex = 2;
            this.buttonIC2Remote.Text = "iC2 REMOTE";
            this.buttonIC2Remote.UseVisualStyleBackColor = true;
            this.buttonIC2Remote.Click += new System.EventHandler(this.buttonIC2Remote_Click);
            // 
            // wzdEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shapeTitle);
            this.Controls.Add(this.buttonHTMSU);
            this.Controls.Add(this.buttonIC2Remote);
            this.Name = "wzdEntry";
            this.Size = new System.Drawing.Size(200, 515);
            this.ResumeLayout(false);
        }
    }
}
