/*
 * Wraps a COM ActiveX button control, identified by the CLSID passed to the AxHost base, so it can
 * sit on a Windows Forms surface. Once AxHost has created the control, AttachInterfaces casts it
 * to the typed interface and stores it in ocx. Every property and method after that forwards
 * through ocx and throws InvalidActiveXStateException while ocx is null. Colors, pictures and the
 * font are converted between .NET types and their OLE forms on the way through. CreateSink
 * connects an AxchameleonButtonEventMulticaster to the control's event source. Each COM event it
 * receives becomes an argument object, is raised as a .NET event on the wrapper, and any field
 * values the handlers changed are copied back into the COM call's by-reference parameters.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxproChameleonButton {
    /// <summary>
    ///AxHost Code
    /// </summary>
    [DefaultEvent("ClickEvent")]
    [AxHost.ClsidAttribute("{d4c7956d-b06c-4031-be78-5ebd414bd293}")]
    [DesignTimeVisible(true)]
    public class AxchameleonButton : AxHost {
        
        /// <summary>
        /// Typed view of the hosted COM object, assigned only in AttachInterfaces; it is null
        /// before that runs or if the cast there failed, and every member below checks it before
        /// use.
        /// </summary>
        private proChameleonButton._chameleonButton ocx;
        
        /// <summary>
        /// Receiver for the control's COM events, created in CreateSink and held in a field so the
        /// object handed to the connection point stays reachable from the wrapper.
        /// </summary>
        private AxchameleonButtonEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection made in CreateSink and undone in DetachSink; it stays null if creating it
        /// threw, because that exception is swallowed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        ///Constructor
        /// </summary>
        public AxchameleonButton() : 
                base("d4c7956d-b06c-4031-be78-5ebd414bd293") {
        }
        
        /// <summary>
        ///CtlBackColor DispId: 1745027086
        /// </summary>
        [DispId(1745027086)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color CtlBackColor {
            // Exposes the control's own BackColor under the name CtlBackColor, separate from the
            // inherited Control.BackColor of the host window; setting one does not set the other
            // in this code.
            get {
                if ((ocx == null)) {
                    // Reading before the control is attached, or after the cast in
                    // AttachInterfaces failed, surfaces here as an exception instead of a default
                    // color; PropertyGet records that a read was attempted.
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // OLE colors are laid out as 0x00BBGGRR, so a control value of 0x000000FF comes
                // back as pure red.
                return AxHost.GetColorFromOleColor(ocx.BackColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Converts the other way; Color.Red becomes 0x000000FF before it reaches the
                // control.
                ocx.BackColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        ///CtlForeColor DispId: 1745027085
        /// </summary>
        [DispId(1745027085)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color CtlForeColor {
            // Same conversion pair as CtlBackColor, applied to the control's ForeColor and kept
            // apart from the inherited Control.ForeColor.
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlForeColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(ocx.ForeColor);
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlForeColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ForeColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        ///ButtonType DispId: 1745027084
        /// </summary>
        [DispId(1745027084)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual proChameleonButton.ButtonTypes ButtonType {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ButtonType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The enum comes from the control's type library, so it passes through both ways
                // with no conversion.
                return ocx.ButtonType;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ButtonType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ButtonType = value;
            }
        }
        
        /// <summary>
        ///Caption DispId: 1745027083
        /// </summary>
        [DispId(1745027083)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Caption {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Strings cross to the control unchanged; this wrapper neither trims nor validates
                // the caption.
                return ocx.Caption;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }
        
        /// <summary>
        ///CtlEnabled DispId: 1745027082
        /// </summary>
        [DispId(1745027082)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlEnabled {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reads the control's own Enabled flag, which is distinct from the inherited
                // Control.Enabled of the host.
                return ocx.Enabled;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Enabled = value;
            }
        }
        
        /// <summary>
        ///ColorScheme DispId: 1745027080
        /// </summary>
        [DispId(1745027080)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual proChameleonButton.ColorTypes ColorScheme {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ColorScheme", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Like ButtonType, a type-library enum handed through as-is.
                return ocx.ColorScheme;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ColorScheme", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ColorScheme = value;
            }
        }
        
        /// <summary>
        ///ShowFocusRect DispId: 1745027079
        /// </summary>
        [DispId(1745027079)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowFocusRect {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ShowFocusRect", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowFocusRect;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ShowFocusRect", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowFocusRect = value;
            }
        }
        
        /// <summary>
        ///hwnd DispId: 1745027078
        /// </summary>
        [Browsable(false)]
        [DispId(1745027078)]
        [ComAliasName("System.Int32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int hwnd {
            // Read-only: there is no setter, and Browsable(false) keeps it out of the property
            // grid.
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("hwnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returned as the int the control reports, with no conversion to IntPtr.
                return ocx.hwnd;
            }
        }
        
        /// <summary>
        ///Stretch DispId: 1745027077
        /// </summary>
        [DispId(1745027077)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Stretch {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Stretch", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Plain bool pass-through; any effect on drawing is up to the control.
                return ocx.Stretch;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Stretch", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Stretch = value;
            }
        }
        
        /// <summary>
        ///Press DispId: 1745027076
        /// </summary>
        [DispId(1745027076)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Press {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Press", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Plain bool pass-through to the control's Press property.
                return ocx.Press;
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Press", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Press = value;
            }
        }
        
        /// <summary>
        ///Picture DispId: 1745027075
        /// </summary>
        [DispId(1745027075)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image Picture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetPictureFromIPicture turns the OLE picture the control holds into a
                // System.Drawing image.
                return ((System.Drawing.Image)(AxHost.GetPictureFromIPicture(ocx.Picture)));
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The .NET image is wrapped as an OLE picture and cast to StdPicture, the type the
                // interop property is declared with.
                ocx.Picture = ((stdole.StdPicture)(AxHost.GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        ///DownPicture DispId: 1745027074
        /// </summary>
        [DispId(1745027074)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image DownPicture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DownPicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Same conversion pair as Picture, applied to the control's DownPicture.
                return ((System.Drawing.Image)(AxHost.GetPictureFromIPicture(ocx.DownPicture)));
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DownPicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DownPicture = ((stdole.StdPicture)(AxHost.GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        ///DisablePicture DispId: 1745027073
        /// </summary>
        [DispId(1745027073)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image DisablePicture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisablePicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Same conversion pair as Picture, applied to the control's DisablePicture.
                return ((System.Drawing.Image)(AxHost.GetPictureFromIPicture(ocx.DisablePicture)));
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisablePicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DisablePicture = ((stdole.StdPicture)(AxHost.GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        ///MovePicture DispId: 1745027072
        /// </summary>
        [DispId(1745027072)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image MovePicture {
            get {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MovePicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Same conversion pair as Picture, applied to the control's MovePicture.
                return ((System.Drawing.Image)(AxHost.GetPictureFromIPicture(ocx.MovePicture)));
            }
            set {
                if ((ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MovePicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MovePicture = ((stdole.StdPicture)(AxHost.GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        ///KeyUp Event
        /// </summary>
        public event __chameleonButton_KeyUpEventHandler KeyUpEvent;
        
        /// <summary>
        ///KeyDown Event
        /// </summary>
        public event __chameleonButton_KeyDownEventHandler KeyDownEvent;
        
        /// <summary>
        ///KeyPress Event
        /// </summary>
        public event __chameleonButton_KeyPressEventHandler KeyPressEvent;
        
        /// <summary>
        ///MouseUp Event
        /// </summary>
        public event __chameleonButton_MouseUpEventHandler MouseUpEvent;
        
        /// <summary>
        ///MouseMove Event
        /// </summary>
        public event __chameleonButton_MouseMoveEventHandler MouseMoveEvent;
        
        /// <summary>
        ///MouseDown Event
        /// </summary>
        public event __chameleonButton_MouseDownEventHandler MouseDownEvent;
        
        /// <summary>
        ///Click Event
        /// </summary>
        public event System.EventHandler ClickEvent;
        
        /// <summary>
        ///Method GetStringLen
        /// </summary>
        public virtual int GetStringLen(string strString) {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetStringLen", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns whatever length the control computes; the wrapper does no counting of its
            // own.
            return ocx.GetStringLen(strString);
        }
        
        /// <summary>
        ///Method Ctlget_Font
        /// </summary>
        public virtual System.Drawing.Font Ctlget_Font() {
            if ((ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Ctlget_Font", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // GetFontFromIFont converts the OLE font the control reports into a
            // System.Drawing.Font; it is exposed as a method, apart from the inherited
            // Control.Font.
            return AxHost.GetFontFromIFont(ocx.get_Font());
        }
        
        /// <summary>
        /// AxHost calls this once the control exists. It builds the multicaster pointing back at
        /// this wrapper and subscribes it to the control's __chameleonButton event interface
        /// through a connection point. Any exception is swallowed, so if the subscription fails the
        /// control still loads but none of the events below are raised.
        /// </summary>
        protected override void CreateSink() {
            try {
                eventMulticaster = new AxchameleonButtonEventMulticaster(this);
                // Relies on ocx having been set by AttachInterfaces beforehand; the cookie is
                // stored so DetachSink can later end this subscription.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(proChameleonButton.__chameleonButton));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this as the control is torn down; Disconnect ends the subscription made in
        /// CreateSink. If CreateSink never stored a cookie, the call throws and the catch absorbs
        /// it, so teardown continues either way.
        /// </summary>
        protected override void DetachSink() {
            try {
                cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the raw COM object and the cast asks it for the _chameleonButton
                // interface; if that fails, the catch leaves ocx null and every wrapper member
                // then throws InvalidActiveXStateException.
                ocx = ((proChameleonButton._chameleonButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster. Every subscribed handler runs in turn with the same
        /// argument object, so a later handler sees changes an earlier one made to its fields. With
        /// no subscribers nothing runs and the values go back to the control unchanged.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, __chameleonButton_KeyUpEvent e) {
            if ((this.KeyUpEvent != null)) {
                this.KeyUpEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern as RaiseOnKeyUpEvent; handlers can alter keyCode and shift before they
        /// return to the control.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, __chameleonButton_KeyDownEvent e) {
            if ((this.KeyDownEvent != null)) {
                this.KeyDownEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern; the shared argument object is how a handler's change to keyAscii reaches
        /// the multicaster.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, __chameleonButton_KeyPressEvent e) {
            if ((this.KeyPressEvent != null)) {
                this.KeyPressEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern for mouse release; all four fields of the argument object are read back
        /// afterwards.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, __chameleonButton_MouseUpEvent e) {
            if ((this.MouseUpEvent != null)) {
                this.MouseUpEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern; it is raised on every move the control reports, so handlers here run
        /// often.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, __chameleonButton_MouseMoveEvent e) {
            if ((this.MouseMoveEvent != null)) {
                this.MouseMoveEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern for mouse press.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, __chameleonButton_MouseDownEvent e) {
            if ((this.MouseDownEvent != null)) {
                this.MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnClickEvent(object sender, System.EventArgs e) {
            // Click carries no data, so nothing a handler does flows back to the control.
            if ((this.ClickEvent != null)) {
                this.ClickEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    ///Delegate __chameleonButton_KeyUpEventHandler
    /// </summary>
    public delegate void __chameleonButton_KeyUpEventHandler(object sender, __chameleonButton_KeyUpEvent e);
    
    /// <summary>
    ///Delegate __chameleonButton_KeyDownEventHandler
    /// </summary>
    public delegate void __chameleonButton_KeyDownEventHandler(object sender, __chameleonButton_KeyDownEvent e);
    
    /// <summary>
    ///Delegate __chameleonButton_KeyPressEventHandler
    /// </summary>
    public delegate void __chameleonButton_KeyPressEventHandler(object sender, __chameleonButton_KeyPressEvent e);
    
    /// <summary>
    ///Delegate __chameleonButton_MouseUpEventHandler
    /// </summary>
    public delegate void __chameleonButton_MouseUpEventHandler(object sender, __chameleonButton_MouseUpEvent e);
    
    /// <summary>
    ///Delegate __chameleonButton_MouseMoveEventHandler
    /// </summary>
    public delegate void __chameleonButton_MouseMoveEventHandler(object sender, __chameleonButton_MouseMoveEvent e);
    
    /// <summary>
    ///Delegate __chameleonButton_MouseDownEventHandler
    /// </summary>
    public delegate void __chameleonButton_MouseDownEventHandler(object sender, __chameleonButton_MouseDownEvent e);
    
    /// <summary>
    ///KeyUpEvent arguments
    /// </summary>
    public class __chameleonButton_KeyUpEvent {
        
        /// <summary>
        /// A public mutable field rather than a property: the multicaster reads it back after the
        /// handlers run, so assigning it inside a handler changes the keyCode the control receives.
        /// </summary>
        public short keyCode;
        
        /// <summary>
        /// Shift-state value exactly as the control sends it; it is not decoded into flags here.
        /// </summary>
        public short shift;
        
        /// <summary>
        /// Only the multicaster builds these, seeding each field from the COM call's arguments.
        /// </summary>
        public __chameleonButton_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    /// <summary>
    ///KeyDownEvent arguments
    /// </summary>
    public class __chameleonButton_KeyDownEvent {
        
        /// <summary>
        /// Copied back after the handlers run, just like the KeyUp fields.
        /// </summary>
        public short keyCode;
        
        public short shift;
        
        public __chameleonButton_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    /// <summary>
    ///KeyPressEvent arguments
    /// </summary>
    public class __chameleonButton_KeyPressEvent {
        
        /// <summary>
        /// Copied back after the handlers run; if the control sends 97 and a handler sets
        /// e.keyAscii = 65, the control gets 65.
        /// </summary>
        public short keyAscii;
        
        public __chameleonButton_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }
    
    /// <summary>
    ///MouseUpEvent arguments
    /// </summary>
    public class __chameleonButton_MouseUpEvent {
        
        /// <summary>
        /// All mouse fields are copied back by the multicaster, so a handler may rewrite button,
        /// shift, x or y before the control sees them.
        /// </summary>
        public short button;
        
        public short shift;
        
        /// <summary>
        /// Coordinates are floats in whatever units the control reports; nothing here scales them.
        /// </summary>
        public float x;
        
        public float y;
        
        public __chameleonButton_MouseUpEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    ///MouseMoveEvent arguments
    /// </summary>
    public class __chameleonButton_MouseMoveEvent {
        
        /// <summary>
        /// Same write-back rule as the MouseUp fields.
        /// </summary>
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __chameleonButton_MouseMoveEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    ///MouseDownEvent arguments
    /// </summary>
    public class __chameleonButton_MouseDownEvent {
        
        /// <summary>
        /// Same write-back rule as the MouseUp fields.
        /// </summary>
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __chameleonButton_MouseDownEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// Handles  events from the control
    /// </summary>
    public class AxchameleonButtonEventMulticaster : proChameleonButton.__chameleonButton {
        
        /// <summary>
        /// The wrapper whose Raise methods this forwards to; it is also passed as sender, so
        /// handlers receive the AxchameleonButton, not this multicaster or the COM object.
        /// </summary>
        private AxchameleonButton parent;
        
        public AxchameleonButtonEventMulticaster(AxchameleonButton parent) {
            this.parent = parent;
        }
        
        /// <summary>
        ///Occurs when user releases a key. 
        /// </summary>
        public virtual void KeyUp(ref short keyCode, ref short shift) {
            // Copies the by-reference inputs into an argument object, raises the event, then
            // writes the fields back through ref. If the control calls with keyCode 13 and shift 0
            // and a handler sets e.keyCode = 0, keyCode is 0 when this returns.
            __chameleonButton_KeyUpEvent e = new __chameleonButton_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            // Both write-backs happen even with no subscribers; the values then equal what came
            // in.
            keyCode = e.keyCode;
            shift = e.shift;
        }
        
        /// <summary>
        ///Occurs when user presses a key. 
        /// </summary>
        public virtual void KeyDown(ref short keyCode, ref short shift) {
            // Same snapshot, raise and write-back sequence as KeyUp.
            __chameleonButton_KeyDownEvent e = new __chameleonButton_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }
        
        /// <summary>
        ///Occurs when user presses a key. 
        /// </summary>
        public virtual void KeyPress(ref short keyAscii) {
            // Only one value travels here; the write-back lets a handler replace the character
            // code the control receives.
            __chameleonButton_KeyPressEvent e = new __chameleonButton_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }
        
        /// <summary>
        ///Occurs when user releases a mouse button. 
        /// </summary>
        public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y) {
            // Snapshot, raise, then write all four values back, in the same order the constructor
            // takes them.
            __chameleonButton_MouseUpEvent e = new __chameleonButton_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }
        
        /// <summary>
        ///Occurs when user moves the mouse. 
        /// </summary>
        public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y) {
            // Same sequence as MouseUp, for each move the control reports.
            __chameleonButton_MouseMoveEvent e = new __chameleonButton_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }
        
        /// <summary>
        ///Occurs when user presses a mouse button. 
        /// </summary>
        public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y) {
            // Same sequence as MouseUp, for a button press.
            __chameleonButton_MouseDownEvent e = new __chameleonButton_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }
        
        /// <summary>
        ///Occurs when user click  the button.
        /// </summary>
        public virtual void Click() {
            // A fresh empty EventArgs per click; Click has no by-reference parameters, so there is
            // nothing to copy back.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }
    }
}
