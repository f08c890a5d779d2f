/*
 * Holds six read-only strings, brand, type and model for an IR device and for an RS232 device,
 * each set once in the constructor. Each property carries a PrintingAttribute with a column title
 * and a width of 150. PrintingColumn, given this type, reads those attributes by reflection and
 * builds one printing column per property. Each column is drawn by a TextCellPrinter unless a
 * custom printer is registered for string.
 */
using System;

namespace IRCapture
{
    /// <summary>
    /// IR Item.
    /// </summary>
    public class PrintItem
    {
        /// <summary>
        /// Backing fields for the six properties below; none has a setter, so the values cannot
        /// change after construction.
        /// </summary>
        private string m_strIRBrand;
        private string m_strIRType;
        private string m_strIRModel;
        private string m_strRS232Brand;
        private string m_strRS232Type;
        private string m_strRS232Model;

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="strIRBrand">Irbrand.</param>
        /// <param name="strIRType">Irtype.</param>
        /// <param name="strIRModel">Irmodel.</param>
        /// <param name="strRS232Brand">Rs232 brand.</param>
        /// <param name="strRS232Type">Rs232 type.</param>
        /// <param name="strRS232Model">Rs232 model.</param>
        public PrintItem(string strIRBrand, string strIRType, string strIRModel,
                                                  string strRS232Brand,
                                                  string strRS232Type, 
                                                  string strRS232Model)
        {
            // Arguments are stored as given, with no null or empty check.
            m_strIRBrand = strIRBrand;
            m_strIRType = strIRType;
            m_strIRModel = strIRModel;
            m_strRS232Brand = strRS232Brand;
            m_strRS232Type = strRS232Type;
            m_strRS232Model = strRS232Model;

        }
        /// <summary>
        /// IR Brand.
        /// </summary>
        [Printing("IR Brand", 150)]
        public string IRBrand
        {
            // No attribute in this class sets Order, so each column keeps the counter position
            // PrintingColumn assigns, which follows the order GetProperties returns the
            // properties.
            get
            {
                return m_strIRBrand;
            }
        }
        /// <summary>
        /// IR Type.
        /// </summary>
        [Printing("IR Type", 150)]
        public string IRType
        {
            get
            {
                return m_strIRType;
            }
        }
        /// <summary>
        /// IR Model.
        /// </summary>
        [Printing("IR Model", 150)]
        public string IRModel
        {
            get
            {
                return m_strIRModel;
            }
        }
        /// <summary>
        /// RS 232 Brand.
        /// </summary>
        [Printing("RS232 Brand", 150)]
        public string RS232Brand
        {
            get
            {
                return m_strRS232Brand;
            }
        }
        /// <summary>
        /// RS 232 Type.
        /// </summary>
        [Printing("RS232 Type", 150)]
        public string RS232Type
        {
            get
            {
                return m_strRS232Type;
            }
        }
        /// <summary>
        /// RS 232 model
        /// </summary>
        [Printing("RS232 Model", 150)]
        public string RS232Model
        {
            get
            {
                return m_strRS232Model;
            }
        }

    }
}
