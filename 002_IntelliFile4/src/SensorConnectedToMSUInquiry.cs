/*
 * Asks with a Yes/No pair whether an IR sensor is connected to the MSU, and stores the answer in
 * the MSU data. GetInfoFromMSU checks the radio button that matches the stored flag. A user click
 * writes the flag at once, refreshes the main form's screen selection and sets the global modify
 * flag. For that reason SetInfoInMSU has nothing to write.
 */
using System;
using LorvoTia.Common;
using System.Drawing;
using System.Windows.Forms;

namespace IntelliFile4
{
    public class SensorConnectedToMSUInquiry : UserControlBase
    {
        #region Data
        private System.ComponentModel.IContainer components;
        private Panel panelSensorConnectedToMSUInquiry;
        private TextBox textBoxSensorConnectToMSUInqury;
        private RadioButton radioButtonSensorConnectMSUNo;
        private RadioButton radioButtonSensorConnectMSUYes;
        #endregion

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
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSensorConnectedToMSUInquiry = new System.Windows.Forms.Panel();
            this.textBoxSensorConnectToMSUInqury = new System.Windows.Forms.TextBox();
            this.radioButtonSensorConnectMSUNo = new System.Windows.Forms.RadioButton();
            this.radioButtonSensorConnectMSUYes = new System.Windows.Forms.RadioButton();
            this.panelSensorConnectedToMSUInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSensorConnectedToMSUInquiry
            // 
            this.panelSensorConnectedToMSUInquiry.Controls.Add(this.radioButtonSensorConnectMSUNo);
            this.panelSensorConnectedToMSUInquiry.Controls.Add(this.radioButtonSensorConnectMSUYes);
            this.panelSensorConnectedToMSUInquiry.Controls.Add(this.textBoxSensorConnectToMSUInqury);
            this.panelSensorConnectedToMSUInquiry.Location = new System.Drawing.Point(211, 154);
            this.panelSensorConnectedToMSUInquiry.Name = "panelSensorConnectedToMSUInquiry";
            this.panelSensorConnectedToMSUInquiry.Size = new System.Drawing.Size(597, 282);
            this.panelSensorConnectedToMSUInquiry.TabIndex = 1;
            // 
            // textBoxSensorConnectToMSUInqury
            // 
            this.textBoxSensorConnectToMSUInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxSensorConnectToMSUInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.textBoxSensorConnectToMSUInqury.ForeColor = System.Drawing.Color.White;
            this.textBoxSensorConnectToMSUInqury.Location = new System.Drawing.Point(11, 10);
            this.textBoxSensorConnectToMSUInqury.Multiline = true;
            this.textBoxSensorConnectToMSUInqury.Name = "textBoxSensorConnectToMSUInqury";
            this.textBoxSensorConnectToMSUInqury.ReadOnly = true;
            this.textBoxSensorConnectToMSUInqury.Size = new System.Drawing.Size(576, 260);
            this.textBoxSensorConnectToMSUInqury.TabIndex = 0;
            this.textBoxSensorConnectToMSUInqury.TabStop = false;
            this.textBoxSensorConnectToMSUInqury.Text = "\r\n\r\n\r\nAre you using an IR sensor connected \r\nto the HT-MSU?";
            this.textBoxSensorConnectToMSUInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radioButtonSensorConnectMSUNo
            // 
            this.radioButtonSensorConnectMSUNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonSensorConnectMSUNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.radioButtonSensorConnectMSUNo.ForeColor = System.Drawing.Color.White;
            this.radioButtonSensorConnectMSUNo.Location = new System.Drawing.Point(364, 230);
            this.radioButtonSensorConnectMSUNo.Name = "radioButtonSensorConnectMSUNo";
            this.radioButtonSensorConnectMSUNo.Size = new System.Drawing.Size(71, 24);
            this.radioButtonSensorConnectMSUNo.TabIndex = 2;
            this.radioButtonSensorConnectMSUNo.Text = "No";
            this.radioButtonSensorConnectMSUNo.UseVisualStyleBackColor = false;
            this.radioButtonSensorConnectMSUNo.Click += new System.EventHandler(this.radioButtonSensorConnectNo_Click);
            // 
            // radioButtonSensorConnectMSUYes
            // 
            this.radioButtonSensorConnectMSUYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonSensorConnectMSUYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.radioButtonSensorConnectMSUYes.ForeColor = System.Drawing.Color.White;
            this.radioButtonSensorConnectMSUYes.Location = new System.Drawing.Point(192, 230);
            this.radioButtonSensorConnectMSUYes.Name = "radioButtonSensorConnectMSUYes";
            this.radioButtonSensorConnectMSUYes.Size = new System.Drawing.Size(71, 24);
            this.radioButtonSensorConnectMSUYes.TabIndex = 1;
            this.radioButtonSensorConnectMSUYes.Text = "Yes";
            this.radioButtonSensorConnectMSUYes.UseVisualStyleBackColor = false;
            this.radioButtonSensorConnectMSUYes.Click += new System.EventHandler(this.radioButtonSensorConnectYes_Click);
            // 
            // SensorConnectedToMSUInquiry
            // 
            this.Controls.Add(this.panelSensorConnectedToMSUInquiry);
            this.Name = "SensorConnectedToMSUInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelSensorConnectedToMSUInquiry.ResumeLayout(false);
            this.panelSensorConnectedToMSUInquiry.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructor
        public SensorConnectedToMSUInquiry(foMainForm mainForm) : base(mainForm)
        {
            InitializeComponent();

            // set the color values
            panelSensorConnectedToMSUInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
            // Replaces the designer's MenuHighlight color with the shared question color.
            textBoxSensorConnectToMSUInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonSensorConnectMSUNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonSensorConnectMSUYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
        }
        #endregion

        /// <summary>
        /// With no MSU data, neither button is changed, so the previous choice stays shown. Both
        /// buttons share one panel, so checking one clears the other. Setting Checked in code does
        /// not raise Click, so loading does not write back or mark the data modified.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                if (MSUDS.SensorConnectedToMSU == true)
                {
                    radioButtonSensorConnectMSUYes.Checked = true;
                }
                else
                {
                    radioButtonSensorConnectMSUNo.Checked = true;
                }
            }
        }

        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
                // handled in event handler
            }
        }

        public override void ClearDataFields()
        {
            // nothing to do here
        }

        #region radio buttons
        /// <summary>
        /// Click runs only on user action. The flag is written first so that the screen refresh
        /// that follows sees the new value.
        /// </summary>
        private void radioButtonSensorConnectNo_Click(object sender, System.EventArgs e)
        {
            MSUDS.SensorConnectedToMSU = false;

            // adjust the tree panel to reflect whether sensor is selected or not
            if (MainForm != null)
            {
                // Refreshes the main form's screen selection and sequence to match the new sensor
                // setting.
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }

            // Mark it dirty.
            JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonSensorConnectYes_Click(object sender, System.EventArgs e)
        {
            // Mirrors the No handler with the opposite value; the order is the same, writing the
            // flag, refreshing the main form, then marking the data modified.
            MSUDS.SensorConnectedToMSU = true;

            // adjust the tree panel to reflect whether sensor is selected or not
            if (MainForm != null)
            {
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }

            // Mark it dirty.
            JalviNo.IC2.MSU.m_bModify = true;
        }
        #endregion
    }
}
