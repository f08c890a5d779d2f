/*
 * SeqItem holds one sequence entry made of a data type, a port and a key code. It can turn that
 * entry into a packed 16-bit word or a pair of bytes, and back, and it can write it to XML and
 * read it again. Clear resets the entry, and the two Copy overloads take values from another item.
 * GetWord and ByteSeqPort pack the fields the same way, so the word's high byte always equals
 * ByteSeqPort. ReadXML and WriteXML use the same element names, so written output reads back.
 */
namespace JalviNo.IC2
{
    using System;
    using System.Xml;

    [Serializable]
    public class SeqItem : IDisposable
    {
        private EnSeqDataType m_enSeqDataType;
        private byte m_byPortKeyNumber;
        private byte m_byKeyCode;

        public SeqItem()
        {
            this.Clear();
        }

        public void Clear()
        {
            this.SeqDataType = EnSeqDataType.NONE;
            this.Port = 0;
            this.KeyCode = 0;
        }

        public void Copy(SeqItem seqItem)
        {
            if (seqItem != null)
            {
                this.SeqDataType = seqItem.SeqDataType;
                this.Port = seqItem.Port;
                this.KeyCode = seqItem.KeyCode;
            }
        }

        /// <summary>
        /// Only KeyCode comes from seqItem; the port and type come from the arguments. If seqItem
        /// is null, nothing changes, and the arguments are ignored too.
        /// </summary>
        public void Copy(SeqItem seqItem, byte port, EnSeqDataType seqDataType)
        {
            if (seqItem != null)
            {
                this.SeqDataType = seqDataType;
                this.Port = port;
                this.KeyCode = seqItem.KeyCode;
            }
        }

        /// <summary>
        /// The class holds only value fields, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public EnSeqDataType SeqDataType
        {
            get
            {
                return this.m_enSeqDataType;
            }
            set
            {
                this.m_enSeqDataType = value;
            }
        }

        public byte Port
        {
            get
            {
                return this.m_byPortKeyNumber;
            }
            set
            {
                this.m_byPortKeyNumber = value;
            }
        }

        public byte KeyCode
        {
            get
            {
                return this.m_byKeyCode;
            }
            set
            {
                this.m_byKeyCode = value;
            }
        }

        public ushort GetWord
        {
            get
            {
                byte dataType = (byte)this.SeqDataType;
                // The type goes in the high nibble and the port in the low nibble, and only the
                // low 4 bits of each are kept. For example, type 2, port 5 and key 0x3C give high
                // byte 0x25 and word 0x253C.
                byte highByte = (byte)((dataType << 4) & 240 | this.Port & 15);
                return (ushort)((highByte << 8) | this.KeyCode);
            }
        }

        public byte ByteSeqPort
        {
            get
            {
                byte dataType = (byte)this.SeqDataType;
                return (byte)((dataType << 4) & 240 | this.Port & 15);
            }
            set
            {
                byte seqPort = value;
                // This reverses the getter, so 0x25 gives type 2 and port 5. The cast accepts any
                // value from 0 to 15, whether or not the enum names it.
                this.SeqDataType = (EnSeqDataType)((seqPort >> 4) & 15);
                this.Port = (byte)(seqPort & 15);
            }
        }

        public byte ByteKeyCode
        {
            get
            {
                return this.KeyCode;
            }
            set
            {
                this.KeyCode = value;
            }
        }

        public void ReadXML(XmlNode pNode)
        {
            // Only direct children are read, and unknown element names are skipped. A missing
            // element leaves its field as it was. Convert.ToByte throws on text that is not a
            // number or is above 255.
            for (XmlNode node = pNode.FirstChild; node != null; node = node.NextSibling)
            {
                if (node.Name == "SequenceDataType")
                    this.SeqDataType = (EnSeqDataType)Convert.ToInt32(node.InnerText);
                else if (node.Name == "Port")
                    this.Port = Convert.ToByte(node.InnerText);
                else if (node.Name == "KeyCode")
                    this.KeyCode = Convert.ToByte(node.InnerText);
            }
        }

        public void WriteXML(XmlWriter writer, ref int iDeepIndent)
        {
            // The counter goes up here and down again below, so its net change is zero.
            ++iDeepIndent;
            writer.WriteStartElement("SeqItem");
            // Values are written as decimal integers, which is the form ReadXML parses.
            writer.WriteElementString("SequenceDataType", Convert.ToString((int)this.SeqDataType));
            writer.WriteElementString("Port", Convert.ToString((int)this.Port));
            writer.WriteElementString("KeyCode", Convert.ToString((int)this.KeyCode));
            --iDeepIndent;
            writer.WriteEndElement();
        }
    }
}
