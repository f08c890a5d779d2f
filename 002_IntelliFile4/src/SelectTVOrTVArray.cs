using System;
using System.ComponentModel;
using System.Windows.Forms;

using PriroBex;
using LorvoTia.Common;
using JalviNo.IC2;


using Component = JalviNo.IC2.Component;

namespace IntelliFile4
{
    /// <summary>
    /// Dual TV vs. TV Array selection
    /// </summary>
    public partial class SelectTVOrTVArray : UserControlBase
    {
        #region Class Members
        /// <summary>
        /// Mode as loaded in GetInfoFromMSU. The radio handlers write MSUDS.TvSetup but not this
        /// field, so SetInfoInMSU compares the loaded mode with the current radio state.
        /// </summary>
        private EnMSUTvSetup m_enMSUTvSetup;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Default Constructor for SelectTVOrTVArray
        /// </summary>
        public SelectTVOrTVArray(foMainForm mainForm)
            : base(mainForm)        
        {
            InitializeComponent();
            this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;

            labelTVModeSetup.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelTVSelection.BackColor = CommonColor.PANEL_BACKGROUND;
            panelDualTV.BackColor = CommonColor.PANEL_BACKGROUND;
            panelTVArray.BackColor = CommonColor.PANEL_BACKGROUND;
                
            textBoxDualTV.BackColor = CommonColor.PANEL_BACKGROUND;
            textBoxTVArray.BackColor = CommonColor.PANEL_BACKGROUND;
            
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// To fill data (selected TV mode) for uc.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            // Clear all variables
            this.ClearDataFields();

            if( MSUDS != null )
            {
                // Every setup other than DualTV is shown and stored as TVArray.
                if( MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV )
                {
                    radioButtonDualTV.Checked = true;
                    m_enMSUTvSetup = EnMSUTvSetup.DUAL_TV;
                }
                else
                {
                    radioButtonTVArray.Checked = true;
                    m_enMSUTvSetup = EnMSUTvSetup.TV_ARRAY;
                }
                   
                
            }
        }

        /// <summary>
        /// To set TV mode changes in MSU. Send to CP.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if( MSUDS != null )
            {
                bool bChanged = false;

                Component btmTVMode = null;
                Component topTVRecMode = null;
                
                // TVArray to Dual TV clears only the port 7 NotRec TV. Dual TV to TVArray also
                // clears the port 1 REC TV. Without a mode change neither is looked up, and
                // nothing is cleared.
                if( m_enMSUTvSetup == EnMSUTvSetup.TV_ARRAY && radioButtonDualTV.Checked )
                {
                    btmTVMode = MSUDS.GetTVRecComponentByPortNumAndTVTecType( 7, EnTVRecType.TV1 );
                }
                else if( m_enMSUTvSetup == EnMSUTvSetup.DUAL_TV && radioButtonTVArray.Checked )
                {
                    btmTVMode = MSUDS.GetTVRecComponentByPortNumAndTVTecType( 7, EnTVRecType.TV1 );
                    topTVRecMode = MSUDS.GetTVRecComponentByPortNumAndTVTecType( 1, EnTVRecType.TV2 );
                }

                if( btmTVMode != null )
                {
                    
                    // A TV is cleared only if brand, type and model are all set, so an unassigned
                    // TV leaves MSUDS[8] untouched.
                    if( btmTVMode.Brand != "" && btmTVMode.Type != "" && btmTVMode.Model != "" )
                    {
                        // NL-80 TV selection is changed, Assignment from device lib is cleared for bottom TV.
                        IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, btmTVMode.PortNumber, btmTVMode.PortType);

                        btmTVMode.Clear();
                        MSUDS[8].Clear();
                        
                        bChanged = true;
                    }
                }
                
                if( topTVRecMode != null )
                {
                    if( topTVRecMode.Brand != "" && topTVRecMode.Type != "" && topTVRecMode.Model != "" )
                    {
                        // NL-80 TV selection is changed, Assignment from device lib is cleared for top TV.
                        IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, topTVRecMode.PortNumber, topTVRecMode.PortType);
                        topTVRecMode.Clear();
                        
                        // MSUDS[8] is cleared at most once per save, even when both TVs are
                        // cleared.
                        if( !bChanged )
                        {
                            MSUDS[8].Clear();
                        }
                    }                
                }              
            }
            
        }

        /// <summary>
        /// To set the default values and use when dispose.
        /// </summary>
        public override void ClearDataFields()
        {
            
        }

        #endregion

        #region Private Method
        /// <summary>
        /// When TVMode is changed to Dual TV, update the screen sequence.
        /// </summary>
        private void radioButtonDualTV_Click(object sender, EventArgs e)
        {
            MSUDS.TvSetup = EnMSUTvSetup.DUAL_TV;
            

            if( this.MainForm != null )
            {
                this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }

            MSU.m_bModify = true;
        }

        /// <summary>
        /// When TVMode is changed, clear related components.
        /// </summary>
        private void radioButtonTVArray_Click(object sender, EventArgs e)
        {
            
            // This clears the top TV and MSUDS[8] on the click itself, not on save. Clicking Dual
            // TV afterwards does not bring them back.
            Component topTVRecMode = MSUDS.GetTVRecComponentByPortNumAndTVTecType( 1, EnTVRecType.TV2 );
            if( topTVRecMode != null )
            {
                // Assignment from device lib is cleared with the top TV, as the save would.
                IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, topTVRecMode.PortNumber, topTVRecMode.PortType);
                topTVRecMode.Clear();
                MSUDS[8].Clear();
            }
            // Set before the screen sequence is rebuilt, so the rebuild runs with the new mode
            // already in MSUDS.
            MSUDS.TvSetup = EnMSUTvSetup.TV_ARRAY;
            
            if( this.MainForm != null )
            {
                this.MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            }
            
            MSU.m_bModify = true;
        }


        #endregion


    }
}
