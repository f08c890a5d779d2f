/*
 * Asks whether the home theater has a receiver or preamp/surround processor and keeps the answer
 * in MSUDS.RecAvailable. GetInfoFromMSU checks the radio button matching the stored value. Each
 * click writes the new value, has the main form recompute its screen selection and sequence, and
 * sets the shared modified flag. Answering No also removes the receiver component and its MK
 * assignments before the value is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelliFile4
{
	public class RecAvailableInquiry : UserControlBase
	{
		// Defining Variables
		#region Class Data Members

		#endregion
		
		// Defining Controls Used
		#region Controls

        private System.Windows.Forms.Panel panelRecInquiry;
        private System.Windows.Forms.TextBox textBoxRecInqury;
        private System.Windows.Forms.RadioButton radioButtonRecNo;
        private System.Windows.Forms.RadioButton radioButtonRecYes;

		#endregion //Member Data Variable Declarations 

		#region Constructor
		public RecAvailableInquiry(foMainForm mainForm)
			: base(mainForm)
		{
			// Colors are applied after InitializeComponent so these shared values replace the ones
			// set in the designer.
			InitializeComponent();

            panelRecInquiry.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            textBoxRecInqury.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonRecNo.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonRecYes.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_QUESTION_BLUE;
		}
        #endregion

        #region Override Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelRecInquiry = new System.Windows.Forms.Panel();
            this.radioButtonRecNo = new System.Windows.Forms.RadioButton();
            this.radioButtonRecYes = new System.Windows.Forms.RadioButton();
            this.textBoxRecInqury = new System.Windows.Forms.TextBox();
            this.panelRecInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRecInquiry
            // 
            this.panelRecInquiry.Controls.Add(this.radioButtonRecNo);
            this.panelRecInquiry.Controls.Add(this.radioButtonRecYes);
            this.panelRecInquiry.Controls.Add(this.textBoxRecInqury);
            this.panelRecInquiry.Location = new System.Drawing.Point(211, 154);
            this.panelRecInquiry.Name = "panelRecInquiry";
            this.panelRecInquiry.Size = new System.Drawing.Size(597, 282);
            this.panelRecInquiry.TabIndex = 0;
            // 
            // radioButtonRecNo
            // 
            this.radioButtonRecNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonRecNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonRecNo.ForeColor = System.Drawing.Color.White;
            this.radioButtonRecNo.Location = new System.Drawing.Point(364, 230);
            this.radioButtonRecNo.Name = "radioButtonRecNo";
            this.radioButtonRecNo.Size = new System.Drawing.Size(71, 24);
            this.radioButtonRecNo.TabIndex = 2;
            this.radioButtonRecNo.Text = "No";
            this.radioButtonRecNo.UseVisualStyleBackColor = false;
            this.radioButtonRecNo.Click += new System.EventHandler(this.radioButtonNo_Click);
            // 
            // radioButtonRecYes
            // 
            this.radioButtonRecYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonRecYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonRecYes.ForeColor = System.Drawing.Color.White;
            this.radioButtonRecYes.Location = new System.Drawing.Point(192, 230);
            this.radioButtonRecYes.Name = "radioButtonRecYes";
            this.radioButtonRecYes.Size = new System.Drawing.Size(71, 24);
            this.radioButtonRecYes.TabIndex = 1;
            this.radioButtonRecYes.Text = "Yes";
            this.radioButtonRecYes.UseVisualStyleBackColor = false;
            this.radioButtonRecYes.Click += new System.EventHandler(this.radioButtonYes_Click);
            // 
            // textBoxRecInqury
            // 
            this.textBoxRecInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxRecInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRecInqury.ForeColor = System.Drawing.Color.White;
            this.textBoxRecInqury.Location = new System.Drawing.Point(11, 10);
            this.textBoxRecInqury.Multiline = true;
            this.textBoxRecInqury.Name = "textBoxRecInqury";
            this.textBoxRecInqury.ReadOnly = true;
            this.textBoxRecInqury.Size = new System.Drawing.Size(576, 260);
            this.textBoxRecInqury.TabIndex = 0;
            this.textBoxRecInqury.TabStop = false;
            this.textBoxRecInqury.Text = "\r\n\r\n\r\nDoes your home theater include a receiver\r\nor preamp/surround processor?";
            this.textBoxRecInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // RecAvailableInquiry
            // 
            this.Controls.Add(this.panelRecInquiry);
            this.Name = "RecAvailableInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelRecInquiry.ResumeLayout(false);
            this.panelRecInquiry.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion // Component Designer generated code

        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                // Both buttons sit in the same panel, so checking one unchecks the other as
                // WinForms does for radio buttons in one container.
                if (MSUDS.RecAvailable) //True
                {
                    radioButtonRecYes.Checked = true;
                }
                else                    //False
                {
                    radioButtonRecNo.Checked = true;
                }
            }
        }

        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
            }
        }

        public override void ClearDataFields()
        {

        }

        #endregion

        private void radioButtonYes_Click(object sender, EventArgs e)
        {
            MSUDS.RecAvailable = true;

			// After updating the DataStore, update the screen selection and sequences accordingly
			if (MainForm != null)
			{
				MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			// m_bModify is reached through the MSU type, so it is a static flag shared by every
			// screen rather than held per data store.
			JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonNo_Click(object sender, EventArgs e)
        {
            // Looks up the RECEIVER component at port number 8; when one exists, its MK
            // assignments are cleared using PortNumber and PortType, which are read before
            // c.Clear() runs.
            JalviNo.IC2.Component c = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, JalviNo.IC2.EnTVRecType.RECEIVER);
            
            if (c != null)
            {
                IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, c.PortNumber, c.PortType);
                c.Clear();
            }
            
			// Set to false whether or not a receiver component was found and cleared.
			MSUDS.RecAvailable = false;

			// After updating the DataStore, update the screen selection and sequences accordingly
			if (MainForm != null)
			{
				MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			// Same shared static flag as in the Yes handler, set after the screen sequence has
			// been updated.
			JalviNo.IC2.MSU.m_bModify = true;
        }
    }
}
