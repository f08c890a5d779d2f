using System;
using System.Drawing;
using System.Windows.Forms;

namespace IRCapture
{
	/// <summary>
	/// Lets a cell renderer draw a data item inside bounds and report the height it needs for a
	/// given width.
	/// </summary>
	public interface IPrintCell
	{
        void PrintCell(Object DataItem, RectangleF Bounds, Graphics g, Font PrintFont, Color BackColor, Color FrontColor, PrintingItem Item);
        float GetHeight(Graphics g, Object DataItem, Font PrintFont, int Width);
	}
}
