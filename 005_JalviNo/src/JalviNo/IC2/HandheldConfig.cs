using System;
using LorvoTia.Dialog;

namespace JalviNo.IC2
{
	/// <summary>
	/// Definition of the HandheldConfig class: the RF channel and network ID the handhelds use
	/// </summary>
	[Serializable()]
	public class HandheldConfig
	{
		private int m_iRFChannel;
		private int m_iNetworkID;

		/// <summary>
		/// Constructor
		/// </summary>
		public HandheldConfig()
		{
			RFChannel	= MSU_Constants.DEFAULT_RF_CHANNEL;
			NetworkID	= MSU_Constants.DEFAULT_NETWORK_ID;
		}

		public int RFChannel
		{
			get { return m_iRFChannel; }
			set { m_iRFChannel = value; }
		}

		public int NetworkID
		{
			get { return m_iNetworkID; }
			set { m_iNetworkID = value; }
		}

		/// <summary>
		/// Function: Reads the handheld configuration from its HandheldConfiguration element.
		/// </summary>
		/// <param name="dlgPrgs">Progress dialog</param>
		/// <param name="pNode">The HandheldConfiguration element</param>
		public void ReadXML(DlgProgressForm dlgPrgs, System.Xml.XmlNode pNode)
		{
			dlgPrgs.SetPartialProgress("Handheld Configuration", 2);
			for (System.Xml.XmlNode child = pNode.FirstChild; child != null; child = child.NextSibling) {
				if (child.Name == "RFChannel") {
					RFChannel = Convert.ToInt32(child.InnerText);
					dlgPrgs.IncrementPartial();
				}
				else if (child.Name == "NetworkID") {
					NetworkID = Convert.ToInt32(child.InnerText);
					dlgPrgs.IncrementPartial();
				}
			}
		}

		/// <summary>
		/// Function: Writes the handheld configuration as a HandheldConfiguration element.
		/// </summary>
		/// <param name="writer">The XmlWriter who is going to write the values.</param>
		/// <param name="iDeepIndent">Deep of the project's items.</param>
		public void WriteXML(System.Xml.XmlWriter writer, ref int iDeepIndent)
		{
			iDeepIndent++;
			writer.WriteStartElement("HandheldConfiguration");
			writer.WriteElementString("RFChannel", Convert.ToString(RFChannel));
			writer.WriteElementString("NetworkID", Convert.ToString(NetworkID));
			iDeepIndent--;
			writer.WriteEndElement();
		}
	}
}
