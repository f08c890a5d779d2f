/*
 * Offers two radio buttons, Review and Transfer, at the end of extended programming. A click
 * stores the matching EnBasicProgrammingInquiry value in MSUDS.AdvancedProgrammingInquiry, has the
 * main form rebuild the screen selection and sequence, and sets the static MSU.m_bModify flag.
 */
using System;
using System.Windows.Forms;
using System.Xml.Schema;
using JalviNo;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class ExtendedProgrammingInquiry : UserControlBase
    {
        #region __________ C T O R __________ , __________ L O A D __________

        public ExtendedProgrammingInquiry(foMainForm mainForm) : base(mainForm)
        {
            InitializeComponent();
            // Colors are set after InitializeComponent because the controls are created there.
            panelBasicInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
            textBoxAdvancedInquiry.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonReview.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            radioButtonTransferSave.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
        }

        #endregion

        #region __________ M E T H O D __________

        #region PUBLIC methods

        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            MSU msu = MSUDS;
        }

        public override void SetInfoInMSU()
        {
            MSU msu = MSUDS;
        }

        public override void ClearDataFields()
        {
        }

        #endregion

        #endregion

        #region ¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥ E V E N T S ¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥¥

        /// <summary>
        /// Handled on Click rather than CheckedChanged, so clicking an already selected button
        /// still stores the choice again and rebuilds the sequence.
        /// </summary>
        private void radioButtonReview_Click(object sender, EventArgs e)
        {
            MSUDS.AdvancedProgrammingInquiry = EnBasicProgrammingInquiry.REVIEW;
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }

        /// <summary>
        /// Same steps as Review, but stores TRANSFER_SAVE. The value is written before the main
        /// form call so that call can act on it.
        /// </summary>
        private void radioButtonTransferSave_Click(object sender, EventArgs e)
        {
            MSUDS.AdvancedProgrammingInquiry = EnBasicProgrammingInquiry.TRANSFER_SAVE;
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU.m_bModify = true;
        }
        #endregion
    }
}
