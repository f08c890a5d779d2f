using LorvoTia.Common;
using JalviNo.IC2;

namespace IntelliFile4
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Es una inquiry si se quieres un modo tele.
	/// </summary>
	public class TVModeInquiry : UserControlBase
	{
		#region Members

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel panelTVModeInquiry;
		private System.Windows.Forms.TextBox textBoxTVModeInqury;
		private System.Windows.Forms.RadioButton radioButtonNo;
		private System.Windows.Forms.RadioButton radioButtonYes;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public TVModeInquiry(foMainForm mainForm) : 
			base(mainForm)
		{
			this.InitializeComponent();
			
			// Set the component's back color.
			this.panelTVModeInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
			this.textBoxTVModeInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			this.radioButtonNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			this.radioButtonYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
		}
		#endregion Constructor

		/// <summary>
		/// Loads the Yes/No choice from TvSetup. Setting Checked does not raise the Click handlers,
		/// so loading never clears hardware or sets the modify flag.
		/// </summary>
		public override void GetInfoFromMSU()
		{
			this.ClearDataFields();

			if (this.MSUDS != null)
			{
				// Only SINGLE_TV_PJ shows No; every other value, including
				// MULTI_TV_WITH_IRBLASTER, shows Yes.
				if (this.MSUDS.TvSetup == EnMSUTvSetup.SINGLE_TV)
				{
					this.radioButtonNo.Checked = true;
				}
				else
				{
					this.radioButtonYes.Checked = true;
				}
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
		/// Called when the user selected Yes to having more
		/// than one TV or projector.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButtonYes_Click(object sender, System.EventArgs e)
		{
			// Stores DUAL_TV, unless the setup is already TV_ARRAY, which is also shown as Yes.
			if (this.MSUDS.TvSetup != EnMSUTvSetup.TV_ARRAY)
			{
				this.MSUDS.TvSetup = EnMSUTvSetup.DUAL_TV;
			}

			// The sequence is refreshed only when a main form is attached; the stored value and
			// the flag are set either way.
			if (this.MainForm != null)
			{
				this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			JalviNo.IC2.MSU.m_bModify = true;
		}

		/// <summary>
		/// Called when the user selected No to having more
		/// than one TV or projector.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButtonNo_Click(object sender, System.EventArgs e)
		{
			// Get Tv TecIRouter Rec:
			JalviNo.IC2.Component oTVTecIRouter = this.MSUDS.GetTVRecComponentByPortNumAndTVTecType(1, JalviNo.IC2.EnTVRecType.TV2);

			//Clear The TVTecIRouter:
			if (oTVTecIRouter != null)
			{
				// Clear MKs Before clearing the component:
				IF4CommonFunctions.ClearMKAssignedWithComp(
					this.MSUDS, oTVTecIRouter.PortNumber, oTVTecIRouter.PortType);

				// Clear Component:
				oTVTecIRouter.Clear();
			}

			//If a multiple TV setup was selected:
			if ((MSUDS.TvSetup == (EnMSUTvSetup.DUAL_TV)) ||
				(MSUDS.TvSetup == (EnMSUTvSetup.TV_ARRAY)))
			{
				// Clear the Ir Blaster from base device:
				this.MSUDS[8].Clear();
			}

			// This must stay after the multi-TV test above, which reads the previous value.
			// Assigning first would make that test false and leave MSUDS[8] uncleared.
			this.MSUDS.TvSetup = EnMSUTvSetup.SINGLE_TV;

			if (this.MainForm != null)
			{
				this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			JalviNo.IC2.MSU.m_bModify = true;
		}

		#region Disposal

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTVModeInquiry = new System.Windows.Forms.Panel();
			this.radioButtonNo = new System.Windows.Forms.RadioButton();
			this.radioButtonYes = new System.Windows.Forms.RadioButton();
			this.textBoxTVModeInqury = new System.Windows.Forms.TextBox();
			this.panelTVModeInquiry.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTVModeInquiry
			// 
			this.panelTVModeInquiry.Controls.Add(this.radioButtonNo);
			this.panelTVModeInquiry.Controls.Add(this.radioButtonYes);
			this.panelTVModeInquiry.Controls.Add(this.textBoxTVModeInqury);
			this.panelTVModeInquiry.Location = new System.Drawing.Point(211, 154);
			this.panelTVModeInquiry.Name = "panelTVModeInquiry";
			this.panelTVModeInquiry.Size = new System.Drawing.Size(597, 282);
			this.panelTVModeInquiry.TabIndex = 0;
			// 
			// radioButtonNo
			// 
			this.radioButtonNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonNo.ForeColor = System.Drawing.Color.White;
			this.radioButtonNo.Location = new System.Drawing.Point(364, 230);
			this.radioButtonNo.Name = "radioButtonNo";
			this.radioButtonNo.Size = new System.Drawing.Size(71, 24);
			this.radioButtonNo.TabIndex = 2;
			this.radioButtonNo.Text = "No";
			this.radioButtonNo.UseVisualStyleBackColor = false;
			this.radioButtonNo.Click += new System.EventHandler(this.radioButtonNo_Click);
			// 
			// radioButtonYes
			// 
			this.radioButtonYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonYes.ForeColor = System.Drawing.Color.White;
			this.radioButtonYes.Location = new System.Drawing.Point(192, 230);
			this.radioButtonYes.Name = "radioButtonYes";
			this.radioButtonYes.Size = new System.Drawing.Size(71, 24);
			this.radioButtonYes.TabIndex = 1;
			this.radioButtonYes.Text = "Yes";
			this.radioButtonYes.UseVisualStyleBackColor = false;
			this.radioButtonYes.Click += new System.EventHandler(this.radioButtonYes_Click);
			// 
			// textBoxTVModeInqury
			// 
			this.textBoxTVModeInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.textBoxTVModeInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxTVModeInqury.ForeColor = System.Drawing.Color.White;
			this.textBoxTVModeInqury.Location = new System.Drawing.Point(11, 10);
			this.textBoxTVModeInqury.Multiline = true;
			this.textBoxTVModeInqury.Name = "textBoxTVModeInqury";
			this.textBoxTVModeInqury.ReadOnly = true;
			this.textBoxTVModeInqury.Size = new System.Drawing.Size(576, 260);
			this.textBoxTVModeInqury.TabIndex = 0;
			this.textBoxTVModeInqury.TabStop = false;
			this.textBoxTVModeInqury.Text = "\r\n\r\n\r\nDoes your home theater include\r\nmore than one TV or projector?";
			this.textBoxTVModeInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TVModeInquiry
			// 
			this.Controls.Add(this.panelTVModeInquiry);
			this.Name = "TVModeInquiry";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelTVModeInquiry.ResumeLayout(false);
			this.panelTVModeInquiry.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
