/*
 * Shows a yes/no question about the TV's video inputs next to a grid of that TV's key codes, and
 * stores the answer in MSUDS.TVHasDirectVideoInput. The constructor applies the shared colours and
 * sets the grid title and label for a single or dual TV setup. GetInfoFromMSU reflects the stored
 * answer in the radio buttons, keeps Next disabled while no answer is stored, and fills the grid.
 * Each radio click writes the answer at once, enables Next, recomputes the screen sequence and
 * sets MSU.m_bModify, so SetInfoInMSU has nothing left to save.
 */
using System;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class TVVideoInputsInquiry : UserControlBase
    {
        public TVVideoInputsInquiry(foMainForm mainForm, EnMSUTvSetup enTvSetup)
            : base(mainForm)
        {
            InitializeComponent();
            // These colours replace the ones set by InitializeComponent.
            this.panelTVInputInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
            this.textBoxTVInputInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.labelTV1.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.radioButtonTVInputInquiryNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.radioButtonTVInputInquiryYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            // Any setup value other than SINGLE_TV or DUAL_TV keeps the designer's title and label
            // text.
            SetTextForTVOrTV1(enTvSetup);
        }

        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                if (MSUDS.TVHasDirectVideoInput == EnTVHasDirectVideoInput.YES)
                {
                    this.radioButtonTVInputInquiryYes.Checked = true;
                }
                else if (MSUDS.TVHasDirectVideoInput == EnTVHasDirectVideoInput.NO)
                {
                    this.radioButtonTVInputInquiryNo.Checked = true;
                }
                else
                {
                    this.radioButtonTVInputInquiryYes.Checked = false;
                    this.radioButtonTVInputInquiryNo.Checked = false;
                }
                
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
                // Next is disabled after the sequence update, and only while the answer is still
                // NONE.
                if (MSUDS.TVHasDirectVideoInput == EnTVHasDirectVideoInput.NONE)
                {
                    MainForm.EnableDissableButtonNext(false);
                }

                //Populate Grid

                this.deviceFunctionsTVInputInquiry.SetRefToMainForm(this.MainForm);
                // The grid is filled only when the port 7 TV1 component exists and has brand, type
                // and model set. Its key code labels are loaded before PopulateGrid reads them.
                Component tvRecComponent = this.MSUDS.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
                if (tvRecComponent != null && tvRecComponent.Brand != "" && tvRecComponent.Type != "" && tvRecComponent.Model != "")
                {
                    tvRecComponent.LoadKeyCodeLabelList();
                    this.deviceFunctionsTVInputInquiry.PopulateGrid(tvRecComponent);
                }
            }
        }

        private void SetTextForTVOrTV1(EnMSUTvSetup enTvSetup)
        {
            if (enTvSetup == EnMSUTvSetup.SINGLE_TV)
            {
                this.deviceFunctionsTVInputInquiry.SetGridTitle(IF4Constant.TV_CODES);
                this.labelTV1.Text = IF4Constant.THETV + "?";
            }
            else if (enTvSetup == EnMSUTvSetup.DUAL_TV)
            {
                this.deviceFunctionsTVInputInquiry.SetGridTitle(IF4Constant.TV1_CODES);
                this.labelTV1.Text = IF4Constant.TV1 + "?";
            }
        }

        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
                //do nothing
                //All properties addressed in functions radioButtonTVInputInquiryYes_Click and radioButtonTVInputInquiryNo_Click
            }
        }

        /// <summary>
        /// Left empty, so the call in GetInfoFromMSU clears nothing; the else branch there unchecks
        /// both buttons itself.
        /// </summary>
        public override void ClearDataFields()
        {
           
        }

        #region Events

        private void radioButtonTVInputInquiryYes_Click(object sender, EventArgs e)
        {
            this.MSUDS.TVHasDirectVideoInput = EnTVHasDirectVideoInput.YES;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            // Set through the type name, so the modified flag is shared rather than held per
            // instance.
            MSU.m_bModify = true;
        }

        private void radioButtonTVInputInquiryNo_Click(object sender, EventArgs e)
        {
            this.MSUDS.TVHasDirectVideoInput = EnTVHasDirectVideoInput.NO;
            MainForm.EnableDissableButtonNext(true);
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }
        #endregion Events
    }
}
