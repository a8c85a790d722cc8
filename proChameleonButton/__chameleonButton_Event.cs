/*
 * Declares chameleonButton as a COM interface whose CoClass attribute makes new chameleonButton()
 * create chameleonButtonClass, plus the .NET event interface for the button's seven events. The
 * partial __chameleonButton_EventProvider maps each event's add and remove onto its add_ and
 * remove_ methods. Handlers therefore go through the same methods whether they are attached
 * through the interface or by calling those methods directly.
 */
namespace proChameleonButton
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface chameleonButton, created as chameleonButtonClass
    /// </summary>
    [Guid("C01C8EF1-F65C-4953-ABC0-4D597F8724BC")]
    [ComImport()]
    [CoClass(typeof(chameleonButtonClass))]
    public interface chameleonButton : _chameleonButton, __chameleonButton_Event
    {
    }

    /// <summary>
    /// Events of __chameleonButton; the runtime hands each subscription to __chameleonButton_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__chameleonButton), typeof(__chameleonButton_EventProvider))]
    [ComVisible(false)]
    public interface __chameleonButton_Event
    {
        /// <summary>
        /// The event names and delegate types here must match the explicit implementations below,
        /// or the provider no longer satisfies this interface.
        /// </summary>
        event __chameleonButton_KeyUpEventHandler KeyUp;

        event __chameleonButton_KeyDownEventHandler KeyDown;

        event __chameleonButton_KeyPressEventHandler KeyPress;

        event __chameleonButton_MouseUpEventHandler MouseUp;

        event __chameleonButton_MouseMoveEventHandler MouseMove;

        event __chameleonButton_MouseDownEventHandler MouseDown;

        event __chameleonButton_ClickEventHandler Click;
    }

    internal sealed partial class __chameleonButton_EventProvider
    {
        /// <summary>
        /// Explicit implementation: only callers using the __chameleonButton_Event view reach this
        /// accessor, and it does nothing but forward to add_KeyUp or remove_KeyUp.
        /// </summary>
        event __chameleonButton_KeyUpEventHandler __chameleonButton_Event.KeyUp
        {
            add { add_KeyUp(value); }
            remove { remove_KeyUp(value); }
        }

        event __chameleonButton_KeyDownEventHandler __chameleonButton_Event.KeyDown
        {
            add { add_KeyDown(value); }
            remove { remove_KeyDown(value); }
        }

        event __chameleonButton_KeyPressEventHandler __chameleonButton_Event.KeyPress
        {
            add { add_KeyPress(value); }
            remove { remove_KeyPress(value); }
        }

        event __chameleonButton_MouseUpEventHandler __chameleonButton_Event.MouseUp
        {
            add { add_MouseUp(value); }
            remove { remove_MouseUp(value); }
        }

        event __chameleonButton_MouseMoveEventHandler __chameleonButton_Event.MouseMove
        {
            add { add_MouseMove(value); }
            remove { remove_MouseMove(value); }
        }

        event __chameleonButton_MouseDownEventHandler __chameleonButton_Event.MouseDown
        {
            add { add_MouseDown(value); }
            remove { remove_MouseDown(value); }
        }

        /// <summary>
        /// Click follows the same forwarding; an event added above needs its own block like this
        /// one.
        /// </summary>
        event __chameleonButton_ClickEventHandler __chameleonButton_Event.Click
        {
            add { add_Click(value); }
            remove { remove_Click(value); }
        }
    }
}
