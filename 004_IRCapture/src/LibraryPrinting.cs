using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IRCapture
{
	/// <summary>
	/// Prints Data (PrintItem rows) as a table: the header lines, then a title row from the
	/// [Printing] columns of PrintItem in their order, then the rows, continued on as many pages as
	/// needed. s_CustomPintersCol maps a property type to the IPrintCell that draws it; other types
	/// are drawn as text.
	/// </summary>
	public class LibraryPrinting
	{
		public static Hashtable s_CustomPintersCol = new Hashtable();
		private static LibraryPrinting s_Instance;

		private Color m_HeaderBackColor = Color.DarkGray;
		private Color m_RowsBackColor = Color.LightGray;
		private string[] m_aHeaderLines = new string[0];
		private ArrayList m_aData = new ArrayList();
		private Font m_Font = new Font("Arial", 9F);
		private Font m_HeaderFont = new Font("Arial", 12F, FontStyle.Bold);
		private PrintingItem[] m_aColumns;
		private int m_iNextRow;

		public static LibraryPrinting Instance
		{
			get
			{
				if (s_Instance == null)
					s_Instance = new LibraryPrinting();
				return s_Instance;
			}
		}

		public Color HeaderBackColor
		{
			get { return m_HeaderBackColor; }
			set { m_HeaderBackColor = value; }
		}

		public Color RowsBackColor
		{
			get { return m_RowsBackColor; }
			set { m_RowsBackColor = value; }
		}

		public string[] HeaderLines
		{
			get { return m_aHeaderLines; }
			set { m_aHeaderLines = value; }
		}

		public ArrayList Data
		{
			get { return m_aData; }
			set { m_aData = value; }
		}

		public void PrintPreview(Form owner)
		{
			try
			{
				PrintPreviewDialog dlg = new PrintPreviewDialog();
				dlg.Document = CreateDocument();
				dlg.ShowDialog(owner);
				dlg.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Library Print Preview", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void Print(Form owner)
		{
			try
			{
				PrintDialog dlg = new PrintDialog();
				dlg.Document = CreateDocument();
				if (dlg.ShowDialog(owner) == DialogResult.OK)
				{
					dlg.Document.Print();
				}
				dlg.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Library Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private PrintDocument CreateDocument()
		{
			PrintingColumn columns = new PrintingColumn(typeof(PrintItem));
			ArrayList aColumns = new ArrayList();
			foreach (PrintingItem column in columns)
			{
				if (column.Visible)
					aColumns.Add(column);
			}
			m_aColumns = (PrintingItem[])aColumns.ToArray(typeof(PrintingItem));
			Array.Sort(m_aColumns, delegate(PrintingItem a, PrintingItem b) { return a.Order.CompareTo(b.Order); });

			PrintDocument doc = new PrintDocument();
			doc.DocumentName = "Library Report";
			// Six 150-wide columns need the width of a landscape page.
			doc.DefaultPageSettings.Landscape = true;
			doc.BeginPrint += delegate { m_iNextRow = 0; };
			doc.QueryPageSettings += new QueryPageSettingsEventHandler(QueryPageSettings);
			doc.PrintPage += new PrintPageEventHandler(PrintPage);
			return doc;
		}

		/// <summary>
		/// Mono's preview draws every page on a portrait sheet, so there a landscape page is given
		/// as a portrait page of the landscape size.
		/// </summary>
		private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			PrintController controller = ((PrintDocument)sender).PrintController;
			if (controller != null && controller.IsPreview && e.PageSettings.Landscape)
			{
				PaperSize paper = e.PageSettings.PaperSize;
				e.PageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
				e.PageSettings.Landscape = false;
			}
		}

		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle margins = e.MarginBounds;
			float y = margins.Top;
			float fHeight;
			PrintController controller = ((PrintDocument)sender).PrintController;
			GraphicsState state = g.Save();

			// A printer's Display unit is a hundredth of an inch: drawn as points scaled by 0.72,
			// the same unit, since Mono's printer graphics place text 100/72 too far in Display.
			if (controller == null || !controller.IsPreview)
			{
				g.PageUnit = GraphicsUnit.Point;
				g.ScaleTransform(0.72f, 0.72f);
			}

			foreach (string strLine in m_aHeaderLines)
			{
				fHeight = g.MeasureString(strLine, m_HeaderFont, margins.Width).Height;
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				g.DrawString(strLine, m_HeaderFont, Brushes.Black, new RectangleF(margins.Left, y, margins.Width, fHeight), sf);
				y += fHeight;
			}
			y += 5;

			// Title row
			fHeight = 0;
			foreach (PrintingItem column in m_aColumns)
			{
				fHeight = Math.Max(fHeight, column.CellPrinter.GetHeight(g, column.TitleText, m_Font, column.Width));
			}
			PrintRow(g, margins.Left, y, fHeight, m_HeaderBackColor, null);
			y += fHeight;

			while (m_iNextRow < m_aData.Count)
			{
				object row = m_aData[m_iNextRow];
				fHeight = 0;
				foreach (PrintingItem column in m_aColumns)
				{
					fHeight = Math.Max(fHeight, column.CellPrinter.GetHeight(g, column.m_PropertyInfo.GetValue(row, null), m_Font, column.Width));
				}
				if (y + fHeight > margins.Bottom)
				{
					break;
				}
				PrintRow(g, margins.Left, y, fHeight, (m_iNextRow % 2 == 0) ? Color.White : m_RowsBackColor, row);
				y += fHeight;
				m_iNextRow++;
			}
			e.HasMorePages = m_iNextRow < m_aData.Count;
			g.Restore(state);
		}

		/// <summary>
		/// A null row draws the column titles.
		/// </summary>
		private void PrintRow(Graphics g, float x, float y, float fHeight, Color backColor, object row)
		{
			foreach (PrintingItem column in m_aColumns)
			{
				RectangleF bounds = new RectangleF(x, y, column.Width, fHeight);
				using (SolidBrush brush = new SolidBrush(backColor))
				{
					g.FillRectangle(brush, bounds);
				}
				g.DrawRectangle(Pens.Black, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				object value = (row == null) ? column.TitleText : column.m_PropertyInfo.GetValue(row, null);
				column.CellPrinter.PrintCell(value, bounds, g, m_Font, backColor, Color.Black, column);
				x += column.Width;
			}
		}
	}
}
