using System;
using System.Windows.Forms;
using LorvoTia.Common;

namespace IC2FirmwareUpdate
{
    /// <summary>
    /// Base of the wizard pages hosted by IC2FUForm. The form shows a page and calls Start with a
    /// WM_SELECT_* id; Stop is asked before the page is left.
    /// </summary>
    public class wzdWizard : UserControl
    {
        protected IC2FUForm     m_pParent;
        protected string        m_strCurDir;
        protected ReleaseFile   m_ReleaseFile;

        public wzdWizard()
        {
            m_pParent       = null;
            m_strCurDir     = "";
            m_ReleaseFile   = null;
        }
        public wzdWizard(IC2FUForm pParent, string strCurDir, ref ReleaseFile pReleaseFile)
        {
            m_pParent       = pParent;
            m_strCurDir     = strCurDir;
            m_ReleaseFile   = pReleaseFile;
        }
        /// <summary>
        /// Bins\release.txt as read when the form started.
        /// </summary>
        public ReleaseFile Release
        {
            get { return m_ReleaseFile; }
        }
        public virtual string ClassName()
        {
            return "wzdWizard";
        }
        public virtual void Start(int lParam)
        {
        }
        public virtual bool Stop()
        {
            return true;
        }
    }
}
