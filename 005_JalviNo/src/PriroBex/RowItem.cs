/*
 * Holds one row's text, an attached object, a disabled flag and an optional image, starting empty,
 * null or false.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace PriroBex
{
	#region RowItem class

	public class RowItem
	{
		public string	m_strData = "";
		public object	m_oObj;
		public bool		m_bDisable;
		public System.Drawing.Image m_Image;
		
		public RowItem()
		{
			m_strData = "";
			m_oObj = null;
			m_bDisable = false;
			m_Image = null;
		}
	}
	#endregion
}
