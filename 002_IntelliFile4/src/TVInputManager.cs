/*
 * Edits the TV input setup held in MSUDS.TVInputManager: how many inputs there are, their names,
 * which input each master key selects, the TV input command, and the input used after a normal
 * turn on and after a power failure. GetInfoFromMSU loads the stored values into the combo box,
 * the grids, the radio buttons and the text box. After that, each handler writes its change
 * straight into MSUDS and sets MSU.m_bModify, which is why SetInfoInMSU is empty. A name is
 * assigned by dragging its row number from the names grid onto a master key's Input cell. A
 * sequence item dropped on the command box becomes the input command and enables the Next button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PriroBex;
using LorvoTia.Common;
using JalviNo.IC2;

namespace IntelliFile4
{
    public class TVInputManager : UserControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelAssign;
        private PriroBex.ZalvazoShape nilesShape1;
        private System.Windows.Forms.GroupBox groupBoxTotalInputs;
        private System.Windows.Forms.ComboBox comboBoxTotalInputs;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxTVInputCommand;
        private PriroBex.ZalvazoXGrid nilesXGridMK;
        private System.Windows.Forms.GroupBox groupBoxNormalInput;
        private System.Windows.Forms.RadioButton radioButtonOnDefault;
        private System.Windows.Forms.RadioButton radioButtonOnLastSelected;
        private System.Windows.Forms.GroupBox groupBoxPower;
        private System.Windows.Forms.RadioButton radioButtonFailDefault;
        private System.Windows.Forms.RadioButton radioButtonFailLastSelected;
        private System.Windows.Forms.Panel panelSetup;
        private PriroBex.ZalvazoShape nilesShapeInputSetup;
        private PriroBex.ZalvazoShape nilesShapeMasterKey;
        private DeviceFunctions deviceFunctionsTVInputMgr;
        private System.Windows.Forms.Label labelPar4;
        private PriroBex.ZalvazoXGrid nilesXGridNameOfInputs;
        private PriroBex.ZalvazoShape nilesShapeNameOfInputs;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEdit;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItemEdit;
        /// <summary>
        /// Guard flag for comboBoxTotalInputs_SelectedIndexChanged. While it is false, combo
        /// changes are ignored, so loading from MSUDS neither writes back nor marks the data
        /// modified.
        /// </summary>
        private bool m_bTotalInputChanged;

        /// <summary>
        /// Cell captured when the context menu opened over a non-empty name cell, and read later by
        /// the Edit click. Both stay -1 until such a cell has been captured.
        /// </summary>
        private int m_iRightMouseDownRow;
        private int m_iRightMouseDownCol;

        public TVInputManager(foMainForm mainForm): base( mainForm )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Applied after InitializeComponent so these colors replace the orange and navy values
            // set by the designer.
            this.BackColor              = CommonColor.USER_CONTROL_BACK_COLOR;
            panelAssign.BackColor       = CommonColor.PANEL_BACKGROUND;
            panelSetup.BackColor        = CommonColor.PANEL_BACKGROUND;
            labelTitle.ForeColor        = CommonColor.SCREEN_TITLE_DARK_BLUE;   
            
            nilesShape1.BackRegion                  = CommonColor.PANEL_HEADER_TITLE;
            nilesShape1.ForeColor                   = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeInputSetup.BackRegion         = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeInputSetup.ForeColor          = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeMasterKey.BackRegion          = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeMasterKey.ForeColor           = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR ;

            nilesXGridMK.HeaderBackColorRegion      = CommonColor.GRID_HEADER_TITLE;
            nilesShapeNameOfInputs.BackRegion       = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeNameOfInputs.ForeColor        = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // True by default, so user changes to the total-inputs combo are saved. Only
            // GetInfoFromMSU turns it off, and only briefly.
            m_bTotalInputChanged    = true;
            // With -1 here, the Edit item does nothing until the menu has opened on a valid cell.
            m_iRightMouseDownRow    = -1;
            m_iRightMouseDownCol    = -1;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns contextMenuStripEdit, which was created with it as its container, so
            // disposing components also disposes the menu.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelAssign = new System.Windows.Forms.Panel();
            this.nilesShapeNameOfInputs = new PriroBex.ZalvazoShape();
            this.nilesXGridNameOfInputs = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripEdit = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.editToolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeMasterKey = new PriroBex.ZalvazoShape();
            this.nilesXGridMK = new PriroBex.ZalvazoXGrid();
            this.groupBoxTotalInputs = new System.Windows.Forms.GroupBox();
            this.comboBoxTotalInputs = new System.Windows.Forms.ComboBox();
            this.nilesShape1 = new PriroBex.ZalvazoShape();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxTVInputCommand = new System.Windows.Forms.TextBox();
            this.groupBoxNormalInput = new System.Windows.Forms.GroupBox();
            this.radioButtonOnDefault = new System.Windows.Forms.RadioButton();
            this.radioButtonOnLastSelected = new System.Windows.Forms.RadioButton();
            this.groupBoxPower = new System.Windows.Forms.GroupBox();
            this.radioButtonFailDefault = new System.Windows.Forms.RadioButton();
            this.radioButtonFailLastSelected = new System.Windows.Forms.RadioButton();
            this.panelSetup = new System.Windows.Forms.Panel();
            this.labelPar4 = new System.Windows.Forms.Label();
            this.deviceFunctionsTVInputMgr = new DeviceFunctions();
            this.nilesShapeInputSetup = new PriroBex.ZalvazoShape();
            this.panelAssign.SuspendLayout();
            this.contextMenuStripEdit.SuspendLayout();
            this.groupBoxTotalInputs.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxNormalInput.SuspendLayout();
            this.groupBoxPower.SuspendLayout();
            this.panelSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelTitle.Location = new System.Drawing.Point( 154, 18 );
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size( 710, 116 );
            this.labelTitle.TabIndex = 14;
            this.labelTitle.Text = "Choose the Total Number of Inputs for the TV,\r\nChange the Name" +
                " of the Inputs as Needed,\r\nChoose the TV\'s Input Command from the TV Functions Li" +
                "st,\r\nand Choose the Input Setup Method of the TV";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelAssign
            // 
            this.panelAssign.Controls.Add( this.nilesShapeNameOfInputs );
            this.panelAssign.Controls.Add( this.nilesXGridNameOfInputs );
            this.panelAssign.Controls.Add( this.nilesShapeMasterKey );
            this.panelAssign.Controls.Add( this.nilesXGridMK );
            this.panelAssign.Controls.Add( this.groupBoxTotalInputs );
            this.panelAssign.Controls.Add( this.nilesShape1 );
            this.panelAssign.Location = new System.Drawing.Point( 44, 185 );
            this.panelAssign.Name = "panelAssign";
            this.panelAssign.Size = new System.Drawing.Size( 464, 365 );
            this.panelAssign.TabIndex = 17;
            // 
            // nilesShapeNameOfInputs
            // 
            this.nilesShapeNameOfInputs.Anchor = ( (System.Windows.Forms.AnchorStyles)
                ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.nilesShapeNameOfInputs.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeNameOfInputs.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeNameOfInputs.Cut = 4;
            this.nilesShapeNameOfInputs.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeNameOfInputs.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.nilesShapeNameOfInputs.Location = new System.Drawing.Point( 29, 104 );
            this.nilesShapeNameOfInputs.Name = "nilesShapeNameOfInputs";
            this.nilesShapeNameOfInputs.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeNameOfInputs.Size = new System.Drawing.Size( 146, 20 );
            this.nilesShapeNameOfInputs.TabIndex = 28;
            this.nilesShapeNameOfInputs.Text = "Name of Inputs";
            this.nilesShapeNameOfInputs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesXGridNameOfInputs
            // 
            this.nilesXGridNameOfInputs.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridNameOfInputs.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridNameOfInputs.ColumnBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.nilesXGridNameOfInputs.ColumnFont = new System.Drawing.Font( "Microsoft Sans Serif", 10F );
            this.nilesXGridNameOfInputs.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridNameOfInputs.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridNameOfInputs.ColumnWrap = false;
            this.nilesXGridNameOfInputs.ContextMenuStrip = this.contextMenuStripEdit;
            this.nilesXGridNameOfInputs.DoubleBufferingEnabled = true;
            this.nilesXGridNameOfInputs.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridNameOfInputs.EditColumnWithF2 = -1;
            this.nilesXGridNameOfInputs.EnableDrag = true;
            this.nilesXGridNameOfInputs.EnableDrop = false;
            this.nilesXGridNameOfInputs.EnableMouseWheel = false;
            this.nilesXGridNameOfInputs.GridDesign = "20!0!1!Name of Inputs!0!Name of Inputs!140!";
            this.nilesXGridNameOfInputs.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridNameOfInputs.HeaderBackColorRegion = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 7 ) ) ) ), ( (int)( ( (byte)( 41 ) ) ) ), ( (int)( ( (byte)( 122 ) ) ) ) );
            this.nilesXGridNameOfInputs.HeaderFont = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold );
            this.nilesXGridNameOfInputs.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridNameOfInputs.HeaderWrap = true;
            this.nilesXGridNameOfInputs.Location = new System.Drawing.Point( 30, 127 );
            this.nilesXGridNameOfInputs.MaxRowDesign = 11;
            this.nilesXGridNameOfInputs.Name = "nilesXGridNameOfInputs";
            this.nilesXGridNameOfInputs.SelectedIndex = -1;
            this.nilesXGridNameOfInputs.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridNameOfInputs.ShowSelected = true;
            this.nilesXGridNameOfInputs.Size = new System.Drawing.Size( 145, 228 );
            this.nilesXGridNameOfInputs.TabIndex = 27;
            this.nilesXGridNameOfInputs.TabStop = false;
            this.nilesXGridNameOfInputs.GridMouseDown += new PriroBex.SelectedMouseDeleg( this.nilesXGridNameOfInputs_GridMouseDown );
            // 
            // contextMenuStripEdit
            // 
            this.contextMenuStripEdit.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItemEdit} );
            this.contextMenuStripEdit.Name = "contextMenuStripEdit";
            this.contextMenuStripEdit.Size = new System.Drawing.Size( 93, 26 );
            this.contextMenuStripEdit.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStripEdit_Opening );
            // 
            // editToolStripMenuItemEdit
            // 
            this.editToolStripMenuItemEdit.Name = "editToolStripMenuItemEdit";
            this.editToolStripMenuItemEdit.Size = new System.Drawing.Size( 92, 22 );
            this.editToolStripMenuItemEdit.Text = "Edit";
            this.editToolStripMenuItemEdit.Click += new System.EventHandler( this.editToolStripMenuItemEdit_Click );
            // 
            // nilesShapeMasterKey
            // 
            this.nilesShapeMasterKey.Anchor = ( (System.Windows.Forms.AnchorStyles)
                ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.nilesShapeMasterKey.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMasterKey.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMasterKey.Cut = 4;
            this.nilesShapeMasterKey.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMasterKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.nilesShapeMasterKey.Location = new System.Drawing.Point( 211, 63 );
            this.nilesShapeMasterKey.Name = "nilesShapeMasterKey";
            this.nilesShapeMasterKey.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMasterKey.Size = new System.Drawing.Size( 245, 20 );
            this.nilesShapeMasterKey.TabIndex = 26;
            this.nilesShapeMasterKey.Text = "Master Key";
            this.nilesShapeMasterKey.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesXGridMK
            // 
            this.nilesXGridMK.AllowDrop = true;
            this.nilesXGridMK.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridMK.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMK.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridMK.ColumnFont = new System.Drawing.Font( "Microsoft Sans Serif", 10F );
            this.nilesXGridMK.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridMK.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridMK.ColumnWrap = false;
            this.nilesXGridMK.DoubleBufferingEnabled = true;
            this.nilesXGridMK.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridMK.EditColumnWithF2 = -1;
            this.nilesXGridMK.EnableDrag = false;
            this.nilesXGridMK.EnableDrop = true;
            this.nilesXGridMK.EnableMouseWheel = false;
            this.nilesXGridMK.GridDesign = "20!1!2!Label!0!Label!100!Input!0!Input!140!";
            this.nilesXGridMK.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMK.HeaderBackColorRegion = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 7 ) ) ) ), ( (int)( ( (byte)( 41 ) ) ) ), ( (int)( ( (byte)( 122 ) ) ) ) );
            this.nilesXGridMK.HeaderFont = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold );
            this.nilesXGridMK.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridMK.HeaderWrap = true;
            this.nilesXGridMK.Location = new System.Drawing.Point( 209, 88 );
            this.nilesXGridMK.MaxRowDesign = 12;
            this.nilesXGridMK.Name = "nilesXGridMK";
            this.nilesXGridMK.SelectedIndex = -1;
            this.nilesXGridMK.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridMK.ShowSelected = true;
            this.nilesXGridMK.Size = new System.Drawing.Size( 247, 267 );
            this.nilesXGridMK.TabIndex = 25;
            this.nilesXGridMK.TabStop = false;
            this.nilesXGridMK.GridDragOver += new PriroBex.SelectedDragDropDeleg( this.nilesXGridMK_GridDragOver );
            this.nilesXGridMK.GridDragDrop += new PriroBex.SelectedDragDropDeleg( this.nilesXGridMK_GridDragDrop );
            // 
            // groupBoxTotalInputs
            // 
            this.groupBoxTotalInputs.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxTotalInputs.Controls.Add( this.comboBoxTotalInputs );
            this.groupBoxTotalInputs.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxTotalInputs.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBoxTotalInputs.Location = new System.Drawing.Point( 17, 40 );
            this.groupBoxTotalInputs.Name = "groupBoxTotalInputs";
            this.groupBoxTotalInputs.Size = new System.Drawing.Size( 172, 53 );
            this.groupBoxTotalInputs.TabIndex = 8;
            this.groupBoxTotalInputs.TabStop = false;
            this.groupBoxTotalInputs.Text = "Total Number of Inputs";
            // 
            // comboBoxTotalInputs
            // 
            this.comboBoxTotalInputs.FormattingEnabled = true;
            this.comboBoxTotalInputs.Items.AddRange( new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"} );
            this.comboBoxTotalInputs.Location = new System.Drawing.Point( 34, 24 );
            this.comboBoxTotalInputs.Name = "comboBoxTotalInputs";
            this.comboBoxTotalInputs.Size = new System.Drawing.Size( 96, 23 );
            this.comboBoxTotalInputs.TabIndex = 7;
            this.comboBoxTotalInputs.TabStop = false;
            this.comboBoxTotalInputs.SelectedIndexChanged += new System.EventHandler( this.comboBoxTotalInputs_SelectedIndexChanged );
            // 
            // nilesShape1
            // 
            this.nilesShape1.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape1.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape1.Cut = 4;
            this.nilesShape1.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.nilesShape1.Location = new System.Drawing.Point( 3, 2 );
            this.nilesShape1.Name = "nilesShape1";
            this.nilesShape1.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape1.Size = new System.Drawing.Size( 453, 23 );
            this.nilesShape1.TabIndex = 5;
            this.nilesShape1.Text = "Naming and Assigning Inputs to Master Keys";
            this.nilesShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add( this.textBoxTVInputCommand );
            this.groupBox2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBox2.Location = new System.Drawing.Point( 11, 52 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 274, 50 );
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "TV Input Command";
            // 
            // textBoxTVInputCommand
            // 
            this.textBoxTVInputCommand.AllowDrop = true;
            this.textBoxTVInputCommand.Location = new System.Drawing.Point( 91, 20 );
            this.textBoxTVInputCommand.Name = "textBoxTVInputCommand";
            this.textBoxTVInputCommand.ReadOnly = true;
            this.textBoxTVInputCommand.Size = new System.Drawing.Size( 158, 21 );
            this.textBoxTVInputCommand.TabIndex = 0;
            this.textBoxTVInputCommand.TabStop = false;
            this.textBoxTVInputCommand.DragOver += new System.Windows.Forms.DragEventHandler( this.textBoxTVInputCommand_DragOver );
            this.textBoxTVInputCommand.DragDrop += new System.Windows.Forms.DragEventHandler( this.textBoxTVInputCommand_DragDrop );
            // 
            // groupBoxNormalInput
            // 
            this.groupBoxNormalInput.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxNormalInput.Controls.Add( this.radioButtonOnDefault );
            this.groupBoxNormalInput.Controls.Add( this.radioButtonOnLastSelected );
            this.groupBoxNormalInput.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxNormalInput.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBoxNormalInput.Location = new System.Drawing.Point( 11, 143 );
            this.groupBoxNormalInput.Name = "groupBoxNormalInput";
            this.groupBoxNormalInput.Size = new System.Drawing.Size( 274, 61 );
            this.groupBoxNormalInput.TabIndex = 19;
            this.groupBoxNormalInput.TabStop = false;
            this.groupBoxNormalInput.Text = "After Normal Turn On, TV Input:";
            // 
            // radioButtonOnDefault
            // 
            this.radioButtonOnDefault.AutoSize = true;
            this.radioButtonOnDefault.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.radioButtonOnDefault.Location = new System.Drawing.Point( 149, 26 );
            this.radioButtonOnDefault.Name = "radioButtonOnDefault";
            this.radioButtonOnDefault.Size = new System.Drawing.Size( 114, 19 );
            this.radioButtonOnDefault.TabIndex = 12;
            this.radioButtonOnDefault.Text = "Defaults to #1";
            this.radioButtonOnDefault.UseVisualStyleBackColor = true;
            this.radioButtonOnDefault.Click += new System.EventHandler( this.radioButtonOnDefault_Click );
            // 
            // radioButtonOnLastSelected
            // 
            this.radioButtonOnLastSelected.AutoSize = true;
            this.radioButtonOnLastSelected.Checked = true;
            this.radioButtonOnLastSelected.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.radioButtonOnLastSelected.Location = new System.Drawing.Point( 13, 26 );
            this.radioButtonOnLastSelected.Name = "radioButtonOnLastSelected";
            this.radioButtonOnLastSelected.Size = new System.Drawing.Size( 127, 19 );
            this.radioButtonOnLastSelected.TabIndex = 11;
            this.radioButtonOnLastSelected.TabStop = true;
            this.radioButtonOnLastSelected.Text = "Is Last Selected";
            this.radioButtonOnLastSelected.UseVisualStyleBackColor = true;
            this.radioButtonOnLastSelected.Click += new System.EventHandler( this.radioButtonOnLastSelected_Click );
            // 
            // groupBoxPower
            // 
            this.groupBoxPower.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPower.Controls.Add( this.radioButtonFailDefault );
            this.groupBoxPower.Controls.Add( this.radioButtonFailLastSelected );
            this.groupBoxPower.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxPower.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBoxPower.Location = new System.Drawing.Point( 11, 232 );
            this.groupBoxPower.Name = "groupBoxPower";
            this.groupBoxPower.Size = new System.Drawing.Size( 275, 61 );
            this.groupBoxPower.TabIndex = 20;
            this.groupBoxPower.TabStop = false;
            this.groupBoxPower.Text = "After Power Failure, TV Input:";
            // 
            // radioButtonFailDefault
            // 
            this.radioButtonFailDefault.AutoSize = true;
            this.radioButtonFailDefault.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.radioButtonFailDefault.Location = new System.Drawing.Point( 149, 26 );
            this.radioButtonFailDefault.Name = "radioButtonFailDefault";
            this.radioButtonFailDefault.Size = new System.Drawing.Size( 114, 19 );
            this.radioButtonFailDefault.TabIndex = 12;
            this.radioButtonFailDefault.Text = "Defaults to #1";
            this.radioButtonFailDefault.UseVisualStyleBackColor = true;
            this.radioButtonFailDefault.Click += new System.EventHandler( this.radioButtonFailDefault_Click );
            // 
            // radioButtonFailLastSelected
            // 
            this.radioButtonFailLastSelected.AutoSize = true;
            this.radioButtonFailLastSelected.Checked = true;
            this.radioButtonFailLastSelected.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.radioButtonFailLastSelected.Location = new System.Drawing.Point( 15, 26 );
            this.radioButtonFailLastSelected.Name = "radioButtonFailLastSelected";
            this.radioButtonFailLastSelected.Size = new System.Drawing.Size( 127, 19 );
            this.radioButtonFailLastSelected.TabIndex = 11;
            this.radioButtonFailLastSelected.TabStop = true;
            this.radioButtonFailLastSelected.Text = "Is Last Selected";
            this.radioButtonFailLastSelected.UseVisualStyleBackColor = true;
            this.radioButtonFailLastSelected.Click += new System.EventHandler( this.radioButtonFailLastSelected_Click );
            // 
            // panelSetup
            // 
            this.panelSetup.Controls.Add( this.labelPar4 );
            this.panelSetup.Controls.Add( this.deviceFunctionsTVInputMgr );
            this.panelSetup.Controls.Add( this.nilesShapeInputSetup );
            this.panelSetup.Controls.Add( this.groupBoxPower );
            this.panelSetup.Controls.Add( this.groupBox2 );
            this.panelSetup.Controls.Add( this.groupBoxNormalInput );
            this.panelSetup.Location = new System.Drawing.Point( 535, 185 );
            this.panelSetup.Name = "panelSetup";
            this.panelSetup.Size = new System.Drawing.Size( 439, 365 );
            this.panelSetup.TabIndex = 21;
            // 
            // labelPar4
            // 
            this.labelPar4.AutoSize = true;
            this.labelPar4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPar4.Location = new System.Drawing.Point( 7, 321 );
            this.labelPar4.Name = "labelPar4";
            this.labelPar4.Size = new System.Drawing.Size( 286, 16 );
            this.labelPar4.TabIndex = 39;
            this.labelPar4.Text = "If \"Default to #1\", make sure #1 is correct";
            this.labelPar4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // deviceFunctionsTVInputMgr
            // 
            this.deviceFunctionsTVInputMgr.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 249 ) ) ) ), ( (int)( ( (byte)( 250 ) ) ) ) );
            this.deviceFunctionsTVInputMgr.DblClickSeqItem = null;
            this.deviceFunctionsTVInputMgr.DraggedRow = 0;
            this.deviceFunctionsTVInputMgr.Location = new System.Drawing.Point( 299, 41 );
            this.deviceFunctionsTVInputMgr.Name = "deviceFunctionsTVInputMgr";
            this.deviceFunctionsTVInputMgr.Size = new System.Drawing.Size( 131, 303 );
            this.deviceFunctionsTVInputMgr.TabIndex = 23;
            this.deviceFunctionsTVInputMgr.TabStop = false;
            // 
            // nilesShapeInputSetup
            // 
            this.nilesShapeInputSetup.Anchor = ( (System.Windows.Forms.AnchorStyles)
                ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.nilesShapeInputSetup.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeInputSetup.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeInputSetup.Cut = 4;
            this.nilesShapeInputSetup.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeInputSetup.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.nilesShapeInputSetup.Location = new System.Drawing.Point( 4, 2 );
            this.nilesShapeInputSetup.Name = "nilesShapeInputSetup";
            this.nilesShapeInputSetup.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeInputSetup.Size = new System.Drawing.Size( 432, 23 );
            this.nilesShapeInputSetup.TabIndex = 5;
            this.nilesShapeInputSetup.Text = "Input Setup";
            this.nilesShapeInputSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TVInputManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.panelSetup );
            this.Controls.Add( this.panelAssign );
            this.Controls.Add( this.labelTitle );
            this.Name = "TVInputManager";
            this.Size = new System.Drawing.Size( 1018, 888 );
            this.panelAssign.ResumeLayout( false );
            this.contextMenuStripEdit.ResumeLayout( false );
            this.groupBoxTotalInputs.ResumeLayout( false );
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBoxNormalInput.ResumeLayout( false );
            this.groupBoxNormalInput.PerformLayout();
            this.groupBoxPower.ResumeLayout( false );
            this.groupBoxPower.PerformLayout();
            this.panelSetup.ResumeLayout( false );
            this.panelSetup.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Nothing is loaded when MSUDS is null. ClearDataFields is empty in this class, so the
        /// call has no effect here.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if( MSUDS != null )
            {
                nilesXGridMK.MaxRowDesign = MSUDS.MaxMasterKeys;
                // Each row is 20.6 pixels tall, plus one extra row for the header. For example, 12
                // master keys give 20.6 × 13 = 267.8, which truncates to 267, the same height the
                // designer sets.
                int height1 = (int)( 20.6*( MSUDS.MaxMasterKeys + 1 ) );
                nilesXGridMK.Height = height1;

                deviceFunctionsTVInputMgr.SetRefToMainForm( MainForm );
                deviceFunctionsTVInputMgr.SetGridTitle( IF4Constant.TV_FUNCTIONS );

                // The flag is cleared around the assignment so the SelectedIndexChanged handler
                // does not store the value back and set MSU.m_bModify.
                m_bTotalInputChanged = false;
                // The combo index equals the count because item 0 is blank and items 1 to 10 are
                // "1" to "10". For example, TotalInputs 4 selects "4".
                comboBoxTotalInputs.SelectedIndex = MSUDS.TVInputManager.TotalInputs;
                m_bTotalInputChanged = true;

                // populate grid1
                PopulateNameOfInputsGrid();

                // populate grid2
                PopulateTVFunctionsGrid();

                // populate grid3
                PopulateMKInputGrid();

                // Any stored value other than LAST_SELECTED checks the Default button. The same
                // rule applies to the power-failure setting below.
                if( MSUDS.TVInputManager.NormalTurnOn == EnTVInputSetup.LAST_SELECTED )
                    radioButtonOnLastSelected.Checked = true;
                else
                    radioButtonOnDefault.Checked = true;

                if( MSUDS.TVInputManager.PowerFailure == EnTVInputSetup.LAST_SELECTED )
                    radioButtonFailLastSelected.Checked = true;
                else
                    radioButtonFailDefault.Checked = true;
                
                textBoxTVInputCommand.Text = IF4CommonFunctions.ConvertSeqItemToString( MSUDS, MSUDS.TVInputManager.TVInputCommand );
                // The Next button follows the stored flag, which is set once an input command has
                // been dropped.
                m_pMainForm.EnableDissableButtonNext( MSUDS.TVInputManager.EnableToUseTVInputManager );
            }
        }

        /// <summary>
        /// Rows 0 through TotalInputs inclusive are filled, so TVInputNames needs at least
        /// TotalInputs + 1 entries. For example, TotalInputs 3 writes rows 0, 1, 2 and 3.
        /// </summary>
        private void PopulateNameOfInputsGrid()
        {
            nilesXGridNameOfInputs.Clean();
            for( int index = 0; index <= MSUDS.TVInputManager.TotalInputs; index ++ )            
                nilesXGridNameOfInputs.SetItemText( index, 0, MSUDS.TVInputManager.TVInputNames[index] );            
        }

        private void PopulateTVFunctionsGrid()
        {
            // The TV function list is filled only when a component is found for port 7 and TV1 and
            // its brand, type and model are all non-empty. Otherwise the grid is left as it is.
            JalviNo.IC2.Component tvComponent = MSUDS.GetTVRecComponentByPortNumAndTVTecType( 
                7, 
                EnTVRecType.TV1 );

            if( tvComponent != null &&
                tvComponent.Brand != "" &&
                tvComponent.Type != "" &&
                tvComponent.Model != "" )
            {
                tvComponent.LoadKeyCodeLabelList();			
                deviceFunctionsTVInputMgr.PopulateGrid( tvComponent );
            }
        }

        /// <summary>
        /// Rows 1 through MaxMasterKeys are filled from MSUDS, indexed by key number. A key with a
        /// blank label gets a blank Input cell. Any other key shows the name at its TVInputMethod,
        /// which must be a valid index into TVInputNames.
        /// </summary>
        private void PopulateMKInputGrid()
        {
            int ideviceID = -1;
            int index;
            string keyLabel;
            for( index = 1; index <= MSUDS.MaxMasterKeys; index ++ )
            {
                keyLabel = MSUDS[index].Label;
                nilesXGridMK.SetItemText( index, 0, keyLabel );

                ideviceID = MSUDS[index].TVInputMethod;
                if( keyLabel != "" )
                    nilesXGridMK.SetItemText( index, 1, MSUDS.TVInputManager.TVInputNames[ideviceID] );
                else
                    nilesXGridMK.SetItemText( index, 1, "" );
            }
        }

        /// <summary>
        /// Empty because every handler in this control writes its change to MSUDS as soon as it
        /// happens.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if( MSUDS != null )
            {
            }
        }

        public override void ClearDataFields()
        {
        }

        private void radioButtonOnLastSelected_Click(object sender, System.EventArgs e)
        {
            MSUDS.TVInputManager.NormalTurnOn = EnTVInputSetup.LAST_SELECTED;
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Also highlights row 1 in the names grid, so the user sees which name is input #1.
        /// </summary>
        private void radioButtonOnDefault_Click(object sender, System.EventArgs e)
        {
            MSUDS.TVInputManager.NormalTurnOn = EnTVInputSetup.DEFAULT_TO_INPUT_1;
            nilesXGridNameOfInputs.SelectedIndex = 1;
            MSU.m_bModify = true;
        }

        private void radioButtonFailLastSelected_Click(object sender, System.EventArgs e)
        {
            MSUDS.TVInputManager.PowerFailure = EnTVInputSetup.LAST_SELECTED;
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Does the same as the normal turn-on Default handler, but stores the choice in
        /// PowerFailure.
        /// </summary>
        private void radioButtonFailDefault_Click(object sender, System.EventArgs e)
        {
            MSUDS.TVInputManager.PowerFailure = EnTVInputSetup.DEFAULT_TO_INPUT_1;
            nilesXGridNameOfInputs.SelectedIndex = 1;
            MSU.m_bModify = true;
        }

        /// <summary>
        /// The selected index is stored directly as the count. Choosing the blank item stores 0,
        /// which leaves only row 0 in the names grid.
        /// </summary>
        private void comboBoxTotalInputs_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( m_bTotalInputChanged )
            {
                MSUDS.TVInputManager.TotalInputs = comboBoxTotalInputs.SelectedIndex;
                PopulateNameOfInputsGrid();
                MSU.m_bModify = true;
            }
        }

        /// <summary>
        /// Copy is offered for any data dragged over the box. The type is checked only when the
        /// data is read on drop.
        /// </summary>
        private void textBoxTVInputCommand_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void textBoxTVInputCommand_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Expects a SeqItem payload. It is copied into the stored TVInputCommand through that
            // object's Copy method, and the box shows it converted to text.
            SeqItem seqItem = (SeqItem)e.Data.GetData( typeof( SeqItem ) );						
            
            MSUDS.TVInputManager.TVInputCommand.Copy( seqItem );
            // Dropping a command marks the manager as usable and enables Next straight away,
            // without waiting for a reload.
            MSUDS.TVInputManager.EnableToUseTVInputManager = true;
            m_pMainForm.EnableDissableButtonNext( true );

            textBoxTVInputCommand.Text = IF4CommonFunctions.ConvertSeqItemToString( MSUDS, seqItem );            
            MSU.m_bModify = true;
        }

        /// <summary>
        /// The grid's hit test is given the screen mouse position. A drop is allowed only on column
        /// 1 (Input), only for a master key with a non-empty label, and only when the source allows
        /// Copy.
        /// </summary>
        private void nilesXGridMK_GridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(
                System.Windows.Forms.Control.MousePosition.X,
                System.Windows.Forms.Control.MousePosition.Y);

            int row = 0;
            int col = 0;
            nilesXGridMK.GetRowColumnFromPoint( p, ref row, ref col );

            MasterKey mk = MSUDS.MasterKeys[row];
            if( col == 1 && mk.Label != "" &&
                ( e.AllowedEffect & DragDropEffects.Copy ) == DragDropEffects.Copy )
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void nilesXGridMK_GridDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(
                System.Windows.Forms.Control.MousePosition.X,
                System.Windows.Forms.Control.MousePosition.Y );

            int row = 0;
            int col = 0;
            nilesXGridMK.GetRowColumnFromPoint( p, ref row, ref col );

            // The payload is the int row number started by nilesXGridNameOfInputs_GridMouseDown.
            // For example, dragging name row 3 sets the key's TVInputMethod to 3, and the cell
            // then shows TVInputNames[3].
            int iInputID = 0;
            iInputID =  (int)e.Data.GetData( iInputID.GetType() );

            // Drops on row 0, on a negative input id, or outside the Input column change nothing.
            if( row > 0 &&
                iInputID > -1 &&
                col == 1 )
            {
                MasterKey mk = (MasterKey)MSUDS[row];
                mk.TVInputMethod = iInputID;
                nilesXGridMK.SetItemText( row, col, MSUDS.TVInputManager.TVInputNames[iInputID] );
                MSU.m_bModify = true;
            }
        }

        /// <summary>
        /// A drag starts only for the left button on a non-empty cell. The payload is the row
        /// number alone, not the name, so later renames still apply to keys already assigned.
        /// </summary>
        private void nilesXGridNameOfInputs_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point(
                System.Windows.Forms.Control.MousePosition.X,
                System.Windows.Forms.Control.MousePosition.Y );

            int row = 0;
            int col = 0;
            nilesXGridNameOfInputs.GetRowColumnFromPoint( p, ref row, ref col );

            string sValue = nilesXGridNameOfInputs.GetItemText( row, col );

            if( e.Button == MouseButtons.Left &&
                row > -1 &&
                sValue != "" )
            {
                nilesXGridNameOfInputs.DoDragDrop( row, DragDropEffects.Copy );
            }
        }

        /// <summary>
        /// The menu is cancelled for row 0, a negative column, an empty cell, or any exception from
        /// the hit test. Otherwise the cell is remembered for the Edit item.
        /// </summary>
        private void contextMenuStripEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int row = 0;
            int col = 0;
            try
            {
                nilesXGridNameOfInputs.GetRowColumnFromPoint( Control.MousePosition, ref row, ref col );
                
                if( row <= 0 ||
                    col < 0 ||
                    nilesXGridNameOfInputs.GetItemText( row, col ) == "" )
                    e.Cancel = true;
                else
                {
                    m_iRightMouseDownRow = row;
                    m_iRightMouseDownCol = col;
                }
            }
            catch( Exception )
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Passes the current name, 15 and a prompt to foLabelEditor, then reads the trimmed input.
        /// If the dialog throws, newLabel keeps the old value and nothing changes.
        /// </summary>
        private void editToolStripMenuItemEdit_Click(object sender, System.EventArgs e)
        {
            if( m_iRightMouseDownRow > 0 &&
                m_iRightMouseDownCol > -1 )
            {
                string prompt = "Please make sure that the name can be shown on the grid";
                string oldLabel = nilesXGridNameOfInputs.GetItemText( m_iRightMouseDownRow, m_iRightMouseDownCol );
                string newLabel = oldLabel;
                try
                {
                    foLabelEditor LabelEditor = new foLabelEditor( "Edit Input", oldLabel, 15, prompt );                    
                    LabelEditor.ShowDialog();
                    newLabel = LabelEditor.UserInput.Trim();
                    LabelEditor.Dispose();
                    GC.Collect();
                }
                catch( Exception )
                {
                }

                if( oldLabel != newLabel )
                {
                    // The name is stored at the index equal to its grid row. Both grids are
                    // refreshed afterwards, because master-key cells show names looked up by that
                    // index.
                    MSUDS.TVInputManager.TVInputNames[m_iRightMouseDownRow] = newLabel;
                    PopulateNameOfInputsGrid();
                    PopulateMKInputGrid();
                    MSU.m_bModify = true;
                }
            }
        }
    }
}
