/*
 * Edits one remote control's infrared key codes in a grid page, and drives a capture station to
 * learn, test and clear them. LoadFile reads a LIN or NIR file into the RemoteControl held in
 * m_NilesIR. LinkDefaultToIRFile pairs its keys with the owner's library template entries as
 * IRDrawItem objects in m_aIRs, and ShowKeyIR lays these out one per grid row, so row i and
 * m_aIRs[i] are the same item. Selecting a row enables the action buttons and paints that item's
 * waveform. Learn, Import Hex, Clear and the waveform editor change the key, redraw every waveform
 * against the remote's longest code, and set Modified, which updates the owner's title and save
 * menus. Test downloads the key to the hardware on mouse down and keeps repeating it through two
 * timers until mouse up.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PriroBex;
using DravaNor;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl.XmlFiles;

namespace IRCapture
{    
    /// <summary>
    /// Hosted by an IRCaptureForm, which supplies the dongle and hardware access, the library
    /// template, the sound map, the current directory and the save menus used throughout.
    /// </summary>
    public class IRPage : UserControl
    {
        /// <summary>
        /// Tooltip texts shown by timerIR_Tick after the pointer has rested 700 ms on the matching
        /// control.
        /// </summary>
        private const string TOOLTIP_BUTTON_LEARN      = "Click to learn a specific key.\n" +
                                                         "You must select the item to learn.";
        private const string TOOLTIP_BUTTON_LEARN_TO_END = "Click to learn multiple IR codes.\n" +
                                                          "You must select the item to begin with.\n" +
                                                          "After you learn an item, it will continue to the next item.";
        private const string TOOLTIP_BUTTON_IMPORT_HEX = "Click to Import an IR Hexadecimal Code.\n" +
                                                         "You must select the item to import.";
        private const string TOOLTIP_BUTTON_TEST       = "Click to Test an existent IR Code.\n" +
                                                         "You must select the item to test.";
        private const string TOOLTIP_BUTTON_CLEAR      = "Click to Clear an existent IR Code.\n" +
                                                         "You have to select the item to be cleared.";
        private const string TOOLTIP_GRID              = "Click to select and item.\n" +
                                                         "After you select an item the buttons will allow to Learn,\n" +
                                                         "Learn to End, Import Hex, Test and Clear.";
        private const int    MAX_ROW_ITEMS             = 22;
        /// <summary>
        /// Upper bound on download attempts in PerformTest; the loop stops earlier once a download
        /// succeeds or the dongle is gone.
        /// </summary>
        private const int    MAX_RETRIES_TEST          =  3;
        /// <summary>
        /// Exclusive upper bound for custom key codes, so custom codes run from 210 to 255, at most
        /// 46 of them.
        /// </summary>
        private const int    MAX_KEYCODE_VALUE         = 256;
        /// <summary>
        /// X position inside labelWaveformIR that tsDelete_Click treats as the start of the pulses;
        /// it clamps the selection to this value and subtracts it before passing pixel positions to
        /// RemoveSelectedPulses.
        /// </summary>
        private const int BoxSelectionOffset = 110;
        /// <summary>
        /// Pixel width used by tsDelete_Click both as the full width of the longest code when
        /// scaling and as the clamp on the right edge of a selection.
        /// </summary>
        private const int WaveformBox = 373;

        /// <summary>
        /// Identifies which control owns the tooltip being created, shown or hidden, so one ToolTip
        /// instance and one timer can serve all six controls.
        /// </summary>
        private enum EnIRControls
        {
            CTRL_NONE             = 0,
            CTRL_BUTTON_LEARN,
            CTRL_BUTTON_LEARN_TO_END,
            CTRL_BUTTON_IMPORT_HEX,
            CTRL_BUTTON_TEST,
            CTRL_BUTTON_CLEAR,
            CTRL_GRID,
        }

        public const int WM_END_TEST_IR           = 2125;

        private Panel panelDraw;
        private Label labelWaveformIR;
        private ZalvazoButton buttonClear;
        private ZalvazoButton buttonTest;
        private ZalvazoButton buttonLearn;
        private ZalvazoShape nilesShape5;
        private ZalvazoShape shapeCarrier;
        private ZalvazoShape nilesShape3;
        private ZalvazoShape nilesShape2;
        private ZalvazoShape nilesShape1;
        private ZalvazoXGrid grdGrid;
        private ZalvazoButton buttonLearnToEnd;
        private ZalvazoShape nilesShape10;
        private ZalvazoShape nilesShape11;
        private ZalvazoShape nilesShape12;
        private Label labelIRBrand;
        private Label labelIRType;
        private Label labelIRModel;
        private ZalvazoButton buttonImportHex;
        private System.Windows.Forms.Timer timerIR;
        private System.Windows.Forms.Timer timerRepeat;
        private System.Windows.Forms.Timer timerButton;

        /// <summary>
        /// The hosting form; most methods dereference it, so the parameterless constructor leaves a
        /// page that only the designer can use.
        /// </summary>
        private IRCaptureForm m_Owner;
        private string m_strFilePath;
        /// <summary>
        /// The remote control being edited; replaced and disposed on every LoadFile, passed by ref
        /// to the import, add-command and hex dialogs, and written out by SaveFile.
        /// </summary>
        private RemoteControl m_NilesIR;
        /// <summary>
        /// One IRDrawItem per grid row in the same order: template entries, a separator item with
        /// no key and no template entry after each template group, then keys the template does not
        /// list.
        /// </summary>
        private ArrayList m_aIRs;
        private string m_strBrand;
        private string m_strType;
        private string m_strModel;
        private int m_iStartLeftSideGrid;
        private bool m_bModified;
        private bool m_bEnabledToggleCapture;
        /// <summary>
        /// Carrier frequency handed to LearnIRDlgForm; reset to 0 whenever FilePath is set and
        /// changed through SetFrequency.
        /// </summary>
        private int m_iCarrierFrequency;
        private bool m_bUnselectLeftSide;
        /// <summary>
        /// Control whose tooltip is pending or showing; CTRL_NONE after DestroyToolTip.
        /// </summary>
        private EnIRControls m_enCurrControl;
        private ToolTip m_hToolTip;
        /// <summary>
        /// Repeats still to send in timerRepeat_Tick; timerButton_Tick keeps refilling it from
        /// m_iRepeatCountMem while the Test button is held.
        /// </summary>
        private int m_iRepeatCount;
        /// <summary>
        /// Set for the whole of LearnIR so that selection changes made by NextGridItem are ignored
        /// by grdGrid_m_SelIndexChanged.
        /// </summary>
        private bool m_bLearning;
        /// <summary>
        /// Grid row whose Function cell may be under edit, with m_iPrevRow holding the one before;
        /// grdGrid_GridTextBoxModified and LearnIR reset them to -1.
        /// </summary>
        private int m_iCurrRow;
        private int m_iPrevRow;
        private int m_iCurrCol;
        private Sound m_Sound;
        /// <summary>
        /// Set by buttonTest_MouseDown before calling PerformTest; PerformTest reads it to choose
        /// between a repeating blast and a single one.
        /// </summary>
        private bool m_bTesting;
        private bool m_bPerformTestInProgress;
        private bool m_bPerformTestDone;
        /// <summary>
        /// Key's TimesToRepeat saved by PerformTest so timerButton_Tick can restore m_iRepeatCount
        /// while the button is held.
        /// </summary>
        private int m_iRepeatCountMem;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label label4;
        private Label label3;
        private ZalvazoButton nilesButton1;
        private System.Windows.Forms.Timer timerKeyPress;
        private ZalvazoShape nilesShapeWFEditor;
        private Panel panelWFEditor;
        private ZalvazoButton nilesButton2;
        private ZalvazoButton nilesButton3;
        private Label label1;
        private Label label2;
        private ToolStrip tsPulseEdit;
        private ToolStripButton tsSelect;
        private ToolStripButton tsDelete;
        private ToolStripButton tsCancel;
        private Panel panel1;

        /// <summary>
        /// When true, pressing Up or Down in the grid starts timerKeyPress, which then starts Learn
        /// on the newly selected row if it already has a key.
        /// </summary>
        private bool semiAutoLearnIR = false;
        /// <summary>
        /// Set by the Exit button; while true, DidDataChange makes no changes and never sets
        /// Modified.
        /// </summary>
        private bool m_ExitButtonClicked = false;

        public bool exitButtonClicked
        {
          get { return m_ExitButtonClicked; }
          set { m_ExitButtonClicked = value; }
        }

        public bool semiAutoLearnIRMode
        {
          get { return semiAutoLearnIR; }
          set { semiAutoLearnIR = value; }
        }

        /// <summary>
        /// Shows or hides the panel with the Select and Delete buttons of the waveform editor.
        /// </summary>
        public bool graphicEditorVisibility
        {
          get { return panelWFEditor.Visible; }
          set { panelWFEditor.Visible = value; }
        }

        public bool graphicEditorTitleVisibility
        {
          get { return nilesShapeWFEditor.Visible; }
          set { nilesShapeWFEditor.Visible = value; }
        }

        /// <summary>
        /// Designer constructor: no owner is set and m_Sound stays null, so the test and save paths
        /// that use m_Owner or m_Sound can't run on a page built this way.
        /// </summary>
        public IRPage()
        {
            InitializeComponent();

            m_Owner                   = null;
            m_NilesIR                 = null;
            buttonLearn.Enabled       = false;
            buttonTest.Enabled        = false;
            buttonClear.Enabled       = false;
            buttonImportHex.Enabled   = false;
            m_bEnabledToggleCapture   = false;
            m_iCarrierFrequency       = 0;
            m_strBrand                = "";
            m_strType                 = "";
            m_strModel                = "";
            m_iStartLeftSideGrid      = 0;
            m_bModified               = false;
            m_enCurrControl           = EnIRControls.CTRL_NONE;
            m_hToolTip                = null;
            m_iRepeatCount            = 0;
            m_bLearning               = false;
            m_bUnselectLeftSide       = false;
            m_iCurrRow                = -1;
            m_iPrevRow                = -1;
            m_iCurrCol                = -1;
            m_Sound                   = null;
            m_bTesting                = false;
            m_bPerformTestInProgress  = false;
            m_bPerformTestDone        = false;
            m_iRepeatCountMem         = 0;
            // Called here to create the empty m_aIRs list; at this point there is nothing to
            // dispose.
            FreeIRMemory();
            startRect = new Point(0, 0);
            endRect = new Point(0, 0);
            mouse_is_down_Rect = false;
            pictureBox1.Image = global::IRCapture.Properties.Resources.blackbox;
        }

        /// <summary>
        /// Runtime constructor: disables every action button until a row is selected and builds the
        /// Sound player from the owner's directory and audio clip map.
        /// </summary>
        public IRPage(IRCaptureForm owner)
        {
            InitializeComponent();

            // Starting interval only; PerformTest sets the interval to the key's RepeatTime before
            // enabling the timer.
            timerRepeat.Interval      = 1000;
            timerRepeat.Enabled       = false;
            m_Owner                   = owner;
            m_NilesIR                 = null;
            buttonLearn.Enabled       = false;
            buttonLearnToEnd.Enabled  = false;
            buttonTest.Enabled        = false;
            buttonClear.Enabled       = false;
            buttonImportHex.Enabled   = false;
            m_bEnabledToggleCapture   = false;
            m_iCarrierFrequency       = 0;
            m_strBrand                = "";
            m_strType                 = "";
            m_strModel                = "";
            m_iStartLeftSideGrid      = 0;
            m_bModified               = false;
            m_enCurrControl           = EnIRControls.CTRL_NONE;
            m_hToolTip                = null;
            m_iRepeatCount            = 0;
            m_bLearning               = false;
            m_bUnselectLeftSide       = false;
            m_iCurrRow                = -1;
            m_iPrevRow                = -1;
            m_iCurrCol                = -1;
            m_Sound                   = new Sound(m_Owner.CurrentDirectory, m_Owner.AudioClipMap);
            m_bTesting                = false;
            m_bPerformTestInProgress  = false;
            m_bPerformTestDone        = false;
            m_iRepeatCountMem         = 0;
            FreeIRMemory();
            startRect = new Point(0, 0);
            endRect = new Point(0, 0);
            mouse_is_down_Rect = false;
            pictureBox1.Image = global::IRCapture.Properties.Resources.blackbox;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // ToolTips made by CreateToolTip are added to components, so any still alive are
            // disposed here as well.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelDraw = new System.Windows.Forms.Panel();
            this.labelWaveformIR = new System.Windows.Forms.Label();
            this.labelIRBrand = new System.Windows.Forms.Label();
            this.labelIRType = new System.Windows.Forms.Label();
            this.labelIRModel = new System.Windows.Forms.Label();
            this.timerIR = new System.Windows.Forms.Timer(this.components);
            this.timerRepeat = new System.Windows.Forms.Timer(this.components);
            this.buttonImportHex = new PriroBex.ZalvazoButton();
            this.nilesShape12 = new PriroBex.ZalvazoShape();
            this.nilesShape11 = new PriroBex.ZalvazoShape();
            this.nilesShape10 = new PriroBex.ZalvazoShape();
            this.buttonLearnToEnd = new PriroBex.ZalvazoButton();
            this.buttonClear = new PriroBex.ZalvazoButton();
            this.buttonTest = new PriroBex.ZalvazoButton();
            this.buttonLearn = new PriroBex.ZalvazoButton();
            this.nilesShape5 = new PriroBex.ZalvazoShape();
            this.shapeCarrier = new PriroBex.ZalvazoShape();
            this.nilesShape3 = new PriroBex.ZalvazoShape();
            this.nilesShape2 = new PriroBex.ZalvazoShape();
            this.nilesShape1 = new PriroBex.ZalvazoShape();
            this.grdGrid = new PriroBex.ZalvazoXGrid();
            this.timerButton = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nilesButton1 = new PriroBex.ZalvazoButton();
            this.timerKeyPress = new System.Windows.Forms.Timer(this.components);
            this.nilesShapeWFEditor = new PriroBex.ZalvazoShape();
            this.panelWFEditor = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nilesButton2 = new PriroBex.ZalvazoButton();
            this.nilesButton3 = new PriroBex.ZalvazoButton();
            this.tsPulseEdit = new System.Windows.Forms.ToolStrip();
            this.tsSelect = new System.Windows.Forms.ToolStripButton();
            this.tsDelete = new System.Windows.Forms.ToolStripButton();
            this.tsCancel = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelDraw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelWFEditor.SuspendLayout();
            this.tsPulseEdit.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDraw
            // 
            this.panelDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDraw.Controls.Add(this.labelWaveformIR);
            this.panelDraw.Location = new System.Drawing.Point(499, 416);
            this.panelDraw.Name = "panelDraw";
            this.panelDraw.Size = new System.Drawing.Size(501, 121);
            this.panelDraw.TabIndex = 24;
            // 
            // labelWaveformIR
            // 
            this.labelWaveformIR.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWaveformIR.BackColor = System.Drawing.Color.Black;
            this.labelWaveformIR.Location = new System.Drawing.Point(3, 3);
            this.labelWaveformIR.Name = "labelWaveformIR";
            this.labelWaveformIR.Size = new System.Drawing.Size(493, 113);
            this.labelWaveformIR.TabIndex = 0;
            this.labelWaveformIR.Text = "label1";
            this.labelWaveformIR.Paint += new System.Windows.Forms.PaintEventHandler(this.labelIR_Paint);
            this.labelWaveformIR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelWaveformIR_MouseMove);
            this.labelWaveformIR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelWaveformIR_MouseDown);
            this.labelWaveformIR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelWaveformIR_MouseUp);
            // 
            // labelIRBrand
            // 
            this.labelIRBrand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelIRBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIRBrand.Location = new System.Drawing.Point(21, 157);
            this.labelIRBrand.Name = "labelIRBrand";
            this.labelIRBrand.Size = new System.Drawing.Size(142, 27);
            this.labelIRBrand.TabIndex = 5;
            this.labelIRBrand.Text = "label1";
            this.labelIRBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelIRType
            // 
            this.labelIRType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelIRType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIRType.Location = new System.Drawing.Point(176, 157);
            this.labelIRType.Name = "labelIRType";
            this.labelIRType.Size = new System.Drawing.Size(142, 27);
            this.labelIRType.TabIndex = 7;
            this.labelIRType.Text = "label2";
            this.labelIRType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelIRModel
            // 
            this.labelIRModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelIRModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIRModel.Location = new System.Drawing.Point(331, 157);
            this.labelIRModel.Name = "labelIRModel";
            this.labelIRModel.Size = new System.Drawing.Size(142, 27);
            this.labelIRModel.TabIndex = 9;
            this.labelIRModel.Text = "label3";
            this.labelIRModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerIR
            // 
            this.timerIR.Tick += new System.EventHandler(this.timerIR_Tick);
            // 
            // timerRepeat
            // 
            this.timerRepeat.Tick += new System.EventHandler(this.timerRepeat_Tick);
            // 
            // buttonImportHex
            // 
            this.buttonImportHex.BackColor = System.Drawing.Color.Transparent;
            this.buttonImportHex.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImportHex.ForeColor = System.Drawing.Color.White;
            this.buttonImportHex.Location = new System.Drawing.Point(599, 300);
            this.buttonImportHex.Name = "buttonImportHex";
            this.buttonImportHex.Scheme = PriroBex.EnSchemes.Gray;
            this.buttonImportHex.Size = new System.Drawing.Size(118, 46);
            this.buttonImportHex.TabIndex = 1;
            this.buttonImportHex.Text = "Import Hex";
            this.buttonImportHex.UseVisualStyleBackColor = true;
            this.buttonImportHex.MouseLeave += new System.EventHandler(this.buttonImportHex_MouseLeave);
            this.buttonImportHex.Click += new System.EventHandler(this.buttonImportHex_Click);
            this.buttonImportHex.MouseEnter += new System.EventHandler(this.buttonImportHex_MouseEnter);
            // 
            // nilesShape12
            // 
            this.nilesShape12.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape12.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape12.Cut = 2;
            this.nilesShape12.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape12.ForeColor = System.Drawing.Color.White;
            this.nilesShape12.Location = new System.Drawing.Point(331, 140);
            this.nilesShape12.Name = "nilesShape12";
            this.nilesShape12.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape12.Size = new System.Drawing.Size(142, 18);
            this.nilesShape12.TabIndex = 8;
            this.nilesShape12.Text = "Model";
            this.nilesShape12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape11
            // 
            this.nilesShape11.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape11.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape11.Cut = 2;
            this.nilesShape11.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape11.ForeColor = System.Drawing.Color.White;
            this.nilesShape11.Location = new System.Drawing.Point(176, 140);
            this.nilesShape11.Name = "nilesShape11";
            this.nilesShape11.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape11.Size = new System.Drawing.Size(142, 18);
            this.nilesShape11.TabIndex = 6;
            this.nilesShape11.Text = "Type";
            this.nilesShape11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape10
            // 
            this.nilesShape10.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape10.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape10.Cut = 2;
            this.nilesShape10.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape10.ForeColor = System.Drawing.Color.White;
            this.nilesShape10.Location = new System.Drawing.Point(21, 140);
            this.nilesShape10.Name = "nilesShape10";
            this.nilesShape10.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape10.Size = new System.Drawing.Size(142, 18);
            this.nilesShape10.TabIndex = 4;
            this.nilesShape10.Text = "Brand";
            this.nilesShape10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonLearnToEnd
            // 
            this.buttonLearnToEnd.BackColor = System.Drawing.Color.Transparent;
            this.buttonLearnToEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLearnToEnd.ForeColor = System.Drawing.Color.White;
            this.buttonLearnToEnd.Location = new System.Drawing.Point(499, 364);
            this.buttonLearnToEnd.Name = "buttonLearnToEnd";
            this.buttonLearnToEnd.Scheme = PriroBex.EnSchemes.Gray;
            this.buttonLearnToEnd.Size = new System.Drawing.Size(146, 46);
            this.buttonLearnToEnd.TabIndex = 23;
            this.buttonLearnToEnd.Text = "Learn to End";
            this.buttonLearnToEnd.UseVisualStyleBackColor = true;
            this.buttonLearnToEnd.MouseLeave += new System.EventHandler(this.buttonLearnToEnd_MouseLeave);
            this.buttonLearnToEnd.Click += new System.EventHandler(this.buttonLearnToEnd_Click);
            this.buttonLearnToEnd.MouseEnter += new System.EventHandler(this.buttonLearnToEnd_MouseEnter);
            // 
            // buttonClear
            // 
            this.buttonClear.BackColor = System.Drawing.Color.Transparent;
            this.buttonClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClear.ForeColor = System.Drawing.Color.White;
            this.buttonClear.Location = new System.Drawing.Point(823, 300);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Scheme = PriroBex.EnSchemes.Gray;
            this.buttonClear.Size = new System.Drawing.Size(94, 46);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseEnter += new System.EventHandler(this.buttonClear_MouseEnter);
            // 
            // buttonTest
            // 
            this.buttonTest.BackColor = System.Drawing.Color.Transparent;
            this.buttonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTest.ForeColor = System.Drawing.Color.White;
            this.buttonTest.Location = new System.Drawing.Point(723, 300);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Scheme = PriroBex.EnSchemes.Gray;
            this.buttonTest.Size = new System.Drawing.Size(94, 46);
            this.buttonTest.TabIndex = 2;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.MouseLeave += new System.EventHandler(this.buttonTest_MouseLeave);
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            this.buttonTest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonTest_MouseDown);
            this.buttonTest.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonTest_MouseUp);
            this.buttonTest.MouseEnter += new System.EventHandler(this.buttonTest_MouseEnter);
            // 
            // buttonLearn
            // 
            this.buttonLearn.BackColor = System.Drawing.Color.Transparent;
            this.buttonLearn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLearn.ForeColor = System.Drawing.Color.White;
            this.buttonLearn.Location = new System.Drawing.Point(499, 300);
            this.buttonLearn.Name = "buttonLearn";
            this.buttonLearn.Scheme = PriroBex.EnSchemes.Gray;
            this.buttonLearn.Size = new System.Drawing.Size(94, 46);
            this.buttonLearn.TabIndex = 0;
            this.buttonLearn.Text = "Learn";
            this.buttonLearn.UseVisualStyleBackColor = true;
            this.buttonLearn.MouseLeave += new System.EventHandler(this.buttonLearn_MouseLeave);
            this.buttonLearn.Click += new System.EventHandler(this.buttonLearn_Click);
            this.buttonLearn.MouseEnter += new System.EventHandler(this.buttonLearn_MouseEnter);
            // 
            // nilesShape5
            // 
            this.nilesShape5.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape5.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape5.Cut = 4;
            this.nilesShape5.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape5.ForeColor = System.Drawing.Color.White;
            this.nilesShape5.Location = new System.Drawing.Point(16, 192);
            this.nilesShape5.Name = "nilesShape5";
            this.nilesShape5.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape5.Size = new System.Drawing.Size(31, 29);
            this.nilesShape5.TabIndex = 10;
            this.nilesShape5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // shapeCarrier
            // 
            this.shapeCarrier.BackColor = System.Drawing.Color.Transparent;
            this.shapeCarrier.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.shapeCarrier.Cut = 4;
            this.shapeCarrier.EdgeRegion = System.Drawing.Color.Black;
            this.shapeCarrier.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shapeCarrier.ForeColor = System.Drawing.Color.White;
            this.shapeCarrier.Location = new System.Drawing.Point(391, 192);
            this.shapeCarrier.Name = "shapeCarrier";
            this.shapeCarrier.Shape = PriroBex.EnShape.Rectangle;
            this.shapeCarrier.Size = new System.Drawing.Size(84, 29);
            this.shapeCarrier.TabIndex = 14;
            this.shapeCarrier.Text = "Carrier";
            this.shapeCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape3
            // 
            this.nilesShape3.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape3.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape3.Cut = 4;
            this.nilesShape3.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape3.ForeColor = System.Drawing.Color.White;
            this.nilesShape3.Location = new System.Drawing.Point(349, 192);
            this.nilesShape3.Name = "nilesShape3";
            this.nilesShape3.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape3.Size = new System.Drawing.Size(36, 29);
            this.nilesShape3.TabIndex = 13;
            this.nilesShape3.Text = "Tog";
            this.nilesShape3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape2
            // 
            this.nilesShape2.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape2.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape2.Cut = 4;
            this.nilesShape2.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape2.ForeColor = System.Drawing.Color.White;
            this.nilesShape2.Location = new System.Drawing.Point(202, 192);
            this.nilesShape2.Name = "nilesShape2";
            this.nilesShape2.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape2.Size = new System.Drawing.Size(141, 29);
            this.nilesShape2.TabIndex = 12;
            this.nilesShape2.Text = "Function";
            this.nilesShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape1
            // 
            this.nilesShape1.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape1.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShape1.Cut = 4;
            this.nilesShape1.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape1.ForeColor = System.Drawing.Color.White;
            this.nilesShape1.Location = new System.Drawing.Point(53, 192);
            this.nilesShape1.Name = "nilesShape1";
            this.nilesShape1.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape1.Size = new System.Drawing.Size(143, 29);
            this.nilesShape1.TabIndex = 11;
            this.nilesShape1.Text = "Niles Usage";
            this.nilesShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grdGrid
            // 
            this.grdGrid.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdGrid.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.grdGrid.ColumnBackColorRegion = System.Drawing.Color.White;
            this.grdGrid.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.grdGrid.ColumnForeColor = System.Drawing.Color.Black;
            this.grdGrid.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.grdGrid.ColumnWrap = false;
            this.grdGrid.DoubleBufferingEnabled = true;
            this.grdGrid.EdgeColor = System.Drawing.Color.Navy;
            this.grdGrid.EditColumnWithF2 = 0;
            this.grdGrid.EnableDrag = false;
            this.grdGrid.EnableDrop = false;
            this.grdGrid.EnableMouseWheel = true;
            this.grdGrid.GridDesign = "22!0!6!Active!5!Active!33!Usage!0!Usage!147!Function!1!Function!147!Tog!0!Tog!43" +
                "!Carrier!0!Carrier!84!Waveform!0!Waveform!400!";
            this.grdGrid.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.grdGrid.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.grdGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.grdGrid.HeaderForeColor = System.Drawing.Color.Black;
            this.grdGrid.HeaderWrap = true;
            this.grdGrid.Location = new System.Drawing.Point(16, 224);
            this.grdGrid.MaxRowDesign = 50;
            this.grdGrid.Name = "grdGrid";
            this.grdGrid.SelectedIndex = -1;
            this.grdGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdGrid.ShowSelected = true;
            this.grdGrid.Size = new System.Drawing.Size(476, 467);
            this.grdGrid.TabIndex = 20;
            this.grdGrid.GridKeyDown += new PriroBex.SelectedKeyDownDeleg(this.grdGrid_GridKeyDown);
            this.grdGrid.GridMouseEnter += new PriroBex.SelectedClickDeleg(this.grdGrid_GridMouseEnter);
            this.grdGrid.GridTextBoxModified += new PriroBex.ModifyDeleg(this.grdGrid_GridTextBoxModified);
            this.grdGrid.m_SelIndexChanged += new PriroBex.SelectedIndexDeleg(this.grdGrid_m_SelIndexChanged);
            this.grdGrid.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.grdGrid_GridMouseDown);
            this.grdGrid.GridDoubleClick += new PriroBex.SelectedClickDeleg(this.grdGrid_GridDoubleClick);
            this.grdGrid.GridMouseLeave += new PriroBex.SelectedClickDeleg(this.grdGrid_GridMouseLeave);
            // 
            // timerButton
            // 
            this.timerButton.Interval = 108;
            this.timerButton.Tick += new System.EventHandler(this.timerButton_Tick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::IRCapture.Properties.Resources.remote_1_big;
            this.pictureBox2.Location = new System.Drawing.Point(619, 109);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(177, 131);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 52;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IRCapture.Properties.Resources.bluebox;
            this.pictureBox1.Location = new System.Drawing.Point(805, 109);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(169, 90);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(802, 210);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(204, 82);
            this.label4.TabIndex = 50;
            this.label4.Text = "To modify or add IR Commands, the Infrared Capture Station must be connected to yo" +
                "ur computer";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.label3.Location = new System.Drawing.Point(9, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(998, 95);
            this.label3.TabIndex = 49;
            this.label3.Text = "Choose a Command, Click \"Learn\" to Capture Just That Command, or Click \"Learn to " +
                "End\" To Capture All Commands. When Available, Copy and Paste Hex codes into the " +
                "Box and Click \"Import Hex\"";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
            // 
            // nilesButton1
            // 
            this.nilesButton1.BackColor = System.Drawing.Color.Transparent;
            this.nilesButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButton1.ForeColor = System.Drawing.Color.White;
            this.nilesButton1.Location = new System.Drawing.Point(884, 621);
            this.nilesButton1.Name = "nilesButton1";
            this.nilesButton1.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButton1.Size = new System.Drawing.Size(116, 46);
            this.nilesButton1.TabIndex = 53;
            this.nilesButton1.Text = "Exit";
            this.nilesButton1.UseVisualStyleBackColor = true;
            this.nilesButton1.Click += new System.EventHandler(this.nilesButton1_Click);
            // 
            // timerKeyPress
            // 
            this.timerKeyPress.Tick += new System.EventHandler(this.timerKeyPress_Tick);
            // 
            // nilesShapeWFEditor
            // 
            this.nilesShapeWFEditor.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeWFEditor.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesShapeWFEditor.Cut = 2;
            this.nilesShapeWFEditor.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeWFEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeWFEditor.ForeColor = System.Drawing.Color.White;
            this.nilesShapeWFEditor.Location = new System.Drawing.Point(498, 547);
            this.nilesShapeWFEditor.Name = "nilesShapeWFEditor";
            this.nilesShapeWFEditor.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeWFEditor.Size = new System.Drawing.Size(369, 23);
            this.nilesShapeWFEditor.TabIndex = 55;
            this.nilesShapeWFEditor.Text = "IR  Wave  Form  Editor";
            this.nilesShapeWFEditor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesShapeWFEditor.Visible = false;
            // 
            // panelWFEditor
            // 
            this.panelWFEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWFEditor.Controls.Add(this.label2);
            this.panelWFEditor.Controls.Add(this.label1);
            this.panelWFEditor.Controls.Add(this.nilesButton2);
            this.panelWFEditor.Controls.Add(this.nilesButton3);
            this.panelWFEditor.Location = new System.Drawing.Point(499, 568);
            this.panelWFEditor.Name = "panelWFEditor";
            this.panelWFEditor.Size = new System.Drawing.Size(368, 98);
            this.panelWFEditor.TabIndex = 56;
            this.panelWFEditor.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(102, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(207, 26);
            this.label2.TabIndex = 60;
            this.label2.Text = "Press Delete to erase the selected \r\nIR wave form.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(104, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 26);
            this.label1.TabIndex = 59;
            this.label1.Text = "Press Select then your mouse to draw a box \r\naround portion of wave form to be de" +
                "leted.\r\n";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesButton2
            // 
            this.nilesButton2.BackColor = System.Drawing.Color.Transparent;
            this.nilesButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButton2.ForeColor = System.Drawing.Color.White;
            this.nilesButton2.Location = new System.Drawing.Point(7, 57);
            this.nilesButton2.Name = "nilesButton2";
            this.nilesButton2.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButton2.Size = new System.Drawing.Size(87, 28);
            this.nilesButton2.TabIndex = 57;
            this.nilesButton2.Text = "Delete";
            this.nilesButton2.UseVisualStyleBackColor = true;
            this.nilesButton2.Click += new System.EventHandler(this.nilesButton2_Click);
            // 
            // nilesButton3
            // 
            this.nilesButton3.BackColor = System.Drawing.Color.Transparent;
            this.nilesButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButton3.ForeColor = System.Drawing.Color.White;
            this.nilesButton3.Location = new System.Drawing.Point(7, 11);
            this.nilesButton3.Name = "nilesButton3";
            this.nilesButton3.Scheme = PriroBex.EnSchemes.Gray;
            this.nilesButton3.Size = new System.Drawing.Size(87, 29);
            this.nilesButton3.TabIndex = 58;
            this.nilesButton3.Text = "Select";
            this.nilesButton3.UseVisualStyleBackColor = true;
            this.nilesButton3.Click += new System.EventHandler(this.nilesButton3_Click);
            // 
            // tsPulseEdit
            // 
            this.tsPulseEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSelect,
            this.tsDelete,
            this.tsCancel});
            this.tsPulseEdit.Location = new System.Drawing.Point(0, 0);
            this.tsPulseEdit.Name = "tsPulseEdit";
            this.tsPulseEdit.Size = new System.Drawing.Size(143, 25);
            this.tsPulseEdit.TabIndex = 0;
            this.tsPulseEdit.Text = "toolStrip1";
            this.tsPulseEdit.Visible = false;
            // 
            // tsSelect
            // 
            this.tsSelect.CheckOnClick = true;
            this.tsSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSelect.Image = global::IRCapture.Properties.Resources.select;
            this.tsSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSelect.Name = "tsSelect";
            this.tsSelect.Size = new System.Drawing.Size(23, 22);
            this.tsSelect.Text = "Select";
            // 
            // tsDelete
            // 
            this.tsDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDelete.Image = global::IRCapture.Properties.Resources.Delete;
            this.tsDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(23, 22);
            this.tsDelete.Text = "Delete";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            // 
            // tsCancel
            // 
            this.tsCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsCancel.Image = global::IRCapture.Properties.Resources.cancel;
            this.tsCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCancel.Name = "tsCancel";
            this.tsCancel.Size = new System.Drawing.Size(23, 22);
            this.tsCancel.Text = "Cancel Selection";
            this.tsCancel.Click += new System.EventHandler(this.tsCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tsPulseEdit);
            this.panel1.Location = new System.Drawing.Point(873, 547);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(143, 43);
            this.panel1.TabIndex = 54;
            this.panel1.Visible = false;
            // 
            // IRPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelWFEditor);
            this.Controls.Add(this.nilesShapeWFEditor);
            this.Controls.Add(this.nilesButton1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonImportHex);
            this.Controls.Add(this.labelIRModel);
            this.Controls.Add(this.labelIRType);
            this.Controls.Add(this.labelIRBrand);
            this.Controls.Add(this.nilesShape12);
            this.Controls.Add(this.nilesShape11);
            this.Controls.Add(this.nilesShape10);
            this.Controls.Add(this.buttonLearnToEnd);
            this.Controls.Add(this.panelDraw);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonLearn);
            this.Controls.Add(this.nilesShape5);
            this.Controls.Add(this.shapeCarrier);
            this.Controls.Add(this.nilesShape3);
            this.Controls.Add(this.nilesShape2);
            this.Controls.Add(this.nilesShape1);
            this.Controls.Add(this.grdGrid);
            this.Name = "IRPage";
            this.Size = new System.Drawing.Size(1016, 710);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IRPage_MouseDown);
            this.panelDraw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelWFEditor.ResumeLayout(false);
            this.panelWFEditor.PerformLayout();
            this.tsPulseEdit.ResumeLayout(false);
            this.tsPulseEdit.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container for the timers and for every ToolTip created by CreateToolTip.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes every IRDrawItem in m_aIRs and leaves m_aIRs as a new empty list; it is never
        /// null after this call, which LinkDefaultToIRFile relies on when it adds items.
        /// </summary>
        private void FreeIRMemory()
        {
            if (m_aIRs != null)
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
        /// Lets the owner hide and dispose a pending or visible tooltip, for example when it
        /// switches away from this page.
        /// </summary>
        public void CloseToolTip()
        {
            DestroyToolTip();
        }

        /// <summary>
        /// Gives the last grid edit a chance to mark the page modified, then offers to save only
        /// when there are changes and IsForzeDonglePresent is false; Modified is cleared whatever
        /// the answer.
        /// </summary>
        public void ClosePage()
        {
            // Must run before m_bModified is read, because it may set Modified from text still
            // sitting in the grid's edit box.
            DidDataChange();
            if( m_bModified && m_Owner.Dongle.IsForzeDonglePresent == false)
            {
              if(System.Windows.Forms.MessageBox.Show("You have new IR Data. Do you want to save?", "IR KeyCodes",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
              {
                SaveFile();
              }
            }
            // Also resets the owner's title and re-enables its save menus through the Modified
            // setter.
            Modified = false;
        }

        /// <summary>
        /// Setting the path starts a full reload: capture options go back to toggle off and
        /// frequency 0, and the modified flag is cleared before LoadFile rebuilds the grid.
        /// </summary>
        public string FilePath
        {
            set
            {
                m_strFilePath = value;
                m_bEnabledToggleCapture = false;
                m_iCarrierFrequency = 0;
                Modified = false;

                LoadFile();
            }
        }

        /// <summary>
        /// The setter keeps the owner in step: it rebuilds the window title from ApplicationTitle
        /// and Version, adds " - Modified" when true, and enables the Save and Save As menus unless
        /// a change is made while IsForzeDonglePresent is true.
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
                // The title is rebuilt from scratch each time, so repeated sets never stack more
                // than one " - Modified" suffix.
                m_Owner.Text = m_Owner.ApplicationTitle + m_Owner.Version;

                if (m_bModified == true)
                {
                    try
                    {
                        // With this dongle present a modified page can't be saved from the menus;
                        // clearing Modified enables them again.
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
                    catch (Exception e)
                    {
                        Console.WriteLine("setting m_bModified failed: " + e.Message);
                    }
                }
                else
                {
                    m_Owner.SaveMenu.Enabled = true;
                    m_Owner.SaveAsMenu.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Passed to LearnIRDlgForm as its toggle-capture option; reset to false whenever FilePath
        /// is set.
        /// </summary>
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
        /// Opens the frequency dialog with the current value and stores the result only on OK;
        /// Cancel leaves m_iCarrierFrequency unchanged.
        /// </summary>
        public void SetFrequency()
        {
            SetFrequencyDlgForm frm = new SetFrequencyDlgForm(m_iCarrierFrequency);

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                CarrierFrequencyToCapture = frm.CarrierFrequency;
            }

            frm.Dispose();
            frm = null;
            GC.Collect();
        }

        /// <summary>
        /// The dialog works directly on m_NilesIR by ref; NewKeyCode of -1 means it found no key
        /// code to hand out, so no dialog is shown.
        /// </summary>
        public void AddNewCommand()
        {
            AddNewCommandForm frm = new AddNewCommandForm(ref m_NilesIR);

            // After the dialog closes, whatever its result, the whole draw list and grid are
            // rebuilt from m_NilesIR, so a new key shows up in the right template slot or at the
            // end.
            if( frm.NewKeyCode != -1)
            {
              frm.ShowDialog(this);

              FreeIRMemory();
              grdGrid.RemoveRows();
              LinkDefaultToIRFile();
              ShowKeyIR();
            }
            else
            {
              MessageBox.Show("Cannot create new command due to we do not have KeyCodes availables","New Command",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            frm.Dispose();
            frm = null;
            GC.Collect();
        }

        /// <summary>
        /// Saves to the IR Files folder under the owner's directory and keeps the loaded file's
        /// base name with an .NIR extension; for example, a loaded TV.LIN is saved as IR
        /// Files\TV.NIR. Without a path it uses Brand_Type_Model.NIR.
        /// </summary>
        public void SaveFile()
        {
            string strFilename = "";
            string strFilenameWOExt = "";

            if (m_strFilePath != "")
            {
                strFilenameWOExt = Path.GetFileNameWithoutExtension(m_strFilePath);
            }

            strFilename = m_Owner.CurrentDirectory + "\\IR Files\\";
            if (strFilenameWOExt != "")
            {
                strFilename = strFilename + strFilenameWOExt + ".NIR";
            }
            else
            {
                strFilename = strFilename + m_strBrand + "_" + m_strType + "_" + m_strModel + ".NIR";
            }

            SaveFile(strFilename);
        }

        /// <summary>
        /// Same default name as SaveFile, offered in a save dialog; any exception from the dialog
        /// or the write is shown in a message box rather than passed to the caller.
        /// </summary>
        public void SaveAsFile()
        {
            string       strFilename       = "";
            string       strFilenameWOExt  = "";
            SaveFileDialog saveFileDialog  = null;

            if (m_strFilePath != "")
            {
                strFilenameWOExt = Path.GetFileNameWithoutExtension(m_strFilePath);
            }

            strFilename = m_Owner.CurrentDirectory + "\\IR Files\\";
            if (!string.IsNullOrEmpty(strFilenameWOExt))
            {
                strFilename = strFilename + strFilenameWOExt + ".NIR";
            }
            else
            {
                strFilename = strFilename + m_strBrand + "_" + m_strType + "_" + m_strModel + ".NIR";
            }

            saveFileDialog = new SaveFileDialog();

            saveFileDialog.InitialDirectory = Environment.CurrentDirectory + "\\IR Files";
            saveFileDialog.Filter           = "IR Files (*.nir)|*.nir|All files (*.*)|*.*";
            saveFileDialog.FilterIndex      = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName         = strFilename;

            try
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(saveFileDialog.FileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Writes m_NilesIR to the given path and clears Modified.
        /// </summary>
        public void SaveFile(string strFilename)
        {
            // Removes any existing file first, so the write always starts from an empty file.
            File.Delete(strFilename);
            FileImport.WriteRemoteControlFile(strFilename, ref m_NilesIR);
            Modified = false;
        }

        /// <summary>
        /// Rebuilds all page state from m_strFilePath: releases the old draw items and remote,
        /// imports the file into a new RemoteControl, then relinks and redraws the grid.
        /// </summary>
        private void LoadFile()
        {
            FileImport xmlDeviceImp = null;
            RemoteControl Remote = null;

            FreeIRMemory();
            // Brand, type and model come from the owner's FilenameBTM, not from the file contents,
            // and are shown in the three header labels.
            m_Owner.ExtractBandTypeAndModel(m_Owner.FilenameBTM, ref m_strBrand, ref m_strType, ref m_strModel);
            labelIRBrand.Text     = m_strBrand;
            labelIRType.Text      = m_strType;
            labelIRModel.Text     = m_strModel;
            grdGrid.SelectedIndex = -1;
            m_iCurrCol            = -1;
            m_iCurrRow            = -1;
            m_iPrevRow            = -1;

            // The previous remote is disposed before being replaced, since the draw items that
            // pointed at its keys were freed above.
            if (m_NilesIR != null) 
            {
                m_NilesIR.Dispose();
            }

            m_NilesIR = new RemoteControl();

            if( m_NilesIR != null )
            {
                xmlDeviceImp = null;
                grdGrid.RemoveRows();

                // Only LIN and NIR device types get an importer; for any other type the grid stays
                // empty and no import runs.
                switch( m_Owner.DeviceType)
                {
                    case IRCaptureForm.EnFileType.LIN_FILES:
                        xmlDeviceImp = new FileLIN(m_strFilePath);
                        break;

                    case IRCaptureForm.EnFileType.NIR_FILES:
                        xmlDeviceImp = new FileNIR(m_strFilePath);
                        break;
                }
                
                if( xmlDeviceImp != null )
                {
                    switch (m_Owner.DeviceType)
                    {
                        case IRCaptureForm.EnFileType.LIN_FILES:

                            // LIN files go through a scratch remote, so their key labels can be
                            // matched to template key codes before the keys reach m_NilesIR.
                            Remote = new RemoteControl();

                            xmlDeviceImp.Import(ref Remote);
                            MatchLINLabelWithNewNIRTemplate(ref m_NilesIR, Remote);

                            Remote.Dispose();
                            Remote = null;
                            GC.Collect();

                            break;

                        case IRCaptureForm.EnFileType.NIR_FILES:
                            xmlDeviceImp.Import(ref m_NilesIR);
                            break;
                    }

                    // Nothing is selected after a load, so all action buttons start disabled until
                    // the user picks a row.
                    LinkDefaultToIRFile();
                    ShowKeyIR();

                    buttonLearn.Enabled = false;
                    buttonTest.Enabled = false;
                    buttonClear.Enabled = false;
                    buttonImportHex.Enabled = false;
                }
            }

            this.Refresh();
        }

        #region Technical Note keyword: CUSTOM_KEYCODES

        // New Custom Keycodes range from 210-255
        // An option when a user wants to create new custom keys

        #endregion Technical Note keyword: CUSTOM_KEYCODES

        private void MatchLINLabelWithNewNIRTemplate(ref RemoteControl pDst, RemoteControl pSrc)
        {
            // Copies pSrc into pDst while giving each key a template key code. Keys whose label
            // the synonym table matches keep the matched code; unmatched keys are numbered from
            // 210 in source order. For example, with three unmatched keys they get 210, 211 and
            // 212.
            int i, iMax;
            int iCustomKeyCode = 210;
            ArrayList aNoMatched = new ArrayList();
            IRKey pSrcKey = null;
            IRKey pDstKey = null;

            // Copies everything except the key list, which the loops below fill.
            pDst.CopyWithoutIRKeyList(pSrc);

            iMax = pSrc.IRList.Count;
            for( i=0; i < iMax; i++)
            {
                pSrcKey = pSrc.IRList[i] as IRKey;
                if( pSrcKey != null )
                {
                    pDstKey = new IRKey(pSrcKey);

                    // The synonym lookup may change pDstKey, including its KeyCode, to fit the
                    // template, and returns false when no label matches.
                    if (m_Owner.LibraryTemplateSynonyms.FindKeyCodeRespectLabelName(pDst, ref pDstKey, m_Owner.LibraryTemplate) == true)
                    {
                        pDst.IRList.Add(pDstKey);
                    }
                    else
                    {
                        aNoMatched.Add(pDstKey);
                    }
                }
            }
            // Unmatched keys are copied again with a custom code, so no two of them share a code.
            iMax = aNoMatched.Count;
            for( i=0; i < iMax; i++)
            {
                pSrcKey = aNoMatched[i] as IRKey;
                if( pSrcKey != null )
                {
                    pDstKey = new IRKey(pSrcKey);

                    pDstKey.KeyCode = iCustomKeyCode;
                    iCustomKeyCode++;
                    pDst.IRList.Add(pDstKey);
                }
                // After code 255 is assigned the counter reaches 256 and the loop stops, so any
                // unmatched keys past the 46th are dropped.
                if (iCustomKeyCode >= MAX_KEYCODE_VALUE)
                {
                    break;
                }
            }

            aNoMatched.Clear();
            aNoMatched = null;
            GC.Collect();
        }

        /// <summary>
        /// Returns data in upper case with every space removed; for example, "Vol Up" becomes
        /// "VOLUP".
        /// </summary>
        private string ToUpperWithoutSpace(string data)
        {
            string szUpperWithoutSpaces = "";
            string szUpper = "";

            szUpper = data.ToUpper();

            for (int i = 0, iMax = szUpper.Length; i < iMax; i++)
            {
                if (szUpper[i] != ' ') szUpperWithoutSpaces += szUpper[i];
            }

            return (szUpperWithoutSpaces);
        }

        /// <summary>
        /// Fills m_aIRs for LIN, NIR and RS232 device types and leaves it empty for others. Each
        /// template child gets the key whose KeyCode equals its Id, or an empty slot; each template
        /// group ends with a separator item; keys that no template Id matches are appended at the
        /// end.
        /// </summary>
        private void LinkDefaultToIRFile()
        {
            int i;
            int iMax;
            bool bExist;
            bool bIsWrongDevice;

            switch (m_Owner.DeviceType)
            {
                case IRCaptureForm.EnFileType.LIN_FILES:
                    bIsWrongDevice = true;
                    break;

                case IRCaptureForm.EnFileType.NIR_FILES:
                    bIsWrongDevice = true;
                    break;

                case IRCaptureForm.EnFileType.RS232_FILES:
                    bIsWrongDevice = true;
                    break;

                default:
                    bIsWrongDevice = false;
                    break;
            }
            if( bIsWrongDevice == true )
            {
                uint        tMax = 0;
                IRKey       pKey;
                IRDrawItem  pDrawItem;
                IRDrawItem  pDrawItemLast;

                // All waveforms share one time scale, the longest code in the remote, so pulses
                // line up across rows; for RS232 tMax stays 0.
                if (m_Owner.DeviceType == IRCaptureForm.EnFileType.LIN_FILES ||
                    m_Owner.DeviceType == IRCaptureForm.EnFileType.NIR_FILES)
                {
                    tMax = m_NilesIR.GetMaxTimeInMicroseconds;
                }

                foreach (FileItem fileItem in m_Owner.LibraryTemplate.Data)
                {
                    foreach (FileItem fileItemChild in fileItem.List)
                    {
                        // Never assign same waveform to many custom key labels because when
                        // we clear one key we are going to clear the waveform for the rest
                        // of the others.

                        for( i=0, bExist = false; i < m_NilesIR.IRList.Count && bExist == false; i++)
                        {
                            pKey = m_NilesIR.IRList[i] as IRKey;
                            // The loop stops at the first key with this code, so a template entry
                            // is never paired with two keys.
                            if( pKey.KeyCode == fileItemChild.Id )
                            {
                                pDrawItem = null;
                                // Keys without a valid carrier get -1 for width and height instead
                                // of the label size.
                                if( pKey.ValidCarrierFrequency() == true )
                                {
                                    pDrawItem = new IRDrawItem(pKey, (object)fileItemChild, tMax, labelWaveformIR.ClientRectangle.Width, labelWaveformIR.ClientRectangle.Height);
                                }
                                else
                                {
                                    pDrawItem = new IRDrawItem(pKey, (object)fileItemChild, tMax, -1, -1);
                                }
                                m_aIRs.Add(pDrawItem);
                                bExist = true;
                            }
                        }
                        // A template entry with no key still gets a row, so the user can type a
                        // Function name and learn into it.
                        if( bExist == false )
                        {
                            pDrawItem = null;
                            pDrawItem = new IRDrawItem(null, (object)fileItemChild, tMax, labelWaveformIR.ClientRectangle.Width, labelWaveformIR.ClientRectangle.Height);
                            m_aIRs.Add(pDrawItem);
                        }
                    }

                    // To Group in Key Function Types
                    pDrawItem = new IRDrawItem(null, null, 0, -1, -1);
                    // Separator item with neither key nor template entry; ShowKeyIR disables its
                    // row and NextGridItem skips it.
                    m_aIRs.Add(pDrawItem);
                }

                // Second pass so keys outside the template, such as custom codes 210 to 255, still
                // get rows after the last group.
                for (i = 0, iMax = m_NilesIR.IRList.Count; i < iMax; i++)
                {
                    pKey = m_NilesIR.IRList[i] as IRKey;

                    bExist = false;
                    for (int j = 0, jMax = m_aIRs.Count; j < jMax && bExist == false; j++)
                    {
                        pDrawItemLast = m_aIRs[j] as IRDrawItem;

                        FileItem fileItem = pDrawItemLast.ObjectItem as FileItem;
                        if (fileItem != null)
                        {
                            if (fileItem.Id == pKey.KeyCode)
                            {
                                bExist = true;
                            }
                        }
                    }

                    if (bExist == false)
                    {
                        pDrawItem = null;
                        pDrawItem = new IRDrawItem(pKey, null, tMax, labelWaveformIR.ClientRectangle.Width, labelWaveformIR.ClientRectangle.Height);
                        m_aIRs.Add(pDrawItem);
                    }
                }

            }
        }

        /// <summary>
        /// Creates one grid row per m_aIRs entry at the same index; separator items become disabled
        /// rows and every other item is written by RefreshRowData.
        /// </summary>
        private void ShowKeyIR()
        {
            // This will create row that contain info about Niles key codes read from command files

            int iRow = 0;
            
            // The grid is sized to the list before any row is written, so every index used below
            // exists.
            grdGrid.MaxRowDesign = m_aIRs.Count;

            foreach (IRDrawItem item in m_aIRs)
            {
                if( item.ObjectItem == null && item.IRKey == null)
                {
                  grdGrid.DisableRow(iRow);
                }
                else 
                {
                    RefreshRowData(iRow, item);
                }
                iRow++;
            }
        }

        /// <summary>
        /// Clears and rewrites the Active, Usage, Function, Tog and Carrier cells (columns 0 to 4)
        /// of one row from its draw item, then attaches the item to the row for later GetItemObject
        /// calls.
        /// </summary>
        private void RefreshRowData(int row, IRDrawItem item)
        {
            FileItem     comItem = (FileItem)item.ObjectItem;

            // Set checkbox to false
            grdGrid.SetItemCheck(row, 0, false);

            // Erase label in the Function column
            grdGrid.SetItemText(row, 2, "");

            // Erase label in the Tog column
            grdGrid.SetItemText(row, 3, "");

            // Erase the value in the Carrier column
            grdGrid.SetItemText(row, 4, "");


            // Usage text comes from the template entry's Param2; rows for keys outside the
            // template leave it as it was.
            if (comItem != null)
            {
                grdGrid.SetItemText(row, 1, comItem.Param2);
            }

            if (item.IRKey != null)
            {
                IRKey key = item.IRKey;
                grdGrid.SetItemText(row, 2, key.Name);

                // A key without a valid carrier still shows its name but stays unchecked with no
                // carrier value.
                if (key.ValidCarrierFrequency() == true)
                {
                    grdGrid.SetItemCheck(row, 0, true);
                    grdGrid.SetItemText(row, 4, key.CarrieFrequency);
                }

                // Tog shows "Y" when the key has either a toggle code or a repeat toggle code.
                if (key.CodeToggle.Count != 0 || key.RepeatCodeToggle.Count != 0)
                {
                    grdGrid.SetItemText(row, 3, "Y");
                }
            }

            // Associate IRDrawItem to the Grid
            grdGrid.SetItemObject(row, (object)item);
        }

        #region Technical Note keyword: CUSTOM_KEYCODES

        // New Custom Keycodes range from 210-255
        // An option when a user wants to create new custom keys

        #endregion Technical Note keyword: CUSTOM_KEYCODES

        private int GetCustomKeyCodeAvailable()
        {
            // Returns the lowest code from 210 to 255 that no key in m_NilesIR uses, or -1 when
            // all 46 are taken; for example, with keys at 210 and 211 it returns 212.
            int i;
            int iMax;
            int iCustomKeyCode = 210;
            int iResult = -1;
            bool bExitLoop = false;
            bool bExist    = false;

            // The new Custom KeyCodes Range 210-255
            // Make sure we use a keycode available between the range of 210-255
            // and it is not in use.

            for (iCustomKeyCode = 210; bExitLoop == false && iCustomKeyCode < MAX_KEYCODE_VALUE; iCustomKeyCode++)
            {
                for (i = 0, iMax = m_NilesIR.IRList.Count, bExist = false; bExist == false && i < iMax; i++)
                {
                    IRKey pKey = m_NilesIR.IRList[i] as IRKey;
                    if (pKey != null)
                    {
                        if (pKey.KeyCode == iCustomKeyCode)
                        {
                            bExist = true;
                        }
                    }
                }

                // The first free code ends the outer loop, so later codes are never examined.
                if (bExist == false)
                {
                    iResult    = iCustomKeyCode;
                    bExitLoop  = true;
                }
            }

            return (iResult);
        }

        /// <summary>
        /// Called when the grid's edit box commits; the edited cell comes from the list box Tag,
        /// written as "row,col". For example, "7,2" means row 7, column 2. Only column 2, the
        /// Function name, is handled.
        /// </summary>
        private void grdGrid_GridTextBoxModified(object sender)
        {
            int iRow;

            ListBox pListBox = sender as ListBox;

            if( m_iPrevRow == -1 )
            {
              iRow    = m_iCurrRow;
            }
            else
            {
              iRow    = m_iPrevRow;
            }

            if( m_iCurrRow != m_iPrevRow)
            {
              m_iPrevRow = m_iCurrRow;
            }

            string strRowCol = pListBox.Tag as string;

            int iIndexComma = strRowCol.IndexOf(",");

            // Row and column parsed from the Tag replace whatever was derived from m_iPrevRow and
            // m_iCurrRow above.
            iRow    = Convert.ToInt32(strRowCol.Substring(0, iIndexComma));
            m_iCurrCol = Convert.ToInt32(strRowCol.Substring(iIndexComma+1, (strRowCol.Length - iIndexComma - 1)));

            if (iRow != -1 && m_iCurrCol != -1)
            {

                switch (m_iCurrCol)
                {
                    case 2: // User New label name
                        IRDrawItem   pDrawItem;
                        IRKey        pKey;

                        pDrawItem = (IRDrawItem)grdGrid.GetItemObject(iRow);
                        pKey = pDrawItem.IRKey;

                        // Naming an empty row creates its key: a template slot keeps the template
                        // Id as the key code, and a row without a template entry takes the next
                        // free custom code from 210.
                        if (pKey == null)
                        {
                            pKey = new IRKey();
                            m_NilesIR.IRList.Add(pKey);
                            pDrawItem.IRKey = pKey;

                            // If all custom codes are in use, GetCustomKeyCodeAvailable returns -1
                            // and the new key gets code -1.
                            if (pDrawItem.ObjectItem == null)
                            {
                                // Get a key available from 210+
                                pKey.KeyCode = GetCustomKeyCodeAvailable();
                            }
                            else
                            {
                                // Keep the parameter 2 keycode
                                pKey.KeyCode = ((FileItem)pDrawItem.ObjectItem).Id;
                            }

                            pKey.Name = grdGrid.GetItemText(iRow, m_iCurrCol);
                        }
                        else
                        {
                            pKey.Name = grdGrid.GetItemText(iRow, m_iCurrCol);
                        }

                        Modified = true;
                        break;
                }
            }

            m_iCurrRow = -1;
            m_iCurrCol = -1;
        }

        /// <summary>
        /// Any selection change discards the waveform selection box. Changes during learning are
        /// ignored, and otherwise the previous row is remembered before the new one is read.
        /// </summary>
        private void grdGrid_m_SelIndexChanged(object Item, int ItemIndex)
        {
            endRect.X = 0;
            endRect.Y = 0;
            startRect.X = 0;
            startRect.Y = 0;
            mouse_is_down_Rect = false;
            // LearnIR moves the selection itself and sets the buttons when it finishes, so nothing
            // is done here while learning.
            if (m_bLearning == true)
            {
            }

            else if (m_bUnselectLeftSide == true)
            {
                return;
            }

            else
            {
                // m_iPrevRow only moves forward when there was a current row, so a deselection
                // doesn't wipe the last edited row.
                if (m_iCurrRow != -1)
                {
                    m_iPrevRow = m_iCurrRow;
                }
                m_iCurrRow = grdGrid.SelectedIndex;

                if (m_iCurrRow != -1)
                {
                    SelIndexChanged();
                }

                else
                {
                    buttonLearn.Enabled = false;
                    buttonLearnToEnd.Enabled = false;
                    buttonTest.Enabled = false;
                    buttonClear.Enabled = false;
                    buttonImportHex.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Records the column under the pointer; GetRowColumnFromPoint gets screen coordinates from
        /// Control.MousePosition, and a miss (-1) leaves m_iCurrCol as it was.
        /// </summary>
        private void grdGrid_GridMouseDown(object sender,  MouseEventArgs e)
        {
            int iRow    = 0;
            int iColumn = 0;

            grdGrid.GetRowColumnFromPoint( Control.MousePosition, ref iRow, ref iColumn);

            if( iColumn != -1)
            {
              m_iCurrCol    = iColumn;
            }
        }

        /// <summary>
        /// Sets the action buttons for the selected row. Test needs a key with a valid carrier and
        /// no IsForzeDonglePresent dongle; Clear needs any key; Learn and Learn to End need only
        /// that dongle to be absent; Import Hex is always enabled. Then the waveform is repainted.
        /// </summary>
        private void SelIndexChanged()
        {
            IRDrawItem   pDrawItem = null;
            IRKey        pKey = null;

            pDrawItem = (IRDrawItem)grdGrid.GetItemObject(grdGrid.SelectedIndex);
            if (pDrawItem != null)
            {
                pKey = pDrawItem.IRKey;
                if (pKey != null)
                {
                    // With this dongle present the page only views codes, so neither testing nor
                    // learning is offered.
                    if (m_Owner.Dongle.IsForzeDonglePresent == true)
                    {
                        buttonTest.Enabled = false;
                    }
                    else
                    {
                        buttonTest.Enabled = pKey.ValidCarrierFrequency();
                    }
                    buttonClear.Enabled = true;
                }
                else
                {
                    buttonTest.Enabled = false;
                    buttonClear.Enabled = false;
                }
            }
            else
            {
                buttonTest.Enabled = false;
                buttonClear.Enabled = false;
            }

            if (m_Owner.Dongle.IsForzeDonglePresent == true)
            {
                buttonLearn.Enabled = false;
                buttonLearnToEnd.Enabled = false;
            }
            else
            {
                buttonLearn.Enabled = true;
                buttonLearnToEnd.Enabled = true;
            }


            // Import Hex is enabled even for empty rows, since importing can create the key.
            buttonImportHex.Enabled = true;
            labelWaveformIR.Invalidate();
        }

        /// <summary>
        /// Drag points of the waveform selection box in labelWaveformIR client coordinates; equal
        /// points mean there is no selection.
        /// </summary>
        private Point startRect = new Point(0,0), endRect = new Point(0,0);

        /// <summary>
        /// Paints the selected row's waveform bitmap, then draws the selection box in whichever
        /// direction it was dragged. For example, a start of (200,90) and an end of (150,30) take
        /// the second branch and draw a 50 by 60 box at (150,30).
        /// </summary>
        private void labelIR_Paint(object sender, PaintEventArgs e)
        {
            if (grdGrid.SelectedIndex != -1)
            {
                Point topLeft = new Point();
                Rectangle recDisplay = new Rectangle();
                IRDrawItem pItem = (IRDrawItem)grdGrid.GetItemObject(grdGrid.SelectedIndex);

                topLeft.X = 0;
                topLeft.Y = 0;

                recDisplay.Location = topLeft;
                recDisplay.Width    = labelWaveformIR.Width;
                recDisplay.Height   = labelWaveformIR.Height;

                if (pItem != null && pItem.Wave != null)
                {
                    // The bitmap is drawn at the label's full size from its top-left corner, so a
                    // bitmap smaller than the label leaves the rest black.
                    e.Graphics.DrawImage(pItem.Wave, recDisplay, 0, 0, labelWaveformIR.Width, labelWaveformIR.Height, GraphicsUnit.Pixel);
                }
				
				// Each branch orders the corners so DrawRectangle always gets a positive width and
				// height.
				if(startRect != endRect)
				{
					if(startRect.X <= endRect.X && startRect.Y <= endRect.Y)
						e.Graphics.DrawRectangle(new Pen(Color.WhiteSmoke, 1), startRect.X, startRect.Y, endRect.X-startRect.X, endRect.Y-startRect.Y);
					
					else if(startRect.X >= endRect.X && startRect.Y >= endRect.Y)
						e.Graphics.DrawRectangle(new Pen(Color.WhiteSmoke, 1), endRect.X, endRect.Y, startRect.X-endRect.X, startRect.Y-endRect.Y);
					
					else if(startRect.X >= endRect.X && startRect.Y <= endRect.Y)
						e.Graphics.DrawRectangle(new Pen(Color.WhiteSmoke, 1), endRect.X, startRect.Y, startRect.X-endRect.X, endRect.Y-startRect.Y);
					
					else if(startRect.X <= endRect.X && startRect.Y >= endRect.Y)
						e.Graphics.DrawRectangle(new Pen(Color.WhiteSmoke, 1), startRect.X, endRect.Y, endRect.X-startRect.X, startRect.Y-endRect.Y);
				}
            }
        }

        /// <summary>
        /// Redraws every item against the same maximum time, so a change to the longest code
        /// rescales all waveforms together.
        /// </summary>
        private void RedrawIRWaveforms(uint tMax)
        {
            foreach (IRDrawItem item in m_aIRs)
            {
                item.RedrawIRWaveforms(tMax);
            }
        }

        /// <summary>
        /// Delete clears the selected row's key. In semi-auto mode an Up or Down arrow starts a
        /// one-second timer that begins learning the newly selected row.
        /// </summary>
        private void grdGrid_GridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                buttonClear_Click(null, null);
            }

            if(e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if(semiAutoLearnIR == true)
                {
                    timerKeyPress.Interval = 1000;
                    timerKeyPress.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Learning requires the dongle check to pass; in semi-auto mode the grid gets focus back
        /// with no edit column, so the next arrow key moves the row and restarts the cycle.
        /// </summary>
        private void buttonLearn_Click(object sender, EventArgs e)
        {
            if (m_Owner.Dongle.HasDongle(m_Owner) == false)
            {
                return;
            }

            LearnIR(false);
            
            if(semiAutoLearnIR == true)
            {
                grdGrid.selectedColumn = -1;
                grdGrid.Focus();
            }
        }

        /// <summary>
        /// Same dongle check as Learn, then learns from the selected row down to the end of the
        /// list.
        /// </summary>
        private void buttonLearnToEnd_Click(object sender, EventArgs e)
        {
            if (m_Owner.Dongle.HasDongle(m_Owner) == false)
            {
                return;
            }

            LearnIR(true);
        }

        /// <summary>
        /// The hex dialog edits the draw item and m_NilesIR by ref; on OK, every waveform is
        /// redrawn because the imported code may change the longest time.
        /// </summary>
        private void buttonImportHex_Click(object sender, EventArgs e)
        {
            ImportHexDlgForm frm     = null;
            IRDrawItem          draw    = null;
            int iRow;

            if (grdGrid.SelectedIndex != -1)
            {
                iRow = grdGrid.SelectedIndex;
                draw = (IRDrawItem)grdGrid.GetItemObject(iRow);

                if (draw != null)
                {
                    frm = new ImportHexDlgForm(ref draw, ref m_NilesIR, labelWaveformIR.ClientRectangle.Width, labelWaveformIR.ClientRectangle.Height);

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Must come before RefreshRowData so the row and bitmap reflect the new
                        // scale.
                        RedrawIRWaveforms(m_NilesIR.GetMaxTimeInMicroseconds);
                        RefreshRowData(iRow, draw);
                        labelWaveformIR.Invalidate();
                        Modified = true;
                    }
                    frm.Dispose();
                    frm = null;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Double-clicking a row is a shortcut for Import Hex on that row.
        /// </summary>
        private void grdGrid_GridDoubleClick(object sender, EventArgs e)
        {
            if (grdGrid.SelectedIndex != -1)
            {
                buttonImportHex_Click(null, null);
            }
        }
        
        /// <summary>
        /// Removes the selected row's key from both the draw item and m_NilesIR, then refreshes the
        /// row; the template slot stays and becomes empty.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            IRDrawItem   item = null;
            IRKey        pKey = null;
            int iRow;

            if (grdGrid.SelectedIndex != -1)
            {
                iRow = grdGrid.SelectedIndex;
                item = (IRDrawItem)grdGrid.GetItemObject(iRow);

                if (item != null)
                {
                    pKey = item.IRKey;

                    // The draw item is detached first, so the row shows as empty even if the
                    // delete below fails.
                    item.IRKey = null;

                    // Any exception is ignored, which also covers a row that had no key, since
                    // pKey is then null.
                    try
                    {
                        m_NilesIR.DeleteCode(pKey.Name, pKey.KeyCode);
                    }
                    catch (Exception)
                    {
                    }

                    // Redraws all waveforms, because removing the longest code changes the shared
                    // time scale.
                    RefreshIRWaveform(grdGrid, iRow, item);

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Runs the learn dialog for the selected row, or in learn-to-end mode for every following
        /// row in turn. A single learn needs the row to already have a key; learn-to-end skips rows
        /// without a named key. The grid is disabled for the whole run.
        /// </summary>
        public void LearnIR(bool bLearnToEnd)
        {
            LearnIRDlgForm frm; 
            bool           bContinue = true;
            bool           bExit     = false;
            IRDrawItem     item      = null;
            int            iRow      = 0;

            // Tells the selection handler to ignore the selection moves made below.
            m_bLearning = true;
            grdGrid.Enabled = false;

            item = (IRDrawItem)grdGrid.GetItemObject(grdGrid.SelectedIndex);

            // ERROR Message to user
            if( !bLearnToEnd && item.IRKey == null)
            {
              MessageBox.Show("Please enter a function name prior to selecting \"Learn.\"", "Attention");
              m_bLearning = false;
              grdGrid.Enabled = true;
            } else {
            // The outer loop repeats only in learn-to-end mode, stopping on Cancel or at the last
            // row.
            do
            {
                do
                {
                    if (grdGrid.SelectedIndex != -1)
                    {
                        iRow = grdGrid.SelectedIndex;
                        item = (IRDrawItem)grdGrid.GetItemObject(iRow);

                        if (item != null)
                        {
                            // A row is only learnable when its key has a non-empty name; otherwise
                            // the inner loop moves to the next enabled row or ends the run.
                            if (item.IRKey != null && item.IRKey.Name != "")
                            {
                                bExit = true;
                            }
                            else
                            {
                                if (NextGridItem(grdGrid) == false)
                                {
                                    bExit     = true;
                                    bContinue = false;
                                }
                                item = null;
                            }
                        }
                        else
                        {
                            bExit     = true;
                            bContinue = false;
                        }
                    }
                    else
                    {
                        bExit     = true;
                        bContinue = false;
                    }
                } while (!bExit);

                // item stays null when the inner loop found nothing learnable, so no dialog opens.
                if (item != null)
                {
                    frm = new LearnIRDlgForm(m_Owner.CurrentDirectory, m_Owner.AudioClipMap, m_Owner.Dongle.Hardware, ref item, m_iCarrierFrequency, m_bEnabledToggleCapture);

                    // Cancel ends the whole run, including in learn-to-end mode; any other result
                    // keeps the learned code.
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        bContinue = false;
                    }
                    else
                    {
                        // The bitmap is fitted to the label before the row refresh redraws all
                        // items against the new maximum time.
                        item.AdjustBitmap(labelWaveformIR.ClientRectangle.Width, labelWaveformIR.ClientRectangle.Height);
                        RefreshIRWaveform(grdGrid, iRow, item);
                        Modified = true;

                        // Learn to End moves on to the next enabled row after each success, and
                        // stops when there is none.
                        if (bLearnToEnd)
						{
                            if (NextGridItem(grdGrid) == false)
							{
                                bContinue = false;
							}
						}
                    }
                    frm.Dispose();
                    frm = null;
                    GC.Collect();
                }

                item = null;
            } while (bContinue && bLearnToEnd);

            // After learn-to-end, the selection and edit tracking are cleared and every row is
            // rewritten.
            if (bLearnToEnd)
            {
                grdGrid.SelectedIndex = -1;
                m_iCurrCol = -1;
                m_iCurrRow = -1;
                m_iPrevRow = -1;
                ShowKeyIR();
            }
            
            m_bLearning = false;
            grdGrid.Enabled = true;
            }
        }

        /// <summary>
        /// Moves the grid selection to the next enabled row after the current one, skipping
        /// disabled separator rows, and returns false when it runs past the last m_aIRs entry. For
        /// example, with row 3 selected and row 4 a separator, row 5 is selected.
        /// </summary>
        private bool NextGridItem(ZalvazoXGrid grid)
        {
            bool bNext = true;
            int  iGridItem = grid.SelectedIndex;
            int  iDisabledRows = GetDisablesRows(grid);
            bool bExitLoop = true;

            do
            {
                // Two bounds are checked, the grid's Count and the draw list length; passing
                // either ends the search with false.
                if ((iGridItem + 1) <= grid.Count)
                {
                    if (iGridItem + 1 < m_aIRs.Count)
                    {
                        if (grid.IsRowEnabled(iGridItem + 1) == false)
                        {
                            iGridItem++;
                        }
                        else
                        {
                            grid.SelectedIndex = iGridItem + 1;
                            bExitLoop = false;
                        }
                    }
                    else
                    {
                        bNext = false;
                        bExitLoop = false;
                    }
                }
                else
                {
                    bNext = false;
                    bExitLoop = false;

                }
            } while (bExitLoop == true);
            
            return (bNext);
        }

        /// <summary>
        /// Counts the rows of the grid that are disabled, which are the separator rows.
        /// </summary>
        private int GetDisablesRows(ZalvazoXGrid grid)
        {
            int iRows = 0;

            for (int r = 0; r < grid.Count; r++)
            {
                if (grid.IsRowEnabled(r) == false)
                {
                    iRows++;
                }
            }

            return (iRows);
        }

        /// <summary>
        /// Redraws all waveforms on the shared scale, rewrites one row, repaints the display, and
        /// resets Test and Clear from the row's key when it has one.
        /// </summary>
        private void RefreshIRWaveform(ZalvazoXGrid grid, int grid_index, IRDrawItem item)
        {
            RedrawIRWaveforms(m_NilesIR.GetMaxTimeInMicroseconds);
            RefreshRowData(grid_index, item);
            labelWaveformIR.Invalidate();

            if (item.IRKey != null)
            {
                buttonTest.Enabled = item.IRKey.ValidCarrierFrequency();
                buttonClear.Enabled = item.IRKey.ValidName();
            }
        }

        /// <summary>
        /// Downloads the item's key to the capture station and starts blasting it, with up to
        /// MAX_RETRIES_TEST attempts. It returns true when the blast was left running on the repeat
        /// timers, and false when it was ended here or never started.
        /// </summary>
        private bool PerformTest(IRDrawItem item)
        {
            Cursor cursor = Cursor.Current;
            bool bRestartTest = false;
            byte iRetries = 0;
            bool bOkToDownload = true;

            Cursor.Current = Cursors.WaitCursor;

            m_bPerformTestInProgress = true;

			bOkToDownload = true;
            // The loop runs while a download is still needed; success clears bOkToDownload, so it
            // ends after one good attempt.
            for (iRetries = 0;
                bOkToDownload == true && iRetries < MAX_RETRIES_TEST;
                 iRetries++)
            {
                try
                {
                    if (m_Owner.Dongle.HasDongle(m_Owner) == true)
                    {
                        // A failed download or an exception is retried only while HasDongle still
                        // reports the dongle; once it is gone the loop breaks at once.
                        if (m_Owner.Dongle.Hardware.Protocol.DownloadKeyToIRCaptureStation(item.IRKey) == true)
                        {
                            m_Sound.PlayingSound("Beam");

                            bOkToDownload = false;
                            m_Owner.Dongle.Hardware.Protocol.BeginBlast(item.IRKey);

                            // Called from buttonTest_MouseDown, m_bTesting is true here, so a
                            // successful download starts timerButton at 108 ms and timerRepeat at
                            // the key's RepeatTime, and clears m_bTesting so the later mouse up
                            // ends the blast.
                            if (m_bTesting == true)
                            {
                                bRestartTest = true;
                                timerButton.Interval = 108;
                                timerButton.Enabled = true;
                                m_bTesting = false;
                                timerRepeat.Interval = item.IRKey.RepeatTime;
                                m_iRepeatCountMem    = item.IRKey.TimesToRepeat;
                                m_iRepeatCount       = m_iRepeatCountMem;
                                timerRepeat.Enabled  = true;
                            }
                            else
                            {
                                // Single-shot path: the blast and the sound stop at once.
                                m_Owner.Dongle.Hardware.Protocol.EndBlast();
                                m_Sound.KillSound();
                            }
                        }
                        else
                        {

                            if (m_Owner.Dongle.HasDongle(m_Owner) == false)
                            {
                                break;
                            }
                            bOkToDownload = true;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception )
                {
                    if (m_Owner.Dongle.HasDongle(m_Owner) == false)
                    {
                        break;
                    }
                    bOkToDownload = true;
                }
            }

            m_bPerformTestInProgress = false;
            m_bPerformTestDone = true;

            Cursor.Current = cursor;

            // Both progress flags are updated before returning, whatever the outcome.
            return (bRestartTest);
        }

        /// <summary>
        /// Testing runs through MouseDown and MouseUp, so the click itself does nothing.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts a test of the selected row. All other controls are locked while it runs and are
        /// released here only when PerformTest did not leave a repeating blast running; otherwise
        /// mouse up or timerRepeat_Tick releases them.
        /// </summary>
        private void buttonTest_MouseDown(object sender, MouseEventArgs e)
        {
            IRDrawItem     item = null;
            int          iRow;
            bool bFirstTime = false;
            m_bPerformTestDone = false;
            m_bTesting = true;

            if( m_bTesting == false)
            {
              return;
            }
            
            if (m_bPerformTestDone == true)
            {
                return;
            }

            if (grdGrid.SelectedIndex != -1)
            {
                iRow = grdGrid.SelectedIndex;

                item = (IRDrawItem)grdGrid.GetItemObject(iRow);
                if (item != null)
                {
                    buttonLearn.Enabled = false;
                    buttonImportHex.Enabled = false;
                    buttonClear.Enabled = false;
                    buttonLearnToEnd.Enabled = false;
                    grdGrid.Enabled = false;
                    
					// true means the blast was not left running, so controls come back right away.
					bFirstTime = !PerformTest(item);
					if( bFirstTime == true)
					{
                        buttonLearn.Enabled      = true;
                        buttonImportHex.Enabled  = true;
                        buttonTest.Enabled       = true;
                        buttonClear.Enabled      = true;
                        buttonLearnToEnd.Enabled = true;
                        grdGrid.Enabled          = true;
					}
                }
            }
        }

        /// <summary>
        /// Stops both repeat timers and, when PerformTest already cleared m_bTesting, ends the
        /// blast, then unlocks every control, including Test.
        /// </summary>
        private void buttonTest_MouseUp(object sender, MouseEventArgs e)
        {
            timerButton.Enabled = false;
            timerRepeat.Enabled = false;

            IRDrawItem     item = null;
			int          iRow;
            if( m_bTesting == false)
            {
                m_Owner.Dongle.Hardware.Protocol.EndBlast();
            }
            else
            {
                m_bTesting = false;

                // This branch runs a test on release only when no test has run or is running since
                // the last press.
                if (m_bPerformTestDone == false)
                {
                    if (m_bPerformTestInProgress == false)
                    {
                        if (grdGrid.SelectedIndex != -1)
                        {
                            iRow = grdGrid.SelectedIndex;

                            item = (IRDrawItem)grdGrid.GetItemObject(iRow);
                            if (item != null)
                            {
                                buttonLearn.Enabled = false;
                                buttonImportHex.Enabled = false;
                                buttonClear.Enabled = false;
                                buttonLearnToEnd.Enabled = false;
                                grdGrid.Enabled = false;
                                PerformTest(item);
                            }
                        }
                    }
                }
            }
            m_Sound.KillSound();

            buttonLearn.Enabled = true;
            buttonImportHex.Enabled = true;
            buttonTest.Enabled = true;
            buttonClear.Enabled = true;
            buttonLearnToEnd.Enabled = true;
            grdGrid.Enabled = true;
        }

        /// <summary>
        /// Fires every 108 ms while the button is held and refills the repeat count, so timerRepeat
        /// never runs out until mouse up stops both timers.
        /// </summary>
        private void timerButton_Tick(object sender, EventArgs e)
        {
            m_iRepeatCount = m_iRepeatCountMem;
        }

        /// <summary>
        /// Sends one repeat per tick until the count reaches zero, then ends the blast and unlocks
        /// the controls. For example, with TimesToRepeat 2 and no refill, two ticks send a space
        /// and the third tick ends.
        /// </summary>
        private void timerRepeat_Tick(object sender, EventArgs e)
        {
            bool bExit = false;

            if (timerRepeat.Enabled == true)
            {
                // The timer is stopped while the space is sent and restarted only when more
                // repeats remain.
                timerRepeat.Enabled = false;
                if (m_iRepeatCount > 0)
                {
                    m_Owner.Dongle.Hardware.Protocol.SendSpace();
                    m_iRepeatCount--;
                    timerRepeat.Enabled = true;
                }
                else
                {
                    bExit = true;
                }
            }
            else
            {
                bExit = true;
            }

            if (bExit == true)
            {
                timerButton.Enabled = false;
                timerRepeat.Enabled = false;
                m_Owner.Dongle.Hardware.Protocol.EndBlast();
                m_Sound.KillSound();

                buttonLearn.Enabled = true;
                buttonImportHex.Enabled = true;
                buttonTest.Enabled = true;
                buttonClear.Enabled = true;
                buttonLearnToEnd.Enabled = true;
                grdGrid.Enabled = true;
            }
        }

        /// <summary>
        /// Each action control shows its tooltip on enter through CreateToolTip and removes it on
        /// leave through DestroyToolTip.
        /// </summary>
        private void buttonLearn_MouseEnter(object sender, EventArgs e)
        {
            CreateToolTip(EnIRControls.CTRL_BUTTON_LEARN);
        }

        private void buttonLearn_MouseLeave(object sender, EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonLearnToEnd_MouseEnter(object sender, EventArgs e)
        {
            CreateToolTip(EnIRControls.CTRL_BUTTON_LEARN_TO_END);
        }

        private void buttonLearnToEnd_MouseLeave(object sender, EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonImportHex_MouseEnter(object sender, EventArgs e)
        {
            CreateToolTip(EnIRControls.CTRL_BUTTON_IMPORT_HEX);
        }

        private void buttonImportHex_MouseLeave(object sender, EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonTest_MouseEnter(object sender, EventArgs e)
        {
            CreateToolTip(EnIRControls.CTRL_BUTTON_TEST);
        }

        private void buttonTest_MouseLeave(object sender, EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonClear_MouseEnter(object sender, EventArgs e)
        {
            CreateToolTip(EnIRControls.CTRL_BUTTON_CLEAR);
        }

        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            DestroyToolTip();
        }

        private void grdGrid_GridMouseEnter(object sender, EventArgs e)
        {
            CreateToolTip(EnIRControls.CTRL_GRID);
        }

        private void grdGrid_GridMouseLeave(object sender, EventArgs e)
        {
            DestroyToolTip();
        }

        /// <summary>
        /// Replaces any current tooltip with an empty one bound to the given control, then starts
        /// the 700 ms timer whose tick shows the real text.
        /// </summary>
        private void CreateToolTip(EnIRControls ctrl)
        {
            // Only one tooltip exists at a time, so the old one is hidden and disposed first.
            DestroyToolTip();

            timerIR.Interval = 700;
            timerIR.Enabled  = true;
            m_enCurrControl  = ctrl;

            switch (m_enCurrControl)
            {
                case EnIRControls.CTRL_BUTTON_LEARN:
                    // The empty text binds the ToolTip to the control without showing anything
                    // yet.
                    m_hToolTip   = new ToolTip(components);
                    m_hToolTip.SetToolTip(buttonLearn, "");
                    break;

                case EnIRControls.CTRL_BUTTON_LEARN_TO_END:
                    m_hToolTip = new ToolTip(components);
                    m_hToolTip.SetToolTip(buttonLearnToEnd, "");
                    break;

                case EnIRControls.CTRL_BUTTON_IMPORT_HEX:
                    m_hToolTip = new ToolTip(components);
                    m_hToolTip.SetToolTip(buttonImportHex, "");
                    break;

                case EnIRControls.CTRL_BUTTON_TEST:
                    m_hToolTip   = new ToolTip(components);
                    m_hToolTip.SetToolTip(buttonTest, "");
                    break;

                case EnIRControls.CTRL_BUTTON_CLEAR:
                    m_hToolTip   = new ToolTip(components);
                    m_hToolTip.SetToolTip(buttonClear, "");
                    break;

                case EnIRControls.CTRL_GRID:
                    m_hToolTip = new ToolTip(components);
                    m_hToolTip.SetToolTip(grdGrid, "");
                    break;
            }
        }

        /// <summary>
        /// Hides the tooltip from the control it was bound to, stops the delay timer and disposes
        /// the ToolTip; safe to call when none exists.
        /// </summary>
        private void DestroyToolTip()
        {
            if (m_hToolTip != null)
            {
                switch (m_enCurrControl)
                {
                    case EnIRControls.CTRL_BUTTON_LEARN:
                        m_hToolTip.Hide(buttonLearn);
                        break;

                    case EnIRControls.CTRL_BUTTON_LEARN_TO_END:
                        m_hToolTip.Hide(buttonLearnToEnd);
                        break;

                    case EnIRControls.CTRL_BUTTON_IMPORT_HEX:
                        m_hToolTip.Hide(buttonImportHex);
                        break;

                    case EnIRControls.CTRL_BUTTON_TEST:
                        m_hToolTip.Hide(buttonTest);
                        break;

                    case EnIRControls.CTRL_BUTTON_CLEAR:
                        m_hToolTip.Hide(buttonClear);
                        break;

                    case EnIRControls.CTRL_GRID:
                        m_hToolTip.Hide(grdGrid);
                        break;
                }
            }
            // Reset even when there was no tooltip, so a late timer tick finds CTRL_NONE and shows
            // nothing.
            m_enCurrControl  = EnIRControls.CTRL_NONE;
            timerIR.Enabled = false;

            if (m_hToolTip != null)
            {
                m_hToolTip.Dispose();
                m_hToolTip = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Shows the pending control's text for 7000 ms, 15 pixels right of and 3 pixels below the
        /// pointer; the timer is a one-shot, so it is stopped first.
        /// </summary>
        private void timerIR_Tick(object sender, EventArgs e)
        {
            timerIR.Enabled = false;
            Point ptControl;

            switch (m_enCurrControl)
            {
                case EnIRControls.CTRL_BUTTON_LEARN:
                    ptControl = buttonLearn.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_BUTTON_LEARN, buttonLearn, ptControl.X + 15, ptControl.Y + 3, 7000);
                    break;

                case EnIRControls.CTRL_BUTTON_LEARN_TO_END:
                    ptControl = buttonLearnToEnd.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_BUTTON_LEARN_TO_END, buttonLearnToEnd, ptControl.X + 15, ptControl.Y + 3, 7000);
                    break;

                case EnIRControls.CTRL_BUTTON_IMPORT_HEX:
                    ptControl = buttonImportHex.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_BUTTON_IMPORT_HEX, buttonImportHex, ptControl.X + 15, ptControl.Y + 3, 7000);
                    break;
  
                case EnIRControls.CTRL_BUTTON_TEST:
                    ptControl = buttonTest.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_BUTTON_TEST, buttonTest, ptControl.X + 15, ptControl.Y + 3, 7000);
                    break;

                case EnIRControls.CTRL_BUTTON_CLEAR:
                    ptControl = buttonClear.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_BUTTON_CLEAR, buttonClear, ptControl.X + 15, ptControl.Y + 3, 7000);
                    break;

                case EnIRControls.CTRL_GRID:
                    ptControl = grdGrid.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_GRID, grdGrid, ptControl.X + 15, ptControl.Y + 3, 7000);
                    break;
            }
        }

        /// <summary>
        /// Records the exit so DidDataChange stops updating keys, then asks the owner form to
        /// switch screens.
        /// </summary>
        private void nilesButton1_Click(object sender, EventArgs e)
        {
          m_ExitButtonClicked = true;
          Console.WriteLine("NIR Editing m_ExitButtonClicked = {0}",m_ExitButtonClicked);
          IRCaptureForm.Instance().SelectScreen(1233, 1227, 0);
        }

        #region Waveform Editor
        /// <summary>
        /// True between mouse down and mouse up on the waveform label.
        /// </summary>
        private bool mouse_is_down_Rect = false;
        /// <summary>
        /// Any press starts a new box with both corners at the press point, which counts as no
        /// selection until the pointer moves.
        /// </summary>
        private void labelWaveformIR_MouseDown(object sender, MouseEventArgs e)
        {
            mouse_is_down_Rect = true;
            startRect = new Point(e.X, e.Y);
            endRect = startRect;
        }

        /// <summary>
        /// The box only grows while the Select tool is checked; without it a press never moves the
        /// end corner.
        /// </summary>
        private void labelWaveformIR_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouse_is_down_Rect == true && tsSelect.CheckState == CheckState.Checked)
            {
                // The repaint runs before the end corner is updated, so the box on screen trails
                // the pointer by one move.
                this.Refresh();
                endRect.X = e.X;
                endRect.Y = e.Y;
            }
        }

        private void labelWaveformIR_MouseUp(object sender, MouseEventArgs e)
        {
            mouse_is_down_Rect = false;
        }

        /// <summary>
        /// Clears the selection box and repaints without changing the waveform.
        /// </summary>
        private void tsCancel_Click(object sender, EventArgs e)
        {
            endRect.X = 0;
            endRect.Y = 0;
            startRect.X = 0;
            startRect.Y = 0;
            this.Refresh();
        }

        /// <summary>
        /// Deletes the pulses inside the selection box from the selected key, then rebuilds its
        /// waveform and the row. The box must span the pulse band vertically, and its horizontal
        /// edges are clamped into the pulse area before the pixel positions are passed on.
        /// </summary>
        private void tsDelete_Click(object sender, EventArgs e)
        {
            //
            // Get row and pulses number for deleting waveform
            //
            int iRow = grdGrid.SelectedIndex;
            // With nothing selected, GetItemObject gets -1.
            IRDrawItem drawItem = (IRDrawItem)grdGrid.GetItemObject(iRow);

            if (drawItem != null && drawItem.IRKey != null)
            {
                if (drawItem.IRKey.ValidCarrierFrequency() == true)
                {
                    // Scales this code's pixel width to its share of the longest code; for
                    // example, a code of 50000 microseconds against a maximum of 100000 gives 373
                    // * 50000 / 100000 = 186 pixels.
                    int timeLimit = (int)m_NilesIR.GetMaxTimeInMicroseconds;
                    int timeIRCode = (int)drawItem.IRKey.TotalTimeInMicroseconds();
                    int PixelsLimited;
                    if (timeLimit > 0 && timeLimit > timeIRCode)
                    {
                        PixelsLimited = (WaveformBox * timeIRCode) / timeLimit;
                    }
                    else
                    {
                        PixelsLimited = WaveformBox;
                    }

                    // Maps pulses to pixel positions over that width, which RemoveSelectedPulses
                    // then matches against the box edges.
                    drawItem.IRKey.GetPulsesToPixels(PixelsLimited);

                    // The top of the box must be at or above y 40 and the bottom at or below y 80;
                    // for example, a box from y 30 to y 90 passes, while one from y 50 to y 90 is
                    // rejected.
                    if (startRect.Y <= endRect.Y && (startRect.Y > 40 || endRect.Y < 80))
                    {
                        MessageBox.Show("Please select an entire pulse(s) and try again.", "ERROR!");
                        endRect.X = 0;
                        endRect.Y = 0;
                        startRect.X = 0;
                        startRect.Y = 0;
                        this.Refresh();
                        return;
                    }

                    // Same vertical rule for a box dragged upward.
                    if (endRect.Y <= startRect.Y && (endRect.Y > 40 || startRect.Y < 80))
                    {
                        MessageBox.Show("Please select an entire pulse(s) and try again.", "ERROR!");
                        endRect.X = 0;
                        endRect.Y = 0;
                        startRect.X = 0;
                        startRect.Y = 0;
                        this.Refresh();
                        return;
                    }

                    // A left edge before the pulse area is moved to BoxSelectionOffset; for
                    // example, a drag from x 90 to x 300 becomes 110 to 300, which is 0 to 190 in
                    // pulse pixels.
                    if (startRect.X <= endRect.X && startRect.X < BoxSelectionOffset)
                        startRect.X = BoxSelectionOffset;
                    else if (startRect.X > endRect.X && endRect.X < BoxSelectionOffset)
                        endRect.X = BoxSelectionOffset;

                    // A right edge past the pulse area is clamped to 483, the offset plus
                    // WaveformBox; for example, x 600 becomes 483.
                    if (startRect.X <= endRect.X && (endRect.X - BoxSelectionOffset) > WaveformBox)
                        endRect.X = WaveformBox + BoxSelectionOffset;
                    else if (startRect.X > endRect.X && (startRect.X - BoxSelectionOffset) > WaveformBox)
                        startRect.X = WaveformBox + BoxSelectionOffset;

                    // Pixel positions are passed smallest first, whichever way the box was
                    // dragged.
                    int indexToDelete;
                    if (startRect.X < endRect.X)
                        indexToDelete = drawItem.IRKey.RemoveSelectedPulses(startRect.X - BoxSelectionOffset, endRect.X - BoxSelectionOffset);
                    else
                        indexToDelete = drawItem.IRKey.RemoveSelectedPulses(endRect.X - BoxSelectionOffset, startRect.X - BoxSelectionOffset);
                    // A positive index means pulses were removed; the waveform is then adjusted
                    // from that index, redrawn at label size, and the row and scale refreshed.
                    if (indexToDelete > 0)
                    {
                        //
                        // Adjust Waveform
                        //
                        drawItem.IRKey.AdjustWaveform(indexToDelete);

                        //
                        // Redraw Waveform
                        //
                        drawItem.AdjustBitmap(labelWaveformIR.ClientRectangle.Width, labelWaveformIR.ClientRectangle.Height);

                        //
                        // Refresh Grid and Waveform data associated with drawItem.IRKey
                        //
                        RefreshIRWaveform(grdGrid, iRow, drawItem);

                        //
                        // Set Modified to true at first change of waveform.
                        //
                        Modified = true;
                    }
                    else
                    {
                        MessageBox.Show("No pulses selected. Try again.", "ERROR!");
                    }

                    // The box is cleared on every path that reaches here, successful or not.
                    endRect.X = 0;
                    endRect.Y = 0;
                    startRect.X = 0;
                    startRect.Y = 0;
                    this.Refresh();
                }
            }
        }
        #endregion

        /// <summary>
        /// Semi-auto learning step: one second after an arrow key, starts Learn on the selected row
        /// if it has a key; otherwise the timer keeps ticking until it does.
        /// </summary>
        private void timerKeyPress_Tick(object sender, EventArgs e)
        {
            IRDrawItem     draw = null;

            draw = (IRDrawItem)grdGrid.GetItemObject(grdGrid.SelectedIndex);

            if (draw.IRKey != null)
            {
                timerKeyPress.Enabled = false;
                buttonLearn.Focus();
                buttonLearn_Click(sender, e);
            }
        }

        /// <summary>
        /// Mouse presses on the page background, and on label3 through label3_MouseDown, run this
        /// handler, which does nothing.
        /// </summary>
        private void IRPage_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        private void label3_MouseDown(object sender, MouseEventArgs e)
        {
            IRPage_MouseDown(sender, e);
        }

        /// <summary>
        /// The Select button checks the Select tool, which the waveform label's MouseMove handler
        /// needs before a box can be drawn.
        /// </summary>
        private void nilesButton3_Click(object sender, EventArgs e)
        {
            tsSelect.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// The Delete button runs the same pulse deletion as the toolbar Delete button.
        /// </summary>
        private void nilesButton2_Click(object sender, EventArgs e)
        {
            tsDelete_Click(sender, e);
        }

        /// <summary>
        /// Called by ClosePage to pick up a Function name typed but not yet committed. When no exit
        /// was clicked and nothing is marked modified yet, it writes the current column 2 cell into
        /// the row's key, creating the key as grdGrid_GridTextBoxModified does, and marks the page
        /// modified when the grid's edit box text differs from that name.
        /// </summary>
        private void DidDataChange()
        {
            IRDrawItem   pDrawItem;
            IRKey        pKey;
            string       strOldData = "";

            // After Exit has been clicked, no key is changed and Modified is left as it is.
            if( m_ExitButtonClicked == true)
            {
            }
            else
            {
            // Already modified, so there is nothing more to find out.
            if( Modified == true)
            {
              return;
            }
            // Only a known row with column 2, the Function column, updates a key; in every other
            // case strOldData stays empty.
            if( m_iCurrRow != -1 && m_iCurrCol != -1)
            {
              switch( m_iCurrCol)
              {
                case 2:
                  pDrawItem = (IRDrawItem)grdGrid.GetItemObject(m_iCurrRow);
                  pKey = pDrawItem.IRKey;

                  if (pKey == null)
                  {
                      pKey = new IRKey();
                      m_NilesIR.IRList.Add(pKey);
                      pDrawItem.IRKey = pKey;
                      if (pDrawItem.ObjectItem == null)
                      {
                          // Get a key available from 210+
                          pKey.KeyCode = GetCustomKeyCodeAvailable();
                      }
                      else
                      {
                          // Keep the parameter 2 keycode
                          pKey.KeyCode = ((FileItem)pDrawItem.ObjectItem).Id;
                      }

                      pKey.Name = grdGrid.GetItemText(m_iCurrRow, m_iCurrCol);
                      strOldData = pKey.Name;
                  }
                  else
                  {
                      pKey.Name = grdGrid.GetItemText(m_iCurrRow, m_iCurrCol);
                      strOldData = pKey.Name;
                  }
                  break;
              }
            }
            // Compared with the name just written. When no Function cell was current, any
            // non-empty edit box text counts as a change.
            string strNewData = grdGrid.m_ListBox.TxtBox.Text;
            if( strNewData != strOldData)
            {
              Modified = true;
            }
            }
        }
    }
}
