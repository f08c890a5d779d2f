/*
 * Holds nine client and installer strings and reads and writes them as a ClientInformation XML
 * element. ReadXML walks the element's children, stores each one with a known name and advances
 * the progress dialog once per stored value. WriteXML writes all nine in a fixed order. The two
 * must use the same element names for a saved project to read back.
 */
using System;
using LorvoTia.Dialog;

namespace JalviNo.IC2
{
	/// <summary>
	/// Definition of the ClientInfo class: the client's name and address and the installer name
	/// </summary>
	[Serializable()]
	public class ClientInfo
	{
		/// <summary>
		/// The constructor sets each field to "", so none is null unless a setter is given null.
		/// </summary>
		private string m_strFirstName;
		private string m_strLastName;
		private string m_strAddress;
		private string m_strCity;
		private string m_strState;
		private string m_strZipCode;
		private string m_strTelephone;
		private string m_strCountry;
		private string m_strInstallerName;

		/// <summary>
		/// Constructor
		/// </summary>
		public ClientInfo()
		{
			FirstName		= "";
			LastName		= "";
			Address			= "";
			City			= "";
			State			= "";
			ZipCode			= "";
			Telephone		= "";
			Country			= "";
			InstallerName	= "";
		}

		public string FirstName
		{
			get { return m_strFirstName; }
			set { m_strFirstName = value; }
		}

		public string LastName
		{
			get { return m_strLastName; }
			set { m_strLastName = value; }
		}

		public string Address
		{
			get { return m_strAddress; }
			set { m_strAddress = value; }
		}

		public string City
		{
			get { return m_strCity; }
			set { m_strCity = value; }
		}

		public string State
		{
			get { return m_strState; }
			set { m_strState = value; }
		}

		public string ZipCode
		{
			get { return m_strZipCode; }
			set { m_strZipCode = value; }
		}

		public string Telephone
		{
			get { return m_strTelephone; }
			set { m_strTelephone = value; }
		}

		public string Country
		{
			get { return m_strCountry; }
			set { m_strCountry = value; }
		}

		public string InstallerName
		{
			get { return m_strInstallerName; }
			set { m_strInstallerName = value; }
		}

		/// <summary>
		/// Function: Reads the client information from its ClientInformation element.
		/// </summary>
		/// <param name="dlgPrgs">Progress dialog</param>
		/// <param name="pNode">The ClientInformation element</param>
		public void ReadXML(DlgProgressForm dlgPrgs, System.Xml.XmlNode pNode)
		{
			// 9 is the number of fields, so a complete element fills the partial progress exactly.
			dlgPrgs.SetPartialProgress("Client Information", 9);
			// Child order does not matter. Fields with no child element keep their current values,
			// and a repeated child overwrites the earlier value and advances the progress again.
			for (System.Xml.XmlNode child = pNode.FirstChild; child != null; child = child.NextSibling) {
				if (child.Name == "FirstName")
					FirstName = child.InnerText;
				else if (child.Name == "LastName")
					LastName = child.InnerText;
				else if (child.Name == "Address")
					Address = child.InnerText;
				else if (child.Name == "City")
					City = child.InnerText;
				else if (child.Name == "State")
					State = child.InnerText;
				else if (child.Name == "ZipCode")
					ZipCode = child.InnerText;
				else if (child.Name == "Telephone")
					Telephone = child.InnerText;
				else if (child.Name == "Country")
					Country = child.InnerText;
				else if (child.Name == "InstallerName")
					InstallerName = child.InnerText;
				else
					continue;
				// Reached only after a known name was stored; unknown children skip it through
				// continue.
				dlgPrgs.IncrementPartial();
			}
		}

		/// <summary>
		/// Function: Writes the client information as a ClientInformation element.
		/// </summary>
		/// <param name="writer">The XmlWriter who is going to write the values.</param>
		/// <param name="iDeepIndent">Deep of the project's items.</param>
		public void WriteXML(System.Xml.XmlWriter writer, ref int iDeepIndent)
		{
			// The increment and the decrement balance, so the caller's depth is unchanged on
			// return.
			iDeepIndent++;
			writer.WriteStartElement("ClientInformation");
			writer.WriteElementString("FirstName", FirstName);
			writer.WriteElementString("LastName", LastName);
			writer.WriteElementString("Address", Address);
			writer.WriteElementString("City", City);
			writer.WriteElementString("State", State);
			writer.WriteElementString("ZipCode", ZipCode);
			writer.WriteElementString("Telephone", Telephone);
			writer.WriteElementString("Country", Country);
			writer.WriteElementString("InstallerName", InstallerName);
			iDeepIndent--;
			writer.WriteEndElement();
		}
	}
}
