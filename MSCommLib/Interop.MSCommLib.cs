/*
 * Wraps a serial-port COM control for .NET callers and relays the control's OnComm notifications
 * to managed delegates. MSCommClass and IMSComm map each property to the control by DispId, and
 * the enums give names to the numeric codes those properties and events use.
 * DMSCommEvents_EventProvider lazily looks up the control's connection point for DMSCommEvents on
 * the first handler added. After that it advises one DMSCommEvents_SinkHelper per handler and
 * keeps the helpers, with their cookies, in a list under a lock. Removing the last helper or
 * calling Dispose unadvises the helpers and releases the connection point, and the next add then
 * looks it up again.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace MSCommLib
{
	/// <summary>
	/// The CommEventConstants enumeration.
	/// </summary>
	[Guid("8E6EB360-C3B1-11CF-8E6B-00A0C90F26F8")]
	public enum CommEventConstants
	{
		/// <summary>
		/// Members marked FHidden stay in the type library but are flagged as hidden there; 0x3ed
		/// has no member.
		/// </summary>
		comEventBreak = 0x3e9,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comEventCTSTO = 0x3ea,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comEventDSRTO = 0x3eb,
		comEventFrame = 0x3ec,
		comEventOverrun = 0x3ee,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comEventCDTO = 0x3ef,
		comEventRxOver = 0x3f0,
		comEventRxParity = 0x3f1,
		comEventTxFull = 0x3f2,
		comEventDCB = 0x3f3
	}

	/// <summary>
	/// The DMSCommEvents interface
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("648A5602-2C6E-101B-82B6-000000000014")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface DMSCommEvents
	{
		/// <summary>
		/// The runtime supplies this call, and COM reaches it through IDispatch by DispId 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		void OnComm();
	}

	/// <summary>
	/// With ClassInterfaceType.None, COM sees this object only through DMSCommEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class DMSCommEvents_SinkHelper : DMSCommEvents
	{
		/// <summary>
		/// Each handler gets its own helper.
		/// </summary>
		public DMSCommEvents_OnCommEventHandler m_OnCommDelegate;
		/// <summary>
		/// This is the cookie Advise returned, which Unadvise needs to detach this helper.
		/// </summary>
		public int m_dwCookie;

		public void OnComm()
		{
			// add_OnComm advises before it assigns the delegate, so an event arriving in that gap
			// finds null and is dropped.
			if (m_OnCommDelegate!= null)
			{
				m_OnCommDelegate();
			}
		}

		internal DMSCommEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnCommDelegate = null;
		}
	}

	[ComVisible(false)]
	public delegate void DMSCommEvents_OnCommEventHandler();

	internal sealed partial class DMSCommEvents_EventProvider : DMSCommEvents_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor and used only by Init, to look up the connection point.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds the helpers in the order they were advised; it is null before the first add and
		/// after teardown.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection is set up yet, which is the trigger for Init.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			// The GUID comes from the Guid attribute on DMSCommEvents.
			Guid g = typeof(DMSCommEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = pCP;
			// The list is created together with the connection point and cleared together with it,
			// so the two stay in step.
			m_aEventSinkHelpers = new ArrayList();
		}

		public DMSCommEvents_EventProvider(object container)
		{
			// A container that doesn't implement the interface throws InvalidCastException here;
			// no COM call happens until the first add.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)container);
		}

		public void add_OnComm(DMSCommEvents_OnCommEventHandler handler)
		{
			// Add, remove and Dispose all lock this instance, so list changes and Advise or
			// Unadvise calls don't interleave.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				DMSCommEvents_SinkHelper helper = new DMSCommEvents_SinkHelper();
				int cookie = 0;
				// If Advise throws, the helper is never added to the list.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnCommDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnComm(DMSCommEvents_OnCommEventHandler handler)
		{
			lock (this)
			{
				// The count is read before anything is removed, and a null list after teardown
				// counts as 0.
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				// With no list, or no helpers in it, removal does nothing.
				if (0 < count)
				{
					while (true)
					{
						DMSCommEvents_SinkHelper helper = (DMSCommEvents_SinkHelper) m_aEventSinkHelpers[index];
						// Only the first matching helper is removed. For example, handler A added
						// twice gives two helpers; one remove drops index 0, and since count was 2
						// the connection stays open.
						if ((helper.m_OnCommDelegate != null) && helper.m_OnCommDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// Because count is the length before removal, count <= 1 means the
							// list is now empty. Releasing and nulling here makes the next add run
							// Init again.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
						// If no helper matches, the scan ends without any change.
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}

		#region IDisposable
		public void Dispose()
		{
			lock (this)
			{
				// A null connection point means nothing is advised, so there is nothing to undo.
				if (m_ConnectionPoint != null)
				{
					foreach (DMSCommEvents_SinkHelper helper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			// This invokes Finalize on this instance through reflection. SuppressFinalize then
			// keeps the collector from running the finalizer later.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// The ErrorConstants enumeration
	/// </summary>
	[Guid("7C4FC790-BE64-11CF-95DA-0020AFC28C3B")]
	public enum ErrorConstants
	{
		/// <summary>
		/// The hidden members below repeat the CommEventConstants values pair by pair, from 0x3e9
		/// to 0x3f3.
		/// </summary>
		comInvalidPropertyValue = 0x17c,
		comGetNotSupported = 0x18a,
		comSetNotSupported = 0x17f,
		comPortInvalid = 0x1f42,
		comPortAlreadyOpen = 0x1f45,
		comPortOpen = 0x1f40,
		comNoOpen = 0x1f4c,
		comSetCommStateFailed = 0x1f4f,
		comPortNotOpen = 0x1f52,
		comReadError = 0x1f54,
		comDCBError = 0x1f55,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comBreak = 0x3e9,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comCTSTO = 0x3ea,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comDSRTO = 0x3eb,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comFrame = 0x3ec,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comOverrun = 0x3ee,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comCDTO = 0x3ef,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comRxOver = 0x3f0,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comRxParity = 0x3f1,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comTxFull = 0x3f2,
		[TypeLibVar(TypeLibVarFlags.FHidden)]
		comDCB = 0x3f3
	}

	/// <summary>
	/// The HandshakeConstants enumeration
	/// </summary>
	[Guid("72F05B40-B530-101B-82B6-000000000014")]
	public enum HandshakeConstants
	{
		/// <summary>
		/// These have the same numbers as HandshakingConstants; the Handshaking property uses this
		/// type.
		/// </summary>
		comNone = 0,
		comXOnXoff = 1,
		comRTS = 2,
		comRTSXOnXOff = 3
	}

	/// <summary>
	/// The HandshakingConstants enumeration
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("4B4B0391-6897-11CF-953F-0020AFC28C3B")]
	public enum HandshakingConstants
	{
		/// <summary>
		/// This type is flagged hidden and mirrors HandshakeConstants value for value.
		/// </summary>
		NoHandshaking = 0,
		XonXoff = 1,
		RtsCts = 2,
		XonXoffAndRtsCts = 3
	}

	/// <summary>
	/// The IMSComm interface
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("E6E17E90-DF38-11CF-8E74-00A0C90F26F8")]
	[DefaultMember("_CommPort")]
	[ComImport]
	public interface IMSComm
	{
		/// <summary>
		/// The properties AxMSComm reads and writes, by the DispIds the wrapper gives them.
		/// </summary>
		[DispId(1)]
		bool CDHolding { get; set; }
		[DispId(2)]
		int CDTimeout { get; set; }
		[DispId(3)]
		int CommID { get; set; }
		[DispId(4)]
		short CommPort { get; set; }
		/// <summary>
		/// DispId 0 is the default-member id in IDispatch, which matches DefaultMember("_CommPort")
		/// above.
		/// </summary>
		[DispId(0)]
		short _CommPort { get; set; }
		[DispId(5)]
		bool CTSHolding { get; set; }
		[DispId(6)]
		int CTSTimeout { get; set; }
		[DispId(7)]
		bool DSRHolding { get; set; }
		[DispId(8)]
		int DSRTimeout { get; set; }
		[DispId(9)]
		bool DTREnable { get; set; }
		[DispId(10)]
		HandshakeConstants Handshaking { get; set; }
		[DispId(11)]
		short InBufferSize { get; set; }
		[DispId(12)]
		short InBufferCount { get; set; }
		[DispId(13)]
		bool Break { get; set; }
		[DispId(14)]
		short InputLen { get; set; }
		[DispId(15)]
		int Interval { get; set; }
		[DispId(16)]
		bool NullDiscard { get; set; }
		[DispId(17)]
		short OutBufferSize { get; set; }
		[DispId(18)]
		short OutBufferCount { get; set; }
		[DispId(19)]
		string ParityReplace { get; set; }
		[DispId(20)]
		bool PortOpen { get; set; }
		[DispId(21)]
		short RThreshold { get; set; }
		[DispId(22)]
		bool RTSEnable { get; set; }
		[DispId(23)]
		string Settings { get; set; }
		[DispId(24)]
		short SThreshold { get; set; }
		[DispId(25)]
		object Output { get; set; }
		[DispId(26)]
		object Input { get; set; }
		[DispId(27)]
		short CommEvent { get; set; }
		[DispId(28)]
		bool EOFEnable { get; set; }
		[DispId(29)]
		InputModeConstants InputMode { get; set; }
		/// <summary>
		/// This is flagged hidden in the type library, and the runtime supplies the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(-552)]
		void AboutBox();
	}

	/// <summary>
	/// The InputModeConstants enumeration
	/// </summary>
	public enum InputModeConstants
	{
		/// <summary>
		/// With no explicit values, these are 0 and 1.
		/// </summary>
		comInputModeText,
		comInputModeBinary
	}

	/// <summary>
	/// ComImport with extern members means each property and method call is forwarded to the COM
	/// object created from this CLSID. ComSourceInterfaces names DMSCommEvents as the event source,
	/// in the NUL-terminated list format that attribute takes.
	/// </summary>
	[Guid("648A5600-2C6E-101B-82B6-000000000014")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("MSCommLib.DMSCommEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[DefaultMember("_CommPort")]
	public class MSCommClass : IMSComm, MSComm, DMSCommEvents_Event
	{
		[DispId(1)]
		public virtual extern bool CDHolding { get; set; }
		[DispId(2)]
		public virtual extern int CDTimeout { get; set; }
		[DispId(3)]
		public virtual extern int CommID { get; set; }
		[DispId(4)]
		public virtual extern short CommPort { get; set; }
		[DispId(0)]
		public virtual extern short _CommPort { get; set; }
		[DispId(5)]
		public virtual extern bool CTSHolding { get; set; }
		[DispId(6)]
		public virtual extern int CTSTimeout { get; set; }
		[DispId(7)]
		public virtual extern bool DSRHolding { get; set; }
		[DispId(8)]
		public virtual extern int DSRTimeout { get; set; }
		[DispId(9)]
		public virtual extern bool DTREnable { get; set; }
		[DispId(10)]
		public virtual extern HandshakeConstants Handshaking { get; set; }
		[DispId(11)]
		public virtual extern short InBufferSize { get; set; }
		[DispId(12)]
		public virtual extern short InBufferCount { get; set; }
		[DispId(13)]
		public virtual extern bool Break { get; set; }
		[DispId(14)]
		public virtual extern short InputLen { get; set; }
		[DispId(15)]
		public virtual extern int Interval { get; set; }
		[DispId(16)]
		public virtual extern bool NullDiscard { get; set; }
		[DispId(17)]
		public virtual extern short OutBufferSize { get; set; }
		[DispId(18)]
		public virtual extern short OutBufferCount { get; set; }
		[DispId(19)]
		public virtual extern string ParityReplace { get; set; }
		[DispId(20)]
		public virtual extern bool PortOpen { get; set; }
		[DispId(21)]
		public virtual extern short RThreshold { get; set; }
		[DispId(22)]
		public virtual extern bool RTSEnable { get; set; }
		[DispId(23)]
		public virtual extern string Settings { get; set; }
		[DispId(24)]
		public virtual extern short SThreshold { get; set; }
		[DispId(25)]
		public virtual extern object Output { get; set; }
		[DispId(26)]
		public virtual extern object Input { get; set; }
		[DispId(27)]
		public virtual extern short CommEvent { get; set; }
		[DispId(28)]
		public virtual extern bool EOFEnable { get; set; }
		[DispId(29)]
		public virtual extern InputModeConstants InputMode { get; set; }
		/// <summary>
		/// Handlers attached to this event reach the control through a connection to DMSCommEvents,
		/// whose DispId 1 call is OnComm.
		/// </summary>
		public virtual extern event DMSCommEvents_OnCommEventHandler OnComm;
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(-552)]
		public virtual extern void AboutBox();
	}

	/// <summary>
	/// The OnCommConstants enumeration
	/// </summary>
	public enum OnCommConstants
	{
		/// <summary>
		/// These start at 1, so no member is 0.
		/// </summary>
		comEvSend = 1,
		comEvReceive = 2,
		comEvCTS = 3,
		comEvDSR = 4,
		comEvCD = 5,
		comEvRing = 6,
		comEvEOF = 7
	}
}
