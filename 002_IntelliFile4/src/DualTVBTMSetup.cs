/*
 * Lets the user assign the two TVs of a dual-TV setup from a device library, with one single-row
 * grid for each TV. GetInfoFromMSU loads the current TV components from MSUDS into the grids.
 * Clicking a grid sets the SelectedTV1/SelectedTV2 flags, which choose which grid the library's
 * Assign event (routed to HandleAssignButtonClick) writes into. The Delete menus clear a TV's
 * component in place. After each of these steps, SetNexButtonEnable turns the main form's Next
 * button on only when both TV components are complete. SetInfoInMSU then rewrites entry 8 of
 * MSUDS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

//imports for application Dual TV with BTM
using PriroBex;
using LorvoTia;
using LorvoTia.Common;
using JalviNo.IC2;

namespace IntelliFile4
{
    /// <summary>
    /// Keeps all of its state in the fields below: two flags that pick the target grid and two
    /// component references, one for each TV.
    /// </summary>
    public class DualTVBTMSetup : UserControlBase
    {
        /// <summary>
        /// private members
        /// </summary>
        private int m_iSelectedTV1;
        /// <summary>
        /// Together with m_iSelectedTV1, acts as a flag. HandleAssignButtonClick treats a value
        /// above zero as "this grid is the Assign target" and checks TV1 before TV2.
        /// </summary>
        private int m_iSelectedTV2;
        /// <summary>
        /// m_SelectedComponent belongs to grid 1 (TV1) and m_SelectedComponent2 to grid 2 (TV2).
        /// GetInfoFromMSU also uses m_SelectedComponent for a short time while it reads TV2.
        /// </summary>
        private JalviNo.IC2.Component m_SelectedComponent;
        private JalviNo.IC2.Component m_SelectedComponent2;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelAssignDualTV;
        private ucDeviceLibrary DeviceLibraryDualTV;
        private System.Windows.Forms.Panel panelTV1;
        private PriroBex.ZalvazoShape zalvazoShapeTV1;
        private PriroBex.ZalvazoXGrid zalvazoXGridTV1;
        private System.Windows.Forms.Panel panelTV2;
        private PriroBex.ZalvazoShape zalvazoShapeTV2;
        private PriroBex.ZalvazoXGrid zalvazoXGridTV2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_TV1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_TV2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RemoveTV1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RemoveTV2;

        /// <summary>
        /// Keeps the delegate in a field so that the finalizer can remove the same instance from
        /// the device library's event.
        /// </summary>
        private event ptrHandleAssignButtonClick m_HandleAssignButtonClick;

        /// <summary>
        /// Constructor of DualTVBTMSetup
        /// </summary>
        public DualTVBTMSetup(foMainForm mainForm)
            : base(mainForm)
        {
            // Must run first, because every line after it touches controls that
            // InitializeComponent creates.
            InitializeComponent();

            //Initiate member variables
            SelectedTV1 = IF4Constant.NO;
            // Both flags start at NO. The grid mouse-down handlers and GetInfoFromMSU change them
            // later.
            SelectedTV2 = IF4Constant.NO;
            m_SelectedComponent = null;
            m_SelectedComponent2 = null;
            
            //Set colors
            panelTV1.BackColor = CommonColor.PANEL_BACKGROUND;
            panelTV2.BackColor = CommonColor.PANEL_BACKGROUND;
            labelAssignDualTV.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            zalvazoShapeTV1.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeTV1.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            zalvazoShapeTV2.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeTV2.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            zalvazoXGridTV1.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            zalvazoXGridTV2.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;            
            // Writes the "TV1"/"TV2" caption into column zero of row one. ClearDataFields writes
            // it again, because Clean erases it.
            zalvazoXGridTV1.SetItemText(C5Const.GRID_ROW_ONE, C5Const.GRID_COLUMN_ZERO, IF4Constant.TV1);
            zalvazoXGridTV2.SetItemText(C5Const.GRID_ROW_ONE, C5Const.GRID_COLUMN_ZERO, IF4Constant.TV2);            

            //This delegate should be added when user clicks on onscreen Assign button.
            m_HandleAssignButtonClick = HandleAssignButtonClick;

            //attach event HandleAssignButtonClick of DeviceLibraryDualTV for this class
            DeviceLibraryDualTV.m_ptrHandleAssignButtonClick += m_HandleAssignButtonClick;
        }

        /// <summary>
        /// Disturtor of DualTVBTMSetup
        /// </summary>
        ~DualTVBTMSetup()
        {
            //detach event HandleAssignButtonClick of DeviceLibraryDualTV for this class
            DeviceLibraryDualTV.m_ptrHandleAssignButtonClick -= m_HandleAssignButtonClick;

            // Drops the stored delegate after the unsubscribe above has used it.
            if (null != m_HandleAssignButtonClick)
            {
                m_HandleAssignButtonClick = null;
            }

            //garbage collector set
            GC.Collect();
        }

        /// <summary>
        /// set/get the value of m_SelectedComponent
        /// </summary>
        public JalviNo.IC2.Component SelectedComponent
        {
            get
            {
                return m_SelectedComponent;
            }            
            set
            {
                m_SelectedComponent = value;
            }
        }

        /// <summary>
        /// set/get the value of m_SelectedComponent2
        /// </summary>
        public JalviNo.IC2.Component SelectedComponent2
        {
            get
            {
                return m_SelectedComponent2;
            }
            set
            {
                m_SelectedComponent2 = value;
            }
        }

        /// <summary>
        /// set/get the value of m_iSelectedTV1
        /// </summary>
        public int SelectedTV1
        {
            set
            {
                m_iSelectedTV1 = value;
            }
            get
            { 
                return m_iSelectedTV1;
            }
        }

        /// <summary>
        /// set/get the value of m_iSelectedTV2
        /// </summary>
        public int SelectedTV2
        {
            set
            {
                m_iSelectedTV2 = value;
            }
            get
            {
                return m_iSelectedTV2;
            }
        }

        /// <summary>
        /// retrieves info from DSMSU and displays it in the view
        /// </summary>
        public override void GetInfoFromMSU()
        {
            // Empties both grids first, so rows from an earlier load are gone even when MSUDS is
            // null.
            ClearDataFields();

            if (null != MSUDS)
            {
                DeviceLibraryDualTV.SetRefToMainForm(MainForm);

                // Only in DUAL_TV mode is the second TV read, looked up on PORT1 with record type
                // TV2. In other modes grid 2 stays at its caption.
                if (JalviNo.IC2.EnMSUTvSetup.DUAL_TV == MSUDS.TvSetup)
                {
                    //retrieves the second tv only, because the first tv is the MSU

                    SelectedComponent = DeviceLibraryDualTV.GetComponent(
                                                            JalviNo.IC2.EnPortType.NONE,
                                                            (int)JalviNo.IC2.EnPort.PORT1,
                                                            JalviNo.IC2.EnTVRecType.TV2);

                    //if a tv is RC tv, then it caused by this feature
                    if (JalviNo.IC2.EnTVRecType.TV2 == SelectedComponent.TVRecType)
                    {
                        //show the second tv's info on grid 2
                        IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTV2, C5Const.GRID_ROW_ONE, SelectedComponent);
                        // Copies the reference into SelectedComponent2 now, because
                        // SelectedComponent is overwritten with the TV1 lookup just below. Without
                        // this step TV2's component would be lost.
                        SelectedComponent2 = SelectedComponent;
                    }                    
                }
                // Makes grid 1 the default Assign target, and the grid highlighting below shows
                // the same choice. SelectedTV2 is not changed here, but HandleAssignButtonClick
                // tests SelectedTV1 first.
                SelectedTV1 = C5Const.GRID_ROW_ONE;                
                
                //retrieves the MSU bridge only
                SelectedComponent = DeviceLibraryDualTV.GetComponent(
                                                            JalviNo.IC2.EnPortType.NONE,
                                                            (int)JalviNo.IC2.EnPort.TV,
                                                            JalviNo.IC2.EnTVRecType.TV1);

                //if a tv is RC tv, then it caused by this feature
                if (JalviNo.IC2.EnTVRecType.TV1 == SelectedComponent.TVRecType)
                {
                    //show the MSU tv's info on grid 1
                    IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTV1, C5Const.GRID_ROW_ONE, SelectedComponent);
                }                

                // Highlights row one of grid 1 and clears the selection of grid 2, to match the
                // Assign target chosen above.
                zalvazoXGridTV1.SelectedIndex = C5Const.GRID_ROW_ONE;
                zalvazoXGridTV2.SelectedIndex = C5Const.SELECTED_ROW_NONE;

                // Sets the library's IR/RS232 radio button from the port type of the TV1
                // component, which is the last one fetched. If the type is neither, the radio
                // buttons are left as they were.
                if (JalviNo.IC2.EnPortType.IR == SelectedComponent.PortType)
                {
                    DeviceLibraryDualTV.ActivateRadioButtonIR();
                }
                else if (JalviNo.IC2.EnPortType.RS232 == SelectedComponent.PortType)
                {
                    DeviceLibraryDualTV.ActivateRadioButtonRS232();
                }
            }

            // Runs whether or not MSUDS was present, so Next is always brought up to date after a
            // load.
            SetNexButtonEnable();
        }

        /// <summary>
        /// sets all info into DSMSU 
        /// </summary>
        public override void SetInfoInMSU()
        {
            // Changes only entry 8 of MSUDS. ClearKeepLabel runs before the new label is set, and
            // after it the TV and receiver power events and the volume control are all set to
            // leave-alone values.
            if (null != MSUDS)
            {
                //Modify the label
                MSUDS[8].ClearKeepLabel();
                MSUDS[8].Label = IF4Constant.SWAP_TV;

                //Modify the event
                MSUDS[8].Event8.TVPowerEvent = JalviNo.IC2.EnComponentState.COMPONENT_LEAVE_ALONE;
                MSUDS[8].Event8.RecPowerEvent = JalviNo.IC2.EnComponentState.COMPONENT_LEAVE_ALONE;

                //Modify the V control
                MSUDS[8].VolumeControl = JalviNo.IC2.EnMKVolumeControl.LEAVE_ALONE;
            }
        }

        /// <summary>
        /// clears info displayed in the UI
        /// </summary>
        public override void ClearDataFields()
        {
            //Clear all in grid
            zalvazoXGridTV1.Clean();
            zalvazoXGridTV2.Clean();
            zalvazoXGridTV1.SetItemText(C5Const.GRID_ROW_ONE, C5Const.GRID_COLUMN_ZERO, IF4Constant.TV1);
            zalvazoXGridTV2.SetItemText(C5Const.GRID_ROW_ONE, C5Const.GRID_COLUMN_ZERO, IF4Constant.TV2);
        }

        /// <summary>
        /// handler function when clicking Assign button
        /// </summary>
        public void HandleAssignButtonClick(JalviNo.IC2.Component selectedComponent)
        {
            // Only one grid is updated per click. If both flags are above zero, TV1 wins. If
            // neither is, no component is stored, but the Next button is still re-evaluated.
            if (SelectedTV1 > 0)
            {
                IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTV1, C5Const.GRID_ROW_ONE, selectedComponent);
                // Stamps the record type that GetInfoFromMSU later compares against, so this
                // component is recognised as TV1 on the next load.
                selectedComponent.TVRecType = JalviNo.IC2.EnTVRecType.TV1;
                selectedComponent.OriginalRCThroughIRMSU = false;

                //assign the selected component to official m_SelectedComponent, so we can access it later
                SelectedComponent = selectedComponent;
                // Marks the MSU data as modified once a TV has really been assigned.
                MSU.m_bModify = true;
            }
            else if (SelectedTV2 > 0)
            {
                // Same steps as the TV1 branch, but for grid 2, record type TV2 and
                // SelectedComponent2.
                IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTV2, C5Const.GRID_ROW_ONE, selectedComponent);
                selectedComponent.TVRecType = JalviNo.IC2.EnTVRecType.TV2;
                selectedComponent.OriginalRCThroughIRMSU = false;

                //assign the selected component to official m_SelectedComponent2, so we can access it later
                SelectedComponent2 = selectedComponent;
                MSU.m_bModify = true;
            }

            // Re-checks Next, because this assignment may have completed the second TV.
            SetNexButtonEnable();
        }

        /// <summary>
        /// handler function when clicking the mouse on grid 1
        /// </summary>
        private void zalvazoXGridTV1_GridMouseDown(object sender, MouseEventArgs e)
        {
            // Switches the Assign target to grid 1. It also fetches TV1's component again from the
            // library, so Delete and the Next check act on the library's current TV1 entry.
            SelectedTV1 = IF4Constant.YES;
            SelectedTV2 = IF4Constant.NO;

            SelectedComponent = DeviceLibraryDualTV.GetComponent(
                                                        JalviNo.IC2.EnPortType.NONE,
                                                        (int)JalviNo.IC2.EnPort.TV,
                                                        JalviNo.IC2.EnTVRecType.TV1);

            // Keeps the highlighting in step with the flags, so only the target grid shows a
            // selected row.
            zalvazoXGridTV1.SelectedIndex = C5Const.GRID_ROW_ONE;
            zalvazoXGridTV2.SelectedIndex = C5Const.SELECTED_ROW_NONE;
        }

        /// <summary>
        /// handler function when clicking the mouse on grid 2
        /// </summary>
        private void zalvazoXGridTV2_GridMouseDown(object sender, MouseEventArgs e)
        {
            // Mirror of the grid 1 handler: it targets grid 2 and fetches again the PORT1/TV2
            // component into SelectedComponent2.
            SelectedTV1 = IF4Constant.NO;
            SelectedTV2 = IF4Constant.YES;

            SelectedComponent2 = DeviceLibraryDualTV.GetComponent(
                                                        JalviNo.IC2.EnPortType.NONE,
                                                        (int)JalviNo.IC2.EnPort.PORT1,
                                                        JalviNo.IC2.EnTVRecType.TV2);

            zalvazoXGridTV2.SelectedIndex = C5Const.GRID_ROW_ONE;
            zalvazoXGridTV1.SelectedIndex = C5Const.SELECTED_ROW_NONE;
        }

        /// <summary>
        /// handler function when clicking the mouse on menu Remove of grid 1
        /// </summary>
        private void toolStripMenuItem_RemoveTV1_Click(object sender, EventArgs e)
        {
            //since MSU TV cannot be removed, just clean it when the user select 'Remove' menu
            if (null != SelectedComponent)
            {
                // Clears the component object in place and then redraws the row from it, so the
                // grid shows the cleared values. The reference itself stays in SelectedComponent.
                SelectedComponent.Clear();
                IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTV1, C5Const.GRID_ROW_ONE, SelectedComponent);
            }

            // Re-checks Next after the clear; the Next button is then likely to be disabled,
            // depending on what Clear leaves in Brand, Type and Model.
            SetNexButtonEnable();
        }

        /// <summary>
        /// handler function when clicking the mouse on menu Remove of grid 2
        /// </summary>
        private void toolStripMenuItem_RemoveTV2_Click(object sender, EventArgs e)
        {
            //clear specified TV with type IR or RS232
            if (null != SelectedComponent2)
            {
                // Same in-place clear and redraw as for TV1, but for grid 2 and
                // SelectedComponent2.
                SelectedComponent2.Clear();
                IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTV2, C5Const.GRID_ROW_ONE, SelectedComponent2);
            }

            SetNexButtonEnable();
        }

        /// <summary>
        /// update the condition for Next button
        /// </summary>
        private void SetNexButtonEnable()
        {
            // Next is enabled only if both components exist and all six Brand, Type and Model
            // values are non-empty. For example, TV1 fully filled and TV2 with Brand "A", Type
            // "TV" and Model "" gives false, so Next is disabled.
            if ((null != SelectedComponent)
                &&(null != SelectedComponent2)
                && (SelectedComponent.Brand != string.Empty)
                && (SelectedComponent.Type != string.Empty)
                && (SelectedComponent.Model != string.Empty)
                && (SelectedComponent2.Brand != string.Empty)
                && (SelectedComponent2.Type != string.Empty)
                && (SelectedComponent2.Model != string.Empty))
            {
                //enable button Next of main form
                MainForm.EnableDissableButtonNext(true);
            }
            else
            {
                //disable button Next of main form
                MainForm.EnableDissableButtonNext(false);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which owns the two context menus. The base class then
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DualTVBTMSetup));
            this.labelAssignDualTV = new System.Windows.Forms.Label();
            this.DeviceLibraryDualTV = new IntelliFile4.ucDeviceLibrary();
            this.panelTV1 = new System.Windows.Forms.Panel();
            this.zalvazoShapeTV1 = new PriroBex.ZalvazoShape();
            this.zalvazoXGridTV1 = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip_TV1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_RemoveTV1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTV2 = new System.Windows.Forms.Panel();
            this.zalvazoShapeTV2 = new PriroBex.ZalvazoShape();
            this.zalvazoXGridTV2 = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip_TV2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_RemoveTV2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTV1.SuspendLayout();
            this.contextMenuStrip_TV1.SuspendLayout();
            this.panelTV2.SuspendLayout();
            this.contextMenuStrip_TV2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelAssignDualTV
            // 
            this.labelAssignDualTV.AutoSize = true;
            this.labelAssignDualTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAssignDualTV.Location = new System.Drawing.Point(209, 18);
            this.labelAssignDualTV.Name = "labelAssignDualTV";
            this.labelAssignDualTV.Size = new System.Drawing.Size(593, 58);
            this.labelAssignDualTV.TabIndex = 13;
            this.labelAssignDualTV.Text = "Choose IR or RS232 Control Method for Each TV, \r\nand Assign Each TV from the IR/R" +
                "S232 Library\r\n";
            this.labelAssignDualTV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DeviceLibraryDualTV
            // 
            this.DeviceLibraryDualTV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.DeviceLibraryDualTV.BtmList = ((System.Collections.ArrayList)(resources.GetObject("DeviceLibraryDualTV.BtmList")));
            this.DeviceLibraryDualTV.CurrentPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibraryDualTV.DSMSU = null;
            this.DeviceLibraryDualTV.Location = new System.Drawing.Point(614, 135);
            this.DeviceLibraryDualTV.Name = "DeviceLibraryDualTV";
            this.DeviceLibraryDualTV.PortNumber = 0;
            this.DeviceLibraryDualTV.SelectedBrand = "";
            this.DeviceLibraryDualTV.SelectedComponent = null;
            this.DeviceLibraryDualTV.SelectedModel = "";
            this.DeviceLibraryDualTV.SelectedPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibraryDualTV.SelectedType = "";
            this.DeviceLibraryDualTV.Size = new System.Drawing.Size(288, 283);
            this.DeviceLibraryDualTV.TabIndex = 14;
            // 
            // panelTV1
            // 
            this.panelTV1.Controls.Add(this.zalvazoShapeTV1);
            this.panelTV1.Controls.Add(this.zalvazoXGridTV1);
            this.panelTV1.Location = new System.Drawing.Point(133, 145);
            this.panelTV1.Name = "panelTV1";
            this.panelTV1.Size = new System.Drawing.Size(364, 83);
            this.panelTV1.TabIndex = 32;
            // 
            // zalvazoShapeTV1
            // 
            this.zalvazoShapeTV1.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeTV1.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeTV1.Cut = 4;
            this.zalvazoShapeTV1.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeTV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeTV1.Location = new System.Drawing.Point(5, 4);
            this.zalvazoShapeTV1.Name = "zalvazoShapeTV1";
            this.zalvazoShapeTV1.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeTV1.Size = new System.Drawing.Size(356, 23);
            this.zalvazoShapeTV1.TabIndex = 32;
            this.zalvazoShapeTV1.Text = "Default TV Assignment";
            this.zalvazoShapeTV1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridTV1
            // 
            this.zalvazoXGridTV1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridTV1.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridTV1.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridTV1.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridTV1.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridTV1.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridTV1.ColumnWrap = false;
            this.zalvazoXGridTV1.ContextMenuStrip = this.contextMenuStrip_TV1;
            this.zalvazoXGridTV1.DoubleBufferingEnabled = true;
            this.zalvazoXGridTV1.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridTV1.EditColumnWithF2 = -1;
            this.zalvazoXGridTV1.EnableDrag = true;
            this.zalvazoXGridTV1.EnableDrop = false;
            this.zalvazoXGridTV1.EnableMouseWheel = true;
            this.zalvazoXGridTV1.GridDesign = "20!1!4! !0! !50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.zalvazoXGridTV1.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridTV1.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridTV1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridTV1.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridTV1.HeaderWrap = true;
            this.zalvazoXGridTV1.Location = new System.Drawing.Point(3, 30);
            this.zalvazoXGridTV1.MaxRowDesign = 1;
            this.zalvazoXGridTV1.Name = "zalvazoXGridTV1";
            this.zalvazoXGridTV1.SelectedIndex = -1;
            this.zalvazoXGridTV1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridTV1.ShowSelected = true;
            this.zalvazoXGridTV1.Size = new System.Drawing.Size(358, 47);
            this.zalvazoXGridTV1.TabIndex = 31;
            this.zalvazoXGridTV1.TabStop = false;
            this.zalvazoXGridTV1.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridTV1_GridMouseDown);
            // 
            // contextMenuStrip_TV1
            // 
            this.contextMenuStrip_TV1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_RemoveTV1});
            this.contextMenuStrip_TV1.Name = "contextMenuStripRemove";
            this.contextMenuStrip_TV1.Size = new System.Drawing.Size(106, 26);
            // 
            // toolStripMenuItem_RemoveTV1
            // 
            this.toolStripMenuItem_RemoveTV1.Name = "toolStripMenuItem_RemoveTV1";
            this.toolStripMenuItem_RemoveTV1.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_RemoveTV1.Text = "Delete";
            this.toolStripMenuItem_RemoveTV1.Click += new System.EventHandler(this.toolStripMenuItem_RemoveTV1_Click);
            // 
            // panelTV2
            // 
            this.panelTV2.Controls.Add(this.zalvazoShapeTV2);
            this.panelTV2.Controls.Add(this.zalvazoXGridTV2);
            this.panelTV2.Location = new System.Drawing.Point(130, 310);
            this.panelTV2.Name = "panelTV2";
            this.panelTV2.Size = new System.Drawing.Size(364, 83);
            this.panelTV2.TabIndex = 33;
            // 
            // zalvazoShapeTV2
            // 
            this.zalvazoShapeTV2.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeTV2.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeTV2.Cut = 4;
            this.zalvazoShapeTV2.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeTV2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeTV2.Location = new System.Drawing.Point(5, 4);
            this.zalvazoShapeTV2.Name = "zalvazoShapeTV2";
            this.zalvazoShapeTV2.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeTV2.Size = new System.Drawing.Size(356, 23);
            this.zalvazoShapeTV2.TabIndex = 32;
            this.zalvazoShapeTV2.Text = "Alternate TV Assignment";
            this.zalvazoShapeTV2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridTV2
            // 
            this.zalvazoXGridTV2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridTV2.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridTV2.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridTV2.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridTV2.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridTV2.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridTV2.ColumnWrap = false;
            this.zalvazoXGridTV2.ContextMenuStrip = this.contextMenuStrip_TV2;
            this.zalvazoXGridTV2.DoubleBufferingEnabled = true;
            this.zalvazoXGridTV2.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridTV2.EditColumnWithF2 = -1;
            this.zalvazoXGridTV2.EnableDrag = true;
            this.zalvazoXGridTV2.EnableDrop = false;
            this.zalvazoXGridTV2.EnableMouseWheel = true;
            this.zalvazoXGridTV2.GridDesign = "20!1!4! !0! !50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.zalvazoXGridTV2.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridTV2.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridTV2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridTV2.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridTV2.HeaderWrap = true;
            this.zalvazoXGridTV2.Location = new System.Drawing.Point(3, 30);
            this.zalvazoXGridTV2.MaxRowDesign = 1;
            this.zalvazoXGridTV2.Name = "zalvazoXGridTV2";
            this.zalvazoXGridTV2.SelectedIndex = -1;
            this.zalvazoXGridTV2.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridTV2.ShowSelected = true;
            this.zalvazoXGridTV2.Size = new System.Drawing.Size(358, 47);
            this.zalvazoXGridTV2.TabIndex = 31;
            this.zalvazoXGridTV2.TabStop = false;
            this.zalvazoXGridTV2.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridTV2_GridMouseDown);
            // 
            // contextMenuStrip_TV2
            // 
            this.contextMenuStrip_TV2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_RemoveTV2});
            this.contextMenuStrip_TV2.Name = "contextMenuStripRemove";
            this.contextMenuStrip_TV2.Size = new System.Drawing.Size(106, 26);
            // 
            // toolStripMenuItem_RemoveTV2
            // 
            this.toolStripMenuItem_RemoveTV2.Name = "toolStripMenuItem_RemoveTV2";
            this.toolStripMenuItem_RemoveTV2.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_RemoveTV2.Text = "Delete";
            this.toolStripMenuItem_RemoveTV2.Click += new System.EventHandler(this.toolStripMenuItem_RemoveTV2_Click);
            // 
            // DualTVBTMSetup
            // 
            this.Controls.Add(this.panelTV2);
            this.Controls.Add(this.panelTV1);
            this.Controls.Add(this.DeviceLibraryDualTV);
            this.Controls.Add(this.labelAssignDualTV);
            this.Name = "DualTVBTMSetup";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTV1.ResumeLayout(false);
            this.contextMenuStrip_TV1.ResumeLayout(false);
            this.panelTV2.ResumeLayout(false);
            this.contextMenuStrip_TV2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
