/*
 * Lets the user fill the CiNet shared-source ports of the MSU data (MSUDS) by picking a brand, a
 * card type and a slot from combo boxes, which are loaded from text files under
 * CommonMsg.ResourcePath. The constructor builds the controls and then InitBTMComboBoxes chooses
 * the card and slot files for the run mode. GetInfoFromMSU highlights the next incomplete port in
 * the grid. The Assign button writes the chosen values onto the port whose number equals the slot,
 * then moves the highlight to the next incomplete port. The grid's context menu clears one port or
 * all of them. m_Type_Name is shared state: the brand handler changes it, and both the type list
 * and GetICSProductID read from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO; 
using System.Windows.Forms; 
using LorvoTia.Common; 

namespace IntelliFile4 
{
	/// <summary>
	/// Screen for assigning the shared sources. It is built with the main form, which supplies the
	/// run mode and the m_pMSU reference passed to PopulateGrid.
	/// </summary>
	public class AssignSharedSources : UserControlBase
    {
        #region VARIABLES
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSharedSource;
        private System.Windows.Forms.Panel panelSharedSource;
        private PriroBex.ZalvazoShape zalvazoShapeCiNet;
        private PriroBex.ZalvazoXGrid zalvazoXGridSharedSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripShared;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllToolStripMenuItem;
        private Panel panelDevLib;
        private Button buttonAssign;
        private PriroBex.ZalvazoShape zalvazoShapeBMT;
        private ComboBox comboBoxModel;
        private Label labelModel;
        private ComboBox comboBoxType;
        private Label labelType;
        private ComboBox comboBoxBrand;
        private Label labelBrand;
        /// <summary>
        /// CiNet port number of the port being assigned. It is 0 until GetInfoFromMSU or a grid
        /// click sets it, and 0 never selects a grid row.
        /// </summary>
        private int m_iSelectedComponentIndex;
        private JalviNo.IC2.Component m_SelectedComponent;
        /// <summary>
        /// Path of the card list file. Each line holds a numeric product ID, a space and a card
        /// name. Both LoadComboBoxType and GetICSProductID read it, so switching brands changes the
        /// source of the IDs too.
        /// </summary>
        private string m_Type_Name = "";
        /// <summary>
        /// Path of the slot list file. The order of its lines sets the slot numbers in
        /// buttonAssign_Click.
        /// </summary>
        private string m_Model_Name = "";
        #endregion

        #region PROPERTIES
        public JalviNo.IC2.Component SelectedComponent
        {
            get { return m_SelectedComponent; }
            set { m_SelectedComponent = value; }
        }

        public int SelectedComponentIndex
        {
            get { return m_iSelectedComponentIndex; }
            set { m_iSelectedComponentIndex = value; }
        } 
        #endregion

        #region CONSTRUCTOR
        //-------------------------------------------------
		public AssignSharedSources(IntelliFile4.foMainForm mainForm) : base (mainForm)
		{
			// Must run first, because every statement below dereferences controls that it creates.
			InitializeComponent();
            
            SelectedComponentIndex = 0;

            // The theme colors from CommonColor overwrite the colors the designer assigned in
            // InitializeComponent.
            this.panelDevLib.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            this.panelSharedSource.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;

            this.labelSharedSource.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;

            this.zalvazoShapeCiNet.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            this.zalvazoShapeCiNet.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            this.zalvazoXGridSharedSource.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;

            this.zalvazoShapeBMT.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            this.zalvazoShapeBMT.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // Runs after InitializeComponent has wired comboBoxBrand_SelectedIndexChanged, so the
            // selection made inside it triggers that handler.
            this.InitBTMComboBoxes();
		}
        #endregion

        #region OBJECT DISPOSE
        //-------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
                // components owns the context menu, so it is released only on an explicit Dispose
                // and not during finalization.
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);
		}

        //-------------------------------------------------
        ~AssignSharedSources()
        {
        }
		#endregion

        #region COMPONENT DESIGNER
        //-------------------------------------------------
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelSharedSource = new System.Windows.Forms.Label();
            this.panelSharedSource = new System.Windows.Forms.Panel();
            this.zalvazoShapeCiNet = new PriroBex.ZalvazoShape();
            this.zalvazoXGridSharedSource = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripShared = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDevLib = new System.Windows.Forms.Panel();
            this.buttonAssign = new System.Windows.Forms.Button();
            this.zalvazoShapeBMT = new PriroBex.ZalvazoShape();
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.labelModel = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxBrand = new System.Windows.Forms.ComboBox();
            this.labelBrand = new System.Windows.Forms.Label();
            this.panelSharedSource.SuspendLayout();
            this.contextMenuStripShared.SuspendLayout();
            this.panelDevLib.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSharedSource
            // 
            this.labelSharedSource.AutoSize = true;
            this.labelSharedSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSharedSource.Location = new System.Drawing.Point(163, 18);
            this.labelSharedSource.Name = "labelSharedSource";
            this.labelSharedSource.Size = new System.Drawing.Size(692, 29);
            this.labelSharedSource.TabIndex = 10;
            this.labelSharedSource.Text = "Assign All Shared Sources from the Shared Source Library";
            // 
            // panelSharedSource
            // 
            this.panelSharedSource.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelSharedSource.Controls.Add(this.zalvazoShapeCiNet);
            this.panelSharedSource.Controls.Add(this.zalvazoXGridSharedSource);
            this.panelSharedSource.Location = new System.Drawing.Point(144, 129);
            this.panelSharedSource.Name = "panelSharedSource";
            this.panelSharedSource.Size = new System.Drawing.Size(364, 185);
            this.panelSharedSource.TabIndex = 13;
            // 
            // zalvazoShapeCiNet
            // 
            this.zalvazoShapeCiNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.zalvazoShapeCiNet.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeCiNet.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeCiNet.Cut = 4;
            this.zalvazoShapeCiNet.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeCiNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeCiNet.Location = new System.Drawing.Point(4, 6);
            this.zalvazoShapeCiNet.Name = "zalvazoShapeCiNet";
            this.zalvazoShapeCiNet.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeCiNet.Size = new System.Drawing.Size(354, 23);
            this.zalvazoShapeCiNet.TabIndex = 6;
            this.zalvazoShapeCiNet.Text = "Shared MultiZone Connected Device";
            this.zalvazoShapeCiNet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridSharedSource
            // 
            this.zalvazoXGridSharedSource.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridSharedSource.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridSharedSource.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridSharedSource.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridSharedSource.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridSharedSource.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridSharedSource.ColumnWrap = false;
            this.zalvazoXGridSharedSource.ContextMenuStrip = this.contextMenuStripShared;
            this.zalvazoXGridSharedSource.DoubleBufferingEnabled = true;
            this.zalvazoXGridSharedSource.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridSharedSource.EditColumnWithF2 = -1;
            this.zalvazoXGridSharedSource.EnableDrag = true;
            this.zalvazoXGridSharedSource.EnableDrop = false;
            this.zalvazoXGridSharedSource.EnableMouseWheel = true;
            this.zalvazoXGridSharedSource.GridDesign = "20!1!4! !0! !50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.zalvazoXGridSharedSource.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridSharedSource.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridSharedSource.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridSharedSource.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridSharedSource.HeaderWrap = true;
            this.zalvazoXGridSharedSource.Location = new System.Drawing.Point(3, 33);
            this.zalvazoXGridSharedSource.MaxRowDesign = 6;
            this.zalvazoXGridSharedSource.Name = "zalvazoXGridSharedSource";
            this.zalvazoXGridSharedSource.SelectedIndex = -1;
            this.zalvazoXGridSharedSource.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridSharedSource.ShowSelected = true;
            this.zalvazoXGridSharedSource.Size = new System.Drawing.Size(356, 148);
            this.zalvazoXGridSharedSource.TabIndex = 2;
            this.zalvazoXGridSharedSource.TabStop = false;
            this.zalvazoXGridSharedSource.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridSharedSource_GridMouseDown);
            // 
            // contextMenuStripShared
            // 
            this.contextMenuStripShared.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.removeAllToolStripMenuItem});
            this.contextMenuStripShared.Name = "contextMenuStripShared";
            this.contextMenuStripShared.Size = new System.Drawing.Size(120, 48);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.removeToolStripMenuItem.Text = "Delete";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.removeAllToolStripMenuItem.Text = "Delete All";
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // panelDevLib
            // 
            this.panelDevLib.Controls.Add(this.buttonAssign);
            this.panelDevLib.Controls.Add(this.zalvazoShapeBMT);
            this.panelDevLib.Controls.Add(this.comboBoxModel);
            this.panelDevLib.Controls.Add(this.labelModel);
            this.panelDevLib.Controls.Add(this.comboBoxType);
            this.panelDevLib.Controls.Add(this.labelType);
            this.panelDevLib.Controls.Add(this.comboBoxBrand);
            this.panelDevLib.Controls.Add(this.labelBrand);
            this.panelDevLib.Location = new System.Drawing.Point(561, 126);
            this.panelDevLib.Name = "panelDevLib";
            this.panelDevLib.Size = new System.Drawing.Size(344, 188);
            this.panelDevLib.TabIndex = 15;
            // 
            // buttonAssign
            // 
            this.buttonAssign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAssign.Location = new System.Drawing.Point(115, 145);
            this.buttonAssign.Name = "buttonAssign";
            this.buttonAssign.Size = new System.Drawing.Size(88, 27);
            this.buttonAssign.TabIndex = 6;
            this.buttonAssign.Text = "Assign";
            this.buttonAssign.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAssign.UseVisualStyleBackColor = false;
            this.buttonAssign.Click += new System.EventHandler(this.buttonAssign_Click);
            // 
            // zalvazoShapeBMT
            // 
            this.zalvazoShapeBMT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.zalvazoShapeBMT.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeBMT.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeBMT.Cut = 4;
            this.zalvazoShapeBMT.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeBMT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeBMT.Location = new System.Drawing.Point(4, 4);
            this.zalvazoShapeBMT.Name = "zalvazoShapeBMT";
            this.zalvazoShapeBMT.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeBMT.Size = new System.Drawing.Size(334, 23);
            this.zalvazoShapeBMT.TabIndex = 6;
            this.zalvazoShapeBMT.Text = "MultiZone Shared Sources";
            this.zalvazoShapeBMT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxModel
            // 
            this.comboBoxModel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxModel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Location = new System.Drawing.Point(154, 109);
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(162, 21);
            this.comboBoxModel.TabIndex = 5;
            // 
            // labelModel
            // 
            this.labelModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModel.Location = new System.Drawing.Point(20, 109);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(116, 21);
            this.labelModel.TabIndex = 4;
            this.labelModel.Text = "Source Number";
            this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxType
            // 
            this.comboBoxType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(154, 77);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(162, 21);
            this.comboBoxType.TabIndex = 3;
            // 
            // labelType
            // 
            this.labelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelType.Location = new System.Drawing.Point(41, 77);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(93, 21);
            this.labelType.TabIndex = 2;
            this.labelType.Text = "Source Type";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxBrand
            // 
            this.comboBoxBrand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxBrand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxBrand.FormattingEnabled = true;
            this.comboBoxBrand.Location = new System.Drawing.Point(154, 45);
            this.comboBoxBrand.Name = "comboBoxBrand";
            this.comboBoxBrand.Size = new System.Drawing.Size(162, 21);
            this.comboBoxBrand.TabIndex = 1;
            this.comboBoxBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxBrand_SelectedIndexChanged);
            // 
            // labelBrand
            // 
            this.labelBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrand.Location = new System.Drawing.Point(15, 45);
            this.labelBrand.Name = "labelBrand";
            this.labelBrand.Size = new System.Drawing.Size(119, 21);
            this.labelBrand.TabIndex = 0;
            this.labelBrand.Text = "MultiZone Brand";
            this.labelBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AssignSharedSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.Controls.Add(this.panelSharedSource);
            this.Controls.Add(this.labelSharedSource);
            this.Controls.Add(this.panelDevLib);
            this.Name = "AssignSharedSources";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelSharedSource.ResumeLayout(false);
            this.contextMenuStripShared.ResumeLayout(false);
            this.panelDevLib.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        #region USERCONTROLBASE METHOD
        //-------------------------------------------------
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            // GetNextUnassignedSource dereferences MSUDS, so everything here is skipped while no
            // MSU data is loaded.
            if (MSUDS != null)
            {
                // Starting at port 1 returns the first port that lacks a brand, type or model. For
                // example, if ports 1 and 2 are complete and port 3 is empty, the result is 3.
                SelectedComponentIndex = GetNextUnassignedSource(1);
                SetNextAssigningComponent(SelectedComponentIndex);


                // Display Shared Source information
                IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref zalvazoXGridSharedSource,
                                                JalviNo.IC2.EnPortType.CiNet,
                                                SelectedComponentIndex, true);
            }
        }

        public override void SetInfoInMSU()
        {
            if (MSUDS == null)
                return;
        }

        //-------------------------------------------------
        public override void ClearDataFields()
        {
        } 
        #endregion

        #region PRIVATE METHODS
        //-------------------------------------------------
        private void SetNextAssigningComponent(int Index)
        {
            // Only positive indices move the grid selection, so 0 and -1 leave the current row as
            // it is.
            if (Index > 0)  zalvazoXGridSharedSource.SelectedIndex = Index; 
        }

        //-------------------------------------------------
        private int GetNextUnassignedSource(int iComponentIndex)
        {
            // Searches in three passes. The first pass checks from iComponentIndex up to port 6,
            // and the second wraps round to check ports 1 through iComponentIndex-1, each looking
            // for a port with an empty Brand, Type or Model. If none is found, the third pass
            // returns the first fully filled port. Example: for a start of 5 with ports 5 and 6
            // complete and port 2 empty, the first pass finds nothing and the second returns 2. If
            // all six ports are complete, the result is 1.
            int RetIndex = -1;
            JalviNo.IC2.Component currComponent = null;

            for(int i = iComponentIndex; i <= 6; i++)
            {
                currComponent = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, i);

                if(currComponent.Brand == "" || currComponent.Type == "" || currComponent.Model == "")
                {
                    RetIndex = i;
                    break;
                }
            }
            // Not found ever, start search at the beginning
            if (RetIndex == -1)
            {
                for(int i = 1; i < iComponentIndex; i++)
                {
                    currComponent = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, i);

                    if(currComponent.Brand == "" || currComponent.Type == "" || currComponent.Model == "")
                    {
                        RetIndex = i;
                        break;
                    }
                }
            }
            // None avaialble, for now just return the first
            if (RetIndex == -1)
            {
                for(int i = 1; i <= 6; i++)
                {
                    currComponent = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, i);

                    if(currComponent.Brand != "" && currComponent.Type != "" && currComponent.Model != "")
                    {
                        RetIndex = i;
                        break;
                    }
                }
            }
            // Returns -1 only when no pass matched.
            return RetIndex;                        
                
        } 
        #endregion

        #region CONTROL EVENTS METHOD
        //-------------------------------------------------
        private void zalvazoXGridSharedSource_GridMouseDown(object sender, MouseEventArgs e)
        {
            // The grid row index is used directly as the CiNet port number, here and in the delete
            // handler.
            SelectedComponentIndex = zalvazoXGridSharedSource.SelectedIndex;
            SetNextAssigningComponent(SelectedComponentIndex);
        }
        
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int SelectedIndex = zalvazoXGridSharedSource.SelectedIndex;

            // Looks up the component at the highlighted row's port number. The null check below
            // skips the deletion when no component is returned.
            JalviNo.IC2.Component currComponent = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, SelectedIndex);

            if (currComponent != null)
            {
                // Assignments tied to this port are cleared through ClearMKAssignedWithComp, using
                // the component's port number and type, before the component itself is cleared.
                IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, currComponent.PortNumber, currComponent.PortType);

                currComponent.Clear();

                // Refreshes the grid with 0 as the index, whereas the assign path passes the next
                // unassigned port.
                IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref zalvazoXGridSharedSource,
                                                JalviNo.IC2.EnPortType.CiNet, 0, true);
                // Static flag on MSU, so it marks the loaded data as changed for the whole
                // program, not just this screen.
                JalviNo.IC2.MSU.m_bModify = true;
            }
        }

        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JalviNo.IC2.Component currComponent = null;

            // Covers ports 1 to MaxCiNetComponent but clears only the components whose TVRecType
            // is NONE. All others keep their assignment.
            for (int i = 1; i <= MSUDS.MaxCiNetComponent; i++)
            {
                currComponent = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, i);

                if(currComponent.TVRecType == JalviNo.IC2.EnTVRecType.NONE)
                {
                    IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, currComponent.PortNumber, currComponent.PortType);

                    currComponent.Clear();

                    // Set only when at least one component was cleared. The grid is refreshed
                    // once, after the loop.
                    JalviNo.IC2.MSU.m_bModify = true;
                }
            }
            IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref zalvazoXGridSharedSource, 
                                                JalviNo.IC2.EnPortType.CiNet, 0, true);
        }
        
        private void buttonAssign_Click(object sender, EventArgs e)
        {
            // All three lists need a selection. Typed text that matches no list item leaves
            // SelectedIndex at -1, so nothing is assigned.
            if (comboBoxBrand.SelectedIndex >= 0 &&	comboBoxType.SelectedIndex  >= 0 && comboBoxModel.SelectedIndex >= 0)
            {
                // The slot is the position in the slot file plus one. For example, the third
                // non-comment line gives slot 3, which is also the CiNet port that gets written.
                int iSlotNum = comboBoxModel.SelectedIndex + 1;
                // Maps the type name back to its product ID through the current m_Type_Name file.
                // The result is -1 if the name is missing or the file fails to read.
                int PID = GetICSProductID(comboBoxType.SelectedItem.ToString());

                if (iSlotNum != -1)
                {
                    SelectedComponentIndex = iSlotNum;

                    JalviNo.IC2.Component tempComponent = null;
                    tempComponent = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, SelectedComponentIndex); 
 
                    // Only a port whose CardID is -1 accepts the new values. An occupied port gets
                    // a message instead.
                    if (tempComponent.CardID == -1)
                    {
                        tempComponent.Brand = comboBoxBrand.SelectedItem.ToString();
                        tempComponent.Type = comboBoxType.SelectedItem.ToString();
                        tempComponent.Model = comboBoxModel.SelectedItem.ToString();
                        tempComponent.PortType = JalviNo.IC2.EnPortType.CiNet;
                        tempComponent.CardID = PID;
                        tempComponent.Slot = iSlotNum;              // Assigned Slot Number
                        tempComponent.Model = comboBoxModel.SelectedItem.ToString();

                        JalviNo.IC2.MSU.m_bModify = true;
                    }
                    else
                    {
                        // After the message, the code still advances the highlight and refreshes
                        // the grid below.
                        MessageBox.Show("Slot " + iSlotNum.ToString() + " is already used");
                    }
                    // Get the Next unassigned source
                    SelectedComponentIndex = GetNextUnassignedSource(SelectedComponentIndex);
                    // The search restarts at the port just written. If that port is now complete,
                    // the search moves on to the next incomplete port, wrapping round as needed.
                    SetNextAssigningComponent(SelectedComponentIndex);

                    IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref zalvazoXGridSharedSource, 
                                                        JalviNo.IC2.EnPortType.CiNet, SelectedComponentIndex, true);
                }                
            }			
        }

        public void InitBTMComboBoxes()
        {
            // Run mode 1 offers both brands and starts with the ICS files. Mode 0 offers only the
            // Zalvazo brand. Any other mode leaves the file names empty, so the loaders below
            // fail and show the error message.
            if (MainForm.IF4tRunMode() == 1)
            {
                comboBoxBrand.Items.Add(IF4Constant.ICS);
                comboBoxBrand.Items.Add(IF4Constant.ZALVAZO);

                m_Type_Name = LorvoTia.Common.CommonMsg.ResourcePath + "ICS Cards.txt";
                m_Model_Name = LorvoTia.Common.CommonMsg.ResourcePath + "ICS Cards Slots.txt";
            }
            else if (MainForm.IF4tRunMode() == 0)
            {
                comboBoxBrand.Items.Add(IF4Constant.ZALVAZO);
                m_Type_Name = LorvoTia.Common.CommonMsg.ResourcePath + "Zalvazo Cards.txt";
                m_Model_Name = LorvoTia.Common.CommonMsg.ResourcePath + "Zalvazo Cards Slots.txt";
            }

            
            LoadComboBoxType(m_Type_Name);
            LoadComboBoxModel(m_Model_Name);
            // Changing the index from -1 to 0 fires comboBoxBrand_SelectedIndexChanged. That
            // handler reloads both files for the first brand and clears the type and slot
            // selections.
            comboBoxBrand.SelectedIndex = 0;
        }

        public int GetICSProductID(string prodName)
        {
            int retCode = -1;
            try
            {
                string l;

                // Reads whichever card file the current brand points to. Any read or parse error
                // is shown in a message box, and the method then returns -1.
                using (StreamReader sr = new StreamReader(m_Type_Name))
                {
                    while ((l = sr.ReadLine()) != null)
                    {
                        // Skips blank lines and comment lines that start with '#'.
                        if ((l == null) || (l.Length == 0) || ("#" == l.Substring(0,1))) continue;

                        // The trimmed text after the first space must equal the name. The first
                        // matching line wins. Example: "12 Tuner Card" for "Tuner Card"
                        // gives 12.
                        int sp = l.IndexOf(" ");
                        if (sp > 0 && l.Substring(sp).Trim() == prodName)
                        {
                            int d = l.IndexOf(" ");
                            string ids = l.Substring(0, d);
                            // Parses the text before the first space. Non-numeric text throws, and
                            // the catch below reports it.
                            retCode = int.Parse(ids);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return retCode;
        }

        /// <summary>
        /// Adds the trimmed text after the first space of each line. For example, "12 Tuner Card"
        /// adds "Tuner Card", the same name GetICSProductID maps back to 12. A line with no space
        /// makes Substring throw at index -1. The error is shown, and loading stops with the
        /// earlier items kept.
        /// </summary>
        public void LoadComboBoxType(string fName)
        {
            try
            {
                // Clears the list first, so a brand switch replaces the list instead of adding to
                // it.
                comboBoxType.Items.Clear();

                string l;

                using (StreamReader sr = new StreamReader(fName))
                {
                    while ((l = sr.ReadLine()) != null)
                    {
                        if ((l == null) || (l.Length == 0) || ("#" == l.Substring(0,1))) continue;

                        int i = l.IndexOf(" ");
                        string mdl = l.Substring(i, (l.Length - i));
                        string mStr = mdl.Trim();
                        comboBoxType.Items.Add(mStr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void LoadComboBoxModel(string fName)
        {
            try
            {
                comboBoxModel.Items.Clear();

                string l;

                using (StreamReader sr = new StreamReader(fName))
                {
                    while ((l = sr.ReadLine()) != null)
                    {
                        // A line of spaces alone passes this test and is added as an empty item
                        // after Trim.
                        if ((string.IsNullOrEmpty(l)) || ("#" == l.Substring(0,1))) continue;

                        // Each whole line becomes an item, and its position, not its text, later
                        // decides the slot number.
                        comboBoxModel.Items.Add(l.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void comboBoxBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the two known brand positions are handled. Any other selection leaves the lists
            // untouched.
            if (comboBoxBrand.SelectedIndex == 0 || comboBoxBrand.SelectedIndex == 1)
            {
                string Brand = comboBoxBrand.Items[comboBoxBrand.SelectedIndex].ToString();
                string MemberFile = "";
                string CEMFile = "";

                if ((Brand == IF4Constant.ICS))
                {
                    MemberFile = LorvoTia.Common.CommonMsg.ResourcePath + "ICS Cards.txt";
                    CEMFile = LorvoTia.Common.CommonMsg.ResourcePath + "ICS Cards Slots.txt";
                }
                else if (Brand == IF4Constant.ZALVAZO)
                {
                    MemberFile = LorvoTia.Common.CommonMsg.ResourcePath + "Zalvazo Cards.txt";
                    CEMFile = LorvoTia.Common.CommonMsg.ResourcePath + "Zalvazo Cards Slots.txt";
                }

                // A brand that matches neither constant leaves MemberFile empty, so the current
                // files and lists stay as they are.
                if (MemberFile != "")
                {
                    m_Type_Name = MemberFile;
                    m_Model_Name = CEMFile;

                    LoadComboBoxType(m_Type_Name);
                    LoadComboBoxModel(m_Model_Name);

                    // Clearing both selections forces the user to pick a type and a slot again
                    // from the new lists before Assign will act.
                    comboBoxType.SelectedIndex = -1;
                    comboBoxModel.SelectedIndex = -1;

                    comboBoxType.Text = "";
                    comboBoxModel.Text = "";
                }
            }
        }

        /// <summary>
        /// Parses the trimmed text after the first space as an integer. For example, "Slot 3" gives
        /// 3. A missing space or a non-numeric value returns -1 without a message.
        /// </summary>
        public int GetICSSlotNumFromString(string line)
        {
            int retCode = -1;
            try
            {
                int n = line.IndexOf(" ");
                string modelName = line.Substring(n, (line.Length - n));
                string mStr = modelName.Trim();
                retCode =  int.Parse(mStr);
            }
            catch (Exception)
            {

            }
            return retCode;
        }

        /// <summary>
        /// Returns the first CiNet port, from 1 to MaxCiNetComponent, whose Slot equals SlotNum, or
        /// -1 if there is none. An exception on one port skips that port and continues the search.
        /// </summary>
        public int GetFirstUsedModelIndex(int SlotNum)
        {
            int iIndex = -1;

            for (int i = 1; i <= MSUDS.MaxCiNetComponent; ++i)
            {
                try
                {
                    JalviNo.IC2.Component cc = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, i);
                    if (cc.PortType == JalviNo.IC2.EnPortType.CiNet && cc.Slot == SlotNum)
                    {
                        iIndex = i;
                        break;
                    }
                }
                catch (Exception)
                {
                    
                }
            }
            return iIndex;
        }

        /// <summary>
        /// Same search as the slot overload, but it matches the component's Model text exactly.
        /// </summary>
        public int GetFirstUsedModelIndex(string Model)
        {
            int iIndex = -1;

            for (int i = 1; i <= MSUDS.MaxCiNetComponent; ++i)
            {
                try
                {
                    JalviNo.IC2.Component cc = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, i);
                    if (cc.PortType == JalviNo.IC2.EnPortType.CiNet && cc.Model == Model)
                    {
                        iIndex = i;
                        break;
                    }
                }
                catch (Exception)
                {
                    
                }
            }
            return iIndex;
        }
		#endregion
    }
}
