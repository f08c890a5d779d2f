/*
 * Shows nine extended-programming checkboxes, each tied to one boolean property of the MSUDS data
 * store, and keeps the boxes and the store in step in both directions. GetInfoFromMSU loads the
 * screen: it enables or disables the line-of-sight box from the handheld type, then SetCheckBoxes
 * copies every flag onto its box. The other direction runs through the Click handlers. Each one
 * writes a box's new state straight into MSUDS, asks the main form to run
 * SetScreenSelectionAndSequenceAccordingToIF4RunMode, and then sets JalviNo.IC2.MSU.m_bModify.
 * MSUDS must be loaded before any box is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;

namespace IntelliFile4
{
    /// <summary>
    /// Derives from UserControlBase, which supplies MSUDS and MainForm and declares the
    /// GetInfoFromMSU, SetInfoInMSU and ClearDataFields methods overridden here.
    /// </summary>
    public class ExtendedProgChoiceInquiry : UserControlBase
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bordered container for all nine option boxes; the title label sits outside it, directly
        /// on the control.
        /// </summary>
        private System.Windows.Forms.Panel panelAdvanced;
        /// <summary>
        /// Each checkbox field below mirrors one MSUDS flag, and SetCheckBoxes and the matching
        /// _Click handler define the pairing: for example, checkBox12Volt pairs with
        /// Create12VoltOutputs and checkBoxPODTime with ChangePowerOnDeadTime.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox12Volt;
        private System.Windows.Forms.CheckBox checkBoxLineOfSight;
        private System.Windows.Forms.CheckBox checkBoxFlasherOutput;
        private System.Windows.Forms.CheckBox checkBoxSysOnOffSeq;
        private System.Windows.Forms.CheckBox checkBoxTVInitEndSeq;
        private System.Windows.Forms.CheckBox checkBoxMKFuncKeySeq;
        private System.Windows.Forms.CheckBox checkBoxPODTime;
        private System.Windows.Forms.CheckBox checkBoxTVInputManager;
        private System.Windows.Forms.Label labelAdvanced;
        /// <summary>
        /// Declared last but laid out fourth, at y 143 with TabIndex 4, between the TV sequence box
        /// and the system on/off box.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxMKEndingSeq;

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call; on the finalizer path, other
            // managed objects must not be touched.
            if (disposing)
            {
                // Nothing in this class assigns components, so it stays null and only base.Dispose
                // runs.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Stacks nine auto-sized bold checkboxes 40 pixels apart inside the panel, from y 23 to y
        /// 343, with TabIndex 1 to 9 following that top-to-bottom order. A centred title label sits
        /// above the panel. Each box wires Click, not CheckedChanged, to its handler, so only user
        /// clicks reach the data store.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.checkBoxMKEndingSeq = new System.Windows.Forms.CheckBox();
            this.checkBoxPODTime = new System.Windows.Forms.CheckBox();
            this.checkBoxTVInputManager = new System.Windows.Forms.CheckBox();
            this.checkBoxLineOfSight = new System.Windows.Forms.CheckBox();
            this.checkBoxFlasherOutput = new System.Windows.Forms.CheckBox();
            this.checkBoxSysOnOffSeq = new System.Windows.Forms.CheckBox();
            this.checkBoxTVInitEndSeq = new System.Windows.Forms.CheckBox();
            this.checkBoxMKFuncKeySeq = new System.Windows.Forms.CheckBox();
            this.checkBox12Volt = new System.Windows.Forms.CheckBox();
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
            this.panelAdvanced.Controls.Add(this.checkBoxLineOfSight);
            this.panelAdvanced.Controls.Add(this.checkBoxFlasherOutput);
            this.panelAdvanced.Controls.Add(this.checkBoxSysOnOffSeq);
            this.panelAdvanced.Controls.Add(this.checkBoxTVInitEndSeq);
            this.panelAdvanced.Controls.Add(this.checkBoxMKFuncKeySeq);
            this.panelAdvanced.Controls.Add(this.checkBox12Volt);
            this.panelAdvanced.Location = new System.Drawing.Point(166, 128);
            this.panelAdvanced.Name = "panelAdvanced";
            this.panelAdvanced.Size = new System.Drawing.Size(687, 399);
            this.panelAdvanced.TabIndex = 22;
            // 
            // checkBoxMKEndingSeq
            // 
            this.checkBoxMKEndingSeq.AutoSize = true;
            this.checkBoxMKEndingSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMKEndingSeq.Location = new System.Drawing.Point(18, 143);
            this.checkBoxMKEndingSeq.Name = "checkBoxMKEndingSeq";
            this.checkBoxMKEndingSeq.Size = new System.Drawing.Size(486, 33);
            this.checkBoxMKEndingSeq.TabIndex = 4;
            this.checkBoxMKEndingSeq.Text = "Choose Master Key Ending Sequences";
            this.checkBoxMKEndingSeq.UseVisualStyleBackColor = true;
            this.checkBoxMKEndingSeq.Click += new System.EventHandler(this.checkBoxMKEndingSeq_Click);
            // 
            // checkBoxPODTime
            // 
            this.checkBoxPODTime.AutoSize = true;
            this.checkBoxPODTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPODTime.Location = new System.Drawing.Point(18, 343);
            this.checkBoxPODTime.Name = "checkBoxPODTime";
            this.checkBoxPODTime.Size = new System.Drawing.Size(521, 33);
            this.checkBoxPODTime.TabIndex = 9;
            this.checkBoxPODTime.Text = "Change Power-On Dead Time for Devices";
            this.checkBoxPODTime.UseVisualStyleBackColor = true;
            this.checkBoxPODTime.Click += new System.EventHandler(this.checkBoxPODTime_Click);
            // 
            // checkBoxTVInputManager
            // 
            this.checkBoxTVInputManager.AutoSize = true;
            this.checkBoxTVInputManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTVInputManager.Location = new System.Drawing.Point(18, 303);
            this.checkBoxTVInputManager.Name = "checkBoxTVInputManager";
            this.checkBoxTVInputManager.Size = new System.Drawing.Size(434, 33);
            this.checkBoxTVInputManager.TabIndex = 8;
            this.checkBoxTVInputManager.Text = "Create Manager Mode for TV Input";
            this.checkBoxTVInputManager.UseVisualStyleBackColor = true;
            this.checkBoxTVInputManager.Click += new System.EventHandler(this.checkBoxTVInputManager_Click);
            // 
            // checkBoxLineOfSight
            // 
            this.checkBoxLineOfSight.AutoSize = true;
            this.checkBoxLineOfSight.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxLineOfSight.Location = new System.Drawing.Point(18, 263);
            this.checkBoxLineOfSight.Name = "checkBoxLineOfSight";
            this.checkBoxLineOfSight.Size = new System.Drawing.Size(500, 33);
            this.checkBoxLineOfSight.TabIndex = 7;
            this.checkBoxLineOfSight.Text = "Create Line-of-Sight Control for Sources";
            this.checkBoxLineOfSight.UseVisualStyleBackColor = true;
            this.checkBoxLineOfSight.Click += new System.EventHandler(this.checkBoxLineOfSight_Click);
            // 
            // checkBoxFlasherOutput
            // 
            this.checkBoxFlasherOutput.AutoSize = true;
            this.checkBoxFlasherOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxFlasherOutput.Location = new System.Drawing.Point(18, 223);
            this.checkBoxFlasherOutput.Name = "checkBoxFlasherOutput";
            this.checkBoxFlasherOutput.Size = new System.Drawing.Size(563, 33);
            this.checkBoxFlasherOutput.TabIndex = 6;
            this.checkBoxFlasherOutput.Text = "Create Advanced Settings for Flasher Outputs";
            this.checkBoxFlasherOutput.UseVisualStyleBackColor = true;
            this.checkBoxFlasherOutput.Click += new System.EventHandler(this.checkBoxFlasherOutput_Click);
            // 
            // checkBoxSysOnOffSeq
            // 
            this.checkBoxSysOnOffSeq.AutoSize = true;
            this.checkBoxSysOnOffSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSysOnOffSeq.Location = new System.Drawing.Point(18, 183);
            this.checkBoxSysOnOffSeq.Name = "checkBoxSysOnOffSeq";
            this.checkBoxSysOnOffSeq.Size = new System.Drawing.Size(423, 33);
            this.checkBoxSysOnOffSeq.TabIndex = 5;
            this.checkBoxSysOnOffSeq.Text = "Create System On/Off Sequences";
            this.checkBoxSysOnOffSeq.UseVisualStyleBackColor = true;
            this.checkBoxSysOnOffSeq.Click += new System.EventHandler(this.checkBoxSysOnOffSeq_Click);
            // 
            // checkBoxTVInitEndSeq
            // 
            this.checkBoxTVInitEndSeq.AutoSize = true;
            this.checkBoxTVInitEndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTVInitEndSeq.Location = new System.Drawing.Point(18, 103);
            this.checkBoxTVInitEndSeq.Name = "checkBoxTVInitEndSeq";
            this.checkBoxTVInitEndSeq.Size = new System.Drawing.Size(564, 33);
            this.checkBoxTVInitEndSeq.TabIndex = 3;
            this.checkBoxTVInitEndSeq.Text = "Choose TV Beginning and Ending Sequences";
            this.checkBoxTVInitEndSeq.UseVisualStyleBackColor = true;
            this.checkBoxTVInitEndSeq.Click += new System.EventHandler(this.checkBoxTVInitEndSeq_Click);
            // 
            // checkBoxMKFuncKeySeq
            // 
            this.checkBoxMKFuncKeySeq.AutoSize = true;
            this.checkBoxMKFuncKeySeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMKFuncKeySeq.Location = new System.Drawing.Point(18, 63);
            this.checkBoxMKFuncKeySeq.Name = "checkBoxMKFuncKeySeq";
            this.checkBoxMKFuncKeySeq.Size = new System.Drawing.Size(602, 33);
            this.checkBoxMKFuncKeySeq.TabIndex = 2;
            this.checkBoxMKFuncKeySeq.Text = "Create Function Key Sequences for a Master Key";
            this.checkBoxMKFuncKeySeq.UseVisualStyleBackColor = true;
            this.checkBoxMKFuncKeySeq.Click += new System.EventHandler(this.checkBoxMKFuncKeySeq_Click);
            // 
            // checkBox12Volt
            // 
            this.checkBox12Volt.AutoSize = true;
            this.checkBox12Volt.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox12Volt.Location = new System.Drawing.Point(18, 23);
            this.checkBox12Volt.Name = "checkBox12Volt";
            this.checkBox12Volt.Size = new System.Drawing.Size(600, 33);
            this.checkBox12Volt.TabIndex = 1;
            this.checkBox12Volt.Text = "Create Advanced Setting for 12V Trigger Outputs";
            this.checkBox12Volt.UseVisualStyleBackColor = true;
            this.checkBox12Volt.Click += new System.EventHandler(this.checkBox12Volt_Click);
            // 
            // labelAdvanced
            // 
            this.labelAdvanced.AutoSize = true;
            this.labelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdvanced.Location = new System.Drawing.Point(155, 18);
            this.labelAdvanced.Name = "labelAdvanced";
            this.labelAdvanced.Size = new System.Drawing.Size(708, 29);
            this.labelAdvanced.TabIndex = 25;
            this.labelAdvanced.Text = "Select the Extended Programming Options You Wish to Use\r\n";
            this.labelAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExtendedProgChoiceInquiry
            // 
            this.Controls.Add(this.labelAdvanced);
            this.Controls.Add(this.panelAdvanced);
            this.Name = "ExtendedProgChoiceInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ExtendedProgChoiceInquiry(foMainForm mainForm)
            : base(mainForm)
        {
            // Must run before the colour assignments below, because it creates every control they
            // reference.
            InitializeComponent();

            labelAdvanced.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelAdvanced.BackColor = CommonColor.PANEL_BACKGROUND;
            // Each checkbox takes the panel's background so the boxes blend into the panel rather
            // than keeping their own default BackColor.
            checkBox12Volt.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxMKFuncKeySeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxTVInitEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxMKEndingSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxSysOnOffSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxFlasherOutput.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxLineOfSight.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxTVInputManager.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxPODTime.BackColor = CommonColor.PANEL_BACKGROUND;
        }


        //****************************************************************************
        // Procedure: GetInfoFromMSU
        // Description:  This routine gets info from the MSU database and sets it
        // to the screen controls.
        // Args: 
        // Return: 
        //****************************************************************************
        public override void GetInfoFromMSU()
        {
            // Runs before the null test, so it happens even when no data store is loaded.
            this.ClearDataFields();

            // With no data store loaded, the boxes' Enabled and Checked states are left as they
            // were.
            if (this.MSUDS != null)
            {
                // Without a handheld, line of sight control is not available
                if (this.MSUDS.HandheldType == JalviNo.IC2.EnHandheldType.HT_MSU_ONLY)
                {
                    // A disabled box cannot be clicked, so CreateLineOfSight cannot be changed
                    // from this screen; SetCheckBoxes still shows its stored value.
                    this.checkBoxLineOfSight.Enabled = false;
                }
                else
                {
                    this.checkBoxLineOfSight.Enabled = true;
                }

                // Runs after the Enabled decision. Setting Checked in code does not raise Click,
                // so loading writes nothing back to MSUDS and leaves m_bModify unchanged.
                SetCheckBoxes();
            } //End if we have hardware loaded.
        } //End GetInfoFromMSU procedure

        //****************************************************************************
        // Procedure: SetCheckBoxes
        // Description: Sets the checkboxes depending on whether or not datastore has a 
        // particular boolean value.
        // Args: 
        // Return: 
        //****************************************************************************
        private void SetCheckBoxes()
        {
            // Assumes MSUDS is non-null; its only caller checks that first. Each block copies one
            // flag, in the same top-to-bottom order as the boxes, so a box is checked exactly when
            // its flag is true.
            if (this.MSUDS.Create12VoltOutputs == true)
            {
                this.checkBox12Volt.Checked = true;
            }
            else
            {
                this.checkBox12Volt.Checked = false;
            }

            if (this.MSUDS.CreateMKFunctionKeySeq == true)
            {
                this.checkBoxMKFuncKeySeq.Checked = true;
            }
            else
            {
                this.checkBoxMKFuncKeySeq.Checked = false;
            }
            if (this.MSUDS.CreateTVInitEndSeq == true)
            {
                this.checkBoxTVInitEndSeq.Checked = true;
            }
            else
            {
                this.checkBoxTVInitEndSeq.Checked = false;
            }
            if (this.MSUDS.CreateMKEndingSeq == true)
            {
                this.checkBoxMKEndingSeq.Checked = true;
            }
            else
            {
                this.checkBoxMKEndingSeq.Checked = false;
            }
            if (this.MSUDS.CreateSystemOnOffSeq == true)
            {
                this.checkBoxSysOnOffSeq.Checked = true;
            }
            else
            {
                this.checkBoxSysOnOffSeq.Checked = false;
            }
            if (this.MSUDS.CreateFlasherOutputs == true)
            {
                this.checkBoxFlasherOutput.Checked = true;
            }
            else
            {
                this.checkBoxFlasherOutput.Checked = false;
            }
            // Copied even when GetInfoFromMSU disabled the box, so a stored true still shows as
            // checked.
            if (this.MSUDS.CreateLineOfSight == true)
            {
                this.checkBoxLineOfSight.Checked = true;
            }
            else
            {
                this.checkBoxLineOfSight.Checked = false;
            }
            if (this.MSUDS.CreateTVInputManager == true)
            {
                this.checkBoxTVInputManager.Checked = true;
            }
            else
            {
                this.checkBoxTVInputManager.Checked = false;
            }
            if (this.MSUDS.ChangePowerOnDeadTime == true)
            {
                this.checkBoxPODTime.Checked = true;
            }
            else
            {
                this.checkBoxPODTime.Checked = false;
            }

        } //End SetCheckBoxes procedure


        //****************************************************************************
        // Procedure: SetInfoInMSU
        // Description:  This routines sets the uer entered data from the screen controls
        // into the MSU database.
        // Args:  
        // Return: 
        //****************************************************************************
        public override void SetInfoInMSU()
        {            
            if (this.MSUDS != null)
            {
            } //End if we have hardware loaded.
        } //End SetInfoInMSU procedure

        public override void ClearDataFields()
        {
        }

        /// <summary>
        /// A CheckBox toggles Checked before raising Click, so this reads the state the user just
        /// chose and copies it into Create12VoltOutputs.
        /// </summary>
        private void checkBox12Volt_Click(object sender, EventArgs e)
        {
            if (this.checkBox12Volt.Checked == true)
            {
                this.MSUDS.Create12VoltOutputs = true;
            }
            else
            {
                this.MSUDS.Create12VoltOutputs = false;
            }
            
            // The store is written first, so anything the main form reads from MSUDS during this
            // call already reflects the click.
            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            // Set on every click, including one that toggles the box back to its earlier value.
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same sequence as checkBox12Volt_Click, for CreateMKFunctionKeySeq: copy the new Checked
        /// state, recompute on the main form, then set m_bModify.
        /// </summary>
        private void checkBoxMKFuncKeySeq_Click(object sender, EventArgs e)
        {
            if (this.checkBoxMKFuncKeySeq.Checked == true)
            {
                this.MSUDS.CreateMKFunctionKeySeq = true;
            }
            else
            {
                this.MSUDS.CreateMKFunctionKeySeq = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same sequence, targeting CreateTVInitEndSeq.
        /// </summary>
        private void checkBoxTVInitEndSeq_Click(object sender, EventArgs e)
        {
            if (this.checkBoxTVInitEndSeq.Checked == true)
            {
                this.MSUDS.CreateTVInitEndSeq = true;
            }
            else
            {
                this.MSUDS.CreateTVInitEndSeq = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same sequence, targeting CreateMKEndingSeq.
        /// </summary>
        private void checkBoxMKEndingSeq_Click(object sender, EventArgs e)
        {
            if (this.checkBoxMKEndingSeq.Checked == true)
            {
                this.MSUDS.CreateMKEndingSeq = true;
            }
            else
            {
                this.MSUDS.CreateMKEndingSeq = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same sequence, targeting CreateSystemOnOffSeq.
        /// </summary>
        private void checkBoxSysOnOffSeq_Click(object sender, EventArgs e)
        {
            if (this.checkBoxSysOnOffSeq.Checked == true)
            {
                this.MSUDS.CreateSystemOnOffSeq = true;
            }
            else
            {
                this.MSUDS.CreateSystemOnOffSeq = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same sequence, targeting CreateFlasherOutputs.
        /// </summary>
        private void checkBoxFlasherOutput_Click(object sender, EventArgs e)
        {
            if (this.checkBoxFlasherOutput.Checked == true)
            {
                this.MSUDS.CreateFlasherOutputs = true;
            }
            else
            {
                this.MSUDS.CreateFlasherOutputs = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Reachable only while the box is enabled, that is, when the last GetInfoFromMSU saw a
        /// handheld type other than HT_MSU_ONLY; it writes CreateLineOfSight.
        /// </summary>
        private void checkBoxLineOfSight_Click(object sender, EventArgs e)
        {
            if (this.checkBoxLineOfSight.Checked == true)
            {
                this.MSUDS.CreateLineOfSight = true;
            }
            else
            {
                this.MSUDS.CreateLineOfSight = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same sequence, targeting CreateTVInputManager.
        /// </summary>
        private void checkBoxTVInputManager_Click(object sender, EventArgs e)
        {
            if (this.checkBoxTVInputManager.Checked == true)
            {
                this.MSUDS.CreateTVInputManager = true;
            }
            else
            {
                this.MSUDS.CreateTVInputManager = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;

        }

        /// <summary>
        /// Writes ChangePowerOnDeadTime rather than a Create... flag, but follows the same store,
        /// recompute and mark-modified sequence.
        /// </summary>
        private void checkBoxPODTime_Click(object sender, EventArgs e)
        {
            if (this.checkBoxPODTime.Checked == true)
            {
                this.MSUDS.ChangePowerOnDeadTime = true;
            }
            else
            {
                this.MSUDS.ChangePowerOnDeadTime = false;
            }

            this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;

        }
    }
}
