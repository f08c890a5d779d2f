/*
 * A fixed-size, always-top-level wait window with two progress bars, a total and a partial, each
 * with a bold text label drawn straight onto the form above it. Labels are not kept by a paint
 * handler: each new label is drawn at once through CreateGraphics, after a background-colored
 * bitmap is copied over the old text to erase it. Callers set a bar's label and maximum, then
 * increment it step by step. SetMarquee saves both bars' maxima and values so SetPartialMarquee
 * can restore them later. Most changes end by passing the window handle to Win32.ReleaseMessages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;

namespace LorvoTia.Dialog
{
	/// <summary>
	/// Progress dialog with a total and a partial progress bar.
	/// </summary>
	public class DlgProgressForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar prgssBarTotal;
		private System.Windows.Forms.ProgressBar prgssBarPartial;

		//Structure data
		private struct	StLine
		{
			public bool		bClean;
			public	string	strMsg;
			public	float	fX;
			public	float	fY;
		};

		/// <summary>
		/// Each label's text origin and its last message; m_strTotal keeps the total label so
		/// SetPartialProgress can repaint it.
		/// </summary>
		private StLine		m_stTotal;
		private StLine		m_stPartial;
		/// <summary>
		/// A 475x17 bitmap filled with the background color, used to erase a label before new text
		/// is drawn.
		/// </summary>
		private	Bitmap		m_bmpBackground;
		private	Color		m_cBackground;
		private string		m_strTotal;

		//Variables		
		private int			m_iPrevMaxTotal			= 0;
		private int			m_iPrevMaxPartial		= 0;
		private int			m_iPrevValueTotal		= 0;
		private int			m_iPrevValuePartial		= 0;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Functions
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.prgssBarTotal = new System.Windows.Forms.ProgressBar();
			this.prgssBarPartial = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// prgssBarTotal
			// 
			this.prgssBarTotal.BackColor = System.Drawing.Color.White;
			this.prgssBarTotal.Location = new System.Drawing.Point(12, 36);
			this.prgssBarTotal.Name = "prgssBarTotal";
			this.prgssBarTotal.Size = new System.Drawing.Size(381, 10);
			this.prgssBarTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prgssBarTotal.TabIndex = 1;
			// 
			// prgssBarPartial
			// 
			this.prgssBarPartial.Location = new System.Drawing.Point(12, 87);
			this.prgssBarPartial.Name = "prgssBarPartial";
			this.prgssBarPartial.Size = new System.Drawing.Size(381, 10);
			this.prgssBarPartial.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.prgssBarPartial.TabIndex = 2;
			// 
			// DlgProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 115);
			this.ControlBox = false;
			this.Controls.Add(this.prgssBarPartial);
			this.Controls.Add(this.prgssBarTotal);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgProgressForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please Wait...";
			this.ResumeLayout(false);

		}
		#endregion
		
		public DlgProgressForm()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			//Set Top Level
			this.TopLevel = true;

			//Set Background color
			m_cBackground = CommonColor.USER_CONTROL_BACK_COLOR;
			this.BackColor = m_cBackground;

			//Initialization of text message
			m_iPrevMaxTotal = 10;
			m_iPrevMaxPartial = 10;
			m_iPrevValueTotal = 0;
			m_iPrevValuePartial = 0;
			m_stTotal.bClean = false;
			m_stTotal.strMsg = "";
			m_strTotal = "";
			m_stTotal.fX = 10;
			m_stTotal.fY = 15;
			m_stPartial.bClean = false;
			m_stPartial.strMsg = "";
			m_stPartial.fX = 10;
			m_stPartial.fY = 66;


			//Compute bitmaps.
			m_bmpBackground = new Bitmap(475, 17);
			// Must run after m_cBackground is set, because CopyBackground fills the bitmap with
			// that color.
			CopyBackground(ref m_bmpBackground);

			SetTotalProgress("", 10);
			SetPartialProgress("", 10);
			// SetPartialProgress has just reset the partial bar to 0 of 10, so it starts out full
			// at 10.
			SetMaxValue(this.prgssBarPartial);
		}

		public void SetMarquee(string label)
		{
			// Saved here so that SetPartialMarquee can restore them; without a prior SetMarquee
			// call it restores the constructor's 10 and 0.
			m_iPrevMaxTotal = prgssBarTotal.Maximum;
			m_iPrevMaxPartial = prgssBarPartial.Maximum;
			m_iPrevValueTotal = prgssBarTotal.Value;
			m_iPrevValuePartial = prgssBarPartial.Value;

			SetTotalProgress(label, 10);
			SetPartialProgress("", 10);

			prgssBarTotal.Style = ProgressBarStyle.Marquee;
			prgssBarPartial.Style = ProgressBarStyle.Marquee;

			this.Height = 100;

			Win32.ReleaseMessages(Win32.GetWnd(this.Handle));
		}

		public void SetPartialMarquee()
		{
			// Only the partial bar is switched to Marquee here, so the total bar keeps whatever
			// style it already had.
			prgssBarTotal.Maximum = m_iPrevMaxTotal;
			prgssBarPartial.Maximum = m_iPrevMaxPartial;
			prgssBarTotal.Value = m_iPrevValueTotal;
			prgssBarPartial.Value = m_iPrevValuePartial;

			prgssBarPartial.Style = ProgressBarStyle.Marquee;

			Win32.ReleaseMessages(Win32.GetWnd(this.Handle));
		}

		public void SetPartialContinous()
		{
			prgssBarPartial.Style = ProgressBarStyle.Continuous;
		}

		private void SetProgress(ProgressBar progressBar, int max)
		{
			// Every new maximum restarts the bar at 0.
			progressBar.Minimum = 0; 
			progressBar.Maximum = max;
			progressBar.Value = 0;
		}

		private void SetValue(ProgressBar progressBar, int iValue)
		{
			// Values are clamped to the maximum, for example 12 on a bar with maximum 10 gives 10.
			if (iValue < progressBar.Maximum)
			{
				progressBar.Value = iValue;
			}
			else
			{
				progressBar.Value = progressBar.Maximum;
			}
		}

		private void SetMaxValue(ProgressBar progressBar)
		{
			progressBar.Value = progressBar.Maximum;

		}

		private void IncrementProgress(ProgressBar progressBar)
		{
			// Stops at the maximum, so with maximum 3 a fourth call leaves the value at 3.
			if (progressBar.Value < progressBar.Maximum)
			{
				progressBar.Value = progressBar.Value+1;
			}

			Win32.ReleaseMessages(Win32.GetWnd(this.Handle));
		}

		private void CopyBackground(ref Bitmap bmp)
		{
			Graphics	g;
			Rectangle	r;
			SolidBrush	b;

			r = new Rectangle(0,0, bmp.Width, bmp.Height);

			g = Graphics.FromImage(bmp);
			b = new SolidBrush(m_cBackground);

			g.FillRectangle(new SolidBrush(m_cBackground), r);

			//Clean resources
			b.Dispose(); b = null;
			g.Dispose(); g = null;
		}

		private void Print(ref StLine line, string str)
		{
			Graphics g;

			// Marks the line so that Painting first covers the old text with the background
			// bitmap.
			line.bClean = true;
			line.strMsg = str;
			g = this.CreateGraphics();

			Painting(g, line);

			g.Dispose(); g = null;

			Win32.ReleaseMessages(Win32.GetWnd(this.Handle));
		}

		private void Painting(Graphics g, StLine line)
		{
			Font			f;
			SolidBrush		b;

			f = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
			b = new SolidBrush(Color.Black);

			if (line.bClean)
			{
				// The erase area starts 3 px left of and 1 px above the text origin and spans the
				// whole 475x17 bitmap.
				Rectangle rcDest = new Rectangle((int)line.fX-3, (int)line.fY-1, m_bmpBackground.Width, m_bmpBackground.Height);
                Rectangle rcSrc = new Rectangle(0, 0, m_bmpBackground.Width, m_bmpBackground.Height);
				g.DrawImage(m_bmpBackground, rcDest, rcSrc, GraphicsUnit.Pixel);
				// line is a struct passed by value, so this reset only changes the local copy; the
				// caller's bClean stays true.
				line.bClean = false;
			}

			g.DrawString(line.strMsg, f, b, line.fX, line.fY);

			b.Dispose(); b = null;
			f.Dispose(); f = null;
		}

		public void SetTotalProgress(string label, int max)
		{
			m_strTotal = label;
			Print(ref m_stTotal, m_strTotal);
            SetProgress(prgssBarTotal, max);
			Win32.ReleaseMessages(Win32.GetWnd(this.Handle));
		}

		public void IncrementTotal()
		{
			IncrementProgress(prgssBarTotal);
		}

		public void SetPartialProgress(string label, int max)
		{
			// The stored total label is redrawn before the partial one, so both labels are
			// repainted on each partial reset.
			Print(ref m_stTotal, m_strTotal);
			Print(ref m_stPartial, label);
			SetProgress(prgssBarPartial, max);
			Win32.ReleaseMessages(Win32.GetWnd(this.Handle));
		}

		public void IncrementPartial()
		{
			IncrementProgress(prgssBarPartial);
		}
	}
}
