/*
 * Holds the settings of one handheld key (type, key code, label, icon options, display mode and
 * its Sequence) and saves and loads them as a HandheldKey XML element. WriteXML emits one child
 * element per setting plus a SequenceKey element filled by Sequence.WriteXML. ReadXML walks those
 * children by name and hands SequenceKey to Sequence.ReadXML. The bitmap in ImageIcon is never
 * written, so only IconPath survives a save and load.
 */
using System;
using System.Xml;

namespace JalviNo.IC2
{
    [Serializable]
    public class HandheldKey : IDisposable
    {
        EnHandheldType m_enHandheldType;
        int m_iKeyCode;
        String m_strLabel;
        Boolean m_bShowIcons;
        String m_strIconPath;
        System.Drawing.Bitmap m_ImageIcon;
        int m_iDisplayMode;
        Sequence m_Sequence;

        /// <summary>
        /// Starts with an empty label and icon path, no bitmap, DisplayMode -1 and a new empty
        /// Sequence, so ReadXML can fill a fresh key in place.
        /// </summary>
        public HandheldKey(EnHandheldType enHandheldType, int iHandheldKeycode, Boolean bShowIcons)
        {
            HandheldType = enHandheldType;
            KeyCode = iHandheldKeycode;
            Label = "";
            ShowIcons = bShowIcons;
            IconPath = "";
            ImageIcon = null;
            DisplayMode = -1;
            Sequence = new Sequence();
        }

        /// <summary>
        /// Drops the Sequence, disposes the bitmap and then forces a full garbage collection.
        /// ReadXML with a SequenceKey child and WriteXML both need a Sequence, so neither should
        /// follow Dispose.
        /// </summary>
        public void Dispose()
        {
            Sequence = null;
            if (ImageIcon != null)
            {
                ImageIcon.Dispose();
                ImageIcon = null;
            }
            GC.Collect();
        }

        #region Properties
        public EnHandheldType HandheldType
        {
            get { return m_enHandheldType; }
            set { m_enHandheldType = value; }
        }
        public int KeyCode
        {
            get { return m_iKeyCode; }
            set { m_iKeyCode = value; }
        }
        public String Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value; }
        }
        public Boolean ShowIcons
        {
            get { return m_bShowIcons; }
            set { m_bShowIcons = value; }
        }
        public String IconPath
        {
            get { return m_strIconPath; }
            set { m_strIconPath = value; }
        }
        public System.Drawing.Bitmap ImageIcon
        {
            get { return m_ImageIcon; }
            set { m_ImageIcon = value; }
        }
        public int DisplayMode
        {
            get { return m_iDisplayMode; }
            set { m_iDisplayMode = value; }
        }
        public Sequence Sequence
        {
            get { return m_Sequence; }
            set { m_Sequence = value; }
        }
        
        #endregion

        #region Store & Load Methods

        // For opening
        public void ReadXML(XmlNode pNode)
        {
            // Matches child elements by name; unknown names are ignored and missing ones leave the
            // current values. KeyCode is parsed as a byte, so a stored 300 throws
            // OverflowException. ShowIcons is true only for 1, and non-numeric text throws
            // FormatException.
            for (XmlNode childNode = pNode.FirstChild; childNode != null; childNode = childNode.NextSibling)
            {
                if (childNode.Name == "HandheldType")
                {
                    HandheldType = (EnHandheldType)(Convert.ToInt32(childNode.InnerText));
                }
                else if (childNode.Name == "KeyCode")
                {
                    KeyCode = Convert.ToByte(childNode.InnerText);
                }
                else if (childNode.Name == "Label")
                {
                    Label = childNode.InnerText;
                }
                else if (childNode.Name == "ShowIcons")
                {
                    ShowIcons = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
                }
                else if (childNode.Name == "IconPath")
                {
                    IconPath = childNode.InnerText;
                }
                else if (childNode.Name == "DisplayMode")
                {
                    DisplayMode = Convert.ToInt32(childNode.InnerText);
                }
                else if (childNode.Name == "SequenceKey")
                {
                    Sequence.ReadXML(null, childNode);
                }
            }
        }

        // For saving
        public void WriteXML(XmlWriter writer, ref int iDeepIndent)
        {
            // Raises iDeepIndent around the HandheldKey element and again around SequenceKey,
            // lowering it before each end tag, so the caller's value is unchanged on return.
            iDeepIndent++;
            writer.WriteStartElement("HandheldKey");

                writer.WriteElementString("HandheldType", Convert.ToString((int)HandheldType));
                writer.WriteElementString("KeyCode", Convert.ToString(KeyCode));
                writer.WriteElementString("Label", Label);
                writer.WriteElementString("ShowIcons", ShowIcons ? "1" : "0");
                writer.WriteElementString("IconPath", IconPath);
                writer.WriteElementString("DisplayMode", Convert.ToString(DisplayMode));

                iDeepIndent++;
                writer.WriteStartElement("SequenceKey");
                    Sequence.WriteXML(writer, ref iDeepIndent);
                iDeepIndent--;
                writer.WriteEndElement();

            iDeepIndent--;
            writer.WriteEndElement();
        }
        #endregion
    }
}
