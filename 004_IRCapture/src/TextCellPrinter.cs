/*
 * Default cell renderer for text. GetHeight measures a value's text height within a given width,
 * and PrintCell draws the text inside the cell rectangle using the column's alignments. Text that
 * does not fit is cut at a word and ends with an ellipsis. Subclasses can override GetPrintString
 * to change the drawn text.
 */
using System.Drawing;

namespace IRCapture{
	/// <summary>
	/// Used for printing text
	/// </summary>
	public class TextCellPrinter : IPrintCell
	{
        /// <summary>
        /// Cached between calls and replaced only when the foreground color changes.
        /// </summary>
        private SolidBrush brush;
        public float GetHeight(Graphics g, object DataItem, Font PrintFont, int Width)
		{
            // Measured height uses ToString directly, not GetPrintString.
            string text = DataItem.ToString();
			//get height of text
			return g.MeasureString(text,PrintFont,Width).Height;
		}
		public void PrintCell(object DataSubItem, RectangleF Bounds, 
			Graphics g,  Font PrintFont, Color BackColor, Color FrontColor,PrintingItem PrintItem)
		{
            // BackColor is not painted here; only the text is drawn.
            if (brush == null || brush.Color != FrontColor)
            {
                brush = new SolidBrush(FrontColor);
            }
            string text = GetPrintString(DataSubItem);
            StringFormat sf = new StringFormat();
            sf.Alignment = PrintItem.Alignment;
            sf.LineAlignment = PrintItem.VerticalAlignment;
            // Cuts overflowing text at a word boundary and appends an ellipsis.
            sf.Trimming = StringTrimming.EllipsisWord;
            g.DrawString(text,PrintFont,brush, Bounds,sf);
		}
        protected virtual string GetPrintString(object DataSubItem)
        {
            return DataSubItem.ToString();
        }
	}
}
