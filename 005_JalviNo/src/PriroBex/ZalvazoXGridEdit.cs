/*
 * Provides an in-place text box for editing one cell of a ZalvazoXGrid. SetText records the
 * starting value, and Row and Column must be set before editing. Up, Down, Enter or loss of focus
 * writes the text back to the parent cell, hides the box and flags the cell as modified if the
 * text changed.
 */
using System;
using System.Windows.Forms;

namespace PriroBex
{
    public class ZalvazoXGridEdit : System.Windows.Forms.TextBox
    {
        ZalvazoXGrid m_pParent;
        int m_iRow, m_iColumn;
        string m_strOriginalText;
        bool m_bShowed;

        public ZalvazoXGridEdit(ZalvazoXGrid pParent)
        {
            m_strOriginalText = "";
            m_pParent = pParent;
            m_bShowed = false;
        }

        public int Row
        {
            set { m_iRow = value; }
        }

        public int Column
        {
            set { m_iColumn = value; }
        }

        public bool Showed
        {
            get { return m_bShowed; }
            set { m_bShowed = value; }
        }

        public void SetText(string text)
        {
            m_strOriginalText = text;
            Text = text;
        }

        /// <summary>
        /// Showed is cleared first, so when Hide moves focus away the resulting LostFocus call
        /// finds Showed false and does not save a second time.
        /// </summary>
        public void SaveAndHide()
        {
            if (Showed)
            {
                Showed = false;

                m_pParent.SetItemText(m_iRow, m_iColumn, Text);
                Hide();

                m_pParent.AllowColumnsDraw();

                if (Text != m_strOriginalText)
                {
                    m_pParent.SetTextBoxModified(m_iRow, m_iColumn);
                }
            }
        }

        /// <summary>
        /// Writes back without hiding; m_strOriginalText is not updated, so a later save flags the
        /// cell as modified again if the text still differs.
        /// </summary>
        public void Save()
        {
            if (Showed)
            {
                m_pParent.SetItemText(m_iRow, m_iColumn, Text);
                if (Text != m_strOriginalText)
                {
                    m_pParent.SetTextBoxModified(m_iRow, m_iColumn);
                }
            }
        }

        public int LimitText
        {
            get { return MaxLength; }
            set { MaxLength = value; }
        }
    
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only Up and Down reach base.OnKeyDown, so KeyDown subscribers see just those two
            // keys.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                SaveAndHide();
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                SaveAndHide();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            SaveAndHide();
            base.OnLostFocus(e);
        }
    }
}
