/*
 * Bridges COM connection-point events to .NET delegates for three event interfaces, with one
 * provider class per interface, all following the same pattern. Each provider is built from an
 * object cast to IConnectionPointContainer, and the first handler added looks up the connection
 * point for that interface. Every added handler gets its own sink helper, advised separately. The
 * helper's cookie is kept so the matching remove can unadvise it. All helpers of a provider share
 * one list and one connection point under a lock on the provider, and removing the last helper
 * releases the connection point so a later add starts over.
 */
namespace DS5Lib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    sealed internal partial class _IDeviceEvents_EventProvider : _IDeviceEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and afterwards read only by Init, to find the connection
        /// point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the live sink helpers for both events of this provider, in the order they were
        /// added; null before the first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and after the last remove; the add methods treat a null value
        /// as the signal to run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point and starts a new empty helper list; called only from the
        /// add methods while the lock is held and the connection point is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // The interface ID of the event source, looked up in the container.
            Guid g = typeof(_IDeviceEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes one handler by advising a new helper, so adding the same delegate twice
        /// yields two helpers and two COM subscriptions, which then need two removes.
        /// </summary>
        public void add_Disconnected(_IDeviceEvents_DisconnectedEventHandler eventSink)
        {
            // Locking on the provider itself keeps these add and remove methods from interleaving
            // while they change Init state, the list and the connection point.
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IDeviceEvents_SinkHelper helper = new _IDeviceEvents_SinkHelper();
                // Advise hands back the cookie that identifies this subscription; it is stored on
                // the helper because remove needs it for Unadvise. If Advise throws, the helper is
                // never added to the list and finally still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this delegate is set on the helper and the other event's field stays null,
                // which is how the remove methods tell the two kinds of helper apart in the shared
                // list.
                helper.m_DisconnectedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first helper whose Disconnected delegate equals the argument, then removes and
        /// unadvises it; if nothing matches, or nothing was ever added, the call does nothing.
        /// </summary>
        public void remove_Disconnected(_IDeviceEvents_DisconnectedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IDeviceEvents_SinkHelper helper = (_IDeviceEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // The null check skips helpers created for the other event. Delegate
                        // equality compares target and method, so a new delegate for the same
                        // method on the same object still matches.
                        if ((helper.m_DisconnectedDelegate != null) && helper.m_DisconnectedDelegate.Equals(eventSink))
                        {
                            // Once the match is removed, break ends the loop at once, so the count
                            // captured before the loop never indexes past the shortened list. With
                            // duplicates, only the earliest is removed.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count was taken before RemoveAt, so a value of 1 means the list has
                            // just become empty. Example: one Changed and one Disconnected helper
                            // give count 2, so removing either keeps the connection point;
                            // removing the remaining one sees count 1 and tears down.
                            if (count <= 1)
                            {
                                // Releasing the connection point and nulling both fields returns
                                // the provider to its starting state, so the next add runs Init
                                // and looks the connection point up again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same as add_Disconnected, but the helper carries the Changed delegate; both events share
        /// the single list and connection point.
        /// </summary>
        public void add_Changed(_IDeviceEvents_ChangedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IDeviceEvents_SinkHelper helper = new _IDeviceEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ChangedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirror of remove_Disconnected that matches on the Changed field; a Disconnected helper
        /// never matches here because its Changed field is null.
        /// </summary>
        public void remove_Changed(_IDeviceEvents_ChangedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IDeviceEvents_SinkHelper helper = (_IDeviceEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ChangedDelegate != null) && helper.m_ChangedDelegate.Equals(eventSink))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container, and nothing is looked up until the first add. An object that
        /// does not implement IConnectionPointContainer makes the cast throw InvalidCastException.
        /// </summary>
        public _IDeviceEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs the Finalize cleanup directly, then tells the garbage collector not to run the
        /// finalizer for this object again.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    sealed internal partial class _IFirmwareUpdateEvents_EventProvider : _IFirmwareUpdateEvents_Event, IDisposable
    {
        /// <summary>
        /// Same field roles as the device provider: a container from the constructor, plus a shared
        /// helper list and a lazily found connection point, both null outside an active
        /// subscription.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the firmware update event interface by its interface
        /// ID and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            Guid g = typeof(_IFirmwareUpdateEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each progress handler gets its own helper and subscription; the cookie from Advise stays
        /// on the helper for the later Unadvise.
        /// </summary>
        public void add_OnProgress(_IFirmwareUpdateEvents_OnProgressEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IFirmwareUpdateEvents_SinkHelper helper = new _IFirmwareUpdateEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnProgressDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose progress delegate equals the argument; if it was the only
        /// helper in the list, of either event, the connection point is released and both fields go
        /// back to null.
        /// </summary>
        public void remove_OnProgress(_IFirmwareUpdateEvents_OnProgressEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IFirmwareUpdateEvents_SinkHelper helper = (_IFirmwareUpdateEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(eventSink))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like add_OnProgress but fills the completion delegate, so OnProgress and OnComplete
        /// helpers sit in the same list.
        /// </summary>
        public void add_OnComplete(_IFirmwareUpdateEvents_OnCompleteEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IFirmwareUpdateEvents_SinkHelper helper = new _IFirmwareUpdateEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCompleteDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The null check on the completion field skips OnProgress helpers. Example: after adding
        /// one handler to each event, removing the completion handler sees count 2 and keeps the
        /// connection point open.
        /// </summary>
        public void remove_OnComplete(_IFirmwareUpdateEvents_OnCompleteEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IFirmwareUpdateEvents_SinkHelper helper = (_IFirmwareUpdateEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnCompleteDelegate != null) && helper.m_OnCompleteDelegate.Equals(eventSink))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Nothing is queried here; the connection point is only found when the first handler is
        /// added.
        /// </summary>
        public _IFirmwareUpdateEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Calls Finalize directly, then suppresses the finalizer so the runtime does not repeat
        /// that cleanup.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    sealed internal partial class _IApplicationEvents_EventProvider : _IApplicationEvents_Event, IDisposable
    {
        /// <summary>
        /// Same lifecycle as the other providers: the list and the connection point are non-null
        /// only between the first add and the removal of the last helper.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            IConnectionPoint point;
            Guid g = typeof(_IApplicationEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Initializes lazily under the lock, then advises a new helper holding only the
        /// added-device delegate.
        /// </summary>
        public void add_OnDS5Added(_IApplicationEvents_OnDS5AddedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IApplicationEvents_SinkHelper helper = new _IApplicationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDS5AddedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on the added-device field only; removing a handler that was never added, or
        /// removing one a second time after its single add, leaves everything unchanged.
        /// </summary>
        public void remove_OnDS5Added(_IApplicationEvents_OnDS5AddedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IApplicationEvents_SinkHelper helper = (_IApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnDS5AddedDelegate != null) && helper.m_OnDS5AddedDelegate.Equals(eventSink))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // Reached only when the removed helper was the last one, so no
                                // helper in the list still uses this connection point.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors add_OnDS5Added for the removal event; one object handling both events produces
        /// two separate helpers.
        /// </summary>
        public void add_OnDS5Removed(_IApplicationEvents_OnDS5RemovedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IApplicationEvents_SinkHelper helper = new _IApplicationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDS5RemovedDelegate = eventSink;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnDS5Removed(_IApplicationEvents_OnDS5RemovedEventHandler eventSink)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IApplicationEvents_SinkHelper helper = (_IApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // The null check filters out added-device helpers, whose removal delegate
                        // field is never set.
                        if ((helper.m_OnDS5RemovedDelegate != null) && helper.m_OnDS5RemovedDelegate.Equals(eventSink))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only; the first add finds the connection point.
        /// </summary>
        public _IApplicationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs Finalize directly, then suppresses the finalizer so the cleanup happens once.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
