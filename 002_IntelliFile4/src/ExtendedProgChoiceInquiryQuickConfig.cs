/*
 * Shows eight check boxes, each mirroring one boolean option on the shared MSUDS data object.
 * GetInfoFromMSU copies the current flags into the boxes when MSUDS is set. Each box's Click
 * handler writes the box's new state straight back to MSUDS, asks the main form to rebuild the
 * screen selection and sequence, and raises the static MSU.m_bModify flag. Data goes from MSUDS to
 * the screen on load and back to MSUDS on every click, with no separate save step on this screen.
 */
using System;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class ExtendedProgChoiceInquiryQuickConfig : UserControlBase
    {
        #region __________ C T O R __________ , __________ L O A D __________

        public ExtendedProgChoiceInquiryQuickConfig(foMainForm mainForm) : base(mainForm)
        {
            InitializeComponent();
            // The colors are assigned here and not in the field list because the controls exist
            // only once InitializeComponent has run; setting them earlier would dereference null
            // fields.
            labelAdvanced.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelAdvanced.BackColor = CommonColor.PANEL_BACKGROUND;

            // Every check box gets the same background as panelAdvanced so the boxes blend with
            // the panel they sit on.
            checkBox12Volt.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxMKFuncKeySeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxTVInitEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxMKEndingSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxSysOnOffSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxFlasherOutput.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxTVInputManager.BackColor = CommonColor.PANEL_BACKGROUND;
            checkBoxPODTime.BackColor = CommonColor.PANEL_BACKGROUND;
        }

        #endregion

        #region __________ M E T H O D __________

        #region PUBLIC methods

        public override void GetInfoFromMSU()
        {
            // ClearDataFields runs first, and the boxes are filled only when MSUDS is not null;
            // with a null MSUDS the boxes keep whatever state they already had.
            ClearDataFields();
            if (MSUDS != null)
            {
                SetCheckBoxes();
            }
        }

        /// <summary>
        /// Requires a non-null MSUDS; its only caller, GetInfoFromMSU, checks this. Each of the
        /// eight flags maps to one box: a value equal to true checks it, any other value unchecks
        /// it. Setting Checked from code raises CheckedChanged but not Click, so loading does not
        /// run the click handlers and does not set MSU.m_bModify.
        /// </summary>
        private void SetCheckBoxes()
        {
            if (MSUDS.Create12VoltOutputs == true)
            {
                checkBox12Volt.Checked = true;
            }
            else
            {
                checkBox12Volt.Checked = false;
            }
            if (MSUDS.CreateMKFunctionKeySeq == true)
            {
                checkBoxMKFuncKeySeq.Checked = true;
            }
            else
            {
                checkBoxMKFuncKeySeq.Checked = false;
            }
            if (MSUDS.CreateTVInitEndSeq == true)
            {
                checkBoxTVInitEndSeq.Checked = true;
            }
            else
            {
                checkBoxTVInitEndSeq.Checked = false;
            }
            if (MSUDS.CreateMKEndingSeq == true)
            {
                checkBoxMKEndingSeq.Checked = true;
            }
            else
            {
                checkBoxMKEndingSeq.Checked = false;
            }
            if (MSUDS.CreateSystemOnOffSeq == true)
            {
                checkBoxSysOnOffSeq.Checked = true;
            }
            else
            {
                checkBoxSysOnOffSeq.Checked = false;
            }
            if (MSUDS.CreateFlasherOutputs == true)
            {
                checkBoxFlasherOutput.Checked = true;
            }
            else
            {
                checkBoxFlasherOutput.Checked = false;
            }
            if (MSUDS.CreateTVInputManager == true)
            {
                checkBoxTVInputManager.Checked = true;
            }
            else
            {
                checkBoxTVInputManager.Checked = false;
            }
            // The power-on dead time flag is the only one phrased as a change rather than a
            // creation, but it maps to its box the same way as the others.
            if (MSUDS.ChangePowerOnDeadTime == true)
            {
                checkBoxPODTime.Checked = true;
            }
            else
            {
                checkBoxPODTime.Checked = false;
            }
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
        /// Click is raised after the box has toggled, so Checked already holds the new state. For
        /// example, clicking an unchecked box gives Checked true, and Create12VoltOutputs becomes
        /// true.
        /// </summary>
        private void checkBox12Volt_Click(object sender, EventArgs e)
        {
            if (checkBox12Volt.Checked == true)
            {
                MSUDS.Create12VoltOutputs = true;
            }
            else
            {
                MSUDS.Create12VoltOutputs = false;
            }
            // Runs after the flag is stored, so if this call reads MSUDS it sees the new choice.
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            // m_bModify is reached through the MSU type rather than through MSUDS, so it is a
            // static flag shared by every MSU instance.
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern as checkBox12Volt_Click, for CreateMKFunctionKeySeq.
        /// </summary>
        private void checkBoxMKFuncKeySeq_Click(object sender, EventArgs e)
        {
            if (checkBoxMKFuncKeySeq.Checked == true)
            {
                MSUDS.CreateMKFunctionKeySeq = true;
            }
            else
            {
                MSUDS.CreateMKFunctionKeySeq = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern, for CreateTVInitEndSeq.
        /// </summary>
        private void checkBoxTVInitEndSeq_Click(object sender, EventArgs e)
        {
            if (checkBoxTVInitEndSeq.Checked == true)
            {
                MSUDS.CreateTVInitEndSeq = true;
            }
            else
            {
                MSUDS.CreateTVInitEndSeq = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern, for CreateMKEndingSeq.
        /// </summary>
        private void checkBoxMKEndingSeq_Click(object sender, EventArgs e)
        {
            if (checkBoxMKEndingSeq.Checked == true)
            {
                MSUDS.CreateMKEndingSeq = true;
            }
            else
            {
                MSUDS.CreateMKEndingSeq = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern, for CreateSystemOnOffSeq.
        /// </summary>
        private void checkBoxSysOnOffSeq_Click(object sender, EventArgs e)
        {
            if (checkBoxSysOnOffSeq.Checked == true)
            {
                MSUDS.CreateSystemOnOffSeq = true;
            }
            else
            {
                MSUDS.CreateSystemOnOffSeq = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern, for CreateFlasherOutputs.
        /// </summary>
        private void checkBoxFlasherOutput_Click(object sender, EventArgs e)
        {
            if (checkBoxFlasherOutput.Checked == true)
            {
                MSUDS.CreateFlasherOutputs = true;
            }
            else
            {
                MSUDS.CreateFlasherOutputs = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern, for CreateTVInputManager.
        /// </summary>
        private void checkBoxTVInputManager_Click(object sender, EventArgs e)
        {
            if (checkBoxTVInputManager.Checked == true)
            {
                MSUDS.CreateTVInputManager = true;
            }
            else
            {
                MSUDS.CreateTVInputManager = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Same pattern, for ChangePowerOnDeadTime, and again the sequence is rebuilt before the
        /// modify flag is set.
        /// </summary>
        private void checkBoxPODTime_Click(object sender, EventArgs e)
        {
            if (checkBoxPODTime.Checked == true)
            {
                MSUDS.ChangePowerOnDeadTime = true;
            }
            else
            {
                MSUDS.ChangePowerOnDeadTime = false;
            }
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            MSU.m_bModify = true;
        }
        #endregion
    }
}
