/*
 * Marks a property as a printable column and carries its title and width, plus optional alignments
 * and order that can be given as named arguments where the attribute is applied. PrintingColumn
 * reads these values when it builds a column from a type.
 */
using System;
using System.Drawing;

namespace IRCapture{
	/// <summary>
	/// Represents the attributes of the columns
	/// Apply this to a property
	/// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property)]
    public class PrintingAttribute : Attribute
    {
        /// <summary>
        /// Public fields that PrintingColumn reads directly to fill a column's title and width.
        /// </summary>
        public string m_TitleText;
        public int m_Width;
        private int m_Order;
        private StringAlignment m_Alignment;
        private StringAlignment m_VerticalAlignment; 
        public PrintingAttribute(string titleText,int width)
        {
            m_TitleText=titleText;
            m_Width=width;
            // -1 means "not set": PrintingColumn then keeps its own counter value, and both
            // alignments start at Near.
            m_Order=-1;
            m_Alignment=StringAlignment.Near;
            m_VerticalAlignment=StringAlignment.Near;
        }
        public StringAlignment Alignment
        {
            get
            {
                return m_Alignment;
            }
            set
            {
                m_Alignment=value;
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
                m_VerticalAlignment=value;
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
    }
}
