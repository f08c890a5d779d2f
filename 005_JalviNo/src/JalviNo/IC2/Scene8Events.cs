/*
 * Holds one scene's settings as nine command sequences and three power states, and moves them to
 * and from XML. ReadXML maps each known child element name to a property. WriteXML writes those
 * same names inside a Scene8Events element, so reading that element back restores the values. Each
 * property exposes a field with a different name; for example, TV1InitialSeq returns
 * m_FirstEventA. After Dispose, the Sequence properties return null.
 */
namespace JalviNo.IC2
{
    using LorvoTia.Dialog;
    using System;
    using System.Xml;

    [Serializable]
    public class Scene8Events : IDisposable
    {
        /// <summary>
        /// Receiver power state, stored as the element RecvPowerEvent.
        /// </summary>
        private EnComponentState m_enRecPowerEvent;
        /// <summary>
        /// Backs TVPowerEvent and is read and written under Tv1PowerEvent.
        /// </summary>
        private EnComponentState m_enTVPowerEventA;
        /// <summary>
        /// Backs TV2PowerEvent and is stored under Tv2PowerEvent.
        /// </summary>
        private EnComponentState m_enTVPowerEventB;
        /// <summary>
        /// The sequence fields have getters only. TV1 and TV2 initial map to First A and B, TV1 and
        /// TV2 input to Fifth A and B, receiver input to Sixth, receiver surround input to Seventh,
        /// TV1 and TV2 end to Eighth A and B, and MK end to Nineth.
        /// </summary>
        private Sequence m_EighthEventA;
        private Sequence m_EighthEventB;
        private Sequence m_FifthEventA;
        private Sequence m_FifthEventB;
        private Sequence m_FirstEventA;
        private Sequence m_FirstEventB;
        private Sequence m_FourthEvent;
        private Sequence m_NinethEvent;
        private Sequence m_SeventhEvent;
        private Sequence m_SixthEvent;

        public Scene8Events()
        {
            this.m_FirstEventA = new Sequence();
            this.m_FirstEventB = new Sequence();
            // The power states start as COMPONENT_TURN_ON and keep that value if ReadXML finds no
            // matching element.
            this.m_enTVPowerEventA = EnComponentState.COMPONENT_TURN_ON;
            this.m_enTVPowerEventB = EnComponentState.COMPONENT_TURN_ON;
            this.m_enRecPowerEvent = EnComponentState.COMPONENT_TURN_ON;
            this.m_FourthEvent = new Sequence();
            this.m_FifthEventA = new Sequence();
            this.m_FifthEventB = new Sequence();
            this.m_SixthEvent = new Sequence();
            this.m_SeventhEvent = new Sequence();
            this.m_EighthEventA = new Sequence();
            this.m_EighthEventB = new Sequence();
            this.m_NinethEvent = new Sequence();
        }

        public void Dispose()
        {
            // Only the sequences are released; the three power states keep their values.
            this.m_FirstEventA = null;
            this.m_FirstEventB = null;
            this.m_FourthEvent = null;
            this.m_FifthEventA = null;
            this.m_FifthEventB = null;
            this.m_SixthEvent = null;
            this.m_SeventhEvent = null;
            this.m_EighthEventA = null;
            this.m_EighthEventB = null;
            this.m_NinethEvent = null;
        }

        /// <summary>
        /// The caller must pass the Scene8Events element itself, because only pNode's children are
        /// read. Element order does not matter, and unknown names are skipped. A missing element
        /// leaves that property untouched.
        /// </summary>
        public void ReadXML(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            for (XmlNode node = pNode.FirstChild; node != null; node = node.NextSibling)
            {
                if (node.Name == "InitialTV1Sequence")
                {
                    this.TV1InitialSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "InitialTV2Sequence")
                {
                    this.TV2InitialSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "Tv1PowerEvent")
                {
                    // The number is cast straight to EnComponentState with no range check, so any
                    // integer is accepted. Convert.ToInt32 throws on non-numeric text.
                    this.TVPowerEvent = (EnComponentState) Convert.ToInt32(node.InnerText);
                }
                else if (node.Name == "Tv2PowerEvent")
                {
                    this.TV2PowerEvent = (EnComponentState) Convert.ToInt32(node.InnerText);
                }
                else if (node.Name == "RecvPowerEvent")
                {
                    this.RecPowerEvent = (EnComponentState) Convert.ToInt32(node.InnerText);
                }
                else if (node.Name == "TV1InputSequence")
                {
                    this.TV1InputSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "TV2InputSequence")
                {
                    this.TV2InputSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "RecvInputSequence")
                {
                    this.RecvInputSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "RecvInputSurroundSequence")
                {
                    this.RecvSurrInputSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "EndTV1Sequence")
                {
                    this.TV1EndSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "EndTV2Sequence")
                {
                    this.TV2EndSeq.ReadXML(dlgPrgs, node);
                }
                else if (node.Name == "EndMKSequence")
                {
                    this.MkEndSeq.ReadXML(dlgPrgs, node);
                }
            }
        }

        /// <summary>
        /// iDeepIndent is raised before each nested element and lowered after it. It is only passed
        /// on to the nested WriteXML calls and is not used with the writer here. Its net change is
        /// zero when the method returns.
        /// </summary>
        public void WriteXML(XmlWriter writer, ref int iDeepIndent)
        {
            iDeepIndent++;
            writer.WriteStartElement("Scene8Events");
            iDeepIndent++;
            writer.WriteStartElement("InitialTV1Sequence");
            this.TV1InitialSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("InitialTV2Sequence");
            this.TV2InitialSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            // Enum values are written as integers, for example a state with value 1 becomes "1",
            // which matches the Convert.ToInt32 in ReadXML.
            writer.WriteElementString("Tv1PowerEvent", Convert.ToString((int) this.TVPowerEvent));
            writer.WriteElementString("Tv2PowerEvent", Convert.ToString((int) this.TV2PowerEvent));
            writer.WriteElementString("RecvPowerEvent", Convert.ToString((int) this.RecPowerEvent));
            iDeepIndent++;
            writer.WriteStartElement("TV1InputSequence");
            this.TV1InputSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("TV2InputSequence");
            this.TV2InputSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("RecvInputSequence");
            this.RecvInputSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("RecvInputSurroundSequence");
            this.RecvSurrInputSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("EndTV1Sequence");
            this.TV1EndSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("EndTV2Sequence");
            this.TV2EndSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("EndMKSequence");
            this.MkEndSeq.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            // Matches the increment made before Scene8Events, so the caller's indent level is
            // restored.
            iDeepIndent--;
            writer.WriteEndElement();
        }

        public EnComponentState RecPowerEvent
        {
            get
            {
                return this.m_enRecPowerEvent;
            }
            set
            {
                this.m_enRecPowerEvent = value;
            }
        }

        public Sequence RecvInputSeq
        {
            get
            {
                return this.m_SixthEvent;
            }
        }

        public Sequence RecvSurrInputSeq
        {
            get
            {
                return this.m_SeventhEvent;
            }
        }

        public Sequence TV1EndSeq
        {
            get
            {
                return this.m_EighthEventA;
            }
        }

        public Sequence TV1InitialSeq
        {
            get
            {
                return this.m_FirstEventA;
            }
        }

        public Sequence TV1InputSeq
        {
            get
            {
                return this.m_FifthEventA;
            }
        }

        public Sequence TV2EndSeq
        {
            get
            {
                return this.m_EighthEventB;
            }
        }

        public Sequence TV2InitialSeq
        {
            get
            {
                return this.m_FirstEventB;
            }
        }

        public EnComponentState TV2PowerEvent
        {
            get
            {
                return this.m_enTVPowerEventB;
            }
            set
            {
                this.m_enTVPowerEventB = value;
            }
        }

        public Sequence TV2InputSeq
        {
            get
            {
                return this.m_FifthEventB;
            }
        }

        public EnComponentState TVPowerEvent
        {
            get
            {
                return this.m_enTVPowerEventA;
            }
            set
            {
                this.m_enTVPowerEventA = value;
            }
        }

        /// <summary>
        /// Backed by m_NinethEvent; its element is the last one written.
        /// </summary>
        public Sequence MkEndSeq
        {
            get
            {
                return this.m_NinethEvent;
            }
        }
    }
}
