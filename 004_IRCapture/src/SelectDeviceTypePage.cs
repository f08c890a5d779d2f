/*
 * Shows the start page: four buttons ask the shared capture form to switch screens, and a list
 * flattens the owner's IR and RS232 brand, type and model trees into one row per model. The
 * constructor builds the controls, keeps the owner and fills the list at once, so the owner's
 * trees should be ready by then; LoadListView refills it later.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Zalvazo;
using PriroBex;

namespace IRCapture
{
	/// <summary>
	/// First page: choose to create or edit an IR or RS232 library. The list shows what the
	/// library folders hold, one row per model.
	/// </summary>
	public class SelectDeviceTypePage : UserControl
	{
		/// <summary>
		/// Read only by LoadListView; the click handlers reach the form through
		/// IRCaptureForm.Instance() instead.
		/// </summary>
		private IRCaptureForm m_Owner;

		public SelectDeviceTypePage(IRCaptureForm owner)
		{
			InitializeComponent();
			m_Owner = owner;
			// Must follow InitializeComponent, which creates listViewLibrary.
			LoadListView();
		}

		/// <summary>
		/// Refills the list from the owner's NIR and RS232 trees, which must already be loaded.
		/// </summary>
		public void LoadListView()
		{
			// Suspends redraw while many rows are added.
			listViewLibrary.BeginUpdate();
			// Clearing first makes a refill replace the rows rather than append duplicates.
			listViewLibrary.Items.Clear();
			AddFiles("IR", m_Owner.NIRFiles);
			AddFiles("RS232", m_Owner.RS232Files);
			listViewLibrary.EndUpdate();
		}

		/// <summary>
		/// Nested loops add one row per model; a brand with two types of three models each adds six
		/// rows, and a type with no models adds none.
		/// </summary>
		private void AddFiles(string strLibrary, ArrayList aBrands)
		{
			// A null tree adds nothing, so the other library still lists.
			if(aBrands == null)
				return;

			foreach(IRCaptureForm.StBrand b in aBrands)
			{
				foreach(IRCaptureForm.StType t in b.aTypes)
				{
					foreach(string strModel in t.aModels)
					{
						ListViewItem item = new ListViewItem(strLibrary);
						item.SubItems.Add(b.strBrand);
						item.SubItems.Add(t.strType);
						item.SubItems.Add(strModel);
						listViewLibrary.Items.Add(item);
					}
				}
			}
		}

		private void buttonNewIR_Click(object sender, EventArgs e)
		{
			IRCaptureForm.Instance().SelectScreen(IRCaptureForm.WM_SELECT_NEW_COMPONENT, IRCaptureForm.WM_SELECT_DEVICE_TYPE,
				(int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR);
		}

		private void buttonNewRS232_Click(object sender, EventArgs e)
		{
			IRCaptureForm.Instance().SelectScreen(IRCaptureForm.WM_SELECT_NEW_COMPONENT, IRCaptureForm.WM_SELECT_DEVICE_TYPE,
				(int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232);
		}

		private void buttonEditIR_Click(object sender, EventArgs e)
		{
			// The edit buttons pass a DEVICE_TYPE value where the new buttons pass a screen index.
			IRCaptureForm.Instance().SelectScreen(IRCaptureForm.WM_SELECT_COMPONENT, IRCaptureForm.WM_SELECT_DEVICE_TYPE,
				(int)DEVICE_TYPE.IR);
		}

		private void buttonEditRS232_Click(object sender, EventArgs e)
		{
			IRCaptureForm.Instance().SelectScreen(IRCaptureForm.WM_SELECT_COMPONENT, IRCaptureForm.WM_SELECT_DEVICE_TYPE,
				(int)DEVICE_TYPE.RS232);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelDeviceType = new System.Windows.Forms.Label();
			this.zalvazoShapeNew = new PriroBex.ZalvazoShape();
			this.zalvazoShapeEdit = new PriroBex.ZalvazoShape();
			this.zalvazoShapeLibrary = new PriroBex.ZalvazoShape();
			this.buttonNewIR = new PriroBex.ZalvazoButton();
			this.buttonNewRS232 = new PriroBex.ZalvazoButton();
			this.buttonEditIR = new PriroBex.ZalvazoButton();
			this.buttonEditRS232 = new PriroBex.ZalvazoButton();
			this.listViewLibrary = new System.Windows.Forms.ListView();
			this.columnLibrary = new System.Windows.Forms.ColumnHeader();
			this.columnBrand = new System.Windows.Forms.ColumnHeader();
			this.columnType = new System.Windows.Forms.ColumnHeader();
			this.columnModel = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.BackColor = System.Drawing.Color.Transparent;
			this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDeviceType.ForeColor = System.Drawing.Color.FromArgb(7, 41, 122);
			this.labelDeviceType.Location = new System.Drawing.Point(39, 10);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Size = new System.Drawing.Size(925, 70);
			this.labelDeviceType.TabIndex = 0;
			this.labelDeviceType.Text = "Create a New Library or Edit an Existing One";
			this.labelDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zalvazoShapeNew
			// 
			this.zalvazoShapeNew.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShapeNew.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
			this.zalvazoShapeNew.Cut = 4;
			this.zalvazoShapeNew.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShapeNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.zalvazoShapeNew.ForeColor = System.Drawing.Color.White;
			this.zalvazoShapeNew.Location = new System.Drawing.Point(45, 110);
			this.zalvazoShapeNew.Name = "zalvazoShapeNew";
			this.zalvazoShapeNew.Shape = PriroBex.EnShape.RoundCorner;
			this.zalvazoShapeNew.Size = new System.Drawing.Size(254, 26);
			this.zalvazoShapeNew.TabIndex = 1;
			this.zalvazoShapeNew.Text = "New";
			this.zalvazoShapeNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonNewIR
			// 
			this.buttonNewIR.BackColor = System.Drawing.Color.Transparent;
			this.buttonNewIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNewIR.ForeColor = System.Drawing.Color.White;
			this.buttonNewIR.Location = new System.Drawing.Point(45, 150);
			this.buttonNewIR.Name = "buttonNewIR";
			this.buttonNewIR.Scheme = PriroBex.EnSchemes.Blue;
			this.buttonNewIR.Size = new System.Drawing.Size(254, 45);
			this.buttonNewIR.TabIndex = 2;
			this.buttonNewIR.Text = "New IR";
			this.buttonNewIR.UseVisualStyleBackColor = true;
			this.buttonNewIR.Click += new System.EventHandler(this.buttonNewIR_Click);
			// 
			// buttonNewRS232
			// 
			this.buttonNewRS232.BackColor = System.Drawing.Color.Transparent;
			this.buttonNewRS232.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNewRS232.ForeColor = System.Drawing.Color.White;
			this.buttonNewRS232.Location = new System.Drawing.Point(45, 210);
			this.buttonNewRS232.Name = "buttonNewRS232";
			this.buttonNewRS232.Scheme = PriroBex.EnSchemes.Blue;
			this.buttonNewRS232.Size = new System.Drawing.Size(254, 45);
			this.buttonNewRS232.TabIndex = 3;
			this.buttonNewRS232.Text = "New RS232";
			this.buttonNewRS232.UseVisualStyleBackColor = true;
			this.buttonNewRS232.Click += new System.EventHandler(this.buttonNewRS232_Click);
			// 
			// zalvazoShapeEdit
			// 
			this.zalvazoShapeEdit.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShapeEdit.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
			this.zalvazoShapeEdit.Cut = 4;
			this.zalvazoShapeEdit.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShapeEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.zalvazoShapeEdit.ForeColor = System.Drawing.Color.White;
			this.zalvazoShapeEdit.Location = new System.Drawing.Point(45, 300);
			this.zalvazoShapeEdit.Name = "zalvazoShapeEdit";
			this.zalvazoShapeEdit.Shape = PriroBex.EnShape.RoundCorner;
			this.zalvazoShapeEdit.Size = new System.Drawing.Size(254, 26);
			this.zalvazoShapeEdit.TabIndex = 4;
			this.zalvazoShapeEdit.Text = "Edit";
			this.zalvazoShapeEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonEditIR
			// 
			this.buttonEditIR.BackColor = System.Drawing.Color.Transparent;
			this.buttonEditIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonEditIR.ForeColor = System.Drawing.Color.White;
			this.buttonEditIR.Location = new System.Drawing.Point(45, 340);
			this.buttonEditIR.Name = "buttonEditIR";
			this.buttonEditIR.Scheme = PriroBex.EnSchemes.Blue;
			this.buttonEditIR.Size = new System.Drawing.Size(254, 45);
			this.buttonEditIR.TabIndex = 5;
			this.buttonEditIR.Text = "Edit IR";
			this.buttonEditIR.UseVisualStyleBackColor = true;
			this.buttonEditIR.Click += new System.EventHandler(this.buttonEditIR_Click);
			// 
			// buttonEditRS232
			// 
			this.buttonEditRS232.BackColor = System.Drawing.Color.Transparent;
			this.buttonEditRS232.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonEditRS232.ForeColor = System.Drawing.Color.White;
			this.buttonEditRS232.Location = new System.Drawing.Point(45, 400);
			this.buttonEditRS232.Name = "buttonEditRS232";
			this.buttonEditRS232.Scheme = PriroBex.EnSchemes.Blue;
			this.buttonEditRS232.Size = new System.Drawing.Size(254, 45);
			this.buttonEditRS232.TabIndex = 6;
			this.buttonEditRS232.Text = "Edit RS232";
			this.buttonEditRS232.UseVisualStyleBackColor = true;
			this.buttonEditRS232.Click += new System.EventHandler(this.buttonEditRS232_Click);
			// 
			// zalvazoShapeLibrary
			// 
			this.zalvazoShapeLibrary.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShapeLibrary.BackRegion = System.Drawing.Color.FromArgb(7, 41, 122);
			this.zalvazoShapeLibrary.Cut = 4;
			this.zalvazoShapeLibrary.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShapeLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.zalvazoShapeLibrary.ForeColor = System.Drawing.Color.White;
			this.zalvazoShapeLibrary.Location = new System.Drawing.Point(345, 110);
			this.zalvazoShapeLibrary.Name = "zalvazoShapeLibrary";
			this.zalvazoShapeLibrary.Shape = PriroBex.EnShape.Rectangle;
			this.zalvazoShapeLibrary.Size = new System.Drawing.Size(625, 26);
			this.zalvazoShapeLibrary.TabIndex = 7;
			this.zalvazoShapeLibrary.Text = "Library";
			this.zalvazoShapeLibrary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listViewLibrary
			// 
			this.listViewLibrary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnLibrary,
			this.columnBrand,
			this.columnType,
			this.columnModel});
			this.listViewLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewLibrary.FullRowSelect = true;
			this.listViewLibrary.GridLines = true;
			this.listViewLibrary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLibrary.Location = new System.Drawing.Point(345, 140);
			this.listViewLibrary.MultiSelect = false;
			this.listViewLibrary.Name = "listViewLibrary";
			this.listViewLibrary.Size = new System.Drawing.Size(625, 540);
			this.listViewLibrary.TabIndex = 8;
			this.listViewLibrary.UseCompatibleStateImageBehavior = false;
			this.listViewLibrary.View = System.Windows.Forms.View.Details;
			// 
			// columnLibrary
			// 
			this.columnLibrary.Text = "Library";
			this.columnLibrary.Width = 80;
			// 
			// columnBrand
			// 
			this.columnBrand.Text = "Brand";
			this.columnBrand.Width = 175;
			// 
			// columnType
			// 
			this.columnType.Text = "Type";
			this.columnType.Width = 175;
			// 
			// columnModel
			// 
			this.columnModel.Text = "Model";
			this.columnModel.Width = 175;
			// 
			// SelectDeviceTypePage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.listViewLibrary);
			this.Controls.Add(this.zalvazoShapeLibrary);
			this.Controls.Add(this.buttonEditRS232);
			this.Controls.Add(this.buttonEditIR);
			this.Controls.Add(this.zalvazoShapeEdit);
			this.Controls.Add(this.buttonNewRS232);
			this.Controls.Add(this.buttonNewIR);
			this.Controls.Add(this.zalvazoShapeNew);
			this.Controls.Add(this.labelDeviceType);
			this.Name = "SelectDeviceTypePage";
			this.Size = new System.Drawing.Size(1016, 710);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label labelDeviceType;
		private PriroBex.ZalvazoShape zalvazoShapeNew;
		private PriroBex.ZalvazoShape zalvazoShapeEdit;
		private PriroBex.ZalvazoShape zalvazoShapeLibrary;
		private PriroBex.ZalvazoButton buttonNewIR;
		private PriroBex.ZalvazoButton buttonNewRS232;
		private PriroBex.ZalvazoButton buttonEditIR;
		private PriroBex.ZalvazoButton buttonEditRS232;
		private System.Windows.Forms.ListView listViewLibrary;
		private System.Windows.Forms.ColumnHeader columnLibrary;
		private System.Windows.Forms.ColumnHeader columnBrand;
		private System.Windows.Forms.ColumnHeader columnType;
		private System.Windows.Forms.ColumnHeader columnModel;
	}
}
