/*
 * Asks whether the HT-MSU acts as a repeater for the MultiZone RF network and keeps the answer in
 * MSUDS.UsingHTMSUAsRepeaterForICS. GetInfoFromMSU checks the radio button that matches the stored
 * flag. Each click handler writes the flag, has the main form recompute the screen selection and
 * sequence, and sets the static MSU.m_bModify flag.
 */
using System;


using System.Windows.Forms;

using JalviNo;
using JalviNo.IC2;
using LorvoTia;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class UsingMSUAsRepeaterInquiry : IntelliFile4.UserControlBase
    {
        public UsingMSUAsRepeaterInquiry(foMainForm mainForm)
            : base(mainForm)
        {
            // The controls exist only after InitializeComponent, so the colour overrides below
            // must follow it.
            InitializeComponent();

            this.panelUsingMSUAsRepeaterInquiry.BackColor = CommonColor.PANEL_BACKGROUND;

            this.textBoxUsingMSUAsRepeaterInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;

            this.radioButtonUsingMSUAsRepeaterNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.radioButtonUsingMSUAsRepeaterYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
        }

        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            // Setting Checked from code does not raise Click, so loading changes no data.
            if (MSUDS != null)
            {
                if (MSUDS.UsingHTMSUAsRepeaterForICS)
                {
                    this.radioButtonUsingMSUAsRepeaterYes.Checked = true;
                }
                else
                {
                    this.radioButtonUsingMSUAsRepeaterNo.Checked = true;
                }
            }
        }

        public override void SetInfoInMSU()
        {
            MSU msu = MSUDS;

            // This writes nothing; the click handlers store the answer in MSUDS as soon as it is
            // given.
            if (msu == null)
                return;
        }

        public override void ClearDataFields()
        {
        }

        private void radioButtonUsingMSUAsRepeaterNo_Click(object sender, EventArgs e)
        {
            MSU msu = MSUDS;

            // With no MSU loaded the click changes nothing, not even the modified flag.
            if (msu == null)
                return;

            msu.UsingHTMSUAsRepeaterForICS = false;
            if (MainForm != null)
            {
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }
            JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonUsingMSUAsRepeaterYes_Click(object sender, EventArgs e)
        {
            MSU msu = MSUDS;

            if (msu == null)
                return;

            msu.UsingHTMSUAsRepeaterForICS = true;
            if (MainForm != null)
            {
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }
            JalviNo.IC2.MSU.m_bModify = true;
        }
    }
}
