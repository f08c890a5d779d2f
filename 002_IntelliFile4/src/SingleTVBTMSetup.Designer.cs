namespace IntelliFile4
{
    partial class SingleTVBTMSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SingleTVBTMSetup ) );
            this.panelTV = new System.Windows.Forms.Panel();
            this.zalvazoShapeTV = new PriroBex.ZalvazoShape();
            this.zalvazoXGridTVBTM = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripSingleTV = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceLibrarySingleTV = new ucDeviceLibrary();
            this.labelAssignSingleTV = new System.Windows.Forms.Label();
            this.panelTV.SuspendLayout();
            this.contextMenuStripSingleTV.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTV
            // 
            this.panelTV.Controls.Add( this.zalvazoShapeTV );
            this.panelTV.Controls.Add( this.zalvazoXGridTVBTM );
            this.panelTV.Location = new System.Drawing.Point( 163, 145 );
            this.panelTV.Name = "panelTV";
            this.panelTV.Size = new System.Drawing.Size( 364, 83 );
            this.panelTV.TabIndex = 33;
            // 
            // zalvazoShapeTV
            // 
            this.zalvazoShapeTV.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeTV.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeTV.Cut = 4;
            this.zalvazoShapeTV.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeTV.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.zalvazoShapeTV.Location = new System.Drawing.Point( 5, 4 );
            this.zalvazoShapeTV.Name = "zalvazoShapeTV";
            this.zalvazoShapeTV.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeTV.Size = new System.Drawing.Size( 356, 23 );
            this.zalvazoShapeTV.TabIndex = 32;
            this.zalvazoShapeTV.Text = "TV  Assignment";
            this.zalvazoShapeTV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridTVBTM
            // 
            this.zalvazoXGridTVBTM.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridTVBTM.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridTVBTM.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridTVBTM.ColumnFont = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.zalvazoXGridTVBTM.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridTVBTM.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridTVBTM.ColumnWrap = false;
            this.zalvazoXGridTVBTM.ContextMenuStrip = this.contextMenuStripSingleTV;
            this.zalvazoXGridTVBTM.DoubleBufferingEnabled = true;
            this.zalvazoXGridTVBTM.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridTVBTM.EditColumnWithF2 = -1;
            this.zalvazoXGridTVBTM.EnableDrag = true;
            this.zalvazoXGridTVBTM.EnableDrop = false;
            this.zalvazoXGridTVBTM.EnableMouseWheel = true;
            this.zalvazoXGridTVBTM.GridDesign = "20!1!4! !0! !50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.zalvazoXGridTVBTM.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridTVBTM.HeaderBackColorRegion = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 7 ) ) ) ), ( ( int )( ( ( byte )( 41 ) ) ) ), ( ( int )( ( ( byte )( 122 ) ) ) ) );
            this.zalvazoXGridTVBTM.HeaderFont = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold );
            this.zalvazoXGridTVBTM.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridTVBTM.HeaderWrap = true;
            this.zalvazoXGridTVBTM.Location = new System.Drawing.Point( 3, 30 );
            this.zalvazoXGridTVBTM.MaxRowDesign = 1;
            this.zalvazoXGridTVBTM.Name = "zalvazoXGridTVBTM";
            this.zalvazoXGridTVBTM.SelectedIndex = -1;
            this.zalvazoXGridTVBTM.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridTVBTM.ShowSelected = true;
            this.zalvazoXGridTVBTM.Size = new System.Drawing.Size( 358, 47 );
            this.zalvazoXGridTVBTM.TabIndex = 31;
            this.zalvazoXGridTVBTM.TabStop = false;
            // 
            // contextMenuStripSingleTV
            // 
            this.contextMenuStripSingleTV.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.Remove} );
            this.contextMenuStripSingleTV.Name = "contextMenuStripSingleTV";
            this.contextMenuStripSingleTV.Size = new System.Drawing.Size( 106, 26 );
            // 
            // Remove
            // 
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size( 105, 22 );
            this.Remove.Text = "Delete";
            this.Remove.Click += new System.EventHandler( this.Remove_Click );
            // 
            // DeviceLibrarySingleTV
            // 
            this.DeviceLibrarySingleTV.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 245 ) ) ) ), ( ( int )( ( ( byte )( 249 ) ) ) ), ( ( int )( ( ( byte )( 250 ) ) ) ) );
            this.DeviceLibrarySingleTV.BtmList = ( ( System.Collections.ArrayList )( resources.GetObject( "DeviceLibrarySingleTV.BtmList" ) ) );
            this.DeviceLibrarySingleTV.CurrentPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibrarySingleTV.DSMSU = null;
            this.DeviceLibrarySingleTV.Location = new System.Drawing.Point( 622, 145 );
            this.DeviceLibrarySingleTV.Name = "DeviceLibrarySingleTV";
            this.DeviceLibrarySingleTV.PortNumber = 0;
            this.DeviceLibrarySingleTV.SelectedBrand = "";
            this.DeviceLibrarySingleTV.SelectedComponent = null;
            this.DeviceLibrarySingleTV.SelectedModel = "";
            this.DeviceLibrarySingleTV.SelectedPortType = JalviNo.IC2.EnPortType.NONE;
            this.DeviceLibrarySingleTV.SelectedType = "";
            this.DeviceLibrarySingleTV.Size = new System.Drawing.Size( 278, 283 );
            this.DeviceLibrarySingleTV.TabIndex = 34;
            // 
            // labelAssignSingleTV
            // 
            this.labelAssignSingleTV.AutoSize = true;
            this.labelAssignSingleTV.Font = new System.Drawing.Font( "Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.labelAssignSingleTV.Location = new System.Drawing.Point( 220, 18 );
            this.labelAssignSingleTV.Name = "labelAssignSingleTV";
            this.labelAssignSingleTV.Size = new System.Drawing.Size( 578, 58 );
            this.labelAssignSingleTV.TabIndex = 35;
            this.labelAssignSingleTV.Text = "Choose IR or RS232 Control Method  for the TV, \r\nand Assign the TV from the IR/RS232 Library";
            this.labelAssignSingleTV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SingleTVBTMSetup
            // 
            this.Controls.Add( this.labelAssignSingleTV );
            this.Controls.Add( this.panelTV );
            this.Controls.Add( this.DeviceLibrarySingleTV );
            this.Name = "SingleTVBTMSetup";
            this.Size = new System.Drawing.Size( 1018, 888 );
            this.panelTV.ResumeLayout( false );
            this.contextMenuStripSingleTV.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelTV;
        private PriroBex.ZalvazoShape zalvazoShapeTV;
        private PriroBex.ZalvazoXGrid zalvazoXGridTVBTM;
        private ucDeviceLibrary DeviceLibrarySingleTV;
        private System.Windows.Forms.Label labelAssignSingleTV;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSingleTV;
        private System.Windows.Forms.ToolStripMenuItem Remove;
    }
}
