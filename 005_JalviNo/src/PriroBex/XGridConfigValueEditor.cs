using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace PriroBex
{
    /// <summary>
    /// UITypeEditor for the grid's Config property
    /// </summary>
    public class XGridConfigValueEditor : UITypeEditor
    {
        IWindowsFormsEditorService edSvc = null;

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            //Uses the IWindowsFormsEditorService to display a 
            //modal dialog from the Properties window.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Assumes the edited component is a ZalvazoXGrid; any other instance throws an
            // invalid cast.
            ZalvazoXGrid pObj = (ZalvazoXGrid)context.Instance;

            GridConfig pConfig = new GridConfig(pObj.m_strConfig);
            edSvc.ShowDialog(pConfig);

            // A cancelled or unchanged dialog returns the original value so the designer records
            // no change.
            if (pConfig.m_bChanged == false)
                return value;

            value = pConfig.m_strValue;

            return value;
        }
      
        //Uses a modal editor in the Properties window.
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal editing is offered only when there is an instance to read the current config
            // from.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            //Otherwise, uses the default edit style.
            return base.GetEditStyle(context);
        }
    }
}
