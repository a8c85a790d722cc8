/*
 * Bridges .NET handlers to the grid's COM connection point. The constructor only keeps the grid
 * object as a connection point container. The first add calls Init to find the DMSFlexGridEvents
 * connection point, and every add then advises a fresh sink that holds one handler and its cookie.
 * A remove searches the sink list for that handler and unadvises it; the last removal, or Dispose,
 * releases the connection point and drops the list, so a later add starts over with Init. After
 * construction, the three fields are changed only inside lock(this).
 */
namespace MSFlexGridLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Connects handlers of DMSFlexGridEvents_Event to the grid: every added handler gets its own
    /// DMSFlexGridEvents_SinkHelper, advised on the grid's connection point, in the same pattern as
    /// the chameleonButton and MSComm providers.
    /// </summary>
    internal sealed class DMSFlexGridEvents_EventProvider : DMSFlexGridEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init; the container itself is never
        /// released in this class.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds the sinks in the order they were advised. It is null before the first add and
        /// again after the last removal or Dispose, and UnadviseSinkHelper treats null as an empty
        /// list.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means the connection point has not been looked up yet or was already released;
        /// AdviseSinkHelper tests this field, not the list, to decide whether Init must run.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the DMSFlexGridEvents interface, keyed by
        /// that interface's GUID, then starts an empty sink list. If FindConnectionPoint throws,
        /// the exception reaches the add that triggered it, and both fields stay unchanged.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            // The GUID is copied to a local because FindConnectionPoint takes it by ref, and a
            // property can't be passed by ref.
            Guid tmpIID = typeof(DMSFlexGridEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            // The list is created only here and dropped together with the connection point, so it
            // is not null while m_ConnectionPoint is set.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Does no COM work beyond the cast, which throws InvalidCastException right away if
        /// container doesn't expose the connection point container interface.
        /// </summary>
        public DMSFlexGridEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Looks the connection point up on the first add, then advises a new sink and keeps its
        /// cookie. The caller sets the sink's delegate after Advise returns.
        /// </summary>
        private DMSFlexGridEvents_SinkHelper AdviseSinkHelper()
        {
            // True on the first add and again after a release, so the connection point is looked
            // up afresh each time the sink count rises from zero.
            if ((m_ConnectionPoint == null))
            {
                Init();
            }
            // A new sink is made on every call, even when the same handler is added twice: adding
            // h twice leaves two advised sinks that both hold h.
            DMSFlexGridEvents_SinkHelper tmpSinkHelper = new DMSFlexGridEvents_SinkHelper();
            int dwCookie = 0;
            // If Advise throws, the sink never reaches the list and no delegate is assigned, so
            // nothing is left to undo.
            m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
            // The cookie is the only way to unadvise this sink later, so it is stored on the sink
            // itself.
            tmpSinkHelper.m_dwCookie = dwCookie;
            // Listing the sink is what lets remove and Dispose find it; an advised sink left out
            // of the list could not be unadvised.
            m_aEventSinkHelpers.Add(tmpSinkHelper);
            return tmpSinkHelper;
        }

        /// <summary>
        /// Unadvises the first sink whose delegate for this event equals the handler; after the last
        /// one the connection point is released, so the next add looks it up again.
        /// </summary>
        private void UnadviseSinkHelper(Func<DMSFlexGridEvents_SinkHelper, Delegate> eventDelegate, Delegate handler)
        {
            // No list means nothing is advised, so a remove before any add, or of a handler never
            // added, does nothing.
            int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
            // Example with sinks [s1 Click=h, s2 KeyDown=k, s3 Click=h] and remove_Click(h): s1
            // matches first and is removed and unadvised. Because count was 3, the connection
            // point stays, and s3 still holds h.
            for (int i = 0; (i < count); i++)
            {
                DMSFlexGridEvents_SinkHelper tmpSinkHelper = ((DMSFlexGridEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                // The selector reads this event's field; sinks advised for other events have null
                // there and are skipped by the next test.
                Delegate tmpDelegate = eventDelegate(tmpSinkHelper);
                // Delegate equality compares target and method, so remove must be given a delegate
                // equal to the one added, not just one with the same body.
                if (((tmpDelegate != null) && tmpDelegate.Equals(handler)))
                {
                    // Removing inside the loop works only because the loop breaks right after;
                    // continuing would skip the item that shifts into slot i.
                    m_aEventSinkHelpers.RemoveAt(i);
                    // Unadvise uses the cookie saved by AdviseSinkHelper; by this point the sink
                    // has already left the list.
                    m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    // count was taken before RemoveAt, so 1 here means the list has just become
                    // empty.
                    if ((count == 1))
                    {
                        // Releasing the connection point's wrapper and nulling both fields returns
                        // the provider to its starting state, so the next add runs Init again.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Every add and remove takes lock(this), so they are serialized with each other and with
        /// Dispose over the shared sink list and connection point; the same pattern repeats for
        /// each event below.
        /// </summary>
        public void add_Click(DMSFlexGridEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_ClickDelegate = handler;
            }
        }

        public void remove_Click(DMSFlexGridEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                // The lambda picks m_ClickDelegate, so UnadviseSinkHelper matches only sinks that
                // add_Click filled.
                UnadviseSinkHelper(sink => sink.m_ClickDelegate, handler);
            }
        }

        /// <summary>
        /// This explicit interface event routes add and remove to the public methods, so a
        /// subscription through DMSFlexGridEvents_Event and a direct add_Click call share one sink
        /// list.
        /// </summary>
        event DMSFlexGridEvents_ClickEventHandler DMSFlexGridEvents_Event.Click
        {
            add { add_Click(value); }
            remove { remove_Click(value); }
        }

        public void add_KeyDown(DMSFlexGridEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_KeyDownDelegate = handler;
            }
        }

        public void remove_KeyDown(DMSFlexGridEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_KeyDownDelegate, handler);
            }
        }

        event DMSFlexGridEvents_KeyDownEventHandler DMSFlexGridEvents_Event.KeyDown
        {
            add { add_KeyDown(value); }
            remove { remove_KeyDown(value); }
        }

        public void add_DblClick(DMSFlexGridEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_DblClickDelegate = handler;
            }
        }

        public void remove_DblClick(DMSFlexGridEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_DblClickDelegate, handler);
            }
        }

        event DMSFlexGridEvents_DblClickEventHandler DMSFlexGridEvents_Event.DblClick
        {
            add { add_DblClick(value); }
            remove { remove_DblClick(value); }
        }

        public void add_KeyPress(DMSFlexGridEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_KeyPressDelegate = handler;
            }
        }

        public void remove_KeyPress(DMSFlexGridEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_KeyPressDelegate, handler);
            }
        }

        event DMSFlexGridEvents_KeyPressEventHandler DMSFlexGridEvents_Event.KeyPress
        {
            add { add_KeyPress(value); }
            remove { remove_KeyPress(value); }
        }

        public void add_KeyUp(DMSFlexGridEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_KeyUpDelegate = handler;
            }
        }

        public void remove_KeyUp(DMSFlexGridEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_KeyUpDelegate, handler);
            }
        }

        event DMSFlexGridEvents_KeyUpEventHandler DMSFlexGridEvents_Event.KeyUp
        {
            add { add_KeyUp(value); }
            remove { remove_KeyUp(value); }
        }

        public void add_MouseDown(DMSFlexGridEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_MouseDownDelegate = handler;
            }
        }

        public void remove_MouseDown(DMSFlexGridEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_MouseDownDelegate, handler);
            }
        }

        event DMSFlexGridEvents_MouseDownEventHandler DMSFlexGridEvents_Event.MouseDown
        {
            add { add_MouseDown(value); }
            remove { remove_MouseDown(value); }
        }

        public void add_MouseMove(DMSFlexGridEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_MouseMoveDelegate = handler;
            }
        }

        public void remove_MouseMove(DMSFlexGridEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_MouseMoveDelegate, handler);
            }
        }

        event DMSFlexGridEvents_MouseMoveEventHandler DMSFlexGridEvents_Event.MouseMove
        {
            add { add_MouseMove(value); }
            remove { remove_MouseMove(value); }
        }

        public void add_MouseUp(DMSFlexGridEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_MouseUpDelegate = handler;
            }
        }

        public void remove_MouseUp(DMSFlexGridEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_MouseUpDelegate, handler);
            }
        }

        event DMSFlexGridEvents_MouseUpEventHandler DMSFlexGridEvents_Event.MouseUp
        {
            add { add_MouseUp(value); }
            remove { remove_MouseUp(value); }
        }

        public void add_SelChange(DMSFlexGridEvents_SelChangeEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_SelChangeDelegate = handler;
            }
        }

        public void remove_SelChange(DMSFlexGridEvents_SelChangeEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_SelChangeDelegate, handler);
            }
        }

        event DMSFlexGridEvents_SelChangeEventHandler DMSFlexGridEvents_Event.SelChange
        {
            add { add_SelChange(value); }
            remove { remove_SelChange(value); }
        }

        public void add_RowColChange(DMSFlexGridEvents_RowColChangeEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_RowColChangeDelegate = handler;
            }
        }

        public void remove_RowColChange(DMSFlexGridEvents_RowColChangeEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_RowColChangeDelegate, handler);
            }
        }

        event DMSFlexGridEvents_RowColChangeEventHandler DMSFlexGridEvents_Event.RowColChange
        {
            add { add_RowColChange(value); }
            remove { remove_RowColChange(value); }
        }

        public void add_EnterCell(DMSFlexGridEvents_EnterCellEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_EnterCellDelegate = handler;
            }
        }

        public void remove_EnterCell(DMSFlexGridEvents_EnterCellEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_EnterCellDelegate, handler);
            }
        }

        event DMSFlexGridEvents_EnterCellEventHandler DMSFlexGridEvents_Event.EnterCell
        {
            add { add_EnterCell(value); }
            remove { remove_EnterCell(value); }
        }

        public void add_LeaveCell(DMSFlexGridEvents_LeaveCellEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_LeaveCellDelegate = handler;
            }
        }

        public void remove_LeaveCell(DMSFlexGridEvents_LeaveCellEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_LeaveCellDelegate, handler);
            }
        }

        event DMSFlexGridEvents_LeaveCellEventHandler DMSFlexGridEvents_Event.LeaveCell
        {
            add { add_LeaveCell(value); }
            remove { remove_LeaveCell(value); }
        }

        public void add_Scroll(DMSFlexGridEvents_ScrollEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_ScrollDelegate = handler;
            }
        }

        public void remove_Scroll(DMSFlexGridEvents_ScrollEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_ScrollDelegate, handler);
            }
        }

        event DMSFlexGridEvents_ScrollEventHandler DMSFlexGridEvents_Event.Scroll
        {
            add { add_Scroll(value); }
            remove { remove_Scroll(value); }
        }

        public void add_Compare(DMSFlexGridEvents_CompareEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_CompareDelegate = handler;
            }
        }

        public void remove_Compare(DMSFlexGridEvents_CompareEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_CompareDelegate, handler);
            }
        }

        event DMSFlexGridEvents_CompareEventHandler DMSFlexGridEvents_Event.Compare
        {
            add { add_Compare(value); }
            remove { remove_Compare(value); }
        }

        /// <summary>
        /// The OLE drag events use the same one-sink-per-handler scheme; nothing in the provider
        /// reads their DataObject arguments.
        /// </summary>
        public void add_OLEStartDrag(DMSFlexGridEvents_OLEStartDragEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_OLEStartDragDelegate = handler;
            }
        }

        public void remove_OLEStartDrag(DMSFlexGridEvents_OLEStartDragEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_OLEStartDragDelegate, handler);
            }
        }

        event DMSFlexGridEvents_OLEStartDragEventHandler DMSFlexGridEvents_Event.OLEStartDrag
        {
            add { add_OLEStartDrag(value); }
            remove { remove_OLEStartDrag(value); }
        }

        public void add_OLEGiveFeedback(DMSFlexGridEvents_OLEGiveFeedbackEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_OLEGiveFeedbackDelegate = handler;
            }
        }

        public void remove_OLEGiveFeedback(DMSFlexGridEvents_OLEGiveFeedbackEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_OLEGiveFeedbackDelegate, handler);
            }
        }

        event DMSFlexGridEvents_OLEGiveFeedbackEventHandler DMSFlexGridEvents_Event.OLEGiveFeedback
        {
            add { add_OLEGiveFeedback(value); }
            remove { remove_OLEGiveFeedback(value); }
        }

        public void add_OLESetData(DMSFlexGridEvents_OLESetDataEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_OLESetDataDelegate = handler;
            }
        }

        public void remove_OLESetData(DMSFlexGridEvents_OLESetDataEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_OLESetDataDelegate, handler);
            }
        }

        event DMSFlexGridEvents_OLESetDataEventHandler DMSFlexGridEvents_Event.OLESetData
        {
            add { add_OLESetData(value); }
            remove { remove_OLESetData(value); }
        }

        public void add_OLECompleteDrag(DMSFlexGridEvents_OLECompleteDragEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_OLECompleteDragDelegate = handler;
            }
        }

        public void remove_OLECompleteDrag(DMSFlexGridEvents_OLECompleteDragEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_OLECompleteDragDelegate, handler);
            }
        }

        event DMSFlexGridEvents_OLECompleteDragEventHandler DMSFlexGridEvents_Event.OLECompleteDrag
        {
            add { add_OLECompleteDrag(value); }
            remove { remove_OLECompleteDrag(value); }
        }

        public void add_OLEDragOver(DMSFlexGridEvents_OLEDragOverEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_OLEDragOverDelegate = handler;
            }
        }

        public void remove_OLEDragOver(DMSFlexGridEvents_OLEDragOverEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_OLEDragOverDelegate, handler);
            }
        }

        event DMSFlexGridEvents_OLEDragOverEventHandler DMSFlexGridEvents_Event.OLEDragOver
        {
            add { add_OLEDragOver(value); }
            remove { remove_OLEDragOver(value); }
        }

        public void add_OLEDragDrop(DMSFlexGridEvents_OLEDragDropEventHandler handler)
        {
            lock (this)
            {
                AdviseSinkHelper().m_OLEDragDropDelegate = handler;
            }
        }

        public void remove_OLEDragDrop(DMSFlexGridEvents_OLEDragDropEventHandler handler)
        {
            lock (this)
            {
                UnadviseSinkHelper(sink => sink.m_OLEDragDropDelegate, handler);
            }
        }

        /// <summary>
        /// This is the last explicit event. An event added to DMSFlexGridEvents_Event needs its own
        /// add_, remove_ and explicit block like these, plus a matching m_...Delegate field on the
        /// sink.
        /// </summary>
        event DMSFlexGridEvents_OLEDragDropEventHandler DMSFlexGridEvents_Event.OLEDragDrop
        {
            add { add_OLEDragDrop(value); }
            remove { remove_OLEDragDrop(value); }
        }

        /// <summary>
        /// Unadvises the sinks still advised and releases the connection point, as the last remove
        /// does, so the grid no longer calls the handlers.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as add and remove, so it can't interleave with a change to the
            // list.
            lock (this)
            {
                // With no connection point nothing is advised, so a second Dispose, or one with no
                // handlers ever added, does nothing inside the lock.
                if ((m_ConnectionPoint != null))
                {
                    // Unadvises the sinks of every event alike, in advise order, without clearing
                    // their delegates; the list itself is dropped afterwards.
                    foreach (DMSFlexGridEvents_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    // The connection point is released once, after all sinks are unadvised, as in
                    // the last remove.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Nulling both fields lets a later add start over with Init, just as after the
                    // last remove.
                    m_aEventSinkHelpers = null;
                }
            }
            // Tells the garbage collector not to finalize this object; this runs even when nothing
            // was advised.
            GC.SuppressFinalize(this);
        }
    }
}
