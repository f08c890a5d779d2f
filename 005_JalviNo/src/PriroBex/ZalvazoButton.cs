using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PriroBex
{
	/// <summary>
	/// Button drawn as a rounded panel in the colours of its Scheme, with the image and text
	/// painted over it the way ZalvazoShape paints them.
	/// </summary>
	public class ZalvazoButton : System.Windows.Forms.Button
	{
		/// <summary>
		/// The launcher's buttons; their Tags hold these values.
		/// </summary>
		public enum EnButtons
		{
			/// <summary>
			/// Values start at 1, so a Tag of 0 matches no button. Inserting a member renumbers the
			/// ones after it.
			/// </summary>
			CHANGE_IP_ADDRESS = 1,
			RESTORE_IP_ADDRESS,
			MULTIZONE_NEW_CONFIGURATION,
			MULTIZONE_EXISTING_CONFIGURATION,
			HOME_THEATER_NEW_CONFIGURATION,
			HOME_THEATER_EXISTING_CONFIGURATION,
			FIRMWARE_UPDATE,
			IR_RS232_LIBRARY,
			ICON_GENERATOR
		}

		private EnSchemes	m_enScheme = EnSchemes.Blue;
		private EnState		m_enState = EnState.Normal;

		public ZalvazoButton()
		{
			// All painting happens in OnPaint, double-buffered. SupportsTransparentBackColor
			// allows a Transparent BackColor, which InvokePaintBackground then fills from the
			// parent.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// The corner size follows the height, so the whole button is redrawn on resize.
			ResizeRedraw = true;
		}

		public EnSchemes Scheme
		{
			get { return m_enScheme; }
			set
			{
				m_enScheme = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Fill and edge colours of each scheme. The Long schemes are the wide buttons of the
		/// same colours.
		/// </summary>
		private static void GetSchemeColors(EnSchemes scheme, out Color clFill, out Color clEdge)
		{
			// Any scheme not listed falls through to the Blue colours.
			switch (scheme)
			{
				case EnSchemes.LightBlue:
					clFill = Color.FromArgb(104, 175, 226);
					clEdge = Color.FromArgb(0, 69, 148);
					break;
				case EnSchemes.Yellow:
					clFill = Color.FromArgb(249, 195, 77);
					clEdge = Color.FromArgb(7, 41, 122);
					break;
				case EnSchemes.DarkBlueEdge:
					clFill = Color.FromArgb(243, 237, 205);
					clEdge = Color.FromArgb(7, 41, 122);
					break;
				case EnSchemes.SmallLITE:
				case EnSchemes.LargeLITE:
					clFill = Color.Gainsboro;
					clEdge = Color.Gray;
					break;
				case EnSchemes.SmallDARK:
				case EnSchemes.LargeDARK:
					clFill = Color.DimGray;
					clEdge = Color.Black;
					break;
				case EnSchemes.SmallLITEBrown:
				case EnSchemes.LargeLITEBrown:
					clFill = Color.Tan;
					clEdge = Color.SaddleBrown;
					break;
				case EnSchemes.SmallDarkBrown:
				case EnSchemes.LargeDarkBrown:
					clFill = Color.SaddleBrown;
					clEdge = Color.Black;
					break;
				case EnSchemes.Gray:
				case EnSchemes.GrayLong:
					clFill = Color.Silver;
					clEdge = Color.Gray;
					break;
				case EnSchemes.DarkGray:
				case EnSchemes.DarkGrayLong:
					clFill = Color.Gray;
					clEdge = Color.DimGray;
					break;
				case EnSchemes.Blue:
				default:
					clFill = Color.FromArgb(0, 69, 148);
					clEdge = Color.FromArgb(7, 41, 122);
					break;
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			m_enState = EnState.MouseOver;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_enState = EnState.Normal;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button shows the pressed look.
			if (e.Button == MouseButtons.Left)
			{
				m_enState = EnState.MouseDown;
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// After a release outside the button, the state returns to Normal, not MouseOver.
			m_enState = ClientRectangle.Contains(e.Location) ? EnState.MouseOver : EnState.Normal;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			// One pixel less than the client size keeps the right and bottom edges visible.
			Rectangle rcShape = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
			Color clFill, clEdge;

			GetSchemeColors(m_enScheme, out clFill, out clEdge);
			// A disabled button is grey, as a disabled grid cell; hover lightens and a press
			// darkens the scheme colour.
			if (!Enabled)
				clFill = Color.DarkGray;
			else if (m_enState == EnState.MouseDown)
				clFill = ControlPaint.Dark(clFill, 0.1f);
			else if (m_enState == EnState.MouseOver)
				clFill = ControlPaint.Light(clFill, 0.3f);

			// The background is painted first so that the area outside the rounded corners shows
			// it.
			InvokePaintBackground(this, new PaintEventArgs(g, rect));
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = new GraphicsPath())
			{
				// The second argument is a quarter of the shape height, using integer division: a
				// 23-pixel-high button gives 22 / 4 = 5.
				RoundedCorner rnd = new RoundedCorner(rcShape, rcShape.Height / 4);
				rnd.GetRoundedCorners(path);
				path.CloseFigure();
				using (SolidBrush brFill = new SolidBrush(clFill))
					g.FillPath(brFill, path);
				using (Pen pnEdge = new Pen(clEdge))
					g.DrawPath(pnEdge, path);
			}
			g.SmoothingMode = SmoothingMode.Default;

			Image img = Image;
			// Image takes precedence over ImageList; an ImageIndex of -1 means none.
			if (img == null && ImageList != null && ImageIndex != -1)
				img = ImageList.Images[ImageIndex];

			// A 4-pixel margin is kept for the image and text.
			rect.Inflate(-4, -4);
			if (img != null && img.Width * img.Height != 0)
			{
				Rectangle r = Tools.HAlignWithin(img.Size, rect, ImageAlign);
				r = Tools.VAlignWithin(img.Size, r, ImageAlign);
				if (!Enabled)
					ControlPaint.DrawImageDisabled(g, img, r.Left, r.Top, clFill);
				else
					g.DrawImage(img, r.Left, r.Top, img.Width, img.Height);
			}

			using (StringFormat sf = new StringFormat())
			{
				// An '&' underlines the next character, as with standard button mnemonics.
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				if (RightToLeft == RightToLeft.Yes)
					sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				Size sz = Size.Ceiling(g.MeasureString(Text, Font, new SizeF(rect.Width, rect.Height), sf));
				Rectangle rcText = Tools.HAlignWithin(sz, rect, TextAlign);
				rcText = Tools.VAlignWithin(sz, rcText, TextAlign);
				using (SolidBrush brText = new SolidBrush(Enabled ? ForeColor : Color.DimGray))
					g.DrawString(Text, Font, brText, rcText, sf);
			}
		}
	}
}
