using System.Runtime.InteropServices;

namespace MSCommLib
{
	/// <summary>
	/// The coclass interface: what callers declare, created as MSCommClass.
	/// </summary>
	[Guid("E6E17E90-DF38-11CF-8E74-00A0C90F26F8")]
	[CoClass(typeof(MSCommClass))]
	[ComImport]
	public interface MSComm : IMSComm, DMSCommEvents_Event
	{
	}

	/// <summary>
	/// The runtime hands a subscription to OnComm to DMSCommEvents_EventProvider, which advises a
	/// sink on the control's DMSCommEvents connection point.
	/// </summary>
	[ComEventInterface(typeof(DMSCommEvents), typeof(DMSCommEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface DMSCommEvents_Event
	{
		event DMSCommEvents_OnCommEventHandler OnComm;
	}

	internal sealed partial class DMSCommEvents_EventProvider
	{
		event DMSCommEvents_OnCommEventHandler DMSCommEvents_Event.OnComm
		{
			add { add_OnComm(value); }
			remove { remove_OnComm(value); }
		}
	}
}
