/*
 * Shows and edits the remote's RF channel and network ID in MSUDS.HandheldConfiguration.
 * GetInfoFromMSU fills the two combo boxes with change detection off, so loading does not flag an
 * edit. Later user choices are written straight back and set MSU.m_bModify.
 */
using System;
using System.Windows.Forms;


using LorvoTia;
using JalviNo.IC2;

namespace IntelliFile4
{
    public partial class RFChannelSetup : UserControlBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RFChannelSetup(foMainForm mainForm)
            : base(mainForm)
        {

            InitializeComponent();

            labelTitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;

            labelSubtitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelRFChannel.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            panelChannelSetup.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            zalvazoShapeRFChannel.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeRFChannel.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // Detection stays off until GetInfoFromMSU has loaded values.
            MSU.m_bEnableModfiyDetection = false;
            

        }

        #region Overrides

        public override void GetInfoFromMSU()
        {

            MSU.m_bEnableModfiyDetection = false;

            ClearDataFields();


            if (MSUDS != null)
            {

                // Stored values are 1-based and combo indices 0-based, so RFChannel 5 selects
                // index 4, the item "5".
                comboBoxChannel.SelectedIndex = (int)MSUDS.HandheldConfiguration.RFChannel - 1;
                comboBoxNetID.SelectedIndex = (int)MSUDS.HandheldConfiguration.NetworkID -1;

            }
            // Turned back on only after both selections are set, so the SelectedIndexChanged
            // handlers fired by loading store values without setting m_bModify.
            MSU.m_bEnableModfiyDetection = true;

            // The reminder panel is hidden only for an IREMOTE_TS handheld; a null MSUDS shows it.
            if (MSUDS != null && MSUDS.HandheldType == EnHandheldType.IREMOTE_TS)
            {
                panelRemind.Visible = false;

            }
            else
            {
                panelRemind.Visible = true;

            }
        }

        /// <summary>
        /// Empty because the handlers below already write each edit into the configuration.
        /// </summary>
        public override void SetInfoInMSU()
        {
        }

        public override void ClearDataFields()
        {
            
        }


        #endregion

        #region Event Handler

        private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 stores channel 1, and index 9 stores 10.
            MSUDS.HandheldConfiguration.RFChannel = comboBoxChannel.SelectedIndex + 1;

            if (MSU.m_bEnableModfiyDetection)
            {
                MSU.m_bModify = true;
            }
        }

        private void comboBoxNetID_SelectedIndexChanged(object sender, EventArgs e)
        {
            MSUDS.HandheldConfiguration.NetworkID = comboBoxNetID.SelectedIndex +1 ;

            if (MSU.m_bEnableModfiyDetection)
            {
                MSU.m_bModify = true;
            }
        }


        #endregion

        private void zalvazoButton_Show_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so this handler returns only after the dialog closes.
            foRFChannelSetup testRF = new foRFChannelSetup();

            testRF.ShowDialog();

        }




    }
}
