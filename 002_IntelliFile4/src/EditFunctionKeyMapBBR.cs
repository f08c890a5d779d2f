/*
 * Lets the user pick a master key, see which command each BBR function key of that master key
 * runs, and assign device-function sequence items to those keys. Assignment works by dragging onto
 * the grid or by double-clicking in the device list, and a context menu removes an assignment.
 * GetInfoFromMSU fills the master-key list and shows the first master key that has a label and a
 * component port. Showing a master key fills the device-function list from the component on its
 * port, then rebuilds the function-key grid by comparing each key's single sequence item with that
 * port. The selected master key, its number, port type, port number and selected function-key row
 * are shared state kept by the selection handlers. Every edit changes the master key's HandheldKey
 * objects directly and sets MSU.m_bModify.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    /// <summary>
    /// Summary description for EditFunctionKeyMap.
    /// </summary>
    public class EditFunctionKeyMapBBR : UserControlBase
    {
        /// <summary>
        /// Designer container that owns the context menu; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Lists the functions of the component on the selected master key's port; a double-click
        /// in it reaches HandleDFDoubleClick.
        /// </summary>
        private DeviceFunctions deviceFunctionsBBRMap;
        private System.Windows.Forms.Panel panelFunctionKeys;
        /// <summary>
        /// Function-key grid: column 0 holds the key label and column 1 the assigned command; row i
        /// stands for key code CommonMsg.BBRKeyCodes[i].
        /// </summary>
        private PriroBex.ZalvazoXGrid nilesXGridFK;
        private PriroBex.ZalvazoShape nilesShapeCommand;
        private PriroBex.ZalvazoShape nilesShapeLabelfunc;
        private PriroBex.ZalvazoShape nilesShapeFunctionKeys;
        private System.Windows.Forms.Panel panelBBRImage;

        // delegate declaration

        // ptr member of the delegate
        private event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown;
        /// <summary>
        /// Subscribed to deviceFunctionsBBRMap in the constructor and removed in the finalizer.
        /// </summary>
        private event ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick;

        // private data field
        private JalviNo.IC2.MasterKey m_SelectedMK;
        /// <summary>
        /// One-based master key number, so row 0 of the label list is master key 1; -1 while no
        /// master key is shown.
        /// </summary>
        private int m_iSelectedMKNum;
        private JalviNo.IC2.EnPortType m_enPortType;
        /// <summary>
        /// Copied from the selected master key's ComponentPort by PopulateDeviceFunctionGrid and
        /// compared with each sequence item's Port when the grid is drawn.
        /// </summary>
        private int m_iPortNum;  // invalid number, we cannot sent invalid port type and number
        /// <summary>
        /// Zero-based grid row used by double-click assignment and by Delete; -1 means no row, so
        /// HandleDFDoubleClick does nothing.
        /// </summary>
        private int m_iSelectedFKRow;
        /// <summary>
        /// Master-key label list; a mouse-down in it reaches HandleMKLabelMouseDown with a
        /// zero-based row.
        /// </summary>
        private MKLabels mkLabelFKBBR;
        private System.Windows.Forms.Label labelSEQ;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDelete;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label labelTitle;

        // public datafield
        public JalviNo.IC2.MasterKey SelectedMK
        {
            set { m_SelectedMK = value; }
            get { return m_SelectedMK; }
        }
        public int SelectedMKNum
        {
            set { m_iSelectedMKNum = value; }
            get { return m_iSelectedMKNum; }
        }
        public JalviNo.IC2.EnPortType PortType
        {
            set { m_enPortType = value; }
            get { return m_enPortType; }
        }
        public int PortNum
        {
            set { m_iPortNum = value; }
            get { return m_iPortNum; }
        }
        public int SelectedFKRow
        {
            set { m_iSelectedFKRow = value; }
            get { return m_iSelectedFKRow; }
        }

        /// <summary>
        /// The delegates can only be attached after InitializeComponent, because the child controls
        /// are created there.
        /// </summary>
        public EditFunctionKeyMapBBR(foMainForm mainForm)
            : base(mainForm)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            #region Look&Feel
            // Header Label Default Background Color
            labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            nilesShapeCommand.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
            nilesShapeLabelfunc.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;

            // Function Key Panel
            panelFunctionKeys.BackColor = CommonColor.PANEL_BACKGROUND;
            nilesShapeFunctionKeys.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeFunctionKeys.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // these are non-flat styles
            // Grid Label Header
            nilesShapeLabelfunc.BackRegion = CommonColor.GRID_HEADER_TITLE;
            // These assignments come after those above, so the grid header shapes end up with
            // GRID_HEADER_TITLE and not USER_CONTROL_DARK_BLUE.
            nilesShapeCommand.BackRegion = CommonColor.GRID_HEADER_TITLE;
            #endregion

            m_ptrHandleMKLabelMouseDown = new ptrHandleMKLabelMouseDown(HandleMKLabelMouseDown);
            // After this, a click in the master-key list switches the grids to that master key.
            mkLabelFKBBR.m_ptrHandleMKLabelMouseDown += m_ptrHandleMKLabelMouseDown;

            m_ptrHandleDFDoubleClick = new ptrHandleDFDoubleClick(HandleDFDoubleClick);
            deviceFunctionsBBRMap.m_ptrHandleDFDoubleClick += m_ptrHandleDFDoubleClick;

            // Sentinel values: -1 and NONE mean nothing is selected until GetInfoFromMSU or a
            // click sets them.
            SelectedMK = null;
            SelectedMKNum = -1;
            PortType = EnPortType.NONE;
            PortNum = -1;
            SelectedFKRow = -1;
        }
        #region Destructor Handling
        // destructor should Unregister the delegate 
        ~EditFunctionKeyMapBBR()
        {
            // Detaches both handlers from the child controls and drops the references to them.
            mkLabelFKBBR.m_ptrHandleMKLabelMouseDown -= m_ptrHandleMKLabelMouseDown;

            if (m_ptrHandleMKLabelMouseDown != null)
            {
                m_ptrHandleMKLabelMouseDown = null;
            }

            deviceFunctionsBBRMap.m_ptrHandleDFDoubleClick -= m_ptrHandleDFDoubleClick;

            if (m_ptrHandleDFDoubleClick != null)
            {
                m_ptrHandleDFDoubleClick = null;
            }

            // manually call garbage collection
            GC.Collect();
        }
        #endregion

        /// <summary>
        /// Rebuilds both lists from the current MSU; when MSUDS is null nothing is filled. The
        /// label list needs the main-form reference before PopulateGrid.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                mkLabelFKBBR.SetRefToMainForm(MainForm);
                mkLabelFKBBR.PopulateGrid();

                // With a dual-TV setup, row 8 (Aux) of the master-key list is turned back on.
                if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV)
                {
                    // reserved for closed captioning decoder
                    mkLabelFKBBR.EnableRow(8); // Aux
                }

                // no assign function key for the MK with CI Net Components
                mkLabelFKBBR.DisbleMKWithCiNetComp();
                // Must come after the label list is filled and filtered, because it selects a row
                // in that list.
                DisplayFirstValidMKSelection();
            
                // Preselects the first function key so a double-click in the device list can
                // assign at once, without a click on the grid first.
                SelectedFKRow = 0;
                nilesXGridFK.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// When no master key qualifies, SelectedMKNum stays -1 and the grids keep their previous
        /// contents.
        /// </summary>
        private void DisplayFirstValidMKSelection()
        {
            SelectedMKNum = GetFirstValidMK();

            if (SelectedMKNum > 0)
            {
                DisplayCurrentSelectedMK();
            }
        }

        /// <summary>
        /// Checks master keys 1 to 8 in order and returns the first that has a label, a port above
        /// 0 and a port type other than NONE; for example, if keys 1 and 2 have no port and key 3
        /// qualifies, the result is 3, and it is -1 when none qualifies.
        /// </summary>
        private int GetFirstValidMK()
        {
            int iResult = -1;

            for (int iRow = 1; iRow <= 8; iRow++)
            {
                if ((MSUDS.MasterKeys[iRow].Label != "") &&
                    (MSUDS.MasterKeys[iRow].ComponentPort > 0) &&
                    (MSUDS.MasterKeys[iRow].ComponentPortType != EnPortType.NONE) &&
                    (MSUDS.MasterKeys[iRow].ComponentPortType != EnPortType.NONE))
                {
                    iResult = iRow;
                    break;
                }
            }
            return iResult;
        }

        /// <summary>
        /// The list row is zero-based, so master key 3 selects row 2. The device grid must be
        /// filled first, because it sets PortType and PortNum, which PopulateFunctionKeyGrid
        /// compares against.
        /// </summary>
        private void DisplayCurrentSelectedMK()
        {
            mkLabelFKBBR.SetSelectedRow(SelectedMKNum - 1);
            SelectedMK = MSUDS[SelectedMKNum];

            if ((SelectedMK != null) &&
                (SelectedMK.Label != ""))
            {
                PopulateDeviceFunctionGrid();

                PopulateFunctionKeyGrid();
            }
        }

        /// <summary>
        /// For each BBR key row the command column is blank when there is no key or no item, and
        /// shows SEQ when there is more than one item. With one item whose port and type match the
        /// master key's component, it shows the item text, or the key label when the type is NONE;
        /// otherwise it shows SEQ. Rows are then enabled or disabled by volume mode, the AV1 key
        /// and the dual-TV Aux rule.
        /// </summary>
        private void PopulateFunctionKeyGrid()
        {
            HandheldKey hhKey = null;
            int iCount = 0;
            
            for (int iRow = 0; iRow < (int)EnBBRFunctionKey.MAX; iRow++)
            {
                int iBBRFunctionKeyCode = CommonMsg.BBRKeyCodes[iRow];
                
                nilesXGridFK.EnableRow(iRow);
                nilesXGridFK.SetItemText(iRow, 0, CommonMsg.BBRKeyLabels[iRow]);
                nilesXGridFK.SetItemText(iRow, 1, "");

                // Finds the handheld key stored for this code on the master key; null means the
                // key is unassigned and the command cell stays blank.
                hhKey = SelectedMK[0, iBBRFunctionKeyCode];

                if (hhKey != null)
                {
                    iCount = hhKey.Sequence.GetCount();

                    // more than one item
                    if (iCount > 1)
                    {
                        // SEQ blocks dropping, double-click assignment and Delete for this row.
                        nilesXGridFK.SetItemText(iRow, 1, IF4Constant.SEQ);
                    }
                    else if (iCount == 1)
                    {
                        SeqItem item = hhKey.Sequence[0];

                        if (item != null)
                        {
                            // In TV or REC volume mode, Volume Up, Volume Down and Mute show their
                            // item text even when its port differs from the master key's
                            // component.
                            if ((SelectedMK.VolumeControl == EnMKVolumeControl.TV) ||
                                (SelectedMK.VolumeControl == EnMKVolumeControl.REC))
                            {
                                switch (iBBRFunctionKeyCode)
                                {
                                    case (int)EnMSUFunctionKeyCode.VolumeUp:
                                    case (int)EnMSUFunctionKeyCode.VolumeDown:
                                    case (int)EnMSUFunctionKeyCode.Mute:
                                        nilesXGridFK.SetItemText(iRow, 1, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, item));
                                        break;
                                    default:
                                        // PortType is cast to EnSeqDataType, so the two enums are
                                        // compared by underlying value.
                                        if ((item.Port == PortNum) && (item.SeqDataType == (EnSeqDataType)this.PortType))
                                        {
                                            if (item.SeqDataType != EnSeqDataType.NONE)
                                            {
                                                nilesXGridFK.SetItemText(iRow, 1, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, item));
                                            }
                                            else
                                            {
                                                // using MK Label for Power Sequence
                                                nilesXGridFK.SetItemText(iRow, 1, hhKey.Label);
                                            }
                                        }
                                        else
                                        {
                                            nilesXGridFK.SetItemText(iRow, 1, IF4Constant.SEQ);
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                if ((item.Port == PortNum) && (item.SeqDataType == (EnSeqDataType)this.PortType))
                                {
                                    if (item.SeqDataType != EnSeqDataType.NONE)
                                    {
                                        nilesXGridFK.SetItemText(iRow, 1, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, item));
                                    }
                                    else
                                    {
                                        // using MK Label for Power Sequence
                                        nilesXGridFK.SetItemText(iRow, 1, hhKey.Label);
                                    }
                                }
                                else
                                {
                                    nilesXGridFK.SetItemText(iRow, 1, IF4Constant.SEQ);
                                }
                            }
                        }
                    }
                }
                // These rows were enabled at the top of the loop; only the rules below can disable
                // them, and a disabled row refuses drops, double-click assignment and Delete.
                if ((SelectedMK.VolumeControl == EnMKVolumeControl.TV) ||
                    (SelectedMK.VolumeControl == EnMKVolumeControl.REC))
                {
                    switch (iBBRFunctionKeyCode)
                    {
                        case (int)EnMSUFunctionKeyCode.VolumeUp:
                        case (int)EnMSUFunctionKeyCode.VolumeDown:
                        case (int)EnMSUFunctionKeyCode.Mute:
                            nilesXGridFK.DisableRow(iRow);
                            break;
                        default:
                            nilesXGridFK.EnableRow(iRow);
                          break;
                    }
                }
                else
                {
                    nilesXGridFK.EnableRow(iRow);
                }

                // The AV1 key row is always disabled, whatever the master key.
                if (iBBRFunctionKeyCode == CommonMsg.BBR_AV1_KEY)
                {
                    // FLASH command does not have corresponding list in Tuning tool
                    nilesXGridFK.DisableRow(iRow);
                }

                // special handling for pip-swap
                if ((MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV) &&
                    (SelectedMKNum == (int)EnMasterKeyNum.Aux))
                {
                    // Fast Lamp On/Off, Lamp On/Off
                    if ((iBBRFunctionKeyCode == 112) ||
                       (iBBRFunctionKeyCode == 114))
                    {
                        nilesXGridFK.DisableRow(iRow);
                    }
                }

            }
        }

        /// <summary>
        /// Writes nothing: AssignFunctionKeyMap and Delete have already changed the MSU's
        /// HandheldKey objects.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
            }
        }
        public override void ClearDataFields()
        {
            
        }
        /// <summary>
        /// The port fields are updated before the checks, so they always describe the master key
        /// just chosen, and the device list is emptied even when no component is found.
        /// </summary>
        private void PopulateDeviceFunctionGrid()
        {
            PortType = SelectedMK.ComponentPortType;
            PortNum = SelectedMK.ComponentPort;

            deviceFunctionsBBRMap.ClearDataFields();

            if ((SelectedMK != null) &&
               (SelectedMK.Label != "") &&
               (PortType != EnPortType.NONE) &&
               (PortNum > 0))
            {
                // When no component matches this port type and number, the device list stays
                // empty.
                Component cComponent = MSUDS.GetComponentByTypeAndPort(PortType, PortNum);
                if (cComponent != null)
                {
                    deviceFunctionsBBRMap.PopulateGrid(cComponent);
                }
            }
        }

        /// <summary>
        /// Called through the label list's delegate with a zero-based row; row 0 shows master key
        /// 1.
        /// </summary>
        public void HandleMKLabelMouseDown(int iSelectedMKRow)
        {
            // selected index is 0 based, we need 1 based
            SelectedMKNum = iSelectedMKRow + 1;
            DisplayCurrentSelectedMK();

        }

        #region NilesXGridFK Handling Functions
        /// <summary>
        /// Copy is allowed only over a command cell (column above 0) of an enabled row that does
        /// not show SEQ; any other spot gets None, so no drop happens there.
        /// </summary>
        private void nilesXGridFK_GridDragOver(object sender, DragEventArgs e)
        {
            Point cPointScreen = Form.MousePosition;
            Point ptGrid = new Point(cPointScreen.X, Form.MousePosition.Y);
            int iRow, iColumn;

            iRow = 0; 
            iColumn = 0;
            nilesXGridFK.GetRowColumnFromPoint(ptGrid, ref iRow, ref iColumn);
            string sCellText = nilesXGridFK.GetItemText(iRow, iColumn);

            if ((iRow >= 0) &&
                 (iColumn > 0) &&
                 (sCellText != IF4Constant.SEQ) &&
                 (nilesXGridFK.IsRowEnabled(iRow) == true))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// Reads the dragged SeqItem and writes it to the row under the mouse, then flags the MSU
        /// as modified.
        /// </summary>
        private void nilesXGridFK_GridDragDrop(object sender, DragEventArgs e)
        {
            Point cPointScreen = Form.MousePosition;
            Point ptGrid = new Point(cPointScreen.X, Form.MousePosition.Y);
            int iRow, iColumn;

            iRow = 0;
            iColumn = 0;
            nilesXGridFK.GetRowColumnFromPoint(ptGrid, ref iRow, ref iColumn);

            SeqItem cseqItem;
            cseqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
            AssignFunctionKeyMap(iRow, cseqItem);

            // Static flag shared through the MSU type that marks unsaved changes.
            if (JalviNo.IC2.MSU.m_bModify == false)
            {
                JalviNo.IC2.MSU.m_bModify = true;
            }
        }
        /// <summary>
        /// A key showing SEQ is left unchanged. Otherwise an existing key's sequence is replaced by
        /// the single item, and an unassigned code gets a new non-learned HandheldKey added to the
        /// master key. In both cases the label is set to the item's text and the grid is redrawn.
        /// </summary>
        private void AssignFunctionKeyMap(int iRow, SeqItem selectedSeqItem)
        {
            // cannot assign function while the key is in "SEQ" stage
            if (nilesXGridFK.GetItemText(iRow, 1) != IF4Constant.SEQ)
            {
                int iBBRFunctionKeyCode = CommonMsg.BBRKeyCodes[iRow];
                
                HandheldKey hhKey = SelectedMK[0, iBBRFunctionKeyCode];
                
                if (hhKey != null)
                {
                    hhKey.Sequence.Clear();

                    hhKey.Label = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, selectedSeqItem);
                    hhKey.Sequence.AddItem(selectedSeqItem);
                }
                else
                {
                    HandheldKey cHandHeldKey = new HandheldKey(SelectedMK.HandheldType, iBBRFunctionKeyCode, false/*bLearned*/);
                    cHandHeldKey.Label = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, selectedSeqItem);
                    cHandHeldKey.Sequence.AddItem(selectedSeqItem);

                    SelectedMK.AddFunctionKey(iBBRFunctionKeyCode, cHandHeldKey);
                }

                PopulateFunctionKeyGrid();
            }
        }

        /// <summary>
        /// Records the clicked row so a later double-click assignment or Delete acts on it.
        /// </summary>
        private void nilesXGridFK_GridMouseDown(object sender, MouseEventArgs e)
        {
            SelectedFKRow = nilesXGridFK.SelectedIndex;
        }

        /// <summary>
        /// Assigns the double-clicked device function to the last selected function-key row, but
        /// only when that row is enabled.
        /// </summary>
        public void HandleDFDoubleClick(SeqItem selectedSeqItem)
        {
            if ((SelectedFKRow > -1) && nilesXGridFK.IsRowEnabled(SelectedFKRow))
            {
                AssignFunctionKeyMap(SelectedFKRow, selectedSeqItem);

                if (JalviNo.IC2.MSU.m_bModify == false)
                {
                    JalviNo.IC2.MSU.m_bModify = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Cancels the menu unless the mouse is over the command column of an enabled row that has
        /// text other than SEQ.
        /// </summary>
        private void contextMenuStripDelete_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int iRow, iColumn;

            iRow = 0;
            iColumn = 0;
            nilesXGridFK.GetRowColumnFromPoint(Form.MousePosition, ref iRow, ref iColumn);
            string sCellText = nilesXGridFK.GetItemText(iRow, iColumn);

            if ((iRow < 0) || (iColumn != 1) || 
                (sCellText == "") || (sCellText == IF4Constant.SEQ) ||
                (!nilesXGridFK.IsRowEnabled(iRow)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Acts on SelectedFKRow, the row recorded at mouse-down, not on the spot where the menu
        /// opened. It clears the key's sequence, removes the key from the master key and redraws
        /// the grid, leaving that row blank.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int iBBRFunctionKeyCode = CommonMsg.BBRKeyCodes[SelectedFKRow];
            HandheldKey hhKey = SelectedMK[0, iBBRFunctionKeyCode];
            if (hhKey != null)
            {
                hhKey.Sequence.Clear();
                SelectedMK.DeleteFunctionKey(iBBRFunctionKeyCode);
                
                PopulateFunctionKeyGrid();

                if (JalviNo.IC2.MSU.m_bModify == false)
                {
                    JalviNo.IC2.MSU.m_bModify = true;
                }
            } 
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and the context menu it owns before the base control
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        ///
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFunctionKeyMapBBR));
            this.deviceFunctionsBBRMap = new IntelliFile4.DeviceFunctions();
            this.panelFunctionKeys = new System.Windows.Forms.Panel();
            this.nilesXGridFK = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripDelete = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeCommand = new PriroBex.ZalvazoShape();
            this.nilesShapeLabelfunc = new PriroBex.ZalvazoShape();
            this.nilesShapeFunctionKeys = new PriroBex.ZalvazoShape();
            this.panelBBRImage = new System.Windows.Forms.Panel();
            this.mkLabelFKBBR = new IntelliFile4.MKLabels();
            this.labelSEQ = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelFunctionKeys.SuspendLayout();
            this.contextMenuStripDelete.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceFunctionsBBRMap
            // 
            this.deviceFunctionsBBRMap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.deviceFunctionsBBRMap.DblClickSeqItem = null;
            this.deviceFunctionsBBRMap.DraggedRow = 0;
            this.deviceFunctionsBBRMap.Location = new System.Drawing.Point(807, 141);
            this.deviceFunctionsBBRMap.Name = "deviceFunctionsBBRMap";
            this.deviceFunctionsBBRMap.Size = new System.Drawing.Size(131, 301);
            this.deviceFunctionsBBRMap.TabIndex = 24;
            this.deviceFunctionsBBRMap.TabStop = false;
            // 
            // panelFunctionKeys
            // 
            this.panelFunctionKeys.Controls.Add(this.nilesXGridFK);
            this.panelFunctionKeys.Controls.Add(this.nilesShapeCommand);
            this.panelFunctionKeys.Controls.Add(this.nilesShapeLabelfunc);
            this.panelFunctionKeys.Controls.Add(this.nilesShapeFunctionKeys);
            this.panelFunctionKeys.Location = new System.Drawing.Point(510, 140);
            this.panelFunctionKeys.Name = "panelFunctionKeys";
            this.panelFunctionKeys.Size = new System.Drawing.Size(253, 426);
            this.panelFunctionKeys.TabIndex = 27;
            // 
            // nilesXGridFK
            // 
            this.nilesXGridFK.AllowDrop = true;
            this.nilesXGridFK.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridFK.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridFK.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridFK.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridFK.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridFK.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridFK.ColumnWrap = false;
            this.nilesXGridFK.ContextMenuStrip = this.contextMenuStripDelete;
            this.nilesXGridFK.DoubleBufferingEnabled = true;
            this.nilesXGridFK.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridFK.EditColumnWithF2 = -1;
            this.nilesXGridFK.EnableDrag = false;
            this.nilesXGridFK.EnableDrop = true;
            this.nilesXGridFK.EnableMouseWheel = true;
            this.nilesXGridFK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesXGridFK.GridDesign = "20!0!2!Label!0!Label!100!Command!0!Command!120!";
            this.nilesXGridFK.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridFK.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.nilesXGridFK.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.nilesXGridFK.HeaderForeColor = System.Drawing.Color.Black;
            this.nilesXGridFK.HeaderWrap = true;
            this.nilesXGridFK.Location = new System.Drawing.Point(5, 56);
            this.nilesXGridFK.MaxRowDesign = 36;
            this.nilesXGridFK.Name = "nilesXGridFK";
            this.nilesXGridFK.SelectedIndex = -1;
            this.nilesXGridFK.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridFK.ShowSelected = true;
            this.nilesXGridFK.Size = new System.Drawing.Size(243, 366);
            this.nilesXGridFK.TabIndex = 24;
            this.nilesXGridFK.TabStop = false;
            this.nilesXGridFK.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridFK_GridMouseDown);
            this.nilesXGridFK.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridFK_GridDragOver);
            this.nilesXGridFK.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridFK_GridDragDrop);
            // 
            // contextMenuStripDelete
            // 
            this.contextMenuStripDelete.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStripDelete.Name = "contextMenuStripDelete";
            this.contextMenuStripDelete.Size = new System.Drawing.Size(106, 26);
            this.contextMenuStripDelete.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDelete_Opening);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // nilesShapeCommand
            // 
            this.nilesShapeCommand.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeCommand.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeCommand.Cut = 4;
            this.nilesShapeCommand.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeCommand.ForeColor = System.Drawing.Color.White;
            this.nilesShapeCommand.Location = new System.Drawing.Point(108, 32);
            this.nilesShapeCommand.Name = "nilesShapeCommand";
            this.nilesShapeCommand.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeCommand.Size = new System.Drawing.Size(140, 20);
            this.nilesShapeCommand.TabIndex = 26;
            this.nilesShapeCommand.Text = "Command";
            this.nilesShapeCommand.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesShapeLabelfunc
            // 
            this.nilesShapeLabelfunc.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeLabelfunc.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeLabelfunc.Cut = 4;
            this.nilesShapeLabelfunc.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeLabelfunc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeLabelfunc.ForeColor = System.Drawing.Color.White;
            this.nilesShapeLabelfunc.Location = new System.Drawing.Point(5, 32);
            this.nilesShapeLabelfunc.Name = "nilesShapeLabelfunc";
            this.nilesShapeLabelfunc.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeLabelfunc.Size = new System.Drawing.Size(101, 20);
            this.nilesShapeLabelfunc.TabIndex = 25;
            this.nilesShapeLabelfunc.Text = "Label";
            this.nilesShapeLabelfunc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesShapeFunctionKeys
            // 
            this.nilesShapeFunctionKeys.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeFunctionKeys.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeFunctionKeys.Cut = 4;
            this.nilesShapeFunctionKeys.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeFunctionKeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeFunctionKeys.Location = new System.Drawing.Point(5, 6);
            this.nilesShapeFunctionKeys.Name = "nilesShapeFunctionKeys";
            this.nilesShapeFunctionKeys.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeFunctionKeys.Size = new System.Drawing.Size(243, 23);
            this.nilesShapeFunctionKeys.TabIndex = 24;
            this.nilesShapeFunctionKeys.Text = "Function Keys";
            this.nilesShapeFunctionKeys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBBRImage
            // 
            this.panelBBRImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBBRImage.BackgroundImage")));
            this.panelBBRImage.Location = new System.Drawing.Point(255, 145);
            this.panelBBRImage.Name = "panelBBRImage";
            this.panelBBRImage.Size = new System.Drawing.Size(215, 202);
            this.panelBBRImage.TabIndex = 28;
            // 
            // mkLabelFKBBR
            // 
            this.mkLabelFKBBR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.mkLabelFKBBR.FirstAssignedMKRow = 0;
            this.mkLabelFKBBR.Location = new System.Drawing.Point(68, 145);
            this.mkLabelFKBBR.Name = "mkLabelFKBBR";
            this.mkLabelFKBBR.Size = new System.Drawing.Size(149, 314);
            this.mkLabelFKBBR.TabIndex = 30;
            this.mkLabelFKBBR.TabStop = false;

            // 
            // labelSEQ
            // 
            this.labelSEQ.AutoSize = true;
            this.labelSEQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSEQ.Location = new System.Drawing.Point(474, 585);
            this.labelSEQ.Name = "labelSEQ";
            this.labelSEQ.Size = new System.Drawing.Size(346, 16);
            this.labelSEQ.TabIndex = 31;
            this.labelSEQ.Text = "\"SEQ\" can only be edited in the Extended Screen";
            this.labelSEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(134, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(751, 65);
            this.labelTitle.TabIndex = 34;
            this.labelTitle.Text = "Select Each Master Key, Choose Any Function Key, and Assign \r\nCodes from the Devi" +
                "ce Functions List\r\n";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditFunctionKeyMapBBR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.mkLabelFKBBR);
            this.Controls.Add(this.panelBBRImage);
            this.Controls.Add(this.panelFunctionKeys);
            this.Controls.Add(this.labelSEQ);
            this.Controls.Add(this.deviceFunctionsBBRMap);
            this.Name = "EditFunctionKeyMapBBR";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelFunctionKeys.ResumeLayout(false);
            this.contextMenuStripDelete.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
