/*
 * Provides a screen where the user picks a master key from a label list and edits that key's
 * favorite rows. Each row shows a number, a label or icon, and its sequence items as comma-joined
 * text. The chosen key index in m_SelectedMasterKey and the favorite number in m_SelectedFav drive
 * the handlers; favorite numbers start at 1 and favorite n sits in grid row n-1. GetInfoFromMSU
 * must run first: it hooks the sequence editor and key-code list events, sizes the grid for the
 * handheld type and shows the first valid key. SetInfoInMSU unhooks those events. Edits write
 * straight into the master key objects, set MSU.m_bModify, and SetEnableDissableButtonNext
 * rechecks every key to gate the main form's Next button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using LorvoTia;
using PriroBex;
using LorvoTia;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	public class MKFavorites : UserControlBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelFav;
		private PriroBex.ZalvazoXGrid nilesXGridSeq;
		private PriroBex.ZalvazoShape nilesShapeSeq;
		private PriroBex.ZalvazoShape nilesShapeFavNum;
		private PriroBex.ZalvazoShape nilesShapeFav;
		private System.Windows.Forms.Panel panelBTM;
		private PriroBex.ZalvazoXGrid nilesXGrid_BTM;
		private PriroBex.ZalvazoShape nilesShapeIconLabel;
		private MKLabels MKLabelsFav;
		private KeyCodeAndDelay keyCodeAndDelay1;
		private System.Windows.Forms.RadioButton radioButtonText;
		private System.Windows.Forms.RadioButton radioButtonIcons;
		private PriroBex.ZalvazoShape nilesShapeDevice;
		private PriroBex.ZalvazoButton nilesButtonSave;
		private PriroBex.ZalvazoButton nilesButtonLoad;
		private System.Windows.Forms.Label labelFavLibrary;
		private System.Windows.Forms.Label labelMKFav;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem toolStripMenuItem_EditSeq;
		private ToolStripMenuItem toolStripMenuItem_DeleteSeq;
		private ToolStripMenuItem toolStripMenuItem_DeleteRow;
		private ToolStripMenuItem toolStripMenuItem_Insert;
		private ToolStripMenuItem toolStripMenuItem_ChangeIcon;
		private Panel panel_Icon;
		private Label label1;
		private PictureBox pictureBox1;
		private ToolStripMenuItem toolStripMenuItem_CopySeq;
		private ToolStripMenuItem toolStripMenuItem_PasteSeq;

		/// <summary>
		/// Number of favorite rows shown and checked: 20 for IREMOTE_TS handhelds and 10 otherwise,
		/// set in GetInfoFromMSU. It bounds every 1-based favorite loop, and
		/// DisplayFavoriteSequence ignores numbers outside it.
		/// </summary>
		private int m_MaxFavoritesToDisplay;
		/// <summary>
		/// Index into MSUDS.MasterKeys, equal to the label row plus one, so keys start at 1; -1
		/// means no key is selected. Handlers that touch favorites do nothing while it is -1.
		/// </summary>
		private int m_SelectedMasterKey;
		/// <summary>
		/// Favorite number (grid row plus one) from the last click in the sequence grid, or -1.
		/// Every menu handler except Edit Seq. and Change Icon resets it to -1 afterwards, so a
		/// second menu use needs a new mouse down.
		/// </summary>
		private int m_SelectedFav;
		/// <summary>
		/// Kept so SetInfoInMSU can remove the same handler that GetInfoFromMSU added to
		/// keyCodeAndDelay1.
		/// </summary>
		private DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;
		/// <summary>
		/// Path of the last favorites file chosen in the load dialog.
		/// </summary>
		private string m_strCurrentFile;
		/// <summary>
		/// True when the handheld type is IREMOTE_TS. Icon mode is offered and shown as checked
		/// only then.
		/// </summary>
		private bool usingIRemoteTS;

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
			this.components = new System.ComponentModel.Container();
			this.panelFav = new System.Windows.Forms.Panel();
			this.nilesButtonSave = new PriroBex.ZalvazoButton();
			this.nilesButtonLoad = new PriroBex.ZalvazoButton();
			this.labelFavLibrary = new System.Windows.Forms.Label();
			this.radioButtonText = new System.Windows.Forms.RadioButton();
			this.radioButtonIcons = new System.Windows.Forms.RadioButton();
			this.nilesShapeIconLabel = new PriroBex.ZalvazoShape();
			this.nilesXGridSeq = new PriroBex.ZalvazoXGrid();
			this.nilesShapeSeq = new PriroBex.ZalvazoShape();
			this.nilesShapeFavNum = new PriroBex.ZalvazoShape();
			this.nilesShapeFav = new PriroBex.ZalvazoShape();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_Insert = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_DeleteRow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_ChangeIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.panelBTM = new System.Windows.Forms.Panel();
			this.nilesShapeDevice = new PriroBex.ZalvazoShape();
			this.nilesXGrid_BTM = new PriroBex.ZalvazoXGrid();
			this.MKLabelsFav = new MKLabels();
			this.keyCodeAndDelay1 = new KeyCodeAndDelay();
			this.labelMKFav = new System.Windows.Forms.Label();
			this.panel_Icon = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelFav.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.panelBTM.SuspendLayout();
			this.panel_Icon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelFav
			// 
			this.panelFav.Controls.Add(this.nilesButtonSave);
			this.panelFav.Controls.Add(this.nilesButtonLoad);
			this.panelFav.Controls.Add(this.labelFavLibrary);
			this.panelFav.Controls.Add(this.radioButtonText);
			this.panelFav.Controls.Add(this.radioButtonIcons);
			this.panelFav.Controls.Add(this.nilesShapeIconLabel);
			this.panelFav.Controls.Add(this.nilesXGridSeq);
			this.panelFav.Controls.Add(this.nilesShapeSeq);
			this.panelFav.Controls.Add(this.nilesShapeFavNum);
			this.panelFav.Controls.Add(this.nilesShapeFav);
			this.panelFav.Location = new System.Drawing.Point(211, 120);
			this.panelFav.Name = "panelFav";
			this.panelFav.Size = new System.Drawing.Size(414, 487);
			this.panelFav.TabIndex = 25;
			// 
			// nilesButtonSave
			// 
			this.nilesButtonSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.nilesButtonSave.BackColor = System.Drawing.Color.Transparent;
			this.nilesButtonSave.Enabled = false;
			this.nilesButtonSave.ForeColor = System.Drawing.SystemColors.Window;
			this.nilesButtonSave.Location = new System.Drawing.Point(258, 451);
			this.nilesButtonSave.Name = "nilesButtonSave";
			this.nilesButtonSave.Scheme = PriroBex.EnSchemes.Yellow;
			this.nilesButtonSave.Size = new System.Drawing.Size(77, 23);
			this.nilesButtonSave.TabIndex = 35;
			this.nilesButtonSave.Text = "Save";
			this.nilesButtonSave.UseVisualStyleBackColor = true;
			this.nilesButtonSave.Click += new System.EventHandler(this.nilesButtonSave_Click);
			// 
			// nilesButtonLoad
			// 
			this.nilesButtonLoad.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.nilesButtonLoad.BackColor = System.Drawing.Color.Transparent;
			this.nilesButtonLoad.Enabled = false;
			this.nilesButtonLoad.ForeColor = System.Drawing.SystemColors.Window;
			this.nilesButtonLoad.Location = new System.Drawing.Point(80, 451);
			this.nilesButtonLoad.Name = "nilesButtonLoad";
			this.nilesButtonLoad.Scheme = PriroBex.EnSchemes.Yellow;
			this.nilesButtonLoad.Size = new System.Drawing.Size(77, 23);
			this.nilesButtonLoad.TabIndex = 34;
			this.nilesButtonLoad.Text = "Load";
			this.nilesButtonLoad.UseVisualStyleBackColor = true;
			this.nilesButtonLoad.Click += new System.EventHandler(this.nilesButtonLoad_Click);
			// 
			// labelFavLibrary
			// 
			this.labelFavLibrary.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.labelFavLibrary.AutoSize = true;
			this.labelFavLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFavLibrary.Location = new System.Drawing.Point(115, 426);
			this.labelFavLibrary.Name = "labelFavLibrary";
			this.labelFavLibrary.Size = new System.Drawing.Size(170, 15);
			this.labelFavLibrary.TabIndex = 30;
			this.labelFavLibrary.Text = "Preconfigured Favorite Library";
			// 
			// radioButtonText
			// 
			this.radioButtonText.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.radioButtonText.AutoSize = true;
			this.radioButtonText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonText.Location = new System.Drawing.Point(310, 36);
			this.radioButtonText.Name = "radioButtonText";
			this.radioButtonText.Size = new System.Drawing.Size(61, 19);
			this.radioButtonText.TabIndex = 29;
			this.radioButtonText.Text = "Label";
			this.radioButtonText.UseVisualStyleBackColor = true;
			this.radioButtonText.Click += new System.EventHandler(this.radioButtonText_Click);
			// 
			// radioButtonIcons
			// 
			this.radioButtonIcons.AutoSize = true;
			this.radioButtonIcons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonIcons.Location = new System.Drawing.Point(68, 35);
			this.radioButtonIcons.Name = "radioButtonIcons";
			this.radioButtonIcons.Size = new System.Drawing.Size(59, 19);
			this.radioButtonIcons.TabIndex = 28;
			this.radioButtonIcons.Text = "Icons";
			this.radioButtonIcons.UseVisualStyleBackColor = true;
			this.radioButtonIcons.Click += new System.EventHandler(this.radioButtonIcons_Click);
			// 
			// nilesShapeIconLabel
			// 
			this.nilesShapeIconLabel.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeIconLabel.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeIconLabel.Cut = 4;
			this.nilesShapeIconLabel.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeIconLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeIconLabel.ForeColor = System.Drawing.Color.White;
			this.nilesShapeIconLabel.Location = new System.Drawing.Point(42, 65);
			this.nilesShapeIconLabel.Name = "nilesShapeIconLabel";
			this.nilesShapeIconLabel.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeIconLabel.Size = new System.Drawing.Size(100, 23);
			this.nilesShapeIconLabel.TabIndex = 27;
			this.nilesShapeIconLabel.Text = "Label";
			this.nilesShapeIconLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGridSeq
			// 
			this.nilesXGridSeq.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)));
			this.nilesXGridSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGridSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridSeq.ColumnBackColorRegion = System.Drawing.Color.White;
			this.nilesXGridSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.nilesXGridSeq.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGridSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGridSeq.ColumnWrap = false;
			this.nilesXGridSeq.DoubleBufferingEnabled = true;
			this.nilesXGridSeq.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGridSeq.EditColumnWithF2 = -1;
			this.nilesXGridSeq.EnableDrag = false;
			this.nilesXGridSeq.EnableDrop = true;
			this.nilesXGridSeq.EnableMouseWheel = true;
			this.nilesXGridSeq.GridDesign = "20!0!3!Fav!0!Fav!35!Label!1!Label!100!Sequence!0!Sequence!245!";
			this.nilesXGridSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridSeq.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
			this.nilesXGridSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.nilesXGridSeq.HeaderForeColor = System.Drawing.Color.Black;
			this.nilesXGridSeq.HeaderWrap = true;
			this.nilesXGridSeq.Location = new System.Drawing.Point(6, 93);
			this.nilesXGridSeq.MaxRowDesign = 20;
			this.nilesXGridSeq.Name = "nilesXGridSeq";
			this.nilesXGridSeq.SelectedIndex = -1;
			this.nilesXGridSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGridSeq.ShowSelected = true;
			this.nilesXGridSeq.Size = new System.Drawing.Size(402, 325);
			this.nilesXGridSeq.TabIndex = 24;
			this.nilesXGridSeq.TabStop = false;
			this.nilesXGridSeq.GridKeyDown += new PriroBex.SelectedKeyDownDeleg(this.nilesXGridSeq_GridKeyDown);
            this.nilesXGridSeq.GridTextBoxModified += new PriroBex.ModifyDeleg(this.nilesXGridSeq_GridTextBoxModified);
          
            this.nilesXGridSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridSeq_GridMouseDown);
			this.nilesXGridSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridSeq_GridDragOver);
			this.nilesXGridSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridSeq_GridDragDrop);
			// 
			// nilesShapeSeq
			// 
			this.nilesShapeSeq.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.nilesShapeSeq.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeSeq.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeSeq.Cut = 4;
			this.nilesShapeSeq.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeSeq.ForeColor = System.Drawing.Color.White;
			this.nilesShapeSeq.Location = new System.Drawing.Point(144, 66);
			this.nilesShapeSeq.Name = "nilesShapeSeq";
			this.nilesShapeSeq.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeSeq.Size = new System.Drawing.Size(263, 23);
			this.nilesShapeSeq.TabIndex = 26;
			this.nilesShapeSeq.Text = "Sequence";
			this.nilesShapeSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesShapeFavNum
			// 
			this.nilesShapeFavNum.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeFavNum.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeFavNum.Cut = 4;
			this.nilesShapeFavNum.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeFavNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeFavNum.ForeColor = System.Drawing.Color.White;
			this.nilesShapeFavNum.Location = new System.Drawing.Point(5, 64);
			this.nilesShapeFavNum.Name = "nilesShapeFavNum";
			this.nilesShapeFavNum.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeFavNum.Size = new System.Drawing.Size(36, 23);
			this.nilesShapeFavNum.TabIndex = 25;
			this.nilesShapeFavNum.Text = "Fav";
			this.nilesShapeFavNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesShapeFav
			// 
			this.nilesShapeFav.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.nilesShapeFav.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeFav.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeFav.Cut = 4;
			this.nilesShapeFav.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeFav.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeFav.Location = new System.Drawing.Point(0, 3);
			this.nilesShapeFav.Name = "nilesShapeFav";
			this.nilesShapeFav.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeFav.Size = new System.Drawing.Size(407, 23);
			this.nilesShapeFav.TabIndex = 24;
			this.nilesShapeFav.Text = "Favorites";
			this.nilesShapeFav.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_EditSeq,
            this.toolStripMenuItem_Insert,
            this.toolStripMenuItem_DeleteSeq,
            this.toolStripMenuItem_CopySeq,
            this.toolStripMenuItem_PasteSeq,
            this.toolStripMenuItem_DeleteRow,
            this.toolStripMenuItem_ChangeIcon});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(136, 158);
			// 
			// toolStripMenuItem_EditSeq
			// 
			this.toolStripMenuItem_EditSeq.Name = "toolStripMenuItem_EditSeq";
			this.toolStripMenuItem_EditSeq.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_EditSeq.Text = "Edit Seq.";
			this.toolStripMenuItem_EditSeq.Click += new System.EventHandler(this.toolStripMenuItem_EditSeq_Click);
			// 
			// toolStripMenuItem_Insert
			// 
			this.toolStripMenuItem_Insert.Name = "toolStripMenuItem_Insert";
			this.toolStripMenuItem_Insert.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_Insert.Text = "Insert Seq.";
			this.toolStripMenuItem_Insert.Click += new System.EventHandler(this.toolStripMenuItem_Insert_Click);
			// 
			// toolStripMenuItem_DeleteSeq
			// 
			this.toolStripMenuItem_DeleteSeq.Name = "toolStripMenuItem_DeleteSeq";
			this.toolStripMenuItem_DeleteSeq.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_DeleteSeq.Text = "Delete Seq.";
			this.toolStripMenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStripMenuItem_DeleteSeq_Click);
			// 
			// toolStripMenuItem_CopySeq
			// 
			this.toolStripMenuItem_CopySeq.Name = "toolStripMenuItem_CopySeq";
			this.toolStripMenuItem_CopySeq.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_CopySeq.Text = "Copy Seq.";
			this.toolStripMenuItem_CopySeq.Click += new System.EventHandler(this.toolStripMenuItem_CopySeq_Click);
			// 
			// toolStripMenuItem_PasteSeq
			// 
			this.toolStripMenuItem_PasteSeq.Name = "toolStripMenuItem_PasteSeq";
			this.toolStripMenuItem_PasteSeq.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_PasteSeq.Text = "Paste Seq.";
			this.toolStripMenuItem_PasteSeq.Click += new System.EventHandler(this.toolStripMenuItem_PasteSeq_Click);
			// 
			// toolStripMenuItem_DeleteRow
			// 
			this.toolStripMenuItem_DeleteRow.Name = "toolStripMenuItem_DeleteRow";
			this.toolStripMenuItem_DeleteRow.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_DeleteRow.Text = "Delete Row";
			this.toolStripMenuItem_DeleteRow.Click += new System.EventHandler(this.toolStripMenuItem_DeleteRow_Click);
			// 
			// toolStripMenuItem_ChangeIcon
			// 
			this.toolStripMenuItem_ChangeIcon.Name = "toolStripMenuItem_ChangeIcon";
			this.toolStripMenuItem_ChangeIcon.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItem_ChangeIcon.Text = "Change Icon";
			this.toolStripMenuItem_ChangeIcon.Click += new System.EventHandler(this.toolStripMenuItem_ChangeIcon_Click);
			// 
			// panelBTM
			// 
			this.panelBTM.Controls.Add(this.nilesShapeDevice);
			this.panelBTM.Controls.Add(this.nilesXGrid_BTM);
			this.panelBTM.Location = new System.Drawing.Point(643, 120);
			this.panelBTM.Name = "panelBTM";
			this.panelBTM.Size = new System.Drawing.Size(341, 83);
			this.panelBTM.TabIndex = 32;
			// 
			// nilesShapeDevice
			// 
			this.nilesShapeDevice.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.nilesShapeDevice.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeDevice.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeDevice.Cut = 4;
			this.nilesShapeDevice.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeDevice.Location = new System.Drawing.Point(3, 5);
			this.nilesShapeDevice.Name = "nilesShapeDevice";
			this.nilesShapeDevice.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeDevice.Size = new System.Drawing.Size(332, 23);
			this.nilesShapeDevice.TabIndex = 28;
			this.nilesShapeDevice.Text = "Associated Connected Device";
			this.nilesShapeDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGrid_BTM
			// 
			this.nilesXGrid_BTM.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGrid_BTM.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGrid_BTM.ColumnBackColorRegion = System.Drawing.Color.White;
			this.nilesXGrid_BTM.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.nilesXGrid_BTM.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGrid_BTM.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGrid_BTM.ColumnWrap = false;
			this.nilesXGrid_BTM.DoubleBufferingEnabled = true;
			this.nilesXGrid_BTM.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGrid_BTM.EditColumnWithF2 = -1;
			this.nilesXGrid_BTM.EnableDrag = false;
			this.nilesXGrid_BTM.EnableDrop = false;
			this.nilesXGrid_BTM.EnableMouseWheel = true;
			this.nilesXGrid_BTM.GridDesign = "20!1!3!Brand!0!Brand!125!Type!0!Type!100!Model!0!Model!100!";
			this.nilesXGrid_BTM.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGrid_BTM.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
			this.nilesXGrid_BTM.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.nilesXGrid_BTM.HeaderForeColor = System.Drawing.Color.White;
			this.nilesXGrid_BTM.HeaderWrap = true;
			this.nilesXGrid_BTM.Location = new System.Drawing.Point(4, 31);
			this.nilesXGrid_BTM.MaxRowDesign = 1;
			this.nilesXGrid_BTM.Name = "nilesXGrid_BTM";
			this.nilesXGrid_BTM.SelectedIndex = -1;
			this.nilesXGrid_BTM.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGrid_BTM.ShowSelected = false;
			this.nilesXGrid_BTM.Size = new System.Drawing.Size(331, 46);
			this.nilesXGrid_BTM.TabIndex = 27;
			this.nilesXGrid_BTM.TabStop = false;
			// 
			// MKLabelsFav
			// 
			this.MKLabelsFav.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
			this.MKLabelsFav.FirstAssignedMKRow = 0;
			this.MKLabelsFav.Location = new System.Drawing.Point(35, 120);
			this.MKLabelsFav.Name = "MKLabelsFav";
			this.MKLabelsFav.Size = new System.Drawing.Size(149, 314);
			this.MKLabelsFav.TabIndex = 36;
			this.MKLabelsFav.TabStop = false;
			// 
			// keyCodeAndDelay1
			// 
			this.keyCodeAndDelay1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
			this.keyCodeAndDelay1.Location = new System.Drawing.Point(693, 217);
			this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
			this.keyCodeAndDelay1.Size = new System.Drawing.Size(245, 332);
			this.keyCodeAndDelay1.TabIndex = 38;
			this.keyCodeAndDelay1.TabStop = false;
			// 
			// labelMKFav
			// 
			this.labelMKFav.AutoSize = true;
			this.labelMKFav.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMKFav.Location = new System.Drawing.Point(164, 18);
			this.labelMKFav.Name = "labelMKFav";
			this.labelMKFav.Size = new System.Drawing.Size(691, 58);
			this.labelMKFav.TabIndex = 39;
			this.labelMKFav.Text = "Select Any Master Key and Create the Favorite Sequences\r\nfrom the Provided Lists" +
			"\r\n";
			this.labelMKFav.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel_Icon
			// 
			this.panel_Icon.Controls.Add(this.label1);
			this.panel_Icon.Controls.Add(this.pictureBox1);
			this.panel_Icon.Location = new System.Drawing.Point(58, 450);
			this.panel_Icon.Name = "panel_Icon";
			this.panel_Icon.Size = new System.Drawing.Size(97, 104);
			this.panel_Icon.TabIndex = 41;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(5, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 42;
			this.label1.Text = "Selected Icon";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(10, 30);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(76, 67);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 41;
			this.pictureBox1.TabStop = false;
			// 
			// MKFavorites
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel_Icon);
			this.Controls.Add(this.labelMKFav);
			this.Controls.Add(this.keyCodeAndDelay1);
			this.Controls.Add(this.MKLabelsFav);
			this.Controls.Add(this.panelBTM);
			this.Controls.Add(this.panelFav);
			this.Name = "MKFavorites";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelFav.ResumeLayout(false);
			this.panelFav.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.panelBTM.ResumeLayout(false);
			this.panel_Icon.ResumeLayout(false);
			this.panel_Icon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public MKFavorites(foMainForm mainForm) :
			base(mainForm)
		{
			// The selection starts empty and the row limit starts at 20 until GetInfoFromMSU
			// checks the handheld type.
			m_SelectedMasterKey = -1;
			m_SelectedFav = -1;
			m_strCurrentFile = "";
			m_MaxFavoritesToDisplay = 20;

			InitializeComponent();

			panelBTM.BackColor = CommonColor.PANEL_BACKGROUND;
			panelFav.BackColor = CommonColor.PANEL_BACKGROUND;
			panel_Icon.BackColor = CommonColor.PANEL_BACKGROUND;

			labelMKFav.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			labelFavLibrary.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

			nilesShapeFavNum.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
			nilesShapeSeq.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
			nilesShapeIconLabel.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;

			nilesShapeFav.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeFav.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

			nilesShapeDevice.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeDevice.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

			// These overwrite the USER_CONTROL_DARK_BLUE values set just above, so the three
			// column header shapes end up with GRID_HEADER_TITLE.
			nilesShapeFavNum.BackRegion = CommonColor.GRID_HEADER_TITLE;
			nilesShapeIconLabel.BackRegion = CommonColor.GRID_HEADER_TITLE;
			nilesShapeSeq.BackRegion = CommonColor.GRID_HEADER_TITLE;
			nilesXGrid_BTM.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			// Subscribes to label clicks, so picking a row in MKLabelsFav calls
			// HandleMKLabelMouseDown.
			this.m_ptrHandleMKLabelMouseDown = HandleMKLabelMouseDown;

			MKLabelsFav.m_ptrHandleMKLabelMouseDown += m_ptrHandleMKLabelMouseDown;
			usingIRemoteTS = false;
		}

		~MKFavorites()
		{
			// Detaches the label-click handler that the constructor attached.
			MKLabelsFav.m_ptrHandleMKLabelMouseDown -= m_ptrHandleMKLabelMouseDown;

			if (m_ptrHandleMKLabelMouseDown != null)
				m_ptrHandleMKLabelMouseDown = null;

			GC.Collect();
		}

        /// <summary>
        /// Holds HandleMKLabelMouseDown; the constructor adds it to MKLabelsFav and the finalizer
        /// removes it.
        /// </summary>
        private event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown;

		/// <summary>
		/// This Function Updates the Favorite Sequence After Edit Sequence Click
		/// </summary>
        private event UpdateSequenceText m_ptrDisplaySequenceText;

		private void AddToSeqGrid()
		{
			for (int i = 0; i < this.nilesXGridSeq.Count; i++)
			{
			}
		}

		/// <summary>
		/// Entry step for the screen. Modify detection is off for the whole setup, so radio-button
		/// handlers run here do not flag a change. The method hooks events, sizes the grid, picks a
		/// key and fills every panel, then turns detection back on.
		/// </summary>
		public override void GetInfoFromMSU()
		{
			MSU.m_bEnableModfiyDetection = false;
			ClearDataFields();
            
            // Lets the sequence editor redraw the selected favorite's row after it changes that
            // favorite's sequence.
            m_ptrDisplaySequenceText = DisplaySelectedMasterKeyFavSeq;
            m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

			m_HandleKeyCodeDelayRelayAnd12VDblClick = HandleKeyCodeDelayRelayAnd12VDblClick;
			keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;

			MKLabelsFav.SetRefToMainForm(MainForm);
			keyCodeAndDelay1.SetRefToMainForm(MainForm );


			usingIRemoteTS = MSUDS.HandheldType == EnHandheldType.IREMOTE_TS || MSUDS.HandheldType == EnHandheldType.IREMOTE_TS;
			// The handheld type sets the row count, the panel and grid sizes, and whether the
			// Icons/Label choice is visible.
			if (usingIRemoteTS)
			{
				m_MaxFavoritesToDisplay = 20;
				nilesXGridSeq.MaxRowDesign = m_MaxFavoritesToDisplay;
				panelFav.Height = 467;
				panelFav.Width = 414;
				nilesXGridSeq.Width = 403;
				radioButtonIcons.Enabled = true;
				radioButtonText.Visible = true;
				radioButtonIcons.Visible = true;
				MSUDS.FavShowIcons = true;
			}
			else
			{
				m_MaxFavoritesToDisplay = 10;
				nilesXGridSeq.MaxRowDesign = m_MaxFavoritesToDisplay;
				panelFav.Height = 367;
				panelFav.Width = 398;
				nilesXGridSeq.Width = 385;
				radioButtonText.Visible = false;
				radioButtonIcons.Visible = false;
				MSUDS.FavShowIcons = false;
			}
			nilesXGridSeq.Invalidate();
            
			// Reset to -1 so GetSelectedMasterKey searches again from key 1 instead of keeping an
			// earlier pick.
			m_SelectedMasterKey = -1;
			//just to make sure we are GetSelectedMasterKey fetching some items
			m_SelectedMasterKey = GetSelectedMasterKey();

			MKLabelsFav.PopulateGrid();

			if (MSUDS.TvSetup == EnMSUTvSetup.NONE)
			{
				MKLabelsFav.EnableRow(8);
			}

			// The radio buttons and the Load/Save state follow the chosen key first. Then the
			// device grid and the favorite grid are filled, and filling the favorite list also
			// rechecks the Next button.
			SetRadioButtonsForSelectedMasterKey();
			MKLabelsFav.DisbleMKWithCiNetComp();
			DisplaySelectedMasterKeyBTM();
			DisplaySelectedMasterKeyFavSeqList();
			MSU.m_bEnableModfiyDetection = true;
		}

		/// <summary>
		/// Disables every menu item first. The first six items are then enabled only when the
		/// favorite exists and has a non-empty label. Item 6 (Change Icon) is enabled only while
		/// Icons is checked. Example: an unlabeled favorite in Label mode leaves the whole menu
		/// disabled.
		/// </summary>
		private void EnableContextMenuItems(HandheldKey hHK)
		{
			bool bEnable = false;
			//
			if (hHK != null)
			{
				if (hHK.Label != "")
					bEnable = true;
			}
			for (int i = 0; i < this.contextMenuStrip1.Items.Count; i++)
			{
				contextMenuStrip1.Items[i].Enabled = false;
			}

			for (int i = 0; i < this.contextMenuStrip1.Items.Count; i++)
			{
				if ((i < 6 && bEnable != false) || (i == 6 && this.radioButtonIcons.Checked == true))
				{
					contextMenuStrip1.Items[i].Enabled = true;
				}
			}
		}

		/// <summary>
		/// Leaving step: removes the two handlers added in GetInfoFromMSU and nulls the fields, so
		/// a repeated call skips them. Nothing is copied to the data here, because edits were
		/// already applied to it directly.
		/// </summary>
		public override void SetInfoInMSU()
		{
			if (m_ptrDisplaySequenceText != null)
			{
				m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
				m_ptrDisplaySequenceText = null;
			}
			if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
			{
				keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
				m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
			}
			GC.Collect();
		}

		/// <summary>
		/// Handles a double-click in the key-code/delay list. If the sequence editor is visible,
		/// the item goes there. Otherwise it is appended to the selected favorite's sequence, but
		/// only when that favorite exists and has a label. A null item or one of type NONE is
		/// ignored, though Next is still rechecked.
		/// </summary>
		private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
		{
			SeqItem newSeqItem = (SeqItem)sender;
			//
			//Add item to a sequence
			//
			if (newSeqItem != null && newSeqItem.SeqDataType != EnSeqDataType.NONE)
			{
				if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible == true)
				{
					m_pMainForm.m_SeqEditor.AddSequenceItem(newSeqItem);
				}
				else
				{
					if (m_SelectedMasterKey > -1)
					{
						MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
						if (mk != null && m_SelectedFav > -1)
						{
							HandheldKey hk = mk.Favorites[m_SelectedFav];
							if (hk != null)
							{
								Sequence sequence = hk.Sequence;
								if (sequence != null && hk.Label != "")
								{
									sequence.AddItem(newSeqItem);
									DisplaySelectedMasterKeyFavSeq();
									MSU.m_bModify = true;
								}
							}
						}
					}
				}
				//
			}
			SetEnableDissableButtonNext();
		}

		public override void ClearDataFields()
		{
		}

		public void HandleMKLabelMouseDown(int iSelectedMKRow)
		{
			// Label rows count from 0 while master keys count from 1, so row 0 selects key 1.
			m_SelectedMasterKey = iSelectedMKRow + 1;
			//
			IF4CommonFunctions.ClearGrid(ref nilesXGrid_BTM, 0, 0, -1);
			nilesXGrid_BTM.Clean();
			keyCodeAndDelay1.ClearFunctionGrid();

			MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
			// If IsNonCiNetMKValid rejects the key, the selection drops to -1.
			// SetRadioButtonsForSelectedMasterKey then disables Load and Save.
			if (IF4CommonFunctions.IsNonCiNetMKValid(mk))
			{
				DisplaySelectedMasterKeyBTM();
				DisplaySelectedMasterKeyFavSeqList();
			}
			else
			{
				m_SelectedMasterKey = -1;
			}
			SetRadioButtonsForSelectedMasterKey();

		}

		/// <summary>
		/// Shows the brand, type and model of the component on the key's port in the device grid
		/// and loads that component's functions into keyCodeAndDelay1. This happens only when all
		/// three fields are non-empty and Slot is 0, and only when a key above 0 is selected.
		/// </summary>
		public void DisplaySelectedMasterKeyBTM()
		{

			//
			if (m_SelectedMasterKey > 0)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null)
				{
					int iComponentNum = mk.ComponentPort;
					EnPortType portType = mk.ComponentPortType;
					JalviNo.IC2.Component compTemp = MSUDS.GetComponentByTypeAndPort(portType, iComponentNum);
					//
					if (compTemp != null)
					{
						if (compTemp.Brand != "" && compTemp.Type != "" && compTemp.Model != "" && compTemp.Slot == 0)
						{
							compTemp.LoadKeyCodeLabelList();
							keyCodeAndDelay1.PopulateDeviceFunction(compTemp.PortType, compTemp.PortNumber);
							nilesXGrid_BTM.SetItemText(1, 0, compTemp.Brand);
							nilesXGrid_BTM.SetItemText(1, 1, compTemp.Type);
							nilesXGrid_BTM.SetItemText(1, 2, compTemp.Model);
						}
					}
				}

			}
			//
		}

		/// <summary>
		/// Returns the current key. When it is 0 or below, the method searches keys 1 to
		/// MaxMasterKeys for the first one IsNonCiNetMKValid accepts and selects its label row (key
		/// minus one). If no key qualifies, the field keeps its value, which is -1 after the reset
		/// in GetInfoFromMSU.
		/// </summary>
		public int GetSelectedMasterKey()
		{
			//
			if (m_SelectedMasterKey <= 0)
			{
				for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
				{
					MasterKey mk = MSUDS.MasterKeys[i];
					bool bValid = IF4CommonFunctions.IsNonCiNetMKValid(mk);
					if (bValid == true)
					{
						m_SelectedMasterKey = i;
						MKLabelsFav.SetSelectedRow(m_SelectedMasterKey - 1);
						break;
					}
				}
			}
			//
			return m_SelectedMasterKey;
		}

		//
		private void nilesXGridSeq_GridMouseDown(object sender, MouseEventArgs e)
		{
			int iSelectedRow = -1;
			int iSelectedColumn = -1;

			// Cleared first, so a click on column 0, a click outside the rows or an exception
			// leaves no favorite selected.
			m_SelectedFav = -1;

			try
			{
				// The cell is found from the current cursor position in screen coordinates, not
				// from e.Location.
				Point pointScreen = new Point();
				pointScreen.X = Control.MousePosition.X;
				pointScreen.Y = Control.MousePosition.Y;
				//
				nilesXGridSeq.GetRowColumnFromPoint(pointScreen, ref iSelectedRow, ref iSelectedColumn);
				//
				nilesXGridSeq.ContextMenuStrip = null;
				pictureBox1.Image = null;

				bool b = false;

				// Column 0 holds the favorite number and is ignored. Row r maps to favorite r+1,
				// so row 0 is favorite 1.
				if (iSelectedRow > -1 && iSelectedColumn > 0)
				{
					if (m_SelectedMasterKey > -1)
					{
						MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
						m_SelectedFav = iSelectedRow + 1;

						if (mk != null)
						{
							// In Icons mode a right click on column 1 or 2 opens the menu. In
							// Label mode only column 2 does, because column 1 is then an edit
							// column.
							if (this.radioButtonIcons.Checked == true)
							{
								if (e.Button == MouseButtons.Right)
								{
									b = true;
								}
							}
							else
							{
								if (e.Button == MouseButtons.Right && iSelectedColumn == 2)
								{
									b = true;
								}
							}

							if (b == true)
							{
								// The menu is attached only for this click, and each menu handler
								// detaches it again.
								this.nilesXGridSeq.ContextMenuStrip = this.contextMenuStrip1;
								EnableContextMenuItems(mk.Favorites[m_SelectedFav]);
							}
							//
							if (mk.Favorites[m_SelectedFav] != null)
							{
								// For a labeled favorite, the icon file from mk[1, n] is loaded
								// into the preview box. A missing file throws and ends up in the
								// catch below.
								if (mk.Favorites[m_SelectedFav].Label != "")
								{
									HandheldKey hand = mk[1, m_SelectedFav];
									if (hand != null && hand.IconPath.Length > 0)
									{
										pictureBox1.Image = Image.FromFile(hand.IconPath);
									}
								}
							}
						}
					}
				}
				//
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Ex - nilesXGridSeq_GridMouseDown: " + ex.Message + ":" + m_SelectedMasterKey);
			}
		}

		/// <summary>
		/// Runs after the label cell is edited. It creates the favorite if it is null and stores
		/// the edit box text as its label. It then calls CompactFavoriteSequenceList and redraws
		/// every row. The sender must be a ListBoxVirtual, or the cast throws.
		/// </summary>
		private void nilesXGridSeq_GridTextBoxModified(object sender)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					if (mk.Favorites[m_SelectedFav] == null)
					{
						mk.CreateFavoriteKey(m_SelectedFav);
					}
					ListBoxVirtual b = (ListBoxVirtual)sender;
					mk.Favorites[m_SelectedFav].Label = b.TxtBox.Text;
					mk.CompactFavoriteSequenceList();
					DisplaySelectedMasterKeyFavSeqList();
					MSU.m_bModify = true;
				}
			}
		}

		/// <summary>
		/// Loads the favorite's sequence into the shared sequence editor and shows it. This handler
		/// leaves m_SelectedFav set. The editor's m_UpdateSequenceText callback,
		/// DisplaySelectedMasterKeyFavSeq, reads that field to know which row to redraw.
		/// </summary>
		private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					if (mk.Favorites[m_SelectedFav] != null &&
						mk.Favorites[m_SelectedFav].Sequence != null &&
						mk.Favorites[m_SelectedFav].Label != "" &&
						m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
					{
						//
						m_pMainForm.m_SeqEditor.GetSeqToEdit(mk.Favorites[m_SelectedFav].Sequence);
						m_pMainForm.m_SeqEditor.Show();
						MSU.m_bModify = true;
					}
				}
			}
			nilesXGridSeq.ContextMenuStrip = null;
		}

		/// <summary>
		/// Calls InsertSequence for the chosen favorite and relabels it "????". In Label mode, a
		/// label containing "??" on a non-empty sequence keeps Next disabled until the user renames
		/// it.
		/// </summary>
		private void toolStripMenuItem_Insert_Click(object sender, EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					if (mk.Favorites[m_SelectedFav] != null && mk.Favorites[m_SelectedFav].Label != "")
					{
						mk.InsertSequence(m_SelectedFav);
						mk.Favorites[m_SelectedFav].Label = "????";
						DisplaySelectedMasterKeyFavSeqList();
						MSU.m_bModify = true;
					}
				}
			}
			m_SelectedFav = -1;
			nilesXGridSeq.ContextMenuStrip = null;

		}

		/// <summary>
		/// Empties the favorite's sequence but keeps its label. The removed items are first copied
		/// into MainForm.m_SavedSequence, so Paste Seq. can put them back. Only this one row is
		/// redrawn.
		/// </summary>
		private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					if (mk.Favorites[m_SelectedFav] != null && mk.Favorites[m_SelectedFav].Label != "")
					{
						MainForm.m_SavedSequence.Clear();
						MainForm.m_SavedSequence.Copy(mk.Favorites[m_SelectedFav].Sequence);
						mk.Favorites[m_SelectedFav].Sequence.Clear();
						DisplayFavoriteSequence(m_SelectedFav, mk);
						MSU.m_bModify = true;
					}
				}
			}
			m_SelectedFav = -1;
			nilesXGridSeq.ContextMenuStrip = null;
			SetEnableDissableButtonNext();
		}

		/// <summary>
		/// Replaces the contents of the shared MainForm.m_SavedSequence buffer with a copy of this
		/// favorite's sequence.
		/// </summary>
		private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					MainForm.m_SavedSequence.Clear();
					MainForm.m_SavedSequence.Copy(mk.Favorites[m_SelectedFav].Sequence);
				}
			}
			m_SelectedFav = -1;
			nilesXGridSeq.ContextMenuStrip = null;
		}

		/// <summary>
		/// Replaces the favorite's sequence with a copy of MainForm.m_SavedSequence, which Copy
		/// Seq. and Delete Seq. fill.
		/// </summary>
		private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					mk.Favorites[m_SelectedFav].Sequence.Clear();
					mk.Favorites[m_SelectedFav].Sequence.Copy(MainForm.m_SavedSequence);
					DisplaySelectedMasterKeyFavSeqList();
					MSU.m_bModify = true;
				}
			}
			m_SelectedFav = -1;
			nilesXGridSeq.ContextMenuStrip = null;
		}

		/// <summary>
		/// Clears the sequence, label and icon path, then compacts the list and redraws all rows.
		/// </summary>
		private void toolStripMenuItem_DeleteRow_Click(object sender, EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					mk.Favorites[m_SelectedFav].Sequence.Clear();
					mk.Favorites[m_SelectedFav].Label = "";
					mk.Favorites[m_SelectedFav].IconPath = "";
					mk.CompactFavoriteSequenceList();
					DisplaySelectedMasterKeyFavSeqList();
					MSU.m_bModify = true;
				}
			}
			m_SelectedFav = -1;
			nilesXGridSeq.ContextMenuStrip = null;
		}

		/// <summary>
		/// Allows a copy drop only onto column 2 of a row whose favorite has a label, and only when
		/// the source permits Copy. The test AllowedEffect == (AllowedEffect | Copy) is true
		/// exactly when the Copy bit is set. Every other position shows no-drop.
		/// </summary>
		private void nilesXGridSeq_GridDragOver(object sender, DragEventArgs e)
		{
			int iSelectedRow = -1;
			int iSelectedColumn = -1;
			//
			try
			{
				Point pointScreen = new Point();
				pointScreen.X = Control.MousePosition.X;
				pointScreen.Y = Control.MousePosition.Y;
				//
				nilesXGridSeq.GetRowColumnFromPoint(pointScreen, ref iSelectedRow, ref iSelectedColumn);
				//
				e.Effect = DragDropEffects.None;
				//
				if (m_SelectedMasterKey > -1)
				{
					MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
					if (mk != null)
					{
						if (iSelectedRow != -1)
						{
							int iMakroIndex = iSelectedRow + 1;
							HandheldKey hand = mk.Favorites[iMakroIndex];
							if (hand != null)
							{
								if (hand.Label != "") //can not drop on a empty row
								{
									if (iSelectedColumn == 2 && (e.AllowedEffect == (e.AllowedEffect | DragDropEffects.Copy)))
									{
										e.Effect = DragDropEffects.Copy;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Ex - nilesXGridSeq_GridDragOver: " + ex.Message + ":" + m_SelectedMasterKey);
			}
		}

		/// <summary>
		/// Appends the dropped SeqItem to the target row's sequence. It sets m_SelectedFav to that
		/// favorite for the moment so DisplaySelectedMasterKeyFavSeq redraws that row, then clears
		/// it again.
		/// </summary>
		private void nilesXGridSeq_GridDragDrop(object sender, DragEventArgs e)
		{
			int iSelectedRow = -1;
			int iSelectedColumn = -1;
			//
			try
			{
				Point pointScreen = new Point();
				pointScreen.X = Control.MousePosition.X;
				pointScreen.Y = Control.MousePosition.Y;
				nilesXGridSeq.GetRowColumnFromPoint(pointScreen, ref iSelectedRow, ref iSelectedColumn);
				if (m_SelectedMasterKey > -1)
				{
					MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
					if (mk != null && iSelectedRow != -1)
					{
						int iMakroIndex = iSelectedRow + 1;
						HandheldKey hand = mk.Favorites[iMakroIndex];
						if (hand != null)
						{
							Sequence seq = hand.Sequence;
							if (seq != null)
							{
								SeqItem newSeqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
								seq.AddItem(newSeqItem);
								m_SelectedFav = iSelectedRow + 1;
								DisplaySelectedMasterKeyFavSeq();
								m_SelectedFav = -1;
								MSU.m_bModify = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Ex - nilesXGridSeq_GridDragDrop: " + ex.Message + ":" + m_SelectedMasterKey);
			}
		}

		/// <summary>
		/// Load and Save both pass an empty name, so the dialog opens with no file preselected.
		/// </summary>
		private void nilesButtonLoad_Click(object sender, EventArgs e)
		{
			ReadFavoritesFromFile("");
		}

		private void nilesButtonSave_Click(object sender, EventArgs e)
		{
			SaveFavoritesToFile("");
		}
		//
		private void DisplaySelectedMasterKeyFavSeqList()
		{
			// Clears the grid, then redraws favorites 1 to m_MaxFavoritesToDisplay of the selected
			// key. With no key selected the grid stays empty. The Next button is rechecked in
			// either case.
			IF4CommonFunctions.ClearGrid(ref this.nilesXGridSeq, 0, 0, 1);
			//
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null)
				{
					for (int i = 1; i <= m_MaxFavoritesToDisplay; i++)
					{
						DisplayFavoriteSequence(i, mk);
					}
				}
			}
			SetEnableDissableButtonNext();
		}

		private void SetDisplayModeForSelectedMasterKeyFavSeqList(int displayMode)
		{
			// Sets DisplayMode on each favorite of the selected key within the visible range. Null
			// favorites are skipped, not created.
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null)
				{
					for (int i = 1; i <= m_MaxFavoritesToDisplay; i++)
					{	
						HandheldKey hk = mk.Favorites[i];
						if (hk != null)
						{
							hk.DisplayMode = displayMode;
						}
					}
				}
			}
		}

		private void DisplaySelectedMasterKeyFavSeq()
		{
			// Redraws one row, the favorite in m_SelectedFav. Callers from outside this class must
			// set that field first.
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && m_SelectedFav > -1)
				{
					DisplayFavoriteSequence(m_SelectedFav, mk);
				}
			}
		}

		/// <summary>
		/// Builds one grid row. Column 0 holds the number and column 1 the label plus icon image.
		/// Column 2 holds the items converted by ConvertSeqItemToString and joined by commas, so
		/// items A and B give "A,B". A null favorite yields a numbered empty row. Numbers outside
		/// 1..m_MaxFavoritesToDisplay are ignored.
		/// </summary>
		private void DisplayFavoriteSequence(int favNum, MasterKey mk)
		{
			string strTemp = "";
			string strTemp1 = "";
			string strSeqNum = "";
			string strLabel = "";
			Image img = null;
			//
			if (mk == null) return;
			if (favNum < 1 || favNum > m_MaxFavoritesToDisplay) return;

			HandheldKey hk = mk.Favorites[favNum];
			if (hk != null)
			{
				strLabel = hk.Label;
				if (hk.Sequence == null || hk.Sequence.Count == 0)
				{
					strTemp1 = "";
				}
				else
				{
					for (int i = 0; i < hk.Sequence.Count; i++)
					{
						strTemp = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, (SeqItem)hk.Sequence[i]);
						//
						if (strTemp1 == "")
						{
							strTemp1 = strTemp;
						}
						else
						{
							strTemp1 = strTemp1 + "," + strTemp;
						}
					}
				}
				//
				if (File.Exists(hk.IconPath) == true)
				{
					// The icon is loaded only when the path names an existing file, so a stale
					// path simply shows no image.
					img = Image.FromFile(hk.IconPath);
				}
			}
			//
			strSeqNum = favNum.ToString();
			nilesXGridSeq.SetItemText(favNum - 1, 0, strSeqNum);
			nilesXGridSeq.SetItemText(favNum - 1, 1, strLabel);
			nilesXGridSeq.SetItemText(favNum - 1, 2, strTemp1);
			nilesXGridSeq.SetItemImage(favNum - 1, 1, img);
			SetEnableDissableButtonNext();
		}

		/// <summary>
		/// Opens a dialog in the Customer Files folder under the current directory. On OK the file
		/// is read into the selected key and the data is marked modified. Any error, including an
		/// XML parse failure in LoadFromXMLfile, is shown in a message box.
		/// </summary>
		private void ReadFavoritesFromFile(string fileName)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory + "\\Customer Files";
			openFileDialog1.Filter = "IC2 Sequence Files (*.icf)|*.icf|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.FileName = fileName;

			try
			{
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					m_strCurrentFile = openFileDialog1.FileName;
					LoadFromXMLfile(m_strCurrentFile);
					MSU.m_bModify = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void SaveFavoritesToFile(string fileName)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.InitialDirectory = System.Environment.CurrentDirectory + "\\Customer Files";
			saveFileDialog1.Filter = "ICS Sequence Files (*.icf)|*.icf|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.FileName = fileName;

			try
			{
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// Removes any existing file at the chosen path before SaveToXMLfile creates it
					// anew.
					File.Delete(saveFileDialog1.FileName);
					SaveToXMLfile(saveFileDialog1.FileName);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void SaveToXMLfile(string path)
		{
			// The key comes from GetSelectedMasterKey, which may pick the first valid key when
			// none is selected. The file holds a MasterKeyFavoriteList root with the key's
			// favorites inside, indented two spaces. With no usable key, nothing is written.
			int iSelectedMakro = GetSelectedMasterKey();
			if (iSelectedMakro > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[iSelectedMakro];
				if (mk != null)
				{
					int ikeyLabelType = 0;
					string indent = "  ";

					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.IndentChars = indent;

					using (XmlWriter writer = XmlWriter.Create(path, settings))
					{
						writer.WriteStartElement("MasterKeyFavoriteList");
						mk.WriteXMLFavorites(writer, ref ikeyLabelType);
						writer.WriteEndElement();
						writer.Flush();
					}
				}
			}
		}

		/// <summary>
		/// Reads the whole file and parses it with XmlResolver set to null. The file is accepted
		/// only if its root element is MasterKeyFavoriteList; otherwise nothing changes. Favorites
		/// are parsed into a temporary MasterKey, copied into the selected key along with that
		/// key's own component port, and the file's ShowIcons flag is adopted.
		/// </summary>
		private void LoadFromXMLfile(string path)
		{
			int iSelectedMakro = GetSelectedMasterKey();
			if (iSelectedMakro > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[iSelectedMakro];
				if (mk != null)
				{
					string sText = "";
					// Read the XML into a string.
					StreamReader reader = new StreamReader(path);
					sText = reader.ReadToEnd();
					reader.Close();

					XmlDocument xml = new XmlDocument();
					xml.XmlResolver = null;
					xml.LoadXml(sText);
					XmlNode xn = xml.DocumentElement;
					if (xn.Name == "MasterKeyFavoriteList")
					{
						MasterKey mkTemp = new MasterKey(MSUDS);
						mkTemp.ReadXMLFavorites(xn);
						int iComponentNum = mk.ComponentPort;
						mk.CopyFavoriteList(mkTemp, (byte)iComponentNum);
						mk.ShowIcons = mkTemp.ShowIcons;

						DisplaySelectedMasterKeyFavSeqList();
						SetRadioButtonsForSelectedMasterKey();
					}
				}
			}
		}

		/// <summary>
		/// Picks an image from the Picture Files folder, previews it and stores its path on the
		/// selected favorite. The favorite is created if it is null. An unlabeled favorite gets
		/// "????", because the menu and drag handlers require a non-empty label. Display mode is
		/// then set to icon only.
		/// </summary>
		private void toolStripMenuItem_ChangeIcon_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory + "\\Picture Files";
			openFileDialog1.Filter = "Icon Files (*.jpg)|*.jpg|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			try
			{
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					Image img = Image.FromFile(openFileDialog1.FileName);
					pictureBox1.Image = img;
					//
					if (m_SelectedMasterKey > -1)
					{
						MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
						if (m_SelectedFav > -1)
						{
							HandheldKey hand = mk[1, m_SelectedFav];
							if (hand == null)
							{
								mk.CreateFavoriteKey(m_SelectedFav);
								hand = mk[1, m_SelectedFav];
							}
							if (hand.Label == "")
							{
								hand.Label = "????";
							}
							hand.IconPath = openFileDialog1.FileName;
							mk.CompactFavoriteSequenceList();
							hand.DisplayMode = (int)EnFavDisplayMode.SHOW_ICON_ONLY;
							DisplaySelectedMasterKeyFavSeqList();
							MSU.m_bModify = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Switches column 1 to images and shows the icon preview. Icon mode is stored on the key
		/// and on each visible favorite before the redraw. The change is flagged as a modification
		/// only while detection is on.
		/// </summary>
		private void radioButtonIcons_Click(object sender, EventArgs e)
		{
			nilesXGridSeq.SetColumnType(1, TypeColumn.IMAGE);
			panel_Icon.Visible = true;

			SetIconFlagInMasterKey(true);
			SetDisplayModeForSelectedMasterKeyFavSeqList((int)EnFavDisplayMode.SHOW_ICON_ONLY);
			DisplaySelectedMasterKeyFavSeqList();

			if (MSU.m_bEnableModfiyDetection == true)
			{
				MSU.m_bModify = true;
			}
			this.SetEnableDissableButtonNext();
		}

		private void radioButtonText_Click(object sender, EventArgs e)
		{
			// Label-mode counterpart of the Icons handler. Its redraw already rechecks the Next
			// button.
			nilesXGridSeq.SetColumnType(1, TypeColumn.EDIT);
			panel_Icon.Visible = false;

			SetIconFlagInMasterKey(false);
			SetDisplayModeForSelectedMasterKeyFavSeqList((int)EnFavDisplayMode.SHOW_LABEL_ONLY);
			DisplaySelectedMasterKeyFavSeqList();

			if (MSU.m_bEnableModfiyDetection == true)
			{
				MSU.m_bModify = true;
			}
		}

		private void SetIconFlagInMasterKey(bool flag)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null)
				{
					mk.ShowIcons = flag;
				}
			}
		}

		private void SetRadioButtonsForSelectedMasterKey()
		{
			// Brings the radio buttons, column type and preview panel in line with the key's
			// ShowIcons flag. Icon mode is shown only with IREMOTE_TS; otherwise Label is checked.
			// Load and Save are enabled only for a key that IsNonCiNetMKValid accepts.
			if (m_SelectedMasterKey > -1)
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (IF4CommonFunctions.IsNonCiNetMKValid(mk))
				{
					if (mk.ShowIcons == true && usingIRemoteTS)
					{
						radioButtonIcons.Checked = true;
						nilesXGridSeq.SetColumnType(1, TypeColumn.IMAGE);
						panel_Icon.Visible = true;
					}
					else
					{
						radioButtonIcons.Checked = false;
						nilesXGridSeq.SetColumnType(1, TypeColumn.EDIT);
						panel_Icon.Visible = false;
					}
					radioButtonText.Checked = !radioButtonIcons.Checked;

					this.nilesButtonLoad.Enabled = true;
					this.nilesButtonSave.Enabled = true;
				}
				else
				{
					this.nilesButtonLoad.Enabled = false;
					this.nilesButtonSave.Enabled = false;
				}
			}
			else
			{
				this.nilesButtonLoad.Enabled = false;
				this.nilesButtonSave.Enabled = false;
			}
		}

		private void nilesXGridSeq_GridKeyDown(object sender, KeyEventArgs e)
		{
			// Keeps m_SelectedFav in step with arrow-key moves, using SelectedIndex to stop at the
			// ends of the grid. With 20 rows and SelectedIndex 19, Down leaves the field
			// unchanged.
			switch (e.KeyCode)
			{
				case (Keys.Down):
					if (nilesXGridSeq.MaxRowDesign - 1 > nilesXGridSeq.SelectedIndex)
					{
						m_SelectedFav = m_SelectedFav + 1;
					}
					break;
				case (Keys.Up):
					if (nilesXGridSeq.SelectedIndex > 0)
					{
						m_SelectedFav = m_SelectedFav - 1;
					}
					break;
			}
		}
		///<summary>
		///Enables the next button if All the icon and label support icons,labels
		///</summary>
		private void SetEnableDissableButtonNext()
		{
			// Scans favorites 1..m_MaxFavoritesToDisplay of every master key. In icon mode, a
			// favorite with items but no icon path blocks Next unless the key's port type is NONE.
			// In label mode, a favorite with items and an empty label or one containing "??"
			// blocks it; for example, "????" with two items disables Next. Empty or null favorites
			// never block.
			bool bEnableButton = true;
			for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
			{
				MasterKey mk = MSUDS.MasterKeys[i];
				if (mk != null)
				{
					for (int j = 1; j <= m_MaxFavoritesToDisplay; j++)
					{
						HandheldKey hk = mk.Favorites[j];
						if (mk.ShowIcons)
						{
							if ((hk != null && hk.Sequence != null) && (hk.Sequence.Count > 0 && hk.IconPath == "") && (mk.ComponentPortType != EnPortType.NONE))
							{
								bEnableButton = false;
							}
						}
						else
						{
							if ((hk != null && hk.Sequence != null) && (hk.Sequence.Count > 0))
							{
								if (hk.Label == "" || (hk.Label.IndexOf("??") > -1 ))
								{
									bEnableButton = false;
								}
							}
						}
					}
				}
			}
			MainForm.EnableDissableButtonNext(bEnableButton);
		}
	}
}
