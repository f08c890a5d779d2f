/*
 * Runs a modal dialog for editing a grid layout: a row height, a header on/off flag and an ordered
 * list of columns, each with a name, type, header text and width. The constructor parses the
 * incoming configuration string into m_aList and shows it, and the column inputs stay disabled
 * until New or Edit puts the form into an entry mode. New and Edit share btnDelColumn as Undo, and
 * PerformUndo returns every button and flag to browse mode. Each change to m_aList is followed by
 * LoadColumns so the ListBox stays index-aligned with the list. On closing, the settings are
 * serialized back into the '!'-separated string in m_strValue, and m_bChanged tells the caller
 * whether anything was touched.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PriroBex
{
    // ************************************************************
    // CLASS: GridConfig
    // ************************************************************
    public class GridConfig : Form
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private TextBox txtWidth;
        private Label label4;
        private ComboBox cbxType;
        private TextBox txtHeader;
        private TextBox txtName;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button btnDelColumn;
        private Button btnNewAddColumn;
        private ListBox lstColumns;
        private GroupBox groupBox2;
        private TextBox txtHeight;
        private Label label5;
        private CheckBox chBxHeader;
        private Button btnEditColumn;

        /// <summary>
        /// The configuration object.
        /// </summary> 
        private string m_strConfiguration;
        /// <summary>
        /// Flag if the user clicks on [New] button
        /// </summary> 
        private bool m_bNewColumn;
        /// <summary>
        /// Flag if the user clicks on [Edit] button
        /// </summary> 
        private bool m_bEditColumn;
        /// <summary>
        /// Index of Edit row
        /// </summary> 
        private int m_iCurrIndexEdit;
        /// <summary>
        /// Flag to check if the Header and Name must be the same
        /// </summary> 
        private bool m_bTextDifferents;
        /// <summary>
        /// Flag to check if the configuration has changed.
        /// </summary> 
        public bool m_bChanged;
        /// <summary>
        /// Array List that contains the objetcs with the configurated columns.
        /// </summary>
        public System.Collections.ArrayList m_aList;
        /// <summary>
        /// Returns the configurated object that will used as the return value
        /// of the macro.
        /// </summary> 
        public string m_strValue;

        #endregion

        // ************************************************************
        // Constructor
        // ************************************************************
        public GridConfig(string strConfig)
        {
            // The two ints below receive the row height and header flag through the ref arguments
            // of UtilColumn.GetColumnList.
            int          iIndex;
            int  iRowHeight = 0;
            int  iEnableHeader = 0;

            InitializeComponent();
            this.m_strConfiguration = strConfig;
            // The returned list is owned by this form from here on; every later add, edit and
            // delete works on it directly.
            m_aList = UtilColumn.GetColumnList(this.m_strConfiguration, ref iRowHeight, ref iEnableHeader);


            // Fill the combobox
            for (iIndex = 0; iIndex < 7; iIndex++)
            {
                cbxType.Items.Add(ColumnItem.GetTypeStr(iIndex));
            }

            // The combobox must be filled before CleanColumnInputs, which sets SelectedIndex to 0
            // and would fail on an empty item list. The default height of 24 is overwritten just
            // below by the parsed value.
            CleanGeneralInputs();
            lstColumns.Items.Clear();
            CleanColumnInputs();

            txtHeight.Text = Convert.ToString(iRowHeight);
            // Only the value 1 checks the box; any other number leaves the header disabled.
            chBxHeader.Checked = (iEnableHeader == 1) ? true : false;

            LoadColumns();
            this.m_bNewColumn = false;
            this.m_bEditColumn = false;
            this.m_iCurrIndexEdit = -1;

            // Disable all, until 'New' button is pressed
            EnableColumnData(false);
            // Setting txtHeight.Text and chBxHeader.Checked above fires their change handlers,
            // which set m_bChanged, so it is reset here to mean user changes only.
            this.m_bChanged = false;
        }

        #region General Functions

        /// <summary>
        /// Clean the General input
        /// </summary> 
        private void CleanGeneralInputs()
        {
            txtHeight.Text = "24";
        }

        /// <summary>
        /// Clean all the Columns input
        /// </summary> 
        private void CleanColumnInputs()
        {
            // Clearing txtName fires txtName_TextChanged, which may also clear the header when
            // m_bTextDifferents is false; the header is then set explicitly anyway.
            txtName.Text = "";
            cbxType.SelectedIndex = 0;
            txtHeader.Text = "";
            txtWidth.Text = "100";
        }

        /// <summary>
        /// Load the ListBox and the Input of the columns
        /// </summary> 
        private void LoadColumns()
        {
            int iIndex;

            // Rebuilds the ListBox in m_aList order, so a ListBox index is always the matching
            // m_aList index, which the selection, edit and delete code rely on.
            this.lstColumns.Items.Clear();
            for (iIndex = 0; iIndex < m_aList.Count; iIndex++)
            {
                ColumnItem col = (ColumnItem)m_aList[iIndex];
                this.lstColumns.Items.Add(col.m_strName);
            }            

            // If it's has content, select the first
            if (lstColumns.Items.Count != 0)
            {
                // After a new selection the column inputs show the first column, not the one just
                // added or changed.
                lstColumns.SelectedIndex = 0;
            }

            // Call for Load Inputs with this value.
            this.lstColumns_SelectedIndexChanged(null, null);
        }
        #endregion

        #region Event Functions
        /// <summary>
        /// Every time the index changes, we have to change the column inputs
        /// with the loaded row.
        /// </summary> 
        private void lstColumns_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            int iIndex = lstColumns.SelectedIndex;

            // No selection (-1) leaves the inputs unchanged.
            if (iIndex != -1)
            {
                ColumnItem col = (ColumnItem)m_aList[iIndex];

                // The name is set before the header because setting the name may mirror it into
                // the header; writing the header second leaves the stored header in place.
                txtName.Text      = col.m_strName;
                cbxType.SelectedIndex      = col.GetIntType();
                txtHeader.Text    = col.m_strHeader;
                txtWidth.Text     = Convert.ToString(col.m_iWidth);
            }
        }

        /// <summary>
        /// Enabled/Disabled column inputs
        /// </summary> 
        private void EnableColumnData(bool bEnabled)
        {
            txtName.Enabled = bEnabled;
            cbxType.Enabled = bEnabled;
            txtHeader.Enabled = bEnabled;
            txtWidth.Enabled = bEnabled;

            // Both states set a white background, so disabled inputs are not shown in the grey
            // disabled colour.
            txtName.BackColor = Color.White;
            cbxType.BackColor = Color.White;
            txtHeader.BackColor = Color.White;
            txtWidth.BackColor = Color.White;
        }

        /// <summary>
        /// Switch the mode of Column inputs. Create a new column.
        /// </summary> 
        private void btnNewAddColumn_Click(object sender, EventArgs e)
        {
            

            // A second click, with the button now reading "Add", validates the inputs and appends
            // the new column.
            if( this.m_bNewColumn )
            {
                int iIndex = cbxType.SelectedIndex;

                // Check if all the fields are filled.
                if (txtName.Text == "")
                {
                    MessageBox.Show("You have to fill the Column Name", "Column Name",
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // cbxType uses the default DropDown style, so typed text that matches no item
                // leaves SelectedIndex at -1.
                if (iIndex == -1)
                {
                    MessageBox.Show("You have to select one Type", "Type Options",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtHeader.Text == "")
                {
                    MessageBox.Show("You have to fill the Column Header", "Column Header",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A width that is empty or not a number is taken as 0 and rejected, because
                // Validating lets empty text through.
                int iWidth;
                int.TryParse(txtWidth.Text, out iWidth);
                if (iWidth == 0)
                {
                    MessageBox.Show("The Column Width must be more that 0", "Column Width",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ColumnItem objNew = new ColumnItem();

                objNew.m_strName = txtName.Text;
                // The type is stored from the item text; GetIntType later turns it back into the
                // index used for the combobox and the output string.
                objNew.SetType((string)cbxType.Items[iIndex]);
                objNew.m_strHeader = txtHeader.Text;
                objNew.m_iWidth = iWidth;

                m_aList.Add(objNew);
                this.m_bChanged = true;
                // With m_bNewColumn set, this call takes the Undo branch and only resets buttons
                // and flags; the null sender skips the input reload because LoadColumns follows.
                btnDelColumn_Click(null, null);
                LoadColumns();


            }
            else
            {
                // The first click enters insert mode: inputs are enabled and cleared, and Edit and
                // the list are disabled so the selection cannot change while typing.
                EnableColumnData(true);
                CleanColumnInputs();
                btnNewAddColumn.Text = "Add";
                btnDelColumn.Text = "Undo";
                btnEditColumn.Enabled = false;
                lstColumns.Enabled = false;
                m_bNewColumn = true;
                txtName.Focus();

                // Set the mode insert. So when writes the header and name 
                // the change will be the same. When the first is finished to
                // write, the change runs backward and in this case the condition
                // to don't change always the header is fulfilled.
                m_bTextDifferents = false;
            }
        }

        /// <summary>
        /// Switch the mode of Column inputs. Edit a column.
        /// </summary> 
        private void btnEditColumn_Click(object sender, EventArgs e)
        {
            // A second click, with the button now reading "Change", validates the inputs and
            // writes them into the column saved at m_iCurrIndexEdit.
            if (this.m_bEditColumn)
            {
                int iIndex = cbxType.SelectedIndex;

                // Check if all the fields are filled.
                if (txtName.Text == "")
                {
                    MessageBox.Show("You have to fill the Column Name", "Column Name",
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (iIndex == -1)
                {
                    MessageBox.Show("You have to select one Type", "Type Options",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtHeader.Text == "")
                {
                    MessageBox.Show("You have to fill the Column Header", "Column Header",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                int iWidth;
                int.TryParse(txtWidth.Text, out iWidth);
                if (iWidth == 0)
                {
                    MessageBox.Show("The Column Width must be more that 0", "Column Width",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // m_iCurrIndexEdit stays valid because the list is disabled for the whole edit, so
                // the selection cannot move.
                ColumnItem objEdit = (ColumnItem) m_aList[m_iCurrIndexEdit];

                objEdit.m_strName = txtName.Text;
                objEdit.SetType((string)cbxType.Items[iIndex]);
                objEdit.m_strHeader = txtHeader.Text;
                objEdit.m_iWidth = iWidth;

                this.m_bChanged = true;
                btnDelColumn_Click(null, null);
                LoadColumns();

            }
            else
            {

                // Edit needs a selected column; the inputs already show it, loaded by the
                // selection handler.
                if (lstColumns.SelectedIndex == -1)
                {
                    MessageBox.Show("You have to select the Column", "Edit Column",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                EnableColumnData(true);
                m_bEditColumn = true;
                btnEditColumn.Text = "Change";
                btnDelColumn.Text = "Undo";
                btnNewAddColumn.Enabled = false;
                lstColumns.Enabled = false;
                m_iCurrIndexEdit = lstColumns.SelectedIndex;

                // Name-to-header mirroring is switched on only when the two texts match. For
                // example, name "Qty" and header "Qty": typing "Qty2" in the name also sets the
                // header to "Qty2". If they differ, the flag keeps its previous value.
                string strText = txtHeader.Text;
                txtName.Focus();
                if (strText.CompareTo(txtName.Text) == 0)
                {
                    m_bTextDifferents = false;
                }
            }
        }

        /// <summary>
        /// Perform the Undo button.
        /// </summary> 
        private void btnDelColumn_Click(object sender, EventArgs e)
        {
            // The same button is Undo during New or Edit and Delete otherwise.
            if (this.m_bNewColumn || this.m_bEditColumn)
            {
                PerformUndo();
                // Only a real click passes a sender, and then the inputs are reloaded from the
                // selected column to discard the typed values. Internal calls pass null and reload
                // through LoadColumns instead.
                if( sender != null) lstColumns_SelectedIndexChanged(null,null);
            }
            else
            {
                int iIndex = lstColumns.SelectedIndex;

                if (iIndex == -1)
                {
                    MessageBox.Show("You have to select one Column", "Delete Column",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Removal by ListBox index depends on the ListBox and m_aList having the same
                // order, which LoadColumns keeps.
                m_aList.RemoveAt(iIndex);
                m_bChanged = true;
                // Resets the buttons and flags to browse mode after the delete, then the list is
                // rebuilt and its first column is selected.
                PerformUndo();
                LoadColumns();
            }
        }



        /// <summary>
        /// Switch back inputs to its initial position.
        /// </summary>
        private void PerformUndo()
        {
            // Also called directly in browse mode by Delete; every state it sets is the
            // browse-mode default.
            EnableColumnData(false);

            btnNewAddColumn.Text = "New";
            btnEditColumn.Text = "Edit";
            btnDelColumn.Text = "Delete";
            btnNewAddColumn.Enabled = true;
            btnEditColumn.Enabled = true;
            lstColumns.Enabled = true;

            this.m_bNewColumn = false;
            this.m_bEditColumn = false;
            this.m_iCurrIndexEdit = -1;
        }



        /// <summary>
        /// Check if the Height is currect.
        /// </summary> 
        private void txtHeight_Validating(object sender, 
            System.ComponentModel.CancelEventArgs e)
        {
            if (CheckIfTextBoxNumeric(txtHeight) == false)
            {
                MessageBox.Show("You have to input a number.", "Validating character",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the Validating event keeps the focus in the text box until the text
                // passes.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Check if the Width is currect.
        /// </summary> 
        private void txtWidth_Validating(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            if (CheckIfTextBoxNumeric(txtWidth) == false)
            {
                MessageBox.Show("You have to input a number.", "Validating character",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Check if the input is numerical.
        /// </summary> 
        private bool CheckIfTextBoxNumeric(TextBox Obj)
        {
            bool bResult = true;

            // Empty text counts as numeric. For the width, Add and Change then parse it as 0 and
            // reject it.
            if (Obj.Text.Equals("")) bResult = true;
            else
            {
                for (int j = 0; j < Obj.Text.Length; j++)
                {
                    // Char.IsNumber accepts any Unicode numeric character, not only 0 to 9. The
                    // sign and decimal point are not numbers, so negative and fractional values
                    // are refused.
                    if (Char.IsNumber(Obj.Text[j]) == false)
                    {
                        bResult = false;
                        break;
                    }
                }
            }
            return bResult;
        }


        /// <summary>
        /// As if write on Name you're writing on Header.
        /// </summary> 
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // While the flag is false, each name change is copied into the header. That copy fires
            // txtHeader_TextChanged, which sees equal texts and leaves the flag false.
            if (!m_bTextDifferents) txtHeader.Text = txtName.Text;
        }

        /// <summary>
        /// Check some conditions to change the m_bTextDifferents flag.
        /// </summary> 
        private void txtHeader_TextChanged(object sender, EventArgs e)
        {
            string strHeader = txtHeader.Text;
            string strText = txtName.Text;

            // Once the header differs from the name, for example header "Quantity" against name
            // "Qty", the flag turns true. Nothing here sets it back; only New and Edit reset it.
            if (strHeader.CompareTo(strText) != 0)
            {
                m_bTextDifferents = true;
            }
        }
        /// <summary>
        /// Set the value that the configuration changed.
        /// </summary>
        /// <remarks>
        /// This method is called every time the Height changes.
        /// </remarks>
        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            m_bChanged = true;
        }

        /// <summary>
        /// Set the value that the configuration changed.
        /// </summary>
        /// <remarks>
        /// This method is called every time the Header Enabled checkbox changes.
        /// </remarks>
        private void chBxHeader_CheckedChanged(object sender, EventArgs e)
        {
            m_bChanged = true;
        }

        /// <summary>
        /// When form is closing, we generate the return value.
        /// </summary>
        private void GridConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In insert mode no string is built and m_strValue keeps its previous value. In edit
            // mode the string is built from m_aList, which does not yet hold the uncommitted
            // inputs.
            if (!this.m_bNewColumn)
            {
                int iIndex;
                string strResult = "";
                string strConstring;
                ColumnItem col;



                /* Building Configuration string */
                StringBuilder objSB = new StringBuilder(256);
                // The string starts with "height!headerFlag!columnCount!". With a height of 24,
                // the header on and two columns, that gives "24!1!2!".
                objSB.Append(txtHeight.Text);
                objSB.Append("!");
                // 1 and 0 match the constructor, which reads 1 as checked.
                objSB.Append(Convert.ToString(chBxHeader.Checked ? 1 : 0));
                objSB.Append("!");
                // The count tells the reader how many four-field column groups follow.
                objSB.Append(Convert.ToString(m_aList.Count));
                objSB.Append("!");
                strResult = objSB.ToString();

                // Each column adds "name!type!header!width!", for example "Qty!0!Qty!100!" for a
                // column of type index 0 and width 100. The header text is written as stored, even
                // when the header is disabled.
                for (iIndex = 0; iIndex < m_aList.Count; iIndex++)
                {
                    strConstring = "";
                    col = (ColumnItem)m_aList[iIndex];

                    StringBuilder objSBa = new StringBuilder(256);
                    objSBa.Append(col.m_strName);
                    objSBa.Append("!");
                    objSBa.Append(Convert.ToString(col.GetIntType()));
                    objSBa.Append("!");
                    objSBa.Append(col.m_strHeader);
                    objSBa.Append("!");
                    objSBa.Append(Convert.ToString(col.m_iWidth));
                    objSBa.Append("!");
                    strConstring = objSBa.ToString();

                    strResult += strConstring;
                }

                this.m_strValue = strResult;

            }
            else e.Cancel = false;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container, if one was created, before disposing the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and connects the handlers. Only txtHeight and txtWidth
        /// get Validating checks, and FormClosing builds the return string.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelColumn = new System.Windows.Forms.Button();
            this.btnNewAddColumn = new System.Windows.Forms.Button();
            this.lstColumns = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chBxHeader = new System.Windows.Forms.CheckBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnEditColumn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnEditColumn);
            this.groupBox1.Controls.Add(this.txtWidth);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbxType);
            this.groupBox1.Controls.Add(this.txtHeader);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnDelColumn);
            this.groupBox1.Controls.Add(this.btnNewAddColumn);
            this.groupBox1.Controls.Add(this.lstColumns);
            this.groupBox1.Location = new System.Drawing.Point(13, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(443, 224);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Columns";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(257, 136);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(70, 20);
            this.txtWidth.TabIndex = 7;
            this.txtWidth.Validating += new System.ComponentModel.CancelEventHandler(this.txtWidth_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(177, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Width:";
            // 
            // cbxType
            // 
            this.cbxType.FormattingEnabled = true;
            this.cbxType.Location = new System.Drawing.Point(257, 59);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(170, 21);
            this.cbxType.TabIndex = 3;
            // 
            // txtHeader
            // 
            this.txtHeader.Location = new System.Drawing.Point(257, 98);
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new System.Drawing.Size(170, 20);
            this.txtHeader.TabIndex = 5;
            this.txtHeader.TextChanged += new System.EventHandler(this.txtHeader_TextChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(257, 21);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(170, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(177, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Type:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(177, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Header Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(177, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // btnDelColumn
            // 
            this.btnDelColumn.Location = new System.Drawing.Point(336, 185);
            this.btnDelColumn.Name = "btnDelColumn";
            this.btnDelColumn.Size = new System.Drawing.Size(64, 23);
            this.btnDelColumn.TabIndex = 10;
            this.btnDelColumn.Text = "Delete";
            this.btnDelColumn.UseVisualStyleBackColor = true;
            this.btnDelColumn.Click += new System.EventHandler(this.btnDelColumn_Click);
            // 
            // btnNewAddColumn
            // 
            this.btnNewAddColumn.Location = new System.Drawing.Point(180, 185);
            this.btnNewAddColumn.Name = "btnNewAddColumn";
            this.btnNewAddColumn.Size = new System.Drawing.Size(64, 23);
            this.btnNewAddColumn.TabIndex = 8;
            this.btnNewAddColumn.Text = "New";
            this.btnNewAddColumn.UseVisualStyleBackColor = true;
            this.btnNewAddColumn.Click += new System.EventHandler(this.btnNewAddColumn_Click);
            // 
            // lstColumns
            // 
            this.lstColumns.FormattingEnabled = true;
            this.lstColumns.Location = new System.Drawing.Point(16, 22);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(146, 186);
            this.lstColumns.TabIndex = 0;
            this.lstColumns.SelectedIndexChanged += new System.EventHandler(this.lstColumns_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chBxHeader);
            this.groupBox2.Controls.Add(this.txtHeight);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(443, 56);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "General";
            // 
            // chBxHeader
            // 
            this.chBxHeader.AutoSize = true;
            this.chBxHeader.Location = new System.Drawing.Point(275, 25);
            this.chBxHeader.Name = "chBxHeader";
            this.chBxHeader.Size = new System.Drawing.Size(97, 17);
            this.chBxHeader.TabIndex = 2;
            this.chBxHeader.Text = "Enable Header";
            this.chBxHeader.UseVisualStyleBackColor = true;
            this.chBxHeader.CheckedChanged += new System.EventHandler(this.chBxHeader_CheckedChanged);
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(143, 23);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(70, 20);
            this.txtHeight.TabIndex = 1;
            this.txtHeight.Validating += new System.ComponentModel.CancelEventHandler(this.txtHeight_Validating);
            this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(71, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Row Height:";
            // 
            // btnEditColumn
            // 
            this.btnEditColumn.Location = new System.Drawing.Point(250, 185);
            this.btnEditColumn.Name = "btnEditColumn";
            this.btnEditColumn.Size = new System.Drawing.Size(64, 23);
            this.btnEditColumn.TabIndex = 9;
            this.btnEditColumn.Text = "Edit";
            this.btnEditColumn.UseVisualStyleBackColor = true;
            this.btnEditColumn.Click += new System.EventHandler(this.btnEditColumn_Click);
            // 
            // GridConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 312);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grid Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GridConfig_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
