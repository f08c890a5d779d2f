/*
 * A yes/no question screen that asks whether TV2 has a unique code for each video input and shows
 * the TV2 component's key codes beside it. GetInfoFromMSU checks the radio button matching the
 * stored TV2HasDirectVideoInput answer and has the main form recompute the screen sequence. It
 * keeps Next disabled while the answer is NONE. Clicking either button stores its answer, enables
 * Next, recomputes the sequence and sets the modified flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriroBex;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	public class TV2VideoInputsInquiry : UserControlBase
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTVInputInquiry;
        private System.Windows.Forms.RadioButton radioButtonTV2InputInquiryNo;
        private System.Windows.Forms.RadioButton radioButtonTV2InputInquiryYes;
        private System.Windows.Forms.TextBox textBoxTV2InputInqury;
        private DeviceFunctions deviceFunctionsTV2InputInquiry;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Drawing.Font font1 = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font font2 = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTVInputInquiry = new System.Windows.Forms.Panel();
            this.deviceFunctionsTV2InputInquiry = new IntelliFile4.DeviceFunctions();
            this.radioButtonTV2InputInquiryNo = new System.Windows.Forms.RadioButton();
            this.radioButtonTV2InputInquiryYes = new System.Windows.Forms.RadioButton();
            this.textBoxTV2InputInqury = new System.Windows.Forms.TextBox();
            this.panelTVInputInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTVInputInquiry
            // 
            this.panelTVInputInquiry.Controls.Add(this.deviceFunctionsTV2InputInquiry);
            this.panelTVInputInquiry.Controls.Add(this.radioButtonTV2InputInquiryNo);
            this.panelTVInputInquiry.Controls.Add(this.radioButtonTV2InputInquiryYes);
            this.panelTVInputInquiry.Controls.Add(this.textBoxTV2InputInqury);
            this.panelTVInputInquiry.Location = new System.Drawing.Point(157, 154);
            this.panelTVInputInquiry.Name = "panelTVInputInquiry";
            this.panelTVInputInquiry.Size = new System.Drawing.Size(712, 306);
            this.panelTVInputInquiry.TabIndex = 1;
            // 
            // deviceFunctionsTV2InputInquiry
            // 
            this.deviceFunctionsTV2InputInquiry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.deviceFunctionsTV2InputInquiry.DblClickSeqItem = null;
            this.deviceFunctionsTV2InputInquiry.DraggedRow = 0;
            this.deviceFunctionsTV2InputInquiry.Location = new System.Drawing.Point(576, -3);
            this.deviceFunctionsTV2InputInquiry.Name = "deviceFunctionsTV2InputInquiry";
            this.deviceFunctionsTV2InputInquiry.Size = new System.Drawing.Size(133, 302);
            this.deviceFunctionsTV2InputInquiry.TabIndex = 0;
            // 
            // radioButtonTV2InputInquiryNo
            // 
            this.radioButtonTV2InputInquiryNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonTV2InputInquiryNo.Font = font1;
            this.radioButtonTV2InputInquiryNo.ForeColor = System.Drawing.Color.White;
            this.radioButtonTV2InputInquiryNo.Location = new System.Drawing.Point(384, 212);
            this.radioButtonTV2InputInquiryNo.Name = "radioButtonTV2InputInquiryNo";
            this.radioButtonTV2InputInquiryNo.Size = new System.Drawing.Size(71, 24);
            this.radioButtonTV2InputInquiryNo.TabIndex = 2;
            this.radioButtonTV2InputInquiryNo.Text = "No";
            this.radioButtonTV2InputInquiryNo.UseVisualStyleBackColor = false;
            this.radioButtonTV2InputInquiryNo.Click += new System.EventHandler(this.radioButtonTV2InputInquiryNo_Click);
            // 
            // radioButtonTV2InputInquiryYes
            // 
            this.radioButtonTV2InputInquiryYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonTV2InputInquiryYes.Font = font1;
            this.radioButtonTV2InputInquiryYes.ForeColor = System.Drawing.Color.White;
            this.radioButtonTV2InputInquiryYes.Location = new System.Drawing.Point(166, 212);
            this.radioButtonTV2InputInquiryYes.Name = "radioButtonTV2InputInquiryYes";
            this.radioButtonTV2InputInquiryYes.Size = new System.Drawing.Size(71, 24);
            this.radioButtonTV2InputInquiryYes.TabIndex = 1;
            this.radioButtonTV2InputInquiryYes.Text = "Yes";
            this.radioButtonTV2InputInquiryYes.UseVisualStyleBackColor = false;
            this.radioButtonTV2InputInquiryYes.Click += new System.EventHandler(this.radioButtonTV2InputInquiryYes_Click);
            // 
            // textBoxTV2InputInqury
            // 
            this.textBoxTV2InputInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxTV2InputInqury.Font = font2;
            this.textBoxTV2InputInqury.ForeColor = System.Drawing.Color.White;
            this.textBoxTV2InputInqury.Location = new System.Drawing.Point(7, 8);
            this.textBoxTV2InputInqury.Multiline = true;
            this.textBoxTV2InputInqury.Name = "textBoxTV2InputInqury";
            this.textBoxTV2InputInqury.ReadOnly = true;
            this.textBoxTV2InputInqury.Size = new System.Drawing.Size(571, 291);
            this.textBoxTV2InputInqury.TabIndex = 0;
            this.textBoxTV2InputInqury.TabStop = false;
            this.textBoxTV2InputInqury.Text = "\r\n\r\n\r\nAfter reviewing the TV2 codes, is there a unique\r\ncode to select each vi" +
                "deo input on TV2?";
            this.textBoxTV2InputInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TV2VideoInputsInquiry
            // 
            this.Controls.Add(this.panelTVInputInquiry);
            this.Name = "TV2VideoInputsInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTVInputInquiry.ResumeLayout(false);
            this.panelTVInputInquiry.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        // Constructor
        public TV2VideoInputsInquiry(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();

            panelTVInputInquiry.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            textBoxTV2InputInqury.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonTV2InputInquiryNo.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonTV2InputInquiryYes.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_QUESTION_BLUE;


            // Only the grid title is set here; the rows are filled in GetInfoFromMSU.
            deviceFunctionsTV2InputInquiry.SetGridTitle(IF4Constant.TV2_CODES);
        }

        // overrides
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                // A NONE answer leaves both buttons as they are, because ClearDataFields does
                // nothing.
                if (MSUDS.TV2HasDirectVideoInput == EnTVHasDirectVideoInput.YES)
                    radioButtonTV2InputInquiryYes.Checked = true;
                else if (MSUDS.TV2HasDirectVideoInput == EnTVHasDirectVideoInput.NO)
                    radioButtonTV2InputInquiryNo.Checked = true;

                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
                // Next stays disabled until one of the buttons is clicked, since only the click
                // handlers enable it again.
                if (MSUDS.TV2HasDirectVideoInput == EnTVHasDirectVideoInput.NONE)
                    MainForm.EnableDissableButtonNext(false);

                // The main form reference is handed to the functions grid before it is populated.
                deviceFunctionsTV2InputInquiry.SetRefToMainForm(MainForm);
                // Looks up the TV2 component on port 1; its key code labels are loaded and listed
                // only when it has a brand, type and model.
                Component pComponent = MSUDS.GetTVRecComponentByPortNumAndTVTecType(1, EnTVRecType.TV2) as Component;
                if (pComponent != null && pComponent.Brand != "" && pComponent.Type != "" && pComponent.Model != "")
                {
                    pComponent.LoadKeyCodeLabelList();
                    deviceFunctionsTV2InputInquiry.PopulateGrid(pComponent);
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

        /// <summary>
        /// The Yes and No handlers differ only in the value stored.
        /// </summary>
        private void radioButtonTV2InputInquiryYes_Click(object sender, EventArgs e)
        {
            MSUDS.TV2HasDirectVideoInput = EnTVHasDirectVideoInput.YES;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        private void radioButtonTV2InputInquiryNo_Click(object sender, EventArgs e)
        {
            MSUDS.TV2HasDirectVideoInput = EnTVHasDirectVideoInput.NO;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }
        
    } // end public class TV2VideoInputsInquiry
} // end namespace IntelliFile4
