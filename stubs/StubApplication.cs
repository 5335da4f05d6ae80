// Stand-in for the DS5Lib COM server (ApplicationClass) and the driver that sees units plugged in
// and unplugged, which exist only on Windows.
namespace DS5Stub
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using DS5Lib;

    public class StubApplication : EventSource<_IApplicationEvents_Event>, Application
    {
        private readonly List<StubDevice> plugged = new List<StubDevice>();

        private StubCollection devices;

        public StubApplication()
        {
            this.devices = new StubCollection(this, new List<StubDevice>());
        }

        public event _IApplicationEvents_OnDS5AddedEventHandler OnDS5Added
        {
            add { this.Events.OnDS5Added += value; }
            remove { this.Events.OnDS5Added -= value; }
        }

        public event _IApplicationEvents_OnDS5RemovedEventHandler OnDS5Removed
        {
            add { this.Events.OnDS5Removed += value; }
            remove { this.Events.OnDS5Removed -= value; }
        }

        /// <summary>
        /// Plugs in a unit with this serial number.
        /// </summary>
        public StubDevice Attach(string serial)
        {
            StubDevice unit = new StubDevice(this, serial);
            this.Plug(unit);
            return unit;
        }

        /// <summary>
        /// Unplugs the unit.
        /// </summary>
        public void Detach(StubDevice unit)
        {
            this.plugged.Remove(unit);
            unit.Disconnect();
            this.Raise<_IApplicationEvents>(sink => sink.OnDS5Removed());
        }

        internal void Plug(StubDevice unit)
        {
            this.plugged.Add(unit);
            this.Raise<_IApplicationEvents>(sink => sink.OnDS5Added());
        }

        public void RefreshDevices()
        {
            this.devices = new StubCollection(this, new List<StubDevice>(this.plugged));
        }

        public DS5Lib.ICollection Devices()
        {
            return this.devices;
        }

        public object Device(object ident)
        {
            return this.devices[ident];
        }
    }

    /// <summary>
    /// The units found by the last RefreshDevices.
    /// </summary>
    public class StubCollection : DS5Lib.ICollection
    {
        private const int DISP_E_BADINDEX = unchecked((int) 0x8002000B);

        private readonly StubApplication application;

        private readonly List<StubDevice> units;

        internal StubCollection(StubApplication application, List<StubDevice> units)
        {
            this.application = application;
            this.units = units;
        }

        /// <summary>
        /// A serial number, or a position from 0.
        /// </summary>
        public object this[object index]
        {
            get
            {
                int i = index is string serial ? this.units.FindIndex(unit => unit.Serial == serial) : Convert.ToInt32(index);
                if (i < 0 || i >= this.units.Count)
                {
                    throw new COMException("No unit " + index, DISP_E_BADINDEX);
                }
                return this.units[i];
            }
        }

        public int Count
        {
            get { return this.units.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.units.GetEnumerator();
        }

        public object Application
        {
            get { return this.application; }
        }
    }
}
