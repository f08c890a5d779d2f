/*
 * Drives the screen where one TV component is assigned from an IR/RS232 device library and shown
 * in row 1 of a grid. GetInfoFromMSU loads the component for port 7 / TV1 from the library
 * control. It then sets the library's title and radio button from the port type, enables Next only
 * for a complete brand/type/model, and snapshots those three values. The library calls
 * HandleAssignButtonClick through a delegate subscribed in the constructor, and Remove_Click
 * empties the assignment. SetInfoInMSU relies on GetInfoFromMSU having run first: it compares the
 * current component against the snapshot and clears dependent MK assignments when they differ.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PriroBex;
using LorvoTia.Common;

using JalviNo;
using JalviNo.IC2;

using Component = JalviNo.IC2.Component;

namespace IntelliFile4
{
    public partial class SingleTVBTMSetup : UserControlBase
    {
        #region Class Members
        /// <summary>
        /// Component shown in grid row 1; replaced by GetInfoFromMSU and HandleAssignButtonClick,
        /// and cleared in place by Remove_Click.
        /// </summary>
        Component m_SelectedComponent;
        #endregion

        #region public Properties
        /// <summary>
        /// Property to get and set selected component
        /// </summary>
        public Component SelectedComponent {
            get { return m_SelectedComponent; }
            set { m_SelectedComponent = value; }
        }
        #endregion

        #region Event handler Member
        /// <summary>
        /// The delegate is kept in a field so the finalizer can unsubscribe the same instance it
        /// added to the device library.
        /// </summary>
        private event ptrHandleAssignButtonClick m_HandleAssignButtonClick;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Default Constructor for SingleTVBTMSetup
        /// </summary>
        public SingleTVBTMSetup( foMainForm mainForm )
            : base( mainForm )
        {
            
            InitializeComponent();

            panelTV.BackColor = CommonColor.PANEL_BACKGROUND;

            // Screen Title
            labelAssignSingleTV.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

            zalvazoShapeTV.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeTV.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            zalvazoXGridTVBTM.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            
            // Column 0 of row 1 holds the fixed TV label; the other columns of that row are filled
            // by UpdateGridByRow.
            this.zalvazoXGridTVBTM.SetItemText( 1, 0, IF4Constant.TV );

            // Event handler add
            m_HandleAssignButtonClick = new ptrHandleAssignButtonClick( HandleAssignButtonClick );
            // After this subscription, an assign action in the device library calls
            // HandleAssignButtonClick with the chosen component.
            this.DeviceLibrarySingleTV.m_ptrHandleAssignButtonClick += m_HandleAssignButtonClick;

        }

        /// <summary>
        /// default Destructor
        /// </summary>
        ~SingleTVBTMSetup()
        {
            // Detaches the handler from the library before the field reference is dropped.
            this.DeviceLibrarySingleTV.m_ptrHandleAssignButtonClick -= m_HandleAssignButtonClick;

            if ( m_HandleAssignButtonClick != null )
            {
                m_HandleAssignButtonClick = null;
            }
            GC.Collect();
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// To fill data for uc.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            // ClearDataFields is empty in this class, so no fields are reset before reloading.
            this.ClearDataFields();
            if( MSUDS != null )
            {
                // The library is given the main form before it is asked for the component.
                this.DeviceLibrarySingleTV.SetRefToMainForm( MainForm );
                
                // For a TS-only handheld the library's device type selector is hidden and a
                // different title text is used.
                if( MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY )
                {
                    this.DeviceLibrarySingleTV.HideDeviceType();
                    this.labelAssignSingleTV.Text = IF4Constant.SINGLE_TV_BTM_SETUP_TITLE_TEXT_TS_ONLY;
                }
                else
                {
                    this.labelAssignSingleTV.Text = IF4Constant.SINGLE_TV_BTM_SETUP_TITLE_TEXT;
                }

                // Port number 7 with TV1 is the same pair SelectTVOrTVArray treats as the bottom
                // TV; the returned component's PortType then picks the library title and radio
                // button.
                this.SelectedComponent = this.DeviceLibrarySingleTV.GetComponent( EnPortType.NONE, 7, EnTVRecType.TV1 );
                IF4CommonFunctions.UpdateGridByRow( ref this.zalvazoXGridTVBTM,
                                                    1,
                                                    this.SelectedComponent );

                this.zalvazoXGridTVBTM.SelectedIndex = 1;

                // Any port type other than IR, including NONE, gets the RS232 library title.
                if( this.SelectedComponent.PortType == EnPortType.IR )
                {
                    DeviceLibrarySingleTV.SetDeviceLibTitle( IF4Constant.IR_DEVICE_LIBRARY );
                }
                else
                {
                    DeviceLibrarySingleTV.SetDeviceLibTitle( IF4Constant.RS232_DEVICE_LIBRARY );
                }

                // Update the ScreenSelection only the Brand, Type and Model Exist.
                if( this.SelectedComponent.Brand != "" && this.SelectedComponent.Type != "" && this.SelectedComponent.Model != "" )
                {
                    // Next is enabled only when brand, type and model are all non-empty; a brand
                    // and type with an empty model disables it.
                    MainForm.EnableDissableButtonNext( true );
                }
                else
                {
                    MainForm.EnableDissableButtonNext( false );
                }

                if( this.SelectedComponent.PortType == EnPortType.IR )
                {
                    // For a port type that is neither IR nor RS232, neither radio button is
                    // activated.
                    DeviceLibrarySingleTV.ActivateRadioButtonIR();
                }
                else if( this.SelectedComponent.PortType == EnPortType.RS232 )
                {
                    DeviceLibrarySingleTV.ActivateRadioButtonRS232();
                }

                // Snapshot used by SetInfoInMSU to detect whether the assignment changed while
                // this screen was shown.
                m_strOldBrand = SelectedComponent.Brand;
                m_strOldType = SelectedComponent.Type;
                m_strOldModel = SelectedComponent.Model;

            }

        }

        private string m_strOldBrand;
        private string m_strOldType;
        private string m_strOldModel;

        /// <summary>
        /// To set info in MSU. Send to CP. 
        /// </summary>
        public override void SetInfoInMSU()
        {
            if( MSUDS != null )
            {
                // Strings compare by value, so a change to any one of the three fields triggers
                // the clear. Re-assigning the identical brand, type and model leaves the MK
                // assignments untouched.
                if ( m_strOldBrand != SelectedComponent.Brand
                  || m_strOldType != SelectedComponent.Type
                  || m_strOldModel != SelectedComponent.Model)
                {
                    // NL-80 Assignment is changed. However, Later if user does not make any updates then device code is
                    // not saved. So we should not clear MK assigned. We should clear it here only.
                    IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, SelectedComponent.PortNumber, SelectedComponent.PortType);
                }
            }

        }
        /// <summary>
        /// To set the default values and use when dispose.
        /// </summary>
        public override void ClearDataFields()
        {
        }

        /// <summary>
        /// On Brand, Type, Model selection, this is called by the device library user control to notify result.
        /// </summary>
        /// <param name="selectedComponent"> selected component.</param>
        public void HandleAssignButtonClick( Component selectedComponent )
        {
            // select TV
            IF4CommonFunctions.UpdateGridByRow( ref this.zalvazoXGridTVBTM,
                                                1,
                                                selectedComponent );
            // The component is forced into the TV1 role with this flag off, whatever the library
            // returned.
            selectedComponent.TVRecType = EnTVRecType.TV1;
            selectedComponent.OriginalRCThroughIRMSU = false;
            this.SelectedComponent = selectedComponent;

            // Next is enabled here without rechecking the three fields.
            MainForm.EnableDissableButtonNext( true );

            MSU.m_bModify = true;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// TV remove.
        /// </summary>
        private void Remove_Click( object sender, EventArgs e )
        {
            // The same component object is cleared in place rather than replaced, so
            // SelectedComponent still refers to it when the grid row is redrawn.
            SelectedComponent.Clear();
            IF4CommonFunctions.UpdateGridByRow( ref this.zalvazoXGridTVBTM,
                                                1,
                                                SelectedComponent );
            // Next stays disabled until a new component is assigned through the library.
            MainForm.EnableDissableButtonNext( false );

            MSU.m_bModify = true;
        }


        #endregion
    }
}
