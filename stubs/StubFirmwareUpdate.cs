// Stand-in for a firmware update of a DS5Lib unit (FirmwareUpdateClass), which exists only on
// Windows: programs the image file at a path into the stand-in unit.
namespace DS5Stub
{
    using System.IO;
    using System.Linq;
    using DS5Lib;

    public class StubFirmwareUpdate : EventSource<_IFirmwareUpdateEvents_Event>, FirmwareUpdate
    {
        private const int Stages = 3;

        private readonly StubDevice unit;

        private readonly string location;

        internal StubFirmwareUpdate(StubDevice unit, string location)
        {
            this.unit = unit;
            this.location = location;
        }

        public event _IFirmwareUpdateEvents_OnProgressEventHandler OnProgress
        {
            add { this.Events.OnProgress += value; }
            remove { this.Events.OnProgress -= value; }
        }

        public event _IFirmwareUpdateEvents_OnCompleteEventHandler OnComplete
        {
            add { this.Events.OnComplete += value; }
            remove { this.Events.OnComplete -= value; }
        }

        public void ProgramDevice()
        {
            byte[] image;
            try
            {
                image = File.ReadAllBytes(this.location);
            }
            catch (IOException)
            {
                image = new byte[0];
            }
            if (!this.Stage(1, "read", image.Length > 0))
            {
                return;
            }
            byte[] written = (byte[]) image.Clone();
            this.Stage(2, "write", true);
            if (!this.Stage(3, "verify", written.SequenceEqual(image)))
            {
                return;
            }
            this.unit.Store(written);
            this.Raise<_IFirmwareUpdateEvents>(sink => sink.OnComplete(true));
        }

        /// <summary>
        /// Reports a stage; a failed one also ends the update.
        /// </summary>
        private bool Stage(int stage, string description, bool status)
        {
            this.Raise<_IFirmwareUpdateEvents>(sink => sink.OnProgress(stage, Stages, description, status));
            if (!status)
            {
                this.Raise<_IFirmwareUpdateEvents>(sink => sink.OnComplete(false));
            }
            return status;
        }
    }
}
