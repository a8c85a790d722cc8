/*
 * Forwards each event of the DMSFlexGridEvents interface to a delegate kept in a matching public
 * field, so a call on this object becomes a delegate call. Each interface method checks its own
 * field and, if it is set, passes the same arguments on. If the field is null, the method returns
 * without effect. Arguments declared ref are passed through by reference, so values a handler
 * writes into them reach the caller once the method returns. The constructor starts every delegate
 * field at null and m_dwCookie at 0, so outside code must assign the fields before any event does
 * anything.
 */
namespace MSFlexGridLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
    /// reach this object only through the interfaces it implements, here DMSFlexGridEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class DMSFlexGridEvents_SinkHelper : DMSFlexGridEvents
    {
        /// <summary>
        /// Each delegate field backs exactly one event method below. A null field silences that
        /// event, and assigning a different delegate redirects the event without changing the
        /// interface methods.
        /// </summary>
        public DMSFlexGridEvents_OLEDragDropEventHandler m_OLEDragDropDelegate;
        public DMSFlexGridEvents_OLEDragOverEventHandler m_OLEDragOverDelegate;
        public DMSFlexGridEvents_OLECompleteDragEventHandler m_OLECompleteDragDelegate;
        public DMSFlexGridEvents_OLESetDataEventHandler m_OLESetDataDelegate;
        public DMSFlexGridEvents_OLEGiveFeedbackEventHandler m_OLEGiveFeedbackDelegate;
        public DMSFlexGridEvents_OLEStartDragEventHandler m_OLEStartDragDelegate;
        public DMSFlexGridEvents_CompareEventHandler m_CompareDelegate;
        public DMSFlexGridEvents_ScrollEventHandler m_ScrollDelegate;
        public DMSFlexGridEvents_LeaveCellEventHandler m_LeaveCellDelegate;
        public DMSFlexGridEvents_EnterCellEventHandler m_EnterCellDelegate;
        public DMSFlexGridEvents_RowColChangeEventHandler m_RowColChangeDelegate;
        public DMSFlexGridEvents_SelChangeEventHandler m_SelChangeDelegate;
        public DMSFlexGridEvents_MouseUpEventHandler m_MouseUpDelegate;
        public DMSFlexGridEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public DMSFlexGridEvents_MouseDownEventHandler m_MouseDownDelegate;
        public DMSFlexGridEvents_KeyUpEventHandler m_KeyUpDelegate;
        public DMSFlexGridEvents_KeyPressEventHandler m_KeyPressDelegate;
        public DMSFlexGridEvents_DblClickEventHandler m_DblClickDelegate;
        public DMSFlexGridEvents_KeyDownEventHandler m_KeyDownDelegate;
        public DMSFlexGridEvents_ClickEventHandler m_ClickDelegate;

        /// <summary>
        /// The constructor sets this to 0 and no method in this class reads it; it is public so
        /// code outside the class can store a value with this sink instance.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Data, Effect, Button, Shift and the coordinates are all by ref, so any value the handler
        /// writes, such as a new Effect, is what the caller sees after the call.
        /// </summary>
        public void OLEDragDrop(ref DataObject Data, ref int Effect, ref short Button, ref short Shift, ref float x, ref float y)
        {
            if (this.m_OLEDragDropDelegate != null)
            {
                this.m_OLEDragDropDelegate(ref Data, ref Effect, ref Button, ref Shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Takes the same arguments as OLEDragDrop plus State, all by ref; x and y are float here,
        /// while the Mouse methods take int coordinates.
        /// </summary>
        public void OLEDragOver(ref DataObject Data, ref int Effect, ref short Button, ref short Shift, ref float x, ref float y, ref short State)
        {
            if (this.m_OLEDragOverDelegate != null)
            {
                this.m_OLEDragOverDelegate(ref Data, ref Effect, ref Button, ref Shift, ref x, ref y, ref State);
            }
        }

        /// <summary>
        /// Effect is the only argument and is by ref, so a handler's change to it reaches the
        /// caller.
        /// </summary>
        public void OLECompleteDrag(ref int Effect)
        {
            if (this.m_OLECompleteDragDelegate != null)
            {
                this.m_OLECompleteDragDelegate(ref Effect);
            }
        }

        /// <summary>
        /// Both Data and DataFormat are by ref and go back to the caller with any changes the
        /// handler made.
        /// </summary>
        public void OLESetData(ref DataObject Data, ref short DataFormat)
        {
            if (this.m_OLESetDataDelegate != null)
            {
                this.m_OLESetDataDelegate(ref Data, ref DataFormat);
            }
        }

        /// <summary>
        /// The handler can set DefaultCursors through its reference, and the value is returned to the
        /// grid after the call.
        /// </summary>
        public void OLEGiveFeedback(ref int Effect, ref bool DefaultCursors)
        {
            if (this.m_OLEGiveFeedbackDelegate != null)
            {
                this.m_OLEGiveFeedbackDelegate(ref Effect, ref DefaultCursors);
            }
        }

        /// <summary>
        /// AllowedEffects is by ref, so whatever value the handler leaves in it is returned to the
        /// caller when the drag starts.
        /// </summary>
        public void OLEStartDrag(ref DataObject Data, ref int AllowedEffects)
        {
            if (this.m_OLEStartDragDelegate != null)
            {
                this.m_OLEStartDragDelegate(ref Data, ref AllowedEffects);
            }
        }

        /// <summary>
        /// Row1 and Row2 are passed by value and only Cmp is by ref. The handler writes its comparison
        /// result into Cmp, and if no handler is set, Cmp keeps whatever value the grid supplied.
        /// </summary>
        public void Compare(int Row1, int Row2, ref short Cmp)
        {
            if (this.m_CompareDelegate != null)
            {
                this.m_CompareDelegate(Row1, Row2, ref Cmp);
            }
        }

        /// <summary>
        /// Scroll and the cell and selection notifications below take no arguments, so nothing
        /// flows back from the handler to the caller.
        /// </summary>
        public void Scroll()
        {
            if (this.m_ScrollDelegate != null)
            {
                this.m_ScrollDelegate();
            }
        }

        public void LeaveCell()
        {
            if (this.m_LeaveCellDelegate != null)
            {
                this.m_LeaveCellDelegate();
            }
        }

        public void EnterCell()
        {
            if (this.m_EnterCellDelegate != null)
            {
                this.m_EnterCellDelegate();
            }
        }

        public void RowColChange()
        {
            if (this.m_RowColChangeDelegate != null)
            {
                this.m_RowColChangeDelegate();
            }
        }

        public void SelChange()
        {
            if (this.m_SelChangeDelegate != null)
            {
                this.m_SelChangeDelegate();
            }
        }

        /// <summary>
        /// The mouse arguments are passed by value, so changes a handler makes to Button, Shift, x
        /// or y stay local and never reach the caller.
        /// </summary>
        public void MouseUp(short Button, short Shift, int x, int y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(Button, Shift, x, y);
            }
        }

        public void MouseMove(short Button, short Shift, int x, int y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(Button, Shift, x, y);
            }
        }

        public void MouseDown(short Button, short Shift, int x, int y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(Button, Shift, x, y);
            }
        }

        /// <summary>
        /// Only KeyCode is by ref, so a handler can change the key code, while Shift is read-only for
        /// the handler.
        /// </summary>
        public void KeyUp(ref short KeyCode, short Shift)
        {
            if (this.m_KeyUpDelegate != null)
            {
                this.m_KeyUpDelegate(ref KeyCode, Shift);
            }
        }

        /// <summary>
        /// A handler can replace KeyAscii, the character code, through its reference before the grid
        /// continues handling the key.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if (this.m_KeyPressDelegate != null)
            {
                this.m_KeyPressDelegate(ref KeyAscii);
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// As in KeyUp, only KeyCode is by ref; for example, if the caller passes 65 and the
        /// handler sets it to 0, the caller reads 0 after the call.
        /// </summary>
        public void KeyDown(ref short KeyCode, short Shift)
        {
            if (this.m_KeyDownDelegate != null)
            {
                this.m_KeyDownDelegate(ref KeyCode, Shift);
            }
        }

        /// <summary>
        /// With m_ClickDelegate still null, as the constructor leaves it, a click returns here
        /// without any effect.
        /// </summary>
        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        /// <summary>
        /// Being internal, the constructor can be called only from this assembly. The null
        /// assignments match the default field values, so every event stays inert until a delegate
        /// is assigned.
        /// </summary>
        internal DMSFlexGridEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OLEDragDropDelegate = null;
            this.m_OLEDragOverDelegate = null;
            this.m_OLECompleteDragDelegate = null;
            this.m_OLESetDataDelegate = null;
            this.m_OLEGiveFeedbackDelegate = null;
            this.m_OLEStartDragDelegate = null;
            this.m_CompareDelegate = null;
            this.m_ScrollDelegate = null;
            this.m_LeaveCellDelegate = null;
            this.m_EnterCellDelegate = null;
            this.m_RowColChangeDelegate = null;
            this.m_SelChangeDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_ClickDelegate = null;
        }
    }
}
