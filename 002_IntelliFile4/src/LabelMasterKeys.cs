/*
 * A wizard page where the user assigns a short text label to each master key by taking it from one
 * of three pick lists: components, genres and TV stations. GetInfoFromMSU sizes the grid to
 * MSUDS.MaxMasterKeys and reloads each list from its text file, and SetInfoInMSU writes the lists
 * back. A drag-drop or double-click writes the chosen string into MSUDS.MasterKeys[row + 1] and
 * sets MSU.m_bModify. Each label change calls UpdateMasterKeyLabelGrid, which redraws the grid and
 * enables Next only when some key has a label. Right-clicking a list item records its index so the
 * shared Delete menu item knows which list to remove from.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;

using System.IO;

using LorvoTia.Common;
using JalviNo;
using JalviNo.IC2;

using PriroBex;

namespace IntelliFile4
{
	/// <summary>
	/// Wizard page for labelling the master keys.
	/// </summary>
	public class LabelMasterKeys : UserControlBase
	{
        /// <summary>
        /// Pending-delete indexes, one per list, set on right-click and read by the Delete menu
        /// item; -1 means nothing is pending, and MouseDown resets all three so at most one is set.
        /// </summary>
        int m_iListBoxCompSelectedIndex;
        int m_iListBoxGenreSelectedIndex;
        int m_iListBoxTVSelectedIndex;

        /// <summary>
        /// Each file holds one pick-list entry per line and belongs to the list box it is paired
        /// with in the load and save calls.
        /// </summary>
        string m_CompFullName = CommonMsg.ResourcePath + @"\MK Source Labels.txt";
        string m_GenreFullName = CommonMsg.ResourcePath + @"\MK Genre Labels.txt";
        string m_TVStatFullName = CommonMsg.ResourcePath + @"\MK TV Station Labels.txt";
        /// <summary>
        /// Set by a left-button press on a list and read, then cleared, by the double-click
        /// handler, so a double-click only assigns after a fresh press.
        /// </summary>
        ListBox m_SelectedListBox;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelLabels;
        private System.Windows.Forms.Panel panelTV;
        private PriroBex.ZalvazoButton nilesButtonTV;
        private System.Windows.Forms.TextBox textBoxTV;
        private System.Windows.Forms.ListBox listBoxTV;
        private PriroBex.ZalvazoShape nilesShapeTV;
        private System.Windows.Forms.Panel panelGenre;
        private PriroBex.ZalvazoButton nilesButtonGenre;
        private System.Windows.Forms.TextBox textBoxGenre;
        private System.Windows.Forms.ListBox listBoxGenre;
        private PriroBex.ZalvazoShape nilesShapeGenre;
        private System.Windows.Forms.Panel panelComp;
        private PriroBex.ZalvazoButton nilesButtonAddComp;
        private System.Windows.Forms.TextBox textBoxComp;
        private System.Windows.Forms.ListBox listBoxComp;
        private PriroBex.ZalvazoShape nilesShapeComponent;
        private System.Windows.Forms.Panel panelLabelMK;
        private ZalvazoXGrid nilesXGridLabelMK;
        private PriroBex.ZalvazoShape nilesShapeLabel;
        private PriroBex.ZalvazoShape nilesShapeKey;
        private PriroBex.ZalvazoShape nilesShapeMK;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_DeleteMasterKeyLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteMasterKeyLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteAllMasterKeyLabels;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_DeleteLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteLabel;
        private System.Windows.Forms.Label labelRemove;
        //============================================================================
        public LabelMasterKeys(foMainForm mainForm) // Contructor
            : base(mainForm)
		{
			// Must run before the colour assignments below, because the controls are created here.
			InitializeComponent();

            // Runtime theme colours replace the colours set in the designer.
            panelLabelMK.BackColor = CommonColor.PANEL_BACKGROUND;
            panelComp   .BackColor = CommonColor.PANEL_BACKGROUND;
            panelGenre  .BackColor = CommonColor.PANEL_BACKGROUND;
            panelTV     .BackColor = CommonColor.PANEL_BACKGROUND;

            labelTitle            .ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

            nilesShapeMK          .BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeMK          .ForeColor  = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeKey         .BackRegion = CommonColor.GRID_HEADER_TITLE;
            nilesShapeLabel       .BackRegion = CommonColor.GRID_HEADER_TITLE;

            nilesShapeComponent   .BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeComponent   .ForeColor  = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeGenre       .BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeGenre       .ForeColor  = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeTV          .BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeTV          .ForeColor  = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;


            // No list item starts out marked for deletion.
            m_iListBoxCompSelectedIndex  = -1;
            m_iListBoxGenreSelectedIndex = -1;
            m_iListBoxTVSelectedIndex    = -1;
            m_SelectedListBox            = null;
        }

        //============================================================================
        public override void GetInfoFromMSU()
        {
            // ClearDataFields has an empty body in this class, so this call changes nothing here.
            ClearDataFields();

            if (MSUDS != null)
            {
              // Load master key label grid
                nilesXGridLabelMK.MaxRowDesign    = MSUDS.MaxMasterKeys;
                                                  // Each grid row takes about 20.8 pixels, truncated
                                                  // by the cast: for 12 keys, 20.8 * 12 = 249.6 gives
                                                  // 249, and the panel becomes 309 so the headers
                                                  // above the grid still fit.
                                                  int iGridHeight   = (int)(20.8 * MSUDS.MaxMasterKeys);
                                                  nilesXGridLabelMK.Height = iGridHeight;
                                                  panelLabelMK     .Height = iGridHeight + 60;
            }
          // Load labels for master keys
            LoadMasterKeyLabelsFromFile(m_CompFullName,    listBoxComp);
            // If a file cannot be opened, the exception comes before the list is cleared, so that
            // list keeps its designer defaults.
            LoadMasterKeyLabelsFromFile(m_GenreFullName,   listBoxGenre);
            LoadMasterKeyLabelsFromFile(m_TVStatFullName,  listBoxTV);

            // Also re-checks the Next button once the data set is known.
            UpdateMasterKeyLabelGrid();
        }
        //============================================================================
        public void UpdateMasterKeyLabelGrid()
        {
            if (MSUDS != null)
            {
                for (int iKey = 1; iKey <= MSUDS.MaxMasterKeys; iKey++)
                {
                    // Keys are numbered from 1 in MasterKeys, so key k is written to grid row k -
                    // 1; column 0 holds the number and column 1 the label.
                    nilesXGridLabelMK.SetItemText(iKey - 1, 0, Convert.ToString(iKey));
                    nilesXGridLabelMK.SetItemText(iKey - 1, 1, MSUDS.MasterKeys[iKey].Label);

                    // If TV = Sky Link or Tuner Link, disable those rows
                    if (iKey == 8)
                    {
                        if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                        {
                            nilesXGridLabelMK.DisableRow(iKey - 1);
                        }
                    }
                    // Only MRU 82, Xpanel should have MK 9-12
                    if (MSUDS.HandheldType == EnHandheldType.OBI && iKey > 8 && iKey <= MSUDS.MaxMasterKeys)
                    {
                        // For example, with MaxMasterKeys of 12 and an OBI handheld, rows 8 to 11
                        // (keys 9 to 12) are disabled.
                        nilesXGridLabelMK.DisableRow(iKey - 1);
                    }
                }
            }
            // Runs even when MSUDS is null, and in that case the check finds no labels and
            // disables Next.
            EnableNextButtonBasedOnMasterKeyLabels();
        }
        //============================================================================
        public override void SetInfoInMSU()
        {
            // Save labels for master keys
            SaveMasterKeyLabelsToFile(m_CompFullName, listBoxComp);
            // The lists are sorted, so each file is written back in alphabetical order and fully
            // replaces its earlier contents.
            SaveMasterKeyLabelsToFile(m_GenreFullName, listBoxGenre);
            SaveMasterKeyLabelsToFile(m_TVStatFullName, listBoxTV);
        }

        //============================================================================
        public override void ClearDataFields()
        {
        }
        //============================================================================
        // Load items to listbox
        private void LoadMasterKeyLabelsFromFile(string fName, ListBox lB)
        {
            // An empty path skips loading and leaves the list unchanged.
            if(fName.Length > 0)
            {
                try
                {
                    StreamReader srLabel = new StreamReader(fName);
                    // Cleared only after the file has opened, so the file contents replace the
                    // designer entries rather than being added to them.
                    lB.Items.Clear();

                    // Peek returns -1 at end of stream, so every line, including blank ones,
                    // becomes an item.
                    while (srLabel.Peek() > -1)
                    {
                        lB.Items.Add(srLabel.ReadLine());
                    }

                    srLabel.Close();
                }
                catch (Exception) {}
            }
        }
        //============================================================================
        // Save items to file
        private void SaveMasterKeyLabelsToFile(string fName, ListBox lB)
        {
            if (fName.Length > 0)
            {
                try
                {
                    StreamWriter s = new StreamWriter(fName);
                    // Every item is cast to String, which holds because items are only ever added
                    // as strings.
                    foreach (String line in lB.Items)
                    {
                        s.WriteLine(line);
                    }
                    s.Close();
                }
                catch (Exception)
                {
                }
            }
        }
        
        //============================================================================
        private void toolStripMenuItem_DeleteMasterKeyLabel_Click(object sender, EventArgs e)
        {
            int selectedIndex = nilesXGridLabelMK.SelectedIndex;
            // The grid row is zero-based and the key number is one-based: row 2 is key 3.
            int iKey          = selectedIndex + 1;
            MasterKey theKey  = MSUDS.MasterKeys[iKey];

            if (theKey != null)
            {
                theKey.Label = "";
                // The label and its kept copy are both cleared before the grid is refreshed.
                theKey.ClearKeepLabel();
            }

            UpdateMasterKeyLabelGrid();
        }
        //============================================================================
        private void toolStripMenuItem_DeleteAllMasterKeyLabels_Click(object sender, EventArgs e)
        {
            foreach(MasterKey theMK in MSUDS.MasterKeys)
            {
                // Keys labelled SWAP_TV or TV_ARRAY survive Delete All, and null slots are
                // skipped.
                if(theMK != null 
                   && theMK.Label != IF4Constant.SWAP_TV
                   && theMK.Label != IF4Constant.TV_ARRAY)
                {
                    theMK.Label = "";
                    theMK.ClearKeepLabel();
                    // Only set when at least one key was actually cleared.
                    MSU.m_bModify = true;
                }
            }

            UpdateMasterKeyLabelGrid();
        }

        //============================================================================
        private void toolStripMenuItem_DeleteLabel_Click(object sender, EventArgs e)
        {
            // Only the first pending index is acted on; MouseDown ensures that at most one is
            // non-negative.
            if (m_iListBoxCompSelectedIndex > -1)
            {
                listBoxComp.Items.RemoveAt(m_iListBoxCompSelectedIndex);
                // Clears the highlight, because the removed item's index may now point at a
                // different entry.
                listBoxComp.SelectedIndex = -1;
            }
            else if (m_iListBoxGenreSelectedIndex > -1)
            {
                listBoxGenre.Items.RemoveAt(m_iListBoxGenreSelectedIndex);
                listBoxGenre.SelectedIndex = -1;
            }
            else if (m_iListBoxTVSelectedIndex > -1)
            {
                listBoxTV.Items.RemoveAt(m_iListBoxTVSelectedIndex);
                listBoxTV.SelectedIndex = -1;
            }

            // Reset so that a second Delete without a new right-click removes nothing.
            m_iListBoxCompSelectedIndex  = -1;
            m_iListBoxGenreSelectedIndex = -1;
            m_iListBoxTVSelectedIndex    = -1;
        }
        //============================================================================
        private void listBox_MouseDown(object sender, MouseEventArgs e)
        {
            // This handler is shared by all three list boxes, which are told apart by sender.
            ListBox lb = (ListBox)sender;

            m_iListBoxCompSelectedIndex  = -1;
            m_iListBoxGenreSelectedIndex = -1;
            m_iListBoxTVSelectedIndex    = -1;

            // Only a single press starts an action, so the second press of a double-click neither
            // restarts a drag nor resets m_SelectedListBox.
            if(e.Clicks == 1)
            {
                // The check uses the selection from before this press, so a right-click only marks
                // an item when the list already had one selected.
                if(lb.SelectedIndex > -1)
                {
                    if(e.Button == MouseButtons.Left)
                    {
                        m_SelectedListBox = lb;
                        string strData = lb.Items[lb.SelectedIndex].ToString();
                        // DoDragDrop blocks until the drop ends; the grid accepts the string
                        // through GridDragOver and GridDragDrop.
                        lb.DoDragDrop(strData, DragDropEffects.Copy);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // Moves the selection to the item under the cursor, so Delete acts on the
                        // item that was right-clicked.
                        lb.SelectedIndex = lb.IndexFromPoint(e.Location);
                        // Lists are matched by control Name to pick which pending index to record.
                        if (lb.Name == this.listBoxComp.Name)
                        {
                            m_iListBoxCompSelectedIndex = lb.SelectedIndex;
                        }
                        else if (lb.Name == this.listBoxGenre.Name)
                        {
                            m_iListBoxGenreSelectedIndex = lb.SelectedIndex;
                        }
                        else if (lb.Name == this.listBoxTV.Name)
                        {
                            m_iListBoxTVSelectedIndex = lb.SelectedIndex;
                        }
                    }
                }
            }
        }
        //============================================================================
        private void listBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if(m_SelectedListBox != null)
            {
                int lbIndex       = m_SelectedListBox.SelectedIndex;
                // A label is assigned only when both a list item and a grid row are selected.
                int iSelectedRow  = nilesXGridLabelMK.SelectedIndex;

                if(lbIndex > -1 && iSelectedRow > -1)
                {
                    string strData = m_SelectedListBox.Items[lbIndex].ToString();
                    // Overwrites the label of key row + 1 with the chosen string.
                    MSUDS.MasterKeys[iSelectedRow + 1].Label = strData;

                    UpdateMasterKeyLabelGrid();

                    // Moves the selection down one row so repeated double-clicks fill consecutive
                    // keys, wrapping to the first row: with MaxRowDesign 12, row 11 wraps to 0.
                    if (iSelectedRow < nilesXGridLabelMK.MaxRowDesign - 1)
                    {
                        nilesXGridLabelMK.SelectedIndex = iSelectedRow + 1;
                    }
                    else
                    {
                        nilesXGridLabelMK.SelectedIndex = 0;
                    }
                    MSU.m_bModify = true;
                }
            }

            // Cleared whatever happened above, so a stale list cannot receive a later
            // double-click.
            m_SelectedListBox = null;
            
        }

        //============================================================================
        private void nilesXGridLabelMK_GridDragOver(object sender, DragEventArgs e)
        {
            // Only copy drops are accepted, matching the effect offered by DoDragDrop in
            // listBox_MouseDown.
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        //============================================================================
        private void nilesXGridLabelMK_GridDragDrop(object sender, DragEventArgs e)
        {
            int iRow         = 0;
            int iCol         = 0;

            ListBox lb = (ListBox)sender;
            ZalvazoXGrid gd = (ZalvazoXGrid)lb.Parent;
            // Control.MousePosition is in screen coordinates; it is passed as is to the grid's hit
            // test.
            Point mousePoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);

            // Fills iRow and iCol with the cell under the cursor, and the label goes to key iRow +
            // 1.
            gd.GetRowColumnFromPoint(mousePoint, ref iRow, ref iCol);
            string strData = (string)e.Data.GetData(typeof(string));
            MSUDS.MasterKeys[iRow + 1].Label = strData;

            UpdateMasterKeyLabelGrid();

            // Marks the data as changed so the edit is kept.
            MSU.m_bModify = true;
        }
        //============================================================================
        private void nilesButtonAddComp_Click(object sender, EventArgs e)
        {
            // Empty text adds nothing, and duplicates are not checked; the sorted list places the
            // new entry alphabetically.
            if (textBoxComp.Text.Length > 0)
            {
                listBoxComp.Items.Add(textBoxComp.Text);
                textBoxComp.Text = "";
            }
        }
        //============================================================================
        private void nilesButtonGenre_Click(object sender, EventArgs e)
        {
            if (textBoxGenre.Text.Length > 0)
            {
                listBoxGenre.Items.Add(textBoxGenre.Text);
                textBoxGenre.Text = "";
            }
        }
        //============================================================================
        private void nilesButtonTV_Click(object sender, EventArgs e)
        {
            if (textBoxTV.Text.Length > 0)
            {
                listBoxTV.Items.Add(textBoxTV.Text);
                textBoxTV.Text = "";
            }
        }
        //============================================================================
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared KeyDown handler for the three text boxes, which are matched to their lists by
            // Name.
            TextBox tB = (TextBox)sender;
          // Limit max char = 10     8=BS
            if ((tB.Text.Length >= 10) && (e.KeyValue != 8))
            {
                // Once the box holds 10 characters, every key press except backspace (8) is
                // suppressed; the Enter test below still runs, because it reads the key value and
                // not the press.
                e.SuppressKeyPress = true;
            }

            if (e.KeyValue == 13 && tB.Text.Length > 0)  // 13=enter
            {
                // Enter adds the typed text to the list that belongs to this text box, the same as
                // its Add button.
                if (tB.Name == this.textBoxComp.Name)
                {
                    listBoxComp.Items.Add(tB.Text);
                }
                else if (tB.Name == this.textBoxGenre.Name)
                {
                    listBoxGenre.Items.Add(tB.Text);
                }
                else if (tB.Name == this.textBoxTV.Name)
                {
                    listBoxTV.Items.Add(tB.Text);
                }                
                // Cleared so the next entry starts empty.
                tB.Text = "";
            }
        }
        //============================================================================
        private void EnableNextButtonBasedOnMasterKeyLabels()
        {
            // Stays false when MSUDS is null or every key label is empty, and Next is then
            // disabled.
            bool bAtLeastOneLabel = false;

          // Check if at least one master key label exists
            for (int mk = 1; MSUDS != null && mk <= MSUDS.MaxMasterKeys; mk++)
            {
                MasterKey theMK = MSUDS.MasterKeys[mk];
                if (theMK != null && theMK.Label != "")   
                {
                    bAtLeastOneLabel = true;
                }
            }

            // The main form's Next button follows the result, so the wizard cannot advance without
            // at least one label.
            m_pMainForm.EnableDissableButtonNext(bAtLeastOneLabel);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the container that owns the two context menus and then lets the base class
			// clean up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Sets up the starting pick-list items, the sorted lists, the Delete context menus and the
		/// event wiring; the grid's MaxRowDesign of 12 is replaced by MSUDS.MaxMasterKeys in
		/// GetInfoFromMSU.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelLabels = new System.Windows.Forms.Panel();
            this.panelTV = new System.Windows.Forms.Panel();
            this.nilesButtonTV = new PriroBex.ZalvazoButton();
            this.textBoxTV = new System.Windows.Forms.TextBox();
            this.listBoxTV = new System.Windows.Forms.ListBox();
            this.contextMenuStrip_DeleteLabel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_DeleteLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeTV = new PriroBex.ZalvazoShape();
            this.panelGenre = new System.Windows.Forms.Panel();
            this.nilesButtonGenre = new PriroBex.ZalvazoButton();
            this.textBoxGenre = new System.Windows.Forms.TextBox();
            this.listBoxGenre = new System.Windows.Forms.ListBox();
            this.nilesShapeGenre = new PriroBex.ZalvazoShape();
            this.panelComp = new System.Windows.Forms.Panel();
            this.nilesButtonAddComp = new PriroBex.ZalvazoButton();
            this.textBoxComp = new System.Windows.Forms.TextBox();
            this.listBoxComp = new System.Windows.Forms.ListBox();
            this.nilesShapeComponent = new PriroBex.ZalvazoShape();
            this.panelLabelMK = new System.Windows.Forms.Panel();
            this.nilesXGridLabelMK = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip_DeleteMasterKeyLabel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_DeleteMasterKeyLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteAllMasterKeyLabels = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeLabel = new PriroBex.ZalvazoShape();
            this.nilesShapeKey = new PriroBex.ZalvazoShape();
            this.nilesShapeMK = new PriroBex.ZalvazoShape();
            this.label2 = new System.Windows.Forms.Label();
            this.labelRemove = new System.Windows.Forms.Label();
            this.panelLabels.SuspendLayout();
            this.panelTV.SuspendLayout();
            this.contextMenuStrip_DeleteLabel.SuspendLayout();
            this.panelGenre.SuspendLayout();
            this.panelComp.SuspendLayout();
            this.panelLabelMK.SuspendLayout();
            this.contextMenuStrip_DeleteMasterKeyLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(181, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(656, 29);
            this.labelTitle.TabIndex = 11;
            this.labelTitle.Text = "Label Each Master Key Needed from the Provided Lists";
            // 
            // panelLabels
            // 
            this.panelLabels.Controls.Add(this.panelTV);
            this.panelLabels.Controls.Add(this.panelGenre);
            this.panelLabels.Controls.Add(this.panelComp);
            this.panelLabels.Location = new System.Drawing.Point(432, 156);
            this.panelLabels.Name = "panelLabels";
            this.panelLabels.Size = new System.Drawing.Size(383, 309);
            this.panelLabels.TabIndex = 26;
            // 
            // panelTV
            // 
            this.panelTV.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTV.Controls.Add(this.nilesButtonTV);
            this.panelTV.Controls.Add(this.textBoxTV);
            this.panelTV.Controls.Add(this.listBoxTV);
            this.panelTV.Controls.Add(this.nilesShapeTV);
            this.panelTV.Location = new System.Drawing.Point(263, 3);
            this.panelTV.Name = "panelTV";
            this.panelTV.Size = new System.Drawing.Size(115, 301);
            this.panelTV.TabIndex = 27;
            // 
            // nilesButtonTV
            // 
            this.nilesButtonTV.BackColor = System.Drawing.SystemColors.Control;
            this.nilesButtonTV.ForeColor = System.Drawing.SystemColors.Window;
            this.nilesButtonTV.Location = new System.Drawing.Point(20, 268);
            this.nilesButtonTV.Name = "nilesButtonTV";
            this.nilesButtonTV.Scheme = PriroBex.EnSchemes.SmallLITE;
            this.nilesButtonTV.Size = new System.Drawing.Size(75, 23);
            this.nilesButtonTV.TabIndex = 5;
            this.nilesButtonTV.TabStop = false;
            this.nilesButtonTV.Text = "Add";
            this.nilesButtonTV.UseVisualStyleBackColor = false;
            this.nilesButtonTV.Click += new System.EventHandler(this.nilesButtonTV_Click);
            // 
            // textBoxTV
            // 
            this.textBoxTV.Location = new System.Drawing.Point(1, 238);
            this.textBoxTV.Name = "textBoxTV";
            this.textBoxTV.Size = new System.Drawing.Size(113, 20);
            this.textBoxTV.TabIndex = 3;
            this.textBoxTV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // listBoxTV
            // 
            this.listBoxTV.ContextMenuStrip = this.contextMenuStrip_DeleteLabel;
            this.listBoxTV.FormattingEnabled = true;
            this.listBoxTV.IntegralHeight = false;
            this.listBoxTV.Items.AddRange(new object[] {
            "A&E",
            "AAST ",
            "ABC",
            "ACTN",
            "Animal",
            "ATOS",
            "ATRS",
            "BBC",
            "BET",
            "BLOOM",
            "Bravo"});
            this.listBoxTV.Location = new System.Drawing.Point(1, 34);
            this.listBoxTV.Name = "listBoxTV";
            this.listBoxTV.Size = new System.Drawing.Size(113, 198);
            this.listBoxTV.Sorted = true;
            this.listBoxTV.TabIndex = 0;
            this.listBoxTV.TabStop = false;
            this.listBoxTV.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDoubleClick);
            this.listBoxTV.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDown);
            // 
            // contextMenuStrip_DeleteLabel
            // 
            this.contextMenuStrip_DeleteLabel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DeleteLabel});
            this.contextMenuStrip_DeleteLabel.Name = "contextMenuStrip_DeleteLabel";
            this.contextMenuStrip_DeleteLabel.Size = new System.Drawing.Size(106, 26);
            // 
            // toolStripMenuItem_DeleteLabel
            // 
            this.toolStripMenuItem_DeleteLabel.Name = "toolStripMenuItem_DeleteLabel";
            this.toolStripMenuItem_DeleteLabel.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem_DeleteLabel.Text = "Delete";
            this.toolStripMenuItem_DeleteLabel.Click += new System.EventHandler(this.toolStripMenuItem_DeleteLabel_Click);
            // 
            // nilesShapeTV
            // 
            this.nilesShapeTV.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeTV.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeTV.Cut = 4;
            this.nilesShapeTV.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeTV.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeTV.Name = "nilesShapeTV";
            this.nilesShapeTV.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeTV.Size = new System.Drawing.Size(109, 23);
            this.nilesShapeTV.TabIndex = 5;
            this.nilesShapeTV.Text = "TV Station";
            this.nilesShapeTV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelGenre
            // 
            this.panelGenre.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelGenre.Controls.Add(this.nilesButtonGenre);
            this.panelGenre.Controls.Add(this.textBoxGenre);
            this.panelGenre.Controls.Add(this.listBoxGenre);
            this.panelGenre.Controls.Add(this.nilesShapeGenre);
            this.panelGenre.Location = new System.Drawing.Point(134, 3);
            this.panelGenre.Name = "panelGenre";
            this.panelGenre.Size = new System.Drawing.Size(115, 301);
            this.panelGenre.TabIndex = 26;
            // 
            // nilesButtonGenre
            // 
            this.nilesButtonGenre.BackColor = System.Drawing.SystemColors.Control;
            this.nilesButtonGenre.ForeColor = System.Drawing.SystemColors.Window;
            this.nilesButtonGenre.Location = new System.Drawing.Point(20, 268);
            this.nilesButtonGenre.Name = "nilesButtonGenre";
            this.nilesButtonGenre.Scheme = PriroBex.EnSchemes.SmallLITE;
            this.nilesButtonGenre.Size = new System.Drawing.Size(75, 23);
            this.nilesButtonGenre.TabIndex = 4;
            this.nilesButtonGenre.TabStop = false;
            this.nilesButtonGenre.Text = "Add";
            this.nilesButtonGenre.UseVisualStyleBackColor = false;
            this.nilesButtonGenre.Click += new System.EventHandler(this.nilesButtonGenre_Click);
            // 
            // textBoxGenre
            // 
            this.textBoxGenre.Location = new System.Drawing.Point(1, 238);
            this.textBoxGenre.Name = "textBoxGenre";
            this.textBoxGenre.Size = new System.Drawing.Size(113, 20);
            this.textBoxGenre.TabIndex = 2;
            this.textBoxGenre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // listBoxGenre
            // 
            this.listBoxGenre.ContextMenuStrip = this.contextMenuStrip_DeleteLabel;
            this.listBoxGenre.FormattingEnabled = true;
            this.listBoxGenre.IntegralHeight = false;
            this.listBoxGenre.Items.AddRange(new object[] {
            "40\'s",
            "50\'s",
            "60\'s",
            "70\'s",
            "80\'s",
            "90\'s",
            "Acoustic",
            "Alterntv",
            "Arena",
            "Big Band",
            "Blues",
            "Classic"});
            this.listBoxGenre.Location = new System.Drawing.Point(1, 34);
            this.listBoxGenre.Name = "listBoxGenre";
            this.listBoxGenre.Size = new System.Drawing.Size(113, 198);
            this.listBoxGenre.Sorted = true;
            this.listBoxGenre.TabIndex = 0;
            this.listBoxGenre.TabStop = false;
            this.listBoxGenre.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDoubleClick);
            this.listBoxGenre.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDown);
            // 
            // nilesShapeGenre
            // 
            this.nilesShapeGenre.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeGenre.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeGenre.Cut = 4;
            this.nilesShapeGenre.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeGenre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeGenre.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeGenre.Name = "nilesShapeGenre";
            this.nilesShapeGenre.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeGenre.Size = new System.Drawing.Size(109, 23);
            this.nilesShapeGenre.TabIndex = 5;
            this.nilesShapeGenre.Text = "Genres";
            this.nilesShapeGenre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelComp
            // 
            this.panelComp.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelComp.Controls.Add(this.nilesButtonAddComp);
            this.panelComp.Controls.Add(this.textBoxComp);
            this.panelComp.Controls.Add(this.listBoxComp);
            this.panelComp.Controls.Add(this.nilesShapeComponent);
            this.panelComp.Location = new System.Drawing.Point(5, 3);
            this.panelComp.Name = "panelComp";
            this.panelComp.Size = new System.Drawing.Size(115, 301);
            this.panelComp.TabIndex = 25;
            // 
            // nilesButtonAddComp
            // 
            this.nilesButtonAddComp.BackColor = System.Drawing.SystemColors.Control;
            this.nilesButtonAddComp.ForeColor = System.Drawing.SystemColors.Window;
            this.nilesButtonAddComp.Location = new System.Drawing.Point(20, 268);
            this.nilesButtonAddComp.Name = "nilesButtonAddComp";
            this.nilesButtonAddComp.Scheme = PriroBex.EnSchemes.SmallLITE;
            this.nilesButtonAddComp.Size = new System.Drawing.Size(75, 23);
            this.nilesButtonAddComp.TabIndex = 3;
            this.nilesButtonAddComp.TabStop = false;
            this.nilesButtonAddComp.Text = "Add";
            this.nilesButtonAddComp.UseVisualStyleBackColor = false;
            this.nilesButtonAddComp.Click += new System.EventHandler(this.nilesButtonAddComp_Click);
            // 
            // textBoxComp
            // 
            this.textBoxComp.Location = new System.Drawing.Point(1, 238);
            this.textBoxComp.Name = "textBoxComp";
            this.textBoxComp.Size = new System.Drawing.Size(113, 20);
            this.textBoxComp.TabIndex = 1;
            this.textBoxComp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // listBoxComp
            // 
            this.listBoxComp.ContextMenuStrip = this.contextMenuStrip_DeleteLabel;
            this.listBoxComp.FormattingEnabled = true;
            this.listBoxComp.IntegralHeight = false;
            this.listBoxComp.Items.AddRange(new object[] {
            "CD",
            "DSS",
            "DVD",
            "Escient",
            "Lights",
            "Request",
            "SAT",
            "Sirius",
            "SkyFi",
            "Tuner",
            "XM"});
            this.listBoxComp.Location = new System.Drawing.Point(2, 34);
            this.listBoxComp.Name = "listBoxComp";
            this.listBoxComp.Size = new System.Drawing.Size(113, 198);
            this.listBoxComp.Sorted = true;
            this.listBoxComp.TabIndex = 0;
            this.listBoxComp.TabStop = false;
            this.listBoxComp.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDoubleClick);
            this.listBoxComp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseDown);
            // 
            // nilesShapeComponent
            // 
            this.nilesShapeComponent.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeComponent.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeComponent.Cut = 4;
            this.nilesShapeComponent.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeComponent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeComponent.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeComponent.Name = "nilesShapeComponent";
            this.nilesShapeComponent.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeComponent.Size = new System.Drawing.Size(109, 23);
            this.nilesShapeComponent.TabIndex = 5;
            this.nilesShapeComponent.Text = "Components";
            this.nilesShapeComponent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabelMK
            // 
            this.panelLabelMK.Controls.Add(this.nilesXGridLabelMK);
            this.panelLabelMK.Controls.Add(this.nilesShapeLabel);
            this.panelLabelMK.Controls.Add(this.nilesShapeKey);
            this.panelLabelMK.Controls.Add(this.nilesShapeMK);
            this.panelLabelMK.Location = new System.Drawing.Point(203, 159);
            this.panelLabelMK.Name = "panelLabelMK";
            this.panelLabelMK.Size = new System.Drawing.Size(144, 299);
            this.panelLabelMK.TabIndex = 27;
            // 
            // nilesXGridLabelMK
            // 
            this.nilesXGridLabelMK.AllowDrop = true;
            this.nilesXGridLabelMK.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridLabelMK.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridLabelMK.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridLabelMK.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridLabelMK.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridLabelMK.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridLabelMK.ColumnWrap = false;
            this.nilesXGridLabelMK.ContextMenuStrip = this.contextMenuStrip_DeleteMasterKeyLabel;
            this.nilesXGridLabelMK.DoubleBufferingEnabled = true;
            this.nilesXGridLabelMK.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridLabelMK.EditColumnWithF2 = -1;
            this.nilesXGridLabelMK.EnableDrag = false;
            this.nilesXGridLabelMK.EnableDrop = true;
            this.nilesXGridLabelMK.EnableMouseWheel = true;
            this.nilesXGridLabelMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesXGridLabelMK.GridDesign = "20!0!2!Key #!0!Key #!35!Label!0!Label!97!";
            this.nilesXGridLabelMK.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridLabelMK.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.nilesXGridLabelMK.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.nilesXGridLabelMK.HeaderForeColor = System.Drawing.Color.Black;
            this.nilesXGridLabelMK.HeaderWrap = true;
            this.nilesXGridLabelMK.Location = new System.Drawing.Point(3, 55);
            this.nilesXGridLabelMK.MaxRowDesign = 12;
            this.nilesXGridLabelMK.Name = "nilesXGridLabelMK";
            this.nilesXGridLabelMK.SelectedIndex = -1;
            this.nilesXGridLabelMK.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridLabelMK.ShowSelected = true;
            this.nilesXGridLabelMK.Size = new System.Drawing.Size(137, 245);
            this.nilesXGridLabelMK.TabIndex = 24;
            this.nilesXGridLabelMK.TabStop = false;
            this.nilesXGridLabelMK.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridLabelMK_GridDragOver);
            this.nilesXGridLabelMK.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridLabelMK_GridDragDrop);
            // 
            // contextMenuStrip_DeleteMasterKeyLabel
            // 
            this.contextMenuStrip_DeleteMasterKeyLabel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DeleteMasterKeyLabel,
            this.toolStripMenuItem_DeleteAllMasterKeyLabels});
            this.contextMenuStrip_DeleteMasterKeyLabel.Name = "contextMenuStrip_DeleteLabel";
            this.contextMenuStrip_DeleteMasterKeyLabel.Size = new System.Drawing.Size(120, 48);
            // 
            // toolStripMenuItem_DeleteMasterKeyLabel
            // 
            this.toolStripMenuItem_DeleteMasterKeyLabel.Name = "toolStripMenuItem_DeleteMasterKeyLabel";
            this.toolStripMenuItem_DeleteMasterKeyLabel.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItem_DeleteMasterKeyLabel.Text = "Delete";
            this.toolStripMenuItem_DeleteMasterKeyLabel.Click += new System.EventHandler(this.toolStripMenuItem_DeleteMasterKeyLabel_Click);
            // 
            // toolStripMenuItem_DeleteAllMasterKeyLabels
            // 
            this.toolStripMenuItem_DeleteAllMasterKeyLabels.Name = "toolStripMenuItem_DeleteAllMasterKeyLabels";
            this.toolStripMenuItem_DeleteAllMasterKeyLabels.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItem_DeleteAllMasterKeyLabels.Text = "Delete All";
            this.toolStripMenuItem_DeleteAllMasterKeyLabels.Click += new System.EventHandler(this.toolStripMenuItem_DeleteAllMasterKeyLabels_Click);
            // 
            // nilesShapeLabel
            // 
            this.nilesShapeLabel.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeLabel.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeLabel.Cut = 4;
            this.nilesShapeLabel.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeLabel.ForeColor = System.Drawing.Color.White;
            this.nilesShapeLabel.Location = new System.Drawing.Point(44, 29);
            this.nilesShapeLabel.Name = "nilesShapeLabel";
            this.nilesShapeLabel.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeLabel.Size = new System.Drawing.Size(95, 23);
            this.nilesShapeLabel.TabIndex = 26;
            this.nilesShapeLabel.Text = "Label";
            this.nilesShapeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShapeKey
            // 
            this.nilesShapeKey.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeKey.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeKey.Cut = 4;
            this.nilesShapeKey.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeKey.ForeColor = System.Drawing.Color.White;
            this.nilesShapeKey.Location = new System.Drawing.Point(2, 29);
            this.nilesShapeKey.Name = "nilesShapeKey";
            this.nilesShapeKey.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeKey.Size = new System.Drawing.Size(40, 23);
            this.nilesShapeKey.TabIndex = 25;
            this.nilesShapeKey.Text = "Key";
            this.nilesShapeKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShapeMK
            // 
            this.nilesShapeMK.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMK.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMK.Cut = 4;
            this.nilesShapeMK.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeMK.Location = new System.Drawing.Point(2, 3);
            this.nilesShapeMK.Name = "nilesShapeMK";
            this.nilesShapeMK.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMK.Size = new System.Drawing.Size(137, 23);
            this.nilesShapeMK.TabIndex = 24;
            this.nilesShapeMK.Text = "Master Key";
            this.nilesShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(442, 492);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(367, 32);
            this.label2.TabIndex = 28;
            this.label2.Text = "Type and click \"Add\" under the category you wish to\r\nadd new labels to. Max chara" +
                "cter length: 10 all caps";
            // 
            // labelRemove
            // 
            this.labelRemove.AutoSize = true;
            this.labelRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemove.Location = new System.Drawing.Point(200, 492);
            this.labelRemove.Name = "labelRemove";
            this.labelRemove.Size = new System.Drawing.Size(153, 16);
            this.labelRemove.TabIndex = 42;
            this.labelRemove.Text = "Right click to remove";
            this.labelRemove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelMasterKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRemove);
            this.Controls.Add(this.panelLabels);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelLabelMK);
            this.Controls.Add(this.label2);
            this.Name = "LabelMasterKeys";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelLabels.ResumeLayout(false);
            this.panelTV.ResumeLayout(false);
            this.panelTV.PerformLayout();
            this.contextMenuStrip_DeleteLabel.ResumeLayout(false);
            this.panelGenre.ResumeLayout(false);
            this.panelGenre.PerformLayout();
            this.panelComp.ResumeLayout(false);
            this.panelComp.PerformLayout();
            this.panelLabelMK.ResumeLayout(false);
            this.contextMenuStrip_DeleteMasterKeyLabel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
