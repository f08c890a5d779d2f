using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JalviNo;
using JalviNo.IC2;

using LorvoTia.Common;
using LorvoTia.Dialog;

namespace IntelliFile4
{
	//************************************************************************************
	// 
	// NAME: ProductSelection
	// 
	// DESCRIPTION:  This class extends UserControlBase and is used to select either an 
	// iRemoteTS or iC2 for configuration by iRemoteConfig.
	// 
	// SPECIAL LOGIC:
	//
	//*************************************************************************************
	public class ProductSelection : UserControlBase
	{
		private IContainer components;
		// creates the panel that contains the three radiobuttons
		private Panel panelProductSelection;
		// used to select the iC2BBR in conjunction with an iRemoteMSU
		private RadioButton radioButtonMsuBBR;
		// used to filter out info when entering EA's or backing up in this class
		private JalviNo.IC2.EnHandheldType m_enHandheldType;
		// keeeps track of previously slected EnHandheldType value
		private JalviNo.IC2.EnHandheldType m_enInitialHandheldType;
		private LorvoTia.Dialog.DlgProgressForm m_dlgPrgs;
		private RadioButton radioButtonMsuTS;
		private Label labelPS;
		// used to select the iC2TS with an iRemoteTS MSU
		private RadioButton radioButtonTS;
		private Panel panel4;
		private Panel panel3;
		private Panel panel2;
		private Panel panel1;
		private Panel panel5;
		private Label labelTM;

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
			// components is never assigned by InitializeComponent, so it is disposed only if
			// something else has set it. The designer-created controls are released by
			// base.Dispose through the Controls collection.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductSelection));
			this.panelProductSelection = new System.Windows.Forms.Panel();
			this.labelTM = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.radioButtonTS = new System.Windows.Forms.RadioButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.radioButtonMsuBBR = new System.Windows.Forms.RadioButton();
			this.radioButtonMsuTS = new System.Windows.Forms.RadioButton();
			this.labelPS = new System.Windows.Forms.Label();
			this.panelProductSelection.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelProductSelection
			// 
			this.panelProductSelection.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
			this.panelProductSelection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelProductSelection.Controls.Add(this.labelTM);
			this.panelProductSelection.Controls.Add(this.panel5);
			this.panelProductSelection.Controls.Add(this.radioButtonTS);
			this.panelProductSelection.Controls.Add(this.panel4);
			this.panelProductSelection.Controls.Add(this.panel3);
			this.panelProductSelection.Controls.Add(this.panel2);
			this.panelProductSelection.Controls.Add(this.panel1);
			this.panelProductSelection.Controls.Add(this.radioButtonMsuBBR);
			this.panelProductSelection.Controls.Add(this.radioButtonMsuTS);
			this.panelProductSelection.Location = new System.Drawing.Point(51, 128);
			this.panelProductSelection.Name = "panelProductSelection";
			this.panelProductSelection.Size = new System.Drawing.Size(917, 456);
			this.panelProductSelection.TabIndex = 0;
			// 
			// labelTM
			// 
			this.labelTM.AutoSize = true;
			this.labelTM.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTM.Location = new System.Drawing.Point(80, 358);
			this.labelTM.Name = "labelTM";
			this.labelTM.Size = new System.Drawing.Size(21, 12);
			this.labelTM.TabIndex = 11;
			this.labelTM.Text = "TM";
			// 
			// panel5
			// 
			this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
			this.panel5.Location = new System.Drawing.Point(628, 184);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(125, 126);
			this.panel5.TabIndex = 10;
			// 
			// radioButtonTS
			// 
			this.radioButtonTS.AutoSize = true;
			this.radioButtonTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonTS.Location = new System.Drawing.Point(28, 225);
			this.radioButtonTS.Name = "radioButtonTS";
			this.radioButtonTS.Size = new System.Drawing.Size(552, 26);
			this.radioButtonTS.TabIndex = 9;
			this.radioButtonTS.Text = "iRemote TS Without Zalvazo Home Theater Main System Unit";
			this.radioButtonTS.UseVisualStyleBackColor = true;
			this.radioButtonTS.Click += new System.EventHandler(this.radioButtonTS_Click);
			// 
			// panel4
			// 
			this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
			this.panel4.Location = new System.Drawing.Point(771, 335);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(125, 85);
			this.panel4.TabIndex = 8;
			// 
			// panel3
			// 
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Location = new System.Drawing.Point(628, 334);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(125, 88);
			this.panel3.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Location = new System.Drawing.Point(771, 59);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(125, 85);
			this.panel2.TabIndex = 8;
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Location = new System.Drawing.Point(628, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(125, 126);
			this.panel1.TabIndex = 7;
			// 
			// radioButtonMsuBBR
			// 
			this.radioButtonMsuBBR.AutoSize = true;
			this.radioButtonMsuBBR.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonMsuBBR.Location = new System.Drawing.Point(28, 358);
			this.radioButtonMsuBBR.Name = "radioButtonMsuBBR";
			this.radioButtonMsuBBR.Size = new System.Drawing.Size(496, 26);
			this.radioButtonMsuBBR.TabIndex = 6;
			this.radioButtonMsuBBR.Text = "iC2    Home Theater Automation and Control System";
			this.radioButtonMsuBBR.UseVisualStyleBackColor = true;
			this.radioButtonMsuBBR.Click += new System.EventHandler(this.radioButtonMsuBBR_Click);
			// 
			// radioButtonMsuTS
			// 
			this.radioButtonMsuTS.AutoSize = true;
			this.radioButtonMsuTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonMsuTS.Location = new System.Drawing.Point(28, 83);
			this.radioButtonMsuTS.Name = "radioButtonMsuTS";
			this.radioButtonMsuTS.Size = new System.Drawing.Size(520, 26);
			this.radioButtonMsuTS.TabIndex = 4;
			this.radioButtonMsuTS.Text = "iRemote TS with Zalvazo Home Theater Main System Unit";
			this.radioButtonMsuTS.UseVisualStyleBackColor = true;
			this.radioButtonMsuTS.Click += new System.EventHandler(this.radioButtonMsuTS_Click);
			// 
			// labelPS
			// 
			this.labelPS.AutoSize = true;
			this.labelPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPS.Location = new System.Drawing.Point(203, 18);
			this.labelPS.Name = "labelPS";
			this.labelPS.Size = new System.Drawing.Size(612, 29);
			this.labelPS.TabIndex = 9;
			this.labelPS.Text = "Select Which Home Theater Controller to Configure";
			// 
			// ProductSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelPS);
			this.Controls.Add(this.panelProductSelection);
			this.Name = "ProductSelection";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelProductSelection.ResumeLayout(false);
			this.panelProductSelection.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		//************************************************************************************
		// 
		// NAME: ProductSelection
		//
		// DESCRIPTION:  Class Constructor.
		// 
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		public ProductSelection(foMainForm mainForm)
			: base(mainForm)
		{
			// Must run before the colour assignments below, which dereference controls created
			// here and replace the designer panel colour.
			InitializeComponent();

			// progress dialog shown while the MSU is reinitialized for another product
			m_dlgPrgs = new DlgProgressForm();

			// set colurs at the end because others should not have been initialized yet
			this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			panelProductSelection.BackColor = CommonColor.PANEL_BACKGROUND;
			labelPS.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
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
			// Resets m_enHandheldType to Undefined. m_enInitialHandheldType keeps its previous
			// value when MSUDS is null.
			ClearDataFields();

			// All three are cleared first so that at most one ends up checked. None stays checked
			// when the type is unrecognised or MSUDS is null.
			radioButtonMsuBBR.Checked = false;
			radioButtonMsuTS.Checked = false;
			radioButtonTS.Checked = false;

			if (MSUDS != null)
			{
				// The current and initial types are set equal so SetInfoInMSU sees no change until
				// the installer clicks a different button.
				if (MSUDS.HandheldType == EnHandheldType.OBI)
				{
					radioButtonMsuBBR.Checked = true;

					m_enHandheldType = EnHandheldType.OBI;
					m_enInitialHandheldType = EnHandheldType.OBI;
				}
				else if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS)
				{
					radioButtonMsuTS.Checked = true;

					m_enHandheldType = EnHandheldType.IREMOTE_TS;
					m_enInitialHandheldType = EnHandheldType.IREMOTE_TS;
				}
				else if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
				{
					radioButtonTS.Checked = true;

					m_enHandheldType = EnHandheldType.IREMOTE_TS_ONLY;
					m_enInitialHandheldType = EnHandheldType.IREMOTE_TS_ONLY;
				}
				else
				{
					// disable the next button
					MainForm.ButtonNext.Enabled = false;

					// sets the variable m_enHandheldType to an invalid value
					m_enHandheldType = m_enInitialHandheldType = EnHandheldType.NONE;
				}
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
		//
		//*************************************************************************************
		public override void SetInfoInMSU()
		{
			if (MSUDS != null)
			{
				// need to set power table stuff
				if (m_enInitialHandheldType != m_enHandheldType)
				{
					bool bOutsideEnvironment = MSUDS.DeviceOutsideEnvironment;
					bool bICSPresent = MSUDS.ICSPresent;

					// The dialog is shown and the main form disabled before reinitializing, so the
					// installer sees progress and cannot act on the form while the project is
					// rebuilt.
					m_dlgPrgs.Show(MainForm);
					m_dlgPrgs.SetMarquee("Initializing ...");

					MainForm.Enabled = false;

					// release messages helps with the window not getting drawn unless after
					// the value is changed above
					Win32.ReleaseMessages();

					// Frees the existing data before InitializeMSU rebuilds it with the new type's
					// defaults, so everything entered for the old type is discarded.
					MSUDS.FreeMemory(false);
					MSUDS.InitializeMSU(m_enHandheldType, false, false);

					// release messages helps with the window not getting drawn until after
					// the value is changed above
					Win32.ReleaseMessages();

					MainForm.Enabled = true;

					// close the dialog --
					// onto the next sequence <or it will just hang around> -- until next portion inits it too
					m_dlgPrgs.Hide();

                    // adjust next ui and if for tab where they are but do not save
                    // because MSU will not be unlocked
                    if (MainForm != null)
                        MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();					
				}

				// now load up the data struct appropriately
				if (MSUDS.HandheldType == EnHandheldType.OBI)
				{
					// This runs on every pass, not only after a type change: 8 master keys for
					// MSU_IC2BBR, 12 for MSU_IRMSU and MSU_IRTS. Undefined leaves MaxMasterKeys as
					// it was.
					MSUDS.MaxMasterKeys = 8;
				}
				else if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS)
				{
					MSUDS.MaxMasterKeys = 12;
				}
                else if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                {
                    // set the value in the MSU to MaxMasterKeys
                    MSUDS.MaxMasterKeys = 12;

                    // set some variable defaults for Project Gemini
                    JalviNo.IC2.Component objKeyDevice = null;
                    int ii = 1;
                    // Covers IR ports 1 through 8 inclusive. Each lookup is dereferenced without a
                    // check, so the MSU must hold an IR component on every one of those ports.
                    for (ii = 1; ii <= 8; ii++)
                    {
                        objKeyDevice = MSUDS.GetComponentByTypeAndPort(EnPortType.IR, ii);
                        objKeyDevice.LineOfSight = true;
                    }
                }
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
		// TYPE          DESCRIPTION
		//   None
		// SPECIAL LOGIC:
		//*************************************************************************************
		public override void ClearDataFields()
		{
			// Only the current selection is cleared. m_enInitialHandheldType stays for the change
			// test in SetInfoInMSU.
			m_enHandheldType = EnHandheldType.NONE;
		}

		//************************************************************************************
		// 
		// NAME: radioButtonMsuTS_Click
		// 
		// DESCRIPTION:  Handles a click on the iRemote TS with MSU radiobutton
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void radioButtonMsuTS_Click(object sender, EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;

			// check the state of the radiobutton
			if (rb.Checked == true)
			{
				// With AutoCheck the button is already checked when Click fires. The selection is
				// recorded and Next is re-enabled after GetInfoFromMSU disabled it for an unknown
				// type.
				m_enHandheldType = EnHandheldType.IREMOTE_TS;
				MainForm.EnableDissableButtonNext(true);
			}

			// Marks the project modified on any click, including a click on the button already
			// selected.
			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: radioButtonMsuBBR_Click
		// 
		// DESCRIPTION:  Handles a click on the iC2 radiobutton
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void radioButtonMsuBBR_Click(object sender, EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;

			// check the state of the radiobutton
			if (rb.Checked == true)
			{
				// Same handling as radioButtonMsuTS_Click, for MSU_IC2BBR.
				m_enHandheldType = EnHandheldType.OBI;
				MainForm.EnableDissableButtonNext(true);
			}

			MSU.m_bModify = true;
		}

		//************************************************************************************
		// 
		// NAME: radioButtonTS_Click
		// 
		// DESCRIPTION:  Handles a click on the iRemote TS without MSU radiobutton
		// 
		// INPUT:
		// PARAMETERS    TYPE     NAME           DESCRIPTION
		//   IN/OUT     object    sender         the object user clicked on
		//
		// SPECIAL LOGIC:
		//
		//*************************************************************************************
		private void radioButtonTS_Click(object sender, EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;

			// check the state of the radiobutton
			if (rb.Checked == true)
			{
				// Same handling as radioButtonMsuTS_Click, for MSU_IRTS.
				m_enHandheldType = EnHandheldType.IREMOTE_TS_ONLY;
				MainForm.EnableDissableButtonNext(true);
			}

			MSU.m_bModify = true;
		}

	}
}
