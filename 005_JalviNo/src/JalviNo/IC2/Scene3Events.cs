/*
 * Holds three Sequence objects, creating them in the constructor and disposing them in Dispose.
 * WriteXML writes only an empty Scene3Events element and leaves the three sequences out.
 */
using System;
using System.Xml;

namespace JalviNo.IC2
{
    [Serializable]
    public class Scene3Events
    {
        private JalviNo.IC2.Sequence m_FirstEvent;
        
        private JalviNo.IC2.Sequence m_SecondEvent;
        
        private JalviNo.IC2.Sequence m_ThirdEvent;

        public Scene3Events()
        {
            this.m_FirstEvent       = new Sequence();
            this.m_SecondEvent      = new Sequence();
            this.m_ThirdEvent       = new Sequence();
            	
        }

        public void Dispose()
        {
            m_FirstEvent.Dispose();
            m_FirstEvent        = null;
            m_SecondEvent.Dispose();
            m_SecondEvent       = null;
            m_ThirdEvent.Dispose();
            m_ThirdEvent        = null;

            GC.Collect();
        }

        public void ReadXML(  XmlWriter writer )
        {
        }

        public void WriteXML(  XmlWriter writer, ref int iDeepIndent )
        {
            // The depth counter goes up and back down around the element, so the caller gets back
            // the value it passed in.
            iDeepIndent++;
            writer.WriteStartElement( "Scene3Events" );
            iDeepIndent--;
            writer.WriteEndElement();
        }
    }
}
