using System.Runtime.InteropServices;

namespace GRABBMPCTRLLib
{
    /// <summary>
    /// The coclass interface: what callers declare, created as GrabBmpCtrlClass.
    /// </summary>
    [ComImport]
    [Guid("0847A45B-39A8-4BBB-A3A0-F372DDE603CB")]
    [CoClass(typeof(GrabBmpCtrlClass))]
    public interface GrabBmpCtrl : _DGrabBmpCtrl, _DGrabBmpCtrlEvents_Event
    {
    }

    /// <summary>
    /// The control's event dispinterface. It declares no events the program handles.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0C52E646-4863-4944-B9E1-979BC5E2C732")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DGrabBmpCtrlEvents
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DGrabBmpCtrlEvents), typeof(_DGrabBmpCtrlEvents_EventProvider))]
    public interface _DGrabBmpCtrlEvents_Event
    {
    }
}
