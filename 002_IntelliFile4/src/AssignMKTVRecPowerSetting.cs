/*
 * A settings page where, for each master key, the user chooses whether the TV and the receiver
 * should turn on, turn off or be left alone, and sees that key's automation bypass flag.
 * GetInfoFromMSU sizes three grids to MSUDS.MaxMasterKeys and fills them from each MasterKey's
 * Event8 power states and AutomationBypass. Clicks in the two power grids write straight into the
 * clicked MasterKey and raise MSU.m_bModify. The shared m_iSelectedRow and SetAllGridsToRow keep
 * the label list and all three grids on the same master key; the label list counts rows from 0 and
 * the grids from 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalviNo.IC2;
using LorvoTia.Common;
using System.Windows.Forms;

namespace IntelliFile4
{
    public class AssignMKTVRecPowerSetting : UserControlBase
    {
        #region Local Variable
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTVPowerSetting;
        private PriroBex.ZalvazoXGrid nilesXGridTVPowerSetting;
        private PriroBex.ZalvazoShape nilesShapeTVPowerSetting;
        private MKLabels mkLabelsTVRecPowerSetting;
        private System.Windows.Forms.Panel panelRecPowerSetting;
        private PriroBex.ZalvazoShape nilesShapeRecPowerSetting;
        private PriroBex.ZalvazoXGrid nilesXGridRecPowerSetting;
        private System.Windows.Forms.Label labelMKTVRecPower;
        private System.Windows.Forms.Label labelAB;
        private System.Windows.Forms.Panel panelABCheck;
        private PriroBex.ZalvazoShape nilesShapeAB;
        private PriroBex.ZalvazoXGrid nilesXGridAB;
        /// <summary>
        /// Grid row (1-based) of the current master key; 0 means none is selected, and
        /// SetAllGridsToRow ignores it.
        /// </summary>
        private int m_iSelectedRow = 0;

        #endregion

        public AssignMKTVRecPowerSetting(foMainForm mainForm)
            : base(mainForm)
        {
            //
            // Required by the Windows Form Designer
            //
            InitializeComponent();

            //Set Typography and Colors and Direct Colors
            this.labelMKTVRecPower.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelTVPowerSetting.BackColor = CommonColor.PANEL_BACKGROUND;
            panelRecPowerSetting.BackColor = CommonColor.PANEL_BACKGROUND;
            panelABCheck.BackColor = CommonColor.PANEL_BACKGROUND;
            nilesShapeTVPowerSetting.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeTVPowerSetting.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeRecPowerSetting.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeRecPowerSetting.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesXGridTVPowerSetting.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            nilesXGridRecPowerSetting.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            nilesShapeAB.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeAB.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesXGridAB.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            // Clicking a name in the label list raises this handler, which moves the grids to the
            // matching row.
            m_ptrHandleMKLabelMouseUp = new ptrHandleMKLabelMouseUp(HandleMKLabelMouseUp);
            mkLabelsTVRecPowerSetting.m_ptrHandleMKLabelMouseUp += m_ptrHandleMKLabelMouseUp;
        }

        #region multicast delegates
        private event ptrHandleMKLabelMouseUp m_ptrHandleMKLabelMouseUp = null;
        #endregion

        /// <summary>
        /// The finalizer detaches the label list handler and then asks for a full garbage
        /// collection.
        /// </summary>
        ~AssignMKTVRecPowerSetting()
        {
            mkLabelsTVRecPowerSetting.m_ptrHandleMKLabelMouseUp -= m_ptrHandleMKLabelMouseUp;
            if (m_ptrHandleMKLabelMouseUp != null)
                m_ptrHandleMKLabelMouseUp = null;

            System.GC.Collect();
        }

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// iTVRec 1 reads TVPowerEvent and 2 reads RecPowerEvent; any other value keeps the
        /// COMPONENT_TURN_ON default, so every row would show Turn On. Grid row i and MSUDS[i]
        /// share one index, from 1 up to MaxRowDesign.
        /// </summary>
        private void PopulatePowerGrid(PriroBex.ZalvazoXGrid nilesGrid, int iTVRec)
        {
            EnComponentState enState = EnComponentState.COMPONENT_TURN_ON;

            for (int i = 1; i <= nilesGrid.MaxRowDesign; i++)
            {
                MasterKey mk = MSUDS[i];

                if (iTVRec == 1)            // TV
                {
                    enState = MSUDS[i].Event8.TVPowerEvent;
                }
                if (iTVRec == 2)
                {
                    enState = MSUDS[i].Event8.RecPowerEvent;
                }

                UpdateGridRow(nilesGrid, enState, i);

                // disable 2nd TV for certain systems
                if (i == 8)
                {
                    // Row 8 is locked when the TV setup is TV_ARRAY, and
                    // PopulateAutomationBypassGrid applies the same rule.
                    if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                    {
                        nilesGrid.DisableRow(i);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the row, then puts one "X" in the column for the state: 0 Turn On, 1 Turn Off, 2
        /// Leave Alone, the column order in GridDesign. Any other state leaves the row blank.
        /// </summary>
        private void UpdateGridRow(PriroBex.ZalvazoXGrid nilesGrid, EnComponentState enPowerState, int iRow)
        {
            nilesGrid.CleanItem(iRow);

            switch (enPowerState)
            {
                case EnComponentState.COMPONENT_TURN_ON:
                    nilesGrid.SetItemText(iRow, 0, "X");
                    break;
                case EnComponentState.COMPONENT_TURN_OFF:
                    nilesGrid.SetItemText(iRow, 1, "X");
                    break;
                case EnComponentState.COMPONENT_LEAVE_ALONE:
                    nilesGrid.SetItemText(iRow, 2, "X");
                    break;
            }
        }

        #region "Abstract Functions"
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                // 20.6 pixels per row, plus one row for the header. For 12 keys: 20.6 * 13 =
                // 267.8, which truncates to 267. Each panel adds 41 to fit the grid's 36-pixel
                // offset below the title shape.
                int iGridSize = (int)(20.6 * (float)(MSUDS.MaxMasterKeys + 1));

                nilesXGridTVPowerSetting.MaxRowDesign = MSUDS.MaxMasterKeys;
                nilesXGridTVPowerSetting.Height = iGridSize;
                panelTVPowerSetting.Height = iGridSize + 41;

                nilesXGridRecPowerSetting.MaxRowDesign = MSUDS.MaxMasterKeys;
                nilesXGridRecPowerSetting.Height = iGridSize;
                panelRecPowerSetting.Height = iGridSize + 41;

                nilesXGridAB.MaxRowDesign = MSUDS.MaxMasterKeys;
                nilesXGridAB.Height = iGridSize;
                panelABCheck.Height = iGridSize + 41;

                // The label list needs the main form reference before PopulateGrid can fill it.
                this.mkLabelsTVRecPowerSetting.SetRefToMainForm(this.MainForm);
                this.mkLabelsTVRecPowerSetting.PopulateGrid();

                PopulatePowerGrid(nilesXGridTVPowerSetting, 1);
                PopulatePowerGrid(nilesXGridRecPowerSetting, 2);
                PopulateAutomationBypassGrid();

                // FirstAssignedMKRow is 0 when no key is assigned. In that case nothing is
                // selected and the bypass text keeps its current state.
                m_iSelectedRow = mkLabelsTVRecPowerSetting.FirstAssignedMKRow;
                if (m_iSelectedRow != 0)
                {
                    SetAllGridsToRow(m_iSelectedRow);
                    ShowHideAutomationBypassText(m_iSelectedRow);
                }
            }
        }

        /// <summary>
        /// Sets the single check column of each row from that key's AutomationBypass flag.
        /// </summary>
        private void PopulateAutomationBypassGrid()
        {
            for (int i = 1; i <= nilesXGridAB.MaxRowDesign; i++)
            {
                MasterKey mk = MSUDS[i];

                if (mk.AutomationBypass == true)
                {
                    nilesXGridAB.SetItemCheck(i, 0, true);
                }
                else
                {
                    nilesXGridAB.SetItemCheck(i, 0, false);
                }

                // disable 2nd TV for certain systems
                if (i == 8)
                {
                    if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                    {
                        nilesXGridAB.DisableRow(i);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the bypass explanation label and the check for one row. It runs after each
        /// click because the power grids can change AutomationBypass.
        /// </summary>
        private void ShowHideAutomationBypassText(int iRow)
        {
            MasterKey mk = MSUDS[iRow];

            if (mk.AutomationBypass == true)
            {
                labelAB.Visible = true;
                nilesXGridAB.SetItemCheck(iRow, 0, true);
            }
            else
            {
                labelAB.Visible = false;
                nilesXGridAB.SetItemCheck(iRow, 0, false);
            }
        }

        /// <summary>
        /// This writes nothing back, because the click handlers already change the MasterKey
        /// objects directly.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (MSUDS == null)
            {
                return;
            }
        }

        public override void ClearDataFields()
        {

        }
        #endregion

        #region "MK Label Selection"
        /// <summary>
        /// The label list counts from 0 and the grids from 1, so label index 0 becomes grid row 1.
        /// </summary>
        public void HandleMKLabelMouseUp(int iSelectedMKRow)
        {
            SetAllGridsToRow(iSelectedMKRow + 1);   // offset - first row is skipped
            ShowHideAutomationBypassText(iSelectedMKRow + 1);
        }
        #endregion

        #region "Grid Mouse Up"
        private void nilesXGridTVPowerSetting_GridMouseUp(object sender, MouseEventArgs e)
        {
            int iRow = 0, iCol = 0;
            // The row and column come from the screen cursor position, not from e. A header or
            // outside point leaves iRow at 0.
            nilesXGridTVPowerSetting.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);

            // Indexed by the clicked column, in the same order UpdateGridRow uses.
            EnComponentState[] enPowerState = new EnComponentState[3] { EnComponentState.COMPONENT_TURN_ON, EnComponentState.COMPONENT_TURN_OFF, EnComponentState.COMPONENT_LEAVE_ALONE};

            if (iRow > 0)           // Click on Good M-K
            {
                m_iSelectedRow = iRow;

                MasterKey mk = MSUDS[iRow];
                // Only a key with a label and an assigned component port can be edited. Clicking
                // any other row just moves the selection.
                if (mk.Label != "" && mk.ComponentPortType != EnPortType.NONE && mk.ComponentPort > 0)
                {
                    // to turn default Automation Bypass to false, user must choose either a TV or Receiver setting
                    if (iCol == 2 && MSUDS[iRow].Event8.RecPowerEvent == EnComponentState.COMPONENT_LEAVE_ALONE)
                    {
                        // Bypass is set only when both sides end up Leave Alone. With the receiver
                        // already at Leave Alone, clicking column 2 here sets bypass and clears
                        // volume control. Clicking column 0 or 1 clears bypass instead.
                        mk.AutomationBypass = true;
                        mk.VolumeControl = EnMKVolumeControl.NONE;
                    }
                    else
                    {
                        mk.AutomationBypass = false;
                    }

                    mk.Event8.TVPowerEvent = enPowerState[iCol];
                    // The second TV has no grid of its own, so it always copies the first TV's
                    // choice.
                    mk.Event8.TV2PowerEvent = enPowerState[iCol];
                    UpdateGridRow(nilesXGridTVPowerSetting, enPowerState[iCol], iRow);
                    // Marks the MSU data as changed.
                    MSU.m_bModify = true;
                }

                ShowHideAutomationBypassText(iRow);
            }

            // Runs even when iRow is 0, so a miss puts every grid back on the previous selection.
            SetAllGridsToRow(m_iSelectedRow);
        }

        private void nilesXGridRecPowerSetting_GridMouseUp(object sender, MouseEventArgs e)
        {
            int iRow = 0, iCol = 0;
            nilesXGridRecPowerSetting.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);

            EnComponentState[] enPowerState = new EnComponentState[3] { EnComponentState.COMPONENT_TURN_ON, EnComponentState.COMPONENT_TURN_OFF, EnComponentState.COMPONENT_LEAVE_ALONE };

            if (iRow > 0)           // Click on Good M-K
            {
                m_iSelectedRow = iRow;

                MasterKey mk = MSUDS[iRow];
                if (mk.Label != "" && mk.ComponentPortType != EnPortType.NONE && mk.ComponentPort > 0)
                {
                    // This mirrors the TV handler: bypass follows only when the TV side is already
                    // Leave Alone.
                    if (iCol == 2 && MSUDS[iRow].Event8.TVPowerEvent == EnComponentState.COMPONENT_LEAVE_ALONE)
                    {
                        mk.AutomationBypass = true;
                        mk.VolumeControl = EnMKVolumeControl.NONE;
                    }
                    else
                    {
                        mk.AutomationBypass = false;
                    }

                    // Only the receiver event changes; there is no second receiver field to
                    // mirror.
                    mk.Event8.RecPowerEvent = enPowerState[iCol];
                    UpdateGridRow(nilesXGridRecPowerSetting, enPowerState[iCol], iRow);
                    MSU.m_bModify = true;
                }

                ShowHideAutomationBypassText(iRow);
            }

            SetAllGridsToRow(m_iSelectedRow);
        }

        /// <summary>
        /// This grid only changes the selection. ShowHideAutomationBypassText resets the row's
        /// check from the stored flag, so the flag changes only through the power grids.
        /// </summary>
        private void nilesXGridAB_GridMouseUp(object sender, MouseEventArgs e)
        {
            int iRow = 0, iCol = 0;
            nilesXGridAB.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);

            if (iRow > 0)           // Click on Good M-K
            {
                m_iSelectedRow = iRow;

                ShowHideAutomationBypassText(iRow);
            }

            SetAllGridsToRow(m_iSelectedRow);
        }

        private void SetAllGridsToRow(int iRow)
        {
            // Rows of 0 or less are ignored. The label list gets iRow - 1 to match its 0-based
            // indexing.
            if (iRow > 0)
            {
                nilesXGridAB.SelectedIndex = iRow;
                mkLabelsTVRecPowerSetting.SetSelectedRow(iRow - 1);
                nilesXGridRecPowerSetting.SelectedIndex = iRow;
                nilesXGridTVPowerSetting.SelectedIndex = iRow;
            }
        }
        #endregion
        #region Component Designer generated code

        //-----------------------------------------------------------------------------
        // Function:  InitializeComponent
        // 
        // Description:
        //	Required method for Designer support - do not modify 
        //	the contents of this method with the code editor.
        //-----------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.panelTVPowerSetting = new System.Windows.Forms.Panel();
            this.nilesShapeTVPowerSetting = new PriroBex.ZalvazoShape();
            this.nilesXGridTVPowerSetting = new PriroBex.ZalvazoXGrid();
            this.mkLabelsTVRecPowerSetting = new MKLabels();
            this.panelRecPowerSetting = new System.Windows.Forms.Panel();
            this.nilesShapeRecPowerSetting = new PriroBex.ZalvazoShape();
            this.nilesXGridRecPowerSetting = new PriroBex.ZalvazoXGrid();
            this.labelMKTVRecPower = new System.Windows.Forms.Label();
            this.labelAB = new System.Windows.Forms.Label();
            this.panelABCheck = new System.Windows.Forms.Panel();
            this.nilesShapeAB = new PriroBex.ZalvazoShape();
            this.nilesXGridAB = new PriroBex.ZalvazoXGrid();
            this.panelTVPowerSetting.SuspendLayout();
            this.panelRecPowerSetting.SuspendLayout();
            this.panelABCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTVPowerSetting
            // 
            this.panelTVPowerSetting.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTVPowerSetting.Controls.Add(this.nilesShapeTVPowerSetting);
            this.panelTVPowerSetting.Controls.Add(this.nilesXGridTVPowerSetting);
            this.panelTVPowerSetting.Location = new System.Drawing.Point(220, 158);
            this.panelTVPowerSetting.Name = "panelTVPowerSetting";
            this.panelTVPowerSetting.Size = new System.Drawing.Size(272, 307);
            this.panelTVPowerSetting.TabIndex = 21;
            // 
            // nilesShapeTVPowerSetting
            // 
            this.nilesShapeTVPowerSetting.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeTVPowerSetting.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeTVPowerSetting.Cut = 4;
            this.nilesShapeTVPowerSetting.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeTVPowerSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeTVPowerSetting.Location = new System.Drawing.Point(5, 7);
            this.nilesShapeTVPowerSetting.Name = "nilesShapeTVPowerSetting";
            this.nilesShapeTVPowerSetting.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShapeTVPowerSetting.Size = new System.Drawing.Size(263, 23);
            this.nilesShapeTVPowerSetting.TabIndex = 27;
            this.nilesShapeTVPowerSetting.Text = "TV Power Setting";
            this.nilesShapeTVPowerSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridTVPowerSetting
            // 
            this.nilesXGridTVPowerSetting.AllowDrop = true;
            this.nilesXGridTVPowerSetting.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridTVPowerSetting.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTVPowerSetting.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridTVPowerSetting.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridTVPowerSetting.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridTVPowerSetting.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridTVPowerSetting.ColumnWrap = false;
            this.nilesXGridTVPowerSetting.DoubleBufferingEnabled = true;
            this.nilesXGridTVPowerSetting.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridTVPowerSetting.EditColumnWithF2 = -1;
            this.nilesXGridTVPowerSetting.EnableDrag = true;
            this.nilesXGridTVPowerSetting.EnableDrop = false;
            this.nilesXGridTVPowerSetting.EnableMouseWheel = true;
            this.nilesXGridTVPowerSetting.GridDesign = "20!1!3!Turn On!0!Turn On!80!Turn Off!0!Turn Off!80!Leave Alone!0!Leave Alone!100!";
            this.nilesXGridTVPowerSetting.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTVPowerSetting.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridTVPowerSetting.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Bold);
            this.nilesXGridTVPowerSetting.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridTVPowerSetting.HeaderWrap = true;
            this.nilesXGridTVPowerSetting.Location = new System.Drawing.Point(3, 36);
            this.nilesXGridTVPowerSetting.MaxRowDesign = 12;
            this.nilesXGridTVPowerSetting.Name = "nilesXGridTVPowerSetting";
            this.nilesXGridTVPowerSetting.SelectedIndex = -1;
            this.nilesXGridTVPowerSetting.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridTVPowerSetting.ShowSelected = true;
            this.nilesXGridTVPowerSetting.Size = new System.Drawing.Size(265, 268);
            this.nilesXGridTVPowerSetting.TabIndex = 1;
            this.nilesXGridTVPowerSetting.TabStop = false;
            this.nilesXGridTVPowerSetting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.nilesXGridTVPowerSetting_GridMouseUp);
            this.nilesXGridTVPowerSetting.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridTVPowerSetting_GridMouseUp);
            // 
            // mkLabelsTVRecPowerSetting
            // 
            this.mkLabelsTVRecPowerSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.mkLabelsTVRecPowerSetting.FirstAssignedMKRow = 0;
            this.mkLabelsTVRecPowerSetting.Location = new System.Drawing.Point(73, 156);
            this.mkLabelsTVRecPowerSetting.Name = "mkLabelsTVRecPowerSetting";
            this.mkLabelsTVRecPowerSetting.Size = new System.Drawing.Size(144, 313);
            this.mkLabelsTVRecPowerSetting.TabIndex = 23;
            this.mkLabelsTVRecPowerSetting.TabStop = false;
            // 
            // panelRecPowerSetting
            // 
            this.panelRecPowerSetting.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelRecPowerSetting.Controls.Add(this.nilesShapeRecPowerSetting);
            this.panelRecPowerSetting.Controls.Add(this.nilesXGridRecPowerSetting);
            this.panelRecPowerSetting.Location = new System.Drawing.Point(493, 158);
            this.panelRecPowerSetting.Name = "panelRecPowerSetting";
            this.panelRecPowerSetting.Size = new System.Drawing.Size(272, 307);
            this.panelRecPowerSetting.TabIndex = 24;
            // 
            // nilesShapeRecPowerSetting
            // 
            this.nilesShapeRecPowerSetting.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeRecPowerSetting.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeRecPowerSetting.Cut = 4;
            this.nilesShapeRecPowerSetting.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeRecPowerSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeRecPowerSetting.Location = new System.Drawing.Point(5, 7);
            this.nilesShapeRecPowerSetting.Name = "nilesShapeRecPowerSetting";
            this.nilesShapeRecPowerSetting.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShapeRecPowerSetting.Size = new System.Drawing.Size(264, 23);
            this.nilesShapeRecPowerSetting.TabIndex = 27;
            this.nilesShapeRecPowerSetting.Text = "Receiver Power Setting";
            this.nilesShapeRecPowerSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridRecPowerSetting
            // 
            this.nilesXGridRecPowerSetting.AllowDrop = true;
            this.nilesXGridRecPowerSetting.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridRecPowerSetting.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridRecPowerSetting.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridRecPowerSetting.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridRecPowerSetting.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridRecPowerSetting.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridRecPowerSetting.ColumnWrap = false;
            this.nilesXGridRecPowerSetting.DoubleBufferingEnabled = true;
            this.nilesXGridRecPowerSetting.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridRecPowerSetting.EditColumnWithF2 = -1;
            this.nilesXGridRecPowerSetting.EnableDrag = true;
            this.nilesXGridRecPowerSetting.EnableDrop = false;
            this.nilesXGridRecPowerSetting.EnableMouseWheel = true;
            this.nilesXGridRecPowerSetting.GridDesign = "20!1!3!Turn On!0!Turn On!80!Turn Off!0!Turn Off!80!Leave Alone!0!Leave Alone!100!";
            this.nilesXGridRecPowerSetting.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridRecPowerSetting.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridRecPowerSetting.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Bold);
            this.nilesXGridRecPowerSetting.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridRecPowerSetting.HeaderWrap = true;
            this.nilesXGridRecPowerSetting.Location = new System.Drawing.Point(3, 36);
            this.nilesXGridRecPowerSetting.MaxRowDesign = 12;
            this.nilesXGridRecPowerSetting.Name = "nilesXGridRecPowerSetting";
            this.nilesXGridRecPowerSetting.SelectedIndex = -1;
            this.nilesXGridRecPowerSetting.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridRecPowerSetting.ShowSelected = true;
            this.nilesXGridRecPowerSetting.Size = new System.Drawing.Size(266, 268);
            this.nilesXGridRecPowerSetting.TabIndex = 1;
            this.nilesXGridRecPowerSetting.TabStop = false;
            this.nilesXGridRecPowerSetting.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridRecPowerSetting_GridMouseUp);
            // 
            // labelMKTVRecPower
            // 
            this.labelMKTVRecPower.AutoSize = true;
            this.labelMKTVRecPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMKTVRecPower.Location = new System.Drawing.Point(150, 18);
            this.labelMKTVRecPower.Name = "labelMKTVRecPower";
            this.labelMKTVRecPower.Size = new System.Drawing.Size(719, 58);
            this.labelMKTVRecPower.TabIndex = 25;
            this.labelMKTVRecPower.Text = "Select Each Master Key and Choose if the TV and Receiver\'s\r\nPower Settings Should " +
    "Turn On, Turn Off, or Be Left Alone";
            this.labelMKTVRecPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAB
            // 
            this.labelAB.AutoSize = true;
            this.labelAB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAB.Location = new System.Drawing.Point(108, 492);
            this.labelAB.Name = "labelAB";
            this.labelAB.Size = new System.Drawing.Size(802, 36);
            this.labelAB.TabIndex = 39;
            this.labelAB.Text = "Automation Bypass has been set for this Master Key, which bypasses all Master Ke" +
    "y sequences.\r\nTo turn off Automation Bypass for this Master Key, choose Turn On" +
    " or Turn Off either the TV or Receiver.";
            this.labelAB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelABCheck
            // 
            this.panelABCheck.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelABCheck.Controls.Add(this.nilesShapeAB);
            this.panelABCheck.Controls.Add(this.nilesXGridAB);
            this.panelABCheck.Location = new System.Drawing.Point(765, 158);
            this.panelABCheck.Name = "panelABCheck";
            this.panelABCheck.Size = new System.Drawing.Size(180, 307);
            this.panelABCheck.TabIndex = 40;
            // 
            // nilesShapeAB
            // 
            this.nilesShapeAB.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeAB.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeAB.Cut = 4;
            this.nilesShapeAB.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeAB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeAB.Location = new System.Drawing.Point(5, 7);
            this.nilesShapeAB.Name = "nilesShapeAB";
            this.nilesShapeAB.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShapeAB.Size = new System.Drawing.Size(172, 23);
            this.nilesShapeAB.TabIndex = 27;
            this.nilesShapeAB.Text = "Automation Bypass Setting\r\n";
            this.nilesShapeAB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridAB
            // 
            this.nilesXGridAB.AllowDrop = true;
            this.nilesXGridAB.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridAB.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridAB.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridAB.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridAB.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridAB.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridAB.ColumnWrap = false;
            this.nilesXGridAB.DoubleBufferingEnabled = true;
            this.nilesXGridAB.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridAB.EditColumnWithF2 = -1;
            this.nilesXGridAB.EnableDrag = true;
            this.nilesXGridAB.EnableDrop = false;
            this.nilesXGridAB.EnableMouseWheel = true;
            this.nilesXGridAB.GridDesign = "20!1!1!Automation Bypass!5!Automation Bypass!168!";
            this.nilesXGridAB.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridAB.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridAB.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Bold);
            this.nilesXGridAB.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridAB.HeaderWrap = true;
            this.nilesXGridAB.Location = new System.Drawing.Point(3, 36);
            this.nilesXGridAB.MaxRowDesign = 12;
            this.nilesXGridAB.Name = "nilesXGridAB";
            this.nilesXGridAB.SelectedIndex = -1;
            this.nilesXGridAB.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridAB.ShowSelected = true;
            this.nilesXGridAB.Size = new System.Drawing.Size(174, 268);
            this.nilesXGridAB.TabIndex = 1;
            this.nilesXGridAB.TabStop = false;
            this.nilesXGridAB.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridAB_GridMouseUp);
            // 
            // AssignMKTVRecPowerSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelABCheck);
            this.Controls.Add(this.labelAB);
            this.Controls.Add(this.labelMKTVRecPower);
            this.Controls.Add(this.panelRecPowerSetting);
            this.Controls.Add(this.mkLabelsTVRecPowerSetting);
            this.Controls.Add(this.panelTVPowerSetting);
            this.Name = "AssignMKTVRecPowerSetting";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTVPowerSetting.ResumeLayout(false);
            this.panelRecPowerSetting.ResumeLayout(false);
            this.panelABCheck.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated code
    }
}
