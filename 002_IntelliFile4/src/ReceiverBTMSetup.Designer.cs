namespace IntelliFile4
{
    partial class ReceiverBTMSetup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiverBTMSetup));
            this.panelRec = new System.Windows.Forms.Panel();
            this.nilesShapeRec = new PriroBex.ZalvazoShape();
            this.nilesXGridRecBTM = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripReceiver = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceLibraryReceiver = new ucDeviceLibrary();
            this.labelAssignRecBTM = new System.Windows.Forms.Label();
            this.panelRec.SuspendLayout();
            this.contextMenuStripReceiver.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRec
            // 
            this.panelRec.Controls.Add(this.nilesShapeRec);
            this.panelRec.Controls.Add(this.nilesXGridRecBTM);
            this.panelRec.Location = new System.Drawing.Point(147, 145);
            this.panelRec.Name = "panelRec";
            this.panelRec.Size = new System.Drawing.Size(364, 83);
            this.panelRec.TabIndex = 34;
            // 
            // nilesShapeRec
            // 
            this.nilesShapeRec.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeRec.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeRec.Cut = 4;
            this.nilesShapeRec.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeRec.Location = new System.Drawing.Point(5, 4);
            this.nilesShapeRec.Name = "nilesShapeRec";
            this.nilesShapeRec.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeRec.Size = new System.Drawing.Size(356, 23);
            this.nilesShapeRec.TabIndex = 32;
            this.nilesShapeRec.Text = "Receiver  Assignment";
            this.nilesShapeRec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridRecBTM
            // 
            this.nilesXGridRecBTM.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridRecBTM.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridRecBTM.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridRecBTM.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridRecBTM.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridRecBTM.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridRecBTM.ColumnWrap = false;
            this.nilesXGridRecBTM.ContextMenuStrip = this.contextMenuStripReceiver;
            this.nilesXGridRecBTM.DoubleBufferingEnabled = true;
            this.nilesXGridRecBTM.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridRecBTM.EditColumnWithF2 = -1;
            this.nilesXGridRecBTM.EnableDrag = true;
            this.nilesXGridRecBTM.EnableDrop = false;
            this.nilesXGridRecBTM.EnableMouseWheel = true;
            this.nilesXGridRecBTM.GridDesign = "20!1!4! !0! !50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.nilesXGridRecBTM.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridRecBTM.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridRecBTM.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridRecBTM.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridRecBTM.HeaderWrap = true;
            this.nilesXGridRecBTM.Location = new System.Drawing.Point(3, 30);
            this.nilesXGridRecBTM.MaxRowDesign = 1;
            this.nilesXGridRecBTM.Name = "nilesXGridRecBTM";
            this.nilesXGridRecBTM.SelectedIndex = -1;
            this.nilesXGridRecBTM.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridRecBTM.ShowSelected = true;
            this.nilesXGridRecBTM.Size = new System.Drawing.Size(358, 47);
            this.nilesXGridRecBTM.TabIndex = 31;
            this.nilesXGridRecBTM.TabStop = false;
            // 
            // contextMenuStripReceiver
            // 
            this.contextMenuStripReceiver.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Remove});
            this.contextMenuStripReceiver.Name = "contextMenuStripSingleTV";
            this.contextMenuStripReceiver.Size = new System.Drawing.Size(106, 26);
            // 
            // Remove
            // 
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(105, 22);
            this.Remove.Text = "Delete";
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // DeviceLibraryReceiver
            // 
            this.DeviceLibraryReceiver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.DeviceLibraryReceiver.BtmList = ((System.Collections.ArrayList)(resources.GetObject("DeviceLibraryReceiver.BtmList")));
            this.DeviceLibraryReceiver.CurrentPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibraryReceiver.DSMSU = null;
            this.DeviceLibraryReceiver.Location = new System.Drawing.Point(593, 139);
            this.DeviceLibraryReceiver.Name = "DeviceLibraryReceiver";
            this.DeviceLibraryReceiver.PortNumber = 0;
            this.DeviceLibraryReceiver.SelectedBrand = "";
            this.DeviceLibraryReceiver.SelectedComponent = null;
            this.DeviceLibraryReceiver.SelectedModel = "";
            this.DeviceLibraryReceiver.SelectedPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibraryReceiver.SelectedType = "";
            this.DeviceLibraryReceiver.Size = new System.Drawing.Size(278, 283);
            this.DeviceLibraryReceiver.TabIndex = 35;
            // 
            // labelAssignRecBTM
            // 
            this.labelAssignRecBTM.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAssignRecBTM.Location = new System.Drawing.Point(187, 18);
            this.labelAssignRecBTM.Name = "labelAssignRecBTM";
            this.labelAssignRecBTM.Size = new System.Drawing.Size(644, 58);
            this.labelAssignRecBTM.TabIndex = 36;
            this.labelAssignRecBTM.Text = "Choose IR or RS232 Control Method for the Receiver\r\nand Assign the Receiver from" +
                " the IR/RS232 Library";
            this.labelAssignRecBTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReceiverBTMSetup
            // 
            this.Controls.Add(this.labelAssignRecBTM);
            this.Controls.Add(this.DeviceLibraryReceiver);
            this.Controls.Add(this.panelRec);
            this.Name = "ReceiverBTMSetup";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelRec.ResumeLayout(false);
            this.contextMenuStripReceiver.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelRec;
        private PriroBex.ZalvazoShape nilesShapeRec;
        private PriroBex.ZalvazoXGrid nilesXGridRecBTM;
        private ucDeviceLibrary DeviceLibraryReceiver;
        private System.Windows.Forms.Label labelAssignRecBTM;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripReceiver;
        private System.Windows.Forms.ToolStripMenuItem Remove;
    }
}
