/*
 * Builds a list of PrintingItem columns, one for each public property of a given type that carries
 * a PrintingAttribute. Title, width, alignments and order are copied from the attribute. Each
 * column gets a cell printer chosen by the property's type: a printer registered in
 * LibraryPrinting's table, otherwise one shared TextCellPrinter.
 */
using System;
using System.Collections;
using System.Reflection;

namespace IRCapture{

	/// <summary>
	/// Holds information about columns for printing
	/// </summary>
	public class PrintingColumn: CollectionBase
	{
        /// <summary>
        /// Static, so every column with no custom printer shares this instance and its cached
        /// brush.
        /// </summary>
        private static TextCellPrinter s_defCellPrinter = new TextCellPrinter();
        public PrintingColumn(Type itemType)
        {
            // Counts only attributed properties: with properties A (tagged), B (untagged), C
            // (tagged), A gets order 0 and C gets 1.
            int orderCount = 0;
            PropertyInfo[] properties = itemType.GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo p = properties[i];
                //get custom attributes that are PrintingAttribute
                object[] attrs = p.GetCustomAttributes(typeof(PrintingAttribute), false);
                // Inherited attributes are ignored, and only the first match is used.
                if (attrs.Length > 0)
                {
                    //add the items
                    PrintingAttribute printAttr = (PrintingAttribute)attrs[0];
                    PrintingItem pi = new PrintingItem(GetPrintCell(p.PropertyType), 
                                                       p.Name,
                                                       printAttr.Alignment, 
                                                       printAttr.VerticalAlignment, 
                                                       orderCount++, p);
                    pi.TitleText = printAttr.m_TitleText;
                    pi.Width = printAttr.m_Width;
                    // An explicit Order replaces the counter value, but the counter still
                    // advances, so orders can repeat or leave gaps.
                    if(printAttr.Order != -1)
                        pi.Order = printAttr.Order;
                    List.Add(pi);
                }
            }
        }
        private IPrintCell GetPrintCell(Type type)
        {
            IPrintCell cell=(IPrintCell)LibraryPrinting.s_CustomPintersCol[type];
            // A type with no registered printer falls back to the shared text printer.
            if (cell == null)
            {
                return s_defCellPrinter;
            }
            else
            {
                return cell;
            }
        }

	}
}
