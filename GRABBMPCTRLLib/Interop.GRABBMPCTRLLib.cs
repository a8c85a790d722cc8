/*
 * Declares the .NET bindings for a COM bitmap-grabbing control: a creatable control class, its
 * IDispatch interface, an event sink helper and an event provider. Calls on the class go to the
 * COM object by dispatch ID to start and stop a preview, save a frame to a BMP file, check for a
 * device and show an about box. The event provider wraps the object as a connection point
 * container and looks up the connection point for the event interface, keeping a list for sink
 * helpers.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GRABBMPCTRLLib
{
    /// <summary>
    /// The source interface name in ComSourceInterfaces is written as a null-terminated list, hence
    /// the trailing "\0\0".
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [Guid("AC5AB051-6594-41E7-982F-C53CF51D38DB")]
    [ComSourceInterfaces("GRABBMPCTRLLib._DGrabBmpCtrlEvents\0\0")]
    [ComImport]
    public class GrabBmpCtrlClass : _DGrabBmpCtrl, GrabBmpCtrl, _DGrabBmpCtrlEvents_Event
    {
        /// <summary>
        /// PreserveSig means a failing HRESULT is not turned into an exception; the short status
        /// comes back to the caller unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern short StartPreview();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern short StopPreview();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern short SaveToBMP([MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool HasDevice();
        /// <summary>
        /// -552 is the standard COM dispatch ID for an about box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// Late-bound dispatch interface; its DispIds must match those on GrabBmpCtrlClass, since calls
    /// are routed by ID rather than by name.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0847A45B-39A8-4BBB-A3A0-F372DDE603CB")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DGrabBmpCtrl
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        short StartPreview();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        short StopPreview();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        short SaveToBMP([MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        bool HasDevice();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DGrabBmpCtrlEvents_SinkHelper : _DGrabBmpCtrlEvents
    {
        public int m_dwCookie;

        internal _DGrabBmpCtrlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class _DGrabBmpCtrlEvents_EventProvider : _DGrabBmpCtrlEvents_Event, IDisposable
    {
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Must run after the constructor has set m_ConnectionPointContainer. It asks the container
        /// for the connection point keyed by the event interface's GUID and starts an empty list of
        /// sink helpers.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            Guid iIDDGrabBmpCtrlEvents = typeof(_DGrabBmpCtrlEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iIDDGrabBmpCtrlEvents, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DGrabBmpCtrlEvents_EventProvider(object RCWObj)
        {
            // The cast throws InvalidCastException if the wrapped COM object does not expose a
            // connection point container.
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWObj;
        }

        public void Dispose()
        {
            // Runs the object's Finalize through reflection, then suppresses finalization so the
            // garbage collector does not run it a second time.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
