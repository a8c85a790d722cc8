/*
 * Declares the grid's event contract for COM interop in four linked pieces: the dispinterface the
 * grid calls by DispId, the empty DataObject interface its drag events pass, one delegate per
 * event with the same parameters, and DMSFlexGridEvents_Event, which exposes them as .NET events.
 * A subscription to one of those events goes to DMSFlexGridEvents_EventProvider, which advises a
 * sink implementing DMSFlexGridEvents. The grid then calls the sink method whose DispId it raises.
 * The pieces must stay in step: an event added to one needs the matching method, delegate and
 * event in the others, with the same parameter list.
 */
namespace MSFlexGridLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The grid's event dispinterface; DMSFlexGridEvents_SinkHelper implements it.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("609602E0-531B-11CF-91F6-C2863C385E30")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface DMSFlexGridEvents
    {
        /// <summary>
        /// PreserveSig with InternalCall and MethodCodeType.Runtime leaves the body to the runtime,
        /// so nothing here is written by hand. A call from the grid is matched by the DispId, not
        /// by the method name or its place in the list, so changing a number breaks that event.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-600)]
        void Click();

        /// <summary>
        /// KeyCode is ref, so a value written into it is returned to whoever called this method.
        /// Shift is passed by value, and changes to it are lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-601)]
        void DblClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-603)]
        void KeyPress(ref short KeyAscii);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);

        /// <summary>
        /// Button and Shift arrive as short and the coordinates as int here, while OLEDragOver and
        /// OLEDragDrop pass float coordinates by ref; the delegates below copy each form exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-605)]
        void MouseDown(short Button, short Shift, int x, int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-606)]
        void MouseMove(short Button, short Shift, int x, int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-607)]
        void MouseUp(short Button, short Shift, int x, int y);

        /// <summary>
        /// SelChange, RowColChange, EnterCell, LeaveCell and Scroll carry no arguments, so a
        /// handler that needs the current row, column or selection has to read it from the grid
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(69)]
        void SelChange();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(70)]
        void RowColChange();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(71)]
        void EnterCell();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(72)]
        void LeaveCell();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(73)]
        void Scroll();

        /// <summary>
        /// Cmp is the only output of this event: a handler writes its result for rows Row1 and Row2
        /// into it, and the caller reads that value back through the ref. The values Cmp may hold
        /// are defined by the grid, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(74)]
        void Compare(int Row1, int Row2, ref short Cmp);

        /// <summary>
        /// Both arguments are ref, so a handler may hand back a different DataObject or change
        /// AllowedEffects before the caller continues.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1550)]
        void OLEStartDrag(ref DataObject Data, ref int AllowedEffects);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1551)]
        void OLEGiveFeedback(ref int Effect, ref bool DefaultCursors);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1552)]
        void OLESetData(ref DataObject Data, ref short DataFormat);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1553)]
        void OLECompleteDrag(ref int Effect);

        /// <summary>
        /// Every parameter here is ref, including the float coordinates and State, unlike the
        /// by-value shorts and ints of MouseMove; an implementation must keep them by reference for
        /// its writes to reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1554)]
        void OLEDragOver(ref DataObject Data, ref int Effect, ref short Button, ref short Shift, ref float x, ref float y, ref short State);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1555)]
        void OLEDragDrop(ref DataObject Data, ref int Effect, ref short Button, ref short Shift, ref float x, ref float y);
    }

    /// <summary>
    /// The OLE data object handed to the drag and drop events; only passed on, never called.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2334D2B1-713E-11CF-8AE5-00AA00C00905")]
    public interface DataObject
    {
    }

    /// <summary>
    /// Each delegate copies the parameter list of the dispinterface method of the same name, ref
    /// modifiers included, and ComVisible(false) keeps it out of what COM sees. The sink's
    /// m_...Delegate fields of these types are the ones the provider's add_ methods fill.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_KeyDownEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_KeyPressEventHandler(ref short KeyAscii);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_KeyUpEventHandler(ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_MouseDownEventHandler(short Button, short Shift, int x, int y);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_MouseMoveEventHandler(short Button, short Shift, int x, int y);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_MouseUpEventHandler(short Button, short Shift, int x, int y);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_SelChangeEventHandler();

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_RowColChangeEventHandler();

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_EnterCellEventHandler();

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_LeaveCellEventHandler();

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_ScrollEventHandler();

    /// <summary>
    /// Cmp stays ref here, so an assignment inside the handler is visible to whoever invoked the
    /// delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_CompareEventHandler(int Row1, int Row2, ref short Cmp);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_OLEStartDragEventHandler(ref DataObject Data, ref int AllowedEffects);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_OLEGiveFeedbackEventHandler(ref int Effect, ref bool DefaultCursors);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_OLESetDataEventHandler(ref DataObject Data, ref short DataFormat);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_OLECompleteDragEventHandler(ref int Effect);

    /// <summary>
    /// Seven ref parameters, matching DMSFlexGridEvents.OLEDragOver one for one; dropping a ref
    /// here would break the match with that method.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_OLEDragOverEventHandler(ref DataObject Data, ref int Effect, ref short Button, ref short Shift, ref float x, ref float y, ref short State);

    [ComVisible(false)]
    public delegate void DMSFlexGridEvents_OLEDragDropEventHandler(ref DataObject Data, ref int Effect, ref short Button, ref short Shift, ref float x, ref float y);

    /// <summary>
    /// The runtime hands each subscription to DMSFlexGridEvents_EventProvider, which advises a sink
    /// on the grid's DMSFlexGridEvents connection point.
    /// </summary>
    [ComEventInterface(typeof(DMSFlexGridEvents), typeof(DMSFlexGridEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface DMSFlexGridEvents_Event
    {
        /// <summary>
        /// Each add on these events advises one more sink in DMSFlexGridEvents_EventProvider, even
        /// for a handler already added, and each remove undoes only one of those sinks.
        /// </summary>
        event DMSFlexGridEvents_ClickEventHandler Click;

        event DMSFlexGridEvents_KeyDownEventHandler KeyDown;

        event DMSFlexGridEvents_DblClickEventHandler DblClick;

        event DMSFlexGridEvents_KeyPressEventHandler KeyPress;

        event DMSFlexGridEvents_KeyUpEventHandler KeyUp;

        event DMSFlexGridEvents_MouseDownEventHandler MouseDown;

        event DMSFlexGridEvents_MouseMoveEventHandler MouseMove;

        event DMSFlexGridEvents_MouseUpEventHandler MouseUp;

        event DMSFlexGridEvents_SelChangeEventHandler SelChange;

        event DMSFlexGridEvents_RowColChangeEventHandler RowColChange;

        event DMSFlexGridEvents_EnterCellEventHandler EnterCell;

        event DMSFlexGridEvents_LeaveCellEventHandler LeaveCell;

        event DMSFlexGridEvents_ScrollEventHandler Scroll;

        event DMSFlexGridEvents_CompareEventHandler Compare;

        event DMSFlexGridEvents_OLEStartDragEventHandler OLEStartDrag;

        event DMSFlexGridEvents_OLEGiveFeedbackEventHandler OLEGiveFeedback;

        event DMSFlexGridEvents_OLESetDataEventHandler OLESetData;

        event DMSFlexGridEvents_OLECompleteDragEventHandler OLECompleteDrag;

        event DMSFlexGridEvents_OLEDragOverEventHandler OLEDragOver;

        event DMSFlexGridEvents_OLEDragDropEventHandler OLEDragDrop;
    }
}
