/*
 * Keeps the TV input settings: the input chosen at normal turn-on and after a power failure, the
 * number of inputs, one command item, eleven display names and an enable flag. The constructor and
 * Clear set the same defaults, including the names from SetDefaultTVInputNames. ReadXML and
 * WriteXML use the same element names. WriteXML writes no wrapper element, so the caller must
 * write one and later pass that element to ReadXML.
 */
namespace JalviNo.IC2
{
    using LorvoTia.Dialog;
    using System;
    using System.Xml;

    [Serializable]
    public class TVInputManager : IDisposable
    {
        private bool m_bEnableToUseTVInputManager;
        private EnTVInputSetup m_NormalTurnOn;
        private EnTVInputSetup m_PowerFailure;
        private int m_iTotalInputs;
        /// <summary>
        /// Always eleven slots: index 0 is the "Don't change Input" entry and 1 to 10 are the
        /// numbered inputs. The fixed loops in LoadTVInputNames, SetDefaultTVInputNames and
        /// WriteXML rely on this length.
        /// </summary>
        private string[] m_strTVInputNames;
        private SeqItem m_TVInputCommand;

        public TVInputManager()
        {
            this.NormalTurnOn = EnTVInputSetup.LAST_SELECTED;
            this.PowerFailure = EnTVInputSetup.LAST_SELECTED;
            this.TotalInputs = 0;
            this.m_strTVInputNames = new string[11];
            this.TVInputCommand = new SeqItem();
            this.m_bEnableToUseTVInputManager = false;
            this.SetDefaultTVInputNames();
        }

        public void Clear()
        {
            this.NormalTurnOn = EnTVInputSetup.LAST_SELECTED;
            this.PowerFailure = EnTVInputSetup.LAST_SELECTED;
            this.TotalInputs = 0;
            this.TVInputCommand.Clear();
            // Like the constructor, Clear restores the default names.
            this.m_strTVInputNames = new string[11];
            this.SetDefaultTVInputNames();
            this.m_bEnableToUseTVInputManager = false;
        }

        public void Dispose()
        {
            this.TVInputCommand = null;
            // After Dispose, the names array and the command are null, so Clear, ReadXML and
            // WriteXML would throw NullReferenceException.
            this.m_strTVInputNames = null;
        }

        public void ReadXML(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            for (XmlNode node = pNode.FirstChild; node != null; node = node.NextSibling)
            {
                if (node.Name == "NormalTurnOn")
                {
                    this.NormalTurnOn = (EnTVInputSetup) Convert.ToInt32(node.InnerText);
                }
                else if (node.Name == "PowerFailure")
                {
                    this.PowerFailure = (EnTVInputSetup) Convert.ToInt32(node.InnerText);
                }
                else if (node.Name == "TotalInputs")
                {
                    this.TotalInputs = Convert.ToInt32(node.InnerText);
                }
                else if (node.Name == "TVInputCommand")
                {
                    XmlNode firstChild = node.FirstChild;
                    // TVInputCommand must have at least one child. If that first child is not
                    // named SeqItem, the command keeps its current value.
                    if (firstChild.Name == "SeqItem")
                    {
                        this.TVInputCommand.ReadXML(firstChild);
                    }
                }
                else if (node.Name == "TVInputNames")
                {
                    this.LoadTVInputNames(node);
                }
                else if (node.Name == "EnableToUseTVInputManager")
                {
                    // The text must parse as a byte (0 to 255), or Convert.ToByte throws. Any
                    // value other than 1 reads as false.
                    this.EnableToUseTVInputManager = Convert.ToByte(node.InnerText) == 1;
                }
            }
        }

        private void LoadTVInputNames(XmlNode pNode)
        {
            XmlNode nextSibling = pNode.FirstChild;
            // Needs at least eleven child nodes, because each step moves to the next sibling
            // without a null check. A name is taken only when the node at position i is named
            // InputName{i}. For example, if the third child is named InputName5, slot 2 keeps its
            // old text and that node's text is not used for it.
            for (int i = 0; i < 11; i++)
            {
                if (nextSibling.Name == ("InputName" + Convert.ToString(i)))
                {
                    this.m_strTVInputNames[i] = nextSibling.InnerText;
                }
                nextSibling = nextSibling.NextSibling;
            }
        }

        private void SetDefaultTVInputNames()
        {
            string[] strArray = new string[] { 
            "Don't change Input", "#1 Input 1", "#2 Input 2", "#3 Input 3", "#4 Input 4", "#5 Input 5", "#6 Input 6", "#7 Input 7", "#8 Input 8", "#9 Input 9", 
            "#10 Input 10"
         };
            for (int i = 0; i < 11; i++)
            {
                this.m_strTVInputNames[i] = strArray[i];
            }
        }

        public void WriteXML(XmlWriter writer, ref int iDeepIndent)
        {
            writer.WriteElementString("NormalTurnOn", Convert.ToString((int) this.NormalTurnOn));
            writer.WriteElementString("PowerFailure", Convert.ToString((int) this.PowerFailure));
            writer.WriteElementString("TotalInputs", Convert.ToString(this.TotalInputs));
            iDeepIndent++;
            writer.WriteStartElement("TVInputCommand");
            this.TVInputCommand.WriteXML(writer, ref iDeepIndent);
            iDeepIndent--;
            writer.WriteEndElement();
            iDeepIndent++;
            writer.WriteStartElement("TVInputNames");
            for (int i = 0; i < 11; i++)
            {
                // Writes InputName0 to InputName10 in order, which is the positional layout
                // LoadTVInputNames expects.
                writer.WriteElementString("InputName" + Convert.ToString(i), this.m_strTVInputNames[i]);
            }
            iDeepIndent--;
            writer.WriteEndElement();
            // Written as "1" or "0" so that ReadXML's byte comparison restores it.
            writer.WriteElementString("EnableToUseTVInputManager", this.EnableToUseTVInputManager ? "1" : "0");
        }

        public bool EnableToUseTVInputManager
        {
            get
            {
                return this.m_bEnableToUseTVInputManager;
            }
            set
            {
                this.m_bEnableToUseTVInputManager = value;
            }
        }

        public EnTVInputSetup NormalTurnOn
        {
            get
            {
                return this.m_NormalTurnOn;
            }
            set
            {
                this.m_NormalTurnOn = value;
            }
        }

        public EnTVInputSetup PowerFailure
        {
            get
            {
                return this.m_PowerFailure;
            }
            set
            {
                this.m_PowerFailure = value;
            }
        }

        public int TotalInputs
        {
            get
            {
                return this.m_iTotalInputs;
            }
            set
            {
                this.m_iTotalInputs = value;
            }
        }

        public string[] TVInputNames
        {
            get
            {
                return this.m_strTVInputNames;
            }
            // A replacement array needs at least eleven entries, because WriteXML reads indexes 0
            // to 10.
            set
            {
                this.m_strTVInputNames = value;
            }
        }

        public SeqItem TVInputCommand
        {
            get
            {
                return this.m_TVInputCommand;
            }
            set
            {
                this.m_TVInputCommand = value;
            }
        }
    }
}
