using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace IntelliFile4
{
    /// <summary>
    /// Summary description for UserControlBase.
    /// </summary>
    public class UserControlBase : UserControl
    {
        public foMainForm	  m_pMainForm;   // to be accessible in derived classes

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor skips InitializeComponent and leaves MainForm null, so MSUDS throws
        /// until MainForm is assigned.
        /// </summary>
        public UserControlBase()
        {
            // AllPaintingInWmPaint with double buffering paints in one pass from an off-screen
            // buffer. ResizeRedraw repaints the whole control on every resize instead of only the
            // newly exposed strip.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer |
                    ControlStyles.OptimizedDoubleBuffer |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.UserPaint, true);
        }

        public UserControlBase (foMainForm mainForm)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Styles are applied after InitializeComponent, so they hold whatever the designer
            // code sets.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint, true);
            MainForm = mainForm;
        }

        // override these two functions in derived classes
        public virtual void GetInfoFromMSU()
        {
            // In dereved classes, populate controls with data from MSU 
        }

        public virtual void SetInfoInMSU()
        {
            // In derived classes, save control into MSU
        }
        /// <summary>
        /// Hook for derived classes to reset their fields; GetInfoFromMSU in derived classes calls
        /// it before repopulating.
        /// </summary>
        public virtual void ClearDataFields()
        {
           
        }

        public foMainForm MainForm
        {
            set
            {
                m_pMainForm = value;
            }
            get
            {
                return m_pMainForm;
            }
        }

        // instead of refer to MSU everywhere, using one character difference
        // note that draw Label thing is not regular data type
        // but more data convenience, Datastore doesn't know how about Label
        // ONLY use it for draw label, all other information are string
        public JalviNo.IC2.MSU MSUDS
        {
            get
            {
                // Read through MainForm on every access, so it always follows the MSU the main
                // form holds now; callers check it for null.
                return MainForm.m_pMSU;
            }
        }
        #region Form Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            
            base.OnPaint(e);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.Name = "UserControlBase";
            this.Size = new System.Drawing.Size(320, 179);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
