// Stand-in for two parts that exist only on Windows: the COM server's connection points, and the
// .NET runtime's joining of a caller's += and -= on a COM object's event to the event provider that
// the event interface's [ComEventInterface] names (created once per object, with the object as its
// IConnectionPointContainer).
namespace DS5Stub
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// A stand-in object that raises the events of TEvents, an _IX_Event interface of DS5Lib.
    /// </summary>
    public abstract class EventSource<TEvents> : IConnectionPointContainer where TEvents : class
    {
        private static readonly ComEventInterfaceAttribute join = typeof(TEvents).GetCustomAttribute<ComEventInterfaceAttribute>();

        private readonly ConnectionPoint point = new ConnectionPoint();

        private TEvents provider;

        /// <summary>
        /// Creates the provider that TEvents names, with container as its connection point container.
        /// </summary>
        public static TEvents CreateProvider(object container)
        {
            return (TEvents) Activator.CreateInstance(join.EventProvider, container);
        }

        /// <summary>
        /// This object's provider, created on the first add or remove of a handler.
        /// </summary>
        protected TEvents Events
        {
            get { return this.provider ??= CreateProvider(this); }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != join.SourceInterface.GUID)
            {
                throw new COMException("No connection point for " + riid, ConnectionPoint.CONNECT_E_NOCONNECTION);
            }
            ppCP = this.point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        /// <summary>
        /// Calls the source interface's method on every advised sink.
        /// </summary>
        protected void Raise<TSource>(Action<TSource> call)
        {
            foreach (object sink in this.point.Sinks())
            {
                call((TSource) sink);
            }
        }
    }

    internal sealed class ConnectionPoint : IConnectionPoint
    {
        internal const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);

        private readonly SortedDictionary<int, object> sinks = new SortedDictionary<int, object>();

        private int lastCookie;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (this.sinks)
            {
                pdwCookie = ++this.lastCookie;
                this.sinks.Add(pdwCookie, pUnkSink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (this.sinks)
            {
                if (!this.sinks.Remove(dwCookie))
                {
                    throw new COMException("No sink with cookie " + dwCookie, CONNECT_E_NOCONNECTION);
                }
            }
        }

        /// <summary>
        /// A copy, so that a handler may add or remove handlers while an event is raised.
        /// </summary>
        internal List<object> Sinks()
        {
            lock (this.sinks)
            {
                return this.sinks.Values.ToList();
            }
        }

        public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
    }
}
