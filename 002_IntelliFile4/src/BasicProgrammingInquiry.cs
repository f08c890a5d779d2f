namespace IntelliFile4
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using LorvoTia.Common;
	using JalviNo.IC2;
	using JalviNo;

	/// <summary>
	/// IntelliFile4 Basic Programming Inquiry Form.  After basic programming
	/// is complete, this form asks whether the user would like to go to review,
	/// download (transfer), or go to extended programming.
	/// </summary>
	public class BasicProgrammingInquiry : UserControlBase
	{
		#region Members

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel panelBasicInquiry;
		private System.Windows.Forms.RadioButton radioButtonTransferSave;
		private System.Windows.Forms.RadioButton radioButtonReview;
		private System.Windows.Forms.TextBox textBoxBasicInquiry;
		private System.Windows.Forms.RadioButton radioButtonAdvanced;

		#endregion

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBasicInquiry = new System.Windows.Forms.Panel();
			this.radioButtonAdvanced = new System.Windows.Forms.RadioButton();
			this.radioButtonTransferSave = new System.Windows.Forms.RadioButton();
			this.radioButtonReview = new System.Windows.Forms.RadioButton();
			this.textBoxBasicInquiry = new System.Windows.Forms.TextBox();
			this.panelBasicInquiry.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBasicInquiry
			// 
			this.panelBasicInquiry.Controls.Add(this.radioButtonAdvanced);
			this.panelBasicInquiry.Controls.Add(this.radioButtonTransferSave);
			this.panelBasicInquiry.Controls.Add(this.radioButtonReview);
			this.panelBasicInquiry.Controls.Add(this.textBoxBasicInquiry);
			this.panelBasicInquiry.Location = new System.Drawing.Point(157, 154);
			this.panelBasicInquiry.Name = "panelBasicInquiry";
			this.panelBasicInquiry.Size = new System.Drawing.Size(712, 268);
			this.panelBasicInquiry.TabIndex = 1;
			// 
			// radioButtonAdvanced
			// 
			this.radioButtonAdvanced.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonAdvanced.ForeColor = System.Drawing.Color.White;
			this.radioButtonAdvanced.Location = new System.Drawing.Point(369, 209);
			this.radioButtonAdvanced.Name = "radioButtonAdvanced";
			this.radioButtonAdvanced.Size = new System.Drawing.Size(247, 24);
			this.radioButtonAdvanced.TabIndex = 3;
			this.radioButtonAdvanced.Text = "Go To Extended Programming";
			this.radioButtonAdvanced.UseVisualStyleBackColor = false;
			this.radioButtonAdvanced.Click += new System.EventHandler(this.radioButtonAdvanced_Click);
			// 
			// radioButtonTransferSave
			// 
			this.radioButtonTransferSave.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonTransferSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonTransferSave.ForeColor = System.Drawing.Color.White;
			this.radioButtonTransferSave.Location = new System.Drawing.Point(233, 209);
			this.radioButtonTransferSave.Name = "radioButtonTransferSave";
			this.radioButtonTransferSave.Size = new System.Drawing.Size(90, 24);
			this.radioButtonTransferSave.TabIndex = 2;
			this.radioButtonTransferSave.Text = "Transfer";
			this.radioButtonTransferSave.UseVisualStyleBackColor = false;
			this.radioButtonTransferSave.Click += new System.EventHandler(this.radioButtonTransferSave_Click);
			// 
			// radioButtonReview
			// 
			this.radioButtonReview.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonReview.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonReview.ForeColor = System.Drawing.Color.White;
			this.radioButtonReview.Location = new System.Drawing.Point(96, 209);
			this.radioButtonReview.Name = "radioButtonReview";
			this.radioButtonReview.Size = new System.Drawing.Size(80, 24);
			this.radioButtonReview.TabIndex = 1;
			this.radioButtonReview.Text = "Review";
			this.radioButtonReview.UseVisualStyleBackColor = false;
			this.radioButtonReview.Click += new System.EventHandler(this.radioButtonReview_Click);
			// 
			// textBoxBasicInquiry
			// 
			this.textBoxBasicInquiry.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.textBoxBasicInquiry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxBasicInquiry.ForeColor = System.Drawing.Color.White;
			this.textBoxBasicInquiry.Location = new System.Drawing.Point(6, 8);
			this.textBoxBasicInquiry.Multiline = true;
			this.textBoxBasicInquiry.Name = "textBoxBasicInquiry";
			this.textBoxBasicInquiry.ReadOnly = true;
			this.textBoxBasicInquiry.Size = new System.Drawing.Size(700, 251);
			this.textBoxBasicInquiry.TabIndex = 0;
			this.textBoxBasicInquiry.TabStop = false;
			this.textBoxBasicInquiry.Text = "\r\nCongratulations!\r\n\r\nBasic programming of the Corvale Home Theater\r\nAutomation & Control System has been completed.\r\n\r\nDo you wish to...";
			this.textBoxBasicInquiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// BasicProgrammingInquiry
			// 
			this.Controls.Add(this.panelBasicInquiry);
			this.Name = "BasicProgrammingInquiry";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelBasicInquiry.ResumeLayout(false);
			this.panelBasicInquiry.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="mainForm">
		/// <i>reference</i> Pointer to foMainForm window
		/// </param>
		public BasicProgrammingInquiry(foMainForm mainForm) : 
			base(mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, so these CommonColor values replace the
			// MenuHighlight colors that the designer sets.
			panelBasicInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
			textBoxBasicInquiry.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonReview.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonAdvanced.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonTransferSave.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
		}
		#endregion Constructor

		#region Methods

		/// <summary>
		/// Method to update the control with the info in the MSU.
		/// Should implement in the child class.
		/// </summary> 
		public override void GetInfoFromMSU()
		{	
			// clear fields
			this.ClearDataFields();

			//If all the pointers are set
			if (this.MSUDS != null)
			{
				// Once MSUDS is set, the designer text is always replaced. A TableTouch handheld
				// gets its own wording; every other handheld type gets the general text.
				if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
				{
					this.textBoxBasicInquiry.Text = IF4Constant.BASIC_INQUIRY_TSONLY_TEXT;
				}
				else
				{
					this.textBoxBasicInquiry.Text = IF4Constant.BASIC_INQUIRY_TEXT;
				}

				//If the Basic Programming Iquiry is set to Review
				if (this.MSUDS.BasicProgrammingInquiry == EnBasicProgrammingInquiry.REVIEW)
				{
					//If the Basic Programming Iquiry is set to review
					this.radioButtonReview.Checked = true;
				}
				//If the Basic Programming Iquiry is set to Transfer (Save)
				else if (this.MSUDS.BasicProgrammingInquiry == EnBasicProgrammingInquiry.TRANSFER_SAVE)
				{
					//If the Basic Programming Iquiry is set to Transfer (Save)
					this.radioButtonTransferSave.Checked = true;
				}
				//If the Basic Programming Iquiry is set to Advanced
				else if (this.MSUDS.BasicProgrammingInquiry == EnBasicProgrammingInquiry.ADVANCED)
				{
					//If the Basic Programming Iquiry is set to Advanced
					this.radioButtonAdvanced.Checked = true;
				}

				// Setting Checked above does not raise the Click handlers, so loading neither
				// marks the data modified nor changes the stored choice. The sequence is refreshed
				// here from the stored value instead.
				this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}
		}

		/// <summary>
		/// Set the user information to the MSU data store.
		/// </summary>
		public override void SetInfoInMSU()
		{
		}	

		/// <summary> 
		/// Clear all data controls affected by GetInfo from MSU
		/// Should implement in the child class.
		/// </summary> 
		public override void ClearDataFields()
		{

		}

		/// <summary>
		/// Called when the user selects to go to review
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButtonReview_Click(object sender, System.EventArgs e)
		{
			// Set Basic Programming inquiry to review
			this.MSUDS.BasicProgrammingInquiry = EnBasicProgrammingInquiry.REVIEW;

			// The choice is stored before this call so that the screen sequence is rebuilt from
			// the new value.
			this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// Click fires even when the option is already selected, so clicking it again still
			// sets this static flag.
			JalviNo.IC2.MSU.m_bModify = true;
		}

		/// <summary>
		/// Called when the user selects to download (transfer) the files.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButtonTransferSave_Click(object sender, System.EventArgs e)
		{
			// Set Basic Programming inquiry to TransferSave
			this.MSUDS.BasicProgrammingInquiry = EnBasicProgrammingInquiry.TRANSFER_SAVE;

			// Same order as Review: store the choice, rebuild the sequence, then set the flag.
			this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			JalviNo.IC2.MSU.m_bModify = true;
		}

		/// <summary>
		/// Called when the user selects to go to extended programming.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButtonAdvanced_Click(object sender, System.EventArgs e)
		{
			// Set Basic Programming inquiry to Advanced
			this.MSUDS.BasicProgrammingInquiry = EnBasicProgrammingInquiry.ADVANCED;

			this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			JalviNo.IC2.MSU.m_bModify = true;
		}

		#endregion Methods
	}
}
