/*
 * Gives the three COM event providers, for unit, firmware update and application events, their
 * interface events and their teardown. The explicit event accessors pass a caller's += and -= on
 * an _IX_Event interface to the same class's add_ and remove_ methods. Each Finalize undoes that
 * work under a lock on the provider: it unadvises every sink helper it still lists by its cookie,
 * releases the connection point, then clears both fields so that a later call finds nothing to do.
 */
namespace DS5Lib
{
    using System.Runtime.InteropServices;
    using System.Threading;

    // The other halves of the event providers in EventProviders.Connections.cs: the interface
    // events, and the teardown that Dispose calls.
    sealed internal partial class _IDeviceEvents_EventProvider
    {
        /// <summary>
        /// Subscribing through _IDeviceEvents_Event and calling add_Disconnected or
        /// remove_Disconnected directly take the same path, because these accessors only forward to
        /// those methods.
        /// </summary>
        event _IDeviceEvents_DisconnectedEventHandler _IDeviceEvents_Event.Disconnected
        {
            add { this.add_Disconnected(value); }
            remove { this.remove_Disconnected(value); }
        }

        event _IDeviceEvents_ChangedEventHandler _IDeviceEvents_Event.Changed
        {
            add { this.add_Changed(value); }
            remove { this.remove_Changed(value); }
        }

        public void Finalize()
        {
            // The lock is taken on the provider object itself, and the finally releases it even
            // when Unadvise or the release throws.
            Monitor.Enter(this);
            try
            {
                // When no connection point is held there is nothing to undo, which also makes a
                // second call after a finished teardown do nothing.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IDeviceEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        // Each helper is unadvised with the cookie it got on Advise; if one call
                        // throws, the later helpers stay advised and both fields stay set.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // This comes only after the loop, since every Unadvise call above still goes
                    // through this reference.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }

    sealed internal partial class _IFirmwareUpdateEvents_EventProvider
    {
        event _IFirmwareUpdateEvents_OnProgressEventHandler _IFirmwareUpdateEvents_Event.OnProgress
        {
            add { this.add_OnProgress(value); }
            remove { this.remove_OnProgress(value); }
        }

        event _IFirmwareUpdateEvents_OnCompleteEventHandler _IFirmwareUpdateEvents_Event.OnComplete
        {
            add { this.add_OnComplete(value); }
            remove { this.remove_OnComplete(value); }
        }

        /// <summary>
        /// The same teardown as the unit provider's, for firmware update sink helpers.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IFirmwareUpdateEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }

    sealed internal partial class _IApplicationEvents_EventProvider
    {
        event _IApplicationEvents_OnDS5AddedEventHandler _IApplicationEvents_Event.OnDS5Added
        {
            add { this.add_OnDS5Added(value); }
            remove { this.remove_OnDS5Added(value); }
        }

        event _IApplicationEvents_OnDS5RemovedEventHandler _IApplicationEvents_Event.OnDS5Removed
        {
            add { this.add_OnDS5Removed(value); }
            remove { this.remove_OnDS5Removed(value); }
        }

        /// <summary>
        /// The same teardown again, for application sink helpers.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IApplicationEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
