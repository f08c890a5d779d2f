/*
 * A WinForms user control that lets the user pick a device from the device-library control and
 * assign it to an IR or RS232 port of the MSU data store, showing each port type in its own grid.
 * Two port-number fields track which port is being assigned; every path in this control that makes
 * one of them positive first sets the other to 0, so one port type is active at a time. Clicking
 * Assign in the library calls HandleAssignButtonClick, which writes the chosen component into the
 * active grid row and moves to the next unassigned port. The IR and RS232 buttons in the library,
 * and mouse clicks on either grid, change the active port. Context menus on the grids clear one
 * port or every port of that type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;
using PriroBex;
using LorvoTia.Common;
using System.Resources;

namespace IntelliFile4
{
    /// <summary>
    /// Screen for assigning IR and RS232 source devices from the device library.
    /// </summary>
    public class AssignIRMSUSources : UserControlBase
    {
        #region Private Data Fields

        private System.ComponentModel.IContainer components;

        private Panel panelIRDevice;
        private ZalvazoXGrid nilesXGridIRDevice;
        private Label labelIR;
        private ZalvazoShape nilesShapeIR;
        private ucDeviceLibrary DeviceLibraryIRAssign;
        private Panel panelRS232Device;
        private ZalvazoShape nilesShapeRS232;
        private ZalvazoXGrid nilesXGridRS232Device;
        private ContextMenuStrip contextMenuStripIR;
        private ToolStripMenuItem toolStripMenuItemIRRemove;
        private ToolStripMenuItem toolStripMenuItemIRRemoveAll;
        private ContextMenuStrip contextMenuStipRS232;
        private ToolStripMenuItem toolStripMenuItemRS232Remove;
        private ToolStripMenuItem toolStripMenuItemRS232RemoveAll;
        private Label labelPar4;
        /// <summary>
        /// Port number of the IR port now being assigned; 0 while the RS232 side is active. The
        /// grid's SelectedIndex is copied in and out of it, so grid row index and port number are
        /// treated as the same value.
        /// </summary>
        private int m_iSelectedIRComponentIndex;
        /// <summary>
        /// Port number of the RS232 port now being assigned; 0 while the IR side is active.
        /// </summary>
        private int m_iSelectedRS232ComponentIndex;

        /// <summary>
        /// Component returned by the device library for the active port, refreshed by
        /// SetNextAssigningComponent.
        /// </summary>
        private JalviNo.IC2.Component m_SelectedComponent;

        /// <summary>
        /// The handler delegates are kept in fields so the finalizer can unsubscribe the same
        /// instances that the constructor added to the library control's events.
        /// </summary>
        private event ptrHandleAssignButtonClick m_HandleAssignButtonClick;
        private event ptrHandleIRRadioButtonClick m_HandleIRRadioButtonClick;
        private event ptrHandleRS232RadioButtonClick m_HandleRS232RadioButtonClick;
        #endregion Private Data Fields
        #region Dispose and InitializeComponent

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelIRDevice = new Panel();
            this.nilesShapeIR = new PriroBex.ZalvazoShape();
            this.nilesXGridIRDevice = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripIR = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.toolStripMenuItemIRRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIRRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.labelIR = new System.Windows.Forms.Label();
            this.DeviceLibraryIRAssign = new ucDeviceLibrary();
            this.panelRS232Device = new Panel();
            this.nilesShapeRS232 = new PriroBex.ZalvazoShape();
            this.nilesXGridRS232Device = new PriroBex.ZalvazoXGrid();
            this.contextMenuStipRS232 = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.toolStripMenuItemRS232Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRS232RemoveAll = new ToolStripMenuItem();
            this.labelPar4 = new System.Windows.Forms.Label();
            this.panelIRDevice.SuspendLayout();
            this.contextMenuStripIR.SuspendLayout();
            this.panelRS232Device.SuspendLayout();
            this.contextMenuStipRS232.SuspendLayout();
            this.SuspendLayout();

            #region Set Component Property Values 
            #region panelIRDevice
            this.panelIRDevice.Controls.Add( this.nilesShapeIR );
            this.panelIRDevice.Controls.Add( this.nilesXGridIRDevice );
            this.panelIRDevice.Location = new System.Drawing.Point( 149, 116 );
            this.panelIRDevice.Name = "panelIRDevice";
            this.panelIRDevice.Size = new System.Drawing.Size( 367, 224 );
            this.panelIRDevice.TabIndex = 5;
            #endregion panelIRDevice

            #region nilesShapeIR
            this.nilesShapeIR.Anchor = System.Windows.Forms.AnchorStyles.Top |
                ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.nilesShapeIR.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeIR.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeIR.Cut = 4;
            this.nilesShapeIR.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeIR.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.nilesShapeIR.Location = new System.Drawing.Point( 4, 4 );
            this.nilesShapeIR.Name = "nilesShapeIR";
            this.nilesShapeIR.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeIR.Size = new System.Drawing.Size( 357, 23 );
            this.nilesShapeIR.TabIndex = 5;
            this.nilesShapeIR.Text = "IR Connected  Device";
            this.nilesShapeIR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion nilesShapeIR

            #region nilesXGridIRDevice
            this.nilesXGridIRDevice.AllowDrop = true;
            this.nilesXGridIRDevice.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridIRDevice.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridIRDevice.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridIRDevice.ColumnFont = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.nilesXGridIRDevice.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridIRDevice.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridIRDevice.ColumnWrap = false;
            this.nilesXGridIRDevice.ContextMenuStrip = this.contextMenuStripIR;
            this.nilesXGridIRDevice.DoubleBufferingEnabled = true;
            this.nilesXGridIRDevice.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridIRDevice.EditColumnWithF2 = -1;
            this.nilesXGridIRDevice.EnableDrag = true;
            this.nilesXGridIRDevice.EnableDrop = false;
            this.nilesXGridIRDevice.EnableMouseWheel = true;
            this.nilesXGridIRDevice.GridDesign = "20!1!4!Port!0!Port!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.nilesXGridIRDevice.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridIRDevice.HeaderBackColorRegion = System.Drawing.Color.FromArgb( ( (int)( (byte)( 7 ) ) ), ( (int)( (byte)( 41 ) ) ), ( (int)( (byte)( 122 ) ) ) );
            this.nilesXGridIRDevice.HeaderFont = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold );
            this.nilesXGridIRDevice.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridIRDevice.HeaderWrap = true;
            this.nilesXGridIRDevice.Location = new System.Drawing.Point( 6, 32 );
            this.nilesXGridIRDevice.MaxRowDesign = 8;
            this.nilesXGridIRDevice.Name = "nilesXGridIRDevice";
            this.nilesXGridIRDevice.SelectedIndex = -1;
            this.nilesXGridIRDevice.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridIRDevice.ShowSelected = true;
            this.nilesXGridIRDevice.Size = new System.Drawing.Size( 356, 187 );
            this.nilesXGridIRDevice.TabIndex = 2;
            this.nilesXGridIRDevice.TabStop = false;
            this.nilesXGridIRDevice.m_SelIndexChanged += new PriroBex.SelectedIndexDeleg( this.nilesXGridIRDevice_m_SelIndexChanged );
            this.nilesXGridIRDevice.GridMouseDown += new PriroBex.SelectedMouseDeleg( this.nilesXGridIRDevice_GridMouseDown );
            #endregion nilesXGridIRDevice

            #region contextMenuStripIR
            this.contextMenuStripIR.Items.AddRange( new ToolStripItem[] {
            this.toolStripMenuItemIRRemove,
            this.toolStripMenuItemIRRemoveAll} );
            this.contextMenuStripIR.Name = "contextMenuStripRemove";
            this.contextMenuStripIR.Size = new System.Drawing.Size( 120, 48 );
            this.contextMenuStripIR.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStripIR_Opening );
            #endregion contextMenuStripIR

            #region toolStripMenuItemIRRemove
            this.toolStripMenuItemIRRemove.Name = "toolStripMenuItemIRRemove";
            this.toolStripMenuItemIRRemove.Size = new System.Drawing.Size( 119, 22 );
            this.toolStripMenuItemIRRemove.Text = "Delete";
            this.toolStripMenuItemIRRemove.ToolTipText = "Remove";
            this.toolStripMenuItemIRRemove.Click += new System.EventHandler( this.toolStripMenuItemIRRemove_Click );
            #endregion toolStripMenuItemIRRemove

            #region toolStripMenuItemIRRemoveAll
            this.toolStripMenuItemIRRemoveAll.Name = "toolStripMenuItemIRRemoveAll";
            this.toolStripMenuItemIRRemoveAll.Size = new System.Drawing.Size( 119, 22 );
            this.toolStripMenuItemIRRemoveAll.Text = "Delete All";
            this.toolStripMenuItemIRRemoveAll.ToolTipText = "Remove All";
            this.toolStripMenuItemIRRemoveAll.Click += new System.EventHandler( this.toolStripMenuItemIRRemoveAll_Click );
            #endregion toolStripMenuItemIRRemoveAll

            #region labelIR
            this.labelIR.AutoSize = true;
            this.labelIR.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelIR.Location = new System.Drawing.Point( 140, 18 );
            this.labelIR.Name = "labelIR";
            this.labelIR.Size = new System.Drawing.Size( 752, 58 );
            this.labelIR.TabIndex = 8;
            this.labelIR.Text = "Assign All Sources and Devices by Choosing from the IR/RS232\r\nLibrary and Clickin" +
                "g Assign";
            this.labelIR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion labelIR

            #region DeviceLibraryIRAssign
            this.DeviceLibraryIRAssign.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 245 ) ) ) ), ( ( int )( ( ( byte )( 249 ) ) ) ), ( ( int )( ( ( byte )( 250 ) ) ) ) );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AssignIRMSUSources ) );
            this.DeviceLibraryIRAssign.BtmList = ( ( System.Collections.ArrayList )( resources.GetObject( "DeviceLibraryIRAssign.BtmList" ) ) );
            this.DeviceLibraryIRAssign.CurrentPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibraryIRAssign.DSMSU = null;
            this.DeviceLibraryIRAssign.Location = new System.Drawing.Point( 655, 110 );
            this.DeviceLibraryIRAssign.Name = "DeviceLibraryIRAssign";
            this.DeviceLibraryIRAssign.PortNumber = 0;
            this.DeviceLibraryIRAssign.SelectedBrand = "";
            this.DeviceLibraryIRAssign.SelectedComponent = null;
            this.DeviceLibraryIRAssign.SelectedModel = "";
            this.DeviceLibraryIRAssign.SelectedPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibraryIRAssign.SelectedType = "";
            this.DeviceLibraryIRAssign.Size = new System.Drawing.Size( 278, 282 );
            this.DeviceLibraryIRAssign.TabIndex = 9;
            #endregion DeviceLibraryIRAssign

            #region panelRS232Device
            this.panelRS232Device.Controls.Add( this.nilesShapeRS232 );
            this.panelRS232Device.Controls.Add( this.nilesXGridRS232Device );
            this.panelRS232Device.Location = new System.Drawing.Point( 149, 367 );
            this.panelRS232Device.Name = "panelRS232Device";
            this.panelRS232Device.Size = new System.Drawing.Size( 367, 224 );
            this.panelRS232Device.TabIndex = 10;
            #endregion panelRS232Device

            #region nilesShapeRS232
            this.nilesShapeRS232.Anchor = System.Windows.Forms.AnchorStyles.Top |
                ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.nilesShapeRS232.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeRS232.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeRS232.Cut = 4;
            this.nilesShapeRS232.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeRS232.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.nilesShapeRS232.Location = new System.Drawing.Point( 4, 4 );
            this.nilesShapeRS232.Name = "nilesShapeRS232";
            this.nilesShapeRS232.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeRS232.Size = new System.Drawing.Size( 357, 23 );
            this.nilesShapeRS232.TabIndex = 5;
            this.nilesShapeRS232.Text = "RS232 Connected  Device";
            this.nilesShapeRS232.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion nilesShapeRS232

            #region nilesXGridRS232Device
            this.nilesXGridRS232Device.AllowDrop = true;
            this.nilesXGridRS232Device.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridRS232Device.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridRS232Device.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridRS232Device.ColumnFont = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.nilesXGridRS232Device.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridRS232Device.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridRS232Device.ColumnWrap = false;
            this.nilesXGridRS232Device.ContextMenuStrip = this.contextMenuStipRS232;
            this.nilesXGridRS232Device.DoubleBufferingEnabled = true;
            this.nilesXGridRS232Device.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridRS232Device.EditColumnWithF2 = -1;
            this.nilesXGridRS232Device.EnableDrag = true;
            this.nilesXGridRS232Device.EnableDrop = false;
            this.nilesXGridRS232Device.EnableMouseWheel = true;
            this.nilesXGridRS232Device.GridDesign = "20!1!4!Port!0!Port!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.nilesXGridRS232Device.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridRS232Device.HeaderBackColorRegion = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 7 ) ) ) ), ( ( int )( ( ( byte )( 41 ) ) ) ), ( ( int )( ( ( byte )( 122 ) ) ) ) );
            this.nilesXGridRS232Device.HeaderFont = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold );
            this.nilesXGridRS232Device.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridRS232Device.HeaderWrap = true;
            this.nilesXGridRS232Device.Location = new System.Drawing.Point( 6, 32 );
            this.nilesXGridRS232Device.MaxRowDesign = 8;
            this.nilesXGridRS232Device.Name = "nilesXGridRS232Device";
            this.nilesXGridRS232Device.SelectedIndex = -1;
            this.nilesXGridRS232Device.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridRS232Device.ShowSelected = true;
            this.nilesXGridRS232Device.Size = new System.Drawing.Size( 356, 186 );
            this.nilesXGridRS232Device.TabIndex = 2;
            this.nilesXGridRS232Device.TabStop = false;
            this.nilesXGridRS232Device.m_SelIndexChanged += new PriroBex.SelectedIndexDeleg( this.nilesXGridRS232Device_m_SelIndexChanged );
            this.nilesXGridRS232Device.GridMouseDown += new PriroBex.SelectedMouseDeleg( this.nilesXGridRS232Device_GridMouseDown );
            #endregion nilesXGridRS232Device

            #region contextMenuStipRS232
            this.contextMenuStipRS232.Items.AddRange( new ToolStripItem[] {
            this.toolStripMenuItemRS232Remove,
            this.toolStripMenuItemRS232RemoveAll} );
            this.contextMenuStipRS232.Name = "contextMenuStipRS232";
            this.contextMenuStipRS232.Size = new System.Drawing.Size( 120, 48 );
            this.contextMenuStipRS232.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStipRS232_Opening);
            #endregion contextMenuStipRS232

            #region toolStripMenuItemRS232Remove
            this.toolStripMenuItemRS232Remove.Name = "toolStripMenuItemRS232Remove";
            this.toolStripMenuItemRS232Remove.Size = new System.Drawing.Size( 119, 22 );
            this.toolStripMenuItemRS232Remove.Text = "Delete";
            this.toolStripMenuItemRS232Remove.Click += new System.EventHandler( this.toolStripMenuItemRS232Remove_Click );
            #endregion toolStripMenuItemRS232Remove

            #region toolStripMenuItemRS232RemoveAll
            this.toolStripMenuItemRS232RemoveAll.Name = "toolStripMenuItemRS232RemoveAll";
            this.toolStripMenuItemRS232RemoveAll.Size = new System.Drawing.Size( 119, 22 );
            this.toolStripMenuItemRS232RemoveAll.Text = "Delete All";
            this.toolStripMenuItemRS232RemoveAll.Click += new System.EventHandler( this.toolStripMenuItemRS232RemoveAll_Click );
            #endregion toolStripMenuItemRS232RemoveAll

            #region labelPar4
            this.labelPar4.AutoSize = true;
            this.labelPar4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPar4.Location = new System.Drawing.Point( 241, 605 );
            this.labelPar4.Name = "labelPar4";
            this.labelPar4.Size = new System.Drawing.Size( 153, 16 );
            this.labelPar4.TabIndex = 41;
            this.labelPar4.Text = "Right click to remove";
            this.labelPar4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            #endregion labelPar4
            #endregion Set Component Property Values 

            #region Add Control
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.labelPar4 );
            this.Controls.Add( this.DeviceLibraryIRAssign );
            this.Controls.Add( this.labelIR );
            this.Controls.Add( this.panelRS232Device );
            this.Controls.Add( this.panelIRDevice );
            this.Name = "AssignIRMSUSources";
            this.Size = new System.Drawing.Size( 1018, 888 );
            this.panelIRDevice.ResumeLayout( false );
            this.contextMenuStripIR.ResumeLayout( false );
            this.panelRS232Device.ResumeLayout( false );
            this.contextMenuStipRS232.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
            #endregion Add Control
        }
        #endregion Component Designer generated code
        #endregion Dispose and InitializeComponent

        #region Constructor/Destructor

        /// <summary>
        /// CONSTRUCTOR: Create an Instance of class
        /// </summary>
        public AssignIRMSUSources( foMainForm mainForm ) : base( mainForm )
        {
            // Must run first: the colour settings and event wiring below use the controls it
            // creates.
            InitializeComponent();
            this.SelectedIRComponentIndex = 0;
            this.SelectedRS232ComponentIndex = 0;
            this.SelectedComponent = null;

            this.panelIRDevice.BackColor = CommonColor.PANEL_BACKGROUND;
            this.labelIR.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.nilesShapeIR.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeIR.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeRS232.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeRS232.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesXGridIRDevice.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            this.nilesXGridRS232Device.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            // Route the library control's Assign, IR and RS232 button events to this screen's
            // handlers.
            this.m_HandleAssignButtonClick = new ptrHandleAssignButtonClick( this.HandleAssignButtonClick );
            this.DeviceLibraryIRAssign.m_ptrHandleAssignButtonClick += this.m_HandleAssignButtonClick;
            this.m_HandleIRRadioButtonClick = new ptrHandleIRRadioButtonClick( this.HandleIRRadioButtonClick );
            this.DeviceLibraryIRAssign.m_ptrHandleIRRadioButtonClick += this.m_HandleIRRadioButtonClick;
            this.m_HandleRS232RadioButtonClick = new ptrHandleRS232RadioButtonClick( this.HandleRS232RadioButtonClick );
            this.DeviceLibraryIRAssign.m_ptrHandleRS232RadioButtonClick += this.m_HandleRS232RadioButtonClick;

        }

        /// <summary>
        /// Destructor.  Clean up event handles.
        /// </summary>
        ~AssignIRMSUSources()
        {
            // Detach each handler from the library control before clearing its field, in the same
            // order the constructor attached them.
            this.DeviceLibraryIRAssign.m_ptrHandleAssignButtonClick -= this.m_HandleAssignButtonClick;
            if( this.m_HandleAssignButtonClick != null )
                this.m_HandleAssignButtonClick = null;
            this.DeviceLibraryIRAssign.m_ptrHandleIRRadioButtonClick -= this.m_HandleIRRadioButtonClick;
            if( this.m_HandleIRRadioButtonClick != null )
                this.m_HandleIRRadioButtonClick = null;
            this.DeviceLibraryIRAssign.m_ptrHandleRS232RadioButtonClick -= this.m_HandleRS232RadioButtonClick;
            if( this.m_HandleRS232RadioButtonClick != null )
                this.m_HandleRS232RadioButtonClick = null;
            GC.Collect();
        }
        #endregion Constructor/Destructor

        #region Properties

        /// <summary>
        /// Get or set currently selected Component
        /// </summary>
        public JalviNo.IC2.Component SelectedComponent
        {
            get { return this.m_SelectedComponent; }

            set { this.m_SelectedComponent = value; }
        }

        /// <summary>
        /// Get or set current Selected Index
        /// </summary>
        public int SelectedIRComponentIndex
        {
            get { return this.m_iSelectedIRComponentIndex; }

            set { this.m_iSelectedIRComponentIndex = value; }
        }

        /// <summary>
        /// Get or set current Selected Index
        /// </summary>
        public int SelectedRS232ComponentIndex
        {
            get { return this.m_iSelectedRS232ComponentIndex; }

            set { this.m_iSelectedRS232ComponentIndex = value; }
        }
        #endregion Properties

        #region UserControlBase methods to be overridden

        /// <summary>
        /// Get MSU info from DataStore
        /// </summary>
        public override void GetInfoFromMSU()
        {

            this.ClearDataFields();
            if( MSUDS != null )
            {
                DeviceLibraryIRAssign.SetRefToMainForm( MainForm );
                // A touch-screen-only handheld hides the library's device-type choice and the
                // whole RS232 panel, so only IR ports can be assigned.
                if( MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY )
                {
                    DeviceLibraryIRAssign.HideDeviceType();
                    this.panelRS232Device.Visible = false;
                    this.labelIR.Text = IF4Constant.ASSIGN_SOURCES_TITLE_TEXT_TS_ONLY;
                }
                else
                {
                    this.labelIR.Text = IF4Constant.ASSIGN_SOURCES_TITLE_TEXT;
                }

                // RS232 is set to 0 so the IR side is the active one when the screen opens.
                this.SelectedRS232ComponentIndex = 0;
                // Started at port 1, GetNextUnassignedSource returns a port from 1 upward, falling
                // back to 1 when every IR port is filled. The following test therefore always
                // passes here, and the first open IR port becomes the active one.
                this.SelectedIRComponentIndex = this.GetNextUnassignedSource( 1, EnPortType.IR );
                if( this.SelectedIRComponentIndex > 0 )
                {
                    this.SetNextAssigningComponent();
                }

                // Each grid is filled from the main form's MSU, with its active port passed as the
                // row to highlight; RS232 gets 0.
                IF4CommonFunctions.PopulateGrid( ref MainForm.m_pMSU, ref nilesXGridIRDevice, EnPortType.IR, this.SelectedIRComponentIndex, true );
                IF4CommonFunctions.PopulateGrid( ref MainForm.m_pMSU, ref nilesXGridRS232Device, EnPortType.RS232, this.SelectedRS232ComponentIndex, true );

                // Put the library into IR mode to match the IR port chosen above.
                this.SetDeviceLibraryRadioButtonForPortType( EnPortType.IR );
                DeviceLibraryIRAssign.ActivateRadioButtonIR();
            }
        }

        /// <summary>
        /// Set device lib title and port according to port type
        /// </summary>
        /// <param name="enPortType">Type of connection</param>
        private void SetDeviceLibraryRadioButtonForPortType( EnPortType enPortType )
        {
            // Only IR and RS232 change the library; any other port type leaves its buttons and
            // title as they were.
            if( enPortType == EnPortType.IR )
            {
                DeviceLibraryIRAssign.SetRadioButtonsForPortType( EnPortType.IR );
                DeviceLibraryIRAssign.SetDeviceLibTitle( IF4Constant.IR_DEVICE_LIBRARY );
            }
            else if( enPortType == EnPortType.RS232 )
            {
                DeviceLibraryIRAssign.SetRadioButtonsForPortType( EnPortType.RS232 );
                DeviceLibraryIRAssign.SetDeviceLibTitle( IF4Constant.RS232_DEVICE_LIBRARY );
            }
        }

        /// <summary>
        /// Set the variable information in DataStore
        /// </summary>
        public override void SetInfoInMSU()
        {
            // Asks the main form to set the screen selection and sequence for the current run
            // mode.
            MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
            JalviNo.IC2.MSU ds = MSUDS;
        }

        /// <summary>
        /// Clear all data fields
        /// </summary>
        public override void ClearDataFields()
        {
        }
        #endregion // UserControlBase methods to be overridden

        /// <summary>
        /// If this function called when clicked assign button
        /// </summary>
        public void HandleAssignButtonClick( JalviNo.IC2.Component selectedComponent )
        {
            // IR is checked first, so if both indexes were positive the IR port would take the
            // assignment. A negative index, which can come from a grid click on no row, matches
            // neither branch and nothing is assigned.
            if( this.SelectedIRComponentIndex > 0 )
            {
                // Clear anything assigned through the old component on this port before the new
                // component replaces its grid row.
                IF4CommonFunctions.ClearMKAssignedWithComp( this.MSUDS, this.SelectedIRComponentIndex, EnPortType.IR );

                IF4CommonFunctions.UpdateGridByRow( ref nilesXGridIRDevice, this.SelectedIRComponentIndex, selectedComponent );

                // Get next Source index to be assigned
                this.SelectedIRComponentIndex = this.GetNextUnassignedSource( this.SelectedIRComponentIndex, EnPortType.IR );
                // Marks the MSU as modified after a successful assignment.
                MSU.m_bModify = true;
            }
            else if( this.SelectedRS232ComponentIndex > 0 )
            {
                IF4CommonFunctions.ClearMKAssignedWithComp( this.MSUDS, this.SelectedRS232ComponentIndex, EnPortType.RS232 );

                IF4CommonFunctions.UpdateGridByRow( ref nilesXGridRS232Device, this.SelectedRS232ComponentIndex, selectedComponent );

                // Get next Source index to be assigned
                this.SelectedRS232ComponentIndex = this.GetNextUnassignedSource( this.SelectedRS232ComponentIndex, EnPortType.RS232 );
                MSU.m_bModify = true;
            }
            // Re-select only while a port is active, so the library and grid highlight follow the
            // port just chosen.
            if( ( this.SelectedIRComponentIndex > 0 ) || ( this.SelectedRS232ComponentIndex > 0 ) )
            {
                this.SetNextAssigningComponent();
            }

        }

        /// <summary>
        /// Switches to IR assignment only when IR was not already active, starting the search for
        /// an open IR port at port 1 and turning the RS232 side off. A second click while IR is
        /// active keeps the current port.
        /// </summary>
        public void HandleIRRadioButtonClick()
        {
            if( this.SelectedIRComponentIndex == 0 )
            {
                this.SelectedIRComponentIndex = this.GetNextUnassignedSource( 1, EnPortType.IR );
                this.SelectedRS232ComponentIndex = 0;
                this.SetNextAssigningComponent();
            }
        }


        /// <summary>
        /// If RS232 or "transceiver" button selected.  This function called
        /// </summary>
        public void HandleRS232RadioButtonClick()
        {
            // Mirror of the IR case: picks the first open RS232 port from 1 and sets the IR index
            // to 0.
            if( this.SelectedRS232ComponentIndex == 0 )
            {
                this.SelectedRS232ComponentIndex = this.GetNextUnassignedSource( 1, EnPortType.RS232 );
                this.SelectedIRComponentIndex = 0;
                this.SetNextAssigningComponent();
            }
        }
        /// <summary>
        /// Set component selected to assign according to IR or RS232 port type
        /// </summary>
        private void SetNextAssigningComponent()
        {
            // Example: IR index 3 and RS232 index 0 fetch the IR component for port 3, switch the
            // library to IR, and highlight row 3 in the IR grid. Setting the other grid to -1
            // leaves only one row highlighted across both grids.
            if( this.SelectedIRComponentIndex > 0 )
            {
                this.SelectedComponent = this.DeviceLibraryIRAssign.GetComponent( EnPortType.IR, this.SelectedIRComponentIndex, EnTVRecType.NONE );
                this.SetDeviceLibraryRadioButtonForPortType( EnPortType.IR );
                nilesXGridIRDevice.SelectedIndex = this.SelectedIRComponentIndex;
                nilesXGridRS232Device.SelectedIndex = -1;
            }
            else if( this.SelectedRS232ComponentIndex > 0 )
            {
                this.SelectedComponent = this.DeviceLibraryIRAssign.GetComponent( EnPortType.RS232, this.SelectedRS232ComponentIndex, EnTVRecType.NONE );
                this.SetDeviceLibraryRadioButtonForPortType( EnPortType.RS232 );
                nilesXGridRS232Device.SelectedIndex = this.SelectedRS232ComponentIndex;
                nilesXGridIRDevice.SelectedIndex = -1;
            }

        }

        /// <summary>
        /// Get the next unassigned Component index
        /// </summary>
        /// <param name="iComponentIndex">the Selected Component index</param>
        /// <param name="enPortType">IR or RS232</param>
        /// <returns>Component index unassigned</returns>
        private int GetNextUnassignedSource( int iComponentIndex, EnPortType enPortType )
        {
            // -1 marks that no open port has been found yet. Ports are numbered from 1.
            int iIndex = -1;
            JalviNo.IC2.Component component = null;

            // The upward scan includes the starting port itself and stops at port 8. If that port
            // still reads as unassigned, it is returned again.
            for( int i = iComponentIndex; i <= 8; i++ )
            {
                component = MSUDS.GetComponentByTypeAndPort( enPortType, i );
                // A port counts as open only when its TVRecType is NONE and at least one of Brand,
                // Type or Model is empty. Ports with any other TVRecType are never chosen.
                if( component.TVRecType == EnTVRecType.NONE )
                {
                    if( ( component.Brand == "" ) ||
                         ( component.Type == "" ) || ( component.Model == "" ) )
                    {
                        iIndex = i;
                        break;  // break for loop
                    }
                }
            }

            if( iIndex == -1 )
            {
                // Wrap around: search ports below the start. Example: start 5, ports 5 to 8 all
                // filled, port 2 missing a Model, so the result is 2.
                for( int i = 1; i < iComponentIndex; i++ )
                {
                    component = MSUDS.GetComponentByTypeAndPort( enPortType, i );
                    if( component.TVRecType == EnTVRecType.NONE )
                    {
                        if( ( component.Brand == "" ) ||
                             ( component.Type == "" ) || ( component.Model == "" ) )
                        {
                            iIndex = i;
                            break;  // break for loop
                        }
                    }
                }
            }

            // With no open port anywhere, the start index is returned unchanged, so the caller
            // keeps its current port.
            if( iIndex == -1 )
            {
                iIndex = iComponentIndex;
            }

            return iIndex;
        }

        #region Grid Event Handlers

        /// <summary>
        /// SIGNAL HANDLER - handle mouse down event on grid
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event Args</param>
        private void nilesXGridIRDevice_GridMouseDown( object sender, MouseEventArgs e )
        {
            // Clicking the IR grid turns RS232 off and makes the clicked row the active IR port.
            // If no row is selected, the grid's -1 is stored as the index and
            // SetNextAssigningComponent selects nothing.
            this.SelectedRS232ComponentIndex = 0;
            this.SelectedIRComponentIndex = nilesXGridIRDevice.SelectedIndex;
            this.SetNextAssigningComponent();
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle cell selected in grid Selected index Changed event
        /// </summary>
        private void nilesXGridIRDevice_m_SelIndexChanged( object Item, int ItemIndex )
        {
        }

        /// <summary>
        /// SIGNAL HANDLER - handle mouse down event on grid
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event Args</param>
        private void nilesXGridRS232Device_GridMouseDown( object sender, MouseEventArgs e )
        {
            // Mirror of the IR grid click for the RS232 grid.
            this.SelectedIRComponentIndex = 0;
            this.SelectedRS232ComponentIndex = nilesXGridRS232Device.SelectedIndex;
            this.SetNextAssigningComponent();
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle cell selected in grid Selected index Changed event
        /// </summary>
        private void nilesXGridRS232Device_m_SelIndexChanged( object Item, int ItemIndex )
        {
        }

        #region ContextMenu functions

        /// <summary>
        /// SIGNAL HANDLER - Handle remove context menu item click 
        /// </summary>
        /// <param name="sender">Click</param>
        /// <param name="e">Event arguments</param>
        private void toolStripMenuItemIRRemove_Click( object sender, EventArgs e )
        {
            // The selected grid row is used directly as the IR port number.
            int iSelectedIndex = nilesXGridIRDevice.SelectedIndex;
            JalviNo.IC2.Component component = MSUDS.GetComponentByTypeAndPort( EnPortType.IR, iSelectedIndex );
            // Before the component is emptied, its MK links are cleared using the component's own
            // port number and type. Only the one grid row is redrawn.
            if( component != null )
            {
                IF4CommonFunctions.ClearMKAssignedWithComp( this.MSUDS, component.PortNumber, component.PortType );
                component.Clear();
                IF4CommonFunctions.UpdateGridByRow( ref nilesXGridIRDevice, iSelectedIndex, component );
            }
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle remove all context menu item click 
        /// </summary>
        /// <param name="sender">Click</param>
        /// <param name="e">Event arguments</param>
        private void toolStripMenuItemIRRemoveAll_Click( object sender, EventArgs e )
        {
            JalviNo.IC2.Component component = null;
            // Ports 1 to MaxIRComponent are visited. Ports whose TVRecType is not NONE keep their
            // component.
            for( int i = 1; i <= MSUDS.MaxIRComponent; i++ )
            {
                component = MSUDS.GetComponentByTypeAndPort( EnPortType.IR, i );
                if( component.TVRecType == EnTVRecType.NONE )
                {
                    IF4CommonFunctions.ClearMKAssignedWithComp( this.MSUDS, component.PortNumber, component.PortType );
                    component.Clear();
                }
            }
            // Reload the whole grid, since several rows may have changed; 0 is passed as the row
            // to highlight.
            IF4CommonFunctions.PopulateGrid( ref MainForm.m_pMSU, ref nilesXGridIRDevice, EnPortType.IR, 0, true );
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle remove context menu item clickfor RS232 
        /// </summary>
        /// <param name="sender">Click</param>
        /// <param name="e">Event arguments</param>
        private void toolStripMenuItemRS232Remove_Click( object sender, EventArgs e )
        {
            // RS232 counterpart of the single delete; the selected row is the port number.
            int iSelectedIndex = nilesXGridRS232Device.SelectedIndex;
            JalviNo.IC2.Component component = MSUDS.GetComponentByTypeAndPort( EnPortType.RS232, iSelectedIndex );
            if( component != null )
            {
                IF4CommonFunctions.ClearMKAssignedWithComp( this.MSUDS, component.PortNumber, component.PortType );
                component.Clear();
                IF4CommonFunctions.UpdateGridByRow( ref nilesXGridRS232Device, iSelectedIndex, component );
            }
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle remove all context menu item click for RS232
        /// </summary>
        /// <param name="sender">Click</param>
        /// <param name="e">Event arguments</param>
        private void toolStripMenuItemRS232RemoveAll_Click( object sender, EventArgs e )
        {
            JalviNo.IC2.Component component = null;
            // RS232 counterpart of Delete All, limited to ports 1 to MaxRS232Component and to
            // components with TVRecType NONE.
            for( int i = 1; i <= MSUDS.MaxRS232Component; i++ )
            {
                component = MSUDS.GetComponentByTypeAndPort( EnPortType.RS232, i );
                if( component.TVRecType == EnTVRecType.NONE )
                {
                    IF4CommonFunctions.ClearMKAssignedWithComp( this.MSUDS, component.PortNumber, component.PortType );
                    component.Clear();
                }
            }
            IF4CommonFunctions.PopulateGrid( ref MainForm.m_pMSU, ref nilesXGridRS232Device, EnPortType.RS232, 0, true );
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle context menu opening
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event Arguments</param>
        private void contextMenuStripIR_Opening( object sender, CancelEventArgs e )
        {
            int m = 0;
            int n = 0;

            try
            {
                // The row under the mouse is taken as the port number m, and only that row decides
                // whether the menu is shown; the column n is not used.
                nilesXGridIRDevice.GetRowColumnFromPoint( MousePosition, ref m, ref n );
                JalviNo.IC2.Component component = MSUDS.GetComponentByTypeAndPort( EnPortType.IR, m );
                // Ports holding a component whose TVRecType is not NONE cannot be deleted here, so
                // the menu is suppressed for them.
                if( component.TVRecType != EnTVRecType.NONE )
                {
                    e.Cancel = true;    // Do not show context menu
                }
            }
            catch( Exception )
            {
                // Any exception while locating the row or reading its component also suppresses
                // the menu.
                e.Cancel = true;    // Do not show context menu
            }
        }

        /// <summary>
        /// SIGNAL HANDLER - Handle context menu opening
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event Arguments</param>
        private void contextMenuStipRS232_Opening( object sender, CancelEventArgs e )
        {
            int m = 0;
            int n = 0;

            try
            {
                // Same test as for the IR grid: no menu over rows whose TVRecType is not NONE, or
                // when locating the row throws.
                nilesXGridRS232Device.GetRowColumnFromPoint( MousePosition, ref m, ref n );
                JalviNo.IC2.Component component = MSUDS.GetComponentByTypeAndPort( EnPortType.RS232, m );
                if( component.TVRecType != EnTVRecType.NONE )
                {
                    e.Cancel = true;    // Do not show context menu
                }
            }
            catch( Exception )
            {
                e.Cancel = true;    // Do not show context menu
            }
        }
        #endregion // ContextMenu functions
        #endregion Grid Event Handlers
    }
}
