/*
 * Builds a closed check-mark outline as a GraphicsPath anchored at a given offset, and can shrink
 * it in place while keeping its top-left corner fixed. Reduce scales the path about the origin,
 * then MoveToStartPoint uses the bounds recorded at construction to translate it back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;

namespace PriroBex
{
	/// <summary>
	/// Builds the path of a check mark shape.
	/// </summary>
	internal class CheckDraw
	{

		private int m_iStartLeft;
		private int m_iStartTop;

		private RectangleF m_StartRectangle;
		private GraphicsPath m_Path;

		public CheckDraw(int offsetX, int offsetY)
		{
			Point ptOnePoint = new Point();
			Point ptTwoPoint = new Point();
			m_iStartLeft = offsetX;
			m_iStartTop = offsetY;

			m_Path = new GraphicsPath();	
			// M and N are both 1, so the shape fills a 25 by 25 box, x from offsetX to offsetX+25
			// and y from offsetY to offsetY+25.
			int M = 1;
			int N = 1;

			ptOnePoint.X = offsetX + 25*M;
			ptOnePoint.Y = offsetY;

			ptTwoPoint.X = offsetX + 25*M;
			ptTwoPoint.Y = offsetY + N;
			this.m_Path.AddLine(ptOnePoint, ptTwoPoint);

			ptOnePoint = ptTwoPoint;
			ptTwoPoint.X = offsetX + 8*M;
			ptTwoPoint.Y = offsetY + 25*N;
			this.m_Path.AddLine(ptOnePoint, ptTwoPoint);
			
			ptOnePoint = ptTwoPoint;
			ptTwoPoint.X = offsetX;
			ptTwoPoint.Y = offsetY + 13*N;
			this.m_Path.AddLine(ptOnePoint, ptTwoPoint);

			ptOnePoint = ptTwoPoint;
			ptTwoPoint.X = offsetX ;
			ptTwoPoint.Y = offsetY + 9*N;
			this.m_Path.AddLine(ptOnePoint, ptTwoPoint);

			ptOnePoint = ptTwoPoint;
			ptTwoPoint.X = offsetX + 9*M;
			ptTwoPoint.Y = offsetY + 16*N;
			this.m_Path.AddLine(ptOnePoint, ptTwoPoint);

			// Closing joins (offsetX+9, offsetY+16) back to the first point to finish the outline.
			m_Path.CloseFigure();
			m_StartRectangle = m_Path.GetBounds();
		}

        /// <summary>
        /// Returns the same path object, so callers see later Reduce or ShiftTo changes.
        /// </summary>
        public GraphicsPath Path
		{
			get
			{
				return m_Path;
			}
		}


		public void Reduce(float percentage)
		{
			Matrix matrix= new Matrix();
			// Example: 20 gives ratio 0.8; calls compound, so two calls leave 0.64 of the original
			// size.
			float ratio = 1-percentage/100;
			matrix.Scale(ratio, ratio, MatrixOrder.Append);
			m_Path.Transform(matrix);
			matrix.Dispose();
			matrix = null;
			GC.Collect();
 
			MoveToStartPoint();
		}

		public void MoveToStartPoint()
		{
			RectangleF tmpRectangle = m_Path.GetBounds();

			// With offset 10, a 0.8 scale moves the left edge from 10 to 8, so the shift is +2.
			float offset_left = m_StartRectangle.Left - tmpRectangle.Left;
			float offset_top = m_StartRectangle.Top - tmpRectangle.Top;
			this.ShiftTo(offset_left, offset_top);
		}

		public void ShiftTo(float offset_left, float offset_top)
		{
			Matrix matrix = new Matrix();
			matrix.Translate(offset_left, offset_top, MatrixOrder.Append);
			m_Path.Transform(matrix);
			matrix.Dispose();
			matrix = null;
			GC.Collect();
		}
	}
}
