/*
 * Builds a new infrared command set for one device and lets the user learn, import, test, clear
 * and rename its codes before it is saved. Setting FilePath runs LoadFile. LoadFile creates a
 * RemoteControl holding one empty IRKey per shown template command, wraps each key in an
 * IRDrawItem, and adds a separator item after each template group. m_aIRs holds these items in
 * grid-row order, and each grid row also stores its own item, so handlers read the row's item back
 * through GetItemObject. The button handlers change the shared IRKey objects in place and then
 * redraw the waveforms and refresh the row. The Modified setter keeps the owner's title and save
 * menus in step. Saving writes m_NilesIR through FileImport.
 */
#region using block
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#endregion

using PriroBex;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl.XmlFiles;
using DravaNor.RemoteControl;

namespace IRCapture
{
	/// <summary>
	/// Grid-based editor page hosted by IRCaptureForm. Its state lives in m_NilesIR (the key data)
	/// and m_aIRs (one draw item per grid row), and both must be rebuilt together, as LoadFile and
	/// AddNewCommand do.
	/// </summary>
	public class IRNewPage : System.Windows.Forms.UserControl
	{
        #region Attributes Block
        /// <summary>
        /// Minimum number of grid rows. ShowKeyNewIR uses the larger of this and the item count, so
        /// 10 items give 23 rows with rows 10 to 22 disabled, while 40 items give 40 rows.
        /// </summary>
        private const int MAX_NEW_ROW_TO_SHOW = 23;
        /// <summary>
        /// Exclusive upper bound of the custom key-code search, which starts at 210, so codes 210
        /// through 255 (46 values) can be handed out.
        /// </summary>
        private const int MAX_KEYCODE_VALUE = 256;
        /// <summary>
        /// How many failed download attempts PerformTest allows while the dongle is still present
        /// before it gives up.
        /// </summary>
        private const int MAX_RETRIES_TEST = 3;
        /// <summary>
        /// Tooltip texts that timerNewIR_Tick shows after the pointer has rested 700 ms on a
        /// control. Each stays up for 7000 ms.
        /// </summary>
        private const string TOOLTIP_BUTTON_LEARN = "Click to learn a specific key.\nYou must select the item to learn.";
        private const string TOOLTIP_BUTTON_LEARN_TO_END = "Click to learn multiple IR codes.\nYou must select the item to begin with.\nAfter you learn an item, it will continue to the next item.";
        private const string TOOLTIP_BUTTON_IMPORT_HEX = "Click to Import an IR Hexadecimal Code.\nYou must select the item to import.";
        private const string TOOLTIP_BUTTON_TEST = "Click to Test an existent IR Code.\nYou must select the item to test.";
        private const string TOOLTIP_BUTTON_CLEAR = "Click to Clear an existent IR Code.\nYou have to select the item to be cleared.";
        private const string TOOLTIP_GRID = "Click to select and item.\nAfter you select an item the buttons will allow to Learn,\nLearn to End, Import Hex, Test and Clear.";

        /// <summary>
        /// Supplies the dongle, template library, directories, menus and window title. The
        /// parameterless constructor leaves it null, and most members read it.
        /// </summary>
        private IRCaptureForm m_Owner;
        /// <summary>
        /// Set only through FilePath. SaveFile and SaveAsFile build a Brand_Type_Model.NIR name
        /// instead when it equals "".
        /// </summary>
        private string m_strFilePath;

        /// <summary>
        /// The code set being edited, created fresh in LoadFile. Its IRList entries are the same
        /// IRKey objects the draw items reference, so changing a row's key changes what SaveFile
        /// writes.
        /// </summary>
        private DravaNor.RemoteControl.RemoteControl m_NilesIR;
        /// <summary>
        /// Grid row i shows m_aIRs[i]. An item whose ObjectItem and IRKey are both null is a group
        /// separator and is drawn as a disabled row.
        /// </summary>
        private System.Collections.ArrayList m_aIRs;

        /// <summary>
        /// Parsed from the owner's FilenameBTM by LoadFile, shown in the three header labels and
        /// used in the default file name.
        /// </summary>
        private string m_strBrand;
        private string m_strType;
        private string m_strModel;

        private bool m_bModified;
        /// <summary>
        /// Passed to the learn dialog. Reset to false each time FilePath is set.
        /// </summary>
        private bool m_bEnabledToggleCapture;
        /// <summary>
        /// Carrier frequency handed to the learn dialog. It is 0 after FilePath is set and changes
        /// only through SetFrequency or the property.
        /// </summary>
        private int m_iCarrierFrequency;

        /// <summary>
        /// Repeats still to send during a held test. timerNewRepeat_Tick counts it down and
        /// timerNewButton refills it from m_iRepeatCountMem.
        /// </summary>
        private int m_iRepeatCount;
        /// <summary>
        /// Currently selected row, or -1. m_iPrevRow keeps the one before it and m_iCurrCol the
        /// last clicked column, also -1 when unset.
        /// </summary>
        private int m_iCurrRow;
        private int m_iPrevRow;
        private int m_iCurrCol;

        private System.Windows.Forms.ToolTip	m_hToolTip;
        /// <summary>
        /// Which control the live tooltip belongs to. DestroyToolTip uses it to know what to hide.
        /// </summary>
        private EnIRControls					m_enCurrControl;

        /// <summary>
        /// Plays and stops the "Beam" clip during tests. It is null when built by the parameterless
        /// constructor.
        /// </summary>
        private Sound							m_Sound;
        /// <summary>
        /// Set while the Test button is held down. PerformTest clears it once a blast has started,
        /// and MouseUp clears it on release.
        /// </summary>
        private bool							m_bTesting;
        /// <summary>
        /// True only while PerformTest runs. m_bPerformTestDone marks that it has finished for the
        /// current press, so MouseUp does not start a second test.
        /// </summary>
        private bool                            m_bPerformTestInProgress;
        private bool                            m_bPerformTestDone;
        /// <summary>
        /// TimesToRepeat of the key under test. timerNewButton copies it back into m_iRepeatCount.
        /// </summary>
        private int                             m_iRepeatCountMem;

        private System.Windows.Forms.Label labelNewIRModel;
        private System.Windows.Forms.Label labelNewIRType;
        private System.Windows.Forms.Label labelNewIRBrand;
        private ZalvazoShape nilesShape12;
        private ZalvazoShape nilesShape11;
        private ZalvazoShape nilesShape10;
        private ZalvazoShape nilesShape4;
        private ZalvazoShape nilesShape6;
        private ZalvazoShape nilesShape7;
        private ZalvazoShape nilesShape8;
        private ZalvazoShape nilesShape9;
        private PriroBex.ZalvazoXGrid gridNewIR;
        private System.Windows.Forms.Panel panelDraw;
        private System.Windows.Forms.Label labelNewWaveformIR;
        private PriroBex.ZalvazoButton buttonNewLearn;
        private PriroBex.ZalvazoButton buttonNewLearnToEnd;
        private PriroBex.ZalvazoButton buttonNewImportHex;
        private System.Windows.Forms.TextBox textBoxNewHexCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private PriroBex.ZalvazoButton buttonNewExit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private PriroBex.ZalvazoButton buttonClear;
        private PriroBex.ZalvazoButton buttonNewTest;
        /// <summary>
        /// Once true, DidDataChange returns at once, so leaving through Exit never marks the page
        /// modified.
        /// </summary>
        private bool m_ExitButtonClicked = false;
        private System.Windows.Forms.Timer timerNewIR;
        /// <summary>
        /// Its interval is set to the key's RepeatTime. Each tick sends one repeat space until the
        /// count runs out.
        /// </summary>
        private System.Windows.Forms.Timer timerNewRepeat;
        /// <summary>
        /// Fires every 108 ms while a test blast runs and refills the repeat count, so repeats keep
        /// going while the button is held.
        /// </summary>
        private System.Windows.Forms.Timer timerNewButton;
        /// <summary>
        /// Used only in semi-auto mode: after an arrow key it waits 1 s, then starts Learn on the
        /// newly selected row once that row has a key.
        /// </summary>
        private System.Windows.Forms.Timer timerKeyPress;

        #endregion

        #region Property
        /// <summary>
        /// Set by the Exit button, read by DidDataChange, and writable by the owner to reset it.
        /// </summary>
        public bool exitButtonClicked
        {
            get
            {
                return m_ExitButtonClicked;
            }
            set
            {
                m_ExitButtonClicked = value;
            }
        }

		/// <summary>
		/// When true, Up/Down in the grid arm timerKeyPress, and Learn gives focus back to the grid
		/// so the user can keep stepping through rows.
		/// </summary>
		public bool semiAutoLearnIRMode
		{
			get 
			{
				return semiAutoLearnIR;
			}
			set 
			{
				semiAutoLearnIR = value;
			}
		}

		private bool semiAutoLearnIR = false;
		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// Owns the four timers and every tooltip created in CreateToolTip, and is disposed with
		/// the control.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the page without an owner or sound player. Members that use m_Owner or m_Sound
        /// need the other constructor.
        /// </summary>
        public IRNewPage()
        {
            InitializeComponent();

            m_Owner							= null;
            m_NilesIR						= null;
            m_bEnabledToggleCapture         = false;
            m_iCarrierFrequency             = 0;
            m_iRepeatCount                  = 0;
            m_strBrand						= "";
            m_strType						= "";
            m_strModel						= "";        
            m_bModified						= false;
            m_iCurrRow                      = -1;
            m_iPrevRow                      = -1;
            m_iCurrCol                      = -1;
            m_enCurrControl					= EnIRControls.CTRL_NONE;
            m_hToolTip						= null;
            
            m_Sound							= null;
            m_bTesting					    = false;
            m_bPerformTestInProgress        = false;
            m_bPerformTestDone              = false;  
            m_iRepeatCountMem               = 0;
            
            // FreeIRMemory always leaves an empty list, so m_aIRs is not null after construction.
            FreeIRMemory();
            // Replaces the bluebox image that InitializeComponent assigns.
            pictureBox1.Image = global::IRCapture.Properties.Resources.blackbox;
        }
        
        /// <summary>
        /// Normal constructor. It keeps the owner and creates the sound player from the owner's
        /// directory and audio clip map.
        /// </summary>
        public IRNewPage(IRCaptureForm owner)
		{
			this.InitializeComponent();
			m_Owner						    = owner;
			m_NilesIR					    = null;
			m_bEnabledToggleCapture         = false;
			m_iCarrierFrequency				= 0;
			m_iRepeatCount					= 0;
			m_strBrand					    = "";
			m_strType					    = "";
			m_strModel					    = "";        
			m_bModified					    = false;
			m_iCurrRow                      = -1;
			m_iPrevRow                      = -1;
			m_iCurrCol                      = -1;
			m_enCurrControl				    = EnIRControls.CTRL_NONE;
			m_hToolTip					    = null;
            
			m_Sound						    = new Sound(m_Owner.CurrentDirectory, m_Owner.AudioClipMap);
			m_bTesting					    = false;
			m_bPerformTestInProgress        = false;
			m_bPerformTestDone              = false;   
			m_iRepeatCountMem               = 0;
            
			FreeIRMemory();
            pictureBox1.Image = global::IRCapture.Properties.Resources.blackbox;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the managed path disposes the container, which also disposes the timers and
			// tooltips it holds.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Component Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires their events. The grid's GridMouseDown and
        /// MouseDown both go to gridNewIR_MouseDown, the action buttons' MouseEnter/MouseLeave
        /// drive the tooltips, and Test works through MouseDown/MouseUp rather than Click. The code
        /// uses column 0 as the active check, 1 for the template name, 2 for the editable key name,
        /// 3 for the toggle flag and 4 for the carrier.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelNewIRModel = new System.Windows.Forms.Label();
            this.labelNewIRType = new System.Windows.Forms.Label();
            this.labelNewIRBrand = new System.Windows.Forms.Label();
            this.nilesShape12 = new PriroBex.ZalvazoShape();
            this.nilesShape11 = new PriroBex.ZalvazoShape();
            this.nilesShape10 = new PriroBex.ZalvazoShape();
            this.nilesShape4 = new PriroBex.ZalvazoShape();
            this.nilesShape6 = new PriroBex.ZalvazoShape();
            this.nilesShape7 = new PriroBex.ZalvazoShape();
            this.nilesShape8 = new PriroBex.ZalvazoShape();
            this.nilesShape9 = new PriroBex.ZalvazoShape();
            this.gridNewIR = new PriroBex.ZalvazoXGrid();
            this.panelDraw = new System.Windows.Forms.Panel();
            this.labelNewWaveformIR = new System.Windows.Forms.Label();
            this.buttonNewLearn = new PriroBex.ZalvazoButton();
            this.buttonNewLearnToEnd = new PriroBex.ZalvazoButton();
            this.buttonNewImportHex = new PriroBex.ZalvazoButton();
            this.textBoxNewHexCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonNewExit = new PriroBex.ZalvazoButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.buttonClear = new PriroBex.ZalvazoButton();
            this.buttonNewTest = new PriroBex.ZalvazoButton();
            this.timerNewIR = new System.Windows.Forms.Timer(this.components);
            this.timerNewRepeat = new System.Windows.Forms.Timer(this.components);
            this.timerNewButton = new System.Windows.Forms.Timer(this.components);
            this.timerKeyPress = new System.Windows.Forms.Timer(this.components);
            this.panelDraw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNewIRModel
            // 
            this.labelNewIRModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNewIRModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewIRModel.Location = new System.Drawing.Point(324, 145);
            this.labelNewIRModel.Name = "labelNewIRModel";
            this.labelNewIRModel.Size = new System.Drawing.Size(142, 27);
            this.labelNewIRModel.TabIndex = 30;
            this.labelNewIRModel.Text = "label3";
            this.labelNewIRModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewIRType
            // 
            this.labelNewIRType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNewIRType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewIRType.Location = new System.Drawing.Point(169, 145);
            this.labelNewIRType.Name = "labelNewIRType";
            this.labelNewIRType.Size = new System.Drawing.Size(142, 27);
            this.labelNewIRType.TabIndex = 28;
            this.labelNewIRType.Text = "label2";
            this.labelNewIRType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewIRBrand
            // 
            this.labelNewIRBrand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNewIRBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewIRBrand.Location = new System.Drawing.Point(14, 145);
            this.labelNewIRBrand.Name = "labelNewIRBrand";
            this.labelNewIRBrand.Size = new System.Drawing.Size(142, 27);
            this.labelNewIRBrand.TabIndex = 26;
            this.labelNewIRBrand.Text = "label1";
            this.labelNewIRBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape12
            // 
            this.nilesShape12.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape12.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape12.Cut = 2;
            this.nilesShape12.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape12.ForeColor = System.Drawing.Color.White;
            this.nilesShape12.Location = new System.Drawing.Point(324, 128);
            this.nilesShape12.Name = "nilesShape12";
            this.nilesShape12.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape12.Size = new System.Drawing.Size(142, 18);
            this.nilesShape12.TabIndex = 29;
            this.nilesShape12.Text = "Model";
            this.nilesShape12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape11
            // 
            this.nilesShape11.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape11.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape11.Cut = 2;
            this.nilesShape11.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape11.ForeColor = System.Drawing.Color.White;
            this.nilesShape11.Location = new System.Drawing.Point(169, 128);
            this.nilesShape11.Name = "nilesShape11";
            this.nilesShape11.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape11.Size = new System.Drawing.Size(142, 18);
            this.nilesShape11.TabIndex = 27;
            this.nilesShape11.Text = "Type";
            this.nilesShape11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape10
            // 
            this.nilesShape10.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape10.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape10.Cut = 2;
            this.nilesShape10.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape10.ForeColor = System.Drawing.Color.White;
            this.nilesShape10.Location = new System.Drawing.Point(14, 128);
            this.nilesShape10.Name = "nilesShape10";
            this.nilesShape10.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape10.Size = new System.Drawing.Size(142, 18);
            this.nilesShape10.TabIndex = 25;
            this.nilesShape10.Text = "Brand";
            this.nilesShape10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape4
            // 
            this.nilesShape4.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape4.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape4.Cut = 4;
            this.nilesShape4.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape4.ForeColor = System.Drawing.Color.White;
            this.nilesShape4.Location = new System.Drawing.Point(10, 179);
            this.nilesShape4.Name = "nilesShape4";
            this.nilesShape4.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape4.Size = new System.Drawing.Size(31, 29);
            this.nilesShape4.TabIndex = 31;
            this.nilesShape4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape6
            // 
            this.nilesShape6.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape6.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape6.Cut = 4;
            this.nilesShape6.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape6.ForeColor = System.Drawing.Color.White;
            this.nilesShape6.Location = new System.Drawing.Point(385, 179);
            this.nilesShape6.Name = "nilesShape6";
            this.nilesShape6.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape6.Size = new System.Drawing.Size(84, 29);
            this.nilesShape6.TabIndex = 35;
            this.nilesShape6.Text = "Carrier";
            this.nilesShape6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape7
            // 
            this.nilesShape7.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape7.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape7.Cut = 4;
            this.nilesShape7.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape7.ForeColor = System.Drawing.Color.White;
            this.nilesShape7.Location = new System.Drawing.Point(343, 179);
            this.nilesShape7.Name = "nilesShape7";
            this.nilesShape7.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape7.Size = new System.Drawing.Size(36, 29);
            this.nilesShape7.TabIndex = 34;
            this.nilesShape7.Text = "Tog";
            this.nilesShape7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape8
            // 
            this.nilesShape8.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape8.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape8.Cut = 4;
            this.nilesShape8.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape8.ForeColor = System.Drawing.Color.White;
            this.nilesShape8.Location = new System.Drawing.Point(196, 179);
            this.nilesShape8.Name = "nilesShape8";
            this.nilesShape8.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape8.Size = new System.Drawing.Size(141, 29);
            this.nilesShape8.TabIndex = 33;
            this.nilesShape8.Text = "Function";
            this.nilesShape8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape9
            // 
            this.nilesShape9.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape9.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape9.Cut = 4;
            this.nilesShape9.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape9.ForeColor = System.Drawing.Color.White;
            this.nilesShape9.Location = new System.Drawing.Point(47, 179);
            this.nilesShape9.Name = "nilesShape9";
            this.nilesShape9.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape9.Size = new System.Drawing.Size(143, 29);
            this.nilesShape9.TabIndex = 32;
            this.nilesShape9.Text = "Kestro Usage";
            this.nilesShape9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridNewIR
            // 
            this.gridNewIR.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridNewIR.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridNewIR.ColumnBackColorRegion = System.Drawing.Color.White;
            this.gridNewIR.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gridNewIR.ColumnForeColor = System.Drawing.Color.Black;
            this.gridNewIR.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.gridNewIR.ColumnWrap = false;
            this.gridNewIR.DoubleBufferingEnabled = true;
            this.gridNewIR.EdgeColor = System.Drawing.Color.Navy;
            this.gridNewIR.EditColumnWithF2 = 0;
            this.gridNewIR.EnableDrag = false;
            this.gridNewIR.EnableDrop = false;
            this.gridNewIR.EnableMouseWheel = true;
            this.gridNewIR.GridDesign = "22!0!6!Active!5!Active!33!Usage!0!Usage!147!Function!1!Function!147!Tog!0!Tog!43!Carrier!0!Carrier!84!Waveform!0!Waveform!400!";
            this.gridNewIR.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridNewIR.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.gridNewIR.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.gridNewIR.HeaderForeColor = System.Drawing.Color.Black;
            this.gridNewIR.HeaderWrap = true;
            this.gridNewIR.Location = new System.Drawing.Point(10, 211);
            this.gridNewIR.MaxRowDesign = 50;
            this.gridNewIR.Name = "gridNewIR";
            this.gridNewIR.SelectedIndex = -1;
            this.gridNewIR.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridNewIR.ShowSelected = true;
            this.gridNewIR.Size = new System.Drawing.Size(476, 489);
            this.gridNewIR.TabIndex = 36;
            this.gridNewIR.GridKeyDown += new PriroBex.SelectedKeyDownDeleg(this.gridNewIR_GridKeyDown);
            this.gridNewIR.GridMouseEnter += new PriroBex.SelectedClickDeleg(this.gridNewIR_GridMouseEnter);
            this.gridNewIR.GridTextBoxModified += new PriroBex.ModifyDeleg(this.gridNewIR_GridTextBoxModified);
            this.gridNewIR.m_SelIndexChanged += new PriroBex.SelectedIndexDeleg(this.gridNewIR_m_SelIndexChanged);
            this.gridNewIR.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.gridNewIR_MouseDown);
            this.gridNewIR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridNewIR_MouseDown);
            this.gridNewIR.GridMouseLeave += new PriroBex.SelectedClickDeleg(this.gridNewIR_GridMouseLeave);
            // 
            // panelDraw
            // 
            this.panelDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDraw.Controls.Add(this.labelNewWaveformIR);
            this.panelDraw.Location = new System.Drawing.Point(506, 299);
            this.panelDraw.Name = "panelDraw";
            this.panelDraw.Size = new System.Drawing.Size(500, 121);
            this.panelDraw.TabIndex = 37;
            // 
            // labelNewWaveformIR
            // 
            this.labelNewWaveformIR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNewWaveformIR.BackColor = System.Drawing.Color.Black;
            this.labelNewWaveformIR.Location = new System.Drawing.Point(3, 3);
            this.labelNewWaveformIR.Name = "labelNewWaveformIR";
            this.labelNewWaveformIR.Size = new System.Drawing.Size(492, 113);
            this.labelNewWaveformIR.TabIndex = 0;
            this.labelNewWaveformIR.Text = "label1";
            this.labelNewWaveformIR.Paint += new System.Windows.Forms.PaintEventHandler(this.labelNewWaveformIR_Paint);
            // 
            // buttonNewLearn
            // 
            this.buttonNewLearn.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewLearn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewLearn.ForeColor = System.Drawing.Color.White;
            this.buttonNewLearn.Location = new System.Drawing.Point(506, 194);
            this.buttonNewLearn.Name = "buttonNewLearn";
            this.buttonNewLearn.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonNewLearn.Size = new System.Drawing.Size(94, 46);
            this.buttonNewLearn.TabIndex = 38;
            this.buttonNewLearn.Text = "Learn";
            this.buttonNewLearn.UseVisualStyleBackColor = true;
            this.buttonNewLearn.MouseLeave += new System.EventHandler(this.buttonNewLearn_MouseLeave);
            this.buttonNewLearn.Click += new System.EventHandler(this.buttonNewLearn_Click);
            this.buttonNewLearn.MouseEnter += new System.EventHandler(this.buttonNewLearn_MouseEnter);
            // 
            // buttonNewLearnToEnd
            // 
            this.buttonNewLearnToEnd.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewLearnToEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewLearnToEnd.ForeColor = System.Drawing.Color.White;
            this.buttonNewLearnToEnd.Location = new System.Drawing.Point(506, 246);
            this.buttonNewLearnToEnd.Name = "buttonNewLearnToEnd";
            this.buttonNewLearnToEnd.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonNewLearnToEnd.Size = new System.Drawing.Size(146, 46);
            this.buttonNewLearnToEnd.TabIndex = 39;
            this.buttonNewLearnToEnd.Text = "Learn to End";
            this.buttonNewLearnToEnd.UseVisualStyleBackColor = true;
            this.buttonNewLearnToEnd.MouseLeave += new System.EventHandler(this.buttonNewLearnToEnd_MouseLeave);
            this.buttonNewLearnToEnd.Click += new System.EventHandler(this.buttonNewLearnToEnd_Click);
            this.buttonNewLearnToEnd.MouseEnter += new System.EventHandler(this.buttonNewLearnToEnd_MouseEnter);
            // 
            // buttonNewImportHex
            // 
            this.buttonNewImportHex.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewImportHex.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewImportHex.ForeColor = System.Drawing.Color.White;
            this.buttonNewImportHex.Location = new System.Drawing.Point(888, 431);
            this.buttonNewImportHex.Name = "buttonNewImportHex";
            this.buttonNewImportHex.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonNewImportHex.Size = new System.Drawing.Size(118, 46);
            this.buttonNewImportHex.TabIndex = 40;
            this.buttonNewImportHex.Text = "Import Hex";
            this.buttonNewImportHex.UseVisualStyleBackColor = true;
            this.buttonNewImportHex.MouseLeave += new System.EventHandler(this.buttonNewImportHex_MouseLeave);
            this.buttonNewImportHex.Click += new System.EventHandler(this.buttonNewImportHex_Click);
            this.buttonNewImportHex.MouseEnter += new System.EventHandler(this.buttonNewImportHex_MouseEnter);
            // 
            // textBoxNewHexCode
            // 
            this.textBoxNewHexCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNewHexCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNewHexCode.Location = new System.Drawing.Point(502, 489);
            this.textBoxNewHexCode.Multiline = true;
            this.textBoxNewHexCode.Name = "textBoxNewHexCode";
            this.textBoxNewHexCode.Size = new System.Drawing.Size(500, 164);
            this.textBoxNewHexCode.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(503, 437);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(358, 50);
            this.label1.TabIndex = 42;
            this.label1.Text = "Copy or enter the Hex Code below and click \"Import Hex\"";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(690, 673);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 19);
            this.label2.TabIndex = 43;
            this.label2.Text = "Click \"Exit\" when done";
            // 
            // buttonNewExit
            // 
            this.buttonNewExit.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewExit.ForeColor = System.Drawing.Color.White;
            this.buttonNewExit.Location = new System.Drawing.Point(867, 661);
            this.buttonNewExit.Name = "buttonNewExit";
            this.buttonNewExit.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonNewExit.Size = new System.Drawing.Size(139, 39);
            this.buttonNewExit.TabIndex = 44;
            this.buttonNewExit.Text = "Exit";
            this.buttonNewExit.UseVisualStyleBackColor = true;
            this.buttonNewExit.Click += new System.EventHandler(this.buttonNewExit_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(7, 41, 122);
            this.label3.Location = new System.Drawing.Point(9, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(998, 95);
            this.label3.TabIndex = 45;
            this.label3.Text = "Choose a Command, Click \"Learn\" to Capture Just that Command, or Click \"Learn to End\" to Capture All Commands. When Available, Copy and Paste Hex Codes into the Box and Click \"Import Hex\"\r\n";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(802, 210);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(204, 82);
            this.label4.TabIndex = 46;
            this.label4.Text = "To modify or add IR Commands, the Infrared Capture Station must be connected to your computer";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IRCapture.Properties.Resources.bluebox;
            this.pictureBox1.Location = new System.Drawing.Point(805, 109);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(169, 90);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::IRCapture.Properties.Resources.remote_1_big;
            this.pictureBox2.Location = new System.Drawing.Point(619, 109);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(177, 131);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 48;
            this.pictureBox2.TabStop = false;
            // 
            // buttonClear
            // 
            this.buttonClear.BackColor = System.Drawing.Color.Transparent;
            this.buttonClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClear.ForeColor = System.Drawing.Color.White;
            this.buttonClear.Location = new System.Drawing.Point(506, 661);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonClear.Size = new System.Drawing.Size(94, 39);
            this.buttonClear.TabIndex = 49;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseEnter += new System.EventHandler(this.buttonClear_MouseEnter);
            // 
            // buttonNewTest
            // 
            this.buttonNewTest.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewTest.ForeColor = System.Drawing.Color.White;
            this.buttonNewTest.Location = new System.Drawing.Point(702, 246);
            this.buttonNewTest.Name = "buttonNewTest";
            this.buttonNewTest.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonNewTest.Size = new System.Drawing.Size(94, 46);
            this.buttonNewTest.TabIndex = 50;
            this.buttonNewTest.Text = "Test";
            this.buttonNewTest.UseVisualStyleBackColor = true;
            this.buttonNewTest.MouseLeave += new System.EventHandler(this.buttonNewTest_MouseLeave);
            this.buttonNewTest.Click += new System.EventHandler(this.buttonNewTest_Click);
            this.buttonNewTest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonNewTest_MouseDown);
            this.buttonNewTest.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonNewTest_MouseUp);
            this.buttonNewTest.MouseEnter += new System.EventHandler(this.buttonNewTest_MouseEnter);
            // 
            // timerNewIR
            // 
            this.timerNewIR.Tick += new System.EventHandler(this.timerNewIR_Tick);
            // 
            // timerNewRepeat
            // 
            this.timerNewRepeat.Tick += new System.EventHandler(this.timerNewRepeat_Tick);
            // 
            // timerNewButton
            // 
            this.timerNewButton.Interval = 108;
            this.timerNewButton.Tick += new System.EventHandler(this.timerNewButton_Tick);
            // 
            // timerKeyPress
            // 
            this.timerKeyPress.Tick += new System.EventHandler(this.timerKeyPress_Tick);
            // 
            // IRNewPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonNewTest);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonNewExit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxNewHexCode);
            this.Controls.Add(this.buttonNewImportHex);
            this.Controls.Add(this.buttonNewLearnToEnd);
            this.Controls.Add(this.buttonNewLearn);
            this.Controls.Add(this.labelNewIRModel);
            this.Controls.Add(this.labelNewIRType);
            this.Controls.Add(this.labelNewIRBrand);
            this.Controls.Add(this.nilesShape12);
            this.Controls.Add(this.nilesShape11);
            this.Controls.Add(this.nilesShape10);
            this.Controls.Add(this.nilesShape4);
            this.Controls.Add(this.nilesShape6);
            this.Controls.Add(this.nilesShape7);
            this.Controls.Add(this.nilesShape8);
            this.Controls.Add(this.nilesShape9);
            this.Controls.Add(this.gridNewIR);
            this.Controls.Add(this.panelDraw);
            this.Name = "IRNewPage";
            this.Size = new System.Drawing.Size(1016, 710);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IRNewPage_MouseDown);
            this.panelDraw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Method Block
        /// <summary>
        /// Disposes every draw item, drops the list and forces a collection, then always allocates
        /// a new empty list. It touches only the draw items, not the keys in m_NilesIR.
        /// </summary>
        private void FreeIRMemory()
        {   
            if ( m_aIRs != null )
            {
                foreach (IRDrawItem item in m_aIRs)
                {
                    item.Dispose();
                }
                
                m_aIRs.Clear();
                m_aIRs = null;
                GC.Collect();
            }

            m_aIRs = new ArrayList();
        }

        /// <summary>
        /// Does nothing. Tooltip teardown happens in DestroyToolTip.
        /// </summary>
        public void CloseToolTip()
        {
        }

        /// <summary>
        /// Calls DidDataChange first so a name still being typed in the grid counts as a change. It
        /// offers to save only when the page is modified and no Forze dongle is present, and it
        /// clears Modified whatever the user answers.
        /// </summary>
        public void ClosePage()
        {
            DidDataChange();
            if ( m_bModified == true )
            {
                if (m_Owner.Dongle.IsForzeDonglePresent == false)
                {
                    if (MessageBox.Show("You have new IR Data. Do you want to save?", "IR KeyCodes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SaveAsFile();
                    }
                }
            }
            Modified = false;
        }

        /// <summary>
        /// Write-only. Setting it resets toggle capture and carrier and clears Modified, then
        /// LoadFile rebuilds everything and sets Modified back to true.
        /// </summary>
        public string FilePath
        {
            set 
            {
                m_strFilePath                   = value;
                m_bEnabledToggleCapture         = false;
                m_iCarrierFrequency				= 0;
                Modified                        = false;
                LoadFile();
            }
        }

        /// <summary>
        /// Each set rebuilds the owner title from ApplicationTitle and Version and appends " -
        /// Modified" when true. The save menus are disabled only while the page is modified and a
        /// Forze dongle is present.
        /// </summary>
        public bool Modified
        {
            get
            {
                return m_bModified;
            }
            set
            {
                m_bModified = value;
                m_Owner.Text = m_Owner.ApplicationTitle + m_Owner.Version;
                if (m_bModified == true)
                {   
                    if (m_Owner.Dongle.IsForzeDonglePresent == true)
                    {
                        m_Owner.SaveMenu.Enabled = false;
                        m_Owner.SaveAsMenu.Enabled = false;
                    }
                    else
                    {                    
                        m_Owner.SaveMenu.Enabled = true;
                        m_Owner.SaveAsMenu.Enabled = true;
                    }
                    m_Owner.Text += " - Modified";
                }
                else
                {
                    m_Owner.SaveMenu.Enabled = true;
                    m_Owner.SaveAsMenu.Enabled = true;
                }
            }
        }

        public bool EnabledToggleCapture
        {
            get
            {
                return m_bEnabledToggleCapture;
            }
            set
            {
                m_bEnabledToggleCapture = value;
            }
        }

        public int CarrierFrequencyToCapture
        {
            get 
            {
                return m_iCarrierFrequency;
            }
            set
            {        
                m_iCarrierFrequency = value;
            }
        }

        /// <summary>
        /// Opens the frequency dialog preloaded with the current value. Only OK changes
        /// CarrierFrequencyToCapture.
        /// </summary>
        public void SetFrequency()
        {
            SetFrequencyDlgForm hSetFrequency = new SetFrequencyDlgForm( m_iCarrierFrequency );
            if ( hSetFrequency.ShowDialog( this ) == DialogResult.OK )
            {
                CarrierFrequencyToCapture = hSetFrequency.CarrierFrequency;
            }
            hSetFrequency.Dispose();
            hSetFrequency = null;
            GC.Collect();
        }

        /// <summary>
        /// Lets the dialog edit m_NilesIR by reference, then rebuilds every row. First each shown
        /// template command is matched to the first key whose KeyCode equals its Id, and a
        /// separator follows each group. Then every key that matched no template command is
        /// appended as a row without a FileItem.
        /// </summary>
        public void AddNewCommand()
        {
            AddNewCommandForm hNewCommand = new AddNewCommandForm(ref m_NilesIR);
            hNewCommand.ShowDialog( this );
            FreeIRMemory();  

            // Largest time over all keys. It is passed to every draw item built here.
            uint tMax                       = m_NilesIR.GetMaxTimeInMicroseconds;
            gridNewIR.RemoveRows();
            foreach (FileItem item in m_Owner.LibraryTemplateNewDev.Data)
            {
                foreach (FileItem child in item.List)
                {   
                    if ( child.ShowInList == true )
                    {
                        int index = 0;
                        bool isFound = false;

                        // Stops at the first key with that code. A later key with the same code is
                        // still counted as found by the second pass, because that pass matches on
                        // code alone.
                        while (  index < m_NilesIR.IRList.Count && isFound == false)
                        { 
                            IRKey iritem = m_NilesIR.IRList[index] as IRKey;
                            if ( iritem.KeyCode == child.Id )
                            {
                                IRDrawItem ir = null;   
                                // Keys without a valid carrier get -1,-1 instead of the waveform
                                // label size.
                                if ( iritem.ValidCarrierFrequency() == true )
                                {
                                    ir = new IRDrawItem( iritem, child, tMax, this.labelNewWaveformIR.ClientRectangle.Width, this.labelNewWaveformIR.ClientRectangle.Height ); 
                                }
                                else
                                {
                                    ir = new IRDrawItem( iritem, child, tMax, -1, -1 );
                                }

                                m_aIRs.Add( ir );
                                isFound = true;
                            }
                            index++;
                        }

                        // A template command with no key yet still gets a row, showing only its
                        // template name.
                        if ( isFound == false )
                        {
                            IRDrawItem ir = null;
                			ir = new IRDrawItem( null, child, tMax, this.labelNewWaveformIR.ClientRectangle.Width, this.labelNewWaveformIR.ClientRectangle.Height );
                			
                            m_aIRs.Add( ir );
                        }
                    }
                }
                // Group separator, drawn as a disabled row by ShowKeyNewIR.
                IRDrawItem label = new IRDrawItem(null, null, 0, -1, -1 );
                m_aIRs.Add( label );
            }

            // Second pass. For example, if the dialog added a key with code 215 and no template
            // command has Id 215, it becomes an extra row after the last separator.
            int i = 0;
            while ( i < m_NilesIR.IRList.Count  )
            {
                IRKey iritem = m_NilesIR.IRList[i] as IRKey;
                int j = 0; 
                bool isFound = false;
                while( j < m_aIRs.Count && isFound == false )
                {
                    IRDrawItem iritem2  = m_aIRs[j] as IRDrawItem;
                    FileItem fileitem = iritem2.ObjectItem as FileItem;
                    if ( fileitem != null )
                    {
                        if ( fileitem.Id == iritem.KeyCode )
                        {
                            isFound = true; 
                        }
                    }
                    j++;
                }

                if ( isFound == false )
                {
                    IRDrawItem ir = null;
				    ir = new IRDrawItem( iritem, null, tMax, this.labelNewWaveformIR.ClientRectangle.Width, this.labelNewWaveformIR.ClientRectangle.Height );
                    m_aIRs.Add( ir );
                }
                i++;
            }
            ShowKeyNewIR(); 

            // The dialog is disposed only after the rows are rebuilt from the data it changed.
            hNewCommand.Dispose();
            hNewCommand = null;
            GC.Collect();
        }

        /// <summary>
        /// Saves without asking. With no path set, brand "Brand1", type "TV" and model "M100" give
        /// CurrentDirectory\IR Files\Brand1_TV_M100.NIR.
        /// </summary>
        public void SaveFile()
        {
            string strFileName = "";
            if ( m_strFilePath == "" )
            {
                strFileName = m_Owner.CurrentDirectory + "\\IR Files\\" + m_strBrand + "_" + m_strType + "_" + m_strModel + ".NIR"; 
            }
            else
            {
                strFileName = m_strFilePath;
            }
            SaveFile( strFileName );
        }

        /// <summary>
        /// Uses the same default name as SaveFile but lets the user choose. The dialog opens in the
        /// process's current directory, not the owner's. Cancel leaves Modified as it was, and any
        /// exception from the dialog or the save is shown in a message box.
        /// </summary>
        public void SaveAsFile()
        {
            string strFileName = "";
            if ( m_strFilePath == "" )
            {
                strFileName = m_Owner.CurrentDirectory + "\\IR Files\\" + m_strBrand + "_" + m_strType + "_" + m_strModel + ".NIR"; 
            }
            else
            {
                strFileName = m_strFilePath;
            }

            SaveFileDialog SFileDlg = new SaveFileDialog();
            SFileDlg.InitialDirectory = System.Environment.CurrentDirectory + "\\IR Files";
            SFileDlg.Filter = "IR Files (*.nir)|*.nir|All files (*.*)|*.*";
            SFileDlg.FilterIndex = 1 ;
            SFileDlg.RestoreDirectory = true;
            SFileDlg.FileName = strFileName;
            try
            {
                if (SFileDlg.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(SFileDlg.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes any existing file first and then writes the whole set. Modified is cleared only
        /// if the write returns without throwing.
        /// </summary>
        public void SaveFile( string strFilename )
        {
            System.IO.File.Delete( strFilename );
            FileImport.WriteRemoteControlFile( strFilename, ref m_NilesIR );
            Modified    = false;
        }

        /// <summary>
        /// Does not read m_strFilePath. It builds a new, empty set from the template instead: each
        /// shown child command gets an IRKey with KeyCode = Id and Name = Param2, shared between
        /// m_NilesIR and its draw item.
        /// </summary>
        private void LoadFile()
        {
            FreeIRMemory();
            m_Owner.ExtractBandTypeAndModel( m_Owner.FilenameBTM, ref m_strBrand, ref m_strType, ref m_strModel );   
            labelNewIRBrand.Text    = m_strBrand;
            labelNewIRType.Text     = m_strType;
            labelNewIRModel.Text    = m_strModel;
 
            m_NilesIR = new DravaNor.RemoteControl.RemoteControl();

            if ( m_NilesIR != null )
            {
                uint tMax               = m_NilesIR.GetMaxTimeInMicroseconds;

                gridNewIR.RemoveRows();

                foreach (FileItem item in m_Owner.LibraryTemplateNewDev.Data)
                {
                    foreach (FileItem child in item.List)
                    {
                        if ( child.ShowInList == true )
                        {
                            IRDrawItem ir   = null;
                            IRKey iritem     = new IRKey();
                            m_NilesIR.IRList.Add( iritem );
							iritem.KeyCode	= child.Id;
                            iritem.Name     = child.Param2;
                			ir = new IRDrawItem( iritem, child, tMax, this.labelNewWaveformIR.ClientRectangle.Width, this.labelNewWaveformIR.ClientRectangle.Height );
                            
                            m_aIRs.Add( ir );
                            
                        }
                    }
                    // One separator item after every template group, including the last one.
                    IRDrawItem label = new IRDrawItem(null, null, 0, -1, -1 );
                    m_aIRs.Add( label );
                }
                
                ShowKeyNewIR(); 
                // Actions stay disabled until a row is selected, because the selection handler
                // turns them back on.
                buttonNewLearn.Enabled              = false;
                buttonNewLearnToEnd.Enabled         = false;
                buttonNewImportHex.Enabled          = false;
                buttonNewTest.Enabled               = false;
                buttonClear.Enabled                 = false;
                textBoxNewHexCode.Enabled          	= false;
                textBoxNewHexCode.Text              = ""; 
                // A freshly built set counts as unsaved, so ClosePage will offer to save it.
                Modified                            = true;       
            }
        }

        /// <summary>
        /// Sets the grid height, fills rows in m_aIRs order, and disables separator rows and the
        /// padding rows past the last item. Row indexes must match m_aIRs indexes, because
        /// NextGridItem and the handlers rely on it.
        /// </summary>
        private void ShowKeyNewIR()
        {
           
            int itemIndex               = 0;

            if ( m_aIRs.Count >= MAX_NEW_ROW_TO_SHOW )
            {
                gridNewIR.MaxRowDesign = m_aIRs.Count;
            }
            else
            {
                gridNewIR.MaxRowDesign  = MAX_NEW_ROW_TO_SHOW;
            }


            foreach ( IRDrawItem item in m_aIRs )
            {
                if (item.ObjectItem == null && item.IRKey == null)
                {
                    gridNewIR.DisableRow(itemIndex);
                }
                else
                {
                    RefreshRowData(itemIndex, item);
                }
                itemIndex++;
            }

            while ( itemIndex < gridNewIR.Count )
            {
                gridNewIR.DisableRow( itemIndex );
                itemIndex++;
            }
        }

        /// <summary>
        /// Clears the check and columns 2 to 4 first, so a row whose key was removed keeps none of
        /// its old values. A row is checked and shows its carrier only when ValidCarrierFrequency
        /// holds, and shows "Y" in the toggle column when it has any toggle or repeat-toggle code.
        /// Storing the item as the row object is what GetItemObject later returns.
        /// </summary>
        private void RefreshRowData( int row, IRDrawItem item )
        {
            FileItem fileItem       = (FileItem) item.ObjectItem;
            gridNewIR.SetItemCheck( row, 0, false );
            gridNewIR.SetItemText( row, 2, "");
            gridNewIR.SetItemText( row, 3, "");
            gridNewIR.SetItemText( row, 4, "");

            if (fileItem != null)
            {
                gridNewIR.SetItemText( row, 1,  fileItem.Param2 );
            }

            if ( item.IRKey != null )
            {
                IRKey irKey = item.IRKey;
                gridNewIR.SetItemText( row, 2, irKey.Name );
                if (irKey.ValidCarrierFrequency() == true)
                {
                    gridNewIR.SetItemCheck( row, 0, true );
                    gridNewIR.SetItemText( row, 4, irKey.CarrieFrequency );
                }

                if ( irKey.CodeToggle.Count > 0 || irKey.RepeatCodeToggle.Count > 0 )
                {
                    gridNewIR.SetItemText( row, 3, "Y" );
                }
            }
            gridNewIR.SetItemObject( row, item );
        }

        /// <summary>
        /// Returns the lowest code from 210 to 255 that no key in IRList uses, or -1 when all 46
        /// are taken. For example, with keys 210 and 211 present it returns 212.
        /// </summary>
        private int GetCustomKeyCodeAvailable()
        {
            int customKeyCode       = -1;
            bool isFound            = false;
            bool isDuplicated       = false;
            int i                   = 0; 
            int j                   = 0;
            
            i                   = 210;
            while ( i < IRNewPage.MAX_KEYCODE_VALUE && isFound == false )
            {
                int iCount          = m_NilesIR.IRList.Count;
                j                   = 0;
                isDuplicated        = false;
                while ( j < iCount && isDuplicated == false )
                {
                    IRKey irkey = m_NilesIR.IRList[j] as IRKey;
                    if ( irkey != null )
                    {
                        if ( irkey.KeyCode == i  )
                        {
                            isDuplicated = true;
                        }
                    }
                    j++;
                }
                if ( isDuplicated == false )
                {
                    customKeyCode = i;
                    isFound = true;
                }
                i++;
            }
            return customKeyCode;
        }
        #endregion

        #region Event Block
        /// <summary>
        /// Applies an in-grid text edit. The row and column come from the editor's Tag, "row,col",
        /// so "7,2" means row 7, column 2. Only column 2, the key name, is stored. A row without an
        /// item is blanked, and a row without a key gets a new one added to IRList, coded from its
        /// template Id or the next free custom code. An edit in any other column blanks that row's
        /// column 2.
        /// </summary>
        private void gridNewIR_GridTextBoxModified(object sender)
        {
            int rowAvailable;
            ListBox cnt = sender as ListBox;

            if (m_iPrevRow == -1)
            {
                rowAvailable = m_iCurrRow;
            }
            else
            {
                rowAvailable = m_iPrevRow;
            }
            
            string tag = cnt.Tag as string;
            int pos = tag.IndexOf(",");
            rowAvailable = Convert.ToInt32(tag.Substring(0, pos));
            m_iCurrCol = Convert.ToInt32(tag.Substring(pos + 1, tag.Length - pos - 1 ));

            if (rowAvailable != -1 && m_iCurrCol != -1 )
            {
                switch ( m_iCurrCol )
                {
                    case 2:
                        System.Console.WriteLine("GridTextBoxModified");
                        IRDrawItem item = (IRDrawItem) gridNewIR.GetItemObject( rowAvailable );
                        if ( item == null )
                        {
                            gridNewIR.SetItemText( rowAvailable, 2, "" );
                        }
                        else
                        {
                            IRKey irkey = item.IRKey;
                            if ( irkey == null )
                            {
                                IRKey irKey = new IRKey();
                                m_NilesIR.IRList.Add( irKey );
                                item.IRKey = irKey;
                                if ( item.ObjectItem == null )
                                {
                                    irKey.KeyCode = GetCustomKeyCodeAvailable();
                                }
                                else
                                {
                                    irKey.KeyCode = ((FileItem) item.ObjectItem).Id;
                                }
                                irKey.Name = gridNewIR.GetItemText( rowAvailable, m_iCurrCol );
                            }
                            else
                            {
                                irkey.Name = gridNewIR.GetItemText( rowAvailable, m_iCurrCol );
                            }
                            Modified = true;
                        }
                        break;
                    default:
                        gridNewIR.SetItemText(rowAvailable, 2, "");
                        break; 
                }
            }
            else
            {
                gridNewIR.SetItemText(rowAvailable, 2, "");
            }
            // Reset so DidDataChange does not apply the same edit again.
            m_iCurrRow = -1;
            m_iCurrCol = -1;

        }

        /// <summary>
        /// Sets the buttons for the selected row. Test needs a key with a valid carrier and no
        /// Forze dongle; Clear and the hex box need a key; Learn needs no Forze dongle; Import Hex
        /// is always enabled. The waveform label is invalidated so it repaints for the new row.
        /// </summary>
        private void SelIndexChanged()
        {
            IRDrawItem item     = null;   
            IRKey irKey;
            item = (IRDrawItem) gridNewIR.GetItemObject( gridNewIR.SelectedIndex );
            if ( item != null )
            {
                irKey = item.IRKey;
                if ( irKey != null )
                {
                    if ( m_Owner.Dongle.IsForzeDonglePresent == true )
                    {
                        buttonNewTest.Enabled = false;
                    }
                    else
                    {
                        buttonNewTest.Enabled = irKey.ValidCarrierFrequency();
                    }
                    buttonClear.Enabled     = true;
                    textBoxNewHexCode.Enabled = true;
                }
                else
                {
                    buttonNewTest.Enabled = false;
                    buttonClear.Enabled     = false;
                }
            }
            else
            {
                buttonNewTest.Enabled = false;
                buttonClear.Enabled     = false;
            }

            if ( m_Owner.Dongle.IsForzeDonglePresent == true )
            {
                buttonNewLearn.Enabled          = false;
                buttonNewLearnToEnd.Enabled     = false;
            }
            else
            {
                buttonNewLearn.Enabled = true;
                buttonNewLearnToEnd.Enabled = true;
            }
            buttonNewImportHex.Enabled  = true;
            labelNewWaveformIR.Invalidate();
        }

        private void gridNewIR_m_SelIndexChanged(object Item, int ItemIndex)
        {
            // The previous row is kept only when there was a real selection, so m_iPrevRow is
            // never overwritten with -1 here.
            if ( m_iCurrRow != -1 )
            {
                m_iPrevRow = m_iCurrRow;
            }
            m_iCurrRow = gridNewIR.SelectedIndex;

            if ( m_iCurrRow != -1 )
            {
                SelIndexChanged();
            }
            else
            {   
                // With nothing selected, every action button is disabled.
                buttonNewLearn.Enabled          = false;
                buttonNewLearnToEnd.Enabled     = false;
                buttonNewTest.Enabled           = false;
                buttonClear.Enabled             = false;
                buttonNewImportHex.Enabled      = false;
            }
        }

        /// <summary>
        /// Records the clicked column for DidDataChange. A point outside any column (-1) leaves the
        /// last column in place.
        /// </summary>
        private void gridNewIR_MouseDown(object sender, MouseEventArgs e)
        {
            int row         = 0;
            int col         = 0;
            gridNewIR.GetRowColumnFromPoint( Control.MousePosition, ref row, ref col );
			if ( col != -1 )
			{
				m_iCurrCol      = col;
			}
        }

        /// <summary>
        /// Delete acts like Clear. In semi-auto mode, Up/Down start the 1 s timer that later
        /// triggers Learn on the new row.
        /// </summary>
        private void gridNewIR_GridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ( e.KeyData == Keys.Delete )
            {
                buttonClear_Click( null, null );
            }
			else
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
				{
					if (semiAutoLearnIR == true)
					{
						timerKeyPress.Interval = 1000;
						timerKeyPress.Enabled = true;
					}
				}
			}
        }

        /// <summary>
        /// Learns only the selected row. Afterwards the selection handler runs again so the buttons
        /// reflect the newly learned key. In semi-auto mode focus goes back to the grid with no
        /// column selected, ready for the next arrow key.
        /// </summary>
        private void buttonNewLearn_Click(object sender, System.EventArgs e)
        {
            IRDrawItem item = null;
            int row = 0;

            if ( m_Owner.Dongle.HasDongle( m_Owner ) == false )
            {
                return;
            }

            gridNewIR.Enabled = false;
            
            LearnIR( false );

            row = gridNewIR.SelectedIndex;
            item = (IRDrawItem) gridNewIR.GetItemObject(row);
            gridNewIR_m_SelIndexChanged( item, row );
			if (semiAutoLearnIR == true)
			{
				gridNewIR.selectedColumn = -1;
				gridNewIR.Focus();
			}
        }

        /// <summary>
        /// Requires the dongle, then learns from the selected row to the last row.
        /// </summary>
        private void buttonNewLearnToEnd_Click(object sender, System.EventArgs e)
        {
            if( m_Owner.Dongle.HasDongle( m_Owner ) == false )
            {
                return;
            }

            LearnIR( true );
        }

        /// <summary>
        /// Imports a typed hex code into the selected row. Separator, padding and empty rows are
        /// ignored. The code is parsed into a temporary key carrying the row's name and code; only
        /// on success does the row get a key (added to IRList if missing) and take over the parsed
        /// data through ReplaceKey. The text box is cleared whether or not the parse succeeded.
        /// </summary>
        private void buttonNewImportHex_Click(object sender, System.EventArgs e)
        {
            int row = 0; 
            IRDrawItem itemtemp = null;
            
            IRKey keytemp = null;
            if ( textBoxNewHexCode.Text == "" )
            {
                MessageBox.Show( "You have to fill in the Hex Code to import.", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else
            {
                row = gridNewIR.SelectedIndex;
                itemtemp = gridNewIR.GetItemObject( row ) as IRDrawItem;

                if ( itemtemp != null && ( itemtemp.IRKey != null || itemtemp.ObjectItem is FileItem ) )
                {
                    keytemp = new IRKey();
                    // A cleared command row is named and numbered from the template, as when the
                    // page opens, and gets its key back when the code is imported.
                    keytemp.Name = ( itemtemp.IRKey != null ) ? itemtemp.IRKey.Name : ((FileItem) itemtemp.ObjectItem).Param2;
                    keytemp.KeyCode = ( itemtemp.IRKey != null ) ? itemtemp.IRKey.KeyCode : ((FileItem) itemtemp.ObjectItem).Id;
                    if ( keytemp.ImportFromHexCode( textBoxNewHexCode.Text) == true )
                    {
                        if ( itemtemp.IRKey == null )
                        {
                            itemtemp.IRKey = new IRKey();
                            m_NilesIR.IRList.Add( itemtemp.IRKey );
                        }
                        itemtemp.AdjustBitmap( this.labelNewWaveformIR.ClientRectangle.Width, this.labelNewWaveformIR.ClientRectangle.Height );
                        itemtemp.IRKey.ReplaceKey( keytemp );
                        // Every waveform is redrawn because the new key can change the maximum
                        // time.
                        RedrawNewIRWaveforms( m_NilesIR.GetMaxTimeInMicroseconds );
                        RefreshRowData( row, itemtemp );  
                        labelNewWaveformIR.Invalidate();
                    }
                    textBoxNewHexCode.Text = "";

                    keytemp.Dispose();
                    keytemp = null;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Detaches the key from the row and deletes it from the set by name and code. Any
        /// exception from the delete is ignored, and the row is still refreshed and marked
        /// modified. The row itself stays, showing only its template name.
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            IRDrawItem item     = null;
            IRKey irKey         = null;
            int row             = 0;

            if ( gridNewIR.SelectedIndex != -1 )
            {
                row = gridNewIR.SelectedIndex;
                item = (IRDrawItem) gridNewIR.GetItemObject( row );
                if ( item != null )
                {
                    irKey           = item.IRKey;
                    item.IRKey      = null;

                    try
                    {
                        m_NilesIR.DeleteCode( irKey.Name, irKey.KeyCode );
                    }
                    catch( Exception )
                    {
                    }
                    RefreshNewIRWaveform( row, item );   
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Sets the flag that makes DidDataChange skip its check, then asks the form to switch
        /// screens.
        /// </summary>
        private void buttonNewExit_Click(object sender, System.EventArgs e)
        {
            m_ExitButtonClicked = true;
            IRCaptureForm.Instance().SelectScreen( 1233, 1227, 0 );
        }

        #endregion

        #region Method Block
        /// <summary>
        /// The inner loop moves forward from the selected row to the first row whose key has a
        /// non-empty name, so rows with no key, such as cleared ones, are skipped. It stops when
        /// the selected row has no item or no next row exists. In to-end mode the outer loop keeps
        /// opening the learn dialog and advancing until Cancel or the last row. For example,
        /// starting at row 3 it learns rows 3 and 4, NextGridItem skips the separator at row 5, and
        /// it continues at row 6.
        /// </summary>
        public void LearnIR( bool bLearnToEnd )
        {
            LearnIRDlgForm learnIr;
            IRDrawItem item = null;
            bool bLearn = true;
            bool isFound = false;

            int row = 0;
            // The grid stays disabled for the whole run so the selection cannot change under the
            // loop.
            gridNewIR.Enabled = false;
            do
            {
                do 
                {
                    row = gridNewIR.SelectedIndex;
                    item = (IRDrawItem) gridNewIR.GetItemObject( row );
					if ( item != null )
					{
						if ( item.IRKey != null && item.IRKey.Name != "")
						{
							isFound = true;
						}
						else
						{
							if ( NextGridItem( gridNewIR ) == false )
							{
								isFound = true;
								bLearn = false;
							}
							item = null;
						}
					}
					else 
					{
						isFound = true;
						bLearn = false;
					}
                }while ( isFound == false );

                if ( item != null )
                {
                    learnIr = new LearnIRDlgForm( m_Owner.CurrentDirectory, m_Owner.AudioClipMap, m_Owner.Dongle.Hardware, ref item, m_iCarrierFrequency, m_bEnabledToggleCapture ); 
                    if ( learnIr.ShowDialog() == DialogResult.Cancel )
                    {
                        bLearn = false; 
                    }
                    else
                    {
                        // The dialog filled the item by reference, so its bitmap is resized to the
                        // waveform label before the redraw.
                        item.AdjustBitmap( this.labelNewWaveformIR.ClientRectangle.Width, this.labelNewWaveformIR.ClientRectangle.Height );
                        RefreshNewIRWaveform( row, item );
                        Modified = true;
                        if ( bLearnToEnd == true )
                        {
                            if ( NextGridItem( gridNewIR ) == false )
                            {
                                bLearn = false;
                            }
                        }
                    }
                    learnIr.Dispose();
                    learnIr = null;
                    GC.Collect();
                }
                item = null;
            }
            while( bLearn == true && bLearnToEnd == true );
            
            // After a to-end run, the selection and the row/column tracking are reset and all rows
            // are redrawn.
            if ( bLearnToEnd == true )
            {
                gridNewIR.SelectedIndex = -1;
                m_iCurrCol				= -1;
				m_iCurrRow				= -1;
				m_iPrevRow				= -1;
                ShowKeyNewIR();
            }        
            gridNewIR.Enabled = true;
        }

   

        /// <summary>
        /// Moves the selection to the next enabled row that has an item and returns true. It
        /// returns false, leaving the selection where it was, when it runs past the last item. For
        /// example, with row 4 selected and row 5 a disabled separator, it selects row 6.
        /// </summary>
        private bool NextGridItem( PriroBex.ZalvazoXGrid grid )
        {
            bool isFound = true;
            
            int index = grid.SelectedIndex;
            int disabledRows = GetDisablesRows( grid );

            bool done = true;
            while ( done == true )
            {
                if ( index + 1 <= grid.Count )
                {
                    if ( index + 1 < m_aIRs.Count )
                    {
                        if ( grid.IsRowEnabled( index + 1 ) == false )
                        {
                            index++;
                        }
                        else
                        {
                            grid.SelectedIndex = index + 1;
                            done = false;
                        }
                    }
                    else
                    {
                        isFound = false;
                        done = false;
                    }
                }
                else
                {
                    isFound = false;
                    done = false;
                }
            }            

            return isFound;
        }

        /// <summary>
        /// Counts the grid's disabled rows, separators and padding rows alike.
        /// </summary>
        private int GetDisablesRows( PriroBex.ZalvazoXGrid grid )
        {
            int j = 0;

            int i = 0;
            while ( i < grid.Count )
            {
                bool enabled = grid.IsRowEnabled( i );
                if ( enabled == false )
                {
                    j++; 
                }
                i++;
            }
            return j;
        }

        /// <summary>
        /// Redraws every waveform because the maximum time may have changed, then refreshes the row
        /// and repaints.
        /// </summary>
        private void RefreshNewIRWaveform( int index, IRDrawItem item )
        {
            RedrawNewIRWaveforms( m_NilesIR.GetMaxTimeInMicroseconds );
            RefreshRowData( index, item );
            labelNewWaveformIR.Invalidate();
        }

        /// <summary>
        /// Copies the selected item's waveform bitmap onto the label at 1:1 from its top-left
        /// corner. With no selection or no bitmap, the black background is left as it is.
        /// </summary>
        private void labelNewWaveformIR_Paint(object sender, PaintEventArgs e)
        {
            if ( gridNewIR.SelectedIndex != -1 )
            {   
                Point upperLeft         = new Point();
                Rectangle destRegion    = new Rectangle();
                IRDrawItem waveForm     = (IRDrawItem) gridNewIR.GetItemObject( gridNewIR.SelectedIndex );
                if ( waveForm != null )
                {
                    upperLeft.X             = 0;
                    upperLeft.Y             = 0;
                    destRegion.Location     = upperLeft;
                    destRegion.Width        = labelNewWaveformIR.Width;
                    destRegion.Height       = labelNewWaveformIR.Height;
                    if ( waveForm.Wave != null )
                    {
                        e.Graphics.DrawImage( waveForm.Wave, destRegion, 0, 0, labelNewWaveformIR.Width, labelNewWaveformIR.Height, GraphicsUnit.Pixel   );
                    }            
                }
            }
        }

        private void RedrawNewIRWaveforms( uint tMax )
        {
            foreach (IRDrawItem item in m_aIRs )
	        {
                item.RedrawIRWaveforms( tMax );
	        }   
        }

        /// <summary>
        /// Replaces any previous tooltip and starts a 700 ms one-shot timer. The tooltip is
        /// registered with empty text, and timerNewIR_Tick shows the real text later. It belongs to
        /// the components container.
        /// </summary>
        private void CreateToolTip( EnIRControls ctrl )
        {
            DestroyToolTip();
            timerNewIR.Interval = 700;
            timerNewIR.Enabled = true;
            m_enCurrControl         = ctrl;
            switch ( m_enCurrControl )
            {
                case EnIRControls.CTRL_BUTTON_LEARN:
                    m_hToolTip          = new System.Windows.Forms.ToolTip( components );                    
                    m_hToolTip.SetToolTip( buttonNewLearn, "");
                    break;
                case EnIRControls.CTRL_BUTTON_LEARN_TO_END:
                    m_hToolTip          = new System.Windows.Forms.ToolTip( components );
                    m_hToolTip.SetToolTip( buttonNewLearnToEnd, "" );
                    break;
                case EnIRControls.CTRL_BUTTON_IMPORT_HEX:
                    m_hToolTip          = new System.Windows.Forms.ToolTip( components );
                    m_hToolTip.SetToolTip( buttonNewImportHex, "" );
                    break;
                case EnIRControls.CTRL_BUTTON_TEST:
                    m_hToolTip          = new System.Windows.Forms.ToolTip( components );
                    m_hToolTip.SetToolTip( buttonNewTest, "" );
                    break;
                case EnIRControls.CTRL_BUTTON_CLEAR:
                    m_hToolTip          = new System.Windows.Forms.ToolTip( components );
                    m_hToolTip.SetToolTip( buttonClear, "" );
                    break;
                case EnIRControls.CTRL_GRID:
                    m_hToolTip          = new System.Windows.Forms.ToolTip( components );
                    m_hToolTip.SetToolTip( gridNewIR, "" );
                    break;
            }
        }

        /// <summary>
        /// Hides the tooltip on the control it belonged to, stops the timer and disposes the
        /// tooltip. Leaving a control before 700 ms therefore shows nothing.
        /// </summary>
        private void DestroyToolTip()
        {
            if ( m_hToolTip != null )
            {
                switch( m_enCurrControl )
                {
                    case EnIRControls.CTRL_BUTTON_LEARN:
                        m_hToolTip.Hide( buttonNewLearn );
                        break;
                    case EnIRControls.CTRL_BUTTON_LEARN_TO_END:
                        m_hToolTip.Hide( buttonNewLearnToEnd );
                        break;
                    case EnIRControls.CTRL_BUTTON_IMPORT_HEX:
                        m_hToolTip.Hide( buttonNewImportHex );
                        break;
                    case EnIRControls.CTRL_BUTTON_TEST:
                        m_hToolTip.Hide( buttonNewTest );
                        break;
                    case EnIRControls.CTRL_BUTTON_CLEAR:
                        m_hToolTip.Hide( buttonClear );
                        break;
                    case EnIRControls.CTRL_GRID:
                        m_hToolTip.Hide( gridNewIR );
                        break;
                }
            }
            m_enCurrControl = EnIRControls.CTRL_NONE;
            timerNewIR.Enabled = false;
            if ( 	m_hToolTip != null )
            {
				m_hToolTip.Dispose();
				m_hToolTip = null;
            }
        }
        #endregion

        #region Tooltip Strings
        /// <summary>
        /// Runs once per hover. It shows the matching text 15 px right of and 3 px below the
        /// pointer for 7 s.
        /// </summary>
        private void timerNewIR_Tick(object sender, System.EventArgs e)
        {
            timerNewIR.Enabled = false;

            Point posClient;
            switch ( m_enCurrControl )
            {
                case EnIRControls.CTRL_BUTTON_LEARN:                    
                    posClient  = buttonNewLearn.PointToClient( Control.MousePosition );
                    m_hToolTip.Show( IRNewPage.TOOLTIP_BUTTON_LEARN, buttonNewLearn, (posClient.X + 15), (posClient.Y + 3), 7000 );
                    break;
                case EnIRControls.CTRL_BUTTON_LEARN_TO_END:
                    posClient  = buttonNewLearnToEnd.PointToClient( Control.MousePosition );
                    m_hToolTip.Show( IRNewPage.TOOLTIP_BUTTON_LEARN_TO_END, buttonNewLearnToEnd, (posClient.X + 15), (posClient.Y + 3), 7000 );
                    break;
                case EnIRControls.CTRL_BUTTON_IMPORT_HEX:
                    posClient  = buttonNewImportHex.PointToClient( Control.MousePosition );
                    m_hToolTip.Show( IRNewPage.TOOLTIP_BUTTON_IMPORT_HEX, buttonNewImportHex, (posClient.X + 15), (posClient.Y + 3), 7000 );
                    break;
                case EnIRControls.CTRL_BUTTON_TEST:
                    posClient  = buttonNewTest.PointToClient( Control.MousePosition );
                    m_hToolTip.Show( IRNewPage.TOOLTIP_BUTTON_TEST, buttonNewTest, (posClient.X + 15), (posClient.Y + 3), 7000 );
                    break;
                case EnIRControls.CTRL_BUTTON_CLEAR:
                    posClient  = buttonClear.PointToClient( Control.MousePosition );
                    m_hToolTip.Show( IRNewPage.TOOLTIP_BUTTON_CLEAR, buttonClear, (posClient.X + 15), (posClient.Y + 3), 7000 );
                    break;
                case EnIRControls.CTRL_GRID:
                    posClient  = gridNewIR.PointToClient( Control.MousePosition );
                    m_hToolTip.Show( IRNewPage.TOOLTIP_GRID, gridNewIR, (posClient.X + 15), (posClient.Y + 3), 7000 );
                    break;
            }
        }

        private void buttonNewLearn_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip( EnIRControls.CTRL_BUTTON_LEARN );
        }

        private void buttonNewLearn_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonNewLearnToEnd_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip( EnIRControls.CTRL_BUTTON_LEARN_TO_END );
        }

        private void buttonNewLearnToEnd_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonNewTest_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip( EnIRControls.CTRL_BUTTON_TEST );
        }

        private void buttonNewTest_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonNewImportHex_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip( EnIRControls.CTRL_BUTTON_IMPORT_HEX );
        }

        private void buttonNewImportHex_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonClear_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip( EnIRControls.CTRL_BUTTON_CLEAR );
        }

        private void buttonClear_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void gridNewIR_GridMouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip( EnIRControls.CTRL_GRID );
        }

        private void gridNewIR_GridMouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }
        #endregion

        /// <summary>
        /// While the count is above zero, each tick sends one space, decrements the count and
        /// restarts the timer. When the count reaches zero, or a tick arrives with the timer
        /// already disabled, it ends the blast, stops the sound and re-enables the controls. With
        /// TimesToRepeat 3 and nothing refilling the count, three spaces are sent and the fourth
        /// tick ends the blast.
        /// </summary>
        private void timerNewRepeat_Tick(object sender, System.EventArgs e)
        {
            bool sendEndBlast = false;
            if ( timerNewRepeat.Enabled == true )
            {
                timerNewRepeat.Enabled = false;
                if ( m_iRepeatCount > 0 )
                {
                    m_Owner.Dongle.Hardware.Protocol.SendSpace();
                    m_iRepeatCount--;
                    timerNewRepeat.Enabled = true;
                }
                else
                {
                    sendEndBlast = true;
                }
            }
            else
            {
                sendEndBlast = true;
            }

            if ( sendEndBlast == true )
            {
                timerNewButton.Enabled = false;
                timerNewRepeat.Enabled = false;
				m_Owner.Dongle.Hardware.Protocol.EndBlast();
                m_Sound.KillSound();
                this.buttonNewLearn.Enabled = true;
                this.buttonNewImportHex.Enabled = true;
                this.buttonNewTest.Enabled = true;
                this.buttonClear.Enabled = true;
                this.buttonNewLearnToEnd.Enabled = true;
                this.gridNewIR.Enabled = true;
                
            }
        }

        /// <summary>
        /// Keeps the repeat count full while the button is held. With a RepeatTime longer than 108
        /// ms the count never reaches zero, so the blast lasts until MouseUp stops both timers.
        /// </summary>
        private void timerNewButton_Tick(object sender, System.EventArgs e)
        {
            m_iRepeatCount = m_iRepeatCountMem;
        }

        /// <summary>
        /// Downloads the key to the capture station and starts a blast, trying again after a failed
        /// or throwing download while the dongle is present, up to 3 attempts. If the button has
        /// already been released, the blast is ended at once as a single shot and false is
        /// returned. If it is still held, the repeat timers start and true is returned. A missing
        /// dongle stops the attempts.
        /// </summary>
        private bool PerformTest( IRDrawItem item )
        {
            byte attempts               = 0;
            bool attemptsRequest        = true;
            bool success				= false;
            Cursor oldCursor            = Cursor.Current;
            // The cursor changes to an I-beam for the duration and is restored at the end.
            Cursor.Current              = Cursors.IBeam;
            m_bPerformTestInProgress    = true;
            
            attemptsRequest = true;
            attempts = 0;
            while ( attemptsRequest == true && attempts < IRNewPage.MAX_RETRIES_TEST )
            {
                try
                {
                    if ( m_Owner.Dongle.HasDongle( m_Owner ) == false )
                    {
                        break;
                    }
                    else
                    {
                        if ( m_Owner.Dongle.Hardware.Protocol.DownloadKeyToIRCaptureStation( item.IRKey ) == true )
                        {
                            m_Sound.PlayingSound( "Beam" );
                            attemptsRequest = false;
							m_Owner.Dongle.Hardware.Protocol.BeginBlast(item.IRKey);
                            if ( m_bTesting == false )
                            {
								m_Owner.Dongle.Hardware.Protocol.EndBlast();
                                m_Sound.KillSound();
                                break;
                            }
                            else
                            {
                                success = true;
                                timerNewButton.Interval = 108;
                                timerNewButton.Enabled = true;
                                m_bTesting = false;
                                timerNewRepeat.Interval = item.IRKey.RepeatTime;
                                m_iRepeatCountMem = item.IRKey.TimesToRepeat;
                                m_iRepeatCount = m_iRepeatCountMem;
                                timerNewRepeat.Enabled = true;
                            }
                        }
                        else
                        {
                            if ( m_Owner.Dongle.HasDongle( m_Owner ) == false )
                            {
                                break;
                            }   
                            else
                            {
                                attemptsRequest = true;
                                attempts++;
                            }
                        }
                    }
                }
                catch ( Exception )
                {
                        if ( m_Owner.Dongle.HasDongle( m_Owner ) == false )
                        {
                            break;
                        }   
                        else
                        {
                            attemptsRequest = true;
                            attempts++;
                        }
                }
            }

            m_bPerformTestInProgress = false;
            m_bPerformTestDone = true;
            Cursor.Current = oldCursor;
            return success;
        }

        /// <summary>
        /// Does nothing. Testing runs from MouseDown and MouseUp.
        /// </summary>
        private void buttonNewTest_Click(object sender, System.EventArgs e)
        {
        
        }
        
		/// <summary>
		/// Starts a held test on the selected row and locks the other controls. If PerformTest
		/// fails, the controls are re-enabled right away; otherwise the repeat timer or MouseUp
		/// re-enables them.
		/// </summary>
		private void buttonNewTest_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool error = false;
            m_bPerformTestDone = false;
            m_bTesting = true;
            if ( m_bTesting == false )
            {
                return;
            }

            if ( m_bPerformTestDone == true )
            {
                return;
            }

            if ( gridNewIR.SelectedIndex != -1 )
            {   
                int row;
                IRDrawItem item = null;
                row = gridNewIR.SelectedIndex;
                item = (IRDrawItem) gridNewIR.GetItemObject( row );
                if ( item != null )
                {
                    buttonNewLearn.Enabled = false;
                    
                    buttonNewImportHex.Enabled = false;
                    buttonClear.Enabled = false;
                    buttonNewLearnToEnd.Enabled = false;
                    gridNewIR.Enabled = false;
                    error = PerformTest( item ) == false;
                    if ( error )
                    {
                        buttonNewLearn.Enabled = true;
                      
                        buttonNewImportHex.Enabled = true;
                        buttonNewTest.Enabled = true;
                        buttonClear.Enabled = true;
                        buttonNewLearnToEnd.Enabled = true;
                        gridNewIR.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stops both timers. If PerformTest already started a blast, it is ended here. If no test
        /// has run yet for this press, a single-shot test runs now, because m_bTesting is already
        /// false. The sound is always stopped and every control re-enabled.
        /// </summary>
        private void buttonNewTest_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            timerNewButton.Enabled = false;
            timerNewRepeat.Enabled = false;
            
            if ( m_bTesting == false )
            {
				m_Owner.Dongle.Hardware.Protocol.EndBlast();
            }
            else
            {
                m_bTesting = false;
                if ( m_bPerformTestDone == false )
                {
                    if ( m_bPerformTestInProgress == false )
                    {
                        if ( gridNewIR.SelectedIndex != -1 )
                        {   
                            int row;
                            IRDrawItem item = null;
                            row = gridNewIR.SelectedIndex;
                            item = (IRDrawItem) gridNewIR.GetItemObject( row );
                            if ( item != null )
                            {
                                buttonNewLearn.Enabled = false;
                     
                                buttonNewImportHex.Enabled = false;
                                buttonClear.Enabled = false;
                                buttonNewLearnToEnd.Enabled = false;
                                gridNewIR.Enabled = false;
                                PerformTest( item );
                            }
                        }
                    }
                }
            }
            m_Sound.KillSound();
            buttonNewLearn.Enabled = true;
          
            buttonNewImportHex.Enabled = true;
            buttonNewTest.Enabled = true;
            buttonClear.Enabled = true;
            buttonNewLearnToEnd.Enabled = true;
            gridNewIR.Enabled = true;
        }

        /// <summary>
        /// Does nothing. The header label forwards its mouse-down here.
        /// </summary>
        private void IRNewPage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

		/// <summary>
		/// Ticks every second and does nothing until the selected row has a key. Then it stops
		/// itself and runs the Learn click on that row.
		/// </summary>
		private void timerKeyPress_Tick(object sender, System.EventArgs e)
		{
			IRDrawItem item = null;       
            item = (IRDrawItem) gridNewIR.GetItemObject( gridNewIR.SelectedIndex );
			if ( item.IRKey != null )
			{
				timerKeyPress.Enabled = false;
				this.buttonNewLearn.Focus();
				buttonNewLearn_Click(sender, e);
			}
		}

		private void label3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			IRNewPage_MouseDown(sender, e);
		}

		/// <summary>
		/// Used by ClosePage to catch an edit still in progress. It returns when Exit was used or
		/// the page is already modified. If column 2 was the last cell touched, the grid text is
		/// written into that row's key, creating the key if needed. The editor's text is then
		/// compared with the name applied; when no name was applied, newName stays empty, so any
		/// text left in the editor marks the page modified.
		/// </summary>
		private void DidDataChange()
		{	
			//get rowAvailable used, col and cel value check if cel value and rowAvailable cel value are the same
			//if strings are different set modified = true	


			string newName = "";
			if (m_ExitButtonClicked == true)
			{
				return; //user did not modify data, but clicked exit button
			}
			
			if (Modified == true)
			{
				return;
			}

            if ( m_iCurrRow != -1 && m_iCurrCol != -1 )
            {
                switch ( m_iCurrCol )
                {
                    case 2:
                        IRDrawItem item = (IRDrawItem) gridNewIR.GetItemObject( m_iCurrRow );
                        if ( item != null )
                        {
							IRKey irkey = item.IRKey;
                            if ( irkey == null )
                            {
                                IRKey irKey = new IRKey();
                                m_NilesIR.IRList.Add( irKey );
                                item.IRKey = irKey;
                                if ( item.ObjectItem == null )
                                {
                                    irKey.KeyCode = GetCustomKeyCodeAvailable();
                                }
                                else
                                {
                                    irKey.KeyCode = ((FileItem) item.ObjectItem).Id;
                                }
                                irKey.Name = gridNewIR.GetItemText( m_iCurrRow, m_iCurrCol );
								newName = irKey.Name;
                            }
                            else
                            {
                                irkey.Name = gridNewIR.GetItemText( m_iCurrRow, m_iCurrCol );
								newName = irkey.Name;
                            }
                        }
                        break;
                   }
               }
														   
				string txtCellValue = this.gridNewIR.m_ListBox.TxtBox.Text;
				if( txtCellValue != newName)
				{
					Modified = true;
				}
		}

        /// <summary>
        /// Identifies the control under the pointer for the tooltip logic. CTRL_NONE means no
        /// tooltip is pending.
        /// </summary>
        private enum EnIRControls
        {
            CTRL_NONE,
            CTRL_BUTTON_LEARN,
            CTRL_BUTTON_LEARN_TO_END,
            CTRL_BUTTON_IMPORT_HEX,
            CTRL_BUTTON_TEST,
            CTRL_BUTTON_CLEAR,
            CTRL_GRID
        }
    }
}
