using System;

namespace JalviNo.IC2
{
	/// <summary>
	/// 20-08-2009 8:39:00
	/// Definition of the Screen class
	/// </summary>
	[Serializable()]
	public class Screen
	{
		/// <summary>
		/// Screen holds no validation; any number and label pass through unchanged to and from the
		/// XML.
		/// </summary>
		private int m_iScreenNum;
		private string m_strScreenLabel;
		/// <summary>
		/// Constructor
		/// </summary>
		public Screen()
		{
			// -1 marks a screen whose number has not been read or set yet.
			ScreenNumber	= -1;
			ScreenLabel		= "";
		}

		/// <summary>
		/// Dispose class resources
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// 12-08-2009 11:17:00
		/// Property: Number of the screen in the IC2.
		/// </summary>
		public int ScreenNumber
		{
			get { return m_iScreenNum;}
			set { m_iScreenNum = value;}
		}

		/// <summary>
		/// 12-08-2009 11:17:35
		/// Property: Screen's label
		/// </summary>
		public string ScreenLabel
		{
			get { return m_strScreenLabel; }
			set { m_strScreenLabel = value; }
		}

		/// <summary>
		/// 22/04/2010
		/// Return the max number of button existents in a screen.
		/// </summary>
		public int MaxNumKeys
		{
			// Fixed at 16 for every screen; no other member uses this limit.
			get { return 16; }
		}

		/// <summary>
		/// 20-08-2009 9:30:00
		/// Function: Reads a screen structure from an XML.
		/// </summary>
		/// <param name="pNode">Pointer to the XMLNode</param>
		public void ReadXML(System.Xml.XmlNode pNode)
		{
			// Children are matched by name in any order, and unknown elements are skipped. A
			// missing element leaves the current value, so a new screen keeps -1 and "".
			for (System.Xml.XmlNode child = pNode.FirstChild; child != null; child = child.NextSibling) {
				if (child.Name == "ScreenNumber") {
					// Throws FormatException on non-numeric text, which stops the whole read.
					ScreenNumber = Convert.ToInt32(child.InnerText);
				}
				else if (child.Name == "ScreenLabel") {
					ScreenLabel = child.InnerText;
				}
			}
		}

		/// <summary>
		/// 20-08-2009 9:30:00
		/// Function: Write an screen to an XML.
		/// </summary>
		/// <param name="writer">Pointer to the XmlWriter who is going to write the screen values.</param>
		/// <param name="iDeepIndent">Deep of the project's items.</param>
		public void WriteXML(System.Xml.XmlWriter writer, ref int iDeepIndent)
		{
			// The depth is raised and lowered in pairs, so the caller's value is unchanged on
			// return.
			iDeepIndent++;
			writer.WriteStartElement("Screen");
			writer.WriteElementString("ScreenNumber", Convert.ToString(ScreenNumber));
			writer.WriteElementString("ScreenLabel", ScreenLabel);
			iDeepIndent--;
			// Closes the Screen element opened above; the two children must sit between the start
			// and this end.
			writer.WriteEndElement();
		}
	}
}
