// Stand-in for the stream on memory that a Windows caller gets from the system: a DS5Lib.IStream
// over a byte buffer.
namespace DS5Stub
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using DS5Lib;

    public class StubStream : IStream
    {
        private readonly MemoryStream buffer = new MemoryStream();

        /// <summary>
        /// Reads up to cb bytes into the array whose first element is passed as pv.
        /// </summary>
        public void RemoteRead(out byte pv, uint cb, out uint pcbRead)
        {
            Unsafe.SkipInit(out pv);
            pcbRead = (uint) this.buffer.Read(MemoryMarshal.CreateSpan(ref pv, (int) cb));
        }

        /// <summary>
        /// Writes cb bytes from the array whose first element is passed as pv.
        /// </summary>
        public void RemoteWrite(ref byte pv, uint cb, out uint pcbWritten)
        {
            this.buffer.Write(MemoryMarshal.CreateReadOnlySpan(ref pv, (int) cb));
            pcbWritten = cb;
        }

        /// <summary>
        /// dwOrigin 0, 1 and 2 (set, current, end) are SeekOrigin's values too.
        /// </summary>
        public void RemoteSeek(_LARGE_INTEGER dlibMove, uint dwOrigin, out _ULARGE_INTEGER plibNewPosition)
        {
            plibNewPosition.QuadPart = (ulong) this.buffer.Seek(dlibMove.QuadPart, (SeekOrigin) dwOrigin);
        }

        public void SetSize(_ULARGE_INTEGER libNewSize) => throw new NotImplementedException();

        public void RemoteCopyTo(IStream pstm, _ULARGE_INTEGER cb, out _ULARGE_INTEGER pcbRead, out _ULARGE_INTEGER pcbWritten) => throw new NotImplementedException();

        public void Commit(uint grfCommitFlags) => throw new NotImplementedException();

        public void Revert() => throw new NotImplementedException();

        public void LockRegion(_ULARGE_INTEGER libOffset, _ULARGE_INTEGER cb, uint dwLockType) => throw new NotImplementedException();

        public void UnlockRegion(_ULARGE_INTEGER libOffset, _ULARGE_INTEGER cb, uint dwLockType) => throw new NotImplementedException();

        public void Stat(out tagSTATSTG pstatstg, uint grfStatFlag) => throw new NotImplementedException();

        public void Clone(out IStream ppstm) => throw new NotImplementedException();
    }
}
