/*
 * Captures a WinForms control as a bitmap and prints it as a PrintDocument. A constructor or
 * SetControl picks the control and fixes the print width and height, either from its preferred
 * size, from explicit values, or later from CalculateSize through ApplyBestSize.
 * DrawBitmapAndFillData snapshots the control into a work bitmap and writes client, installer,
 * date and component rows from MSUDev onto it at fixed pixel positions. The PrintPage handler then
 * scales that bitmap to the page margins and either stretches it onto one page or slices it across
 * pages, tracking progress in m_iPrintedHeight. MSUDev must be set and DrawBitmapAndFillData
 * called before printing, because the handler only draws m_bmpWork.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using JalviNo.IC2;
using PriroBex;
using Component = JalviNo.IC2.Component;

namespace IntelliFile4
{
	/// <summary>
	/// PrintControl
	/// Make sure you add using System.Drawing.Printing
	/// in your project
	/// </summary>
	public class PrintControl : System.Drawing.Printing.PrintDocument
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raw snapshot of the control; m_bmpWork is this snapshot with FillData's text drawn over
		/// it, and is the image actually printed.
		/// </summary>
		private Bitmap	m_bmpCtrl;
		private Bitmap  m_bmpWork;

		/// <summary>
		/// Source of every value FillData writes; must be non-null before DrawBitmapAndFillData
		/// runs.
		/// </summary>
		private MSU		m_pMSU;

		private Control	m_Ctrl;

		/// <summary>
		/// True puts the whole image on one page; false lets ControlPrint_PrintPage paginate it.
		/// </summary>
		private bool	m_bStretch;
		/// <summary>
		/// Print size in pixels, used both for the bitmaps and to resize the control while it is
		/// captured.
		/// </summary>
		private int		m_iWidth;
		private int		m_iHeight;
		/// <summary>
		/// Subtracted from each page's advance, so consecutive pages repeat this many scaled
		/// pixels; defaults to 10.
		/// </summary>
		private int		m_iInBetween;
		/// <summary>
		/// Scaled height already printed by earlier pages; reset to 0 after the last page and by
		/// SetControl, so each print job starts at the top.
		/// </summary>
		private int		m_iPrintedHeight;
		/// <summary>
		/// Filled only by CalculateSize through EnumNodes.
		/// </summary>
		private List<TreeNode> m_Nodes;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.PrintPage += new PrintPageEventHandler(this.ControlPrint_PrintPage);
		}

		/// <summary>
		/// Uses an empty placeholder control, so the print size comes from that control's default
		/// Width and Height.
		/// </summary>
		public PrintControl()
		{
			this.InitializeComponent();

			m_Ctrl = new Control();

			m_bStretch = false;
			m_iWidth = m_Ctrl.Width;
			m_iHeight = m_Ctrl.Height;
			m_iInBetween = 10;
		}

		public PrintControl(Control print)
		{
			this.InitializeComponent();

			this.SetControl(print);

			m_bStretch = false;
			m_iInBetween = 10;
		}

		public PrintControl(Control print, bool bStr)
		{
			this.InitializeComponent();

			this.SetControl(print);
			m_bStretch = bStr;
			m_iInBetween = 10;
		}

		public PrintControl(Control print, int Width, int Height)
		{
			this.InitializeComponent();

			this.SetControl(print);

			m_bStretch = false;
			m_iWidth = Width;
			m_iHeight = Height;
			m_iInBetween = 10;
		}

		/// <summary>
		/// Registers with the container so it is disposed with it; the print size stays 0x0 here
		/// until SetControl or ApplyBestSize sets it.
		/// </summary>
		public PrintControl(IContainer container)
		{
			container.Add(this);

			this.InitializeComponent();

			m_Ctrl = new Control();

			m_bStretch = false;
			m_iInBetween = 10;
		}

		public MSU MSUDev
		{
			get
			{
				return m_pMSU;
			}
			set
			{
				m_pMSU = value;
			}

		}

		public Bitmap BitmapWork
		{
			get
			{
				return m_bmpWork;
			}
		}

		public void SetControl(Control print)
		{
			m_Ctrl = print;

			// Size.Empty asks for the unconstrained preferred size.
			Size prefSize = m_Ctrl.GetPreferredSize(Size.Empty);
			m_iWidth = prefSize.Width;
			m_iHeight = prefSize.Height;

			m_iPrintedHeight = 0;
		}

		public void SetControl(Control print, int Width, int Height)
		{
			m_Ctrl = print;
			m_iWidth = Width;
			m_iHeight = Height;

			m_iPrintedHeight = 0;
		}

		public bool StretchControl
		{
			get
			{
				return m_bStretch;
			}
			set
			{
				m_bStretch = value;
			}
		}

		public int PrintWidth
		{
			get
			{
				return m_iWidth;
			}
			set
			{
				m_iWidth = value;
			}
		}

		public int PrintHeight
		{
			get
			{
				return m_iHeight;
			}
			set
			{
				m_iHeight = value;
			}
		}

		public int RepeatArea
		{
			get
			{
				return m_iInBetween;
			}
			set
			{
				m_iInBetween = value;
			}
		}

		/// <summary>
		/// Both bitmaps are snapshots, so this must run again whenever the control or MSUDev data
		/// changes. m_iWidth and m_iHeight must be positive, or the Bitmap constructor throws.
		/// </summary>
		public void DrawBitmapAndFillData()
		{
			m_bmpCtrl = new Bitmap(m_iWidth, m_iHeight);
			m_bmpWork = new Bitmap(m_iWidth, m_iHeight);

			if (m_bmpCtrl != null)
			{
				m_Ctrl.DrawToBitmap(m_bmpCtrl, new Rectangle(0, 0, m_iWidth, m_iHeight));

				if (m_bmpWork != null)
				{
					Graphics g = Graphics.FromImage(m_bmpWork);
					g.DrawImage(m_bmpCtrl, 0, 0, new RectangleF(0, 0, m_iWidth, m_iHeight), GraphicsUnit.Pixel);

					FillData(g);

					g.Dispose();
					g = null;
				}
			}
		}

		/// <summary>
		/// Coordinates are fixed pixel positions on the work bitmap, so they only line up when the
		/// captured control has the matching layout. The header row starts at x 382, the installer
		/// name is 280 px to the right (662), and the date is another 222 px to the right (884).
		/// The date is written as month/day/year without zero padding.
		/// </summary>
		private void FillData(Graphics g)
		{
			int		i;
			string	strOrder;
			DateTime dt = DateTime.Now;
			PointF	pt;

			strOrder = "";
			pt = new PointF();

			Font	fnt = new Font("Arial", 11.5f, FontStyle.Bold, GraphicsUnit.Pixel);
			SolidBrush sb = new SolidBrush(Color.Black);

			int x = 382;
			int y =  43;
			int w = 280;
			int h = 10;

			// fill information to control
			Point		InitPt = new Point();
			Rectangle	rect = new Rectangle();

			pt.X = x;
			pt.Y = y;
			g.DrawString(MSUDev.Client.FirstName + " " + MSUDev.Client.LastName, fnt, sb, pt);

			pt.X += w;
			pt.Y = y;
			g.DrawString(MSUDev.Client.InstallerName, fnt, sb, pt);

			w = 222;
			pt.X += w;
			pt.Y = y;
			g.DrawString(dt.Month + "/" + dt.Day + "/" + dt.Year, fnt, sb, pt);

			x = 85;
			y = 154;
			w = 93;
			h = 17;

			// The row y advances even for skipped components, so each index keeps its own row.
			// Rows are 17 px, with 1 extra px after rows 2 and 4 and 2 extra after row 6. For
			// example, row 3 sits at 154+17+18 = 189. The 93 px columns start at x 85, 178, 271
			// and 364.
			for (i = 1; i <= MSUDev.MaxIRComponent; i++)
			{
				Component comp = MSUDev.IRComponent(i);
				if (comp.Brand != "" && comp.Type != "" && comp.Model != "")
				{
					// Indexes 7 and 8 are labelled TV and RCV; every other index shows its number.
					if (i == 7)
						strOrder = "TV";
					else if (i == 8)
						strOrder = "RCV";
					else
						strOrder = Convert.ToString(i);

					InitPt.X = x;
					InitPt.Y = y;
					rect.Location = InitPt;
					rect.Width = w;
					rect.Height = h;
					DrawInRectangle(g, comp.Brand, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					DrawInRectangle(g, comp.Type, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					DrawInRectangle(g, comp.Model, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					DrawInRectangle(g, strOrder, rect);
				}

				if (i == 2)
					y += h + 1;
				else if (i == 4)
					y += h + 1;
				else if (i == 6)
					y += h + 2;
				else
					y += h;
			}

			x = 84;
			y = 382;
			w = 93;
			h = 17;

			// Same row spacing as the IR block, starting at (84, 382); only brand, type and model
			// are drawn.
			for (i = 1; i <= MSUDev.MaxRS232Component; i++)
			{
				Component comp = MSUDev.RS232Component(i);
				if (comp.Brand != "" && comp.Type != "" && comp.Model != "")
				{
					InitPt.X = x;
					InitPt.Y = y;
					rect.Location = InitPt;
					rect.Width = w;
					rect.Height = h;
					DrawInRectangle(g, comp.Brand, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					DrawInRectangle(g, comp.Type, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					DrawInRectangle(g, comp.Model, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					
				}

				if (i == 2)
					y += h + 1;
				else if (i == 4)
					y += h + 1;
				else if (i == 6)
					y += h + 2;
				else
					y += h;
			}

			x = 47;
			y = 614;
			w = 93;
			h = 17;

			// These rows need and draw only Type and Model, starting at (47, 614).
			for (i = 1; i <= MSUDev.MaxCiNetComponent; i++)
			{
				Component comp = MSUDev.CiNetComponent(i);
				if (comp.Type != "" && comp.Model != "")
				{
					InitPt.X = x;
					InitPt.Y = y;
					rect.Location = InitPt;
					rect.Width = w;
					rect.Height = h;
					DrawInRectangle(g, comp.Type, rect);

					InitPt.X += w;
					rect.Location = InitPt;
					DrawInRectangle(g, comp.Model, rect);
				}

				if (i == 2)
					y += h + 1;
				else if (i == 4)
					y += h + 1;
				else if (i == 6)
					y += h + 2;
				else
					y += h;
			}

			// The footer text is centred in a 265x17 box at (720, 714).
			x = 720;
			y = 714;
			w = 265;
			h = 17;

			InitPt.X = x;
			InitPt.Y = y;
			rect.Location = InitPt;
			rect.Width = w;
			rect.Height = h;
			DrawInRectangle(g, "(c)2008 Zalvazo Audio Corporation. All rights reserved.", rect);

			sb.Dispose();
			sb = null;
			fnt.Dispose();
			fnt = null;
		}

		/// <summary>
		/// Each call creates and disposes its own 10.5 px Arial font and brush. The text is
		/// measured within the box and rounded up by Size.Ceiling, and the rectangle returned by
		/// Tools.HAlignWithin and VAlignWithin with MiddleCenter becomes the draw rectangle. With
		/// HotkeyPrefix.Show, an '&amp;' is not drawn; it underlines the next character instead.
		/// </summary>
		private void DrawInRectangle(Graphics g, string str, Rectangle r)
		{
			Font	fnt = new Font("Arial", 10.5f, FontStyle.Regular, GraphicsUnit.Pixel);
			
			SolidBrush sbr = new SolidBrush(Color.Black);
			Size	size = System.Drawing.Size.Empty;
			StringFormat sf = new StringFormat()
			{
				HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show
			};
			using (sf)
			{
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				SizeF sz = g.MeasureString(str, fnt, new SizeF(r.Width, r.Height), sf);
				size = Size.Ceiling(sz);
				Rectangle rfit = r;
				rfit = Tools.HAlignWithin(size, rfit, ContentAlignment.MiddleCenter);
				rfit = Tools.VAlignWithin(size, rfit, ContentAlignment.MiddleCenter);

				g.DrawString(str, fnt, sbr, rfit, sf);
			}

			sbr.Dispose();
			sbr = null;
			fnt.Dispose();
			fnt = null;
		}

		/// <summary>
		/// Saves the control's dock, size and every ancestor's size, undocks and resizes the
		/// control to the print size, and restores all of them at the end.
		/// </summary>
		private void ControlPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Size tmpSize = new Size(m_iWidth, m_iHeight);
			DockStyle dockStyle = m_Ctrl.Dock;
			Size ctrlSize = new Size(m_Ctrl.Width, m_Ctrl.Height);

			Control ctrlParent = m_Ctrl;
			List<Control> list_Parent = new List<Control>();
			List<Size> list_ParentSize = new List<Size>();
			while(ctrlParent.Parent != null)
			{
				list_Parent.Add(ctrlParent.Parent);
				list_ParentSize.Add(ctrlParent.Parent.Size);

				ctrlParent = ctrlParent.Parent;
			}

			m_Ctrl.Dock = DockStyle.None;
			m_Ctrl.Size = tmpSize;

			// Keep original image size
			int w = m_iWidth;
			int h = m_iHeight;

			int dw = m_iWidth;
			int dh = m_iHeight;

			// scale the image to the page height,
			// or to the page width when it gets too wide
			w = (int)((float)(e.MarginBounds.Height * w) / (float)h);
			h = e.MarginBounds.Height;
			if (w > e.MarginBounds.Width || h > e.MarginBounds.Height)
			{
				w = dw;
				h = dh;
				h = (int)((float)e.MarginBounds.Width / (float)w * h);
				w = e.MarginBounds.Width;
			}

			// More pages are requested only when the unprinted scaled height exceeds one page and
			// stretching is off.
			if (h - m_iPrintedHeight > e.MarginBounds.Height && m_bStretch == false)
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}

			GraphicsUnit units = System.Drawing.GraphicsUnit.Point;

			if (m_bmpWork != null)
			{
				// Stretch mode draws the whole bitmap into the margins extended 50 px downward and
				// always ends the job.
				if (m_bStretch == true)
				{
					Rectangle rect = e.MarginBounds;
					Rectangle requiredRect = rect;
					requiredRect.Height += 50;
					e.Graphics.DrawImage(m_bmpWork, requiredRect, m_bmpWork.GetBounds(ref units), units);
					e.HasMorePages = false;
				} 
				else
				{
					// The ratio maps scaled page units back to bitmap pixels. For example, a 1200
					// px image scaled to h = 900 gives 1.333, so the slice starts at
					// m_iPrintedHeight*1.333 and is h*1.333 pixels tall.
					float ratio = m_iHeight / (float) h;
					h = h - m_iPrintedHeight;

					if (h > e.MarginBounds.Height)
						h = e.MarginBounds.Height;

					Rectangle rect = new Rectangle(0, (int)(m_iPrintedHeight * ratio), m_bmpWork.Width, (int)(h * ratio));
					Bitmap bmp = m_bmpWork.Clone(rect, System.Drawing.Imaging.PixelFormat.Undefined);

					// centred within the margins: Mono's PageBounds stays portrait on a landscape page
					Rectangle requiredRect = e.MarginBounds;
					// Centred horizontally within the margins, with its top at the top margin.
					Rectangle mainRect = new Rectangle(requiredRect.Left + requiredRect.Width / 2 - w/2, e.MarginBounds.Top, w, h);
					e.Graphics.DrawImage(bmp, mainRect);
				}
			}

			// Advancing by one page minus RepeatArea makes the next page repeat that strip;
			// resetting lets the same document print again.
			if (e.HasMorePages == true)
				m_iPrintedHeight += e.MarginBounds.Height - m_iInBetween;
			else
				m_iPrintedHeight = 0;

			for (int i = 0; i < list_Parent.Count; i++)
			{
				list_Parent[i].Size = list_ParentSize[i];
			}

			m_Ctrl.Size = new Size(ctrlSize.Width, ctrlSize.Height);
			m_Ctrl.Dock = dockStyle;
		}

		/// <summary>
		/// Returns a fresh capture without FillData's text, using the same save, resize and restore
		/// steps as the page handler; the caller owns the bitmap.
		/// </summary>
		public Bitmap GetBitmap()
		{
			Size tmpSize = new Size(m_iWidth, m_iHeight);
			DockStyle dockStyle = m_Ctrl.Dock;
			Size ctrlSize = new Size(m_Ctrl.Width, m_Ctrl.Height);

			Control ctrlParent = m_Ctrl;
			List<Control> list_Parent = new List<Control>();
			List<Size> list_ParentSize = new List<Size>();
			while (ctrlParent.Parent != null)
			{
				list_Parent.Add(ctrlParent.Parent);
				list_ParentSize.Add(ctrlParent.Parent.Size);

				ctrlParent = ctrlParent.Parent;
			}

			m_Ctrl.Dock = DockStyle.None;
			m_Ctrl.Size = tmpSize;

			// Ancestors grow by 100 px per pass for as long as the control has not reached the
			// print size and its size still changes from pass to pass.
			Size prevSize = new Size(-1, -1);
			// The prevSize test ends the loop once growing the ancestors no longer changes the
			// control's size, for example when it has no parent.
			while (m_Ctrl.Size != tmpSize && m_Ctrl.Size != prevSize)
			{
				prevSize = m_Ctrl.Size;
				foreach (Control c in list_Parent)
				{
					c.Size = new Size(c.Width + 100, c.Height + 100);
				}

				m_Ctrl.Size = tmpSize;
			}

			Bitmap img = new Bitmap(m_iWidth, m_iHeight);
			m_Ctrl.DrawToBitmap(img, new Rectangle(0, 0, m_iWidth, m_iHeight));

			for (int i = 0; i < list_Parent.Count; i++)
			{
				list_Parent[i].Size = list_ParentSize[i];
			}

			m_Ctrl.Size = new Size(ctrlSize.Width, ctrlSize.Height);
			m_Ctrl.Dock = dockStyle;

			return img;
		}

		/// <summary>
		/// Depth-first walk that adds root nodes and nodes whose parent is expanded; the Contains
		/// check keeps each node listed once.
		/// </summary>
		private void EnumNodes(TreeNode TN)
		{
			if (!m_Nodes.Contains(TN))
			{
				if (TN.Parent == null || (TN.Parent != null && TN.Parent.IsExpanded))
				{
					m_Nodes.Add(TN);
				}
			}

			foreach( TreeNode tn in TN.Nodes)
			{
				EnumNodes(tn);
			}
		}
		/// <summary>
		/// The branch is chosen by a substring of the assembly-qualified type name, so it depends
		/// on the name text, not on inheritance. Every branch adds padding or a minimum so the size
		/// is never below 1x1.
		/// </summary>
		public Size CalculateSize()
		{
			if (m_Ctrl.GetType().AssemblyQualifiedName.IndexOf("TreeView") >= 0)
			{
				TreeView tv = (TreeView) m_Ctrl;
				if (tv.Nodes.Count == 0)
					return new Size(1, 1);
				else
				{
					int width = 0;
					int height = 0;

					m_Nodes = new List<TreeNode>();

					foreach( TreeNode tn in tv.Nodes)
					{
						EnumNodes(tn);
					}

					foreach( TreeNode tn in m_Nodes)
					{
						if (width < tn.Bounds.Right)
							width = tn.Bounds.Right;
					}

					// Example: 12 listed nodes with ItemHeight 18 give 216, and the returned
					// height is 246 after 30 px of padding.
					height = m_Nodes.Count * tv.ItemHeight;
					return (new Size(width + 30, height + 30));
				}
			}
			else if (m_Ctrl.GetType().AssemblyQualifiedName.IndexOf("ListView") >= 0)
			{
				ListView lv = (ListView) m_Ctrl;
				if (lv.Items.Count > 0)
				{
					int width = 0;
					int height = 0;

					// Scrolls to the first item so item bounds are measured from the top of the
					// list.
					lv.Items[0].EnsureVisible();
					width = lv.Items[0].Bounds.Width;
					height = lv.Items[lv.Items.Count -1].Bounds.Bottom;

					foreach (ListViewItem li in lv.Items)
					{
						if (width < li.Bounds.Right)
							width = li.Bounds.Right;

						if (height < li.Bounds.Bottom)
							height = li.Bounds.Bottom;
					}

					return (new Size(width + 30, height + 30));
				}
				else
				{
					return new Size(1, 1);
				}
			}
			else
			{
				// Uses the farthest child Right and Bottom, starting from 1; a control with no
				// children falls back to its PreferredSize.
				if (m_Ctrl.Controls.Count > 0)
				{
					int width = 1;
					int height = 1;

					foreach (Control c in m_Ctrl.Controls)
					{
						if (c.Bounds.Right > width)
							width = c.Bounds.Right;

						if (c.Bounds.Bottom > height)
							height = c.Bounds.Bottom;
					}
					return new Size(width, height);
				}
				else
				{
					return new Size(m_Ctrl.PreferredSize.Width, m_Ctrl.PreferredSize.Height); ;
				}
			}
		}
		/// <summary>
		/// Overwrites the print size, so call it before DrawBitmapAndFillData for the bitmaps to
		/// match.
		/// </summary>
		public void ApplyBestSize()
		{
			Size bestSize = CalculateSize();
			m_iWidth = bestSize.Width;
			m_iHeight = bestSize.Height;
		}
	}
}
