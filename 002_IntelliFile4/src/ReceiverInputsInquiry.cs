/*
 * A wizard screen asking whether the receiver has a unique code for each source input, shown next
 * to a DeviceFunctions grid of the receiver's codes. The Yes and No handlers write the answer
 * straight into MSUDS.RecHasDirectInput, so SetInfoInMSU and ClearDataFields have nothing to do.
 * Each answer enables Next and refreshes the main form's screen sequence. GetInfoFromMSU restores
 * the radio state and keeps Next disabled while the stored answer is NONE.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class ReceiverInputsInquiry : UserControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelReceiverInputInquiry;
        private System.Windows.Forms.RadioButton radioButtonRecInputInquiryNo;
        private System.Windows.Forms.RadioButton radioButtonRecInputInquiryYes;
        private System.Windows.Forms.TextBox textBoxReceiverInputInqury;
        /// <summary>
        /// Grid listing the receiver's key codes, filled by GetInfoFromMSU.
        /// </summary>
        private DeviceFunctions deviceFunctionsRecInput;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelReceiverInputInquiry = new Panel();
            deviceFunctionsRecInput = new DeviceFunctions();
            radioButtonRecInputInquiryNo = new RadioButton();
            radioButtonRecInputInquiryYes = new RadioButton();
            textBoxReceiverInputInqury = new TextBox();
            panelReceiverInputInquiry.SuspendLayout();
            SuspendLayout();
            // 
            // panelReceiverInputInquiry
            // 
            panelReceiverInputInquiry.Controls.Add(deviceFunctionsRecInput);
            panelReceiverInputInquiry.Controls.Add(radioButtonRecInputInquiryNo);
            panelReceiverInputInquiry.Controls.Add(radioButtonRecInputInquiryYes);
            panelReceiverInputInquiry.Controls.Add(textBoxReceiverInputInqury);
            panelReceiverInputInquiry.Location = new Point(157, 154);
            panelReceiverInputInquiry.Name = "panelReceiverInputInquiry";
            panelReceiverInputInquiry.Size = new Size(712, 306);
            panelReceiverInputInquiry.TabIndex = 1;
            // 
            // deviceFunctionsRecInput
            // 
            deviceFunctionsRecInput.BackColor = Color.FromArgb(245, 249, 250);
            deviceFunctionsRecInput.DblClickSeqItem = null;
            deviceFunctionsRecInput.DraggedRow = 0;
            deviceFunctionsRecInput.Location = new Point(577, 3);
            deviceFunctionsRecInput.Name = "deviceFunctionsRecInput";
            deviceFunctionsRecInput.Size = new Size(130, 300);
            deviceFunctionsRecInput.TabIndex = 0;
            // 
            // radioButtonRecInputInquiryNo
            // 
            radioButtonRecInputInquiryNo.BackColor = SystemColors.MenuHighlight;
            radioButtonRecInputInquiryNo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButtonRecInputInquiryNo.ForeColor = Color.White;
            radioButtonRecInputInquiryNo.Location = new Point(384, 212);
            radioButtonRecInputInquiryNo.Name = "radioButtonRecInputInquiryNo";
            radioButtonRecInputInquiryNo.Size = new Size(71, 24);
            radioButtonRecInputInquiryNo.TabIndex = 2;
            radioButtonRecInputInquiryNo.Text = "No";
            radioButtonRecInputInquiryNo.UseVisualStyleBackColor = false;
            radioButtonRecInputInquiryNo.Click += new System.EventHandler(this.radioButtonRecInputInquiryNo_Click);
            // 
            // radioButtonRecInputInquiryYes
            // 
            radioButtonRecInputInquiryYes.BackColor = SystemColors.MenuHighlight;
            radioButtonRecInputInquiryYes.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButtonRecInputInquiryYes.ForeColor = Color.White;
            radioButtonRecInputInquiryYes.Location = new Point(166, 212);
            radioButtonRecInputInquiryYes.Name = "radioButtonRecInputInquiryYes";
            radioButtonRecInputInquiryYes.Size = new Size(71, 24);
            radioButtonRecInputInquiryYes.TabIndex = 1;
            radioButtonRecInputInquiryYes.Text = "Yes";
            radioButtonRecInputInquiryYes.UseVisualStyleBackColor = false;
            radioButtonRecInputInquiryYes.Click += new System.EventHandler(this.radioButtonRecInputInquiryYes_Click);
            // 
            // textBoxReceiverInputInqury
            // 
            textBoxReceiverInputInqury.BackColor = SystemColors.MenuHighlight;
            textBoxReceiverInputInqury.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxReceiverInputInqury.ForeColor = Color.White;
            textBoxReceiverInputInqury.Location = new Point(6, 8);
            textBoxReceiverInputInqury.Multiline = true;
            textBoxReceiverInputInqury.Name = "textBoxReceiverInputInqury";
            textBoxReceiverInputInqury.ReadOnly = true;
            textBoxReceiverInputInqury.Size = new Size(571, 291);
            textBoxReceiverInputInqury.TabIndex = 0;
            textBoxReceiverInputInqury.TabStop = false;
            textBoxReceiverInputInqury.Text = "\r\n\r\n\r\nAfter reviewing the receiver codes, is there \r\na unique code to select each source input \r\non the receiver?";
            textBoxReceiverInputInqury.TextAlign = HorizontalAlignment.Center;
            // 
            // ReceiverInputsInquiry
            // 
            Controls.Add(panelReceiverInputInquiry);
            Name = "ReceiverInputsInquiry";
            Size = new Size(1018, 888);
            panelReceiverInputInquiry.ResumeLayout(false);
            panelReceiverInputInquiry.PerformLayout();
            ResumeLayout(false);
        }
    }

    public partial class ReceiverInputsInquiry : UserControlBase
    {
        /// <summary>
        /// The designer colours are overridden here, and the grid gets the shared receiver-codes
        /// title before any data is loaded.
        /// </summary>
        public ReceiverInputsInquiry(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();
            panelReceiverInputInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
            textBoxReceiverInputInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonRecInputInquiryNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonRecInputInquiryYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            deviceFunctionsRecInput.SetGridTitle(IF4Constant.REC_CODES);
        }

        /// <summary>
        /// The screen sequence is refreshed before Next is disabled, so for a NONE answer the
        /// disable is the last change made to Next. Nothing here runs when MSUDS is null.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            if (MSUDS != null)
            {
                if (MSUDS.RecHasDirectInput == EnRecHasDirectInput.YES)
                {
                    radioButtonRecInputInquiryYes.Checked = true;
                }
                else if (MSUDS.RecHasDirectInput == EnRecHasDirectInput.NO)
                {
                    radioButtonRecInputInquiryNo.Checked = true;
                }
                else
                {
                    radioButtonRecInputInquiryYes.Checked = false;
                    radioButtonRecInputInquiryNo.Checked = false;
                }

                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
                if (MSUDS.RecHasDirectInput == EnRecHasDirectInput.NONE)
                    MainForm.EnableDissableButtonNext(false);
                deviceFunctionsRecInput.SetRefToMainForm(MainForm);
                // The receiver component is looked up with port number 8. PopulateGrid runs only
                // when the component exists and its brand, type and model are all non-empty;
                // otherwise the grid is not repopulated.
                JalviNo.IC2.Component TVRec = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (TVRec != null && TVRec.Brand != "" && TVRec.Type != "" && TVRec.Model != "")
                {
                    TVRec.LoadKeyCodeLabelList();
                    deviceFunctionsRecInput.PopulateGrid(TVRec);
                }
            }
        }

        /// <summary>
        /// Empty because the click handlers already store the answer in MSUDS.
        /// </summary>
        public override void SetInfoInMSU()
        {
            //N/A
        }

        public override void ClearDataFields()
        {
            //N/A
        }

        /// <summary>
        /// Unlike the product screen, this handler has no Checked test and uses MSUDS without a
        /// null check. Clicking Yes always stores YES and reruns the screen sequencing.
        /// </summary>
        private void radioButtonRecInputInquiryYes_Click(object sender, System.EventArgs e)
        {
            MSUDS.RecHasDirectInput = EnRecHasDirectInput.YES;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        private void radioButtonRecInputInquiryNo_Click(object sender, System.EventArgs e)
        {
            MSUDS.RecHasDirectInput = EnRecHasDirectInput.NO;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }
    }
}
