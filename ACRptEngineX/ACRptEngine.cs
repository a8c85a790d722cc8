using System.Runtime.InteropServices;

namespace ACRptEngineX
{
	/// <summary>
	/// The coclass interface: what callers declare, created as ACRptEngineClass.
	/// </summary>
	[ComImport, Guid("13363CB4-20FF-45FB-9E60-7A64B6CA77B7"), CoClass(typeof(ACRptEngineClass))]
	public interface ACRptEngine : IACRptEngine, IACRptEngineEvents_Event
	{
	}

	/// <summary>
	/// The engine's event dispinterface. It declares no events the program handles.
	/// </summary>
	[ComImport, Guid("9034D8DA-2965-479F-8C2A-258C86C5135D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IACRptEngineEvents
	{
	}

	[ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden), ComEventInterface(typeof(IACRptEngineEvents), typeof(IACRptEngineEvents_EventProvider))]
	public interface IACRptEngineEvents_Event
	{
	}
}
