using System;
using LorvoTia.Dialog;

namespace JalviNo.IC2
{
	/// <summary>
	/// 20-08-2009 8:39:00
	/// Definition of the Output12Volts class
	/// </summary>
	[Serializable()]
	public class Output12Volts : IDisposable
	{
		private bool m_bOnWhenDeviceIsTurnOn;
		private En12VoltsOperationMode m_en12VoltsMode;
		private int m_iDuration;
		/// <summary>
		/// Constructor
		/// </summary>
		public Output12Volts()
		{
			// Defaults used when the XML lacks an element: on at power-up, FIXED mode, duration 1.
			OnWhenDeviceTurnOn	= true;
			OperationMode		= En12VoltsOperationMode.FIXED;
			Duration			= 1;
		}

		/// <summary>
		/// Dispose class resources
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Property: On When Device Is Turned On
		/// </summary>
		public bool OnWhenDeviceTurnOn
		{
			get { return m_bOnWhenDeviceIsTurnOn; }
			set { m_bOnWhenDeviceIsTurnOn = value; }
		}

		/// <summary>
		/// Property: Operation Mode
		/// </summary>
		public En12VoltsOperationMode OperationMode
		{
			get { return m_en12VoltsMode; }
			set { m_en12VoltsMode = value; }
		}

		/// <summary>
		/// Property: Duration
		/// </summary>
		public int Duration
		{
			get { return m_iDuration; }
			set { m_iDuration = value; }
		}

		/// <summary>
		/// 06-08-2009 9:30:00
		/// Function: Reads an output 12Volts from an XML.
		/// </summary>
		/// <param name="dlgPrgs">Progress dialog</param>
		/// <param name="pNode">Pointer to the XMLNode</param>
		public void ReadXML(DlgProgressForm dlgPrgs, System.Xml.XmlNode pNode)
		{
			System.Xml.XmlNode child = pNode.FirstChild;
			// Only the first child of pNode is checked. If it is not named Output12Volts, nothing
			// is read and the defaults remain. A node with no children gives a null child here.
			if (child.Name == "Output12Volts") {
				child = child.FirstChild;
				for ( ; child != null; child = child.NextSibling) {
					if (child.Name == "OnWhenDeviceIsTurnOn") {
						// Only the text "1" gives true; "0", "2" or any other byte value gives
						// false. Non-numeric text or a value above 255 throws.
						OnWhenDeviceTurnOn = (Convert.ToByte(child.InnerText) == 1);
						// The progress dialog is advanced once per recognised element, up to three
						// steps per output.
						dlgPrgs.IncrementPartial();
					}
					else if (child.Name == "OperationMode") {
						// The cast does not check the value, so an integer with no matching enum
						// member is stored as is.
						OperationMode = (En12VoltsOperationMode)Convert.ToInt32(child.InnerText);;
						dlgPrgs.IncrementPartial();
					}
					else if (child.Name == "Duration") {
						Duration = Convert.ToInt32(child.InnerText);
						dlgPrgs.IncrementPartial();
					}
				}
			}
		}

		/// <summary>
		/// 06-08-2009 9:30:00
		/// Function: Write an output 12Volts to an XML.
		/// </summary>
		/// <param name="writer">Pointer to the XmlWriter who is going to write the output values.</param>
		/// <param name="iDeepIndent">Deep of the project's items.</param>
		public void WriteXML(System.Xml.XmlWriter writer, ref int iDeepIndent)
		{
			iDeepIndent++;
			writer.WriteStartElement("Output12Volts");
			writer.WriteElementString("OnWhenDeviceIsTurnOn", OnWhenDeviceTurnOn ? "1" : "0");
			// Written as the enum's integer value, which is the form ReadXML casts back.
			writer.WriteElementString("OperationMode", Convert.ToString((int)OperationMode));
			writer.WriteElementString("Duration", Convert.ToString(Duration));
			iDeepIndent--;
			writer.WriteEndElement();
		}
	}
}
