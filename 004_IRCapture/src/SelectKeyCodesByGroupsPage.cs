/*
 * Lets the user build a new device's command set from the owner's template library, using three
 * lists: groups, the unchosen commands of the current group, and every chosen command. The
 * ShowInList flag on each template item is the only selection state: true puts an item in the
 * right-hand list and false in the middle list. Both lists are rebuilt from those flags after
 * every add or remove. Setting DeviceType loads the page, and Next moves on once at least one
 * command is chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IRCapture;

namespace IRCapture
{
	public class SelectKeyCodesByGroupsPage : System.Windows.Forms.UserControl
	{
        #region form variables
        private System.Windows.Forms.Label labelNewModel;
        private System.Windows.Forms.Label labelNewType;
        private System.Windows.Forms.Label labelNewBrand;
        private PriroBex.ZalvazoShape nilesShape12;
        private PriroBex.ZalvazoShape nilesShape11;
        private PriroBex.ZalvazoShape nilesShape10;
        private System.Windows.Forms.Label label1;
        private PriroBex.ZalvazoShape nilesShape4;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private PriroBex.ZalvazoButton nilesButtonRemoveList;
        private PriroBex.ZalvazoButton nilesButtonAddList;
        private PriroBex.ZalvazoButton nilesButtonNewCommand;
        private System.Windows.Forms.TextBox textBoxCustomKC;
        private System.Windows.Forms.ListBox listBoxTotalCmds;
        private System.Windows.Forms.ListBox listBoxItems;
        private System.Windows.Forms.ListBox listBoxGroups;
        private PriroBex.ZalvazoButton buttonNewNext;
        private System.Windows.Forms.Label label2;
        private PriroBex.ZalvazoShape nilesShape1;
        private PriroBex.ZalvazoShape nilesShape2;
        private PriroBex.ZalvazoShape nilesShape3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Main form holding the template library and the file name; only the second constructor
        /// sets it.
        /// </summary>
        private IRCaptureForm m_Owner;
        /// <summary>
        /// Stays -1 until DeviceType is set; buttonNewNext_Click acts only on 1227 or 1229.
        /// </summary>
        private int m_iDeviceType; 

        /// <summary>
        /// Filled by the owner through ref parameters in FillGroups and shown in the three header
        /// labels.
        /// </summary>
        private string m_strBrand;
        private string m_strType;
        private string m_strModel;

        /// <summary>
        /// Does not call InitializeComponent, so no controls exist and the owner stays null; only
        /// the owner constructor builds the page's controls.
        /// </summary>
        public SelectKeyCodesByGroupsPage()
		{
            m_Owner = null;
            m_iDeviceType = -1;
            m_strBrand = "";
            m_strType = "";
            m_strModel = "";
        }

        public SelectKeyCodesByGroupsPage( IRCaptureForm owner)
        {
            InitializeComponent();
            m_Owner = owner;
            m_iDeviceType = -1;
            m_strBrand = "";
            m_strType = "";
            m_strModel = "";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNewModel = new System.Windows.Forms.Label();
            this.labelNewType = new System.Windows.Forms.Label();
            this.labelNewBrand = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.textBoxCustomKC = new System.Windows.Forms.TextBox();
            this.listBoxTotalCmds = new System.Windows.Forms.ListBox();
            this.listBoxItems = new System.Windows.Forms.ListBox();
            this.listBoxGroups = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonNewNext = new PriroBex.ZalvazoButton();
            this.nilesButtonRemoveList = new PriroBex.ZalvazoButton();
            this.nilesButtonAddList = new PriroBex.ZalvazoButton();
            this.nilesButtonNewCommand = new PriroBex.ZalvazoButton();
            this.nilesShape4 = new PriroBex.ZalvazoShape();
            this.nilesShape12 = new PriroBex.ZalvazoShape();
            this.nilesShape11 = new PriroBex.ZalvazoShape();
            this.nilesShape10 = new PriroBex.ZalvazoShape();
            this.nilesShape1 = new PriroBex.ZalvazoShape();
            this.nilesShape2 = new PriroBex.ZalvazoShape();
            this.nilesShape3 = new PriroBex.ZalvazoShape();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNewModel
            // 
            this.labelNewModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNewModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewModel.Location = new System.Drawing.Point(355, 154);
            this.labelNewModel.Name = "labelNewModel";
            this.labelNewModel.Size = new System.Drawing.Size(142, 27);
            this.labelNewModel.TabIndex = 17;
            this.labelNewModel.Text = "label3";
            this.labelNewModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewType
            // 
            this.labelNewType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNewType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewType.Location = new System.Drawing.Point(200, 154);
            this.labelNewType.Name = "labelNewType";
            this.labelNewType.Size = new System.Drawing.Size(142, 27);
            this.labelNewType.TabIndex = 15;
            this.labelNewType.Text = "label2";
            this.labelNewType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewBrand
            // 
            this.labelNewBrand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNewBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewBrand.Location = new System.Drawing.Point(45, 154);
            this.labelNewBrand.Name = "labelNewBrand";
            this.labelNewBrand.Size = new System.Drawing.Size(142, 27);
            this.labelNewBrand.TabIndex = 13;
            this.labelNewBrand.Text = "label1";
            this.labelNewBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(7, 41, 122);
            this.label1.Location = new System.Drawing.Point(39, -9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(925, 102);
            this.label1.TabIndex = 11;
            this.label1.Text = "Build a New Remote Control File by Choosing a Group of Commands You Wish to Learn from the Remote. \r\n";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAll.Location = new System.Drawing.Point(576, 228);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(97, 22);
            this.checkBoxAll.TabIndex = 2;
            this.checkBoxAll.Text = "Select All";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.Click += new System.EventHandler(this.checkBoxAll_Click);
            // 
            // textBoxCustomKC
            // 
            this.textBoxCustomKC.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCustomKC.Location = new System.Drawing.Point(316, 580);
            this.textBoxCustomKC.MaxLength = 16;
            this.textBoxCustomKC.Name = "textBoxCustomKC";
            this.textBoxCustomKC.Size = new System.Drawing.Size(254, 24);
            this.textBoxCustomKC.TabIndex = 5;
            // 
            // listBoxTotalCmds
            // 
            this.listBoxTotalCmds.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxTotalCmds.FormattingEnabled = true;
            this.listBoxTotalCmds.ItemHeight = 18;
            this.listBoxTotalCmds.Location = new System.Drawing.Point(716, 228);
            this.listBoxTotalCmds.Name = "listBoxTotalCmds";
            this.listBoxTotalCmds.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxTotalCmds.Size = new System.Drawing.Size(254, 418);
            this.listBoxTotalCmds.TabIndex = 7;
            this.listBoxTotalCmds.SelectedIndexChanged += new System.EventHandler(this.listBoxTotalCmds_SelectedIndexChanged);
            // 
            // listBoxItems
            // 
            this.listBoxItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxItems.FormattingEnabled = true;
            this.listBoxItems.ItemHeight = 18;
            this.listBoxItems.Location = new System.Drawing.Point(316, 228);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxItems.Size = new System.Drawing.Size(254, 346);
            this.listBoxItems.TabIndex = 1;
            this.listBoxItems.SelectedIndexChanged += new System.EventHandler(this.listBoxItems_SelectedIndexChanged);
            // 
            // listBoxGroups
            // 
            this.listBoxGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxGroups.FormattingEnabled = true;
            this.listBoxGroups.ItemHeight = 18;
            this.listBoxGroups.Location = new System.Drawing.Point(45, 228);
            this.listBoxGroups.Name = "listBoxGroups";
            this.listBoxGroups.Size = new System.Drawing.Size(254, 418);
            this.listBoxGroups.TabIndex = 0;
            this.listBoxGroups.SelectedIndexChanged += new System.EventHandler(this.listBoxGroups_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(654, 670);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "Click \"Next\" when done";
            // 
            // buttonNewNext
            // 
            this.buttonNewNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewNext.ForeColor = System.Drawing.Color.White;
            this.buttonNewNext.Location = new System.Drawing.Point(831, 658);
            this.buttonNewNext.Name = "buttonNewNext";
            this.buttonNewNext.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonNewNext.Size = new System.Drawing.Size(139, 39);
            this.buttonNewNext.TabIndex = 9;
            this.buttonNewNext.Text = "Next";
            this.buttonNewNext.UseVisualStyleBackColor = true;
            this.buttonNewNext.Click += new System.EventHandler(this.buttonNewNext_Click);
            // 
            // nilesButtonRemoveList
            // 
            this.nilesButtonRemoveList.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonRemoveList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButtonRemoveList.ForeColor = System.Drawing.Color.White;
            this.nilesButtonRemoveList.Location = new System.Drawing.Point(607, 400);
            this.nilesButtonRemoveList.Name = "nilesButtonRemoveList";
            this.nilesButtonRemoveList.Scheme = PriroBex.EnSchemes.Blue;
            this.nilesButtonRemoveList.Size = new System.Drawing.Size(62, 36);
            this.nilesButtonRemoveList.TabIndex = 4;
            this.nilesButtonRemoveList.Text = "<";
            this.nilesButtonRemoveList.UseVisualStyleBackColor = true;
            this.nilesButtonRemoveList.Click += new System.EventHandler(this.nilesButtonRemoveList_Click);
            // 
            // nilesButtonAddList
            // 
            this.nilesButtonAddList.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonAddList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButtonAddList.ForeColor = System.Drawing.Color.White;
            this.nilesButtonAddList.Location = new System.Drawing.Point(607, 342);
            this.nilesButtonAddList.Name = "nilesButtonAddList";
            this.nilesButtonAddList.Scheme = PriroBex.EnSchemes.Blue;
            this.nilesButtonAddList.Size = new System.Drawing.Size(62, 36);
            this.nilesButtonAddList.TabIndex = 3;
            this.nilesButtonAddList.Text = ">";
            this.nilesButtonAddList.UseVisualStyleBackColor = true;
            this.nilesButtonAddList.Click += new System.EventHandler(this.nilesButtonAddList_Click);
            // 
            // nilesButtonNewCommand
            // 
            this.nilesButtonNewCommand.BackColor = System.Drawing.Color.Transparent;
            this.nilesButtonNewCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButtonNewCommand.ForeColor = System.Drawing.Color.White;
            this.nilesButtonNewCommand.Location = new System.Drawing.Point(316, 610);
            this.nilesButtonNewCommand.Name = "nilesButtonNewCommand";
            this.nilesButtonNewCommand.Scheme = PriroBex.EnSchemes.Blue;
            this.nilesButtonNewCommand.Size = new System.Drawing.Size(254, 36);
            this.nilesButtonNewCommand.TabIndex = 6;
            this.nilesButtonNewCommand.Text = "Add New Command to Group";
            this.nilesButtonNewCommand.UseVisualStyleBackColor = true;
            this.nilesButtonNewCommand.Click += new System.EventHandler(this.nilesButtonNewCommand_Click);
            // 
            // nilesShape4
            // 
            this.nilesShape4.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape4.BackRegion = System.Drawing.Color.Transparent;
            this.nilesShape4.Cut = 4;
            this.nilesShape4.EdgeRegion = System.Drawing.Color.Transparent;
            this.nilesShape4.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape4.ForeColor = System.Drawing.Color.White;
            this.nilesShape4.Location = new System.Drawing.Point(45, 6);
            this.nilesShape4.Name = "nilesShape4";
            this.nilesShape4.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape4.Size = new System.Drawing.Size(925, 113);
            this.nilesShape4.TabIndex = 10;
            this.nilesShape4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape12
            // 
            this.nilesShape12.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape12.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape12.Cut = 2;
            this.nilesShape12.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape12.ForeColor = System.Drawing.Color.White;
            this.nilesShape12.Location = new System.Drawing.Point(355, 137);
            this.nilesShape12.Name = "nilesShape12";
            this.nilesShape12.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape12.Size = new System.Drawing.Size(142, 18);
            this.nilesShape12.TabIndex = 16;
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
            this.nilesShape11.Location = new System.Drawing.Point(200, 137);
            this.nilesShape11.Name = "nilesShape11";
            this.nilesShape11.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape11.Size = new System.Drawing.Size(142, 18);
            this.nilesShape11.TabIndex = 14;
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
            this.nilesShape10.Location = new System.Drawing.Point(45, 137);
            this.nilesShape10.Name = "nilesShape10";
            this.nilesShape10.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape10.Size = new System.Drawing.Size(142, 18);
            this.nilesShape10.TabIndex = 12;
            this.nilesShape10.Text = "Brand";
            this.nilesShape10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape1
            // 
            this.nilesShape1.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape1.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape1.Cut = 4;
            this.nilesShape1.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape1.ForeColor = System.Drawing.Color.White;
            this.nilesShape1.Location = new System.Drawing.Point(45, 196);
            this.nilesShape1.Name = "nilesShape1";
            this.nilesShape1.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape1.Size = new System.Drawing.Size(254, 29);
            this.nilesShape1.TabIndex = 23;
            this.nilesShape1.Text = "Command Categories";
            this.nilesShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape2
            // 
            this.nilesShape2.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape2.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape2.Cut = 4;
            this.nilesShape2.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape2.ForeColor = System.Drawing.Color.White;
            this.nilesShape2.Location = new System.Drawing.Point(316, 196);
            this.nilesShape2.Name = "nilesShape2";
            this.nilesShape2.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape2.Size = new System.Drawing.Size(254, 29);
            this.nilesShape2.TabIndex = 24;
            this.nilesShape2.Text = "Commands";
            this.nilesShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape3
            // 
            this.nilesShape3.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape3.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesShape3.Cut = 4;
            this.nilesShape3.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape3.ForeColor = System.Drawing.Color.White;
            this.nilesShape3.Location = new System.Drawing.Point(716, 196);
            this.nilesShape3.Name = "nilesShape3";
            this.nilesShape3.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape3.Size = new System.Drawing.Size(254, 29);
            this.nilesShape3.TabIndex = 25;
            this.nilesShape3.Text = "Template of Commands";
            this.nilesShape3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(7, 41, 122);
            this.label3.Location = new System.Drawing.Point(19, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(925, 37);
            this.label3.TabIndex = 26;
            this.label3.Text = "Add the commands from each group as needed\r\n";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SelectKeyCodesByGroupsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nilesShape3);
            this.Controls.Add(this.nilesShape2);
            this.Controls.Add(this.nilesShape1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonNewNext);
            this.Controls.Add(this.checkBoxAll);
            this.Controls.Add(this.nilesButtonRemoveList);
            this.Controls.Add(this.nilesButtonAddList);
            this.Controls.Add(this.nilesButtonNewCommand);
            this.Controls.Add(this.textBoxCustomKC);
            this.Controls.Add(this.listBoxTotalCmds);
            this.Controls.Add(this.listBoxItems);
            this.Controls.Add(this.listBoxGroups);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nilesShape4);
            this.Controls.Add(this.labelNewModel);
            this.Controls.Add(this.labelNewType);
            this.Controls.Add(this.labelNewBrand);
            this.Controls.Add(this.nilesShape12);
            this.Controls.Add(this.nilesShape11);
            this.Controls.Add(this.nilesShape10);
            this.Name = "SelectKeyCodesByGroupsPage";
            this.Size = new System.Drawing.Size(1016, 710);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public void CloseToolTip()
        {
            
        }

        #region properties
        /// <summary>
        /// Write-only, and setting it is what loads the page. The owner first drops custom key
        /// codes from the template, and then FillGroups rebuilds every list from that template.
        /// </summary>
        public int DeviceType 
        {
            set 
            {
                m_iDeviceType = value;
                m_Owner.RemoveFromTemplateForNewDevicesCustomsKeyCodes();
                FillGroups();
            }
        }
        #endregion

        
        /// <summary>
        /// Resets the header labels, all three lists and the arrow and Next buttons from the
        /// owner's template. Groups are listed in template order as Param1 plus " Commands", so a
        /// row index equals the template group index that the other handlers use.
        /// </summary>
        private void FillGroups()
        {
            m_Owner.ExtractBandTypeAndModel(m_Owner.FilenameBTM, 
                ref m_strBrand, ref m_strType, ref m_strModel);
            labelNewBrand.Text = m_strBrand;
            labelNewType.Text = m_strType;
            labelNewModel.Text = m_strModel; 

            nilesButtonAddList.Enabled = false;
            nilesButtonRemoveList.Enabled = false;
            buttonNewNext.Enabled = false;

            listBoxGroups.Items.Clear();
            listBoxItems.Items.Clear();
            listBoxTotalCmds.Items.Clear();
        
            for(int iGroup = 0; iGroup < m_Owner.LibraryTemplateNewDev.Data.Count; iGroup++)
            {
                FileItem tempFileGroup = m_Owner.LibraryTemplateNewDev.Data[iGroup] as FileItem;
                listBoxGroups.Items.Add(tempFileGroup.Param1 + " Commands"); 
            }
            // Raises SelectedIndexChanged, which fills the middle list with the first group's
            // unchosen commands.
            listBoxGroups.SelectedIndex  = 0;
        } 

        private void listBoxGroups_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // -1 means no group is selected, and then the middle list is left as it is.
            if (listBoxGroups.SelectedIndex != -1)
            {
                checkBoxAll.Checked = false;
                FillGroupItems(listBoxGroups.SelectedIndex);
            }
        }

        /// <summary>
        /// Lists, by Param2, only those items of the given group whose ShowInList is false, that
        /// is, those not yet moved to the right-hand list. Select All is unchecked because the
        /// refilled list has no selection.
        /// </summary>
        private void FillGroupItems(int index) 
        {
            FileItem tempFileGroup = m_Owner.LibraryTemplateNewDev.Data[index] as FileItem;
            checkBoxAll.Checked = false;
            listBoxItems.Items.Clear();
            for(int i = 0; i < tempFileGroup.List.Count; i++)
            {
                FileItem tempItem = tempFileGroup.List[i] as FileItem;
                if (!tempItem.ShowInList)
                {
                    listBoxItems.Items.Add(tempItem.Param2);
                }
            }
            
        }

        private void listBoxItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the other list's selection raises that list's SelectedIndexChanged, but
            // with nothing selected there it does nothing, so the two handlers never bounce back
            // and forth.
            if (listBoxItems.SelectedIndices.Count > 0) 
            {
                listBoxTotalCmds.SelectedIndices.Clear();
                nilesButtonAddList.Enabled =true;
                nilesButtonRemoveList.Enabled =false;
            }
        }

        /// <summary>
        /// Click fires after the box has toggled, so Checked already holds the new state. Each
        /// index added to the selection also raises listBoxItems_SelectedIndexChanged.
        /// </summary>
        private void checkBoxAll_Click(object sender, System.EventArgs e)
        {
            if (checkBoxAll.Checked == true)
            {
                listBoxTotalCmds.SelectedIndices.Clear();
                for(int i=0; i < listBoxItems.Items.Count; i++)
				{
					listBoxItems.SelectedIndices.Add(i);
				}
                nilesButtonAddList.Enabled =true;
                nilesButtonRemoveList.Enabled =false;

            }
            else
            {
                listBoxItems.SelectedIndices.Clear();
                nilesButtonAddList.Enabled =false;
                nilesButtonRemoveList.Enabled =false;
            }
        }

        private void listBoxTotalCmds_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBoxTotalCmds.SelectedIndices.Count > 0) 
            {
                listBoxItems.SelectedIndices.Clear();
                nilesButtonAddList.Enabled =false;
                nilesButtonRemoveList.Enabled =true;
            }
        }

        /// <summary>
        /// Moves the selected middle-list commands to the right-hand list by setting ShowInList on
        /// items of the current group, then rebuilds both lists from the flags.
        /// </summary>
        private void nilesButtonAddList_Click(object sender, System.EventArgs e)
        {
            int selectedIndex;
            int i;
            int index;
            FileItem tempGroup;
            string Keycode;

            if (listBoxItems.SelectedIndices.Count >0 )
            {
                if (listBoxGroups.SelectedIndex != -1)
                {
                    index =listBoxGroups.SelectedIndex;
                    tempGroup = m_Owner.LibraryTemplateNewDev.Data[index] as FileItem;

					// All flags are set before either list is rebuilt, because refilling the
					// middle list would drop the selected indices being read here.
					for (int a=0; a < listBoxItems.SelectedIndices.Count; a++ ) 
					{						
                        selectedIndex = listBoxItems.SelectedIndices[a];
                        Keycode = (String) listBoxItems.Items[selectedIndex];

						// Matching is by Param2 text, so every item in this group with that name
						// is flagged. Example: if the group holds two items named "Power" and one
						// row is selected, both items become chosen.
						for(i = 0; i < (tempGroup).List.Count; i++)
						{
							FileItem temp1 = tempGroup.List[i] as FileItem;
							if (temp1.Param2 == Keycode)
							{
								temp1.ShowInList = true;
							}
                        }
					}
					FillGroupItems(index);
					LoadNewList();
                    nilesButtonAddList.Enabled =false;
                    nilesButtonRemoveList.Enabled =false;
                }
            }
            // Next is enabled exactly when the right-hand list holds commands, whether or not
            // anything was moved.
            if (listBoxTotalCmds.Items.Count == 0) 
            {
                buttonNewNext.Enabled = false;
            }
            else
            {
                buttonNewNext.Enabled = true;
            }
        }

        private void nilesButtonRemoveList_Click(object sender, System.EventArgs e)
        {
            int i;
            int index;
            int x;
            int selectedIndex;
            string keycode;
            bool finded;
            FileItem tempFileGroup;
            FileItem tempItem;

            if (listBoxTotalCmds.SelectedIndices.Count >0 )
            {
                // The group currently shown, used only to refresh the middle list after the flags
                // change.
                index = listBoxGroups.SelectedIndex;
                for (int a=0; a < listBoxTotalCmds.SelectedIndices.Count; a++ ) 
                {
                    selectedIndex = listBoxTotalCmds.SelectedIndices[a];
                    keycode = (string) listBoxTotalCmds.Items[selectedIndex];
                    finded = false;
                    // Searches every group, since the right-hand list mixes commands from all of
                    // them. finded stops both loops at the first item in template order whose
                    // Param2 matches, whether or not its flag was set. So for a name held by
                    // several items, each selected row clears that same first item.
                    for(x = 0; x < m_Owner.LibraryTemplateNewDev.Data.Count && !finded; x++)
                    {
                        tempFileGroup = m_Owner.LibraryTemplateNewDev.Data[x] as FileItem;
                        for (i = 0; i < tempFileGroup.List.Count && !finded; i++)
                        {
                            tempItem = tempFileGroup.List[i] as FileItem;

                            if (tempItem.Param2 == keycode)
                            {
                                tempItem.ShowInList = false;
                                finded = true;
                            }
                        }
                    }
                }
                FillGroupItems(index);
                LoadNewList();
                nilesButtonAddList.Enabled =false;
                nilesButtonRemoveList.Enabled =false;
            }
            if (listBoxTotalCmds.Items.Count == 0) 
            {
                buttonNewNext.Enabled = false;
            }
            else
            {
                buttonNewNext.Enabled = true;
            }
        }
        
        /// <summary>
        /// Rebuilds the right-hand list from every group in template order, so chosen commands
        /// appear in template order, not in the order they were added.
        /// </summary>
        private void LoadNewList()
        {
            listBoxTotalCmds.Items.Clear();
            foreach(FileItem tempGroup in m_Owner.LibraryTemplateNewDev.Data)
            {
                foreach (FileItem tempItem in tempGroup.List)
                {
                    if (tempItem.ShowInList)
                    {
                        listBoxTotalCmds.Items.Add(tempItem.Param2);
                    }
                }
            }
        }

        /// <summary>
        /// Only an empty box is rejected, so text of just spaces passes, and the box limits input
        /// to 16 characters. The template library adds the key code to the selected group, and the
        /// middle list is refreshed and the box cleared only when that call returns true.
        /// </summary>
        private void nilesButtonNewCommand_Click(object sender, System.EventArgs e)
        {
            int index;
            if (textBoxCustomKC.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("You have to fill the Custom KeyCode Name",
                    "Missing data",MessageBoxButtons.OK, MessageBoxIcon.Error );	
            }
            else
            {
                index = listBoxGroups.SelectedIndex;
                if (m_Owner.LibraryTemplateNewDev.AddCustomKeyCode(index,textBoxCustomKC.Text ) )
                {
                    FillGroupItems(index);
                    textBoxCustomKC.Text = "";
                }
            }
        }

        private void buttonNewNext_Click(object sender, System.EventArgs e)
        {
            // Next starts disabled and is enabled only while the right-hand list has items, so
            // this check repeats that rule for the click itself.
            if (listBoxTotalCmds.Items.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("You need at least select one Command.",
                    "Missing data",MessageBoxButtons.OK, MessageBoxIcon.Error );					
            }
            else
            {
                // Only device types 1227 and 1229 lead anywhere; for any other value, including
                // the initial -1, the click does nothing. The screen change goes through
                // IRCaptureForm.Instance() rather than m_Owner.
                if (m_iDeviceType == 1227) 
                {
                    IRCaptureForm.Instance().SelectScreen(m_iDeviceType, 1232, 1227); 
                }
                else if (m_iDeviceType == 1229) 
                {
                    IRCaptureForm.Instance().SelectScreen(m_iDeviceType, 1232, 1230); 
                }
            }
        }
    }
}
