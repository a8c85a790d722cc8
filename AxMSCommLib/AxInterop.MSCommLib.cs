#pragma warning disable 1591

namespace AxMSCommLib {
    
    
    /// <summary>
    /// DefaultProperty names _CommPort, the member bound to dispatch id 0, which COM automation
    /// treats as an object's default value. DefaultEvent makes OnComm the event the forms designer
    /// wires up when the control is double-clicked.
    /// </summary>
    [System.ComponentModel.DefaultPropertyAttribute("_CommPort")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEventAttribute("OnComm")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{648a5600-2c6e-101b-82b6-000000000014}")]
    public class AxMSComm : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed view of the hosted control, assigned by AttachInterfaces. It stays null before
        /// that or if the cast fails, and every property and AboutBox test it first, so use before
        /// creation raises InvalidActiveXStateException instead of a NullReferenceException.
        /// </summary>
        private MSCommLib.IMSComm ocx;
        
        /// <summary>
        /// Object handed to the control as its event sink; it keeps a reference back to this
        /// wrapper so callbacks from the control can reach RaiseOnOnComm.
        /// </summary>
        private AxMSCommEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle for the connection point registration made in CreateSink. DetachSink needs it to
        /// unregister the sink, and it stays null if the registration threw.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost creates the underlying control when the host needs it, not in this constructor,
        /// so ocx is still null when the constructor returns and no property can be used yet.
        /// </summary>
        public AxMSComm() : 
                base("648a5600-2c6e-101b-82b6-000000000014") {
            // Registers AboutBox as the about-box callback so AxHost can show the control's about
            // box on request; that call only succeeds once the control exists, because AboutBox
            // checks ocx.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }

        #region Properties
        /// <summary>
        /// Attributes repeated on the properties below: DispId binds the property to that COM
        /// dispatch id, Hidden keeps the designer from writing the value into generated
        /// initialization code, and Browsable(false) also hides it from the property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual bool CDHolding {
            // Every accessor in this class follows the same pattern: test ocx, throw
            // InvalidActiveXStateException naming the property and whether it was a get or a set,
            // then forward the call unchanged. Nothing is cached or validated here, so range
            // checks and errors come from the control itself.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CDHolding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CDHolding;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CDHolding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CDHolding = value;
            }
        }
        
        /// <summary>
        /// Int properties map to 32-bit COM integers and pass through without conversion, so
        /// negative or very large timeouts are for the control to accept or reject.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual int CDTimeout {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CDTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CDTimeout;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CDTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CDTimeout = value;
            }
        }
        
        /// <summary>
        /// Both a getter and a setter are exposed; the wrapper restricts neither, so whether the
        /// control accepts an assignment is decided on the COM side, and any error it raises
        /// reaches the caller.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual int CommID {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommID;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CommID = value;
            }
        }
        
        /// <summary>
        /// Short properties map to 16-bit COM integers. Unlike the Browsable(false) status
        /// properties, this one appears in the property grid, but because it is Hidden for
        /// serialization a value chosen there is not written into the form's initialization code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual short CommPort {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommPort;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CommPort = value;
            }
        }
        
        /// <summary>
        /// Bound to dispatch id 0 and named as the class's DefaultProperty. It forwards to a
        /// separate IMSComm member from CommPort, so whether the two report the same value depends
        /// on the control.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual short _CommPort {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("_CommPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx._CommPort;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("_CommPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx._CommPort = value;
            }
        }
        
        /// <summary>
        /// Read and written through the same forwarding pattern as the rest; the value is fetched
        /// from the control on each get rather than stored in the wrapper.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual bool CTSHolding {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTSHolding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CTSHolding;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTSHolding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CTSHolding = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual int CTSTimeout {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTSTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CTSTimeout;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CTSTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CTSTimeout = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual bool DSRHolding {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DSRHolding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DSRHolding;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DSRHolding", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DSRHolding = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual int DSRTimeout {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DSRTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DSRTimeout;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DSRTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DSRTimeout = value;
            }
        }
        
        /// <summary>
        /// Browsable, unlike status flags such as CDHolding and CTSHolding, so it can be edited in
        /// the property grid, yet as with CommPort the edited value is not serialized by the
        /// designer.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual bool DTREnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DTREnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DTREnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DTREnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DTREnable = value;
            }
        }
        
        /// <summary>
        /// The enum type comes from the interop library, so the control's own constants are passed
        /// through. A C# cast can produce a value outside the defined members, and it would still
        /// be forwarded without a check.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual MSCommLib.HandshakeConstants Handshaking {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Handshaking", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Handshaking;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Handshaking", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Handshaking = value;
            }
        }
        
        /// <summary>
        /// Because the parameter is a short, a size computed as an int must be cast first; for
        /// example 40000 cast to short in an unchecked context becomes -25536 before the call, so
        /// the control never sees 40000.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual short InBufferSize {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InBufferSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InBufferSize;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InBufferSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.InBufferSize = value;
            }
        }
        
        /// <summary>
        /// The setter forwards like every other; nothing in the wrapper relates this count to
        /// InBufferSize or to Input.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual short InBufferCount {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InBufferCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InBufferCount;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InBufferCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.InBufferCount = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool Break {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Break", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Break;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Break", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Break = value;
            }
        }
        
        /// <summary>
        /// Forwarded as a 16-bit value; the wrapper does not interpret it or tie it to Input, so
        /// any link between the two is handled by the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual short InputLen {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InputLen", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InputLen;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InputLen", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.InputLen = value;
            }
        }
        
        /// <summary>
        /// Hidden from the property grid although its int type matches the timeout properties;
        /// reading it before the control exists throws like every other accessor.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual int Interval {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Interval", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Interval;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Interval", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Interval = value;
            }
        }
        
        /// <summary>
        /// Passed straight through; any effect on received data happens inside the control, not in
        /// this wrapper.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual bool NullDiscard {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NullDiscard", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NullDiscard;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NullDiscard", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NullDiscard = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual short OutBufferSize {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OutBufferSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OutBufferSize;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OutBufferSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OutBufferSize = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual short OutBufferCount {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OutBufferCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OutBufferCount;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OutBufferCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OutBufferCount = value;
            }
        }
        
        /// <summary>
        /// Strings cross to COM through the interop marshaller; null and empty strings are
        /// forwarded as given, and what they mean is up to the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual string ParityReplace {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParityReplace", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ParityReplace;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ParityReplace", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ParityReplace = value;
            }
        }
        
        /// <summary>
        /// The assignment goes straight to the control, and no try block surrounds it, so an error
        /// raised by the control surfaces to the caller as an exception from this setter.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PortOpen {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PortOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PortOpen;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PortOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PortOpen = value;
            }
        }
        
        /// <summary>
        /// Values go straight to the control; nothing here ties them to OnComm, so whether a
        /// threshold leads to events is decided on the COM side.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual short RThreshold {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RThreshold;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RThreshold = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual bool RTSEnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RTSEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RTSEnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RTSEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RTSEnable = value;
            }
        }
        
        /// <summary>
        /// The wrapper parses nothing, so a malformed string is detected, if at all, only by the
        /// control when it is assigned.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual string Settings {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Settings", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Settings;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Settings", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Settings = value;
            }
        }
        
        /// <summary>
        /// Forwarded like RThreshold, as a 16-bit value with no range check in the wrapper.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual short SThreshold {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SThreshold;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SThreshold", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SThreshold = value;
            }
        }
        
        /// <summary>
        /// Typed as object because the COM property is a VARIANT; whatever the caller assigns is
        /// marshalled by the interop layer, so the kinds of value accepted depend on that
        /// marshalling and on the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual object Output {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Output", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Output;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Output", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Output = value;
            }
        }
        
        /// <summary>
        /// Returns whatever VARIANT the control produces, converted by interop to a .NET object, so
        /// callers must test its runtime type before using it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual object Input {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Input", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Input;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Input", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Input = value;
            }
        }
        
        /// <summary>
        /// The OnComm event passes an empty EventArgs, so any detail about what happened has to be
        /// read from the control's properties, such as this one, if the control reports it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual short CommEvent {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommEvent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommEvent;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommEvent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CommEvent = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual bool EOFEnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EOFEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EOFEnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EOFEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EOFEnable = value;
            }
        }
        
        /// <summary>
        /// Enum from the interop library, forwarded without a range check like Handshaking.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual MSCommLib.InputModeConstants InputMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InputMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InputMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InputMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.InputMode = value;
            }
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Runs either directly or through the delegate set in the constructor; it reports
        /// MethodInvoke as the invoke kind when ocx is null, then lets the control show its dialog.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Creates the sink interface from the control&apos;s implementation.
        /// </summary>
        protected override void CreateSink() {
            // Both the multicaster and the cookie are created inside one try. This needs ocx to be
            // assigned, so it depends on the base class calling AttachInterfaces first; if
            // anything throws, the exception is discarded and OnComm simply never fires.
            try {
                // A new multicaster is made on each call, holding this wrapper as its parent so
                // callbacks reach RaiseOnOnComm.
                this.eventMulticaster = new AxMSCommEventMulticaster(this);
                // typeof(MSCommLib.DMSCommEvents) selects the connection point to advise on ocx;
                // the sink object must implement that same interface for the control to call it.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MSCommLib.DMSCommEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Detaches the sink interface from the control&apos;s implementation.
        /// </summary>
        protected override void DetachSink() {
            try {
                // Unadvises the sink so the control stops calling the multicaster. If cookie is
                // null because CreateSink failed, the resulting exception is caught and ignored
                // like any other.
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called when the underlying ActiveX control is created. Attaches its interface to a strong type.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the hosted control's object, and the cast to IMSComm is what
                // every property relies on; if the cast throws, ocx keeps its previous value and
                // the exception is discarded.
                this.ocx = ((MSCommLib.IMSComm)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        #endregion
        
        #region Event Source
        /// <summary>
        /// Backing delegate for OnComm; it is null while no handler is attached, which
        /// RaiseOnOnComm tests before invoking.
        /// </summary>
        private System.EventHandler OnCommEvent;
        
        public event System.EventHandler OnComm {
            // Synchronized makes the add and remove accessors lock on this instance, so handlers
            // attached or removed from different threads do not lose updates to the shared
            // delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                OnCommEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                OnCommEvent -= value;
            }
        }
        
        /// <summary>
        /// Called by AxMSCommEventMulticaster when the control fires its event. Handlers run
        /// synchronously on the thread that delivered the callback, and an exception from a handler
        /// propagates back into that call.
        /// </summary>
        internal void RaiseOnOnComm(object sender, System.EventArgs e) {
            // The null test stops a raise with no subscribers from throwing a
            // NullReferenceException.
            if ((this.OnCommEvent != null)) {
                this.OnCommEvent(sender, e);
            }
        }
        #endregion
    }
    
    /// <summary>
    ///Helper class containing the underlying ActiveX control's event information
    ///</summary>
    public class AxMSCommEventMulticaster : MSCommLib.DMSCommEvents {
        
        /// <summary>
        /// Wrapper that receives the raised events; assigned once in the constructor and never
        /// changed afterwards.
        /// </summary>
        private AxMSComm parent;
        
        /// <summary>
        /// The parent must not be null, because OnComm dereferences it without a check; CreateSink
        /// passes the owning AxMSComm.
        /// </summary>
        public AxMSCommEventMulticaster(AxMSComm parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Implements the DMSCommEvents callback that the control invokes through the connection
        /// point. It creates a fresh, empty EventArgs each time and passes the parent as sender, so
        /// handlers see the AxMSComm and not this multicaster.
        /// </summary>
        public virtual void OnComm() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnComm(parent, e);
        }
    }
}
