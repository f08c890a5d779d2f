/*
 * Edits the RS232 command set of one device in a grid, and lets the user send a selected command
 * out of a serial port to try it. Setting FilePath runs LoadFile, which fills a RemoteControl
 * (m_NilesRS232) either from the new-device template or from an imported file. LoadFile then
 * builds the parallel row list m_aRS232s and paints it through ShowKeyRS232, so grid row i shows
 * m_aRS232s[i]. Grid edits flow back into IRKey objects inside the RemoteControl through
 * gridRS232_GridTextBoxModified, or through DidDataChange at close, and they set Modified, which
 * also drives the owner form's title and save menus. Connect opens a CommApi with the settings
 * from the combo boxes, Test sends the selected key's stream, and ClosePage disconnects and offers
 * to save.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using DravaNor.Communication.Serial;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl.XmlFiles;

namespace IRCapture
{
    /// <summary>
    /// A user control hosted by IRCaptureForm. It needs the owner constructor, because Modified,
    /// LoadFile and ClosePage read the owner's dongle, menus, title, templates and file name.
    /// </summary>
    public class RS232Page : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The serial port probe covers COM1 through COM16, with names built from s + 1.
        /// </summary>
        const int MAX_SERIAL_PORTS = 16;
        /// <summary>
        /// Minimum grid row count for a new file, so a short template still fills the grid; for
        /// example 20 items give 27 rows, and 40 items give 40 rows.
        /// </summary>
        const int MAX_NEW_ROW_TO_SHOW = 27;
        /// <summary>
        /// Cell text limit for the String column in ASCII format; HEX format uses
        /// MAX_TEXT_LIMIT_HEX instead.
        /// </summary>
        const int MAX_TEXT_LIMIT_ASCII = 25;
        const int MAX_TEXT_LIMIT_HEX = 75;
        /// <summary>
        /// Exclusive upper bound for custom key codes in GetCustomKeyCodeAvailable, which starts at
        /// 210, so codes 210 to 255 can be handed out.
        /// </summary>
        const int MAX_KEYCODE_VALUE = (256);
        private System.Windows.Forms.Label labelRS232Model;
        private System.Windows.Forms.Label labelRS232Type;
        private System.Windows.Forms.Label labelRS232Brand;
        private PriroBex.ZalvazoShape nilesShape12;
        private PriroBex.ZalvazoShape nilesShape11;
        private PriroBex.ZalvazoShape nilesShape10;
        private PriroBex.ZalvazoShape nilesShape5;
        private PriroBex.ZalvazoShape nilesShape3;
        private PriroBex.ZalvazoShape nilesShape2;
        private PriroBex.ZalvazoShape nilesShape1;
        private PriroBex.ZalvazoXGrid gridRS232;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private PriroBex.ZalvazoShape nilesShape4;
        private System.Windows.Forms.ComboBox comboBoxStopbits;
        private System.Windows.Forms.ComboBox comboBoxParity;
        private System.Windows.Forms.ComboBox comboBoxDatabits;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxPorts;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton radioButtonFormatHEX;
        private System.Windows.Forms.RadioButton radioButtonFormatASCII;
        private PriroBex.ZalvazoShape nilesShape6;
        private System.Windows.Forms.Label label9;

        /// <summary>
        /// Owning form; it supplies templates, device type, file name parts, dongle state, the
        /// title and the save menus that Modified toggles.
        /// </summary>
        private IRCaptureForm m_Owner;

        /// <summary>
        /// Path of the file being edited. An empty string makes SaveFile and SaveAsFile build a
        /// default name from brand, type and model.
        /// </summary>
        private string m_strFilePath;
        private bool m_bNewFile;
        private bool m_bModified;
        private string m_strBrand;
        private string m_strType;
        private string m_strModel;

        /// <summary>
        /// The device's command set: serial settings, string format and the IRKey list that
        /// SaveFile writes to disk.
        /// </summary>
        private RemoteControl m_NilesRS232;
        /// <summary>
        /// Row model for the grid. Each IRDrawItem pairs an IRKey, which may be null, with a
        /// template FileItem, which may also be null; when both are null the row is a separator
        /// that ShowKeyRS232 disables.
        /// </summary>
        private ArrayList m_aRS232s;

        /// <summary>
        /// True only between a successful OpenPort and the matching disconnect in
        /// buttonConnect_Click.
        /// </summary>
        private bool m_bSerialOpen;
        /// <summary>
        /// Current grid row and column. Mouse down and selection changes set them, and a committed
        /// edit resets them to -1; DidDataChange uses them to commit an edit still open at close
        /// time.
        /// </summary>
        private int m_iCurrRow;
        /// <summary>
        /// Row under the last right click, or -1 after a click with any other button.
        /// </summary>
        private int m_iPrevRow;
        private int m_iCurrCol;
        /// <summary>
        /// Serial connection used by Test; it is null whenever no port is open.
        /// </summary>
        private CommApi m_SerComm;
        /// <summary>
        /// Mutes comboBoxSerialConfig_SelectedIndexChanged while LoadFile fills and presets the
        /// combo boxes, so loading neither writes into m_NilesRS232 nor sets Modified.
        /// </summary>
        private bool m_bLoading;

        private PriroBex.ZalvazoButton buttonConnect;
        private PriroBex.ZalvazoButton buttonTest;
        private PriroBex.ZalvazoButton buttonClear;
        private PriroBex.ZalvazoButton buttonExit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.labelRS232Model = new System.Windows.Forms.Label();
            this.labelRS232Type = new System.Windows.Forms.Label();
            this.labelRS232Brand = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxStopbits = new System.Windows.Forms.ComboBox();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.comboBoxDatabits = new System.Windows.Forms.ComboBox();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nilesShape4 = new PriroBex.ZalvazoShape();
            this.comboBoxPorts = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonFormatHEX = new System.Windows.Forms.RadioButton();
            this.radioButtonFormatASCII = new System.Windows.Forms.RadioButton();
            this.nilesShape6 = new PriroBex.ZalvazoShape();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonTest = new PriroBex.ZalvazoButton();
            this.buttonConnect = new PriroBex.ZalvazoButton();
            this.nilesShape5 = new PriroBex.ZalvazoShape();
            this.nilesShape3 = new PriroBex.ZalvazoShape();
            this.nilesShape2 = new PriroBex.ZalvazoShape();
            this.nilesShape1 = new PriroBex.ZalvazoShape();
            this.gridRS232 = new PriroBex.ZalvazoXGrid();
            this.nilesShape12 = new PriroBex.ZalvazoShape();
            this.nilesShape11 = new PriroBex.ZalvazoShape();
            this.nilesShape10 = new PriroBex.ZalvazoShape();
            this.buttonClear = new PriroBex.ZalvazoButton();
            this.buttonExit = new PriroBex.ZalvazoButton();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelRS232Model
            // 
            this.labelRS232Model.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRS232Model.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRS232Model.Location = new System.Drawing.Point(865, 109);
            this.labelRS232Model.Name = "labelRS232Model";
            this.labelRS232Model.Size = new System.Drawing.Size(142, MAX_NEW_ROW_TO_SHOW);
            this.labelRS232Model.TabIndex = 15;
            this.labelRS232Model.Text = "label3";
            this.labelRS232Model.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRS232Type
            // 
            this.labelRS232Type.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRS232Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRS232Type.Location = new System.Drawing.Point(717, 109);
            this.labelRS232Type.Name = "labelRS232Type";
            this.labelRS232Type.Size = new System.Drawing.Size(142, MAX_NEW_ROW_TO_SHOW);
            this.labelRS232Type.TabIndex = 13;
            this.labelRS232Type.Text = "label2";
            this.labelRS232Type.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRS232Brand
            // 
            this.labelRS232Brand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRS232Brand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRS232Brand.Location = new System.Drawing.Point(569, 109);
            this.labelRS232Brand.Name = "labelRS232Brand";
            this.labelRS232Brand.Size = new System.Drawing.Size(142, MAX_NEW_ROW_TO_SHOW);
            this.labelRS232Brand.TabIndex = 11;
            this.labelRS232Brand.Text = "label1";
            this.labelRS232Brand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.label1.Location = new System.Drawing.Point(9, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(998, 74);
            this.label1.TabIndex = MAX_NEW_ROW_TO_SHOW;
            this.label1.Text = "Enter/Modify RS232 Commands by Right Clicking the Box Next to Each Function";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightBlue;
            this.panel1.Controls.Add(this.comboBoxStopbits);
            this.panel1.Controls.Add(this.comboBoxParity);
            this.panel1.Controls.Add(this.comboBoxDatabits);
            this.panel1.Controls.Add(this.comboBoxBaudrate);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.nilesShape4);
            this.panel1.Location = new System.Drawing.Point(611, 300);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 187);
            this.panel1.TabIndex = 28;
            // 
            // comboBoxStopbits
            // 
            this.comboBoxStopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopbits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxStopbits.FormattingEnabled = true;
            this.comboBoxStopbits.Location = new System.Drawing.Point(177, 144);
            this.comboBoxStopbits.Name = "comboBoxStopbits";
            this.comboBoxStopbits.Size = new System.Drawing.Size(125, 24);
            this.comboBoxStopbits.TabIndex = 33;
            this.comboBoxStopbits.SelectedIndexChanged += new System.EventHandler(this.comboBoxSerialConfig_SelectedIndexChanged);
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Location = new System.Drawing.Point(177, 110);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(125, 24);
            this.comboBoxParity.TabIndex = 32;
            this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxSerialConfig_SelectedIndexChanged);
            // 
            // comboBoxDatabits
            // 
            this.comboBoxDatabits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatabits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDatabits.FormattingEnabled = true;
            this.comboBoxDatabits.Location = new System.Drawing.Point(177, 76);
            this.comboBoxDatabits.Name = "comboBoxDatabits";
            this.comboBoxDatabits.Size = new System.Drawing.Size(125, 24);
            this.comboBoxDatabits.TabIndex = 31;
            this.comboBoxDatabits.SelectedIndexChanged += new System.EventHandler(this.comboBoxSerialConfig_SelectedIndexChanged);
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Location = new System.Drawing.Point(177, 42);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(125, 24);
            this.comboBoxBaudrate.TabIndex = 30;
            this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxSerialConfig_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(72, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 16);
            this.label5.TabIndex = 28;
            this.label5.Text = "Stop Bits:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(72, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 16);
            this.label4.TabIndex = MAX_NEW_ROW_TO_SHOW;
            this.label4.Text = "Parity:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(72, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 16);
            this.label3.TabIndex = 26;
            this.label3.Text = "Data Bits:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(72, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 16);
            this.label2.TabIndex = MAX_TEXT_LIMIT_ASCII;
            this.label2.Text = "Baud Rate:";
            // 
            // nilesShape4
            // 
            this.nilesShape4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nilesShape4.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape4.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape4.Cut = 4;
            this.nilesShape4.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape4.ForeColor = System.Drawing.Color.Black;
            this.nilesShape4.Location = new System.Drawing.Point(3, 4);
            this.nilesShape4.Name = "nilesShape4";
            this.nilesShape4.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape4.Size = new System.Drawing.Size(369, 26);
            this.nilesShape4.TabIndex = 24;
            this.nilesShape4.Text = "Device Settings";
            this.nilesShape4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxPorts
            // 
            this.comboBoxPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPorts.FormattingEnabled = true;
            this.comboBoxPorts.Location = new System.Drawing.Point(896, 563);
            this.comboBoxPorts.Name = "comboBoxPorts";
            this.comboBoxPorts.Size = new System.Drawing.Size(90, 24);
            this.comboBoxPorts.TabIndex = 36;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(727, 566);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 16);
            this.label7.TabIndex = 35;
            this.label7.Text = "Available serial ports:";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightBlue;
            this.panel3.Controls.Add(this.radioButtonFormatHEX);
            this.panel3.Controls.Add(this.radioButtonFormatASCII);
            this.panel3.Controls.Add(this.nilesShape6);
            this.panel3.Location = new System.Drawing.Point(611, 163);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(165, 109);
            this.panel3.TabIndex = 40;
            // 
            // radioButtonFormatHEX
            // 
            this.radioButtonFormatHEX.AutoSize = true;
            this.radioButtonFormatHEX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonFormatHEX.Location = new System.Drawing.Point(51, 73);
            this.radioButtonFormatHEX.Name = "radioButtonFormatHEX";
            this.radioButtonFormatHEX.Size = new System.Drawing.Size(53, 20);
            this.radioButtonFormatHEX.TabIndex = 26;
            this.radioButtonFormatHEX.TabStop = true;
            this.radioButtonFormatHEX.Text = "Hex";
            this.radioButtonFormatHEX.UseVisualStyleBackColor = true;
            this.radioButtonFormatHEX.Click += new System.EventHandler(this.radioButtonFormatHEX_Click);
            // 
            // radioButtonFormatASCII
            // 
            this.radioButtonFormatASCII.AutoSize = true;
            this.radioButtonFormatASCII.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonFormatASCII.Location = new System.Drawing.Point(51, 46);
            this.radioButtonFormatASCII.Name = "radioButtonFormatASCII";
            this.radioButtonFormatASCII.Size = new System.Drawing.Size(69, 20);
            this.radioButtonFormatASCII.TabIndex = MAX_TEXT_LIMIT_ASCII;
            this.radioButtonFormatASCII.TabStop = true;
            this.radioButtonFormatASCII.Text = "ASC-II";
            this.radioButtonFormatASCII.UseVisualStyleBackColor = true;
            this.radioButtonFormatASCII.Click += new System.EventHandler(this.radioButtonFormatASCII_Click);
            // 
            // nilesShape6
            // 
            this.nilesShape6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nilesShape6.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape6.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape6.Cut = 4;
            this.nilesShape6.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape6.ForeColor = System.Drawing.Color.Black;
            this.nilesShape6.Location = new System.Drawing.Point(3, 4);
            this.nilesShape6.Name = "nilesShape6";
            this.nilesShape6.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape6.Size = new System.Drawing.Size(159, 26);
            this.nilesShape6.TabIndex = 24;
            this.nilesShape6.Text = "Formats";
            this.nilesShape6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(727, 507);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(259, 47);
            this.label9.TabIndex = 41;
            this.label9.Text = "Press \"Connect\" to test the RS232 commands";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonTest
            // 
            this.buttonTest.BackColor = System.Drawing.Color.Transparent;
            this.buttonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTest.ForeColor = System.Drawing.Color.White;
            this.buttonTest.Location = new System.Drawing.Point(697, 603);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonTest.Size = new System.Drawing.Size(88, 41);
            this.buttonTest.TabIndex = 38;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.BackColor = System.Drawing.Color.Transparent;
            this.buttonConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConnect.ForeColor = System.Drawing.Color.White;
            this.buttonConnect.Location = new System.Drawing.Point(808, 604);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonConnect.Size = new System.Drawing.Size(94, 41);
            this.buttonConnect.TabIndex = 37;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);       
            // 
            // nilesShape5
            // 
            this.nilesShape5.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape5.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape5.Cut = 4;
            this.nilesShape5.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape5.ForeColor = System.Drawing.Color.White;
            this.nilesShape5.Location = new System.Drawing.Point(9, 92);
            this.nilesShape5.Name = "nilesShape5";
            this.nilesShape5.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape5.Size = new System.Drawing.Size(31, 29);
            this.nilesShape5.TabIndex = 21;
            this.nilesShape5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape3
            // 
            this.nilesShape3.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape3.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape3.Cut = 4;
            this.nilesShape3.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape3.ForeColor = System.Drawing.Color.White;
            this.nilesShape3.Location = new System.Drawing.Point(342, 92);
            this.nilesShape3.Name = "nilesShape3";
            this.nilesShape3.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape3.Size = new System.Drawing.Size(219, 29);
            this.nilesShape3.TabIndex = 24;
            this.nilesShape3.Text = "RS232 String";
            this.nilesShape3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape2
            // 
            this.nilesShape2.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape2.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape2.Cut = 4;
            this.nilesShape2.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape2.ForeColor = System.Drawing.Color.White;
            this.nilesShape2.Location = new System.Drawing.Point(195, 92);
            this.nilesShape2.Name = "nilesShape2";
            this.nilesShape2.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape2.Size = new System.Drawing.Size(141, 29);
            this.nilesShape2.TabIndex = 23;
            this.nilesShape2.Text = "Function";
            this.nilesShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape1
            // 
            this.nilesShape1.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape1.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape1.Cut = 4;
            this.nilesShape1.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape1.ForeColor = System.Drawing.Color.White;
            this.nilesShape1.Location = new System.Drawing.Point(46, 92);
            this.nilesShape1.Name = "nilesShape1";
            this.nilesShape1.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape1.Size = new System.Drawing.Size(143, 29);
            this.nilesShape1.TabIndex = 22;
            this.nilesShape1.Text = "Niles Usage";
            this.nilesShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridRS232
            // 
            this.gridRS232.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridRS232.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridRS232.ColumnBackColorRegion = System.Drawing.Color.White;
            this.gridRS232.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gridRS232.ColumnForeColor = System.Drawing.Color.Black;
            this.gridRS232.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.gridRS232.ColumnWrap = false;
            this.gridRS232.DoubleBufferingEnabled = true;
            this.gridRS232.EdgeColor = System.Drawing.Color.Navy;
            this.gridRS232.EditColumnWithF2 = 0;
            this.gridRS232.EnableDrag = false;
            this.gridRS232.EnableDrop = false;
            this.gridRS232.EnableMouseWheel = true;
            this.gridRS232.GridDesign = "22!0!4!Active!5!Active!33!Usage!0!Usage!147!Function!1!Function!147!String!1!Strin" +
                "g!203!";
            this.gridRS232.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridRS232.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.gridRS232.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.gridRS232.HeaderForeColor = System.Drawing.Color.Black;
            this.gridRS232.HeaderWrap = true;
            this.gridRS232.Location = new System.Drawing.Point(9, 124);
            this.gridRS232.MaxRowDesign = 30;
            this.gridRS232.Name = "gridRS232";
            this.gridRS232.SelectedIndex = -1;
            this.gridRS232.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridRS232.ShowSelected = true;
            this.gridRS232.Size = new System.Drawing.Size(552, 578);
            this.gridRS232.TabIndex = 26;
            this.gridRS232.GridKeyDown += new PriroBex.SelectedKeyDownDeleg(this.gridRS232_GridKeyDown);
            this.gridRS232.GridTextBoxModified += new PriroBex.ModifyDeleg(this.gridRS232_GridTextBoxModified);
            this.gridRS232.m_SelIndexChanged += new PriroBex.SelectedIndexDeleg(this.gridRS232_m_SelIndexChanged);
            this.gridRS232.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.gridRS232_GridMouseDown);
            // 
            // nilesShape12
            // 
            this.nilesShape12.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape12.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape12.Cut = 2;
            this.nilesShape12.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape12.ForeColor = System.Drawing.Color.White;
            this.nilesShape12.Location = new System.Drawing.Point(865, 92);
            this.nilesShape12.Name = "nilesShape12";
            this.nilesShape12.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape12.Size = new System.Drawing.Size(142, 18);
            this.nilesShape12.TabIndex = 14;
            this.nilesShape12.Text = "Model";
            this.nilesShape12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape11
            // 
            this.nilesShape11.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape11.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape11.Cut = 2;
            this.nilesShape11.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape11.ForeColor = System.Drawing.Color.White;
            this.nilesShape11.Location = new System.Drawing.Point(717, 92);
            this.nilesShape11.Name = "nilesShape11";
            this.nilesShape11.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape11.Size = new System.Drawing.Size(142, 18);
            this.nilesShape11.TabIndex = 12;
            this.nilesShape11.Text = "Type";
            this.nilesShape11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape10
            // 
            this.nilesShape10.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape10.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape10.Cut = 2;
            this.nilesShape10.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape10.ForeColor = System.Drawing.Color.White;
            this.nilesShape10.Location = new System.Drawing.Point(569, 92);
            this.nilesShape10.Name = "nilesShape10";
            this.nilesShape10.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape10.Size = new System.Drawing.Size(142, 18);
            this.nilesShape10.TabIndex = 10;
            this.nilesShape10.Text = "Brand";
            this.nilesShape10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonClear
            // 
            this.buttonClear.BackColor = System.Drawing.Color.Transparent;
            this.buttonClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClear.ForeColor = System.Drawing.Color.White;
            this.buttonClear.Location = new System.Drawing.Point(585, 604);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonClear.Size = new System.Drawing.Size(84, 41);
            this.buttonClear.TabIndex = 42;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.Transparent;
            this.buttonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.ForeColor = System.Drawing.Color.White;
            this.buttonExit.Location = new System.Drawing.Point(927, 604);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonExit.Size = new System.Drawing.Size(86, 41);
            this.buttonExit.TabIndex = 43;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // RS232Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.comboBoxPorts);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nilesShape5);
            this.Controls.Add(this.nilesShape3);
            this.Controls.Add(this.nilesShape2);
            this.Controls.Add(this.nilesShape1);
            this.Controls.Add(this.gridRS232);
            this.Controls.Add(this.labelRS232Model);
            this.Controls.Add(this.labelRS232Type);
            this.Controls.Add(this.labelRS232Brand);
            this.Controls.Add(this.nilesShape12);
            this.Controls.Add(this.nilesShape11);
            this.Controls.Add(this.nilesShape10);
            this.Name = "RS232Page";
            this.Size = new System.Drawing.Size(1016, 710);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Tells DidDataChange to skip committing a pending grid edit. buttonExit_Click sets it,
        /// and callers can clear it through this property.
        /// </summary>
        public bool exitButtonClicked
        {
            get
            { return m_ExitButtonClicked; }
            set
            { m_ExitButtonClicked = value; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool m_ExitButtonClicked = false;

        /// <summary>
        /// Sets the starting field state without building the controls or setting an owner;
        /// FreeRS232Memory leaves an empty row list.
        /// </summary>
        public RS232Page()
        {
            m_Owner = null;

            m_NilesRS232 = null;

            m_bModified = false;
            m_strBrand = "";
            m_strType = "";
            m_strModel = "";

            m_bSerialOpen = false;
            m_iCurrRow = -1;
            m_iPrevRow = -1;
            m_iCurrCol = -1;
            m_SerComm = null;

            m_bLoading = false;
            FreeRS232Memory();
        }

        /// <summary>
        /// Builds the controls first, then sets the same starting state as the other constructor.
        /// Nothing is loaded until FilePath is set.
        /// </summary>
        public RS232Page(IRCaptureForm owner)
        {
            // Required designer support
            InitializeComponent();

            m_Owner = owner;

            m_NilesRS232 = null;

            m_bModified = false;
            m_strBrand = "";
            m_strType = "";
            m_strModel = "";

            m_bSerialOpen = false;
            m_iCurrRow = -1;
            m_iCurrCol = -1;
            m_SerComm = null;

            m_bLoading = false;
            FreeRS232Memory();
        }

        /// <summary>
        /// Disposes every IRDrawItem and replaces the row list with a new empty one, so m_aRS232s
        /// is not null after it returns. The list must hold only IRDrawItem objects, because the
        /// loop casts each element.
        /// </summary>
        private void FreeRS232Memory()
        {
            if (m_aRS232s != null)
            {
                foreach (IRDrawItem item in m_aRS232s)
                {
                    item.Dispose();
                }
                m_aRS232s.Clear();
                m_aRS232s = null;
                GC.Collect();
            }

            m_aRS232s = new ArrayList();
        }

        public void CloseToolTip()
        {
        }

        /// <summary>
        /// An open port is closed by running the Connect handler as a toggle. DidDataChange must
        /// run before m_bModified is read, because it commits an edit still open in the grid and
        /// may set Modified. With a dongle present no save is offered; otherwise a new file goes
        /// through the Save As dialog, and an existing one is overwritten at its path.
        /// </summary>
        public void ClosePage()
        {
            if (m_bSerialOpen)
                buttonConnect_Click(null, null);

            // if it's required, ask the user to save the changes
            DidDataChange();
            if (m_bModified)
            {
                if(m_Owner.Dongle.IsForzeDonglePresent == false)
                {
                    if (MessageBox.Show("You have new RS232 Data. Do you want to save?", "RS232 KeyCodes",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (m_bNewFile)
                            SaveAsFile();
                        else
                            SaveFile();
                    }
                }
            }

            // Clearing the flag also rebuilds the owner's title without the suffix and re-enables
            // the save menus, through the Modified setter.
            Modified = false;
            NewFile = false;
        }

        /// <summary>
        /// Set NewFile before this property, because LoadFile reads it to choose between the
        /// template and the file on disk.
        /// </summary>
        public string FilePath
        {
            set
            {
                m_strFilePath = value;
                Modified = false;
                // LoadFile sets combo box text, which raises SelectedIndexChanged; this flag makes
                // those events do nothing until loading ends.
                m_bLoading = true;
                LoadFile();
                m_bLoading = false;
            }
        }

        public bool NewFile
        {
            get
            { return m_bNewFile; }
            set
            { m_bNewFile = value; }
        }

        /// <summary>
        /// The setter keeps the owner's UI in step. The title is rebuilt from the application title
        /// and version, and " - Modified" is appended when the value is true. When the value is
        /// true and a dongle is present, Save and Save As are disabled; in every other case they
        /// are enabled. Exceptions in the true branch are only written to the console.
        /// </summary>
        public bool Modified
        {
            get
            { return m_bModified; }
            set
            {
                m_bModified = value;
                m_Owner.Text = m_Owner.ApplicationTitle + m_Owner.Version;
                if (m_bModified)
                {
                    try
                    {
                        if (m_Owner.Dongle.IsForzeDonglePresent)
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
                    catch (Exception err)
                    {
                        Console.WriteLine("setting m_bModified failed: " + err.Message);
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
        /// New files and existing files rebuild their rows differently after the dialog closes.
        /// </summary>
        public void AddNewCommand()
        {
            if (m_bNewFile)
                AddNewCommandNewRS232();
            else
                AddNewCommandEditRS232();
        }

        /// <summary>
        /// The dialog receives m_NilesRS232 by reference. It reports NewKeyCode -1 when no key code
        /// is free, and in that case it is never shown. After it closes, the rows are rebuilt from
        /// scratch from LibraryTemplate and the key list.
        /// </summary>
        private void AddNewCommandEditRS232()
        {
            AddNewCommandForm form = new AddNewCommandForm(ref m_NilesRS232);
            if (form.NewKeyCode != -1)
            {
                form.ShowDialog(this);
                FreeRS232Memory();
                gridRS232.RemoveRows();
                LinkDefaultToRS232File();
                ShowKeyRS232();
            }
            else
            {
                MessageBox.Show("Cannot create new command due to we do not have KeyCodes availables", "New Command",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            form.Dispose();
            form = null;
            GC.Collect();
        }

        /// <summary>
        /// Shows the dialog unconditionally, then rebuilds the rows from LibraryTemplateNewDev.
        /// Only ShowInList template items get rows, and each takes the first key with the same
        /// code, or no key. Each group ends with a separator, and keys that match no template item
        /// are appended at the end.
        /// </summary>
        private void AddNewCommandNewRS232()
        {
            // this function appends the default commands to current information, if any

            AddNewCommandForm form = new AddNewCommandForm(ref m_NilesRS232);
            form.ShowDialog(this);
            FreeRS232Memory();
            gridRS232.RemoveRows();

            // by this time we should have the existing codes on m_NilesRS232.IRList. 
            // Now we need to fill m_aRS232s with only the existing keycodes.
            foreach (FileItem item1 in m_Owner.LibraryTemplateNewDev.Data)
            {
                foreach (FileItem item2 in item1.List)
                {
                    if (item2.ShowInList)
                    {
                        int i = 0;
                        bool foundIt = false;
                        // The loop stops at the first key with the item's code, so each template
                        // item gets one row even when two keys share a code.
                        while (i < m_NilesRS232.IRList.Count && !foundIt)
                        {
                            IRKey keyItem = m_NilesRS232.IRList[i] as IRKey;
                            if (keyItem.KeyCode == item2.Id)
                            {
                                IRDrawItem irItem = null;
                                irItem = new IRDrawItem(keyItem, item2, 0, -1, -1);
                                m_aRS232s.Add(irItem);
                                foundIt = true;
                            }
                            i++;
                        }
                        if(!foundIt)
                        {
                            IRDrawItem irItem2 = null;
                            irItem2 = new IRDrawItem(null, item2, 0, -1, -1);
                            m_aRS232s.Add(irItem2);
                        }
                    }
                }
                // Separator row between template groups; ShowKeyRS232 disables it.
                IRDrawItem irItem3 = null;
                irItem3 = new IRDrawItem(null, null, 0, -1, -1);
                m_aRS232s.Add(irItem3);
            }

            // Second pass: a key whose code matches no template row gets its own row at the end
            // with no template item, so custom codes stay visible.
            for (int i = 0; i < m_NilesRS232.IRList.Count; i++)
            {
                IRKey currKey = m_NilesRS232.IRList[i] as IRKey;
                int j = 0;
                bool foundIt = false;
                while (j < m_aRS232s.Count && !foundIt)
                {
                    IRDrawItem ir = m_aRS232s[j] as IRDrawItem;
                    FileItem item2 = ir.ObjectItem as FileItem;
                    if (item2 != null)
                    {
                        if (item2.Id == currKey.KeyCode)
                        {
                            foundIt = true;
                        }
                    }
                    j++;
                }
                if (!foundIt)
                {
                    IRDrawItem irItem = null;
                    irItem = new IRDrawItem(currKey, null, 0, -1, -1);
                    m_aRS232s.Add(irItem);
                }
            }
            ShowKeyRS232();
            form.Dispose();
            form = null;
            GC.Collect();
        }

        /// <summary>
        /// Writes to m_strFilePath, or, when that is empty, to a default name under the owner's
        /// current directory. For brand ACME, type TV and model X1, the name ends in "RS232
        /// Files\ACME_TV_X1.NR2".
        /// </summary>
        public void SaveFile()
        {
            string strFilename = "";
            if (m_strFilePath == "")
            {
                strFilename = m_Owner.CurrentDirectory + "\\RS232 Files\\";
                strFilename = strFilename + m_strBrand + "_" + m_strType + "_" + m_strModel + ".NR2";
                // C:\Program Files\IRCapture\RS232 Files\SANSUI_TUNER_T7400.nr2
            }
            else
            {
                strFilename = m_strFilePath;
            }
            this.SaveFile(strFilename);
        }

        /// <summary>
        /// Proposes the same name SaveFile would use but lets the user pick another. The dialog
        /// opens in the process's current directory. Any exception from the dialog or the write is
        /// shown in a message box instead of propagating.
        /// </summary>
        public void SaveAsFile()
        {
            string strFilename = "";

            if (m_strFilePath == "")
            {
                strFilename = m_Owner.CurrentDirectory + "\\RS232 Files\\";
                strFilename = strFilename + m_strBrand + "_" + m_strType + "_" + m_strModel + ".NR2";
                // C:\Program Files\IRCapture\RS232 Files\SANSUI_TUNER_T7400.nr2
            }
            else
            {
                strFilename = m_strFilePath;
            }

            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.InitialDirectory = System.Environment.CurrentDirectory + "\\RS232 Files";
            saveDlg.Filter = "RS232 Files (*.nr2)|*.nr2|All files (*.*)|*.*";
            saveDlg.FilterIndex = 1;
            saveDlg.RestoreDirectory = true;
            saveDlg.FileName = strFilename;
            try
            {
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    SaveFile(saveDlg.FileName);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// The old file is deleted before writing. File.Delete does nothing when the file is
        /// missing, but an invalid path throws here, before Modified is cleared.
        /// </summary>
        public void SaveFile(string strFilename)
        {
            File.Delete(strFilename);
            FileImport.WriteRemoteControlFile(strFilename, ref m_NilesRS232);
            Modified = false;
        }

        /// <summary>
        /// Order matters: rows are freed, the combo boxes get their defaults (the events are
        /// ignored under m_bLoading), ports are probed, and the labels are filled from the owner's
        /// file name. Only then is a fresh RemoteControl built.
        /// </summary>
        private void LoadFile()
        {
            FreeRS232Memory();
            LoadDefaultSerialParamaters();
            GetAvailablePorts();

            m_Owner.ExtractBandTypeAndModel(m_Owner.FilenameBTM,
                                            ref m_strBrand, ref m_strType, ref m_strModel);
            labelRS232Brand.Text = m_strBrand;
            labelRS232Type.Text = m_strType;
            labelRS232Model.Text = m_strModel;

            m_NilesRS232 = new RemoteControl();
            if (m_NilesRS232 != null)
            {
                // New device: every ShowInList template item becomes an IRKey, with the template
                // Id as its code and Param2 as its name, plus a row linking that key to the item.
                // No separator rows are added here. Serial settings come from the defaults just
                // loaded, the format starts as ASCII, and the file counts as modified.
                if (NewFile)
                {
                    gridRS232.RemoveRows();
                    m_NilesRS232.Brand = m_strBrand;
                    m_NilesRS232.Type = m_strType;
                    m_NilesRS232.Model = m_strModel;
                    
                    m_NilesRS232.BaudRate = GetBaudRate();
                    m_NilesRS232.DataBits = GetDataBits();
                    m_NilesRS232.Parity = GetParity();
                    m_NilesRS232.StopBits = GetStopBits();
                    m_NilesRS232.FlowControl = EnHandshake.None;

                    foreach (FileItem item1 in m_Owner.LibraryTemplateNewDev.Data)
                    {
                        foreach (FileItem item2 in item1.List)
                        {
                            if (item2.ShowInList)
                            {
                                IRDrawItem irItem = null;
                                IRKey keyItem = new IRKey();
                                m_NilesRS232.IRList.Add(keyItem);
                                keyItem.KeyCode = item2.Id;
                                keyItem.Name = item2.Param2;

                                irItem = new IRDrawItem(keyItem, item2, 0, -1, -1);
                                m_aRS232s.Add(irItem);
                            }
                        }
                    }

                    m_NilesRS232.StringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_ASCII;
                    gridRS232.SetLimitText(MAX_TEXT_LIMIT_ASCII);
                    radioButtonFormatASCII.Checked = true;
                    radioButtonFormatHEX.Checked = false;
                    Modified = true;
                }
                else
                {
                    // Only RS232 device types get an importer. For any other type remFile stays
                    // null, and the grid is drawn from the empty row list.
                    FileImport remFile = null;
                    switch (m_Owner.DeviceType)
                    {
                        case IRCaptureForm.EnFileType.RS232_FILES:
                            remFile = new FileRS232(m_strFilePath);
                            break;
                    }

                    if (remFile != null)
                    {
                        // Import receives m_NilesRS232 by reference; its serial settings and
                        // format are read back right after.
                        remFile.Import(ref m_NilesRS232);

                        // Imported settings are pushed into the combo boxes; m_bLoading keeps
                        // these writes from echoing back into m_NilesRS232.
                        SetBaudRate(m_NilesRS232.BaudRate);
                        SetDataBits(m_NilesRS232.DataBits);
                        SetParity(m_NilesRS232.Parity);
                        SetStopBits(m_NilesRS232.StopBits);

                        if (m_NilesRS232.StringFormat == IRPulseStream.EnStringFormat.STR_FORMAT_ASCII)
                        {
                            gridRS232.SetLimitText(MAX_TEXT_LIMIT_ASCII);
                            radioButtonFormatASCII.Checked = true;
                            radioButtonFormatHEX.Checked = false;
                        }
                        else if (m_NilesRS232.StringFormat == IRPulseStream.EnStringFormat.STR_FORMAT_HEX)
                        {
                            gridRS232.SetLimitText(MAX_TEXT_LIMIT_HEX);
                            radioButtonFormatASCII.Checked = false;
                            radioButtonFormatHEX.Checked = true;
                        }
                        else
                        {
                            // A format other than ASCII or HEX is replaced by ASCII, and the file
                            // then counts as modified; the radio buttons are not touched in this
                            // branch.
                            m_NilesRS232.StringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_ASCII;
                            gridRS232.SetLimitText(MAX_TEXT_LIMIT_ASCII);
                            Modified = true;
                        }
                        LinkDefaultToRS232File();
                    }
                }

                // Connect is available after any load; Test and Clear stay disabled until a row is
                // selected.
                ShowKeyRS232();
                buttonConnect.Enabled = true;
                buttonTest.Enabled = false;
                buttonClear.Enabled = false;
            }
        }

        /// <summary>
        /// Builds rows for an existing file from the full LibraryTemplate, not only ShowInList
        /// items. Each template item gets one row per key with the same code, or one key-less row
        /// if no key matches, and each group ends with a separator row. Keys whose code matches no
        /// template item are appended afterwards, so nothing from the file is hidden.
        /// </summary>
        private void LinkDefaultToRS232File()
        {
            // by this time we should have the existing codes on m_NilesRS232.IRList. 
            // Now we need to fill m_aRS232s with only the existing keycodes.
            foreach (FileItem item1 in m_Owner.LibraryTemplate.Data)
            {
                foreach (FileItem item2 in item1.List)
                {
                    int i = 0;
                    bool foundIt = false;
                    // There is no early exit: if two keys share a template item's code, both get
                    // rows. For example, two keys with code 12 and one item with Id 12 give two
                    // rows.
                    while (i < m_NilesRS232.IRList.Count)
                    {
                        IRKey keyItem = m_NilesRS232.IRList[i] as IRKey;
                        if (keyItem.KeyCode == item2.Id)
                        {
                            IRDrawItem irItem = null;
                            irItem = new IRDrawItem(keyItem, item2, 0, -1, -1);
                            m_aRS232s.Add(irItem);
                            foundIt = true;
                        }
                        i++;
                    }
                    if (!foundIt)
                    {
                        IRDrawItem irItem2 = null;
                        irItem2 = new IRDrawItem(null, item2, 0, -1, -1);
                        m_aRS232s.Add(irItem2);
                    }
                }
                IRDrawItem irItem3 = null;
                irItem3 = new IRDrawItem(null, null, 0, -1, -1);
                m_aRS232s.Add(irItem3);
            }

            // The match is on each row's template Id, not on the row's key, so a key is skipped
            // here whenever some template row carries its code.
            for (int i = 0; i < m_NilesRS232.IRList.Count; i++)
            {
                IRKey currKey = m_NilesRS232.IRList[i] as IRKey;
                int j = 0;
                bool foundIt = false;
                while (j < m_aRS232s.Count && !foundIt)
                {
                    IRDrawItem ir = m_aRS232s[j] as IRDrawItem;
                    FileItem item2 = ir.ObjectItem as FileItem;
                    if (item2 != null)
                    {
                        if (item2.Id == currKey.KeyCode)
                        {
                            foundIt = true;
                        }
                    }
                    j++;
                }
                if (!foundIt)
                {
                    IRDrawItem irItem = null;
                    irItem = new IRDrawItem(currKey , null, 0, -1, -1);
                    m_aRS232s.Add(irItem);
                }            
            }
        }

        /// <summary>
        /// Sizes the grid to the row list, with at least MAX_NEW_ROW_TO_SHOW rows for a new file,
        /// then writes row i from m_aRS232s[i]. Column 0 is ticked when the key has an RS232
        /// string, column 1 shows the template name, column 2 the key name and column 3 the string.
        /// Every cell is blanked first, so leftovers from a previous fill disappear.
        /// </summary>
        private void ShowKeyRS232()
        {
            // m_aRS232s is our full list with all the keys we should see, but not all the keys may be filled with a command.
            int i = 0;
            if (NewFile)
            {
                if (m_aRS232s.Count < MAX_NEW_ROW_TO_SHOW)
                    gridRS232.MaxRowDesign = MAX_NEW_ROW_TO_SHOW;
                else
                    gridRS232.MaxRowDesign = m_aRS232s.Count;
            }
            else
            {
                gridRS232.MaxRowDesign = m_aRS232s.Count;
            }


            foreach (IRDrawItem irItem in m_aRS232s)
            {
                FileItem fileItem = (FileItem)irItem.ObjectItem;
                gridRS232.SetItemCheck(i, 0, false);
                gridRS232.SetItemText(i, 1, "");
                gridRS232.SetItemText(i, 2, "");
                gridRS232.SetItemText(i, 3, "");
                // Separator rows are disabled and are not given a row object.
                if ((irItem.ObjectItem == null) && (irItem.IRKey == null))
                {
                    gridRS232.DisableRow(i);
                }
                else
                {
                    if (fileItem != null)
                    {
                        gridRS232.SetItemText(i, 1, fileItem.Param2);
                    }
                    if (irItem.IRKey != null)
                    {
                        IRKey keyItem = irItem.IRKey;
                        gridRS232.SetItemText(i, 2, keyItem.Name);
                        if (keyItem.HaveRS232String)
                        {
                            gridRS232.SetItemCheck(i, 0, true);
                            gridRS232.SetItemText(i, 3, keyItem.RS232String);
                        }
                    }
                    // The row object is what the handlers read back to find the key behind a row.
                    gridRS232.SetItemObject(i, irItem);
                }
                i++;
            }
        }

        /// <summary>
        /// Shared by all four serial combo boxes. The sender's Name picks which setting is copied
        /// into m_NilesRS232, and any change outside loading marks the file modified.
        /// </summary>
        private void comboBoxSerialConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLoading)
            {
                ComboBox combo = sender as ComboBox;
                if (combo.Name == "comboBoxBaudrate")
                {
                    m_NilesRS232.BaudRate = GetBaudRate();
                }
                else if (combo.Name == "comboBoxDatabits")
                {
                    m_NilesRS232.DataBits = GetDataBits();
                }
                else if (combo.Name == "comboBoxParity")
                {
                    m_NilesRS232.Parity = GetParity();
                }
                else if (combo.Name == "comboBoxStopbits")
                {
                    m_NilesRS232.StopBits = GetStopBits();
                }
                Modified = true;
            }
        }

        /// <summary>
        /// Refills each combo list and selects 9600 baud, 8 data bits, no parity and 1 stop bit. It
        /// runs during loading, so the selection events are ignored.
        /// </summary>
        private void LoadDefaultSerialParamaters()
        {
            comboBoxBaudrate.Items.Clear();
            comboBoxBaudrate.Items.Add("300");
            comboBoxBaudrate.Items.Add("600");
            comboBoxBaudrate.Items.Add("1200");
            comboBoxBaudrate.Items.Add("2400");
            comboBoxBaudrate.Items.Add("4800");
            comboBoxBaudrate.Items.Add("9600");
            comboBoxBaudrate.Items.Add("14400");
            comboBoxBaudrate.Items.Add("19200");
            comboBoxBaudrate.Items.Add("38400");
            comboBoxBaudrate.Items.Add("56000");
            comboBoxBaudrate.Items.Add("57600");
            comboBoxBaudrate.Items.Add("115200");
            comboBoxBaudrate.Items.Add("128000");
            this.SetBaudRate(EnBaud.Baud_9600);

            comboBoxDatabits.Items.Clear();
            comboBoxDatabits.Items.Add("8");
            comboBoxDatabits.Items.Add("7");
            comboBoxDatabits.Items.Add("6");
            comboBoxDatabits.Items.Add("5");
            SetDataBits(EnByteSize.Eight);

            comboBoxParity.Items.Clear();
            comboBoxParity.Items.Add("None");
            comboBoxParity.Items.Add("Odd");
            comboBoxParity.Items.Add("Even");

            SetParity(EnParity.None);

            comboBoxStopbits.Items.Clear();
            comboBoxStopbits.Items.Add("1");
            comboBoxStopbits.Items.Add("2");

            SetStopBits(EnStopBits.One);
        }

        /// <summary>
        /// Selects the combo text that matches the enum; a value not in the chain leaves the
        /// current selection alone.
        /// </summary>
        private void SetBaudRate(EnBaud baud)
        {
            if (baud == EnBaud.Baud_300)
                comboBoxBaudrate.Text = "300";
            else if (baud == EnBaud.Baud_600)
                comboBoxBaudrate.Text = "600";
            else if (baud == EnBaud.Baud_1200)
                comboBoxBaudrate.Text = "1200";
            else if (baud == EnBaud.Baud_2400)
                comboBoxBaudrate.Text = "2400";
            else if (baud == EnBaud.Baud_4800)
                comboBoxBaudrate.Text = "4800";
            else if (baud == EnBaud.Baud_9600)
                comboBoxBaudrate.Text = "9600";
            else if (baud == EnBaud.Baud_14400)
                comboBoxBaudrate.Text = "14400";
            else if (baud == EnBaud.Baud_19200)
                comboBoxBaudrate.Text = "19200";
            else if (baud == EnBaud.Baud_38400)
                comboBoxBaudrate.Text = "38400";
            else if (baud == EnBaud.Baud_56000)
                comboBoxBaudrate.Text = "56000";
            else if (baud == EnBaud.Baud_57600)
                comboBoxBaudrate.Text = "57600";
            else if (baud == EnBaud.Baud_115200)
                comboBoxBaudrate.Text = "115200";
            else if (baud == EnBaud.Baud_128000)
                comboBoxBaudrate.Text = "128000";
        }

        /// <summary>
        /// Parses the selected text and casts the number straight to EnBaud, so "19200" gives
        /// (EnBaud)19200. The cast does not check that such a member exists.
        /// </summary>
        private EnBaud GetBaudRate()
        {
            return (EnBaud)Convert.ToInt32(comboBoxBaudrate.Text);
        }

        private void SetDataBits(EnByteSize data_bits)
        {
            if (data_bits == EnByteSize.Eight)
                comboBoxDatabits.Text = "8";
            else if (data_bits == EnByteSize.Seven)
                comboBoxDatabits.Text = "7";
            else if (data_bits == EnByteSize.Six)
                comboBoxDatabits.Text = "6";
            else if (data_bits == EnByteSize.Five)
                comboBoxDatabits.Text = "5";
        }

        /// <summary>
        /// The text goes through an int and a byte, so "7" becomes (EnByteSize)7.
        /// </summary>
        private EnByteSize GetDataBits()
        {
            return (EnByteSize)(byte)Convert.ToInt32(comboBoxDatabits.Text);
        }

        /// <summary>
        /// Relies on the enum name matching the list text; for example, EnParity.Odd selects "Odd".
        /// </summary>
        private void SetParity(EnParity parity)
        {
            comboBoxParity.Text = parity.ToString();
        }

        /// <summary>
        /// Text that is not recognised falls back to None. Mark and Space are recognised, although
        /// the list holds only None, Odd and Even.
        /// </summary>
        private EnParity GetParity()
        {
            EnParity parity = EnParity.None;
            if (comboBoxParity.Text == "None")
                parity = EnParity.None;
            else if (comboBoxParity.Text == "Even")
                parity = EnParity.Even;
            else if (comboBoxParity.Text == "Odd")
                parity = EnParity.Odd;
            else if (comboBoxParity.Text == "Mark")
                parity = EnParity.Mark;
            else if (comboBoxParity.Text == "Space")
                parity = EnParity.Space;
            return parity;
        }

        private void SetStopBits(EnStopBits stop_bits)
        {
            if (stop_bits == EnStopBits.One)
                comboBoxStopbits.Text = "1";
            else if (stop_bits == EnStopBits.OneFive)
                comboBoxStopbits.Text = "1.5";
            else if (stop_bits == EnStopBits.Two)
                comboBoxStopbits.Text = "2";
        }

        /// <summary>
        /// Unrecognised text, including empty text, gives One.
        /// </summary>
        private EnStopBits GetStopBits()
        {
            EnStopBits stop_bits = EnStopBits.One;
            if (comboBoxStopbits.Text == "1")
                stop_bits = EnStopBits.One;
            else if (comboBoxStopbits.Text == "1.5")
                stop_bits = EnStopBits.OneFive;
            else if (comboBoxStopbits.Text == "2")
                stop_bits = EnStopBits.Two;
            return stop_bits;
        }

        /// <summary>
        /// Both radio buttons are set by hand on each click. The string format, the text limit and
        /// column 3 change only when the format actually changes.
        /// </summary>
        private void radioButtonFormatASCII_Click(object sender, EventArgs e)
        {
            radioButtonFormatASCII.Checked = true;
            radioButtonFormatHEX.Checked = false;
            if (m_NilesRS232.StringFormat != IRPulseStream.EnStringFormat.STR_FORMAT_ASCII)
            {
                Modified = true;
                m_NilesRS232.StringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_ASCII;
                gridRS232.SetLimitText(MAX_TEXT_LIMIT_ASCII);
                ShowStreams();
            }
        }

        private void radioButtonFormatHEX_Click(object sender, EventArgs e)
        {
            radioButtonFormatASCII.Checked = false;
            radioButtonFormatHEX.Checked = true;
            if (m_NilesRS232.StringFormat != IRPulseStream.EnStringFormat.STR_FORMAT_HEX)
            {
                Modified = true;
                m_NilesRS232.StringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_HEX;
                gridRS232.SetLimitText(MAX_TEXT_LIMIT_HEX);
                ShowStreams();
            }
        }

        /// <summary>
        /// Rewrites column 3 for each row whose key has an RS232 string, using the index in
        /// m_aRS232s as the grid row. Cells of rows without a string are left as they are.
        /// </summary>
        private void ShowStreams()
        {
            int i = 0;
            foreach (IRDrawItem irItem in m_aRS232s)
            {
                FileItem fileItem = (FileItem)irItem.ObjectItem;

                if (irItem.IRKey != null)
                {
                    IRKey keyItem = irItem.IRKey;
                    if (keyItem.HaveRS232String)
                    {
                        gridRS232.SetItemText(i, 3, keyItem.RS232String);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Finds usable ports by opening and closing COM1 to COM16 at 9600 baud, 8 data bits, no
        /// parity and 1 stop bit. A port that does not exist or is busy throws and is left out. The
        /// first port found is selected; with none found, the list stays empty and nothing is
        /// selected.
        /// </summary>
        private void GetAvailablePorts()
        {
            string serialport;
            SerialPort testserialports = new SerialPort();
            int s;
            bool foundASerialPort = false;

            comboBoxPorts.Items.Clear();
            testserialports.BaudRate = 9600;
            testserialports.Parity = System.IO.Ports.Parity.None;
            testserialports.DataBits = 8;
            testserialports.StopBits = System.IO.Ports.StopBits.One;
            testserialports.Handshake = System.IO.Ports.Handshake.None;

            for (s = 0; s < MAX_SERIAL_PORTS; s++)
            {
                serialport = "COM" + Convert.ToString(s + 1);

                try
                {
                    testserialports.PortName = serialport;
                    testserialports.Open();
                    testserialports.Close();
                    comboBoxPorts.Items.Add(serialport);
                    foundASerialPort = true;
                }
                catch (Exception)
                {
                    // we don't need to print an error, since this is just a try and see
                }
            }
            if (foundASerialPort)
                comboBoxPorts.SelectedIndex = 0;
        }

        /// <summary>
        /// Toggles the connection. While connected, the port and serial settings are locked, so the
        /// open port matches what GetBaudRate and the other getters return. Test stays disabled
        /// until a row with a string is selected, and a failed OpenPort leaves everything
        /// unchanged.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (m_bSerialOpen)
            {
                ClosePort();
                m_bSerialOpen = false;
                buttonConnect.Text = "Connect";
                buttonTest.Enabled = false;
                comboBoxPorts.Enabled = true;
                comboBoxBaudrate.Enabled = true;
                comboBoxDatabits.Enabled = true;
                comboBoxParity.Enabled = true;
                comboBoxStopbits.Enabled = true;
            }
            else
            {
                if (OpenPort() == true)
                {
                    m_bSerialOpen = true;
                    buttonConnect.Text = "Disconnect";
                    buttonTest.Enabled = false;
                    comboBoxPorts.Enabled = false;
                    comboBoxBaudrate.Enabled = false;
                    comboBoxDatabits.Enabled = false;
                    comboBoxParity.Enabled = false;
                    comboBoxStopbits.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Drops any earlier connection before creating a new CommApi from the current combo
        /// selections and opening the port named in comboBoxPorts. It returns false if Open fails.
        /// </summary>
        private bool OpenPort()
        {
            bool ret = false;
            ClosePort();
            m_SerComm = new CommApi();
            if (m_SerComm != null)
            {
                m_SerComm.Config.BaudRate = GetBaudRate();
                m_SerComm.Config.DataBits = GetDataBits();
                m_SerComm.Config.Parity = GetParity();
                m_SerComm.Config.StopBits = GetStopBits();
                m_SerComm.Config.FlowCtrl = EnHandshake.None;
                if (m_SerComm.Open(comboBoxPorts.Text))
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Does nothing to a null m_SerComm, so it can be called with no port open; m_SerComm is
        /// null afterwards.
        /// </summary>
        private void ClosePort()
        {
            if (m_SerComm != null)
            {
                m_SerComm.Close();
                m_SerComm.Dispose();
                m_SerComm = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Does nothing unless connected and a row is selected; a row without a key sends nothing.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (m_bSerialOpen)
            {
                if (gridRS232.SelectedIndex != -1)
                {
                    // The row sent is the grid's selected row, confirmed by the check above.
                    IRDrawItem irItem = (IRDrawItem)gridRS232.GetItemObject(gridRS232.SelectedIndex);
                    IRKey keyItem = (irItem != null) ? irItem.IRKey : null;
                    if (keyItem != null)
                    {
                        m_SerComm.Send(keyItem.RS232CmdStream, keyItem.RS232CmdLength);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the key from the selected row, removes it from m_NilesRS232 by name and code,
        /// and redraws the row with only its template name. If the row had no key, the call on
        /// keyItem throws and the empty catch swallows it, so the row is still blanked and Modified
        /// is still set.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            IRDrawItem irItem = null;
            IRKey keyItem = null;
            if (gridRS232.SelectedIndex != -1)
            {
                int row = gridRS232.SelectedIndex;
                irItem = (IRDrawItem)gridRS232.GetItemObject(row);
                if (irItem != null)
                {
                    keyItem = irItem.IRKey;
                    irItem.IRKey = null;

                    try
                    {
                        m_NilesRS232.DeleteCode(keyItem.Name, keyItem.KeyCode);
                    }
                    catch(Exception)
                    {
                    }

                    FileItem fileItem = (FileItem)irItem.ObjectItem;
                    gridRS232.SetItemCheck(row, 0, false);
                    gridRS232.SetItemText(row, 1, "");
                    gridRS232.SetItemText(row, 2, "");
                    gridRS232.SetItemText(row, 3, "");
                    if (fileItem != null)
                    {
                        gridRS232.SetItemText(row, 1, fileItem.Param2);
                    }

                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Returns the lowest code from 210 to 255 that no key uses, or -1 if all are taken. For
        /// example, with 210 and 211 in use it returns 212.
        /// </summary>
        private int GetCustomKeyCodeAvailable()
        {
            int ret = -1;
            bool found = false;
            bool foundIt = false;
            for (int i = 210; i < MAX_KEYCODE_VALUE && found == false; i++)
            {
                foundIt = false;
                for (int j = 0; j < m_NilesRS232.IRList.Count && !foundIt; j++)
                {
                    IRKey keyItem = m_NilesRS232.IRList[j] as IRKey;
                    if (keyItem != null)
                    {
                        if (keyItem.KeyCode == i)
                        {
                            foundIt = true;
                        }
                    }
                }

                if (!foundIt)
                {
                    ret = i;
                    found = true;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Commits a finished cell edit, and the edit box's Tag, holding "row,col", decides the
        /// cell; for example, "4,3" commits row 4, column 3. Column 2 sets the key name, creating
        /// and adding a key when the row has none. Column 3 turns the text into the key's stream in
        /// the current format and ticks column 0 if a string results. Column 3 is refused, and the
        /// cell blanked, when the row has no key or the key has no name.
        /// </summary>
        private void gridRS232_GridTextBoxModified(object sender)
        {
            int row;
            ListBox lb = sender as ListBox;
            if (m_iPrevRow == -1)
            {
                row = m_iCurrRow;
            }
            else
            {
                row = m_iPrevRow;
            }
            // The row and column parsed from the Tag replace the row chosen above from m_iPrevRow
            // and m_iCurrRow.
            string strPos = lb.Tag as string;
            int pos = strPos.IndexOf(",");
            row = Convert.ToInt32(strPos.Substring(0, pos));
            m_iCurrCol = Convert.ToInt32(strPos.Substring(pos + 1, strPos.Length - pos - 1));
            if ((row != -1) && (m_iCurrCol != -1))
            {
                switch (m_iCurrCol)
                {
                    case 2:
                        if (NewFile)
                        {
                            gridRS232.SetItemText(row, 2, gridRS232.GetItemText(row, 2));
                        }
                        IRDrawItem irItem = (IRDrawItem)gridRS232.GetItemObject(row);
                        if (irItem == null)
                        {
                            gridRS232.SetItemText(row, 2, "");
                            break;
                        }
                        IRKey keyItem = irItem.IRKey;
                        if (keyItem == null)
                        {
                            keyItem = new IRKey();
                            m_NilesRS232.IRList.Add(keyItem);
                            irItem.IRKey = keyItem;
                            // A row with no template item gets the lowest free custom code, which
                            // is -1 when 210 to 255 are all used; a template row uses the template
                            // Id.
                            if (irItem.ObjectItem == null)
                            {
                                keyItem.KeyCode = GetCustomKeyCodeAvailable();
                            }
                            else
                            {
                                keyItem.KeyCode = ((FileItem)irItem.ObjectItem).Id;
                            }
                            keyItem.Name = gridRS232.GetItemText(row, m_iCurrCol);
                        }
                        else
                        {
                            keyItem.Name = gridRS232.GetItemText(row, m_iCurrCol);
                        }
                        Modified = true;
                        break;
                    case 3:
                        irItem = (IRDrawItem)gridRS232.GetItemObject(row);
                        if (irItem == null)
                        {
                            gridRS232.SetItemText(row, 3, "");
                            break;
                        }
                        keyItem = irItem.IRKey;
                        if (keyItem == null)
                        {
                            gridRS232.SetItemText(row, 3, "");
                            break;
                        }
                        // A stream needs a named key, so a string typed before a name is
                        // discarded.
                        if (keyItem.Name == "")
                        {
                            gridRS232.SetItemText(row, 3, "");
                            break;
                        }
                        keyItem.ChangeStream(gridRS232.GetItemText(row, m_iCurrCol),
                                            m_NilesRS232.StringFormat);
                        gridRS232.SetItemCheck(row, 0, keyItem.HaveRS232String);
                        Modified = true;
                        break;
                    default:
                        gridRS232.SetItemText(row, 3, "");
                        break;
                }
            }
            else
            {
                gridRS232.SetItemText(row, 3, "");
            }
            // Clearing the tracked cell stops DidDataChange from committing this edit a second
            // time at close.
            m_iCurrRow = -1;
            m_iCurrCol = -1;
        }

        /// <summary>
        /// Updates Test and Clear for the newly selected row. Test is enabled only when the key has
        /// an RS232 string and the port is open, and Clear ends up enabled for any row with a key.
        /// Rows with no object, and a selection of -1, leave both buttons as they were.
        /// </summary>
        private void gridRS232_m_SelIndexChanged(object Item, int ItemIndex)
        {
            m_iCurrRow = gridRS232.SelectedIndex;
            if (m_iCurrRow != -1)
            {
                IRDrawItem irItem = (IRDrawItem)gridRS232.GetItemObject(m_iCurrRow);
                if (irItem != null)
                {
                    IRKey keyItem = irItem.IRKey;
                    if (keyItem == null)
                    {
                        buttonTest.Enabled = false;
                    }
                    else
                    {
                        if (keyItem.HaveRS232String)
                        {
                            if (m_bSerialOpen)
                            {
                                buttonTest.Enabled = true;
                            }
                            else
                            {
                                buttonTest.Enabled = false;
                            }
                        }
                        else
                        {
                            buttonTest.Enabled = false;
                            buttonClear.Enabled = false;
                        }
                        buttonClear.Enabled = true;                        
                    }
                }
            }
        }

        /// <summary>
        /// Records the cell under the pointer, taken from Control.MousePosition. A click outside
        /// any column (col -1) leaves the tracked cell unchanged. A right click also stores the row
        /// in m_iPrevRow.
        /// </summary>
        private void gridRS232_GridMouseDown(object sender, MouseEventArgs e)
        {
            int row = 0;
            int col = 0;
            gridRS232.GetRowColumnFromPoint(Control.MousePosition, ref row, ref col);

            if (col != -1)
            {
                if (e.Button == MouseButtons.Right)
                {
                    m_iPrevRow = row;
                }
                else
                {
                    m_iPrevRow = -1;
                }                
                m_iCurrRow = row;
                m_iCurrCol = col;
            }
        }

        /// <summary>
        /// Delete acts like the Clear button on the selected row.
        /// </summary>
        private void gridRS232_GridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                this.buttonClear_Click(null, null);
            }
        }

        /// <summary>
        /// Flags the exit so DidDataChange skips its pending-edit check, then asks the main form to
        /// switch from the RS232 screen to the IR libraries screen.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            m_ExitButtonClicked = true;
            IRCaptureForm.Instance().SelectScreen((int)IRCaptureForm.Screens.IR_LIBRARIES,
                                                  (int)IRCaptureForm.Screens.RS232_FORM,
                                                  0);
        }

        /// <summary>
        /// Runs at close to catch an edit still open in the grid. When nothing is marked modified
        /// and a cell is tracked, it commits column 2 or 3 the same way
        /// gridRS232_GridTextBoxModified does. It then compares the stored value with the grid's
        /// edit box text and sets Modified if they differ.
        /// </summary>
        private void DidDataChange()
        {
            string strData = "";
            IRDrawItem irItem;
            IRKey keyItem;

            if (m_ExitButtonClicked)
            {
                // if user press Exit button the changes made by other widgets 
                // are saved anyway
                // in this case, we do not need to record changes generated by grid's textbox
                return;
            }

            if (!Modified)
            {
                if (m_iCurrRow != -1 && m_iCurrCol != -1)
                {
                    switch (m_iCurrCol)
                    {
                        case 2:
                            if (NewFile)
                            {
                                gridRS232.SetItemText(m_iCurrRow, 2, gridRS232.GetItemText(m_iCurrRow, 2));
                            }
                            irItem = (IRDrawItem)gridRS232.GetItemObject(m_iCurrRow);
                            if (irItem == null)
                            {
                                gridRS232.SetItemText(m_iCurrRow, 2, "");
                                break;
                            }
                            keyItem = irItem.IRKey;
                            if (keyItem == null)
                            {
                                keyItem = new IRKey();
                                m_NilesRS232.IRList.Add(keyItem);
                                irItem.IRKey = keyItem;
                                if (irItem.ObjectItem == null)
                                {
                                    keyItem.KeyCode = GetCustomKeyCodeAvailable();
                                }
                                else
                                {
                                    keyItem.KeyCode = ((FileItem)irItem.ObjectItem).Id;
                                }
                                keyItem.Name = gridRS232.GetItemText(m_iCurrRow, m_iCurrCol);
                                strData = keyItem.Name;
                            }
                            else
                            {
                                keyItem.Name = gridRS232.GetItemText(m_iCurrRow, m_iCurrCol);
                                strData = keyItem.Name;
                            }
                            // The edit box text is compared with the stored name; for example, a
                            // stored "Power" against box text "Power On" marks the data changed.
                            string tempData = gridRS232.m_ListBox.TxtBox.Text;
                            if (tempData != strData)
                            {
                                Modified = true;
                            }
                            break;
                        case 3:
                            irItem = (IRDrawItem)gridRS232.GetItemObject(m_iCurrRow);
                            if (irItem == null)
                            {
                                gridRS232.SetItemText(m_iCurrRow, 3, "");
                            }
                            else
                            {
                                keyItem = irItem.IRKey;
                                if (keyItem == null)
                                {
                                    gridRS232.SetItemText(m_iCurrRow, 3, "");
                                }
                                else if (keyItem.Name == "")
                                {
                                    gridRS232.SetItemText(m_iCurrRow, 3, "");
                                }
                                else
                                {
                                    keyItem.ChangeStream(gridRS232.GetItemText(m_iCurrRow, m_iCurrCol),
                                                        m_NilesRS232.StringFormat);
                                    gridRS232.SetItemCheck(m_iCurrRow, 0, keyItem.HaveRS232String);
                                    strData = keyItem.RS232String;
                                }
                            }
                            // Compared with the key's string, which stays empty when the edit was
                            // refused above, so any non-empty text in the box then counts as a
                            // change.
                            tempData = gridRS232.m_ListBox.TxtBox.Text;
                            if (tempData != strData)
                            {
                                Modified = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }    
    }
}
