/*
 * A yes/no screen that asks whether a radio frequency gateway is used and stores the answer in
 * MSUDS.UsingZalvazoRFG. GetInfoFromMSU checks the radio button matching the stored flag. Each
 * button's Click handler writes the flag right away, has the main form recompute its screen
 * selection and sequence, and marks the MSU as modified. Because writes happen on click,
 * SetInfoInMSU has nothing to do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;
using JalviNo.IC2;
using System.Xml.Serialization;
using System.ComponentModel;

namespace IntelliFile4
{
	#region Definition of IF4
    /// <summary>
    /// UI asking the programmer whether a Radio Frequency Gateway is used.
    /// </summary>
    public class UsingRFGInquiry : UserControlBase
	{
		#region Variable decelaration
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelUsingRFGInquiry;
		private System.Windows.Forms.RadioButton radioButtonUsingRFGNo;
		private System.Windows.Forms.RadioButton radioButtonUsingRFGYes;
		private System.Windows.Forms.TextBox textBoxUsingRFGInqury;
		private System.Windows.Forms.PictureBox pictureBoxRFG;
		#endregion 

		public UsingRFGInquiry(foMainForm mainForm) : base (mainForm)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Color Set
			panelUsingRFGInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
			// These runtime colors override the MenuHighlight back colors set in
			// InitializeComponent.
			textBoxUsingRFGInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonUsingRFGNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonUsingRFGYes.BackColor  = CommonColor.USER_CONTROL_QUESTION_BLUE;
		}

		#region Implementation of Virtual Function
		/// <summary>
		/// Get Info from MSU
		/// </summary>
		public override void GetInfoFromMSU()
		{
			ClearDataFields();

			// When load data from existing model
			if(MSUDS != null)
			{
				// Only Checked is set here. The handlers listen to Click, which setting Checked
				// from code does not raise, so loading does not write back or mark the data
				// modified. When MSUDS is null, neither button is checked.
				if(MSUDS.UsingZalvazoRFG)
				{
					this.radioButtonUsingRFGYes.Checked = true;
				}
				else
				{
					this.radioButtonUsingRFGNo.Checked = true;
				}
			}
		}

		/// <summary>
		/// Set Info in MSU 
		/// </summary>
		public override void SetInfoInMSU()
		{
		}

		/// <summary>
		/// Clear facility data fields when there are no more selected
		/// components
		/// </summary>
		public override void ClearDataFields()
		{
		}
		#endregion  

		#region UI
		#region Overridden Methods
		#endregion
		#region UI Event Handling Methods

		private void radioButtonUsingRFGNo_Click(object sender, System.EventArgs e)
		{
			// The flag is written before the sequence is recomputed, so the main form sees the new
			// answer. The MainForm null check guards only that call.
			MSUDS.UsingZalvazoRFG = false;
			if(MainForm != null)
			{
				MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			MSU.m_bModify = true;
		}

		private void radioButtonUsingRFGYes_Click(object sender, System.EventArgs e)
		{
			MSUDS.UsingZalvazoRFG = true;
            if (MainForm != null)
            {
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }

            MSU.m_bModify = true;
		}
		#endregion
		#endregion

		#region Dispose
		/// <summary>
		/// Clean upany resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliFile4.UsingRFGInquiry));
			this.panelUsingRFGInquiry = new System.Windows.Forms.Panel();
			this.pictureBoxRFG = new System.Windows.Forms.PictureBox();
			this.radioButtonUsingRFGNo = new System.Windows.Forms.RadioButton();
			this.radioButtonUsingRFGYes = new System.Windows.Forms.RadioButton();
			this.textBoxUsingRFGInqury = new System.Windows.Forms.TextBox();
			this.panelUsingRFGInquiry.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRFG)).BeginInit();
			this.SuspendLayout();
			// 
			// panelUsingRFGInquiry
			// 
			this.panelUsingRFGInquiry.Controls.Add(this.pictureBoxRFG);
			this.panelUsingRFGInquiry.Controls.Add(this.radioButtonUsingRFGNo);
			this.panelUsingRFGInquiry.Controls.Add(this.radioButtonUsingRFGYes);
			this.panelUsingRFGInquiry.Controls.Add(this.textBoxUsingRFGInqury);
			this.panelUsingRFGInquiry.Location = new System.Drawing.Point(211, 154);
			this.panelUsingRFGInquiry.Name = "panelUsingRFGInquiry";
			this.panelUsingRFGInquiry.Size = new System.Drawing.Size(597, 282);
			this.panelUsingRFGInquiry.TabIndex = 1;
			// 
			// pictureBoxRFG
			// 
			this.pictureBoxRFG.BackColor = System.Drawing.Color.LightGray;
			this.pictureBoxRFG.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRFG.Image")));
			this.pictureBoxRFG.Location = new System.Drawing.Point(414, 182);
			this.pictureBoxRFG.Name = "pictureBoxRFG";
			this.pictureBoxRFG.Size = new System.Drawing.Size(125, 64);
			this.pictureBoxRFG.TabIndex = 46;
			this.pictureBoxRFG.TabStop = false;
			// 
			// radioButtonUsingRFGNo
			// 
			this.radioButtonUsingRFGNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonUsingRFGNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonUsingRFGNo.ForeColor = System.Drawing.Color.White;
			this.radioButtonUsingRFGNo.Location = new System.Drawing.Point(297, 197);
			this.radioButtonUsingRFGNo.Name = "radioButtonUsingRFGNo";
			this.radioButtonUsingRFGNo.Size = new System.Drawing.Size(71, 24);
			this.radioButtonUsingRFGNo.TabIndex = 2;
			this.radioButtonUsingRFGNo.Text = "No";
			this.radioButtonUsingRFGNo.UseVisualStyleBackColor = false;
			this.radioButtonUsingRFGNo.Click += new System.EventHandler(this.radioButtonUsingRFGNo_Click);
			// 
			// radioButtonUsingRFGYes
			// 
			this.radioButtonUsingRFGYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonUsingRFGYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonUsingRFGYes.ForeColor = System.Drawing.Color.White;
			this.radioButtonUsingRFGYes.Location = new System.Drawing.Point(136, 197);
			this.radioButtonUsingRFGYes.Name = "radioButtonUsingRFGYes";
			this.radioButtonUsingRFGYes.Size = new System.Drawing.Size(71, 24);
			this.radioButtonUsingRFGYes.TabIndex = 1;
			this.radioButtonUsingRFGYes.Text = "Yes";
			this.radioButtonUsingRFGYes.UseVisualStyleBackColor = false;
			this.radioButtonUsingRFGYes.Click += new System.EventHandler(this.radioButtonUsingRFGYes_Click);
			// 
			// textBoxUsingRFGInqury
			// 
			this.textBoxUsingRFGInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.textBoxUsingRFGInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxUsingRFGInqury.ForeColor = System.Drawing.Color.White;
			this.textBoxUsingRFGInqury.Location = new System.Drawing.Point(9, 9);
			this.textBoxUsingRFGInqury.Multiline = true;
			this.textBoxUsingRFGInqury.Name = "textBoxUsingRFGInqury";
			this.textBoxUsingRFGInqury.ReadOnly = true;
			this.textBoxUsingRFGInqury.Size = new System.Drawing.Size(580, 264);
			this.textBoxUsingRFGInqury.TabIndex = 0;
			this.textBoxUsingRFGInqury.TabStop = false;
			this.textBoxUsingRFGInqury.Text = "\r\n\r\n\r\nAre you using a Radio Frequency Gateway?\r\n";
			this.textBoxUsingRFGInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// UsingRFGInquiry
			// 
			this.Controls.Add(this.panelUsingRFGInquiry);
			this.Name = "UsingRFGInquiry";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelUsingRFGInquiry.ResumeLayout(false);
			this.panelUsingRFGInquiry.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRFG)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
