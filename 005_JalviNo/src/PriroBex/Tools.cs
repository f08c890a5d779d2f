using System;
using System.Drawing;

namespace PriroBex
{
	/// <summary>
	/// Places an item of a given size inside a rectangle, following a ContentAlignment.
	/// </summary>
	public class Tools
	{
		/// <summary>
		/// Horizontal placement: the result has the item's width, at the left, centre or right of
		/// the rectangle. Top, height and the vertical part of the alignment are left alone.
		/// </summary>
		public static Rectangle HAlignWithin(Size size, Rectangle rc, ContentAlignment align)
		{
			if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				rc.X += rc.Width - size.Width;
			else if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				rc.X += (rc.Width - size.Width) / 2;
			rc.Width = size.Width;
			return rc;
		}

		/// <summary>
		/// Vertical placement: the result has the item's height, at the top, middle or bottom of
		/// the rectangle. Left and width are left alone.
		/// </summary>
		public static Rectangle VAlignWithin(Size size, Rectangle rc, ContentAlignment align)
		{
			if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				rc.Y += rc.Height - size.Height;
			else if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				rc.Y += (rc.Height - size.Height) / 2;
			rc.Height = size.Height;
			return rc;
		}
	}
}
