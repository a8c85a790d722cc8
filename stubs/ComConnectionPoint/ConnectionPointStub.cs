// Stand-in for an ActiveX control's connection points (the control itself is outside code, and
// there is no COM on Linux). A managed UCOMIConnectionPointContainer hands out one
// UCOMIConnectionPoint per event interface; each keeps the sinks advised on it and can raise an
// event on them, as the control would. Members the interop code never calls throw.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Dental.Stubs
{
    public class ConnectionPointContainerStub : UCOMIConnectionPointContainer
    {
        private Hashtable points = new Hashtable();

        public ConnectionPointStub getConnectionPoint(Guid iid)
        {
            if (!points.Contains(iid))
            {
                points[iid] = new ConnectionPointStub(this, iid);
            }
            return (ConnectionPointStub)points[iid];
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            ppCP = getConnectionPoint(riid);
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }
    }

    public class ConnectionPointStub : UCOMIConnectionPoint
    {
        private ConnectionPointContainerStub container;

        private Guid iid;

        private SortedList sinks = new SortedList();

        private int lastCookie = 0;

        public ConnectionPointStub(ConnectionPointContainerStub container, Guid iid)
        {
            this.container = container;
            this.iid = iid;
        }

        public int getSinkCount()
        {
            return sinks.Count;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Contains(dwCookie))
            {
                throw new COMException("CONNECT_E_NOCONNECTION", unchecked((int)0x80040200));
            }
            sinks.Remove(dwCookie);
        }

        /// <summary>
        /// Calls the event on every advised sink, in the order they were advised, through the sink's
        /// implementation of this connection point's event interface. By-ref arguments come back in
        /// args as the last sink left them.
        /// </summary>
        public object[] raise(string eventName, params object[] args)
        {
            foreach (object sink in new ArrayList(sinks.Values))
            {
                Type eventInterface = Array.Find(sink.GetType().GetInterfaces(), delegate(Type type) { return type.GUID == iid; });
                if (eventInterface == null)
                {
                    throw new InvalidCastException("the sink does not implement " + iid);
                }
                eventInterface.GetMethod(eventName).Invoke(sink, args);
            }
            return args;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = iid;
        }

        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        public void EnumConnections(out UCOMIEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
