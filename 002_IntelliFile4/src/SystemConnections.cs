/*
 * Displays the image rendered by a PrintControl, scaled into a picture box, and prints it on
 * double-click. GetInfoFromMSU builds the PrintControl around the hidden pictureBoxBase, gives it
 * MSUDS, has it draw, and enables the main form's PrintSysConfig. SetInfoInMSU disposes the
 * PrintControl and stops the tooltip, and while m_Print is null, painting and double-click do
 * nothing. Hovering over the picture starts a 700 ms timer whose tick shows a balloon about
 * printing for 7 seconds; leaving the picture cancels it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using HTConfig.Properties;


namespace IntelliFile4
{
    public class SystemConnections : UserControlBase
    {
        #region Constructors and Destructors

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Delay in milliseconds between the mouse entering the picture and the tip appearing;
        /// StartToolTip uses it as the timer interval.
        /// </summary>
        public const Int32 TOOL_TIP_TIMEOUT_TO_SHOW  = 700;
        /// <summary>
        /// How long, in milliseconds, the balloon stays visible; passed as the duration to
        /// ToolTip.Show.
        /// </summary>
        public const Int32 TOOL_TIP_TIMEOUT_TO_HIDE  = 7000;

        #region Private fields
        private PrintPreviewDialog        printPreviewDialog1;
        /// <summary>
        /// Acts once per hover, because its tick handler disables it before showing the tip.
        /// </summary>
        private Timer                     timerToolTip;
        /// <summary>
        /// Creates the components container first, so the timer, and later each ToolTip from
        /// StartToolTip, is added to it and disposed along with this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemConnections));
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.timerToolTip = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxBase = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBase)).BeginInit();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // timerToolTip
            // 
            this.timerToolTip.Tick += new System.EventHandler(this.timerToolTip_Tick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(88, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(843, 636);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.DoubleClick += new System.EventHandler(this.pictureBox2_DoubleClick);
            this.pictureBox2.MouseLeave += new System.EventHandler(this.pictureBox2_MouseLeave);
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            this.pictureBox2.MouseEnter += new System.EventHandler(this.pictureBox2_MouseEnter);
            // 
            // pictureBoxBase
            // 
            this.pictureBoxBase.Location = new System.Drawing.Point(937, 3);
            this.pictureBoxBase.Name = "pictureBoxBase";
            this.pictureBoxBase.Size = new System.Drawing.Size(1024, 768);
            this.pictureBoxBase.TabIndex = 1;
            this.pictureBoxBase.TabStop = false;
            // 
            // SystemConnections
            // 
            this.Controls.Add(this.pictureBoxBase);
            this.Controls.Add(this.pictureBox2);
            this.Name = "SystemConnections";
            this.Size = new System.Drawing.Size(1018, 768);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBase)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// The visible surface; its Paint handler scales PrintControl's BitmapWork to fit it.
        /// </summary>
        private PictureBox                pictureBox2;
        /// <summary>
        /// Hidden in the constructor; it starts with the wiring diagram resource as its image and
        /// is the control handed to PrintControl.
        /// </summary>
        private PictureBox pictureBoxBase;
        /// <summary>
        /// Recreated on each mouse enter and disposed and nulled on leave, so it is non-null only
        /// during a hover.
        /// </summary>
        private System.Windows.Forms.ToolTip m_hToolTip;
        /// <summary>
        /// Null until GetInfoFromMSU runs with a data store, and null again after SetInfoInMSU; the
        /// Paint and DoubleClick handlers both check it.
        /// </summary>
        private PrintControl              m_Print;
        #endregion

        #region Public methods
        //=========================================================
        // CONSTRUCTOR.
        //=========================================================
        public SystemConnections( foMainForm mainForm )
            : base( mainForm )
        {
            //
            // Required for Windows.Forms Class Composition Designer support.
            //
            InitializeComponent();
            
            // Hidden so only pictureBox2 shows the drawing; its image is set here, before
            // GetInfoFromMSU passes this box to PrintControl.
            this.pictureBoxBase.Visible = false;
            this.pictureBoxBase.Image = Resources.QuickConfig_Wiring_Diagram_0;

            this.m_Print     = null;
            m_hToolTip       = null;

        } //End SystemConnections constructor

        //=========================================================
        // GetInfoFromMSU
        //=========================================================
        public override void GetInfoFromMSU()
        {
            this.ClearDataFields();

            if( this.MSUDS != null )
            {
                // MSUDev must be assigned before DrawBitmapAndFillData, which takes no arguments.
                this.m_Print = new PrintControl( this.pictureBoxBase );
                
                this.m_Print.MSUDev  = this.MSUDS;
                this.m_Print.DrawBitmapAndFillData();

                // The main form's PrintSysConfig is turned on only once there is something to
                // print.
                this.m_pMainForm.PrintSysConfig.Enabled = true;
            }

        } //End GetInfoFromMSU

        //=========================================================
        // SetInfoInMSU
        //=========================================================
        public override void SetInfoInMSU()
        {
            if( this.MSUDS != null )
            {
            }

            // Disposing and nulling the field returns Paint and DoubleClick to doing nothing.
            if( this.m_Print != null )
            {
                this.m_Print.Dispose();

                this.m_Print = null;
            }

            this.StopToolTip();
            GC.Collect();

        } //End SetInfoInMSU

        //=========================================================
        // ClearDataFields
        //=========================================================
        public override void ClearDataFields()
        {
        } //End ClearDataFields

        //*************************************************
        // EVENT HANDLERS
        //*************************************************

        //==================================================
        // pictureBox2_Paint
        //==================================================
        private void pictureBox2_Paint( System.Object sender,  System.Windows.Forms.PaintEventArgs e ) 
        {
        	if( this.m_Print != null )
        	{
                // Stretches the whole BitmapWork to the picture box's current size without keeping
                // its aspect ratio; for example, a 1024 by 768 bitmap drawn into 843 by 636 is
                // scaled about 0.82 horizontally and 0.83 vertically.
                e.Graphics.DrawImage( this.m_Print.BitmapWork, new Rectangle( 0, 0, this.pictureBox2.Width, this.pictureBox2.Height ), new Rectangle(0, 0, m_Print.BitmapWork.Width, m_Print.BitmapWork.Height ), GraphicsUnit.Pixel );
            }

        } //End pictureBox2_Paint

        //=========================================================
        // pictureBox2_DoubleClick
        //=========================================================
        public void pictureBox2_DoubleClick( System.Object sender, System.EventArgs e )
        {
            if( this.m_Print != null )
            {
                System.Windows.Forms.PrintDialog pd1 = new System.Windows.Forms.PrintDialog();

                // With the PrintControl as the document, the dialog stores the chosen printer in
                // its PrinterSettings.
                pd1.Document  = this.m_Print;

                if( pd1.ShowDialog() == DialogResult.OK )
                {
                    // Applied only after OK and before Print: landscape with margins of 10
                    // hundredths of an inch on every side. Cancelling prints nothing.
                    this.m_Print.DefaultPageSettings.Landscape    = true;
                    this.m_Print.DefaultPageSettings.Margins.Left = 10;
                    this.m_Print.DefaultPageSettings.Margins.Top  = 10;
                    this.m_Print.DefaultPageSettings.Margins.Right  = 10;
                    this.m_Print.DefaultPageSettings.Margins.Bottom = 10;
                    this.m_Print.Print();
                }
            }

        } //End pictureBox2_DoubleClick


        //==========================================================
        // pictureBox2_MouseEnter
        //==========================================================
        private void pictureBox2_MouseEnter( System.Object sender, System.EventArgs e )
        {
            this.StartToolTip();

        } //End pictureBox2_MouseEnter

        //==========================================================
        // pictureBox2_MouseLeave
        //==========================================================
        private void pictureBox2_MouseLeave( System.Object sender, System.EventArgs e )
        {
           this.StopToolTip();

        } //End pictureBox2_MouseLeave

        //==========================================================
        // timerToolTip_Tick
        //==========================================================
        private void timerToolTip_Tick( System.Object sender, System.EventArgs e )
        {
            this.timerToolTip.Enabled = false;

            // MousePosition is in screen coordinates; converting it places the tip relative to
            // pictureBox2.
            Point pt = this.pictureBox2.PointToClient( System.Windows.Forms.Control.MousePosition );

            // The tooltip is non-null here, because the timer only runs after StartToolTip creates
            // it, and StopToolTip disables the timer before nulling it.
            this.m_hToolTip.IsBalloon = true;
            
            // Offset 14 pixels left and 42 up from the cursor: a cursor at (200, 100) puts the
            // balloon at (186, 58).
            this.m_hToolTip.Show( "Double click on the picture to print the System Connections", this.pictureBox2, pt.X - 14, pt.Y - 42, TOOL_TIP_TIMEOUT_TO_HIDE );

        } //End function timerToolTip_Tick

        //****************************************
        // HELPER MEMBER FUNCTIONS
        //****************************************

        //=========================================================
        // StartToolTip
        //=========================================================
        private void StartToolTip()
        {
            // Stopping first disposes any tooltip left from an earlier hover, so at most one
            // exists at a time.
            this.StopToolTip();

            this.timerToolTip.Interval = SystemConnections.TOOL_TIP_TIMEOUT_TO_SHOW;
            this.timerToolTip.Enabled  = true;

            this.m_hToolTip            = new System.Windows.Forms.ToolTip( this.components );

            // Registering an empty text shows no automatic tip; the balloon comes only from the
            // timer's Show call.
            this.m_hToolTip.SetToolTip( this.pictureBox2, "" );

        } //End StartToolTip

        //=========================================================
        // StopToolTip
        //=========================================================
        private void StopToolTip()
        {
            // The timer goes off first, so a tick cannot reach a tooltip that is being disposed.
            this.timerToolTip.Enabled = false;

            if ( this.m_hToolTip != null )
            {
                this.m_hToolTip.Dispose();
            }

            this.m_hToolTip = null;

            GC.Collect();

        } //End StopToolTip


        #endregion

    } //End class SystemConnections

} //End namespace IntelliFile4
