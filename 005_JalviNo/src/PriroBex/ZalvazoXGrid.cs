/*
 * Presents a multi-column grid on top of an owner-drawn ListBoxVirtual. Each list item is a
 * RowItem holding its cells as one tab-terminated string, plus an optional object, an image and a
 * disabled flag. Column layout, row height and whether row 0 is a header come from a configuration
 * string that UtilColumn parses into ColumnItem objects, which draw the cells and host the edit
 * controls. Most design property setters rerun BuildColumns, which discards and recreates every
 * row. Mouse and key events from the list box are mapped to a row and column by summing column
 * widths, checked against disabled rows, and raised again through the grid's own events. Selection
 * changes skip disabled rows in the direction of travel, and painting switches between an
 * off-screen DoubleBuffer and direct drawing through the list box's BlockEraseBackGnd flag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PriroBex
{
	public class ZalvazoXGrid : System.Windows.Forms.UserControl
	{
		#region Declaration

		#region Declaration Delegates and Events

		/// <summary>
		/// Backing delegate for m_SelIndexChanged. listBox_SelectedIndexChanged invokes it with the
		/// selected RowItem and its index, and only once a selection on an enabled row has been
		/// accepted.
		/// </summary>
		private SelectedIndexDeleg m_SelIndexChangedHandler = null;		
		public event SelectedIndexDeleg m_SelIndexChanged
			{
				add		{ m_SelIndexChangedHandler += value; }
				remove	{ m_SelIndexChangedHandler -= value; }
			}

		/// <summary>
		/// The pointer and drag events below use the inner ListBoxVirtual as sender, after its Name
		/// has been overwritten with this grid's Name, so a handler shared by several grids can
		/// tell them apart by the sender's name.
		/// </summary>
		private SelectedClickDeleg m_GridClicked;
		public event SelectedClickDeleg GridClick
			{
				add		{ m_GridClicked += value; }
				remove	{ m_GridClicked -= value; }
			}

		private SelectedClickDeleg m_GridDoubleClicked;
		public event SelectedClickDeleg GridDoubleClick
			{
				add		{ m_GridDoubleClicked += value; }
				remove	{ m_GridDoubleClicked -= value; }
			}

		private SelectedMouseDeleg m_GridMouseDown;
		public event SelectedMouseDeleg GridMouseDown
			{
				add		{ m_GridMouseDown += value; }
				remove	{ m_GridMouseDown -= value; }
			}


		private SelectedMouseDeleg m_GridMouseUp;
		public event SelectedMouseDeleg GridMouseUp
			{
				add		{ m_GridMouseUp += value; }
				remove	{ m_GridMouseUp -= value; }
			}

		private SelectedDragDropDeleg m_GridDragDrop;
		public event SelectedDragDropDeleg GridDragDrop
			{
				add		{ m_GridDragDrop += value; }
				remove	{ m_GridDragDrop -= value; }
			}

		private SelectedDragDropDeleg m_GridDragOver;
		public event SelectedDragDropDeleg GridDragOver
			{
				add		{ m_GridDragOver += value; }
				remove	{ m_GridDragOver -= value; }
			}

		private SelectedClickDeleg m_GridMouseEnter;
		public event SelectedClickDeleg GridMouseEnter
			{
				add		{ m_GridMouseEnter += value; }
				remove	{ m_GridMouseEnter -= value; }
			}

		private SelectedClickDeleg m_GridMouseLeave;
		public event SelectedClickDeleg GridMouseLeave
			{
				add		{ m_GridMouseLeave += value; }
				remove	{ m_GridMouseLeave -= value; }
			}

		/// <summary>
		/// Raised only from SetTextBoxModified, which also stores the edited cell in the list box
		/// Tag as "row,column".
		/// </summary>
		private ModifyDeleg m_nfGridTextBoxModified;
		public event ModifyDeleg GridTextBoxModified
			{
				add		{ m_nfGridTextBoxModified += value; }
				remove	{ m_nfGridTextBoxModified -= value; }
			}

		/// <summary>
		/// Raised from SetCheckBoxModified, which EnableControls calls right after a mouse-down
		/// toggles a CHECK_BOX cell.
		/// </summary>
		private ModifyDeleg m_nfGridCheckBoxModified;
		public event ModifyDeleg GridCheckBoxModified
		{
			add		{ m_nfGridCheckBoxModified += value; }
			remove	{ m_nfGridCheckBoxModified -= value; }
		}

		/// <summary>
		/// Raised by listBox_KeyDown for Up, Down and every other key, and for F2 only when the
		/// selected row is enabled.
		/// </summary>
		private SelectedKeyDownDeleg m_GridKeyDown;
		public event SelectedKeyDownDeleg GridKeyDown
		{
			add		{ m_GridKeyDown += value; }
			remove	{ m_GridKeyDown -= value; }
		}

		#endregion Declaration Delegates and Events

		/// <summary>
		/// Direction of a selection change relative to m_iPrevSelectedIndex. It decides whether the
		/// search for an enabled row runs forward or backward; NONE means the index did not move.
		/// </summary>
		public enum EnGridDirection 
		{
			NONE = 0,
			UP,
			DOWN,		
		}
		/// <summary>
		/// Cell separator: each cell in RowItem.m_strData is followed by one tab, so a blank row in
		/// a three-column grid is exactly three tabs.
		/// </summary>
		public readonly char TAB_KEY = '\t';

		bool m_bDoubleBufferingEnabled = true;
		/// <summary>
		/// Height handed to every item in listBox_MeasureItem; BuildColumns replaces it with the
		/// row height read from the configuration.
		/// </summary>
		int  m_iItemHeight = 24;

		public ListBoxVirtual	m_ListBox;

		/// <summary>
		/// Off-screen surface for the list box. DrawListBoxItem paints into its BufferGraph when
		/// buffering is on, and Render then puts the result on screen.
		/// </summary>
		private DoubleBuffer		m_DoubleBuffer;
		private Color				m_clEdgeColor = Color.Navy;
		private IContainer			m_Components;
		private bool			    m_bEnableSelected = true;
		private bool				m_bEnableMouseWheel = true;
		private bool				m_bHeader;

		Color				m_clBkgrndHeaderRegion	= Color.LemonChiffon;
		Font				m_fnFontHeader			= new Font (FontFamily.GenericSansSerif, 12, FontStyle.Bold );
		Color				m_clFrgndHeader			= Color.Black;
		ContentAlignment	m_enAlignTextHeader		= ContentAlignment.MiddleCenter;
		bool				m_bHeaderWrap			= true;

		Color				m_clBkgrndColumnRegion		= Color.White;
		Font				m_fnFontColumn				= new Font (FontFamily.GenericSansSerif, 10, FontStyle.Regular );
		Color				m_clFrgndColumn				= Color.Black;
		ContentAlignment	m_enAlignTextColumn			= ContentAlignment.MiddleCenter;
		Color				m_clBkgrndColumnSelRegion	= Color.Orange;

		/// <summary>
		/// Number of data rows, header excluded, that BuildColumns recreates. AddRow raises it
		/// whenever the real row count exceeds it, and RemoveRows sets it back to zero.
		/// </summary>
		int					m_iMaxRowDesign				= 0;
		/// <summary>
		/// Parsed by UtilColumn.GetColumnList into the column list, the row height and the header
		/// flag.
		/// </summary>
		public string		m_strConfig					= "24!0!0!";

		private bool					m_bEnableDrag		= false;
		private bool				m_bEnableDrop			= false;
		private BorderStyle m_enBorderStyle = BorderStyle.Fixed3D;
		private SelectionMode m_enSelMode = SelectionMode.One;
		private bool			m_bColumnWrap			= true;
		/// <summary>
		/// ColumnItem objects in display order. Its Count is the cell count used everywhere to
		/// split and rejoin row strings.
		/// </summary>
		private ArrayList		m_aColumnList			= null;
		/// <summary>
		/// Last selection the grid accepted. It is the reference for the direction of the next
		/// change, and the index put back when a disabled row gets picked.
		/// </summary>
		private int				m_iPrevSelectedIndex	= -1;
		/// <summary>
		/// One-based column opened by F2, because listBox_KeyDown passes this value minus one; -1
		/// turns F2 editing off.
		/// </summary>
		private int				m_iColumnEditWithF2		= -1;
		/// <summary>
		/// Set to true only around the SetItemText call in SetHeaderColumnText, so that SetItemText
		/// lets a write to the header row through.
		/// </summary>
		private bool bForzeWriteInHeader					= false;
		/// <summary>
		/// Column of the last click or double click (-1 outside every column), also moved by
		/// enableEditColumn. Up and Down only reopen an editor in this column.
		/// </summary>
		public int selectedColumn							= 0;
		#endregion Declaration

		public ZalvazoXGrid()
		{
			// InitializeComponent must come first because BuildColumns fills m_ListBox.
			// BuildColumns can run before m_DoubleBuffer exists because it only ever sets
			// UseDoubleBuffering to false, which never touches the buffer; ResizeComponets at the
			// end does need it.
			InitializeComponent();
			BuildColumns();

			// Sorting stays off so an item's list index is its row number and the header stays at
			// index 0. The variable owner-draw mode is what makes MeasureItem and DrawItem fire.
			m_ListBox.Sorted	= false;
			m_ListBox.DrawMode	= DrawMode.OwnerDrawVariable;

			m_ListBox.DrawItem				+= new DrawItemEventHandler(listBox_DrawItem);
			m_ListBox.MeasureItem			+= new MeasureItemEventHandler(listBox_MeasureItem);
			m_ListBox.SelectedIndexChanged	+= new EventHandler(listBox_SelectedIndexChanged);
			// These are ListBoxVirtual's own notifications: the update one switches to direct
			// drawing, and the repaint one runs a buffered repaint.
			m_ListBox.m_fnUpdateEv			+= new EventHandler(listBox_UpdateEv);
			m_ListBox.m_fnRepaintControls	+= new EventHandler(listBox_RepaintControls);
			m_ListBox.Click					+= new EventHandler(listBox_Click);
			m_ListBox.DoubleClick			+= new EventHandler(listBox_DoubleClick);
			m_ListBox.MouseDown				+= new MouseEventHandler(listBox_MouseDown);
			m_ListBox.MouseUp				+= new MouseEventHandler(listBox_MouseUp);
			m_ListBox.DragDrop				+= new DragEventHandler(listBox_DragDrop);
			m_ListBox.DragOver				+= new DragEventHandler(listBox_DragOver);
			m_ListBox.LostFocus				+= new EventHandler(listBox_LostFocus);
			m_ListBox.MouseEnter			+= new EventHandler(listBox_MouseEnter);
			m_ListBox.MouseLeave			+= new EventHandler(listBox_MouseLeave);
			m_ListBox.KeyDown				+= new KeyEventHandler(listBox_KeyDown);
			this.Paint						+= new PaintEventHandler(ColorListBox_Paint);
			m_DoubleBuffer = new DoubleBuffer(m_ListBox);
			m_iPrevSelectedIndex			= -1;
			m_iColumnEditWithF2				= -1;
			ResizeComponets();
		}

		#region Procedures and Functions

		#region Properties
		
		// ****************************************************************
		// General Grid Design
		// ****************************************************************
		[Category("General Grid Design")]
		public int MaxColumDesign
			{
				get	{ return m_aColumnList.Count; }
			}

		[Category("General Grid Design")]
		public int MaxRowDesign
			{
				get	{ return m_iMaxRowDesign; }
				set	{
							// Like the other design setters that call BuildColumns, this throws
							// away every existing row, so any cell text, objects, images and
							// disabled flags set earlier are lost.
							m_iMaxRowDesign = value;
							BuildColumns(); 
						}
			}


		[Category("General Grid Design")]
		public Color	EdgeColor
			{
				get	{ return m_clEdgeColor; }
				set	{ m_clEdgeColor = value;
					  BuildColumns(); }
			}

		[Category("General Grid Design")]
		public bool		EnableMouseWheel 
			{ 
				get	{ return m_bEnableMouseWheel; }
				set	{ m_bEnableMouseWheel = value;
					  m_ListBox.EnableMouseWheel = m_bEnableMouseWheel; }
			}

		[Category("General Grid Design")]
		public bool		ShowSelected 
			{ 
				get	{ return m_bEnableSelected; }
				// Read only while drawing. When false, rows are never painted as selected, though
				// the selection itself still changes; no repaint is requested here.
				set	{ m_bEnableSelected = value;	}
			}

		[Category("General Grid Design")]
		public bool EnableDrag 
			{ 
				get	{ return m_bEnableDrag; }
				set	{ m_bEnableDrag = value; }
			}

		[Category("General Grid Design")]
		public bool EnableDrop 
			{ 
				get	{ return m_bEnableDrop; }
				set
				{	
					m_bEnableDrop			= value; 
					// The list box only raises DragOver and DragDrop while AllowDrop is on.
					m_ListBox.AllowDrop		= m_bEnableDrop; 
				}
			}
		
		// ****************************************************************
		// Header Grid Design
		// ****************************************************************
		[Category("Header Grid Design")]
		public Color	HeaderBackColorRegion
			{
				get	{ return m_clBkgrndHeaderRegion;  }
				set
				{
					m_clBkgrndHeaderRegion  = value;
					BuildColumns();
				}
			}
		[Category("Header Grid Design")]
		public Color	HeaderForeColor
			{
				get	{ return m_clFrgndHeader; }
				set
				{
					m_clFrgndHeader = value;
					BuildColumns();
				}
			}
		[Category("Header Grid Design")]
		public Font		HeaderFont
			{
				get	{ return m_fnFontHeader; }
				set
				{ 
					m_fnFontHeader = value;
					BuildColumns();
				}
			}
		[Category("Header Grid Design")]
		public ContentAlignment HeaderAlignText
			{
				get	{ return m_enAlignTextHeader; }
				set
				{
					m_enAlignTextHeader = value;
					BuildColumns();
				}
			}
		[Category("Header Grid Design")]
		public bool		HeaderWrap
			{
				get	{ return m_bHeaderWrap; }
				set
				{
					m_bHeaderWrap = value;
					BuildColumns();
				}
			}

		// ****************************************************************
		// Column Grid Design
		// ****************************************************************
		[Category("Column Grid Design")]
		public Color	ColumnBackColorRegion
			{
				get	{ return m_clBkgrndColumnRegion;  }
				set
				{
					m_clBkgrndColumnRegion  = value;
					BuildColumns();
				}
			}
		[Category("Column Grid Design")]
		public Color	ColumnForeColor
			{
				get	{ return m_clFrgndColumn; }
				set
				{
					m_clFrgndColumn = value;
					BuildColumns();
				}
			}
		[Category("Column Grid Design")]
		public Font		ColumnFont
			{
				get	{ return m_fnFontColumn; }
				set
				{ 
					m_fnFontColumn = value;
					BuildColumns();
				}
			}
		[Category("Column Grid Design")]
		public ContentAlignment ColumnAlignText
			{
				get	{ return m_enAlignTextColumn; }
				set
				{
					m_enAlignTextColumn = value;
					BuildColumns();
				}
			}

		[Category("Column Grid Design")]
		public bool		ColumnWrap
			{
				get	{ return m_bColumnWrap; }
				set
				{
					m_bColumnWrap = value;
					BuildColumns();
				}
			}

		[Category("Column Grid Design")]
		public int		EditColumnWithF2
		{
			get	{ return m_iColumnEditWithF2; }
			// Values at or above the column count are clamped to it, which as a one-based number
			// is the last column: with three columns, 5 becomes 3 and F2 opens column index 2. The
			// clamp uses the columns present now and is not reapplied after a rebuild.
			set	{ if( value < m_aColumnList.Count ) m_iColumnEditWithF2 = value;
				  else m_iColumnEditWithF2 = m_aColumnList.Count; }
		}
		
		// ****************************************************************
		// Column Selected
		// ****************************************************************
		[Category("Column Selected Grid Design")]
		public Color	ColumnSelectedBackColorRegion
			{
				get	{ return m_clBkgrndColumnSelRegion;  }
				set
				{
					m_clBkgrndColumnSelRegion  = value;
					BuildColumns();
				}
			}
		// ****************************************************************
		// Grid Design (Generate a List of Columns)
		// ****************************************************************
		[Category("Grid Design")]
		[Editor(typeof(XGridConfigValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string	GridDesign
			{
				get	{ 
						return m_strConfig;
					}
				set	{
						// XGridConfigValueEditor supplies the designer UI for this string; any
						// change rebuilds the columns and all rows.
						m_strConfig = value;
						BuildColumns();
					}
			}

		#endregion Properties
		#region Utility Functions

		/// <summary>
		/// Remove only RowItem
		/// </summary>
		public void RemoveRows()
		{
			// With zero design rows, the rebuild leaves only the header row, if the configuration
			// has one.
			m_iMaxRowDesign = 0;
			BuildColumns();
		}

		/// <summary>
		/// Adding a Rows
		/// </summary>
		public void AddRow()
		{
			// Appends one blank row, then keeps the design count in step. With two design rows
			// already present, a third call makes RealRowsInList 3, which is greater than 2, so
			// m_iMaxRowDesign becomes 3 and a later rebuild recreates three rows. Inside
			// BuildColumns the real count never exceeds the design count, so it stays unchanged
			// there.
			AddingRow();

			int iRealRowsInList = RealRowsInList;
			if( iRealRowsInList > m_iMaxRowDesign)
				m_iMaxRowDesign++;
			// MaxRow counts data rows only; listBox_KeyDown uses it as the bound for Down-arrow
			// editing.
			m_ListBox.MaxRow = RealRowsInList;
		}

		private void AddingRow()
		{
			RowItem rowItem = new RowItem();
			for( int j = 0 ; j < m_aColumnList.Count ; j++ )
				rowItem.m_strData += TAB_KEY;

			// Switching to direct drawing before Items.Add makes the repaint caused by the add
			// draw on screen rather than into the buffer.
			UseDoubleBuffering = false;
			m_ListBox.Items.Add( rowItem );
			ResizeListBox();
		}

		public int MaxColumn
			{
				get { return m_aColumnList.Count ; }
			}

		public void Clean()
		{
			// The header row is skipped. Text and objects are cleared in place, but images and
			// disabled flags stay on each row.
			int iStartRow = 0;
			if( m_bHeader )
				iStartRow = 1;

			for( int i = iStartRow ; i < m_ListBox.Items.Count ; i++ )
			{
				RowItem rowItem = (RowItem)m_ListBox.Items[i];
				rowItem.m_oObj = null;
				rowItem.m_strData = "";
				for( int j = 0 ; j < m_aColumnList.Count ; j++ )
					rowItem.m_strData += TAB_KEY;
			}
			// Invalidate(false) repaints only the grid itself; its Paint handler then refreshes
			// the list box, which redraws the cells.
			this.Invalidate(false);
		}

		public void CleanItem( int row_index )
		{
			// Any index outside the list throws from the Items indexer, and there is no auto-grow
			// here.
			if( m_bHeader && row_index == 0 )
				return;

			RowItem rowItem = (RowItem)m_ListBox.Items[row_index];
			rowItem.m_oObj = null;
			rowItem.m_strData = "";
			for( int j = 0 ; j < m_aColumnList.Count ; j++ )
				rowItem.m_strData += TAB_KEY;
			this.Invalidate(false);
		}

		public void EnableRow( int row )
		{
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			rowItem.m_bDisable	= false;
			this.Invalidate(false);
		}

		public void DisableRow( int row )
		{
			// Disabled rows are passed to ColumnItem drawing, are skipped by selection, and ignore
			// click, mouse and drop events.
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			rowItem.m_bDisable	= true;
			this.Invalidate(false);
		}

		public bool IsRowEnabled( int row )
		{
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			return !rowItem.m_bDisable;
		}

		public void SetItemText( int row, int column, string text)
		{
			// The header row is write-protected unless bForzeWriteInHeader is set. Row indices are
			// list indices with the header included, and the list grows by at most one row: with
			// five items, row 5 appends a row and row 6 does nothing.
			if( m_bHeader && row == 0 && !bForzeWriteInHeader)
				return;
			if( row >= m_ListBox.Items.Count )
			{
				if( row == m_ListBox.Items.Count )
				{
					AddRow();
				}
				else
				{
					return;
				}
			}

			SettingText( row, column, text);
			this.Invalidate(false);
		}

		private void SettingText( int row, int column, string text )
		{
			// Splits the row into one entry per column, replaces one entry, and rejoins them with
			// a tab after each. If the entries are a and b, setting column 1 to x produces a, tab,
			// x, tab.
			string strBuffer = "";
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			ArrayList arrayData	= UtilColumn.GetDataList( rowItem.m_strData, m_aColumnList.Count );
			arrayData[column]	= text;
			//Concat 
			for( int i = 0 ; i < arrayData.Count ; i++ )
			{
				string strData = (string)arrayData[i];
				strBuffer = strBuffer + strData + TAB_KEY;
			}
			rowItem.m_strData = strBuffer;

		}

		public void SetItemObject( int row, object obj)
		{
			// Unlike the text and check setters, this never appends a row.
			if( m_bHeader && row == 0 )
				return;
			RowItem rowItem	= (RowItem)m_ListBox.Items[row];
			rowItem.m_oObj	= obj;
		}

		/// <summary>
		/// Set an Check
		/// </summary>
		public void SetItemCheck( int row, int column, bool check)
		{
			if( m_bHeader && row == 0 )
				return;
			if( row >= m_ListBox.Items.Count )
			{
				if( row == m_ListBox.Items.Count )
				{
					AddRow();
				}
				else
				{
					return;
				}
			}
			string strBuffer	= "";
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			ArrayList arrayData	= UtilColumn.GetDataList( rowItem.m_strData, m_aColumnList.Count );
			// Checked is stored as the text "1" and unchecked as an empty cell, so GetItemText
			// sees those same values.
			if( check )	arrayData[column]	= "1";
			else        arrayData[column]	= "";

			//Concat 
			for( int i = 0 ; i < arrayData.Count ; i++ )
			{
				string strData = (string)arrayData[i];
				strBuffer = strBuffer + strData + TAB_KEY;
			}

			rowItem.m_strData = strBuffer;
			this.Invalidate(false);
		}

		/// <summary>
		/// Toggle an Check
		/// </summary>
		public void ToggleItemCheck( int row, int column)
		{
			if( m_bHeader && row == 0 )
				return;
			if( row >= m_ListBox.Items.Count )
			{
				if( row == m_ListBox.Items.Count )
				{
					AddRow();
				}
				else
				{
					return;
				}
			}
			string strBuffer	= "";
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			ArrayList arrayData	= UtilColumn.GetDataList( rowItem.m_strData, m_aColumnList.Count );
			// Only an exact "1" or an empty cell flips; any other text is left as it is, although
			// the grid still repaints.
			if( (string)arrayData[column] == "1" ) arrayData[column] = "";
				else if( (string)arrayData[column] == "" )	arrayData[column] = "1";

			//Concat 
			for( int i = 0 ; i < arrayData.Count ; i++ )
			{
				string strData = (string)arrayData[i];
				strBuffer = strBuffer + strData + TAB_KEY;
			}

			rowItem.m_strData = strBuffer;
			this.Invalidate(false);
		}
		
		public object GetItemObject( int row )
		{
			// The header row, and any row at or beyond Count, give null.
			if( m_bHeader && row == 0 )
				return null;
			if( row < Count) 
			{
				RowItem rowItem	= (RowItem)m_ListBox.Items[row];
				return rowItem.m_oObj;
			}
			return null;
		}

		public string GetItemText( int row, int column )
		{
			if( m_bHeader && row == 0 )
				return "";
			if( row < Count) 
			{
				RowItem rowItem		= (RowItem)m_ListBox.Items[row];
				ArrayList arrayData	= UtilColumn.GetDataList( rowItem.m_strData, m_aColumnList.Count );
				return (string)arrayData[column];
			}
			return "";
		}

		public void SetHeaderColumnText( int column, string newName )
		{
			// Has no effect when the configuration has no header row.
			if( m_bHeader)
			{
				bForzeWriteInHeader = true;
				SetItemText(0, column, newName );
				bForzeWriteInHeader = false;
				this.Invalidate(false);
			}
		}

		public void GetRowColumnFromMousePosition( ref int row, ref int column)
		{
			// The point is converted with the grid's PointToClient but looked up with the list
			// box's IndexFromPoint. The two coordinate systems match because the list box sits at
			// 0,0 in the grid.
			Point mousePosition	= PointToClientXGrid(Control.MousePosition);
			int	  index			= IndexFromPointXGrid(mousePosition);
			row					= -1;
			column				= -1;
			Point p				= new Point();
			p.X = 0;
			p.Y = 0;
			// Each column spans from the previous running total, exclusive, to the new total,
			// inclusive. With widths 50 and 80, x=50 is column 0, x from 51 to 130 is column 1,
			// and x=0 or x above 130 leaves both outputs at -1.
			for( int i = 0 ; i < m_aColumnList.Count ; i++ )
			{
				ColumnItem colItem	= (ColumnItem)m_aColumnList[i];
				p.X = p.Y;
				p.Y = p.Y + colItem.m_iWidth;
				if( p.X < mousePosition.X && mousePosition.X <= p.Y )
				{
					row = index;
					column = i;
					break;
				}
			}
		}
		
		public void SetItemImage( int row, int column, Image image)
		{
			// The image belongs to the whole row: SettingImage ignores the column, and
			// DrawListBoxItem passes the same row image to every column's DrawText.
			if( m_bHeader && row == 0 && !bForzeWriteInHeader)
				return;
			if( row >= m_ListBox.Items.Count )
			{
				if( row == m_ListBox.Items.Count )
				{
					AddRow();
				}
				else
				{
					return;
				}
			}

			SettingImage( row, column, image); 
			this.Invalidate(false);
		}

		private void SettingImage( int row, int column, Image image )
		{
			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			rowItem.m_Image = image;
		}

		public void SetColumnType( int column, TypeColumn type )
		{
			// An out-of-range column throws from the ArrayList indexer. The new type lasts only
			// until BuildColumns recreates the columns from the configuration.
			ColumnItem col = (ColumnItem)m_aColumnList[column];
			if( col != null )
			{
				col.m_enType = type;
				this.Invalidate(false);
			}
		}

		public bool DoubleBufferingEnabled
			{
				get { return m_bDoubleBufferingEnabled; }
				set { m_bDoubleBufferingEnabled = value; }
			}

		private ListBox InternalListBox
			{
				get { return m_ListBox; }
			}
    
		public int SelectedIndex
			{
				get { return m_ListBox.SelectedIndex; }
				set {
						// Setting -1 clears the selection. Any other value selects the first
						// enabled non-header row at or after it: with the header at 0, row 1
						// disabled and row 2 enabled, both 0 and 1 select row 2. If no such row
						// exists, including for values at or beyond Count, the selection stays as
						// it was. Assigning m_ListBox.SelectedIndex runs
						// listBox_SelectedIndexChanged before m_iPrevSelectedIndex is updated
						// here.
						int iFind = -1;

						int iSelIndex = value;

						if(iSelIndex == -1 )
						{
							m_ListBox.SelectedIndex = iSelIndex;
							m_iPrevSelectedIndex	= iSelIndex;
							Invalidate();
							return;
						}
						int max = m_ListBox.Items.Count;
						for( int i = iSelIndex ; i < max ; i++ )
						{
							if( m_bHeader && i == 0 )
								continue;
							RowItem rowItem = (RowItem)m_ListBox.Items[i];
							if( !rowItem.m_bDisable )
							{
								iFind = i;
								break;
							}
						}

						if( iFind != -1)
						{
							m_ListBox.SelectedIndex = iFind;
							m_iPrevSelectedIndex	= iFind;
							Invalidate();
						}
					}
			}

		public ListBox.SelectedIndexCollection SelectedIndices
			{
				get	{ return m_ListBox.SelectedIndices; }
			}

		private bool UseDoubleBuffering
			{
				// Stored as the list box BlockEraseBackGnd flag. Turning it on first lets the
				// buffer check whether it must be rebuilt.
				get { return m_ListBox.BlockEraseBackGnd; }
    
				set
				{
					if (value)
						m_DoubleBuffer.CheckIfRefreshBufferRequired();

					m_ListBox.BlockEraseBackGnd = value;
				}
			}

        public int Count
			{
				get { return m_ListBox.Items.Count; }
			}

		/*****************************************************
		 * Summary:
		 * -------
		 * This function refreshes the listbox
		 *****************************************************/
		private void RefreshBox()
		{
			UseDoubleBuffering = false;
			m_ListBox.Refresh();

			Refresh();
		}

		private int RealRowsInList
			{
				get
					{
						if( m_ListBox.Items.Count == 0 )
							return 0;

						if( m_bHeader )
							return ( m_ListBox.Items.Count - 1 );
						else
							return m_ListBox.Items.Count;
					}
			}

		private void Clear()
		{
			m_ListBox.Items.Clear( );
			UseDoubleBuffering = false;
			ResizeListBox();
		}
		/// <summary>
		/// Colors
		/// </summary>
		public override Color BackColor
			{
				// Forwarded to the list box. It is the colour DrawListBoxItem fills behind each
				// row and EraseMemBackGround fills the buffer with.
				get { return m_ListBox.BackColor; }
				set { m_ListBox.BackColor = value;}
			}
		/// <summary>
		/// BorderStyle
		/// </summary>
		public BorderStyle Border
			{ 
				get{ return m_enBorderStyle;}
				set
				{	
					m_enBorderStyle = value;
					m_ListBox.BorderStyle = m_enBorderStyle;
					// The resize runs before the rebuild, and the rebuild discards all rows, as it
					// does for the other design setters.
					ResizeComponets();
					BuildColumns();
				}
			}
		/// <summary>
		/// SelectionMode
		/// </summary>
		public SelectionMode SelectionMode
		{ 
			get{return m_enSelMode;}
			set
			{
				m_enSelMode = value;
				m_ListBox.SelectionMode = m_enSelMode;
			}
		}

		private void EraseMemBackGround()
		{
			// Only the buffer is cleared, over the list box's full size; with buffering off there
			// is nothing to erase.
			if( !UseDoubleBuffering)
				return;
			m_DoubleBuffer.BufferGraph.FillRectangle(
				new SolidBrush(BackColor), 0, 0, m_ListBox.Width, m_ListBox.Height);
		}
		private Point PointToClientXGrid( Point p )
		{
			Point copy = this.PointToClient( p );
			return copy;

		}
		private int IndexFromPointXGrid( Point p )
		{
			int index	= m_ListBox.IndexFromPoint(p);
			return index;
		}
		/// <summary>
		/// Return index from position
		/// </summary>
		public int IndexFromMousePoint()
		{
			int index	= m_ListBox.IndexFromPoint(PointToClientXGrid(Control.MousePosition));

			return index;
		}

		public void GetRowColumnFromPoint( Point p, ref int row, ref int column )
		{
			// Expects a screen point; callers pass Control.MousePosition. The column walk matches
			// GetRowColumnFromMousePosition.
			Point copy			= PointToClientXGrid(p);
			int	  index			= IndexFromPointXGrid(copy);
			row					= -1;
			column				= -1;
			Point column_point	= new Point();
			column_point.X		= 0;
			column_point.Y		= 0;
			for( int i = 0 ; i < m_aColumnList.Count ; i++ )
			{
				ColumnItem colItem	= (ColumnItem)m_aColumnList[i];
				column_point.X		= column_point.Y;
				column_point.Y		= column_point.Y + colItem.m_iWidth;
				if( column_point.X < copy.X && copy.X <= column_point.Y )
				{
					row		= index;
					column	= i;
					break;
				}
			}
		}

		public void SetLimitText( int iLimit )
		{
			// Applied to the list box's shared TxtBox editor, so the limit covers every EDIT
			// column.
			m_ListBox.TxtBox.LimitText = iLimit;
		}
		#endregion Utility Functions
		#region Private Methods
		private void BuildColumns()
		{
			// Filled by GetColumnList. The header flag is set only when iHeader is exactly 1.
			int iRowHeight = 0;
			int iHeader = 0;
			if( m_aColumnList != null )
				m_aColumnList = null;
			m_aColumnList = UtilColumn.GetColumnList( m_strConfig, ref iRowHeight, ref iHeader );
			// When the parse yields no columns, the existing rows, row height and header flag stay
			// as they were, and only the list box settings at the end are reapplied.
			if( m_aColumnList != null && m_aColumnList.Count != 0 )
			{
				m_iItemHeight = iRowHeight;

				m_bHeader = ( iHeader == 1 ? true : false );

				Point p	= new Point();
				p.X = 0;
				p.Y = 0;

				// One point is passed by reference through every ColumnItem.Build in display
				// order, so column positions depend on the order of the list.
				for( int i = 0 ; i < m_aColumnList.Count ; i++ )
				{
					ColumnItem colItem = (ColumnItem)m_aColumnList[i];
					colItem.Build( ref p, iRowHeight, 
						m_clBkgrndHeaderRegion, m_fnFontHeader, m_clFrgndHeader, m_enAlignTextHeader,
						m_clBkgrndColumnRegion, m_fnFontColumn, m_clFrgndColumn, m_enAlignTextColumn,
						m_clBkgrndColumnSelRegion, m_clEdgeColor );
				}

				// Adding Rows
				Clear();
				if( m_bHeader )
				{
					// The header row is added with AddingRow rather than AddRow, so it is never
					// counted against m_iMaxRowDesign. Its titles go through SettingText, which
					// has no header guard.
					AddingRow();
					for( int i = 0 ; i < m_aColumnList.Count ; i++ )
					{
						ColumnItem colItem = (ColumnItem)m_aColumnList[i];
						SettingText( 0, i, colItem.m_strHeader );
					}
				}

				for( int i = 0 ; i < m_iMaxRowDesign ; i++ )
					AddRow();
			}
			m_ListBox.EnableMouseWheel	= m_bEnableMouseWheel;
			// These settings are reapplied on every rebuild, whether or not the configuration
			// produced any columns.
			m_ListBox.MaxRow			= m_iMaxRowDesign; 
			m_ListBox.Header			= m_bHeader;
		}

		private void listBox_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			// Every row, header included, gets the same height.
			e.ItemHeight = m_iItemHeight;			
		}

		private void listBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			bool selected = ((e.State & DrawItemState.Selected) > 0);
			int iIndex = e.Index;
			
			selected = ( ( e.State & DrawItemState.Selected) > 0 );
			iIndex = e.Index;

			// Has no items
			if( iIndex == -1 )
				return;

			// The header is never painted as selected, and with ShowSelected off no row gets the
			// selected look.
			if( m_bHeader && iIndex == 0 )
				selected = false;

			bool bIswHeader = false;  
			if( iIndex == 0 && m_bHeader  )
				bIswHeader = true;

			if( !m_bEnableSelected ) 
				selected = false; 
			
			// Draw Item
			DrawListBoxItem(e.Graphics, e.Bounds, e.Index, bIswHeader, selected);
		}

		private void DrawListBoxItem(Graphics g, Rectangle bounds, int Index, bool header, bool selected)
		{
			Graphics	memGraph	= null;
			RowItem		rowItem		= null;

			// Rows scrolled partly above the top are skipped, and so are rows whose bottom lies
			// more than one ItemHeight below the list box's Bottom: with Bottom 192 and ItemHeight
			// 24, a row ending past 216 is not drawn. Bounds are in list box coordinates and
			// Bottom is in grid coordinates; they agree because the list box sits at 0,0.
			if( bounds.Top < 0 )
				return;

			if( bounds.Bottom > ( m_ListBox.Bottom + m_ListBox.ItemHeight ) )
				return;

			
			// Draws into the buffer only when both the master switch and the current mode are on;
			// otherwise it draws onto the Graphics that DrawItem supplied.
			if( m_bDoubleBufferingEnabled && UseDoubleBuffering )
				memGraph = m_DoubleBuffer.BufferGraph;
			else
				memGraph = g;
			rowItem = (RowItem)m_ListBox.Items[Index];
			if( rowItem != null )
			{
				ArrayList arrayData	= UtilColumn.GetDataList( rowItem.m_strData, m_aColumnList.Count );

				memGraph.FillRectangle(
					new SolidBrush(BackColor), bounds);

				for( int i = 0 ; i < m_aColumnList.Count ; i++ )
				{
					// No draw
					bool bDraw = true;

					ColumnItem colItem = (ColumnItem)m_aColumnList[i];

					if( !header )
					{
						// In the selected row, EDIT, COMBO_BOX and PROGRESS_BAR cells whose
						// control is showing are not painted, so the hosted control is not drawn
						// over.
						if( ( colItem.m_enType == TypeColumn.EDIT || 
							colItem.m_enType == TypeColumn.COMBO_BOX ||
							colItem.m_enType == TypeColumn.PROGRESS_BAR ) )
						{
							if( selected && colItem.ControlShowed )
								bDraw = false;
						}
					}

					if( bDraw ) 
					{
						// The rectangle that ColumnItem.Draw returns for the cell is where
						// DrawText then writes the text and the row image.
						Rectangle rectRetference = colItem.Draw(
							memGraph, bounds.Top, header, selected, rowItem.m_bDisable );

						colItem.DrawText( memGraph, (string)arrayData[i], rowItem.m_Image, m_ListBox.RightToLeft, rectRetference, header, selected, rowItem.m_bDisable, HeaderWrap, ColumnWrap );

					}
				}
			}
		}

		/// <summary>
		/// Chooses what to show for the clicked cell. Row and column come from the mouse unless
		/// iRow or iColumn is not -1; the F2 path passes both. Cell data and the row rectangle are
		/// taken from the selected index, not from row.
		/// </summary>
		private void EnableControls( bool bMouseDown, MouseButtons mouse_button, int iRow, int iColumn )
		{
			int index		= m_ListBox.SelectedIndex;
            int row = -1;
            int column = -1;

			Point p			= Control.MousePosition;
			GetRowColumnFromPoint( p, ref row, ref column );
			bool isHeader	= false;
			RowItem rowItem = null;

			if( iRow != -1 )
				row		= iRow;
			
			if( iColumn != -1 )
				column	= iColumn;

			if( row == -1 )
				return; // We are in Header or out of Grid


			if( index != -1)
			{
				Rectangle rectRow	= m_ListBox.GetItemRectangle( index );
				rowItem				= (RowItem)m_ListBox.Items[index];
				if( rowItem != null )
				{
					ArrayList arrayData	= UtilColumn.GetDataList (rowItem.m_strData, m_aColumnList.Count);

					isHeader = false;
					if( index == 0 && m_bHeader )
						isHeader = true;

					for( int i = 0 ; i < m_aColumnList.Count ; i++ )
					{
						ColumnItem colItem	= (ColumnItem)m_aColumnList[i];

						// Text Box Control
						if ( i == column )
						{
							// On a non-header EDIT cell, any button saves the shared text box and
							// then opens it at this cell, after AllowColumnsDraw repaints.
							if( !isHeader && colItem.m_enType == TypeColumn.EDIT )
							{
								m_ListBox.TxtBox.Save();

								// Para poder adaptar las coordenadas del Client al escritorio (Screen)
								Rectangle real		= colItem.GetRealWindow(colItem.GetWinRectangle(), rectRow.Top);

								AllowColumnsDraw( ); 

								colItem.ShowControl( m_ListBox, (string)arrayData[i], PointToClientXGrid( p ) ,real, row, column);
							}
							else
							{
								// A non-header cell reaching this branch is not EDIT, so this
								// covers COMBO_BOX and PROGRESS_BAR. The right button shows the
								// control, and so does F2, which passes MouseButtons.Right; any
								// other button hides it.
								if( !isHeader )
								{
									if( colItem.m_enType == TypeColumn.EDIT ||
										colItem.m_enType == TypeColumn.COMBO_BOX ||
										colItem.m_enType == TypeColumn.PROGRESS_BAR )
									{
										// F2 Key
										if( mouse_button == MouseButtons.Right )
										{
											m_ListBox.TxtBox.Save();
											// Para poder adaptar las coordenadas del Client al escritorio (Screen)
											Rectangle real		= colItem.GetRealWindow(colItem.GetWinRectangle(), rectRow.Top);

											AllowColumnsDraw( ); 

											colItem.ShowControl( m_ListBox, (string)arrayData[i], PointToClientXGrid( p ) ,real, row, column);
										}
										else
										{
											colItem.HideControl( m_ListBox );
										}
									}
								}
							
								//If is clicked in CHECK_BOX
								if( !isHeader &&  colItem.m_enType == TypeColumn.CHECK_BOX ) 
								{
									// Because toggling happens only on mouse down, one click flips
									// a check once; the mouse-up call passes false.
									if( bMouseDown  )
									{
										ToggleItemCheck( row, column );
										SetCheckBoxModified();
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Lets each column draw again and repaints through the buffer. It is called before a cell
		/// control is shown, so the row beneath the control is current.
		/// </summary>
		public void AllowColumnsDraw( )
		{
			foreach( ColumnItem colItem in m_aColumnList )
				colItem.AllowDraw();

			RefreshRow();
		}

		public void SetTextBoxModified( int iRow, int iColumn )
		{
			if( m_nfGridTextBoxModified != null)
			{
				// The list box is passed as sender, carrying this grid's Name, and Tag carries the
				// cell as "row,column", for example "3,1" for row 3, column 1.
				ListBoxVirtual listBoxClicked = m_ListBox;
				listBoxClicked.Name = this.Name;
				listBoxClicked.Tag = Convert.ToString( iRow ) + "," + Convert.ToString( iColumn );
				m_nfGridTextBoxModified (listBoxClicked);
			}
		}
		public void SetCheckBoxModified()
		{
			if( m_nfGridCheckBoxModified != null)
			{
				ListBoxVirtual listBoxClicked	= m_ListBox;
				listBoxClicked.Name				= this.Name;
				m_nfGridCheckBoxModified.Invoke (listBoxClicked);
			}
		}
		#endregion Private Methods
		#region Event Methods
		private void listBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Classifies the direction against m_iPrevSelectedIndex and searches that way for an
			// enabled non-header row. It then either moves to that row and raises
			// m_SelIndexChanged, or puts back the previous index.
			int index				= m_ListBox.SelectedIndex;
			EnGridDirection m_enDirection	= EnGridDirection.NONE;
			int iNewSelection		= -1;

			if( index == -1 )
			{
				m_iPrevSelectedIndex = -1;
				return;
			}

			// Calculamos la flecha
			if( m_iPrevSelectedIndex > index )
				m_enDirection = EnGridDirection.UP;
			else if( m_iPrevSelectedIndex < index )
				m_enDirection = EnGridDirection.DOWN;

			// Hci Rules for Row navigation
			int iMax = m_ListBox.Items.Count;
			switch(m_enDirection)
			{
				case EnGridDirection.DOWN:
				{
					// Moving down searches forward from the new index. Going from 2 to 3, with row
					// 3 disabled and row 4 enabled, lands on 4; if every row from 3 to the end is
					// disabled, the selection returns to 2.
					for( int i = index ; i < iMax ; i++ )
					{
						if( m_bHeader && i == 0 )
							continue;
						RowItem rowItem = (RowItem)m_ListBox.Items[i];
						if( !rowItem.m_bDisable )
						{
							iNewSelection = i;
							m_iPrevSelectedIndex	= iNewSelection;
							break;
						}
					}
					break;
				}
				case EnGridDirection.UP:
				{
					// Moving up searches backward. The header at index 0 is never a candidate, so
					// if nothing enabled lies above, the previous index is restored.
					for( int i = index ; i >= 0 ; i-- )
					{
						if( m_bHeader && i == 0 )
							continue;
						RowItem rowItem = (RowItem)m_ListBox.Items[i];
						
						if( !rowItem.m_bDisable )
						{
							iNewSelection = i;
							m_iPrevSelectedIndex	= iNewSelection;
							break;
						}
					}
					break;
				}
				case EnGridDirection.NONE:
				{
					// When the index has not moved, the current row is accepted only if it is
					// enabled.
					RowItem rowItem = (RowItem)m_ListBox.Items[index];
					if( !rowItem.m_bDisable )
					{
						iNewSelection			= index;
						m_iPrevSelectedIndex	= iNewSelection;
					}
					break;
				}
			}

			if( iNewSelection != -1)
			{
				if( iNewSelection != index )
				{
					// This assignment re-enters the handler. There the index equals the already
					// updated previous index, so the nested call takes the NONE branch.
					m_ListBox.SelectedIndex = iNewSelection;
				}
				RefreshRow();

				if( m_SelIndexChangedHandler != null )
				{
					int iCurrentIndex		= m_ListBox.SelectedIndex;
					if( iCurrentIndex != -1 )
					{
						object objectSelected	= m_ListBox.Items[iCurrentIndex];
						m_SelIndexChangedHandler.Invoke( objectSelected, iCurrentIndex);
					}
				}
			}
			else
			{
				m_ListBox.SelectedIndex = m_iPrevSelectedIndex;
				return;
			}
		}

		private void RefreshRow()
		{
				// Buffered repaint order: enable buffering, clear the buffer to BackColor, refresh
				// the list box so DrawItem paints into the buffer, then Render. Erasing after the
				// refresh would wipe the rows, and skipping Render would leave them off screen.
				// The repaint handlers and ResizeComponets repeat the same sequence.
				if (m_bDoubleBufferingEnabled)
				{
					UseDoubleBuffering = true;	
					EraseMemBackGround();
				}

				m_ListBox.Refresh(); 


				if(m_bDoubleBufferingEnabled)
					m_DoubleBuffer.Render();
		}

		private void listBox_RepaintControls(object sender, EventArgs e)
		{
				if (m_bDoubleBufferingEnabled)
				{
					UseDoubleBuffering = true;	
					EraseMemBackGround();
				}

				m_ListBox.Refresh(); 


				if(m_bDoubleBufferingEnabled)
					m_DoubleBuffer.Render();
		}

		private void ColorListBox_Paint(object sender, PaintEventArgs e)
		{	
				if (m_bDoubleBufferingEnabled)
				{
					UseDoubleBuffering = true;	
					EraseMemBackGround();
				}

				m_ListBox.Refresh(); 


				if(m_bDoubleBufferingEnabled)
					m_DoubleBuffer.Render();
		}

		private void listBox_UpdateEv(object sender, EventArgs e)
		{
			// Puts drawing back on screen until the next buffered repaint turns the buffer on
			// again.
			UseDoubleBuffering = false;
		}

		private void listBox_LostFocus(object sender, EventArgs e)
		{
			UseDoubleBuffering = true;	
			m_ListBox.Refresh(); 
		}

		private void listBox_Click(object sender, EventArgs e)
		{
			int row = -1;
			int column = -1;
		
			Point p				= Control.MousePosition;
			GetRowColumnFromPoint( p, ref row, ref column );
			// selectedColumn is updated before the checks, so it becomes -1 even for a click
			// outside every column. Row -1 means x lies past the last column or IndexFromPoint
			// found no item.
			selectedColumn		= column;
			if( row == -1 ) 
				return; // We are in Header or out of Grid
			
			RowItem rowItem = (RowItem)m_ListBox.Items[row];

			if( rowItem.m_bDisable )
				return;
			if( m_GridClicked != null )
			{
				ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
				listBoxClicked.Name				= this.Name;
				m_GridClicked.Invoke( listBoxClicked, e);
			}
		}

	    private void listBox_DoubleClick(object sender, EventArgs e)
		{
			int row				= -1;
			int column			= -1;
			Point p				= Control.MousePosition;

			GetRowColumnFromPoint( p, ref row, ref column );
			selectedColumn		= column;
			if( row == -1 ) 
				return; // We are in Header or out of Grid

			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			if( rowItem.m_bDisable )
				return;
			if( m_GridDoubleClicked != null )
			{
				ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
				listBoxClicked.Name				= this.Name;
				m_GridDoubleClicked.Invoke( listBoxClicked, e);
			} 
		}

		private void listBox_MouseDown(object sender, MouseEventArgs e)
		{
			int row				= -1;
			int column			= -1;
			Point p				= Control.MousePosition;
			GetRowColumnFromPoint( p, ref row, ref column );

			if( row == -1 ) 
				return; // We are in Header or out of Grid

			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			// On an enabled row, the selection and m_iPrevSelectedIndex are set before the row is
			// repainted and its cell control is chosen, and Application.DoEvents drains pending
			// messages before GridMouseDown is raised. On a disabled row, the previous selection
			// is put back instead.
			if( !rowItem.m_bDisable )
			{
				m_ListBox.SelectedIndex	= row;
				m_iPrevSelectedIndex	= row;

				// Masaje para Actualizar la fila al refresh
				RefreshRow();

				EnableControls( true, e.Button, -1, -1 );
				Application.DoEvents();

				if( m_GridMouseDown != null ) 
			
				{
					ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
					listBoxClicked.Name				= this.Name;
					m_GridMouseDown.Invoke( listBoxClicked, e);
				}
			}
			else
			{
				// Translate to differente Mouse 
				m_ListBox.SelectedIndex = m_iPrevSelectedIndex;
			}
		}

		private void listBox_MouseUp(object sender, MouseEventArgs e)
		{
			int row				= -1;
			int column			= -1;
			Point p				= Control.MousePosition;
			GetRowColumnFromPoint( p, ref row, ref column );

			if( row == -1 ) 
				return; // We are in Header or out of Grid

			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			if( !rowItem.m_bDisable )
			{
				// Passes false so a CHECK_BOX is not toggled a second time; a right-button release
				// still shows COMBO_BOX and PROGRESS_BAR controls.
				EnableControls( false, e.Button, -1, -1 );

				if( m_GridMouseUp != null ) 
				{
					ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
					listBoxClicked.Name				= this.Name;
					m_GridMouseUp.Invoke( listBoxClicked, e);
				}
			}
		}

		private void listBox_DragDrop(object sender, DragEventArgs e)
		{
			int row				= -1;
			int column			= -1;
			Point p				= Control.MousePosition;
			GetRowColumnFromPoint( p, ref row, ref column );

			if( row == -1 ) 
				return; // We are in Header or out of Grid

			RowItem rowItem		= (RowItem)m_ListBox.Items[row];
			if( rowItem.m_bDisable )
				return;
			if( m_GridDragDrop != null )
			{
				ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
				listBoxClicked.Name				= this.Name;
				m_GridDragDrop.Invoke( listBoxClicked, e);
			}
		}

		private void listBox_DragOver(object sender, DragEventArgs e)
		{
			// Unlike the drop, drag-over is raised for any position, without the row and disabled
			// checks.
			if( m_GridDragOver != null )
			{
				ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
				listBoxClicked.Name				= this.Name;
				m_GridDragOver.Invoke( listBoxClicked, e);
			}
		}

		private void listBox_MouseEnter(object sender, EventArgs e)
		{
			if( m_GridMouseEnter != null )
			{
				ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
				listBoxClicked.Name				= this.Name;
				m_GridMouseEnter.Invoke( listBoxClicked, e);
			}
		}

		private void listBox_MouseLeave(object sender, EventArgs e)
		{
			if( m_GridMouseLeave != null )
			{
				ListBoxVirtual listBoxClicked	= (ListBoxVirtual)sender;
				listBoxClicked.Name				= this.Name;
				m_GridMouseLeave.Invoke( listBoxClicked, e);
			}
		}

		public void listBox_KeyDown(object sender, KeyEventArgs e)
        {
			int index				= m_ListBox.SelectedIndex;
			int aux;
			// Up and Down raise GridKeyDown and discard any exception its handlers throw. Then, if
			// the selected row has an EDIT cell in selectedColumn, the editor is opened in the
			// neighbouring row and the selection is set back to the original index.
			switch( e.KeyCode )
			{
				case Keys.Down:
					Application.DoEvents();
					if( m_GridKeyDown != null )
					{
						try
						{
							ListBoxVirtual m_ListPtVirClic	= (ListBoxVirtual)sender;
							m_ListPtVirClic.Name			= this.Name;
							m_GridKeyDown.Invoke (sender, e);
						} 
						catch(Exception exc)
						{}
					}
						if( hasEditableColumn( e.KeyCode  ) ){
							aux = m_ListBox.SelectedIndex;
							// MaxRow counts data rows. Without a header and with three rows, a
							// selection at 1 moves the editor to row 2, while a selection at 2
							// does not move.
							if(m_ListBox.MaxRow - 1 > m_ListBox.SelectedIndex)
							{
								m_ListBox.SelectedIndex++;
								enableEditColumn( e.KeyCode  );
							}
                        m_ListBox.SelectedIndex = aux;
						}
					break;
				case Keys.Up:
					Application.DoEvents();
                    if (m_GridKeyDown != null)
					{
						try
						{
							ListBoxVirtual m_ListPtVirClic	= (ListBoxVirtual)sender;
							m_ListPtVirClic.Name			= this.Name;
							m_GridKeyDown.Invoke(sender, e);
						} 
						catch(Exception exc)
						{}
					}
						if( hasEditableColumn( e.KeyCode  ) ){
							aux = m_ListBox.SelectedIndex;
							if(m_ListBox.SelectedIndex > 0)
							{
								m_ListBox.SelectedIndex--;
								enableEditColumn( e.KeyCode  );
							}
                        m_ListBox.SelectedIndex = aux;
						}
					break;
				case Keys.F2:
					if( index == -1 ) 
						return;
					
					// F2 needs a selection and a configured column: EditColumnWithF2 = 2 opens
					// column index 1. A value of 0 gives column -1, which EnableControls treats as
					// "use the mouse column".
					if( m_iColumnEditWithF2 == -1 )
						return;
					
					RowItem rowItem		= (RowItem)m_ListBox.Items[index];
					
					if( !rowItem.m_bDisable )
					{
						m_iPrevSelectedIndex	= index;
					
						RefreshRow();
						// MouseButtons.Right makes EnableControls open COMBO_BOX and PROGRESS_BAR
						// columns as well as EDIT ones.
						EnableControls( true, MouseButtons.Right, index, m_iColumnEditWithF2 - 1);
						Application.DoEvents();
						
						if( m_GridKeyDown != null ) 
						{
							ListBoxVirtual m_ListPtVirClic	= (ListBoxVirtual)sender;
							m_ListPtVirClic.Name			= this.Name;
							m_GridKeyDown.Invoke( sender, e);
						}
					}
					else
					{
						m_ListBox.SelectedIndex = m_iPrevSelectedIndex;
						return;
					}
					break;
				case Keys.Right:
				default:
					Application.DoEvents();
				if( m_GridKeyDown != null )
				{
					ListBoxVirtual m_ListPtVirClic	= (ListBoxVirtual)sender;
					m_ListPtVirClic.Name			= this.Name;
					m_GridKeyDown.Invoke( sender, e);
				}
				// Paging, Insert, Delete, Home, End and Return only raise GridKeyDown. Any other
				// key, Right included, also opens an editor on the selected row.
				if(e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior  && e.KeyCode != Keys.Insert  && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Home && e.KeyCode != Keys.End  && e.KeyCode != Keys.Return)
				{
					enableEditColumn(e.KeyCode);
				}					
					break;
			}   
		}
		private void ColorListBox_SizeChanged(object sender, System.EventArgs e)
		{
			ResizeComponets();
		}

		/*****************************************************
		 * Summary:
		 * -------
		 * This function resizes the listbox
		 * and calls for user defined items
		 *****************************************************/
		private void ResizeComponets()
		{
			// Resizes first, then rebuilds the buffer at the new size, then runs the buffered
			// repaint.
			ResizeListBox();		
			m_DoubleBuffer.RefreshBuffer();

			if (m_bDoubleBufferingEnabled)
			{
				UseDoubleBuffering = true;	
				EraseMemBackGround();
			}

			m_ListBox.Refresh(); 


			if(m_bDoubleBufferingEnabled)
				m_DoubleBuffer.Render();
		}
		private void ResizeListBox()
		{	
			// The list box always fills the grid, and the coordinate code relies on it sitting at
			// 0,0.
			m_ListBox.Width		= this.Width;
			m_ListBox.Height	= this.Height;
		}
		#endregion Event Methods
		#region Component Designer generated

		/// <summary>
		/// Creates the list box, passing this grid to its constructor, and places it at 0,0. It
		/// also hooks SizeChanged, so every later resize goes through ResizeComponets.
		/// </summary>
		private void InitializeComponent()
		{	
			this.m_Components = new System.ComponentModel.Container();
			this.m_ListBox = new ListBoxVirtual(this);
			this.SuspendLayout();
			// 
			// ListBoxVirtual
			// 

			this.m_ListBox.Location = new System.Drawing.Point(0, 0);
			this.m_ListBox.Name = "ListBoxVirtual";
			this.m_ListBox.Size = new System.Drawing.Size(192, 192);
			this.m_ListBox.TabIndex = 0;
			this.m_ListBox.BackColor = System.Drawing.SystemColors.Window;
			// 
			// ZalvazoXGrid
			// 
			this.Controls.Add(this.m_ListBox);
			this.Name = "ZalvazoXGrid";
			this.Size = new System.Drawing.Size(192, 192);
			this.SizeChanged += new System.EventHandler(this.ColorListBox_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion 
		protected override void Dispose(bool disposing)
		{
			if( disposing )
				if (m_Components != null) 
					m_Components.Dispose();
			base.Dispose( disposing );
		}
		#region Helps
		/// <summary>
		/// Returns true when the selected non-header row has an EDIT column; for Up and Down, only
		/// an EDIT column equal to selectedColumn counts. With EDIT columns 1 and 3 and
		/// selectedColumn 2, Down gives false and Right gives true.
		/// </summary>
		private bool hasEditableColumn( Keys key ){
			int column;
			int index		= m_ListBox.SelectedIndex;
			bool isHeader	= false;
					RowItem rowItem = null;
					if(index != -1)
					{
					rowItem			= (RowItem)m_ListBox.Items[index];
						if( rowItem != null )
						{
							ArrayList arrayData	= UtilColumn.GetDataList( rowItem.m_strData, m_aColumnList.Count );

							isHeader = false;
							if( index == 0 && m_bHeader )
								isHeader = true;

							for( column = 0 ; column < m_aColumnList.Count ; column++ )
							{
								ColumnItem colItem	= (ColumnItem)m_aColumnList[column];
								// Text Box Control

								if( !isHeader && colItem.m_enType == TypeColumn.EDIT )
								{
									if( column != selectedColumn && ( key == Keys.Up || key == Keys.Down ) )
										continue;
									return true;
								}
							}
						}
					}
					return false;
				
		}
		/// <summary>
		/// Opens the shared text box in EDIT cells of the selected row. For Up and Down only
		/// selectedColumn qualifies; for other keys the loop does not stop, so each EDIT column is
		/// shown in turn and selectedColumn ends on the last one. The point handed to ShowControl
		/// is the centre of the text box where it currently is, not the mouse position.
		/// </summary>
		private void enableEditColumn( Keys key ){
			int column;
			int index		= m_ListBox.SelectedIndex;
			int row			= -1;
			int aux			= -1;
			bool isHeader	= false;
			RowItem rowItem = null;
			row				= index;
			
							if( index != -1)
							{
							Rectangle rectRow	= m_ListBox.GetItemRectangle( index );
								rowItem				= (RowItem)m_ListBox.Items[index];
								if( rowItem != null )
								{
									ArrayList arrayData	= UtilColumn.GetDataList (rowItem.m_strData, m_aColumnList.Count);
									
									isHeader = false;
									if( index == 0 && m_bHeader )
										isHeader = true;
									
									for( column = 0 ; column < m_aColumnList.Count ; column++ )
									{
										ColumnItem colItem	= (ColumnItem)m_aColumnList[column];
										
										// Text Box Control
										
										if( !isHeader && colItem.m_enType == TypeColumn.EDIT )
										{
											if( column != selectedColumn && ( key == Keys.Up || key == Keys.Down ) )
												continue;
											aux				= column;
											selectedColumn	= aux;
											m_ListBox.TxtBox.Save();
											// Para poder adaptar las coordenadas del Client al escritorio (Screen)
											Rectangle real		= colItem.GetRealWindow(colItem.GetWinRectangle(), rectRow.Top);
											AllowColumnsDraw( ); 
											Point point			= new Point(m_ListBox.TxtBox.Left + m_ListBox.TxtBox.Width / 2, m_ListBox.TxtBox.Top + m_ListBox.TxtBox.Height / 2);
											m_ListBox.TxtBox.Row		= row;
											m_ListBox.TxtBox.Column	= aux;
											colItem.ShowControl( m_ListBox, (string)arrayData[column], point ,real, row, aux);
										}
									}
								}
							}
				
		}
		#endregion Helps
		#endregion Procedures and Functions
	}

}
