using System.Drawing;

namespace IRCapture{
	/// <summary>
	/// Implement this interface to print a cell
	/// </summary>
	public interface IPrintCell
	{
		/// <summary>
		/// Width is the column width, so the returned height lets a row grow to its tallest cell.
		/// </summary>
		float GetHeight(Graphics g,object DataItem,
                                            Font PrintFont,int Width);
		void PrintCell(object DataSubItem,RectangleF Bounds, 
			Graphics g, 
			Font PrintFont, 
			Color BackColor,Color FrontColor,PrintingItem PrintItem);
	}
}
