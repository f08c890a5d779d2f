/*
 * Describes one printable column: the property that supplies its values, its title, width,
 * visibility, position and alignments, and the IPrintCell that draws its cells. PrintingColumn
 * creates these from attributes and sets title and width afterwards. TextCellPrinter reads
 * Alignment and VerticalAlignment from the item passed in when it draws. Every setting except the
 * property name and PropertyInfo can still be changed after construction.
 */
using System.Reflection;
using System.Drawing;

namespace IRCapture{
	/// <summary>
	/// Item to print
	/// </summary>
	public class PrintingItem
	{
		private string m_Name;
		private int m_Width;
		private int m_Order;
		private string m_TitleText;
		private bool m_bVisible;
		private IPrintCell m_CellPrinter;
		private StringAlignment m_Alignment;
        private StringAlignment m_VerticalAlignment;
		/// <summary>
		/// Internal, so only code in this assembly reaches the reflected property behind the
		/// column.
		/// </summary>
		internal PropertyInfo m_PropertyInfo;
		
		public PrintingItem(IPrintCell cellPrinter,string propertyName,StringAlignment alignment,StringAlignment verticalAlignment,int order,PropertyInfo PropertyInfo)
		{
			Order=order;
			CellPrinter=cellPrinter;
			m_Name=propertyName;
			m_PropertyInfo=PropertyInfo;
			Alignment=alignment;
            VerticalAlignment = verticalAlignment;
			// New columns start visible; TitleText stays null and Width zero until a caller sets
			// them.
			m_bVisible=true;
		}
		public string TitleText
		{
			get
			{
				return m_TitleText;
			}
			set
			{
				m_TitleText=value;
			}
		}
		public int Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width=value;
			}
		}
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}
			set
			{
				m_bVisible=value;
			}
		}
		public int Order
		{
			get
			{
				return m_Order;
			}
			set
			{
				m_Order=value;
			}
		}
		public string PropertyName
		{
			get
			{
				return m_Name;
			}
		}
        public StringAlignment Alignment
        {
            get
            {
                return m_Alignment;
            }
            set
            {
                m_Alignment = value;
            }
        }
        public StringAlignment VerticalAlignment
        {
            get
            {
                return m_VerticalAlignment;
            }
            set
            {
                m_VerticalAlignment = value;
            }
        }
		public IPrintCell CellPrinter
		{
			get
			{
				return m_CellPrinter;
			}
			set
			{
				m_CellPrinter=value;
			}
		}
    }
}
