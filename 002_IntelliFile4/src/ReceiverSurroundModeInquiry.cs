/*
 * A wizard screen asking whether the receiver has a unique code for selecting the surround mode,
 * with the receiver's codes listed in a DeviceFunctions grid beside the question. The Yes and No
 * handlers store the answer directly in MSUDS.RecHasDirectSurroundInput, enable Next and recompute
 * the main form's screen sequence. Because of this, SetInfoInMSU and ClearDataFields are empty.
 * GetInfoFromMSU puts the stored answer back on the radio buttons and blocks Next until an answer
 * exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class ReceiverSurroundModeInquiry : UserControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelReceiverSurroundInquiry;
        private System.Windows.Forms.RadioButton radioButtonRecSurroundInquiryNo;
        private System.Windows.Forms.RadioButton radioButtonRecSurroundInquiryYes;
        private System.Windows.Forms.TextBox textBoxReceiverSurroundInqury;
        /// <summary>
        /// Code grid for the receiver, populated in GetInfoFromMSU whenever a fully described
        /// receiver is found.
        /// </summary>
        private DeviceFunctions deviceFunctionsRecSurroundInput;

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
            panelReceiverSurroundInquiry = new Panel();
            deviceFunctionsRecSurroundInput = new DeviceFunctions();
            radioButtonRecSurroundInquiryNo = new RadioButton();
            radioButtonRecSurroundInquiryYes = new RadioButton();
            textBoxReceiverSurroundInqury = new TextBox();
            panelReceiverSurroundInquiry.SuspendLayout();
            SuspendLayout();
            // 
            // panelReceiverSurroundInquiry
            // 
            panelReceiverSurroundInquiry.Controls.Add(deviceFunctionsRecSurroundInput);
            panelReceiverSurroundInquiry.Controls.Add(radioButtonRecSurroundInquiryNo);
            panelReceiverSurroundInquiry.Controls.Add(radioButtonRecSurroundInquiryYes);
            panelReceiverSurroundInquiry.Controls.Add(textBoxReceiverSurroundInqury);
            panelReceiverSurroundInquiry.Location = new Point(157, 154);
            panelReceiverSurroundInquiry.Name = "panelReceiverSurroundInquiry";
            panelReceiverSurroundInquiry.Size = new Size(712, 306);
            panelReceiverSurroundInquiry.TabIndex = 1;
            // 
            // deviceFunctionsRecSurroundInput
            // 
            deviceFunctionsRecSurroundInput.BackColor = Color.FromArgb(245, 249, 250);
            deviceFunctionsRecSurroundInput.DblClickSeqItem = null;
            deviceFunctionsRecSurroundInput.DraggedRow = 0;
            deviceFunctionsRecSurroundInput.Location = new Point(577, 3);
            deviceFunctionsRecSurroundInput.Name = "deviceFunctionsRecSurroundInput";
            deviceFunctionsRecSurroundInput.Size = new Size(132, 301);
            deviceFunctionsRecSurroundInput.TabIndex = 0;
            // 
            // radioButtonRecSurroundInquiryNo
            // 
            radioButtonRecSurroundInquiryNo.BackColor = SystemColors.MenuHighlight;
            radioButtonRecSurroundInquiryNo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButtonRecSurroundInquiryNo.ForeColor = Color.White;
            radioButtonRecSurroundInquiryNo.Location = new Point(384, 212);
            radioButtonRecSurroundInquiryNo.Name = "radioButtonRecSurroundInquiryNo";
            radioButtonRecSurroundInquiryNo.Size = new Size(71, 24);
            radioButtonRecSurroundInquiryNo.TabIndex = 2;
            radioButtonRecSurroundInquiryNo.Text = "No";
            radioButtonRecSurroundInquiryNo.UseVisualStyleBackColor = false;
            radioButtonRecSurroundInquiryNo.Click += new System.EventHandler(this.radioButtonRecSurroundInquiryNo_Click);
            // 
            // radioButtonRecSurroundInquiryYes
            // 
            radioButtonRecSurroundInquiryYes.BackColor = SystemColors.MenuHighlight;
            radioButtonRecSurroundInquiryYes.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButtonRecSurroundInquiryYes.ForeColor = Color.White;
            radioButtonRecSurroundInquiryYes.Location = new Point(166, 212);
            radioButtonRecSurroundInquiryYes.Name = "radioButtonRecSurroundInquiryYes";
            radioButtonRecSurroundInquiryYes.Size = new Size(71, 24);
            radioButtonRecSurroundInquiryYes.TabIndex = 1;
            radioButtonRecSurroundInquiryYes.Text = "Yes";
            radioButtonRecSurroundInquiryYes.UseVisualStyleBackColor = false;
            radioButtonRecSurroundInquiryYes.Click += new System.EventHandler(this.radioButtonRecSurroundInquiryYes_Click);
            // 
            // textBoxReceiverSurroundInqury
            // 
            textBoxReceiverSurroundInqury.BackColor = SystemColors.MenuHighlight;
            textBoxReceiverSurroundInqury.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxReceiverSurroundInqury.ForeColor = Color.White;
            textBoxReceiverSurroundInqury.Location = new Point(7, 8);
            textBoxReceiverSurroundInqury.Multiline = true;
            textBoxReceiverSurroundInqury.Name = "textBoxReceiverSurroundInqury";
            textBoxReceiverSurroundInqury.ReadOnly = true;
            textBoxReceiverSurroundInqury.Size = new Size(571, 291);
            textBoxReceiverSurroundInqury.TabIndex = 0;
            textBoxReceiverSurroundInqury.TabStop = false;
            textBoxReceiverSurroundInqury.Text = "\r\n\r\n\r\nAfter reviewing the receiver codes, is there a \r\nunique code to select the surround mode \r\non the receiver?\r\n";
            textBoxReceiverSurroundInqury.TextAlign = HorizontalAlignment.Center;
            // 
            // ReceiverSurroundModeInquiry
            // 
            Controls.Add(panelReceiverSurroundInquiry);
            Name = "ReceiverSurroundModeInquiry";
            Size = new Size(1018, 888);
            panelReceiverSurroundInquiry.ResumeLayout(false);
            panelReceiverSurroundInquiry.PerformLayout();
            ResumeLayout(false);
        }
    }

    public partial class ReceiverSurroundModeInquiry : UserControlBase
    {
        /// <summary>
        /// Colours are applied after InitializeComponent so they replace the designer values, and
        /// the grid title is set once here.
        /// </summary>
        public ReceiverSurroundModeInquiry(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();
            panelReceiverSurroundInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
            textBoxReceiverSurroundInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonRecSurroundInquiryNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonRecSurroundInquiryYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            deviceFunctionsRecSurroundInput.SetGridTitle(IF4Constant.REC_CODES);
        }

        /// <summary>
        /// A NONE answer unchecks both buttons. Next is then disabled after the screen sequence has
        /// been refreshed, so the user must pick Yes or No to continue.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            if (MSUDS != null)
            {
                if (MSUDS.RecHasDirectSurroundInput == EnRecHasDirectSurroundInput.YES)
                {
                    radioButtonRecSurroundInquiryYes.Checked = true;
                }
                else if (MSUDS.RecHasDirectSurroundInput == EnRecHasDirectSurroundInput.NO)
                {
                    radioButtonRecSurroundInquiryNo.Checked = true;
                }
                else
                {
                    radioButtonRecSurroundInquiryYes.Checked = false;
                    radioButtonRecSurroundInquiryNo.Checked = false;
                }

                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
                if (MSUDS.RecHasDirectSurroundInput == EnRecHasDirectSurroundInput.NONE)
                    MainForm.EnableDissableButtonNext(false);
                deviceFunctionsRecSurroundInput.SetRefToMainForm(MainForm);
                // The receiver is looked up with port number 8, the same lookup the input inquiry
                // uses. Key-code labels are loaded and the grid is filled only if brand, type and
                // model are all non-empty.
                JalviNo.IC2.Component TVRec = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (TVRec != null && TVRec.Brand != "" && TVRec.Type != "" && TVRec.Model != "")
                {
                    TVRec.LoadKeyCodeLabelList();
                    deviceFunctionsRecSurroundInput.PopulateGrid(TVRec);
                }
            }
        }

        /// <summary>
        /// Nothing to write back, because each click already changes MSUDS.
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
        /// This handler does no Checked test and no null check on MSUDS. It stores YES, enables
        /// Next, resequences the screens and flags the MSU as modified.
        /// </summary>
        private void radioButtonRecSurroundInquiryYes_Click(object sender, System.EventArgs e)
        {
            MSUDS.RecHasDirectSurroundInput = EnRecHasDirectSurroundInput.YES;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Mirror of the Yes handler, storing NO; the sequence is refreshed so the main form can
        /// adjust which screens follow.
        /// </summary>
        private void radioButtonRecSurroundInquiryNo_Click(object sender, System.EventArgs e)
        {
            MSUDS.RecHasDirectSurroundInput = EnRecHasDirectSurroundInput.NO;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }
    }
}
