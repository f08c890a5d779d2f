/*
 * Declares delegate types used as callback signatures for selection, click, drag-and-drop, mouse
 * and button handlers; none of them hold state or need a call order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalviNo;
using JalviNo.IC2;

namespace IntelliFile4
{
    public delegate void DblClickDeleg(object sender);
    public delegate bool DelegateTransferFromTo();
    public delegate void ModifyDeleg(object sender);
    public delegate void SelectedClickDeleg(object sender, System.EventArgs e);
    public delegate void SelectedDragDropDeleg(object sender, System.Windows.Forms.DragEventArgs e);
    /// <summary>
    /// Item arrives untyped as object, so each handler must cast it itself.
    /// </summary>
    public delegate void SelectedIndexDeleg(object Item, int ItemIndex);
    public delegate void SelectedMouseDeleg(object sender, System.Windows.Forms.MouseEventArgs e);
    public delegate void ptrHandleAssignButtonClick(JalviNo.IC2.Component selectedComponent);
    public delegate void ptrHandleIRRadioButtonClick();
    public delegate void ptrHandleRS232RadioButtonClick();
}
