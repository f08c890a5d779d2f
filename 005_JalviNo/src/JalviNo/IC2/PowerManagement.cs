/*
 * Holds a device's power settings, made of a setup mode, the power-on and power-off Sequence
 * objects and a dead-time adjustment, and saves them to and loads them from XML. WriteXML writes a
 * PowerManagement element whose child names are the ones ReadXML matches, so ReadXML expects that
 * element as pNode. Clear, ReadXML and WriteXML all need both sequences to be non-null, which no
 * longer holds after Dispose nulls them.
 */
using System;
using System.Xml;
using LorvoTia.Dialog;

namespace JalviNo.IC2
{
	[Serializable]
    public class PowerManagement : IDisposable
	{
        private EnPowerSetup m_enPower;
        private Sequence m_SeqPowerON;
        private Sequence m_SeqPowerOFF;
        private Int32 m_iAdjustPowerOnDeadTime;

		/// <summary>
		/// New objects start in LATCHING mode, whereas Clear sets SEPARATE_ON_OFF; both set a dead
		/// time of 2.
		/// </summary>
		public PowerManagement()
		{
            PowerSetup = EnPowerSetup.LATCHING;
            SeqPowerON = new Sequence();
            SeqPowerOFF = new Sequence();
            AdjustPowerOnDeadTime = 2;
        }

        public void Clear()
        {
            PowerSetup = EnPowerSetup.SEPARATE_ON_OFF;
            SeqPowerON.Clear();
            SeqPowerOFF.Clear();
            AdjustPowerOnDeadTime = 2;
        }

        public void Dispose()
        {
            SeqPowerON = null;
            SeqPowerOFF = null;
        }

		#region Properties

        public EnPowerSetup PowerSetup
        {
            get { return m_enPower; }
            set { m_enPower = value; }
        }

        public Sequence SeqPowerON
        {
            get { return m_SeqPowerON; }
            set { m_SeqPowerON = value; }
        }

        public Sequence SeqPowerOFF
        {
            get { return m_SeqPowerOFF; }
            set { m_SeqPowerOFF = value; }
        }

        public Int32 AdjustPowerOnDeadTime
        {
            get { return m_iAdjustPowerOnDeadTime; }
            set { m_iAdjustPowerOnDeadTime = value; }
        }
		#endregion

        #region Methods

        /// <summary>
        /// Unknown child names are ignored, and missing ones leave the current values in place.
        /// Non-numeric text throws from Convert.ToInt32, and any integer is accepted as an
        /// EnPowerSetup value without a range check.
        /// </summary>
        public void ReadXML(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            for (XmlNode tmpNode = pNode.FirstChild; tmpNode != null; tmpNode = tmpNode.NextSibling)
            {
                if (tmpNode.Name == "PowerSetup")
                {
                    PowerSetup = (EnPowerSetup)Convert.ToInt32(tmpNode.InnerText);
                }
                else if (tmpNode.Name == "SeqPowerOn")
                {
                    SeqPowerON.ReadXML(dlgPrgs, tmpNode);
                }
                else if (tmpNode.Name == "SeqPowerOff")
                {
                    SeqPowerOFF.ReadXML(dlgPrgs, tmpNode);
                }
                else if (tmpNode.Name == "AdjustPowerOnDeadTime")
                {
                    AdjustPowerOnDeadTime = Convert.ToInt32(tmpNode.InnerText);
                }
            }
        }

        /// <summary>
        /// Every increment of iDeepIndent is matched by a decrement, so the caller gets the same
        /// value back; only Sequence.WriteXML sees the raised values.
        /// </summary>
        public void WriteXML(XmlWriter writer, ref Int32 iDeepIndent)
        {
            ++iDeepIndent;
            writer.WriteStartElement("PowerManagement");
            writer.WriteElementString("PowerSetup", Convert.ToString((int)PowerSetup));
            ++iDeepIndent;
            // The element names SeqPowerOn and SeqPowerOff must match the strings ReadXML compares
            // against, and they differ in case from the property names.
            writer.WriteStartElement("SeqPowerOn");
            SeqPowerON.WriteXML(writer, ref iDeepIndent);
            --iDeepIndent;
            writer.WriteEndElement();
            ++iDeepIndent;
            writer.WriteStartElement("SeqPowerOff");
            SeqPowerOFF.WriteXML(writer, ref iDeepIndent);
            --iDeepIndent;
            writer.WriteEndElement();
            writer.WriteElementString("AdjustPowerOnDeadTime", Convert.ToString(AdjustPowerOnDeadTime));
            --iDeepIndent;
            writer.WriteEndElement();
        }

        #endregion Methods
	}
}
