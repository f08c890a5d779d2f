/*
 * Renders one IR key's four pulse patterns as a square waveform into a bitmap it owns.
 * AdjustBitmap must run first, through the constructor or later, because DrawIR does nothing until
 * a Graphics exists. DrawIR paints the background black, then DrawingBackground draws a colour
 * legend and a dashed grid and hands back the plot rectangle. DrawingWaveform then draws the four
 * patterns one after another along a shared time cursor. X positions scale elapsed time against
 * m_uiMaxTime, which RedrawIRWaveforms can change, and Dispose releases the bitmap and Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace DravaNor.RemoteControl.IR
{
    public class IRDrawItem
    {
        private IRKey       m_IRKey;
        private Object      m_oItem;
        private Bitmap      m_Wave;
        private Graphics    m_Graphic;
        /// <summary>
        /// Each colour serves both as a legend swatch in DrawingBackground and as the pen for the
        /// matching pattern, so the pairs must stay aligned.
        /// </summary>
        private Color       COLOR_CODE          = Color.Green;
        private Color       COLOR_CODE_REPEAT   = Color.Cyan;
        private Color       COLOR_TOGGLE        = Color.Red;
        private Color       COLOR_TOGGLE_REPEAT = Color.Yellow;
        private Rectangle   m_rClt;
        /// <summary>
        /// m_rClt covers the whole bitmap, and m_rBorder is inset 10 px on every side, so a 400x200
        /// bitmap gives a border at (10,10) that is 380x180.
        /// </summary>
        private Rectangle   m_rBorder;
        /// <summary>
        /// The time that maps to the right edge of the plot. It must be nonzero whenever a key with
        /// pulses is drawn, because DrawPattern divides by it.
        /// </summary>
        private UInt32      m_uiMaxTime;

        public IRDrawItem(IRKey irkey, Object oitem, UInt32 uiMaxTime, Int32 iWidth, Int32 iHeight)
        {
            m_IRKey    = irkey;
            m_oItem    = oitem;
            m_uiMaxTime = uiMaxTime;

            // A width or height of -1 skips bitmap creation, so the DrawIR call that follows
            // returns at once and nothing is drawn until AdjustBitmap is called.
            if(iWidth != -1 && iHeight != -1)
            {
                AdjustBitmap(iWidth, iHeight);
            }
            DrawIR();
        }

        /// <summary>
        /// Nulling both fields turns later DrawIR calls into no-ops until AdjustBitmap runs again.
        /// </summary>
        public void Dispose()
        {
            if(m_Wave != null)
            {
                m_Wave.Dispose();
                m_Wave = null;
            }
            if(m_Graphic != null)
            {
                m_Graphic.Dispose();
                m_Graphic = null;
            }
        }

        public IRKey IRKey
        {
            get { return m_IRKey; }
            set{ m_IRKey = value; }
        }
        public Object ObjectItem
        {
            get { return m_oItem;}
        }
        public Bitmap Wave
        {
            get{ return m_Wave; }
        }

        /// <summary>
        /// Disposes the previous bitmap and Graphics before replacing them, so any reference a
        /// caller kept from Wave now points to a disposed bitmap. It does not redraw; call DrawIR
        /// afterwards.
        /// </summary>
        public void AdjustBitmap(Int32 iWidth, Int32 iHeight)
        {
            Point p = new Point();

            if(m_Wave != null)
            {
                m_Wave.Dispose();
            }
            if(m_Graphic != null)
            {
                m_Graphic.Dispose();
            }

            m_Wave = new Bitmap(iWidth, iHeight);
            m_Graphic = Graphics.FromImage(m_Wave);

            p.X = 0;
            p.Y = 0;
            m_rClt.Location = p;
            m_rClt.Width    = iWidth;
            m_rClt.Height   = iHeight;
            
            p.X = 10;
            p.Y = 10;
            m_rBorder.Location = p;
            m_rBorder.Width    = m_rClt.Width - 20;
            m_rBorder.Height   = m_rClt.Height - 20;
        }

        public void RedrawIRWaveforms(UInt32 tMax)
        {
            m_uiMaxTime = tMax;
            
            DrawIR();
        }

        public void DrawIR()
        {
            if(m_Graphic == null) return;

            Rectangle irect;
            Int32     iwidth;

            // Without a key, only the black background is painted, with no legend or grid.
            if(m_IRKey == null)
            {
                FillBackground();
            }
            else
            {
                irect   = new Rectangle();
                iwidth  = 0; 
                // DrawingBackground fills irect with the plot area that DrawingWaveform needs, so
                // these two calls must stay in this order.
                DrawingBackground(ref irect, ref iwidth); 
                DrawingWaveform(irect, iwidth);
            }
        }

        private void FillBackground()
        {
            SolidBrush    b     = new SolidBrush(Color.Black);

            m_Graphic.FillRectangle(b, m_rClt);
            b.Dispose();
        }

        /// <summary>
        /// The legend takes a 100 px strip on the left of the border, and the plot box rbd takes
        /// the rest, split into 4 columns and 4 rows. With a 380x180 border at (10,10), rbd is
        /// 280x180 at x 110, which gives offsets of 70 and 45.
        /// </summary>
        private void DrawingBackground(ref Rectangle rect, ref Int32 width)
        {
            Int32 iRows         = 4;
            SolidBrush    b     = new SolidBrush(Color.Black);
            Pen           p1    = new Pen(Color.White, 1);
            Pen           p     = new Pen(Color.White, 1);
            Point         ps    = new Point();
            Point         pe    = new Point();
            Rectangle     rbd   = new Rectangle();
            Point         pLoc;
            p.DashStyle = DashStyle.Dash;

            Int32         iLeftWidth = 100;

            rbd.Location = m_rBorder.Location;
            rbd.Width    = m_rBorder.Width;
            rbd.Height   = m_rBorder.Height;
                
            FillBackground();

            DrawLabel("Code",           m_rBorder, 0, COLOR_CODE);
            DrawLabel("Code Repeat",    m_rBorder, 1, COLOR_CODE_REPEAT);
            DrawLabel("Toggle",         m_rBorder, 2, COLOR_TOGGLE);
            DrawLabel("Toggle Repeat",  m_rBorder, 3, COLOR_TOGGLE_REPEAT);

            pLoc = rbd.Location;
            pLoc.X += iLeftWidth;
            rbd.Location = pLoc;
            rbd.Width   -= iLeftWidth;
            
            m_Graphic.DrawRectangle(p1, rbd);
            
            Int32 iOffsetX = rbd.Width/iRows;
            Int32 iOffsetY = rbd.Height / iRows;

            // width receives the column width, 70 in the example above.
            width = iOffsetX;

            // Draws only the three inner column lines, here at x 180, 250 and 320; the outer edges
            // come from DrawRectangle.
            for(Int32 i=0; i<iRows-1; ++i )
            {
                ps.X = rbd.Left + (i+1)*iOffsetX;
                ps.Y = rbd.Top;
                pe.X = ps.X;
                pe.Y = ps.Y + rbd.Height;

                m_Graphic.DrawLine(p, ps, pe);
            }

            ps.X = rbd.Left;
            // A single dashed horizontal line at three quarters of the height, y 145 in the
            // example; the waveform uses it as its baseline.
            ps.Y = rbd.Top + (iRows-1)*iOffsetY;
            pe.X = ps.X + rbd.Width;
            pe.Y = ps.Y;
            m_Graphic.DrawLine(p, ps, pe);

            // The returned plot area starts one pixel inside the box and one row down. In the
            // example it sits at (111,55), is 278 wide and 145-55=90 high, spanning grid rows 1 to
            // 3.
            ps.X = rbd.Left + 1;
            ps.Y = rbd.Top  + iOffsetY;
            rect.Location = ps;
            rect.Height   = rbd.Top + (iRows-1)*iOffsetY - ps.Y;
            rect.Width    = rbd.Width-2;

            p.Dispose();
            p1.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// Legend entries stack 18 px apart, starting 8 px below the border top. Each has a 12 px
        /// colour square at the border's left edge and text 15 px to its right, so pos 2 sits at y
        /// 10+8+36=54.
        /// </summary>
        private void DrawLabel(String strLabel, Rectangle rect, Int32 pos, Color color)
        {
            Font          font  = new Font("Microsoft Sans Serif", (Single)8.25, FontStyle.Regular);
            SolidBrush    drawBrush = new SolidBrush(Color.White);
            SolidBrush    brush = new SolidBrush(color);
            Int32         iY    = 8;
            Int32         iStrX = 15;
            Int32         iStrY = 18;
            Int32         iW    = 12;
            Rectangle     rbox  = new Rectangle();

            rbox.Location = new Point(rect.Left, rect.Top+iY+pos*iStrY);
            rbox.Width    = iW;
            rbox.Height   = iW;

            m_Graphic.FillRectangle(brush, rbox);
            m_Graphic.DrawString(strLabel, font, drawBrush, rect.Left+iStrX, rect.Top+iY+pos*iStrY);

            brush.Dispose();
            drawBrush.Dispose();
            font.Dispose(); 
        }

        private void DrawingWaveform(Rectangle rect, Int32 width)
        {
            UInt32          curtm;
            Point           p;
            
            p = new Point();

            // The time cursor starts at zero and the pen at the bottom-left of the plot area, on
            // the baseline drawn by DrawingBackground.
            curtm    = 0;
            p.X      = rect.Left;
            p.Y      = rect.Bottom;

            // Adding one pixel makes the full m_uiMaxTime land exactly on the box's right edge:
            // 111+279=390, which equals 110+280.
            rect.Width     += 1;

            // curtm and p are passed by ref, so each pattern continues where the previous one
            // ended rather than starting again at the left.
            DrawPattern(m_IRKey.Code,               ref curtm, rect, ref p, COLOR_CODE);
            DrawPattern(m_IRKey.RepeatCode,         ref curtm, rect, ref p, COLOR_CODE_REPEAT);
            DrawPattern(m_IRKey.CodeToggle,         ref curtm, rect, ref p, COLOR_TOGGLE);
            DrawPattern(m_IRKey.RepeatCodeToggle,   ref curtm, rect, ref p, COLOR_TOGGLE_REPEAT);
        }

        /// <summary>
        /// For each pulse stream, draws a rise of rect.Height-4 px, a high segment, a fall and a
        /// low segment. Each segment ends at x = Left + currTime*Width/m_uiMaxTime, after High/10
        /// or Low/10 is added to currTime. Example: with maxTime 10000, Width 279, Left 111,
        /// currTime 0 and High 5000, the high segment ends at 111+139500/10000=124.
        /// </summary>
        private void DrawPattern(IRCode pattern, ref UInt32 currTime, Rectangle rect, ref Point p2, Color color)
        {
            Point           p1 = new Point();
            Int32           iI;
            UInt32          estart;
            Pen             pen;
            UInt64          xRange;

            // The pulse height leaves 4 px of the plot area unused at the top.
            iI = rect.Height - 4;
            
            pen = new Pen(color, 1);
			
            // An empty pattern draws nothing and leaves the cursor and pen unchanged; the pattern
            // itself must not be null.
            if(pattern.Count != 0 )
            {
                foreach(IRPulseStream stream in pattern.PulseStream)
                {
                    // Only the high duration is checked against the 1000000 limit. A stream that
                    // fails the check leaves the cursor and pen untouched, and later streams are
                    // still tried.
                    if((currTime + stream.High / 10)<1000000)
                    {
                        //First Horizontal line
                        p1 = p2;
                        p2.X = p1.X;
                        p2.Y = (Int32)(p1.Y - iI);
				
                        m_Graphic.DrawLine(pen, p1, p2);
				
                        //Horizontal Line
                        p1 = p2;	
                        currTime += (UInt32)(stream.High / 10);
				
                        // Multiplying in UInt64 keeps currTime*Width from overflowing 32 bits
                        // before the division; the quotient is then truncated to UInt32.
                        xRange = currTime * (UInt64)rect.Width;
                        estart = (UInt32)(((UInt32)(xRange/m_uiMaxTime)) + rect.Left);
				
                        p2.X = (Int32)estart;
                        p2.Y = p1.Y;
				
                        m_Graphic.DrawLine(pen, p1, p2);
				
                        //Vertical Line
                        p1 = p2;
                        p2.X = p1.X;
                        p2.Y = (Int32)(p1.Y + iI);
                        m_Graphic.DrawLine(pen, p1, p2);
				
                        //Horizontal Line		
                        p1 = p2;
                        currTime += (UInt32)(stream.Low / 10);
				
                        xRange = currTime * (UInt64)rect.Width;
                        estart = (UInt32)(((UInt32)(xRange/m_uiMaxTime)) + rect.Left);
                                    
                        p2.X = (Int32)estart;
                        p2.Y = p1.Y;
                        m_Graphic.DrawLine(pen, p1, p2);
                        
                    }
                }
            }

            pen.Dispose();
        } 
    }
}
