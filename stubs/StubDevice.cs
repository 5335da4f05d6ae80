// Stand-in for a unit of the DS5Lib COM server (DeviceClass) attached to the machine, which exists
// only on Windows.
namespace DS5Stub
{
    using DS5Lib;

    public class StubDevice : EventSource<_IDeviceEvents_Event>, Device
    {
        private readonly StubApplication server;

        internal StubDevice(StubApplication server, string serial)
        {
            this.server = server;
            this.Serial = serial;
        }

        public string Serial { get; }

        /// <summary>
        /// The firmware image last programmed into the unit.
        /// </summary>
        public byte[] Firmware { get; private set; }

        public event _IDeviceEvents_DisconnectedEventHandler Disconnected
        {
            add { this.Events.Disconnected += value; }
            remove { this.Events.Disconnected -= value; }
        }

        public event _IDeviceEvents_ChangedEventHandler Changed
        {
            add { this.Events.Changed += value; }
            remove { this.Events.Changed -= value; }
        }

        /// <summary>
        /// The unit drops off the port and reattaches.
        /// </summary>
        public void CyclePort()
        {
            this.server.Detach(this);
            this.server.Plug(this);
        }

        public object OpenFirmwareUpdate(object location)
        {
            return new StubFirmwareUpdate(this, (string) location);
        }

        internal void Disconnect()
        {
            this.Raise<_IDeviceEvents>(sink => sink.Disconnected());
        }

        internal void Store(byte[] image)
        {
            this.Firmware = image;
            this.Raise<_IDeviceEvents>(sink => sink.Changed());
        }

        public override string ToString()
        {
            return "unit " + this.Serial;
        }
    }
}
