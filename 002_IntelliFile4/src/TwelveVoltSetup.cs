/*
 * Binds two 12V trigger outputs held in MSUDS to this page's controls: output 1 maps to the "Rec"
 * controls and comboBox12Volt1, and output 2 maps to the "TV" controls and comboBox12Volt2.
 * GetInfoFromMSU copies store values into the controls through InitializeControls, and
 * SetInfoInMSU copies them back through UpdateControlsToDataStore. Both directions are skipped
 * while MSUDS is null. User clicks and committed combo selections enable or disable each duration
 * group and raise the shared JalviNo.IC2.MSU.m_bModify flag.
 */
using System;
using System.Windows.Forms;

namespace IntelliFile4
{
    public partial class TwelveVoltSetup : UserControlBase
    {
        private string[] strDuration = { "1 Second", "3 Seconds", "5 Seconds" };
        /// <summary>
        /// The common colours are applied after InitializeComponent because the controls exist only
        /// from then on, and these assignments replace the colours the designer set.
        /// </summary>
        public TwelveVoltSetup(foMainForm mainForm) : base(mainForm)
        {
            InitializeComponent();

            label12VoltSetup.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
            panel12Volt.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            panel1Dur.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            panel2Dur.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            panel1.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            panel2.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            zalvazoShape12volt.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            zalvazoShape12volt.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            zalvazoShape1.BackRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;
            zalvazoShape2.BackRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;

        }

        /// <summary>
        /// Loading sets Checked and SelectedIndex in code, which does not raise Click or
        /// SelectionChangeCommitted, so filling the page never sets the modify flag.
        /// </summary>
        private void InitializeControls()
        {
            if (MSUDS.Output12Volt1.OnWhenDeviceTurnOn)
            {
                comboBox12Volt1.SelectedIndex = 0;
            }
            else
            {
                comboBox12Volt1.SelectedIndex = 1;
            }
            // If OperationMode is neither FIXED nor MOMENTARY, no radio button is checked here and
            // the duration group keeps whatever enabled state it already had.
            if (MSUDS.Output12Volt1.OperationMode == JalviNo.IC2.En12VoltsOperationMode.FIXED)
            {
                radioButtonFixedRec.Checked = true;
                EnableDisableDurationRecComboBox(false);
            }
            else if (MSUDS.Output12Volt1.OperationMode == JalviNo.IC2.En12VoltsOperationMode.MOMENTARY)
            {
                radioButtonMomentaryRec.Checked = true;
                EnableDisableDurationRecComboBox(true);
            }

            if (MSUDS.Output12Volt2.OnWhenDeviceTurnOn)
            {
                comboBox12Volt2.SelectedIndex = 0;
            }
            else
            {
                comboBox12Volt2.SelectedIndex = 1;
            }
            if (MSUDS.Output12Volt2.OperationMode == JalviNo.IC2.En12VoltsOperationMode.FIXED)
            {
                radioButtonFixedTV.Checked = true;
                EnableDisableDurationTVComboBox(false);
            }
            else if (MSUDS.Output12Volt2.OperationMode == JalviNo.IC2.En12VoltsOperationMode.MOMENTARY)
            {
                radioButtonMomentaryTV.Checked = true;
                EnableDisableDurationTVComboBox(true);
            }
            // Stored durations map to list positions by integer division: 1, 3 and 5 give indexes
            // 0, 1 and 2, matching "1 Second", "3 Seconds" and "5 Seconds". The duration index is
            // set even when the group is disabled for Fixed mode.
            comboBoxDurationRec.SelectedIndex = MSUDS.Output12Volt1.Duration / 2;
            comboBoxDurationTV.SelectedIndex = MSUDS.Output12Volt2.Duration / 2;
        }
        /// <summary>
        /// ClearDataFields is empty in this class, so only InitializeControls changes the controls.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            if (MSUDS != null)
            {
                InitializeControls();
            }
        }
        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
                UpdateControlsToDataStore();
            }
        }
        /// <summary>
        /// Each value is written only when its control holds a known choice. If no radio button is
        /// checked, or a combo index is -1, that part of the store keeps its previous value.
        /// </summary>
        private void UpdateControlsToDataStore()
        {
            if (radioButtonFixedRec.Checked)
            {
                MSUDS.Output12Volt1.OperationMode = JalviNo.IC2.En12VoltsOperationMode.FIXED;
            }
            else if (radioButtonMomentaryRec.Checked)
            {
                MSUDS.Output12Volt1.OperationMode = JalviNo.IC2.En12VoltsOperationMode.MOMENTARY;
            }
            if (radioButtonFixedTV.Checked)
            {
                MSUDS.Output12Volt2.OperationMode = JalviNo.IC2.En12VoltsOperationMode.FIXED;
            }
            else if (radioButtonMomentaryTV.Checked)
            {
                MSUDS.Output12Volt2.OperationMode = JalviNo.IC2.En12VoltsOperationMode.MOMENTARY;
            }
            if (comboBox12Volt1.SelectedIndex == 0)
            {
                MSUDS.Output12Volt1.OnWhenDeviceTurnOn = true;
            }
            else if (comboBox12Volt1.SelectedIndex == 1)
            {
                MSUDS.Output12Volt1.OnWhenDeviceTurnOn = false;
            }
            if (comboBox12Volt2.SelectedIndex == 0)
            {
                MSUDS.Output12Volt2.OnWhenDeviceTurnOn = true;
            }
            else if (comboBox12Volt2.SelectedIndex == 1)
            {
                MSUDS.Output12Volt2.OnWhenDeviceTurnOn = false;
            }
            if (comboBoxDurationRec.SelectedIndex > -1)
            {
                // This is the inverse of the load mapping: index 0, 1 and 2 store 1, 3 and 5
                // seconds. The duration is saved even when Fixed mode has the group disabled.
                MSUDS.Output12Volt1.Duration = (comboBoxDurationRec.SelectedIndex * 2) + 1;
            }
            if (comboBoxDurationTV.SelectedIndex > -1)
            {
                MSUDS.Output12Volt2.Duration = (comboBoxDurationTV.SelectedIndex * 2) + 1;
            }
        }
        public override void ClearDataFields()
        {
        }
        /// <summary>
        /// Disables the panel, its label and its combo box together, so the duration group is
        /// greyed out as one unit in Fixed mode.
        /// </summary>
        private void EnableDisableDurationRecComboBox(bool bEnabled)
        {
            panel1Dur.Enabled = bEnabled;
            labelDurationRec.Enabled = bEnabled;
            comboBoxDurationRec.Enabled = bEnabled;
        }

        private void EnableDisableDurationTVComboBox(bool bEnabled)
        {
            panel2Dur.Enabled = bEnabled;
            labelDurationTV.Enabled = bEnabled;
            comboBoxDurationTV.Enabled = bEnabled;
        }

        #region Event Handlers

        private void radioButtonMomentaryRec_Click(object sender, EventArgs e)
        {
            EnableDisableDurationRecComboBox(true);
            // Only user clicks reach this handler, so the modify flag records real edits and not
            // the values loaded from the store.
            JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonFixedRec_Click(object sender, EventArgs e)
        {
            EnableDisableDurationRecComboBox(false);
            JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonFixedTV_Click(object sender, EventArgs e)
        {
            EnableDisableDurationTVComboBox(false);
            JalviNo.IC2.MSU.m_bModify = true;
        }

        private void radioButtonMomentaryTV_Click(object sender, EventArgs e)
        {
            EnableDisableDurationTVComboBox(true);
            JalviNo.IC2.MSU.m_bModify = true ;
        }
        /// <summary>
        /// All four combo boxes share this handler. It only marks the data as modified, and the new
        /// selection is read later in UpdateControlsToDataStore.
        /// </summary>
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            JalviNo.IC2.MSU.m_bModify = true;
        }

        #endregion

    }
}
