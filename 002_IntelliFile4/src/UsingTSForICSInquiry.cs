/*
 * Shows a yes/no question on a panel and keeps its answer in the shared MSUDS data as the
 * UsingTSForICS flag. GetInfoFromMSU loads the stored flag into the radio buttons. Each button's
 * CheckedChanged handler writes the value back and marks the data as modified.
 */
namespace IntelliFile4
{
    using LorvoTia.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UsingTSForICSInquiry : UserControlBase
    {
        private IContainer components;
        private Panel panelUsingTSForICSInquiry;
        private RadioButton radioButtonUsingTSForICSNo;
        private RadioButton radioButtonUsingTSForICSYes;
        private TextBox textBoxUsingTSForICSInqury;

        public UsingTSForICSInquiry(foMainForm mainForm) : base(mainForm)
        {
            this.InitializeComponent();
            // Replaces the MenuHighlight colors set in InitializeComponent with the shared
            // palette, so it must run after that call.
            this.panelUsingTSForICSInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
            this.textBoxUsingTSForICSInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.radioButtonUsingTSForICSNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.radioButtonUsingTSForICSYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
        }

        public override void ClearDataFields()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void GetInfoFromMSU()
        {
            this.ClearDataFields();
            // With no data loaded, neither button is checked.
            if (base.MSUDS != null)
            {
                if (base.MSUDS.UsingTSForICS)
                {
                    // Setting Checked raises the button's CheckedChanged handler when its state
                    // changes, so loading can also set the modify flag.
                    this.radioButtonUsingTSForICSYes.Checked = true;
                }
                else
                {
                    this.radioButtonUsingTSForICSNo.Checked = true;
                }
            }
        }

        private void InitializeComponent()
        {
            this.panelUsingTSForICSInquiry = new Panel();
            this.radioButtonUsingTSForICSNo = new RadioButton();
            this.radioButtonUsingTSForICSYes = new RadioButton();
            this.textBoxUsingTSForICSInqury = new TextBox();
            this.panelUsingTSForICSInquiry.SuspendLayout();
            base.SuspendLayout();
            this.panelUsingTSForICSInquiry.Controls.Add(this.radioButtonUsingTSForICSNo);
            this.panelUsingTSForICSInquiry.Controls.Add(this.radioButtonUsingTSForICSYes);
            this.panelUsingTSForICSInquiry.Controls.Add(this.textBoxUsingTSForICSInqury);
            this.panelUsingTSForICSInquiry.Location = new Point(0xd3, 0x9a);
            this.panelUsingTSForICSInquiry.Name = "panelUsingTSForICSInquiry";
            this.panelUsingTSForICSInquiry.Size = new Size(0x255, 0x11a);
            this.panelUsingTSForICSInquiry.TabIndex = 1;
            this.radioButtonUsingTSForICSNo.BackColor = SystemColors.MenuHighlight;
            this.radioButtonUsingTSForICSNo.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.radioButtonUsingTSForICSNo.ForeColor = Color.White;
            this.radioButtonUsingTSForICSNo.Location = new Point(0x161, 0xd8);
            this.radioButtonUsingTSForICSNo.Name = "radioButtonUsingTSForICSNo";
            this.radioButtonUsingTSForICSNo.Size = new Size(0x47, 0x18);
            this.radioButtonUsingTSForICSNo.TabIndex = 2;
            this.radioButtonUsingTSForICSNo.Text = "No";
            this.radioButtonUsingTSForICSNo.UseVisualStyleBackColor = false;
            this.radioButtonUsingTSForICSNo.CheckedChanged += new EventHandler(this.radioButtonUsingTSForICSNo_CheckedChanged);
            this.radioButtonUsingTSForICSYes.BackColor = SystemColors.MenuHighlight;
            this.radioButtonUsingTSForICSYes.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.radioButtonUsingTSForICSYes.ForeColor = Color.White;
            this.radioButtonUsingTSForICSYes.Location = new Point(0xb5, 0xd8);
            this.radioButtonUsingTSForICSYes.Name = "radioButtonUsingTSForICSYes";
            this.radioButtonUsingTSForICSYes.Size = new Size(0x47, 0x18);
            this.radioButtonUsingTSForICSYes.TabIndex = 1;
            this.radioButtonUsingTSForICSYes.Text = "Yes";
            this.radioButtonUsingTSForICSYes.UseVisualStyleBackColor = false;
            this.radioButtonUsingTSForICSYes.CheckedChanged += new EventHandler(this.radioButtonUsingTSForICSYes_CheckedChanged);
            this.textBoxUsingTSForICSInqury.BackColor = SystemColors.MenuHighlight;
            this.textBoxUsingTSForICSInqury.Font = new Font("Microsoft Sans Serif", 17f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.textBoxUsingTSForICSInqury.ForeColor = Color.White;
            this.textBoxUsingTSForICSInqury.Location = new Point(9, 9);
            this.textBoxUsingTSForICSInqury.Multiline = true;
            this.textBoxUsingTSForICSInqury.Name = "textBoxUsingTSForICSInqury";
            this.textBoxUsingTSForICSInqury.ReadOnly = true;
            this.textBoxUsingTSForICSInqury.Size = new Size(580, 0x108);
            this.textBoxUsingTSForICSInqury.TabIndex = 0;
            this.textBoxUsingTSForICSInqury.TabStop = false;
            this.textBoxUsingTSForICSInqury.Text = "\r\n\r\nWill you be using the House side of the\r\niRemote TS to control an IntelliControl\r\nICS whole house system?";
            this.textBoxUsingTSForICSInqury.TextAlign = HorizontalAlignment.Center;
            base.Controls.Add(this.panelUsingTSForICSInquiry);
            base.Name = "UsingTSForICSInquiry";
            base.Size = new Size(0x3fa, 0x378);
            this.panelUsingTSForICSInquiry.ResumeLayout(false);
            this.panelUsingTSForICSInquiry.PerformLayout();
            base.ResumeLayout(false);
        }

        private void radioButtonUsingTSForICSNo_CheckedChanged(object sender, EventArgs e)
        {
            base.MSUDS.UsingTSForICS = false;
            // Marks the data as changed.
            JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonUsingTSForICSYes_CheckedChanged(object sender, EventArgs e)
        {
            base.MSUDS.UsingTSForICS = true;
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Empty because the handlers already store the answer.
        /// </summary>
        public override void SetInfoInMSU()
        {
        }
    }
}
