/*
 * Connects .NET handlers to the events of a COM button control and exposes that control's
 * properties as typed members. Event subscription goes through __chameleonButton_EventProvider. On
 * an add call with no connection held, it finds the control's connection point for the
 * __chameleonButton source interface. It then advises a fresh __chameleonButton_SinkHelper that
 * carries only that one handler, and records the helper with its cookie in a shared list. The
 * control calls the helper's methods, which forward to whichever delegate is set. Each remove
 * unadvises the first matching helper, and removing the last helper or calling Dispose releases
 * the connection point so the next add starts over; all provider state changes happen inside a
 * lock on the provider instance.
 */
namespace proChameleonButton
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_ClickEventHandler();
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_KeyPressEventHandler([In, Out] ref short KeyAscii);
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_MouseMoveEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisible(false)]
    public delegate void __chameleonButton_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
    
    /// <summary>
    /// dispinterface __chameleonButton
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __chameleonButton_SinkHelper : __chameleonButton
    {
        
        /// <summary>
        /// The provider's add methods set exactly one of these seven delegates on each helper they
        /// create, so for any given helper the other six stay null and their sink methods do
        /// nothing.
        /// </summary>
        public __chameleonButton_KeyUpEventHandler m_KeyUpDelegate;
        
        public __chameleonButton_KeyDownEventHandler m_KeyDownDelegate;
        
        public __chameleonButton_KeyPressEventHandler m_KeyPressDelegate;
        
        public __chameleonButton_MouseUpEventHandler m_MouseUpDelegate;
        
        public __chameleonButton_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public __chameleonButton_MouseDownEventHandler m_MouseDownDelegate;
        
        public __chameleonButton_ClickEventHandler m_ClickDelegate;
        
        /// <summary>
        /// Cookie returned by Advise for this helper; remove and Dispose pass it back to Unadvise
        /// to disconnect exactly this sink and no other. It stays 0 until Advise has returned.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the control through the __chameleonButton sink interface. The null check turns
        /// calls for events this helper was not created for into no-ops. KeyCode and Shift are
        /// passed on by reference, so a handler that assigns them changes the values the caller
        /// sees after return.
        /// </summary>
        public void KeyUp(ref short KeyCode, ref short Shift)
        {
            if ((m_KeyUpDelegate != null))
            {
                m_KeyUpDelegate(ref KeyCode, ref Shift);
            }
        }
        
        /// <summary>
        /// Same forwarding as KeyUp, to m_KeyDownDelegate, with KeyCode and Shift passed through by
        /// reference.
        /// </summary>
        public void KeyDown(ref short KeyCode, ref short Shift)
        {
            if ((m_KeyDownDelegate != null))
            {
                m_KeyDownDelegate(ref KeyCode, ref Shift);
            }
        }
        
        /// <summary>
        /// Only the single KeyAscii value travels here, again by reference, so a handler may
        /// replace it before the call returns.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if ((m_KeyPressDelegate != null))
            {
                m_KeyPressDelegate(ref KeyAscii);
            }
        }
        
        /// <summary>
        /// Button, Shift and the x and y coordinates all go through by reference, so a handler's
        /// assignments to them reach back to the caller; MouseMove and MouseDown below behave the
        /// same way.
        /// </summary>
        public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((m_MouseUpDelegate != null))
            {
                m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        
        public void MouseMove(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((m_MouseMoveDelegate != null))
            {
                m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        
        public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((m_MouseDownDelegate != null))
            {
                m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        
        /// <summary>
        /// Click carries no arguments; with no delegate set the call simply returns.
        /// </summary>
        public void Click()
        {
            if ((m_ClickDelegate != null))
            {
                m_ClickDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly creates helpers; in the code shown that is the
        /// add methods of the event provider.
        /// </summary>
        internal __chameleonButton_SinkHelper()
        {
            // These assignments equal the field defaults; a helper is only useful once an add
            // method has advised it and set its one delegate.
            m_dwCookie = 0;
            m_KeyUpDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyPressDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseDownDelegate = null;
            m_ClickDelegate = null;
        }
    }
    
    /// <summary>
    /// EventProvider implementation for __chameleonButton
    /// </summary>
    internal sealed partial class __chameleonButton_EventProvider : __chameleonButton_Event, IDisposable
    {
        
        /// <summary>
        /// Container passed to the constructor and kept for the provider's whole life, so Init can
        /// look up the connection point again after the last remove or a Dispose has dropped it.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helpers currently advised, for all seven events together, in the order they were added.
        /// It is null before the first add and after the connection point is released; the remove
        /// methods treat null as an empty list.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no connection is held: every add method calls Init in that case, and Dispose
        /// skips its work.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from inside the add methods' locks and only while no connection point is
        /// held, so replacing the helper list here never discards advised helpers.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            // The IID is the Guid attribute of __chameleonButton, the same dispinterface the sink
            // helper implements, so the control can call the helper through it.
            Guid tmpIID = typeof(__chameleonButton).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Adds the KeyUp event handler.
        /// </summary>
        public void add_KeyUp(__chameleonButton_KeyUpEventHandler handler)
        {
            // Locking the provider serialises all adds, removes and Dispose, so Init runs once per
            // connection and the list and connection point always change together.
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Each subscription gets its own helper and its own Advise, so one connection
                // point carries many sinks. Adding the same handler twice advises two helpers, and
                // the handler then runs twice per KeyUp.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                // Advise runs before the delegate is stored, so a call reaching this helper before
                // the next lines would find no delegate and do nothing.
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_KeyUpDelegate = handler;
                // A helper is recorded only after Advise has returned, so every listed helper
                // holds a cookie that remove and Dispose can unadvise.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the KeyUp event handler.
        /// </summary>
        public void remove_KeyUp(__chameleonButton_KeyUpEventHandler handler)
        {
            lock (this)
            {
                // Count is read once before the loop. That only works because the loop breaks
                // right after the first removal, so the shortened list is never indexed past its
                // new end. With no list (before the first add, or after the last remove) it is 0.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    // The list mixes helpers for every event, so many entries here may serve other
                    // events; those have a null m_KeyUpDelegate and fail the next test.
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Delegate equality compares target and method, so a new delegate built from
                    // the same method on the same object removes an earlier subscription. Only the
                    // first matching helper is removed per call, and a handler that was never
                    // added leaves everything unchanged.
                    if ((((tmpSinkHelper.m_KeyUpDelegate != null) 
                                && tmpSinkHelper.m_KeyUpDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Unadvise with the stored cookie stops the control calling this one
                        // helper; all other helpers stay advised.
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // count is the list size before this removal, across all events, so 1
                        // means the list is now empty. Example: one KeyUp helper and one Click
                        // helper give count 2, so removing the KeyUp handler keeps the connection;
                        // removing the Click handler afterwards sees count 1 and releases it.
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // With both fields cleared, the next add of any event calls Init and
                            // looks the connection point up again from the kept container.
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the KeyDown event handler.
        /// </summary>
        public void add_KeyDown(__chameleonButton_KeyDownEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Same steps as add_KeyUp: its own helper, its own Advise and cookie, with the
                // handler stored in m_KeyDownDelegate.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the KeyDown event handler.
        /// </summary>
        public void remove_KeyDown(__chameleonButton_KeyDownEventHandler handler)
        {
            lock (this)
            {
                // Same search and release as remove_KeyUp, matching on m_KeyDownDelegate; count
                // covers helpers of every event.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    if ((((tmpSinkHelper.m_KeyDownDelegate != null) 
                                && tmpSinkHelper.m_KeyDownDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the KeyPress event handler.
        /// </summary>
        public void add_KeyPress(__chameleonButton_KeyPressEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Same steps as add_KeyUp, with the handler stored in m_KeyPressDelegate.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the KeyPress event handler.
        /// </summary>
        public void remove_KeyPress(__chameleonButton_KeyPressEventHandler handler)
        {
            lock (this)
            {
                // Same search and release as remove_KeyUp, matching on m_KeyPressDelegate.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    if ((((tmpSinkHelper.m_KeyPressDelegate != null) 
                                && tmpSinkHelper.m_KeyPressDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the MouseUp event handler.
        /// </summary>
        public void add_MouseUp(__chameleonButton_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Same steps as add_KeyUp, with the handler stored in m_MouseUpDelegate.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the MouseUp event handler.
        /// </summary>
        public void remove_MouseUp(__chameleonButton_MouseUpEventHandler handler)
        {
            lock (this)
            {
                // Same search and release as remove_KeyUp, matching on m_MouseUpDelegate.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    if ((((tmpSinkHelper.m_MouseUpDelegate != null) 
                                && tmpSinkHelper.m_MouseUpDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the MouseMove event handler.
        /// </summary>
        public void add_MouseMove(__chameleonButton_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Same steps as add_KeyUp, with the handler stored in m_MouseMoveDelegate.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the MouseMove event handler.
        /// </summary>
        public void remove_MouseMove(__chameleonButton_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                // Same search and release as remove_KeyUp, matching on m_MouseMoveDelegate.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    if ((((tmpSinkHelper.m_MouseMoveDelegate != null) 
                                && tmpSinkHelper.m_MouseMoveDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the MouseDown event handler.
        /// </summary>
        public void add_MouseDown(__chameleonButton_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Same steps as add_KeyUp, with the handler stored in m_MouseDownDelegate.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the MouseDown event handler.
        /// </summary>
        public void remove_MouseDown(__chameleonButton_MouseDownEventHandler handler)
        {
            lock (this)
            {
                // Same search and release as remove_KeyUp, matching on m_MouseDownDelegate.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    if ((((tmpSinkHelper.m_MouseDownDelegate != null) 
                                && tmpSinkHelper.m_MouseDownDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds the Click event handler.
        /// </summary>
        public void add_Click(__chameleonButton_ClickEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Same steps as add_KeyUp, with the handler stored in m_ClickDelegate.
                __chameleonButton_SinkHelper tmpSinkHelper = new __chameleonButton_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
                tmpSinkHelper.m_dwCookie = dwCookie;
                tmpSinkHelper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the Click event handler.
        /// </summary>
        public void remove_Click(__chameleonButton_ClickEventHandler handler)
        {
            lock (this)
            {
                // Same search and release as remove_KeyUp, matching on m_ClickDelegate; count == 1
                // below again means the whole list, not just Click helpers, is now empty.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; (i < count); i++)
                {
                    __chameleonButton_SinkHelper tmpSinkHelper = ((__chameleonButton_SinkHelper)(m_aEventSinkHelpers[i]));
                    if ((((tmpSinkHelper.m_ClickDelegate != null) 
                                && tmpSinkHelper.m_ClickDelegate.Equals(handler)) 
                                == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((count == 1))
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the container; nothing is connected until the first add call. The cast
        /// throws InvalidCastException if the object does not implement the connection-point
        /// container interface.
        /// </summary>
        public __chameleonButton_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Unadvises the sinks still advised and releases the connection point, as the last remove
        /// does, so the control no longer calls the handlers.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                // A null connection point means nothing is advised, so a second Dispose, or one
                // after all handlers were removed, does nothing inside the lock.
                if ((m_ConnectionPoint != null))
                {
                    // Every listed helper is unadvised, whatever event it serves, before the
                    // connection point itself is released.
                    foreach (__chameleonButton_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // The container is kept, so an add after Dispose reconnects through Init.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }

    }
    
    /// <summary>
    /// Enumerations declarations
    /// </summary>
    [Guid("17934E49-8702-4E31-A5FB-C2E8051BEF92")]
    [ComVisible(true)]
    public enum ButtonTypes
    {
        /// <summary>
        /// 1
        /// </summary>
        Classic = 1,
        /// <summary>
        /// 2
        /// </summary>
        Standard = 2,
        /// <summary>
        /// 3
        /// </summary>
        Modern = 3,
        /// <summary>
        /// 4
        /// </summary>
        Mac = 4,
        /// <summary>
        /// 5
        /// </summary>
        Flat = 5,
        /// <summary>
        /// 6
        /// </summary>
        FlatHighlight = 6,
        /// <summary>
        /// 7
        /// </summary>
        Hover = 7,
        /// <summary>
        /// 8
        /// </summary>
        Graphic = 8,
    }
    
    /// <summary>
    /// Enumerations declarations
    /// </summary>
    [Guid("F1E5FAB8-7B70-4066-ACA0-0AB24483F595")]
    [ComVisible(true)]
    public enum ColorTypes
    {
        /// <summary>
        /// 1
        /// </summary>
        Default = 1,
        /// <summary>
        /// 2
        /// </summary>
        Custom = 2,
        /// <summary>
        /// 3
        /// </summary>
        Inherited = 3,
    }
    
    /// <summary>
    /// Interface chameleonButton
    /// </summary>
    [Guid("1F91B3FC-BA6D-46B1-B78F-FD409DC127A7")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [ComVisible(true)]
    public interface __chameleonButton
    {
        
        /// <summary>
        /// Click
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void Click();
        
        /// <summary>
        /// MouseDown
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
        
        /// <summary>
        /// MouseMove
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
        
        /// <summary>
        /// MouseUp
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
        
        /// <summary>
        /// KeyPress
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void KeyPress([In, Out] ref short KeyAscii);
        
        /// <summary>
        /// KeyDown
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        
        /// <summary>
        /// KeyUp
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    }
    
    /// <summary>
    /// Interface _chameleonButton
    /// </summary>
    [Guid("C01C8EF1-F65C-4953-ABC0-4D597F8724BC")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [ComVisible(true)]
    public interface _chameleonButton
    {
        
        /// <summary>
        /// The properties AxchameleonButton reads and writes, by the DispIds the wrapper gives them.
        /// </summary>
        [DispId(1745027086)]
        uint BackColor { get; set; }
        
        /// <summary>
        /// The runtime dispatches calls on this interface by DispId, so each DispId must match the
        /// control's type information; ForeColor, like BackColor, is carried as a uint.
        /// </summary>
        [DispId(1745027085)]
        uint ForeColor { get; set; }
        
        [DispId(1745027084)]
        ButtonTypes ButtonType { get; set; }
        
        /// <summary>
        /// Caption is a .NET string on this side of the call.
        /// </summary>
        [DispId(1745027083)]
        string Caption { get; set; }
        
        [DispId(1745027082)]
        bool Enabled { get; set; }
        
        [DispId(1745027080)]
        ColorTypes ColorScheme { get; set; }
        
        [DispId(1745027079)]
        bool ShowFocusRect { get; set; }
        
        /// <summary>
        /// hwnd has only a getter, so it is read-only from .NET.
        /// </summary>
        [DispId(1745027078)]
        int hwnd { get; }
        
        [DispId(1745027077)]
        bool Stretch { get; set; }
        
        [DispId(1745027076)]
        bool Press { get; set; }
        
        /// <summary>
        /// The four picture properties take stdole.StdPicture objects, the OLE picture type.
        /// </summary>
        [DispId(1745027075)]
        stdole.StdPicture Picture { get; set; }
        
        [DispId(1745027074)]
        stdole.StdPicture DownPicture { get; set; }
        
        [DispId(1745027073)]
        stdole.StdPicture DisablePicture { get; set; }
        
        [DispId(1745027072)]
        stdole.StdPicture MovePicture { get; set; }
        
        /// <summary>
        /// Font is declared as a get_Font and set_Font method pair sharing one DispId rather than
        /// as a property, because a C# property setter cannot take its value by reference as
        /// set_Font does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1745027081)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdFont get_Font();

        /// <summary>
        /// The font is passed by reference and marshaled as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1745027081)]
        void set_Font([In, Out, MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont p0);

        /// <summary>
        /// GetStringLen is a plain method: its DispId lies outside the range the properties use,
        /// and its argument is marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809387)]
        int GetStringLen([In, MarshalAs(UnmanagedType.BStr)] string strString);
    }

    /// <summary>
    /// chameleonButton ComSourceInterfaces
    /// </summary>
    [ComSourceInterfaces("proChameleonButton.__chameleonButton\0\0")]
    [Guid("D4C7956D-B06C-4031-BE78-5EBD414BD293")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    public class chameleonButtonClass : _chameleonButton, chameleonButton, __chameleonButton_Event
    {
        
        /// <summary>
        /// With ComImport every member here is extern: the runtime supplies the bodies and forwards
        /// each call to the COM object under the same DispIds that _chameleonButton declares.
        /// </summary>
        [DispId(1745027086)]
        public virtual extern uint BackColor { get; set; }
        
        [DispId(1745027085)]
        public virtual extern uint ForeColor { get; set; }
        
        [DispId(1745027084)]
        public virtual extern ButtonTypes ButtonType { get; set; }
        
        [DispId(1745027083)]
        public virtual extern string Caption { get; set; }
        
        [DispId(1745027082)]
        public virtual extern bool Enabled { get; set; }
        
        [DispId(1745027080)]
        public virtual extern ColorTypes ColorScheme { get; set; }
        
        [DispId(1745027079)]
        public virtual extern bool ShowFocusRect { get; set; }
        
        /// <summary>
        /// Read-only here as well, matching the getter-only hwnd of _chameleonButton.
        /// </summary>
        [DispId(1745027078)]
        public virtual extern int hwnd { get; }
        
        [DispId(1745027077)]
        public virtual extern bool Stretch { get; set; }
        
        [DispId(1745027076)]
        public virtual extern bool Press { get; set; }
        
        [DispId(1745027075)]
        public virtual extern stdole.StdPicture Picture { get; set; }
        
        [DispId(1745027074)]
        public virtual extern stdole.StdPicture DownPicture { get; set; }
        
        [DispId(1745027073)]
        public virtual extern stdole.StdPicture DisablePicture { get; set; }
        
        [DispId(1745027072)]
        public virtual extern stdole.StdPicture MovePicture { get; set; }
        
        /// <summary>
        /// The extern events come from the __chameleonButton_Event interface the class implements;
        /// the ComSourceInterfaces attribute names __chameleonButton, the same source interface
        /// whose GUID the provider's Init uses to find the connection point.
        /// </summary>
        public virtual extern event __chameleonButton_KeyUpEventHandler KeyUp;
        
        public virtual extern event __chameleonButton_KeyDownEventHandler KeyDown;
        
        public virtual extern event __chameleonButton_KeyPressEventHandler KeyPress;
        
        public virtual extern event __chameleonButton_MouseUpEventHandler MouseUp;
        
        public virtual extern event __chameleonButton_MouseMoveEventHandler MouseMove;
        
        public virtual extern event __chameleonButton_MouseDownEventHandler MouseDown;
        
        public virtual extern event __chameleonButton_ClickEventHandler Click;
        
        /// <summary>
        /// Same shared-DispId get and set pair as in _chameleonButton, returning the font as an
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1745027081)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdFont get_Font();
        
        /// <summary>
        /// The font travels by reference, as in the interface declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1745027081)]
        public virtual extern void set_Font([In, Out, MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont p0);
        
        /// <summary>
        /// Forwards to the control with the string marshaled as a BSTR and the int result returned
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809387)]
        public virtual extern int GetStringLen([In, MarshalAs(UnmanagedType.BStr)] string strString);
    }
}
