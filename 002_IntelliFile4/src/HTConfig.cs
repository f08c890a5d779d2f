using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalvazoSystem;
using JalviNo;
using JalviNo.IC2;
using JalviNo.IC1;

namespace IntelliFile4
{
    public delegate void DblClickDeleg(object sender);
    public delegate bool DelegateTransferFromTo();
    public delegate void ModifyDeleg(object sender);
    /// <summary>
    /// These match the Windows Forms event-handler shapes, so an existing control handler method
    /// can be bound to them directly.
    /// </summary>
    public delegate void SelectedClickDeleg(object sender, System.EventArgs e);
    public delegate void SelectedDragDropDeleg(object sender, System.Windows.Forms.DragEventArgs e);
    public delegate void SelectedIndexDeleg(object Item, int ItemIndex);
    public delegate void SelectedMouseDeleg(object sender, System.Windows.Forms.MouseEventArgs e);
    public delegate void UpdateSequenceText();
    /// <summary>
    /// Fully qualified because System.ComponentModel, also imported, defines its own Component
    /// type.
    /// </summary>
    public delegate void ptrHandleAssignButtonClick(JalviNo.IC2.Component selectedComponent);
    public delegate void ptrHandleDFDoubleClick(JalviNo.IC2.SeqItem selectedSeqItem);
    public delegate void ptrHandleIRRadioButtonClick();
    /// <summary>
    /// These three share a signature, so one method can serve all, but instances of one delegate
    /// type cannot be assigned to another.
    /// </summary>
    public delegate void ptrHandleMKLabelMouseDown(int iSelectedMKRow);
    public delegate void ptrHandleMKLabelMouseUp(int iSelectedMKRow);
    public delegate void ptrHandleMKLabelSelectIndex(int iSelectedMKRow);
    public delegate void ptrHandleRS232RadioButtonClick();
}
