/*
 * Lets the user pick an IR-connected component from a grid and set how its power is switched
 * (latching, toggle or separate on/off), along with the command sequences used to power it on and
 * off. GetInfoFromMSU loads the screen and attaches two callbacks, and SetInfoInMSU detaches them,
 * so the two calls are meant to alternate. Two fields are shared by every handler. m_SelectedPort
 * is the chosen grid row, used as the port number. m_SelectedPower names the target box: 1 for on,
 * 0 for off, -1 for none. Sequence items arrive by drag-drop, by double-click in the key-code
 * panel or through the sequence editor, and each change rewrites the matching comma-joined text
 * box and sets MSU.m_bModify.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriroBex;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    /// <summary>
    /// Screen control built on UserControlBase, which supplies MSUDS, m_pMainForm and the
    /// GetInfoFromMSU/SetInfoInMSU overrides used below.
    /// </summary>
    public class IRDevicePowerSetup : UserControlBase
    {

        /// <summary>
        /// Label captions swapped in by EnableDissablePowerSeqDisplays; the power-on label shows
        /// POWER_ON_TOGGLE_TEXT in toggle mode and POWER_ON_TEXT in separate on/off mode.
        /// </summary>
        const string POWER_ON_TEXT = "Power On Command\nor Sequence";
        const string POWER_OFF_TEXT = "Power Off Command\nor Sequence";
        const string POWER_ON_TOGGLE_TEXT = "Toggle Power command\nor Sequence";

        private System.ComponentModel.IContainer components;
        private KeyCodeAndDelay keyCodeAndDelay1;
        private Panel panelIRDevicePower;
        private ZalvazoShape nilesShapeIRDevicePower;
        private ZalvazoXGrid nilesXGridIRDevicePower;
        private Panel panelPowerManagementIR;
        private TextBox textBoxPowerOffSeqIR;
        private TextBox textBoxPowerOnSeqIR;
        private Label labelPowerOffIR;
        private Label labelPowerOnIR;
        private RadioButton radioButtonTogglePowerIR;
        private RadioButton radioButtonOnOffPowerIR;
        private RadioButton radioButtonLatchPowerIR;
        private ZalvazoShape nilesShapePowerTV;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem_EditSeq;
        private ToolStripMenuItem toolStripMenuItem_DeleteSeq;
        private Label labelIRPowerTitle;
        private ToolStripMenuItem toolStripMenuItem_CopySeq;
        private ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private Label labelRightClick;

        #region IRDevicePowerSetup Variables

        /// <summary>
        /// Port number of the component being edited; the grid row index is used directly as this
        /// port number. -1 until a row or the first used component is chosen.
        /// </summary>
        int m_SelectedPort;
        /// <summary>
        /// Which sequence box the next edit targets: 1 means power-on, 0 means power-off, -1 means
        /// neither. Every sequence action checks it, and with -1 they do nothing.
        /// </summary>
        int m_SelectedPower;
        /// <summary>
        /// Fixed to EnPortType.IR in the constructor; every component lookup on this screen pairs
        /// it with m_SelectedPort.
        /// </summary>
        EnPortType m_PortTypeIR;

        #endregion

        #region Class Specific Delegate And Events

        /// <summary>
        /// Kept in a field so SetInfoInMSU can remove exactly the delegate that GetInfoFromMSU
        /// added to keyCodeAndDelay1.m_HandleDblClick.
        /// </summary>
        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

        /// <summary>
        /// Held for the same reason, so the delegate added to the sequence editor's
        /// m_UpdateSequenceText can be removed later.
        /// </summary>
        private event UpdateSequenceText m_UpdateSeqText;

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns contextMenuStrip1, and then lets the base
        /// class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.keyCodeAndDelay1 = new IntelliFile4.KeyCodeAndDelay();
            this.panelIRDevicePower = new System.Windows.Forms.Panel();
            this.nilesShapeIRDevicePower = new PriroBex.ZalvazoShape();
            this.nilesXGridIRDevicePower = new PriroBex.ZalvazoXGrid();
            this.panelPowerManagementIR = new System.Windows.Forms.Panel();
            this.textBoxPowerOffSeqIR = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxPowerOnSeqIR = new System.Windows.Forms.TextBox();
            this.labelPowerOffIR = new System.Windows.Forms.Label();
            this.labelPowerOnIR = new System.Windows.Forms.Label();
            this.radioButtonTogglePowerIR = new System.Windows.Forms.RadioButton();
            this.radioButtonOnOffPowerIR = new System.Windows.Forms.RadioButton();
            this.radioButtonLatchPowerIR = new System.Windows.Forms.RadioButton();
            this.nilesShapePowerTV = new PriroBex.ZalvazoShape();
            this.labelIRPowerTitle = new System.Windows.Forms.Label();
            this.labelRightClick = new System.Windows.Forms.Label();
            this.panelIRDevicePower.SuspendLayout();
            this.panelPowerManagementIR.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // keyCodeAndDelay1
            // 
            this.keyCodeAndDelay1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelay1.Location = new System.Drawing.Point(702, 147);
            this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
            this.keyCodeAndDelay1.Size = new System.Drawing.Size(244, 334);
            this.keyCodeAndDelay1.TabIndex = 12;
            this.keyCodeAndDelay1.TabStop = false;
            // 
            // panelIRDevicePower
            // 
            this.panelIRDevicePower.Controls.Add(this.nilesShapeIRDevicePower);
            this.panelIRDevicePower.Controls.Add(this.nilesXGridIRDevicePower);
            this.panelIRDevicePower.Location = new System.Drawing.Point(67, 339);
            this.panelIRDevicePower.Name = "panelIRDevicePower";
            this.panelIRDevicePower.Size = new System.Drawing.Size(466, 224);
            this.panelIRDevicePower.TabIndex = 13;
            // 
            // nilesShapeIRDevicePower
            // 
            this.nilesShapeIRDevicePower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nilesShapeIRDevicePower.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeIRDevicePower.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeIRDevicePower.Cut = 4;
            this.nilesShapeIRDevicePower.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeIRDevicePower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeIRDevicePower.Location = new System.Drawing.Point(4, 4);
            this.nilesShapeIRDevicePower.Name = "nilesShapeIRDevicePower";
            this.nilesShapeIRDevicePower.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeIRDevicePower.Size = new System.Drawing.Size(458, 23);
            this.nilesShapeIRDevicePower.TabIndex = 5;
            this.nilesShapeIRDevicePower.Text = "IR Connected  Device";
            this.nilesShapeIRDevicePower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridIRDevicePower
            // 
            this.nilesXGridIRDevicePower.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridIRDevicePower.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridIRDevicePower.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridIRDevicePower.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridIRDevicePower.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridIRDevicePower.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridIRDevicePower.ColumnWrap = false;
            this.nilesXGridIRDevicePower.DoubleBufferingEnabled = true;
            this.nilesXGridIRDevicePower.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridIRDevicePower.EditColumnWithF2 = -1;
            this.nilesXGridIRDevicePower.EnableDrag = true;
            this.nilesXGridIRDevicePower.EnableDrop = false;
            this.nilesXGridIRDevicePower.EnableMouseWheel = true;
            this.nilesXGridIRDevicePower.GridDesign = "20!1!5!Port!0!Port!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!Power " +
                "Mode!0!Power Mode!100!";
            this.nilesXGridIRDevicePower.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridIRDevicePower.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridIRDevicePower.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridIRDevicePower.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridIRDevicePower.HeaderWrap = true;
            this.nilesXGridIRDevicePower.Location = new System.Drawing.Point(6, 32);
            this.nilesXGridIRDevicePower.MaxRowDesign = 8;
            this.nilesXGridIRDevicePower.Name = "nilesXGridIRDevicePower";
            this.nilesXGridIRDevicePower.SelectedIndex = -1;
            this.nilesXGridIRDevicePower.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridIRDevicePower.ShowSelected = true;
            this.nilesXGridIRDevicePower.Size = new System.Drawing.Size(456, 186);
            this.nilesXGridIRDevicePower.TabIndex = 2;
            this.nilesXGridIRDevicePower.TabStop = false;
            this.nilesXGridIRDevicePower.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridIRDevicePower_GridMouseDown);
            // 
            // panelPowerManagementIR
            // 
            this.panelPowerManagementIR.Controls.Add(this.textBoxPowerOffSeqIR);
            this.panelPowerManagementIR.Controls.Add(this.textBoxPowerOnSeqIR);
            this.panelPowerManagementIR.Controls.Add(this.labelPowerOffIR);
            this.panelPowerManagementIR.Controls.Add(this.labelPowerOnIR);
            this.panelPowerManagementIR.Controls.Add(this.radioButtonTogglePowerIR);
            this.panelPowerManagementIR.Controls.Add(this.radioButtonOnOffPowerIR);
            this.panelPowerManagementIR.Controls.Add(this.radioButtonLatchPowerIR);
            this.panelPowerManagementIR.Controls.Add(this.nilesShapePowerTV);
            this.panelPowerManagementIR.Location = new System.Drawing.Point(67, 152);
            this.panelPowerManagementIR.Name = "panelPowerManagementIR";
            this.panelPowerManagementIR.Size = new System.Drawing.Size(603, 132);
            this.panelPowerManagementIR.TabIndex = 18;
            // 
            // textBoxPowerOffSeqIR
            // 
            this.textBoxPowerOffSeqIR.AllowDrop = true;
            this.textBoxPowerOffSeqIR.ContextMenuStrip = this.contextMenuStrip1;
            this.textBoxPowerOffSeqIR.Location = new System.Drawing.Point(394, 89);
            this.textBoxPowerOffSeqIR.Multiline = true;
            this.textBoxPowerOffSeqIR.Name = "textBoxPowerOffSeqIR";
            this.textBoxPowerOffSeqIR.ReadOnly = true;
            this.textBoxPowerOffSeqIR.Size = new System.Drawing.Size(190, 21);
            this.textBoxPowerOffSeqIR.TabIndex = 5;
            this.textBoxPowerOffSeqIR.WordWrap = false;
            this.textBoxPowerOffSeqIR.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxPowerOffSeqIR_DragDrop);
            this.textBoxPowerOffSeqIR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxPowerSeqIR_MouseDown);
            this.textBoxPowerOffSeqIR.DragOver += new System.Windows.Forms.DragEventHandler(this.textBoxPowerSeqIR_DragOver);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_EditSeq,
            this.toolStripMenuItem_DeleteSeq,
            this.toolStripMenuItem_CopySeq,
            this.toolStripMenuItem_PasteSeq});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(106, 92);
            // 
            // toolStripMenuItem_EditSeq
            // 
            this.toolStripMenuItem_EditSeq.Name = "toolStripMenuItem_EditSeq";
            this.toolStripMenuItem_EditSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_EditSeq.Text = "Edit";
            this.toolStripMenuItem_EditSeq.Click += new System.EventHandler(this.toolStripMenuItem_EditSeq_Click);
            // 
            // toolStripMenuItem_DeleteSeq
            // 
            this.toolStripMenuItem_DeleteSeq.Name = "toolStripMenuItem_DeleteSeq";
            this.toolStripMenuItem_DeleteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_DeleteSeq.Text = "Delete";
            this.toolStripMenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStripMenuItem_DeleteSeq_Click);
            // 
            // toolStripMenuItem_CopySeq
            // 
            this.toolStripMenuItem_CopySeq.Name = "toolStripMenuItem_CopySeq";
            this.toolStripMenuItem_CopySeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_CopySeq.Text = "Copy";
            this.toolStripMenuItem_CopySeq.Click += new System.EventHandler(this.toolStripMenuItem_CopySeq_Click);
            // 
            // toolStripMenuItem_PasteSeq
            // 
            this.toolStripMenuItem_PasteSeq.Name = "toolStripMenuItem_PasteSeq";
            this.toolStripMenuItem_PasteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_PasteSeq.Text = "Paste";
            this.toolStripMenuItem_PasteSeq.Click += new System.EventHandler(this.toolStripMenuItem_PasteSeq_Click);
            // 
            // textBoxPowerOnSeqIR
            // 
            this.textBoxPowerOnSeqIR.AllowDrop = true;
            this.textBoxPowerOnSeqIR.ContextMenuStrip = this.contextMenuStrip1;
            this.textBoxPowerOnSeqIR.Location = new System.Drawing.Point(180, 89);
            this.textBoxPowerOnSeqIR.Multiline = true;
            this.textBoxPowerOnSeqIR.Name = "textBoxPowerOnSeqIR";
            this.textBoxPowerOnSeqIR.ReadOnly = true;
            this.textBoxPowerOnSeqIR.Size = new System.Drawing.Size(190, 21);
            this.textBoxPowerOnSeqIR.TabIndex = 4;
            this.textBoxPowerOnSeqIR.WordWrap = false;
            this.textBoxPowerOnSeqIR.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxPowerOnSeqIR_DragDrop);
            this.textBoxPowerOnSeqIR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxPowerSeqIR_MouseDown);
            this.textBoxPowerOnSeqIR.DragOver += new System.Windows.Forms.DragEventHandler(this.textBoxPowerSeqIR_DragOver);
            // 
            // labelPowerOffIR
            // 
            this.labelPowerOffIR.AutoSize = true;
            this.labelPowerOffIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPowerOffIR.Location = new System.Drawing.Point(419, 49);
            this.labelPowerOffIR.Name = "labelPowerOffIR";
            this.labelPowerOffIR.Size = new System.Drawing.Size(138, 30);
            this.labelPowerOffIR.TabIndex = 5;
            this.labelPowerOffIR.Text = "Power Off Command\r\nor Sequence";
            this.labelPowerOffIR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPowerOnIR
            // 
            this.labelPowerOnIR.AutoSize = true;
            this.labelPowerOnIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPowerOnIR.Location = new System.Drawing.Point(202, 49);
            this.labelPowerOnIR.Name = "labelPowerOnIR";
            this.labelPowerOnIR.Size = new System.Drawing.Size(138, 30);
            this.labelPowerOnIR.TabIndex = 4;
            this.labelPowerOnIR.Text = "Power On Command\r\nor Sequence";
            this.labelPowerOnIR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonTogglePowerIR
            // 
            this.radioButtonTogglePowerIR.AutoSize = true;
            this.radioButtonTogglePowerIR.CheckAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioButtonTogglePowerIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTogglePowerIR.Location = new System.Drawing.Point(20, 70);
            this.radioButtonTogglePowerIR.Name = "radioButtonTogglePowerIR";
            this.radioButtonTogglePowerIR.Size = new System.Drawing.Size(113, 19);
            this.radioButtonTogglePowerIR.TabIndex = 2;
            this.radioButtonTogglePowerIR.Text = "Toggle Power";
            this.radioButtonTogglePowerIR.UseVisualStyleBackColor = true;
            this.radioButtonTogglePowerIR.Click += new System.EventHandler(this.radioButtonPowerIR_Click);
            // 
            // radioButtonOnOffPowerIR
            // 
            this.radioButtonOnOffPowerIR.AutoSize = true;
            this.radioButtonOnOffPowerIR.CheckAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioButtonOnOffPowerIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonOnOffPowerIR.Location = new System.Drawing.Point(6, 102);
            this.radioButtonOnOffPowerIR.Name = "radioButtonOnOffPowerIR";
            this.radioButtonOnOffPowerIR.Size = new System.Drawing.Size(127, 19);
            this.radioButtonOnOffPowerIR.TabIndex = 3;
            this.radioButtonOnOffPowerIR.Text = "Separate On/Off";
            this.radioButtonOnOffPowerIR.UseVisualStyleBackColor = true;
            this.radioButtonOnOffPowerIR.Click += new System.EventHandler(this.radioButtonPowerIR_Click);
            // 
            // radioButtonLatchPowerIR
            // 
            this.radioButtonLatchPowerIR.AutoSize = true;
            this.radioButtonLatchPowerIR.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonLatchPowerIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonLatchPowerIR.Location = new System.Drawing.Point(9, 38);
            this.radioButtonLatchPowerIR.Name = "radioButtonLatchPowerIR";
            this.radioButtonLatchPowerIR.Size = new System.Drawing.Size(124, 19);
            this.radioButtonLatchPowerIR.TabIndex = 1;
            this.radioButtonLatchPowerIR.Text = "Latching Power";
            this.radioButtonLatchPowerIR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonLatchPowerIR.UseVisualStyleBackColor = true;
            this.radioButtonLatchPowerIR.Click += new System.EventHandler(this.radioButtonPowerIR_Click);
            // 
            // nilesShapePowerTV
            // 
            this.nilesShapePowerTV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nilesShapePowerTV.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapePowerTV.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapePowerTV.Cut = 4;
            this.nilesShapePowerTV.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapePowerTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapePowerTV.Location = new System.Drawing.Point(4, 4);
            this.nilesShapePowerTV.Name = "nilesShapePowerTV";
            this.nilesShapePowerTV.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapePowerTV.Size = new System.Drawing.Size(596, 23);
            this.nilesShapePowerTV.TabIndex = 0;
            this.nilesShapePowerTV.Text = "Power Management";
            this.nilesShapePowerTV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelIRPowerTitle
            // 
            this.labelIRPowerTitle.AutoSize = true;
            this.labelIRPowerTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIRPowerTitle.Location = new System.Drawing.Point(186, 18);
            this.labelIRPowerTitle.Name = "labelIRPowerTitle";
            this.labelIRPowerTitle.Size = new System.Drawing.Size(646, 87);
            this.labelIRPowerTitle.TabIndex = 38;
            this.labelIRPowerTitle.Text = "Select Each IR Connected Device, Choose the Type of\r\nPower Switch, the Sequence " +
                "of Power Commands,\r\nand Insert Delays between Commands if Needed\r\n";
            this.labelIRPowerTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRightClick
            // 
            this.labelRightClick.AutoSize = true;
            this.labelRightClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightClick.Location = new System.Drawing.Point(244, 299);
            this.labelRightClick.Name = "labelRightClick";
            this.labelRightClick.Size = new System.Drawing.Size(201, 16);
            this.labelRightClick.TabIndex = 40;
            this.labelRightClick.Text = "Right click to remove or edit";
            this.labelRightClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // IRDevicePowerSetup
            // 
            this.Controls.Add(this.labelIRPowerTitle);
            this.Controls.Add(this.labelRightClick);
            this.Controls.Add(this.panelPowerManagementIR);
            this.Controls.Add(this.panelIRDevicePower);
            this.Controls.Add(this.keyCodeAndDelay1);
            this.Name = "IRDevicePowerSetup";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelIRDevicePower.ResumeLayout(false);
            this.panelPowerManagementIR.ResumeLayout(false);
            this.panelPowerManagementIR.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer layout, then applies the shared colour scheme and marks the port and
        /// power selections as unset.
        /// </summary>
        public IRDevicePowerSetup(foMainForm mainForm)
            : base(mainForm)
        {
            // Must come first: the colour assignments below write to controls that exist only
            // after this call.
            InitializeComponent();

            this.panelIRDevicePower.BackColor = CommonColor.PANEL_BACKGROUND;
            this.panelPowerManagementIR.BackColor = CommonColor.PANEL_BACKGROUND;
            this.labelIRPowerTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.nilesShapePowerTV.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapePowerTV.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesShapeIRDevicePower.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeIRDevicePower.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesXGridIRDevicePower.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            // -1 for both means no port and no sequence box is selected, so the sequence handlers
            // ignore input until the user picks them.
            m_SelectedPower = -1;
            m_SelectedPort = -1;
            m_PortTypeIR = EnPortType.IR;

            // Sets the title of the device-function grid in the key-code panel to the IR constant.
            this.keyCodeAndDelay1.SetDFGridTitle( IF4Constant.IR_DEVICE_FUNCTIONS );
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Loads the screen for the current data. It defaults the radio buttons, attaches the
        /// double-click and editor callbacks, selects the first used IR port, fills the sequence
        /// boxes, applies the power-type rules and finally refills the grid. If GetInfoFromMSU runs
        /// twice without SetInfoInMSU in between, a second delegate is attached each time, and the
        /// field then points only at the newest one.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            if (MSUDS != null) {
                this.ClearDataFields();
                this.keyCodeAndDelay1.SetRefToMainForm(m_pMainForm);

                // This will be the old way. This is set in the MSU when they are created.
                this.radioButtonOnOffPowerIR.Checked = true;
                // Separate on/off is checked first so both sequence boxes are laid out before the
                // component's real power type is read further down.
                this.EnableDissablePowerSeqDisplays();

                this.m_HandleKeyCodeDelayRelayAnd12VDblClick 
                    = new DblClickDeleg(this.HandleKeyCodeDelayRelayAnd12VDblClick);
                this.keyCodeAndDelay1.m_HandleDblClick 
                    += this.m_HandleKeyCodeDelayRelayAnd12VDblClick;

                //*****************************************************
                //  SeqEditor Can Send Back Sequence Text
                //*****************************************************

                this.m_UpdateSeqText = new UpdateSequenceText(this.UpdateSelectedCompOnOffSequenceText);
                this.m_pMainForm.m_SeqEditor.m_UpdateSequenceText 
                    += this.m_UpdateSeqText;
                
                // The port of the first used IR component becomes the grid selection, so the grid
                // index and the port number are treated as the same value.
                this.m_SelectedPort = MSUDS.GetPortNumOfFirstUsedComponent(this.m_PortTypeIR);
                
                this.nilesXGridIRDevicePower.SelectedIndex = m_SelectedPort;

                // Fills both text boxes and the key-code panel for that port before the radio
                // buttons are set.
                this.UpdatePowerSequences();
                
                // In the TV_ARRAY setup, the component on port 7 is forced to SEPARATE_ON_OFF
                // before the radio buttons are read, so a different stored type is overwritten
                // here.
                if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY) {

                    Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, 7);
                    if (comp != null) {
                        comp.PowerMgmt.PowerSetup = EnPowerSetup.SEPARATE_ON_OFF;
                    }
                }
                // Runs after the port is chosen and port 7 is forced, so the checked button
                // reflects the final stored type; the grid is refilled last so it shows that type.
                GetPowerTypeFromMSUAndUpdateRadioButtons();
                IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref this.nilesXGridIRDevicePower, m_PortTypeIR, 0, false);
            }
        }

        /// <summary>
        /// Detaches both callbacks added by GetInfoFromMSU and clears the fields, so a later
        /// GetInfoFromMSU starts fresh. Nothing is written back here, because the handlers change
        /// the component data directly.
        /// </summary>
        public override void SetInfoInMSU()
        {

            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null) {
                this.keyCodeAndDelay1.m_HandleDblClick 
                    -= this.m_HandleKeyCodeDelayRelayAnd12VDblClick;
                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }

            if (m_UpdateSeqText != null) {

                m_pMainForm.m_SeqEditor.m_UpdateSequenceText 
                    -= this.m_UpdateSeqText;
                m_UpdateSeqText = null;
            }

            GC.Collect();
        }
        #endregion

        #region Events
        // Any SeqItem from the left panel is sent here.
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            // The sender is the SeqItem itself. A NONE item or no component at the selected port
            // is ignored.
            SeqItem item = (SeqItem)sender;

            if (item != null && item.SeqDataType != EnSeqDataType.NONE) {
                Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, this.m_SelectedPort);
                if (comp != null) {

                    // While the sequence editor is open, the item goes into the sequence it is
                    // editing instead of the on/off sequences here.
                    if (m_pMainForm != null 
                        && m_pMainForm.m_SeqEditor != null 
                        && m_pMainForm.m_SeqEditor.Visible) {

                        m_pMainForm.m_SeqEditor.AddSequenceItem(item);
                    }
                    else {

                        // With the editor closed, the item is appended to the sequence named by
                        // m_SelectedPower. With -1, because no box was clicked, it is dropped.
                        if (m_SelectedPower == 1) {
                            comp.PowerMgmt.SeqPowerON.AddItem(item);
                            UpdatePowerSeqTextBox(this.textBoxPowerOnSeqIR, comp.PowerMgmt.SeqPowerON);
                            MSU.m_bModify = true;
                        }
                        else if(m_SelectedPower == 0) {
                            comp.PowerMgmt.SeqPowerOFF.AddItem(item);                        
                            UpdatePowerSeqTextBox(this.textBoxPowerOffSeqIR, comp.PowerMgmt.SeqPowerOFF);
                            MSU.m_bModify = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region Other Methods
 
        /// <summary>
        /// Intentionally empty override; nothing on this screen needs clearing.
        /// </summary>
        public override void ClearDataFields()
        {
        }

        /// <summary>
        /// Reads the selected component's power type and checks the matching radio button. LATCHING
        /// hides the right-click hint, while TOGGLE and SEPARATE_ON_OFF show it. With NONE or no
        /// component, no button is changed, so the previous check stays. It then applies the port-7
        /// rule and refreshes which sequence boxes are visible.
        /// </summary>
        private void GetPowerTypeFromMSUAndUpdateRadioButtons()
        {
            EnPowerSetup powerType = EnPowerSetup.NONE;
            // Hidden up front so it ends visible only when a type with editable sequences is
            // found.
            labelRightClick.Visible = false;

            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                powerType = comp.PowerMgmt.PowerSetup;
            }

            if (powerType == EnPowerSetup.LATCHING) {
                this.radioButtonLatchPowerIR.Checked = true;
            }
            else if (powerType == EnPowerSetup.TOGGLE) {
                this.radioButtonTogglePowerIR.Checked = true;
                labelRightClick.Visible = true;
            }
            else if (powerType == EnPowerSetup.SEPARATE_ON_OFF) {
                this.radioButtonOnOffPowerIR.Checked = true;
                labelRightClick.Visible = true;
            }

            // If 2 onoff tv set is selected, do not allow the user to change the
            // power setup
            if (m_SelectedPort == 7 
                && MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY) {

                // Only separate on/off stays enabled and checked for port 7 in TV_ARRAY, and the
                // stored type is rewritten to match, so the user cannot pick another mode there.
                this.radioButtonLatchPowerIR.Enabled = false;
                this.radioButtonTogglePowerIR.Enabled = false;
                this.radioButtonOnOffPowerIR.Enabled = true;

                this.radioButtonOnOffPowerIR.Checked = true;
                if (comp != null) {
                    comp.PowerMgmt.PowerSetup = EnPowerSetup.SEPARATE_ON_OFF;
                }
            }
            else {

                // Every other port re-enables all three buttons, undoing the lock left by an
                // earlier visit to port 7.
                this.radioButtonLatchPowerIR.Enabled = true;
                this.radioButtonTogglePowerIR.Enabled = true;
                this.radioButtonOnOffPowerIR.Enabled = true;
            }
            EnableDissablePowerSeqDisplays();
        }


        /// <summary>
        /// Maps the checked radio button to an EnPowerSetup value and stores it on the selected
        /// component. If no button is checked, NONE is stored.
        /// </summary>
        private void SetComponentPowerTypeInMSU()
        {
            EnPowerSetup powerType = EnPowerSetup.NONE;

            if (this.radioButtonLatchPowerIR.Checked) {
                powerType = EnPowerSetup.LATCHING;
            }
            else if (this.radioButtonTogglePowerIR.Checked) {
                powerType = EnPowerSetup.TOGGLE;
            }
            else if (this.radioButtonOnOffPowerIR.Checked) {
                powerType = EnPowerSetup.SEPARATE_ON_OFF;
            }

            try {
                Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
                if (comp != null) {
                    comp.PowerMgmt.PowerSetup = powerType;
                }
            }
            catch {
                // must be unselecting port because of Voltage mismatch
                // do not select power setup 
                this.radioButtonLatchPowerIR.Checked = false;
                // Clearing all three buttons also makes EnableDissablePowerSeqDisplays leave the
                // boxes as they are, because none of its branches match.
                this.radioButtonOnOffPowerIR.Checked = false;
                this.radioButtonTogglePowerIR.Checked = false;

                // turn off right click message
                labelRightClick.Visible = false;    
            }
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Selects a port from a left click on the grid. The current screen cursor position is
        /// converted to a row and column, and only rows above 0 are accepted. Any exception from
        /// the lookup or refresh is swallowed.
        /// </summary>
        private void nilesXGridIRDevicePower_GridMouseDown(object sender, MouseEventArgs e)
        {
            int row = -1;
            int col = -1;

			try {
				Point pt = new Point();
				pt.X = Control.MousePosition.X;
				pt.Y = Control.MousePosition.Y;
				nilesXGridIRDevicePower.GetRowColumnFromPoint(pt, ref row, ref col);

				// left mouse button just selects the grid row
                if (e.Button == MouseButtons.Left && row > 0) {

                    // The row number is used as the port number, for example row 3 selects IR port
                    // 3.
                    m_SelectedPort = row;

                    UpdatePowerSequences();

                    // Runs after the text boxes are refreshed, so the visibility rules apply to
                    // the new port's content.
                    GetPowerTypeFromMSUAndUpdateRadioButtons();

                }
			}
			catch (Exception) {
			}
        }

        /// <summary>
        /// Context-menu Edit: loads the device functions for the component into the key-code panel,
        /// then hands the selected on or off sequence to the shared sequence editor and shows it.
        /// Later changes made in the editor come back through UpdateSelectedCompOnOffSequenceText.
        /// </summary>
        private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            TextBox tB = null;

            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                this.keyCodeAndDelay1.PopulateDeviceFunction(comp.PortType, comp.PortNumber);
                Sequence seq = null;
                if (m_SelectedPower == 1) {
                    seq = comp.PowerMgmt.SeqPowerON;
                    tB = this.textBoxPowerOnSeqIR;
                }
                else if (m_SelectedPower == 0) {                     
                    seq = comp.PowerMgmt.SeqPowerOFF;
                    tB = this.textBoxPowerOffSeqIR;
                }

                // seqeditor opens dulplicate windows sometimes
                if (seq != null 
                    && m_pMainForm != null 
                    && m_pMainForm.m_SeqEditor != null) {

                    m_pMainForm.m_SeqEditor.GetSeqToEdit(seq);
                    m_pMainForm.m_SeqEditor.Show();
                }

                // The box is redrawn and the data marked modified as soon as the editor opens,
                // before any edit is made there.
                if (tB != null) {
                    UpdatePowerSeqTextBox(tB, seq);
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Context-menu Delete works like a cut: the sequence is copied into
        /// MainForm.m_SavedSequence before it is cleared, so Paste can restore it.
        /// </summary>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            TextBox tB = null;

            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                Sequence seq = null;
                if (m_SelectedPower == 1) {
                    seq = comp.PowerMgmt.SeqPowerON;
                    tB = this.textBoxPowerOnSeqIR;
                }
                else if (m_SelectedPower == 0) {
                    seq = comp.PowerMgmt.SeqPowerOFF;
                    tB = this.textBoxPowerOffSeqIR;
                }
                if (seq != null) {

                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(seq);

                    seq.Clear();
                    tB.Text = "";
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Copies the selected on or off sequence into the shared MainForm.m_SavedSequence,
        /// replacing what was there. The component itself is not changed.
        /// </summary>
        private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                Sequence seq = null;
                if (m_SelectedPower == 1) {
                    seq = comp.PowerMgmt.SeqPowerON;
                }
                else if (m_SelectedPower == 0) {
                    seq = comp.PowerMgmt.SeqPowerOFF;
                }
                if (seq != null) {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(seq);
                }
            }
        }

        /// <summary>
        /// Replaces the selected sequence with the contents of MainForm.m_SavedSequence, which Copy
        /// or Delete fills. An empty saved sequence leaves the target empty.
        /// </summary>
        private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            TextBox tB = null;

            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                Sequence seq = null;
                if (m_SelectedPower == 1) {
                    seq = comp.PowerMgmt.SeqPowerON;
                    tB = this.textBoxPowerOnSeqIR;
                }
                else if (m_SelectedPower == 0) {
                    seq = comp.PowerMgmt.SeqPowerOFF;
                    tB = this.textBoxPowerOffSeqIR;
                }
                if (seq != null) {
                    seq.Clear();
                    seq.Copy(MainForm.m_SavedSequence);
                    UpdatePowerSeqTextBox(tB, seq);
                    MSU.m_bModify = true;
                }
            }
        }

        #endregion

        #region Delegate Event Handlers

        /// <summary>
        /// Shared MouseDown handler for both sequence boxes. It records which box was pressed, so
        /// the context-menu and double-click actions target that box. The box is identified by its
        /// Name string, so renaming either control leaves m_SelectedPower at -1.
        /// </summary>
        private void textBoxPowerSeqIR_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_SelectedPower = -1;
            TextBox tB = (TextBox)sender;
            tB.Focus();
            if (tB.Name == "textBoxPowerOnSeqIR") {
                m_SelectedPower = 1;
            }
            else if (tB.Name == "textBoxPowerOffSeqIR") {
                m_SelectedPower = 0;
            }
        }

        /// <summary>
        /// Accepts a drop as Copy only when the drag source allows copying; otherwise the drop is
        /// refused.
        /// </summary>
        private void textBoxPowerSeqIR_DragOver(object sender, DragEventArgs e)
        {
            // make sure they are actually sending something recognizable
            // This one is on the drag over side, remember
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy) {
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Appends the dropped SeqItem to the power-on sequence of the selected component and
        /// redraws the box.
        /// </summary>
        private void textBoxPowerOnSeqIR_DragDrop(object sender, DragEventArgs e)
        {
            TextBox tB = (TextBox)sender;

            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                SeqItem item = (SeqItem)e.Data.GetData(typeof(SeqItem));

                comp.PowerMgmt.SeqPowerON.AddItem(item);
                UpdatePowerSeqTextBox(tB, comp.PowerMgmt.SeqPowerON);
                MSU.m_bModify = true;
            }
            // Set even when no component is found, so later menu actions target the power-on box.
            m_SelectedPower = 1;
        }

        /// <summary>
        /// Same as the power-on drop, but for the power-off sequence, and it leaves m_SelectedPower
        /// at 0.
        /// </summary>
        private void textBoxPowerOffSeqIR_DragDrop(object sender, DragEventArgs e)
        {
            TextBox tB = (TextBox)sender;

            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                SeqItem item = (SeqItem)e.Data.GetData(typeof(SeqItem));

                comp.PowerMgmt.SeqPowerOFF.AddItem(item);
                UpdatePowerSeqTextBox(tB, comp.PowerMgmt.SeqPowerOFF);
                MSU.m_bModify = true;
            }
            m_SelectedPower = 0;
        }

        /// <summary>
        /// Shared by all three radio buttons. It stores the new type, updates which boxes are
        /// shown, then refills the grid so its Power Mode column shows the change.
        /// </summary>
        private void radioButtonPowerIR_Click(object sender, EventArgs e)
        {
            SetComponentPowerTypeInMSU();
            EnableDissablePowerSeqDisplays();
            IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref this.nilesXGridIRDevicePower, m_PortTypeIR, 0, false);
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Refreshes the key-code panel and both sequence boxes for the component at
        /// m_SelectedPort; an unknown port leaves them unchanged.
        /// </summary>
        private void UpdatePowerSequences()
        {
            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);
            if (comp != null) {
                this.keyCodeAndDelay1.PopulateDeviceFunction(comp.PortType, comp.PortNumber);
                UpdatePowerSeqTextBox(this.textBoxPowerOnSeqIR, comp.PowerMgmt.SeqPowerON);
                UpdatePowerSeqTextBox(this.textBoxPowerOffSeqIR, comp.PowerMgmt.SeqPowerOFF);
            }
        }

        /// <summary>
        /// Rebuilds the box text from scratch by joining each item's display string with commas.
        /// For example, items shown as A, B and C give "A,B,C". An empty sequence leaves the box
        /// blank.
        /// </summary>
        private void UpdatePowerSeqTextBox(TextBox tB, Sequence Seq)
        {
            tB.Text = "";
            if (tB == null || Seq == null) return;

            for (int i = 0; i < Seq.Count; ++i) {
                string tempStr = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[i]);
                if (tB.Text == "") { // first seq 
                    tB.Text = tempStr;
                }
                else {
                    tB.Text = tB.Text + "," + tempStr;
                }

                // synchronize next section thow that scroll it one by one
                tB.Select(tB.TextLength, 0);
                tB.ScrollToCaret();
            }
        }

        /// <summary>
        /// Callback raised by the sequence editor; it redraws both boxes from the component's
        /// current sequences.
        /// </summary>
        private void UpdateSelectedCompOnOffSequenceText()
        {
            Component comp = MSUDS.GetComponentByTypeAndPort(m_PortTypeIR, m_SelectedPort);

            if (comp != null) {
                UpdatePowerSeqTextBox(this.textBoxPowerOnSeqIR, comp.PowerMgmt.SeqPowerON);
                UpdatePowerSeqTextBox(this.textBoxPowerOffSeqIR, comp.PowerMgmt.SeqPowerOFF);
            }
        }

        /// <summary>
        /// Applies the checked power mode. Latching shows neither sequence box or label. Toggle
        /// shows only the on box, with the toggle caption. Separate on/off shows both boxes with
        /// the standard captions. With no button checked, nothing changes.
        /// </summary>
        private void EnableDissablePowerSeqDisplays()
        {
 
            if (this.radioButtonLatchPowerIR.Checked) {

                this.textBoxPowerOnSeqIR.Visible = false;
                this.textBoxPowerOffSeqIR.Visible = false;
                // Each label copies the visibility of its box so the two always appear together.
                labelPowerOnIR.Visible = textBoxPowerOnSeqIR.Visible;
                labelPowerOffIR.Visible = textBoxPowerOffSeqIR.Visible;
                labelRightClick.Visible = false;
            }
            else if (this.radioButtonTogglePowerIR.Checked) {

                this.textBoxPowerOnSeqIR.Visible = true;
                this.textBoxPowerOffSeqIR.Visible = false;
                labelPowerOnIR.Visible = textBoxPowerOnSeqIR.Visible;
                labelPowerOffIR.Visible = textBoxPowerOffSeqIR.Visible;
                labelRightClick.Visible = true;

                labelPowerOnIR.Text = POWER_ON_TOGGLE_TEXT;
            }
            else if (this.radioButtonOnOffPowerIR.Checked) {

                this.textBoxPowerOnSeqIR.Visible = true;
                this.textBoxPowerOffSeqIR.Visible = true;
                labelPowerOnIR.Visible = textBoxPowerOnSeqIR.Visible;
                labelPowerOffIR.Visible = textBoxPowerOffSeqIR.Visible;
                labelRightClick.Visible = true;

                labelPowerOnIR.Text = POWER_ON_TEXT;
                labelPowerOffIR.Text = POWER_OFF_TEXT;

            }
        }
        #endregion
    }
}
