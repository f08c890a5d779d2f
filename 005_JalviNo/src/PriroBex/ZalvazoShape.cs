/*
 * A Label that paints itself: it fills and outlines either a rounded rectangle or a rectangle with
 * its four corners cut off diagonally, then draws the label's image and text aligned inside a
 * 4-pixel margin. The shape, corner size and the fill and outline colours live in fields whose
 * setters invalidate the control, and OnPaint reads them on each repaint. RoundedCorner builds the
 * rounded outline, and the Tools alignment helpers place the image and text.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriroBex
{
    public class ZalvazoShape : System.Windows.Forms.Label
    {
        private EnShape m_enShape;

        private System.Drawing.Color m_clBkgrndRegion = Color.Orange;

        private System.Drawing.Color m_clBkgrndEdgeRegion = Color.Black;

        /// <summary>
        /// Size in pixels of each corner cut, also passed to RoundedCorner for the rounded shape; 0
        /// makes the cut shape a plain rectangle.
        /// </summary>
        private int     m_iCut = 4;

        public ZalvazoShape()
        {
            try
            {
                // If you're thinking about using double-buffering extensively, remember that 
                // fonts work with ClearType only on opaque surfaces, and that the double-buffering
                // will force the use grayscale rendering on any non-opaque Controls.
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                // UserPaint together with AllPaintingInWmPaint leaves all drawing, background
                // included, to OnPaint.
                SetStyle(ControlStyles.UserPaint, true);
                // This style must be on before BackColor is set to Transparent below, because
                // WinForms otherwise throws ArgumentException for a transparent back colour. The
                // empty catch would then swallow it and skip the remaining settings.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.StandardDoubleClick, false);
                SetStyle(ControlStyles.Selectable, true);

                // The shape depends on the client size, so every resize repaints.
                ResizeRedraw     = true;
                BackColor        = Color.Transparent;
                AutoSize         = false;
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose( disposing );
        }

        public EnShape Shape
        {
            get
            { 
                return this.m_enShape; 
            }
            set
            { 
                this.m_enShape = value; 
                // Invalidate queues a repaint so the new value shows; any exception it throws is
                // ignored here and in the other setters.
                try
                {
                    this.Invalidate();
                }
                catch ( Exception )
                {
                } 
            }
        }

        public int Cut
        {
            get
            {
                return this.m_iCut; 
            }
            set
            { 
                this.m_iCut = value;     
                try
                {
                    this.Invalidate();
                }
                catch ( Exception )
                {
                } 
                
            }
        }

        public System.Drawing.Color BackRegion
        {
            get
            {
                return this.m_clBkgrndRegion; 
            }
            set
            {
                this.m_clBkgrndRegion = value;
                try
                {
                    this.Invalidate();
                }
                catch ( Exception )
                {
                }                 
            }
        }

        public System.Drawing.Color EdgeRegion
        {
            get
            {
                return this.m_clBkgrndEdgeRegion;
            }
            set
            {
                this.m_clBkgrndEdgeRegion = value;
                try
                {
                    this.Invalidate();
                }
                catch ( Exception )
                {
                } 
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            System.Drawing.Rectangle    rect      = this.ClientRectangle;
            System.Drawing.Point        PointOrgn = new System.Drawing.Point();
            System.Drawing.Rectangle    Rect      = new System.Drawing.Rectangle();

            System.Drawing.Graphics g  = e.Graphics;
            GraphicsPath PathRgn = new GraphicsPath();

            PointOrgn.X = rect.Left;
            PointOrgn.Y = rect.Top;
            Rect.Location = PointOrgn;
            // Width and height each lose one pixel so the outline's right and bottom edges fall
            // inside the client area; a 100 x 40 control gives Rect = (0, 0, 99, 39).
            Rect.Width = rect.Width - 1;
            Rect.Height = rect.Height - 1;

            // Paints the normal background first (with a transparent BackColor, that is what lies
            // behind the control), and the shape is drawn over it.
            this.InvokePaintBackground(this, new PaintEventArgs(e.Graphics, this.ClientRectangle)); 

            switch ( this.m_enShape )
            {
                case EnShape.RoundCorner:

                    // RoundedCorner adds the rounded outline to PathRgn, and CloseFigure joins its
                    // last point back to its first.
                    RoundedCorner RoundRgn = new RoundedCorner( Rect, this.m_iCut );
                    RoundRgn.GetRoundedCorners( PathRgn );
                    PathRgn.CloseFigure();

                    g.FillRectangle( new SolidBrush( this.BackColor ), rect );
                    g.FillPath( new SolidBrush( this.m_clBkgrndRegion ), PathRgn );
                    g.DrawPath( new Pen( this.m_clBkgrndEdgeRegion ), PathRgn );
                    break;

                case EnShape.Rectangle:
                default:
                    // Eight lines walk clockwise from the top edge, with each corner replaced by a
                    // diagonal of m_iCut pixels. With Rect = (0, 0, 99, 39) and a cut of 4, the
                    // top edge runs from (4, 0) to (95, 0) and then slants down to (99, 4).
                    PathRgn.AddLine( Rect.Left + this.m_iCut, Rect.Top, Rect.Left + Rect.Width - this.m_iCut, Rect.Top );    
                    PathRgn.AddLine( Rect.Left + Rect.Width - this.m_iCut, Rect.Top, Rect.Left + Rect.Width, Rect.Top + this.m_iCut );
                    PathRgn.AddLine( Rect.Left + Rect.Width, Rect.Top + this.m_iCut, Rect.Left + Rect.Width, Rect.Top + Rect.Height - this.m_iCut );
                    PathRgn.AddLine( Rect.Left + Rect.Width, Rect.Top + Rect.Height - this.m_iCut, Rect.Left + Rect.Width - this.m_iCut, Rect.Top + Rect.Height );
                    PathRgn.AddLine( Rect.Left + Rect.Width - this.m_iCut, Rect.Top + Rect.Height, Rect.Left + this.m_iCut, Rect.Top + Rect.Height );
                    PathRgn.AddLine( Rect.Left + this.m_iCut, Rect.Top + Rect.Height, Rect.Left, Rect.Top + Rect.Height - this.m_iCut );
                    PathRgn.AddLine( Rect.Left, Rect.Top + Rect.Height - this.m_iCut, Rect.Left, Rect.Top + this.m_iCut );
                    PathRgn.AddLine( Rect.Left, Rect.Top + this.m_iCut, Rect.Left + this.m_iCut, Rect.Top );
                    
                    // The fill uses a Region made from the path, while the outline is drawn from
                    // the path itself.
                    Region RectRgn = new Region( PathRgn ); 

                    g.FillRectangle( new SolidBrush( this.BackColor ), rect );
                    g.FillRegion( new SolidBrush( this.m_clBkgrndRegion ), RectRgn );
                    g.DrawPath( new Pen( this.m_clBkgrndEdgeRegion ), PathRgn );

                    RectRgn.Dispose();

                    break;

            }

            PathRgn.Dispose();

            /* Draw image (if any) and text */	
            Image img = null;

            System.Drawing.Size Sze = System.Drawing.Size.Empty;
            System.Drawing.Size ImgSze = System.Drawing.Size.Empty;

            // The Image property takes priority. Otherwise the ImageList entry at ImageIndex is
            // used, and an ImageIndex of -1 means no image.
            if (this.Image != null)
            {
                img = this.Image;
            }
            else if (this.ImageList != null && this.ImageIndex != -1)
            {
                img = this.ImageList.Images[this.ImageIndex];
            }
            if (img != null)
            {
                ImgSze.Width = img.Width;
                ImgSze.Height = img.Height;
            }
            using (StringFormat SFmt = new StringFormat())
            {
                SFmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                // Text is measured with the same hotkey format used to draw it, wrapping at the
                // full client width, and Size.Ceiling rounds the size up to whole pixels.
                SizeF Sizef = g.MeasureString( this.Text, this.Font, new System.Drawing.SizeF( rect.Width, rect.Height ), SFmt );
                Sze = System.Drawing.Size.Ceiling( Sizef ); ;
            }
            // Shrinks the area by 4 pixels on every side before alignment; a 100 x 40 client
            // becomes (4, 4, 92, 32).
            rect.Inflate( -4, -4 );
            if (ImgSze.Width * ImgSze.Height != 0)	// make sure to ignore an empty image size
            {
                /* Calc appropriate image rectangle and draw image */
                Rectangle r = rect;
                r = Tools.HAlignWithin(ImgSze, r, this.ImageAlign);
                r = Tools.VAlignWithin(ImgSze, r, this.ImageAlign);
                // A disabled control draws the image greyed through ControlPaint, with BackColor
                // as the background colour.
                if (!this.Enabled)
                {
                    ControlPaint.DrawImageDisabled(g, img, r.Left, r.Top, this.BackColor);
                }
                else
                {
                    g.DrawImage(img, r.Left, r.Top, img.Width, img.Height);
                }
            }

            /* Calc appropriate text rectangle and draw text */	
            Rectangle TextRectangle = rect;
            // The text is placed in the same inset area as the image, aligned by its measured size
            // and TextAlign rather than by the image's position.
            TextRectangle = Tools.HAlignWithin(Sze, TextRectangle, this.TextAlign);
            TextRectangle = Tools.VAlignWithin(Sze, TextRectangle, this.TextAlign);
            StringFormat Sfmt1 = new StringFormat();
            Sfmt1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            // Only RightToLeft.Yes turns on right-to-left drawing of the text.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                Sfmt1.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }

            SolidBrush SldBrsh = new SolidBrush(this.ForeColor); 
            g.DrawString(this.Text, this.Font, SldBrsh, TextRectangle, Sfmt1);
            SldBrsh.Dispose();

        }
    }
}
