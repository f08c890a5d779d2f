/*
 * Asks whether the home theater shares sources over Ethernet and keeps the answer in
 * MSUDS.ICSPresent. GetInfoFromMSU checks the radio button that matches the stored flag. The Yes
 * and No click handlers write the flag, ask the main form to recompute which screens are shown and
 * in what order, and set the static MSU.m_bModify flag. Answering No also empties every CiNet
 * component and its MK assignments.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using JalviNo;
using JalviNo.IC2;
using LorvoTia;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class SharingSourceInquiry : IntelliFile4.UserControlBase
    {
        public SharingSourceInquiry(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();

            this.panelSharingSourceInquiry.BackColor = CommonColor.PANEL_BACKGROUND;

            this.textBoxSharingSourceInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;

            this.radioButtonSharingSourceNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
            this.radioButtonSharingSourceYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
        }

        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            // Setting Checked here does not raise the Click handlers, so loading never clears
            // components or rebuilds the screen sequence.
            if (MSUDS != null)
            {
                if (MSUDS.ICSPresent)
                {
                    this.radioButtonSharingSourceYes.Checked = true;
                }
                else
                {
                    this.radioButtonSharingSourceNo.Checked = true;
                }
            }
        }

        public override void SetInfoInMSU()
        {
            MSU msu = MSUDS;

            if (msu == null)
                return;
        }

        public override void ClearDataFields()
        {
        }

        private void radioButtonSharingSourceNo_Click(object sender, EventArgs e)
        {
            MSUDS.ICSPresent = false;
            ClearAllSharedSource();
            if (MainForm != null)
            {
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }
            JalviNo.IC2.MSU.m_bModify = true;
        }
        private void ClearAllSharedSource()
        {
            JalviNo.IC2.Component comp = null;
            // Ports are 1-based and the bound is inclusive: with MaxCiNetComponent = 4, ports 1
            // through 4 are visited, and empty ports return null and are skipped.
            for (int i = 1; i <= MSUDS.MaxCiNetComponent; i++)
            {
                comp = MSUDS.GetComponentByTypeAndPort(EnPortType.CiNet, i);
                if (comp != null)
                {
                    // This runs while comp still holds its port number and type, before
                    // comp.Clear().
                    IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, comp.PortNumber, comp.PortType);
                    comp.Clear();
                }
            }
        }

        private void radioButtonSharingSourceYes_Click(object sender, EventArgs e)
        {
            MSUDS.ICSPresent = true;
            if (MainForm != null)
            {
                MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }
            JalviNo.IC2.MSU.m_bModify = true;
        }

    }
}
