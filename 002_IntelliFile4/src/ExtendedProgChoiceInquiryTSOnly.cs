using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JalviNo.IC2;


using LorvoTia.Common;
using LorvoTia.Dialog;

namespace IntelliFile4
{
	//************************************************************************************
	// 
	// NAME: ExtendedProgChoiceInquiryTSOnly
	// 
	// DESCRIPTION:  This class extends UserControlBase and is used to accept user input
	// as to whether or not standard items whould be added into new projects.
	// 
	// SPECIAL LOGIC:
	//
	//*************************************************************************************
	public class ExtendedProgChoiceInquiryTSOnly : UserControlBase
	{
		/// <summary>
		/// Not assigned by InitializeComponent; Dispose releases it only when non-null.
		/// </summary>
		private IContainer components;
		// used to group the checkboxes that are displayed on this form
		private Panel panelAdvanced;
		// Create System On/Off Sequences
		private CheckBox checkBoxSysOnOffSeq;
		// Create TV Initialization and End Sequences
		private CheckBox checkBoxTVInitEndSeq;
		// Create Master Key Function Key Sequences
		private CheckBox checkBoxMKFuncKeySeq;
		/// <summary>
		/// Mirrors MSUDS.ChangePowerOnDeadTime. It is loaded in SetCheckBoxes and written back on
		/// each click.
		/// </summary>
		private CheckBox checkBoxPODTime;
		/// <summary>
		/// Mirrors MSUDS.CreateTVInputManager in the same way.
		/// </summary>
		private CheckBox checkBoxTVInputManager;
		private Label labelAdvanced;
		// Create Master Key Ending Sequences
		private CheckBox checkBoxMKEndingSeq;

		//************************************************************************************
		// 
		// NAME: Dispose
		// 
		// DESCRIPTION:  This method is given to user to cleanup componets that were used.
		// 
		// INPUT:
		// PARAMETERS    TYPE   NAME          DESCRIPTION
		//   IN/OUT        bool   disposing    True if called to dispose already used comps.
		// RETURN VALUES:
		// TYPE          DESCRIPTION
		//   none
		// 
		// SPECIAL LOGIC:
		//*************************************************************************************
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//************************************************************************************
		// 
		// NAME: InitializeComponent
		//
		// DESCRIPTION:  Initializes the components on the form.
		// 
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void InitializeComponent()
		{
			this.panelAdvanced = new System.Windows.Forms.Panel();
			this.checkBoxMKEndingSeq = new System.Windows.Forms.CheckBox();
			this.checkBoxPODTime = new System.Windows.Forms.CheckBox();
			this.checkBoxTVInputManager = new System.Windows.Forms.CheckBox();
			this.checkBoxSysOnOffSeq = new System.Windows.Forms.CheckBox();
			this.checkBoxTVInitEndSeq = new System.Windows.Forms.CheckBox();
			this.checkBoxMKFuncKeySeq = new System.Windows.Forms.CheckBox();
			this.labelAdvanced = new System.Windows.Forms.Label();
			this.panelAdvanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelAdvanced
			// 
			this.panelAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelAdvanced.Controls.Add(this.checkBoxMKEndingSeq);
			this.panelAdvanced.Controls.Add(this.checkBoxPODTime);
			this.panelAdvanced.Controls.Add(this.checkBoxTVInputManager);
			this.panelAdvanced.Controls.Add(this.checkBoxSysOnOffSeq);
			this.panelAdvanced.Controls.Add(this.checkBoxTVInitEndSeq);
			this.panelAdvanced.Controls.Add(this.checkBoxMKFuncKeySeq);
			this.panelAdvanced.Location = new System.Drawing.Point(166, 128);
			this.panelAdvanced.Name = "panelAdvanced";
			this.panelAdvanced.Size = new System.Drawing.Size(687, 274);
			this.panelAdvanced.TabIndex = 22;
			// 
			// checkBoxMKEndingSeq
			// 
			this.checkBoxMKEndingSeq.AutoSize = true;
			this.checkBoxMKEndingSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxMKEndingSeq.Location = new System.Drawing.Point(18, 99);
			this.checkBoxMKEndingSeq.Name = "checkBoxMKEndingSeq";
			this.checkBoxMKEndingSeq.Size = new System.Drawing.Size(474, 33);
			this.checkBoxMKEndingSeq.TabIndex = 3;
			this.checkBoxMKEndingSeq.Text = "Create Master Key Ending Sequences";
			this.checkBoxMKEndingSeq.UseVisualStyleBackColor = true;
			this.checkBoxMKEndingSeq.Click += new System.EventHandler(this.checkBoxMKEndingSeq_Click);
			// 
			// checkBoxPODTime
			// 
			this.checkBoxPODTime.AutoSize = true;
			this.checkBoxPODTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxPODTime.Location = new System.Drawing.Point(18, 222);
			this.checkBoxPODTime.Name = "checkBoxPODTime";
			this.checkBoxPODTime.Size = new System.Drawing.Size(521, 33);
			this.checkBoxPODTime.TabIndex = 6;
			this.checkBoxPODTime.Text = "Change Power-On Dead Time for Devices";
			this.checkBoxPODTime.UseVisualStyleBackColor = true;
			this.checkBoxPODTime.Click += new System.EventHandler(this.checkBoxPODTime_Click);
			// 
			// checkBoxTVInputManager
			// 
			this.checkBoxTVInputManager.AutoSize = true;
			this.checkBoxTVInputManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxTVInputManager.Location = new System.Drawing.Point(18, 181);
			this.checkBoxTVInputManager.Name = "checkBoxTVInputManager";
			this.checkBoxTVInputManager.Size = new System.Drawing.Size(434, 33);
			this.checkBoxTVInputManager.TabIndex = 5;
			this.checkBoxTVInputManager.Text = "Create Manager Mode for TV Input";
			this.checkBoxTVInputManager.UseVisualStyleBackColor = true;
			this.checkBoxTVInputManager.Click += new System.EventHandler(this.checkBoxTVInputManager_Click);
			// 
			// checkBoxSysOnOffSeq
			// 
			this.checkBoxSysOnOffSeq.AutoSize = true;
			this.checkBoxSysOnOffSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxSysOnOffSeq.Location = new System.Drawing.Point(18, 140);
			this.checkBoxSysOnOffSeq.Name = "checkBoxSysOnOffSeq";
			this.checkBoxSysOnOffSeq.Size = new System.Drawing.Size(423, 33);
			this.checkBoxSysOnOffSeq.TabIndex = 4;
			this.checkBoxSysOnOffSeq.Text = "Create System On/Off Sequences";
			this.checkBoxSysOnOffSeq.UseVisualStyleBackColor = true;
			this.checkBoxSysOnOffSeq.Click += new System.EventHandler(this.checkBoxSysOnOffSeq_Click);
			// 
			// checkBoxTVInitEndSeq
			// 
			this.checkBoxTVInitEndSeq.AutoSize = true;
			this.checkBoxTVInitEndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxTVInitEndSeq.Location = new System.Drawing.Point(18, 58);
			this.checkBoxTVInitEndSeq.Name = "checkBoxTVInitEndSeq";
			this.checkBoxTVInitEndSeq.Size = new System.Drawing.Size(590, 33);
			this.checkBoxTVInitEndSeq.TabIndex = 2;
			this.checkBoxTVInitEndSeq.Text = "Create Beginning and Ending Sequences for TV";
			this.checkBoxTVInitEndSeq.UseVisualStyleBackColor = true;
			this.checkBoxTVInitEndSeq.Click += new System.EventHandler(this.checkBoxTVInitEndSeq_Click);
			// 
			// checkBoxMKFuncKeySeq
			// 
			this.checkBoxMKFuncKeySeq.AutoSize = true;
			this.checkBoxMKFuncKeySeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxMKFuncKeySeq.Location = new System.Drawing.Point(18, 17);
			this.checkBoxMKFuncKeySeq.Name = "checkBoxMKFuncKeySeq";
			this.checkBoxMKFuncKeySeq.Size = new System.Drawing.Size(602, 33);
			this.checkBoxMKFuncKeySeq.TabIndex = 1;
			this.checkBoxMKFuncKeySeq.Text = "Create Function Key Sequences for a Master Key";
			this.checkBoxMKFuncKeySeq.UseVisualStyleBackColor = true;
			this.checkBoxMKFuncKeySeq.Click += new System.EventHandler(this.checkBoxMKFuncKeySeq_Click);
			// 
			// labelAdvanced
			// 
			this.labelAdvanced.AutoSize = true;
			this.labelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAdvanced.Location = new System.Drawing.Point(179, 18);
			this.labelAdvanced.Name = "labelAdvanced";
			this.labelAdvanced.Size = new System.Drawing.Size(660, 29);
			this.labelAdvanced.TabIndex = 25;
			this.labelAdvanced.Text = "Choose Any or All Extended Options You Wish to Adjust\r\n";
			this.labelAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExtendedProgChoiceInquiryTSOnly
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelAdvanced);
			this.Controls.Add(this.panelAdvanced);
			this.Name = "ExtendedProgChoiceInquiryTSOnly";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelAdvanced.ResumeLayout(false);
			this.panelAdvanced.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		//************************************************************************************
		// 
		// NAME: ExtendedProgChoiceInquiryTSOnly
		//
		// DESCRIPTION:  Class Constructor.
		// 
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		public ExtendedProgChoiceInquiryTSOnly(foMainForm mainForm)
			: base(mainForm)
		{
			// Must run first, because the colour assignments below dereference the controls
			// created there.
			InitializeComponent();

			// set colors as last step of init so others completed
			labelAdvanced.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			panelAdvanced.BackColor = CommonColor.PANEL_BACKGROUND;
			// Each checkbox gets the panel colour as well, so its background matches
			// panelAdvanced.
			checkBoxMKFuncKeySeq.BackColor = CommonColor.PANEL_BACKGROUND;
			checkBoxTVInitEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
			checkBoxMKEndingSeq.BackColor = CommonColor.PANEL_BACKGROUND;
			checkBoxSysOnOffSeq.BackColor = CommonColor.PANEL_BACKGROUND;
			checkBoxTVInputManager.BackColor = CommonColor.PANEL_BACKGROUND;
			checkBoxPODTime.BackColor = CommonColor.PANEL_BACKGROUND;
		}

		//************************************************************************************
		// 
		// NAME: GetInfoFromMSU
		// 
		// DESCRIPTION:  This method extends UserControlBase and is called when the MSU is
		// modified and extracts the data from it to display to the user when its time for 
		// this screen to display
		// 
		// SPECIAL LOGIC:
		//*************************************************************************************
		public override void GetInfoFromMSU()
		{
			// ClearDataFields holds nothing in this class. The screen state comes entirely from
			// the checkboxes rewritten below.
			ClearDataFields();

			// With no MSUDS, the checkboxes keep whatever they showed before.
			if (MSUDS != null)
			{
				// Setting Checked from code does not raise Click, so loading runs none of the
				// handlers. The flags are not rewritten, the screen sequence is not rebuilt and
				// the project is not marked modified.
				SetCheckBoxes();
			}
		}

		//************************************************************************************
		// 
		// NAME: SetCheckBoxes
		// 
		// DESCRIPTION:  Sets the checkboxes from the values in the MSU
		// 
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void SetCheckBoxes()
		{
			// set the state with values from the MSU
			if (MSUDS.CreateMKFunctionKeySeq == true)
			{
				// Each checkbox takes the value of its own MSUDS flag; the six pairs are
				// independent of one another.
				checkBoxMKFuncKeySeq.Checked = true;
			}
			else
			{
				checkBoxMKFuncKeySeq.Checked = false;
			}

			if (MSUDS.CreateTVInitEndSeq == true)
			{
				checkBoxTVInitEndSeq.Checked = true;
			}
			else
			{
				checkBoxTVInitEndSeq.Checked = false;
			}

			if (MSUDS.CreateMKEndingSeq == true)
			{
				checkBoxMKEndingSeq.Checked = true;
			}
			else
			{
				checkBoxMKEndingSeq.Checked = false;
			}

			if (MSUDS.CreateSystemOnOffSeq == true)
			{
				checkBoxSysOnOffSeq.Checked = true;
			}
			else
			{
				checkBoxSysOnOffSeq.Checked = false;
			}

			if (MSUDS.CreateTVInputManager == true)
			{
				checkBoxTVInputManager.Checked = true;
			}
			else
			{
				checkBoxTVInputManager.Checked = false;
			}

			if (MSUDS.ChangePowerOnDeadTime == true)
			{
				checkBoxPODTime.Checked = true;
			}
			else
			{
				checkBoxPODTime.Checked = false;
			}
		}

		//************************************************************************************
		// 
		// NAME: SetInfoInMSU
		// 
		// DESCRIPTION:  This method extends UserControlBase and is called when the GUI
		// displays the next user control and gathers the information it received on this
		// user control into the MSU
		// 
		// SPECIAL LOGIC:
		//*************************************************************************************
		public override void SetInfoInMSU()
		{
			// Nothing is gathered here because each click handler already writes its flag into
			// MSUDS the moment the box changes.
			if (MSUDS != null)
			{
			}
		}

		//************************************************************************************
		// 
		// NAME: ClearDataField
		// 
		// DESCRIPTION:  This method clears the field that need to be cleared when a new
		// GUI config file is opened
		// 
		// INPUT:
		// PARAMETERS    TYPE   NAME         DESCRIPTION
		//   IN/OUT        none
		// RETURN VALUES:
		//   None
		// SPECIAL LOGIC:
		//*************************************************************************************
		public override void ClearDataFields()
		{
		}

		//************************************************************************************
		// 
		// NAME: checkBoxMKFuncKeySeq_Click
		// 
		// DESCRIPTION:  Stores the checkbox state in the MSU
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void checkBoxMKFuncKeySeq_Click(object sender, EventArgs e)
		{
			// set the value in the MSU
			if (checkBoxMKFuncKeySeq.Checked == true)
				MSUDS.CreateMKFunctionKeySeq = true;
			else
				MSUDS.CreateMKFunctionKeySeq = false;

			// perform the pre-processing of the screens and sequences
			MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// The flag is stored before SetScreenSelectionAndSequenceAccordingToIF4RunMode runs,
			// so the rebuilt screen sequence already includes or drops this option. Only then is
			// the project marked modified. A checkbox click always toggles, so every click is a
			// real change.
			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: checkBoxTVInitEndSeq_Click
		// 
		// DESCRIPTION:  Stores the checkbox state in the MSU
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void checkBoxTVInitEndSeq_Click(object sender, EventArgs e)
		{
			// set the value in the MSU
			if (checkBoxTVInitEndSeq.Checked == true)
				MSUDS.CreateTVInitEndSeq = true;
			else
				MSUDS.CreateTVInitEndSeq = false;

			// perform the pre-processing of the screens and sequences
			MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// Same order as checkBoxMKFuncKeySeq_Click: flag first, then the sequence rebuild,
			// then the modified mark.
			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: checkBoxMKEndingSeq_Click
		// 
		// DESCRIPTION:  Stores the checkbox state in the MSU
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void checkBoxMKEndingSeq_Click(object sender, EventArgs e)
		{
			// set the value in the MSU
			if (checkBoxMKEndingSeq.Checked == true)
				MSUDS.CreateMKEndingSeq = true;
			else
				MSUDS.CreateMKEndingSeq = false;

			// perform the pre-processing of the screens and sequences
			MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// Same order as checkBoxMKFuncKeySeq_Click: flag first, then the sequence rebuild,
			// then the modified mark.
			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: checkBoxSysOnOffSeq_Click
		// 
		// DESCRIPTION:  Stores the checkbox state in the MSU
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void checkBoxSysOnOffSeq_Click(object sender, EventArgs e)
		{
			// set the value in the MSU
			if (checkBoxSysOnOffSeq.Checked == true)
				MSUDS.CreateSystemOnOffSeq = true;
			else
				MSUDS.CreateSystemOnOffSeq = false;

			// perform the pre-processing of the screens and sequences
			MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// Same order as checkBoxMKFuncKeySeq_Click: flag first, then the sequence rebuild,
			// then the modified mark.
			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: checkBoxTVInputManager_Click
		// 
		// DESCRIPTION:  Stores the checkbox state in the MSU
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void checkBoxTVInputManager_Click(object sender, EventArgs e)
		{
			// set the value in the MSU
			if (checkBoxTVInputManager.Checked == true)
				MSUDS.CreateTVInputManager = true;
			else
				MSUDS.CreateTVInputManager = false;

			// perform the pre-processing of the screens and sequences
			MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// Same order as checkBoxMKFuncKeySeq_Click: flag first, then the sequence rebuild,
			// then the modified mark.
			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: checkBoxPODTime_Click
		// 
		// DESCRIPTION:  Stores the checkbox state in the MSU
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void checkBoxPODTime_Click(object sender, EventArgs e)
		{
			// set the value in the MSU
			if (checkBoxPODTime.Checked == true)
				MSUDS.ChangePowerOnDeadTime = true;
			else
				MSUDS.ChangePowerOnDeadTime = false;

			// perform the pre-processing of the screens and sequences
			MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();

			// Same order as checkBoxMKFuncKeySeq_Click: flag first, then the sequence rebuild,
			// then the modified mark.
			MSU.m_bModify = true;
		}
	}
}
