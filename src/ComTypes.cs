/*
 * Declares the managed shapes of COM structures and interfaces so the runtime can marshal calls to
 * native objects. IPersistStream.Load and Save take an IStream, and IStream.Stat fills a
 * tagSTATSTG built from _ULARGE_INTEGER and _FILETIME values. For the IUnknown-based interfaces
 * the declared member order must match the native vtable slot order, or calls land on the wrong
 * method. The dispatch interfaces carry firmware progress and completion, addition and removal,
 * and disconnect and change notifications, matched by DispId rather than by position.
 */
namespace DS5Lib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Structure STATSTG
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct tagSTATSTG {

        /// <summary>
        /// Marshaled as a pointer to a null-terminated UTF-16 string rather than as a managed
        /// string buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwcsName;

        public uint type;

        /// <summary>
        /// A single 64-bit field gives the same 8-byte layout as the native union, so no manual
        /// splitting into low and high parts is needed.
        /// </summary>
        public _ULARGE_INTEGER cbSize;

        /// <summary>
        /// The three FILETIME fields follow the STATSTG order: modification, creation, then access
        /// time.
        /// </summary>
        public _FILETIME mtime;

        public _FILETIME ctime;

        public _FILETIME atime;

        public uint grfMode;

        public uint grfLocksSupported;

        public System.Guid clsid;

        public uint grfStateBits;

        public uint reserved;
    }

    /// <summary>
    /// Pack=8 keeps QuadPart on an 8-byte boundary when this struct is embedded in tagSTATSTG.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct _ULARGE_INTEGER {
        public ulong QuadPart;
    }

    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct _LARGE_INTEGER {
        public long QuadPart;
    }

    /// <summary>
    /// Structure _FILETIME
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct _FILETIME {
        /// <summary>
        /// Combined as (high &lt;&lt; 32) | low to get 100-nanosecond ticks; for example, high = 1
        /// and low = 0 gives 4294967296 ticks.
        /// </summary>
        public uint dwLowDateTime;

        public uint dwHighDateTime;
    }

    /// <summary>
    /// InterfaceIsIUnknown means calls go straight through the vtable, so slot order matters here
    /// and in derived interfaces.
    /// </summary>
    [GuidAttribute("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface ISequentialStream {

        /// <summary>
        /// cb is the byte count requested, and pcbRead receives how many bytes were actually
        /// transferred.
        /// </summary>
        void RemoteRead(
            out System.Byte pv, 
            [In()] uint cb, 
            out uint pcbRead);
                  
        void RemoteWrite(
            [In()] ref System.Byte pv, 
            [In()] uint cb, 
            out uint pcbWritten);
    }

    [GuidAttribute("00000109-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IPersistStream : IPersist {

        #pragma warning disable 109
        new void GetClassID(
            out System.Guid pClassID);
        #pragma warning restore 109

        #pragma warning disable 109
        void IsDirty();
        #pragma warning restore 109

        #pragma warning disable 109
        void Load(
            [In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        #pragma warning restore 109

        #pragma warning disable 109
        /// <summary>
        /// fClearDirty is a COM BOOL, where any nonzero value asks the object to reset its dirty
        /// state after saving.
        /// </summary>
        void Save(
            [In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
            [In()] int fClearDirty);
        #pragma warning restore 109

        #pragma warning disable 109
        void GetSizeMax(
            out _ULARGE_INTEGER pcbSize) ;
        #pragma warning restore 109
    }

    [GuidAttribute("0000010C-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IPersist {

        void GetClassID(
            out System.Guid pClassID);
    }

    [GuidAttribute("0000000C-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IStream : ISequentialStream {

        #pragma warning disable 109
        /// <summary>
        /// Restated from ISequentialStream so these two methods occupy the first slots after
        /// IUnknown, as in the native IStream.
        /// </summary>
        new void RemoteRead(
            out System.Byte pv, 
            [In()] uint cb, 
            out uint pcbRead);
        #pragma warning restore 109

        #pragma warning disable 109
        new void RemoteWrite(
            [In()] ref System.Byte pv, 
            [In()] uint cb, 
            out uint pcbWritten);
        #pragma warning restore 109

        #pragma warning disable 109
        /// <summary>
        /// dlibMove is signed, so it can move backward from the origin given in dwOrigin; the
        /// resulting absolute position comes back in plibNewPosition.
        /// </summary>
        void RemoteSeek(
            [In()] _LARGE_INTEGER dlibMove, 
            [In()] uint dwOrigin, 
            out _ULARGE_INTEGER plibNewPosition);
        #pragma warning restore 109

        #pragma warning disable 109
        void SetSize(
            [In()] _ULARGE_INTEGER libNewSize);
        #pragma warning restore 109

        #pragma warning disable 109
        void RemoteCopyTo(
            [In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
            [In()] _ULARGE_INTEGER cb, 
            out _ULARGE_INTEGER pcbRead, 
            out _ULARGE_INTEGER pcbWritten);
        #pragma warning restore 109

        #pragma warning disable 109
        void Commit(
            [In()] uint grfCommitFlags) ;
        #pragma warning restore 109

        #pragma warning disable 109
        void Revert();
        #pragma warning restore 109

        #pragma warning disable 109
        void LockRegion(
            [In()] _ULARGE_INTEGER libOffset, 
            [In()] _ULARGE_INTEGER cb, 
            [In()] uint dwLockType);
        #pragma warning restore 109

        #pragma warning disable 109
        void UnlockRegion(
            [In()] _ULARGE_INTEGER libOffset, 
            [In()] _ULARGE_INTEGER cb, 
            [In()] uint dwLockType);
        #pragma warning restore 109

        #pragma warning disable 109
        void Stat(
            out tagSTATSTG pstatstg, 
            [In()] uint grfStatFlag);
        #pragma warning restore 109

        #pragma warning disable 109
        void Clone(
            [MarshalAs(UnmanagedType.Interface)] out IStream ppstm);
        #pragma warning restore 109
    }

    /// <summary>
    /// Dispatch-only: the source invokes these members by DispId through IDispatch, so the DispId
    /// values, not their order, must match the native definition.
    /// </summary>
    [GuidAttribute("C22DDC4F-48A2-4424-83DF-87028AB630C8")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _IFirmwareUpdateEvents {
        
        /// <summary>
        /// UnmanagedType.Struct on object parameters marshals them as VARIANTs, so stage,
        /// max_stages and stage_description arrive as boxed values of whatever type was sent.
        /// </summary>
        [DispId(1)]
        void OnProgress(
            [MarshalAs(UnmanagedType.Struct)] object stage, 
            [MarshalAs(UnmanagedType.Struct)] object max_stages, 
            [MarshalAs(UnmanagedType.Struct)] object stage_description, 
            bool status);
        
        [DispId(2)]
        void OnComplete(bool status);
    }

    /// <summary>
    /// No InterfaceTypeAttribute means the default dual kind, which matches the FDual flag, so both
    /// vtable and IDispatch calls can reach ProgramDevice.
    /// </summary>
    [GuidAttribute("1E036778-C847-46A5-BACA-857CE950E4FA")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IFirmwareUpdate {

        [DispId(2)]
        void ProgramDevice();
    }

    [GuidAttribute("E5DA5AB8-B475-4F1E-84B0-EFE380879F0C")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _IApplicationEvents {
        
        [DispId(1)]
        void OnDS5Added();
        
        [DispId(2)]
        void OnDS5Removed();
    }

    [GuidAttribute("10BA5CB3-FEBE-4FA0-89EC-0F5F2C7C2EA6")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _IDeviceEvents {
        
        [DispId(1)]
        void Disconnected();
        
        [DispId(2)]
        void Changed();
    }
}
