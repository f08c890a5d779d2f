/*
 * Describes one column of a ListBoxVirtual and paints its cells. It carries the column name, cell
 * type, header text and width, and converts the type to and from display names. For drawing, it
 * paints rounded backgrounds, images, check marks or aligned text. Build must run before drawing,
 * since it fixes the column rectangle and copies in the colors, fonts and alignments that Draw and
 * DrawText read. ShowControl and HideControl share the parent's single TxtBox editor and use one
 * flag to track whether this column has it shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriroBex
{
	public class ColumnItem
	{
		public string m_strName;
		public TypeColumn m_enType;
		public string m_strHeader;
		public int m_iWidth;
		/// <summary>
		/// Build sets both rectangles to the same bounds; only m_rcWin is read back, by
		/// GetWinRectangle and GetRealWindow.
		/// </summary>
		Rectangle m_rcClt;
		Rectangle m_rcWin;
		private Color m_clHeaderBkgnd;
		private Font m_fnHeaderFont;
		private Color m_clHeaderFrgnd;
		private ContentAlignment m_enHeaderAlign;
		private Color m_clColumnBkgnd;
		private Font m_fnColumnFont;
		private Color m_clColumnFrgnd;
		private ContentAlignment m_enColumnAlign;
		private Color m_clColumnSelBkgnd;
		private Color m_clEdgeColor;
		/// <summary>
		/// True while this column has placed the parent's TxtBox; read by ControlShowed and cleared
		/// by AllowDraw and HideControl.
		/// </summary>
		bool  m_bTxtBoxShowed;

		public ColumnItem()
		{
			m_strName = "";
			m_enType = TypeColumn.NONE_TYPE;
			m_strHeader = "";
			m_iWidth = 0;
			m_bTxtBoxShowed = false;
		}

		public static string GetTypeStr(int type)
		{
			// Only six types have names; IMAGE, MAX_TYPE_COLUMN, NONE_TYPE and any out-of-range
			// value give an empty string.
			string l_str = "";
			switch( (TypeColumn)type)
			{
				case TypeColumn.LABEL:
					l_str = "Label";
					break;
				case TypeColumn.EDIT:
					l_str = "Edit";
					break;
				case TypeColumn.COMBO_BOX:
					l_str = "Combo Box";
					break;
				case TypeColumn.CHECK_BOX:
					l_str = "Check Box";
					break;
				case TypeColumn.PROGRESS_BAR:
					l_str = "Progress Bar";
					break;
				case TypeColumn.CHECK_DRAW:
					l_str = "Check Draw";
					break;
			}//switch
			return(l_str);
		}//GetTypeStr

		public string GetStrType()
		{
			// Same mapping as GetTypeStr, applied to this column's own type.
			string l_str = "";
			switch( (TypeColumn)m_enType)
			{
				case TypeColumn.LABEL:
					l_str = "Label";
					break;
				case TypeColumn.EDIT:
					l_str = "Edit";
					break;
				case TypeColumn.COMBO_BOX:
					l_str = "Combo Box";
					break;
				case TypeColumn.CHECK_BOX:
					l_str = "Check Box";
					break;
				case TypeColumn.PROGRESS_BAR:
					l_str = "Progress Bar";
					break;
				case TypeColumn.CHECK_DRAW:
					l_str = "Check Draw";
					break;
			}//switch
			return(l_str);
		}

		public int GetIntType()
		{
			return((int)m_enType);
		}

		public void SetType(string type)
		{
			m_enType = TypeColumn.NONE_TYPE;
			// Tries each value from LABEL up to IMAGE and keeps the first whose name compares
			// equal; a null or unknown name leaves NONE_TYPE.
			for(int i = 0; i < (int)TypeColumn.MAX_TYPE_COLUMN; i ++)
			{
				string l_str = GetTypeStr(i);
				if(0 == l_str.CompareTo(type))
				{
					m_enType = (TypeColumn)i;
					break;
				}//if
			}//for
		}


		public Rectangle GetWinRectangle()
		{
			return m_rcWin;
		}

		public bool ControlShowed
		{
			get
			{
				return m_bTxtBoxShowed;
			}
		}//ControlShowed

		public void AllowDraw()
		{
			m_bTxtBoxShowed = false;
		}


		public void ShowControl(ListBoxVirtual pParent, string text, Point point, Rectangle rc,
								int row, int column)
		{
			bool l_bShow = false;
			// The first call always shows the editor.
			if(!m_bTxtBoxShowed)
			{
				m_bTxtBoxShowed = true;
				l_bShow = true;
			}//if
			else
			{
				Rectangle l_rc = new Rectangle();
				l_rc.X = pParent.TxtBox.Left;
				l_rc.Y = pParent.TxtBox.Top;
				l_rc.Width = pParent.TxtBox.Width;
				l_rc.Height = pParent.TxtBox.Height;
				// While the editor is already up, it is moved only when the click point falls
				// outside its current bounds, so clicks inside it keep the text being edited.
				if(!l_rc.Contains(point))
				{
					l_bShow = true;
				}//if
			}//else

			if(l_bShow)
			{
				pParent.TxtBox.Location = new Point(rc.Left, rc.Top);
				pParent.TxtBox.Size = new Size(rc.Width, rc.Height);
				pParent.TxtBox.Show();
				pParent.TxtBox.SetText(text);
				pParent.TxtBox.Focus();
				// Places the caret after the last character.
				pParent.TxtBox.SelectionStart = pParent.TxtBox.Text.Length;
				pParent.TxtBox.SelectionLength = 1;
				// Records on the editor which cell it belongs to.
				pParent.TxtBox.Row = row;
				pParent.TxtBox.Column = column;
				pParent.TxtBox.Showed = true;
			}//if
		}//ShowControl


		public void HideControl(ListBoxVirtual pParent)
		{
			// SaveAndHide is called only if this column showed the editor, and the flag is cleared
			// first.
			if(m_bTxtBoxShowed)
			{
				AllowDraw();
				pParent.TxtBox.SaveAndHide();
			}//if
			GC.Collect();
		}//HideControl


		// Build
		// ------
		public void Build(
			ref Point p, 
			int height,
			Color bkgndHeader,
			Font fontHeader, 
			Color frgndHeader, 
			ContentAlignment alignHeader,
			Color bkgndColumn,
			Font fontColumn, 
			Color frgndColumn, 
			ContentAlignment alignColumn,
			Color bkgndColumnSel, 
			Color bkgndEdge
			)
		{
			// Example: with p at (100, 0), m_iWidth 80 and height 20, both rectangles become (100,
			// 0, 80, 20) and p moves to (180, 0), ready for the next column.
			m_rcClt.Location = p;
			m_rcClt.Width = m_iWidth;
			m_rcClt.Height = height;

			m_rcWin.Location = p;
			m_rcWin.Width = m_iWidth;
			m_rcWin.Height = height;

			p.X = m_rcWin.Left + m_rcWin.Width;
			// Y is reset to 0 every time, so columns built in sequence lie side by side on one
			// row.
			p.Y = 0;

			m_clHeaderBkgnd = bkgndHeader;
			m_fnHeaderFont = fontHeader; 
			m_clHeaderFrgnd = frgndHeader;
			m_enHeaderAlign = alignHeader;
			m_clColumnBkgnd = bkgndColumn;
			m_fnColumnFont = fontColumn; 
			m_clColumnFrgnd = frgndColumn; 
			m_enColumnAlign = alignColumn; 
			m_clColumnSelBkgnd = bkgndColumnSel;
			m_clEdgeColor = bkgndEdge;
		}//Build

		private Rectangle GetRealWindow(int top)
		{
			// Keeps the column's x, width and height but takes the row's y, so one column
			// rectangle serves every row.
			return new Rectangle(
				new Point(m_rcWin.Left, top), 
				new Size(m_rcWin.Width, m_rcWin.Height)
				);
		}//GetRealWindow

		public Rectangle GetRealWindow(Rectangle rcWin, int top)
		{
			return new Rectangle(
				new Point(rcWin.Left, top), 
				new Size(rcWin.Width, rcWin.Height)
				);
		}//GetRealWindow

		public Rectangle Draw(Graphics g, int top, bool bHeader, 
							bool bSelected, bool bDisabled)
		{
			Color bkcolor;
			System.Drawing.Drawing2D.GraphicsPath pathOutter = new System.Drawing.Drawing2D.GraphicsPath();
			Rectangle rc = GetRealWindow(top);
			// The corner radius is half the row height.
			RoundedCorner  b_roundcorner = new RoundedCorner(rc, rc.Height/2);
			b_roundcorner.GetRoundedCorners(pathOutter);
			pathOutter.CloseFigure();

			// Priority: header color first, then gray when disabled, then the selection color,
			// then the normal cell color.
			if(bHeader)
				bkcolor = m_clHeaderBkgnd;
			else if(bDisabled)
				bkcolor = Color.DarkGray;
			else if(bSelected)
				bkcolor = m_clColumnSelBkgnd;
			else
				bkcolor = m_clColumnBkgnd;

			g.FillPath(new SolidBrush(bkcolor), pathOutter);
			g.DrawPath(new Pen(m_clEdgeColor, 1), pathOutter);
			pathOutter.Dispose();
			// Returns the row-positioned rectangle, which is the one DrawText expects as rc.
			return rc;
		}

		// DrawText
		// -------
		public void DrawText(Graphics g, string data, 
							Image image, RightToLeft rightToleft,							
							Rectangle rc, bool bHeader, 
							bool bSelected, bool bDisabled, 
							bool bHeaderWrap, bool bColumnWrap
							)
		{
			bool bDraw = true;
			if(!bHeader)
			{
				if(m_enType == TypeColumn.IMAGE)
				{
					if(image != null)
					{
						int l_iSize;
						Point l_p = new Point();
						Rectangle l_rc = new Rectangle();
					
						// The image is a square of the shorter side minus 4, centered horizontally
						// and 2 pixels below the top; an 80x20 cell gives a 16-pixel square at
						// left+32, top+2.
						if(rc.Width >= rc.Height)
							l_iSize = rc.Height - 4;
						else
							l_iSize = rc.Width - 4;

						l_p.X = rc.Left + (rc.Width - l_iSize) / 2;
						l_p.Y = rc.Top + 2;

						l_rc.Location = l_p;
						l_rc.Width = l_iSize;
						l_rc.Height = l_iSize;

						g.DrawImage(image, l_rc, 
							new Rectangle(0, 0, 
											image.Width, image.Height), 
											GraphicsUnit.Pixel);
					}//if

					// Image cells never draw text, even when no image is given.
					bDraw = false;
				}//if(TypeColumn.IMAGE)
			}//if(!bHeader)

			if(!bHeader)
			{
				//데이타이면서 CHECK_DRAW와 CHECK_BOX인경우
				if(TypeColumn.CHECK_DRAW == m_enType ||
					TypeColumn.CHECK_BOX == m_enType)
				{
					if(TypeColumn.CHECK_BOX == m_enType)
					{
						//투명한 사각형 그림
						//1. Rectangle
						int iSize;
						Rectangle l_rcCheckBox = new Rectangle();
						Point l_pCheckBox = new Point();
						SolidBrush solidBrush = new SolidBrush(System.Drawing.Color.Black);
						Pen pen = new Pen(solidBrush);

						if(rc.Width > rc.Height)
							iSize = rc.Height;
						else
							iSize = rc.Width;
						// The outline's side is half the shorter side; for an 80x20 cell it is 10
						// pixels, placed at left+35, top+6.
						iSize = (iSize * 50) / 100;
						l_pCheckBox.X = rc.Left + (rc.Width - iSize) / 2;
						l_pCheckBox.Y = rc.Top + (rc.Height - iSize) / 2 + 1;
						l_rcCheckBox.Location = l_pCheckBox;
						l_rcCheckBox.Width = iSize;
						l_rcCheckBox.Height = iSize;

						g.DrawRectangle(pen, l_rcCheckBox);
						pen.Dispose();
						pen = null;
						solidBrush.Dispose();
						solidBrush = null;
						GC.Collect();
					}//if

					// A check mark is drawn only when the cell text is exactly "1"; data must not
					// be null here, since CompareTo is called on it.
					if(0 == data.CompareTo("1"))
					{
						Point l_pCheckDraw = new Point();
						Rectangle l_rcCheckDraw = rc;
						int l_iSize = rc.Height;
						int l_iMargin = 1;
						CheckDraw l_cdCheckDraw;
						SolidBrush l_sbrush = null;

						// The mark's box is as wide as the row is tall, centered horizontally and
						// raised by a 1-pixel margin.
						l_pCheckDraw.X = rc.Left + rc.Width / 2 - l_iSize / 2;
						l_pCheckDraw.Y = rc.Top - l_iMargin;
						l_rcCheckDraw.Location = l_pCheckDraw;
						l_rcCheckDraw.Width = l_iSize;
						l_rcCheckDraw.Height = rc.Height;
						l_cdCheckDraw = new CheckDraw(l_rcCheckDraw.Left, l_rcCheckDraw.Top);

						if(TypeColumn.CHECK_BOX == m_enType)
						{
							l_sbrush = new SolidBrush(Color.Blue);
							// For check boxes the mark is reduced and shifted through CheckDraw to
							// sit inside the outline; check-draw cells keep the unscaled green
							// mark.
							l_cdCheckDraw.Reduce(35);
							l_cdCheckDraw.ShiftTo(5, 2);
						}//if
						else
						{
							l_sbrush = new SolidBrush(Color.Green);
						}//else

						g.FillPath(l_sbrush, l_cdCheckDraw.Path);
						l_sbrush.Dispose();
						l_sbrush = null;
						GC.Collect();
					}//if

					// Check cells show only the outline and the mark, never the text.
					bDraw = false;
				}//bHeader
			}//if

			if(bDraw)
			{
				Font l_font;
				Color l_color;
				if(bHeader)
				{
					l_font = m_fnHeaderFont;
					l_color = m_clHeaderFrgnd;
				}//if
				else
				{
					l_font = m_fnColumnFont;
					if(bDisabled)
						l_color = Color.White;
					else 
						l_color = m_clColumnFrgnd;
				}//else

				Size l_sz = Size.Empty;
				using(StringFormat stringFormat = new StringFormat())
				{
					stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

					if(bHeader)
					{
						if(!bHeaderWrap)
							stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
					}//if
					else
					{
						if(!bColumnWrap)
							stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
					}//else
					// Text is measured with the same wrap rule used for drawing, and the size is
					// rounded up to whole pixels before alignment.
					SizeF sizef = 
						g.MeasureString(data, l_font,new SizeF((float)rc.Width, (float)rc.Height), 
						stringFormat);
					l_sz = Size.Ceiling(sizef);
				}//using

				//Align String
				ContentAlignment l_align;
				if(bHeader)
					l_align = m_enHeaderAlign;
				else
					l_align = m_enColumnAlign;

				Rectangle l_rc = rc;
				// The measured size and the header or column alignment are passed to Tools to
				// place the text within the cell.
				l_rc = Tools.HAlignWithin(l_sz, l_rc, l_align);
				l_rc = Tools.VAlignWithin(l_sz, l_rc, l_align);

				using(StringFormat stringFormat = new StringFormat())
				{
					stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
					// The second format repeats the wrap rule and adds right-to-left direction
					// when requested.
					if(rightToleft == RightToLeft.Yes)
					{
						stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
					}

					if(bHeader)
					{
						if(!bHeaderWrap)
							stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
					}//if
					else
					{
						if(!bColumnWrap)
							stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
					}//else

					Brush l_brush = new SolidBrush(l_color);
					g.DrawString(data, l_font, l_brush, l_rc, stringFormat);
					l_brush.Dispose();
				}//using
			}//if bDraw
		}//DrawText
	}
}
