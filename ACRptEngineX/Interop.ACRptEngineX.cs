/*
 * Declares the managed view of a COM report engine. IACRptEngine is a dual interface whose members
 * map to dispatch ids, and ACRptEngineClass is the creatable class that exposes the same members
 * with matching ids, so calls on either reach the COM object through runtime interop. Event
 * support rests on connection points: the event provider wraps a container object, and its Init
 * looks up the connection point for IACRptEngineEvents by that interface's GUID. The provider's
 * constructor only stores the container, so Init must run before the connection point or the sink
 * list is set.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ACRptEngineX
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM sees the helper only
	/// through the event interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IACRptEngineEvents_SinkHelper : IACRptEngineEvents
	{
		/// <summary>
		/// Public field, set to zero by the constructor; because the constructor is internal, only
		/// code in this assembly can create helpers.
		/// </summary>
		public int m_dwCookie;
		
		internal IACRptEngineEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
	internal sealed partial class IACRptEngineEvents_EventProvider : IACRptEngineEvents_Event, IDisposable
		{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Each Init call creates a new, empty list and replaces any earlier one.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			// FindConnectionPoint looks up by interface id, so the GUID of IACRptEngineEvents
			// selects the outgoing interface this provider serves. The GUID is copied to a local
			// because the method takes it by ref.
			Guid tmp = typeof(IACRptEngineEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
			
		}
		
		public IACRptEngineEvents_EventProvider(Object container)
		{
			// The cast throws InvalidCastException if the argument does not implement the
			// container interface; nothing else is set up here.
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
			
		}
		
		public void Dispose()
		{
			// Invokes the Finalize method declared on object through reflection on this instance,
			// then tells the garbage collector not to finalize it again.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// ComImport with this GUID makes new ACRptEngineClass() create the COM class with that CLSID.
	/// The ComSourceInterfaces string names the event interface, with null characters delimiting
	/// the list.
	/// </summary>
	[ComImport , Guid("7740014C-C186-4B7E-81E0-243CBD19AEF7"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComSourceInterfaces("ACRptEngineX.IACRptEngineEvents\0\0")]
	public class ACRptEngineClass : IACRptEngine, ACRptEngine, IACRptEngineEvents_Event
	{
		
		/// <summary>
		/// InternalCall with extern means the runtime supplies the body, forwarding the call to the
		/// COM object. Each DispId here must stay equal to the one on the matching IACRptEngine
		/// member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
		public extern virtual void Init();
		
		/// <summary>
		/// MarshalAs Struct passes each object argument as a VARIANT, so strings, numbers or COM
		/// objects can all be supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
		public extern virtual void AddDataSet(
			[In, MarshalAs(UnmanagedType.Struct)]  object aDatasetName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aDataSet);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(203)]
		public extern virtual void AddVariable(
			[In, MarshalAs(UnmanagedType.Struct)]  object aVarName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aValue);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
		public extern virtual void AddSysVariable(
			[In, MarshalAs(UnmanagedType.Struct)]  object aVarName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aValue);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(205)]
		public extern virtual void SetReportFile(
			[In, MarshalAs(UnmanagedType.Struct)]  object aReportFileName);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(206)]
		public extern virtual void AddDataSetRelation(
			[In, MarshalAs(UnmanagedType.Struct)]  object aMasterName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aDetailName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aRelation);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(207)]
		public extern virtual void PrepareReport();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(208)]
		public extern virtual void Print();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(209)]
		public extern virtual void Preview();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
		public extern virtual void ShowDesigner();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(215)]
		public extern virtual int DrawTextBiDiModeFlagsReadingOnly();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(216)]
		public extern virtual void InitiateAction();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(217)]
		public extern virtual bool IsRightToLeft();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(218)]
		public extern virtual bool UseRightToLeftReading();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(219)]
		public extern virtual bool UseRightToLeftScrollBar();
		
		/// <summary>
		/// A plain bool parameter, unlike the VARIANT-typed object arguments elsewhere.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
		public extern virtual void SetSubComponent(
			[In] bool IsSubComponent);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(222)]
		public extern virtual void PrintReport();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(223)]
		public extern virtual void PrintPrepared(
			[In, MarshalAs(UnmanagedType.Struct)]  object aBeginPage,
			[In, MarshalAs(UnmanagedType.Struct)]  object aEndPage,
			[In, MarshalAs(UnmanagedType.Struct)]  object aCopys);
	}
	/// <summary>
	/// FDual means members can be called both through the vtable and through IDispatch by DispId.
	/// Member order and ids must therefore match the COM type library.
	/// </summary>
	[ComImport , Guid("13363CB4-20FF-45FB-9E60-7A64B6CA77B7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IACRptEngine
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
		void Init();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
		void AddDataSet(
			[In, MarshalAs(UnmanagedType.Struct)]  object aDatasetName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aDataSet);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(203)]
		void AddVariable(
			[In, MarshalAs(UnmanagedType.Struct)]  object aVarName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aValue);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(204)]
		void AddSysVariable(
			[In, MarshalAs(UnmanagedType.Struct)]  object aVarName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aValue);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(205)]
		void SetReportFile(
			[In, MarshalAs(UnmanagedType.Struct)]  object aReportFileName);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(206)]
		void AddDataSetRelation(
			[In, MarshalAs(UnmanagedType.Struct)]  object aMasterName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aDetailName,
			[In, MarshalAs(UnmanagedType.Struct)]  object aRelation);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(207)]
		void PrepareReport();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(208)]
		void Print();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(209)]
		void Preview();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
		void ShowDesigner();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(215)]
		int DrawTextBiDiModeFlagsReadingOnly();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(216)]
		void InitiateAction();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(217)]
		bool IsRightToLeft();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(218)]
		bool UseRightToLeftReading();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(219)]
		bool UseRightToLeftScrollBar();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(220)]
		void SetSubComponent(
			[In] bool IsSubComponent);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(222)]
		void PrintReport();
		
		/// <summary>
		/// Page range and copy count are passed as VARIANTs, like the other object arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(223)]
		void PrintPrepared(
			[In, MarshalAs(UnmanagedType.Struct)]  object aBeginPage,
			[In, MarshalAs(UnmanagedType.Struct)]  object aEndPage,
			[In, MarshalAs(UnmanagedType.Struct)]  object aCopys);
	}
}
