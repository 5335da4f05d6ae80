// Stand-in for a control of the DS5Lib COM server (ControlClass), which exists only on Windows:
// holds a control's settings, and copies, compares and stores them.
namespace DS5Stub
{
    using System;
    using DS5Lib;

    public class StubControl : Control, IPersistStream
    {
        private const int Size = 3 * sizeof(int);

        public EnInputMode InputMode { get; set; }

        public EnInputVoltageRange InputVoltageRange { get; set; }

        public EnOutputRange OutputRange { get; set; }

        public bool Equal(object pRHS)
        {
            return pRHS is StubControl other
                && other.InputMode == this.InputMode
                && other.InputVoltageRange == this.InputVoltageRange
                && other.OutputRange == this.OutputRange;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public void GetClassID(out Guid pClassID)
        {
            pClassID = typeof(ControlClass).GUID;
        }

        /// <summary>
        /// Clean and dirty both return normally through this signature.
        /// </summary>
        public void IsDirty()
        {
        }

        public void Load(IStream pstm)
        {
            byte[] data = new byte[Size];
            pstm.RemoteRead(out data[0], Size, out _);
            this.InputMode = (EnInputMode) BitConverter.ToInt32(data, 0);
            this.InputVoltageRange = (EnInputVoltageRange) BitConverter.ToInt32(data, 4);
            this.OutputRange = (EnOutputRange) BitConverter.ToInt32(data, 8);
        }

        /// <summary>
        /// fClearDirty is ignored here. Under IPersistStream, a nonzero value clears the object's
        /// dirty flag after saving.
        /// </summary>
        public void Save(IStream pstm, int fClearDirty)
        {
            byte[] data = new byte[Size];
            BitConverter.TryWriteBytes(data.AsSpan(0), (int) this.InputMode);
            BitConverter.TryWriteBytes(data.AsSpan(4), (int) this.InputVoltageRange);
            BitConverter.TryWriteBytes(data.AsSpan(8), (int) this.OutputRange);
            pstm.RemoteWrite(ref data[0], Size, out _);
        }

        public void GetSizeMax(out _ULARGE_INTEGER pcbSize)
        {
            pcbSize.QuadPart = Size;
        }
    }
}
