/*
 * Declares the managed COM interop types for the DS5Lib type library, so that .NET code can create
 * and call its Application, Control, Device and FirmwareUpdate objects and receive their events.
 * Each dual I-prefixed interface gives its members DispIds, and the runtime dispatches calls to
 * them. A same-GUID interface marked CoClass lets `new` on that interface create the matching
 * class. Events are reached through _Event interfaces whose ComEventInterface attribute names an
 * event provider. The sink helper classes implement the source interfaces and forward each
 * incoming callback to a stored delegate. The enums mirror numeric codes exchanged with the
 * library, and warning 1591 is disabled so the undocumented public members do not flood the build.
 */
#pragma warning disable 1591

namespace DS5Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Acts as the _IDeviceEvents sink and forwards Disconnected and Changed to delegates.
    /// ClassInterfaceType.None means COM sees only the implemented event interface, and FHidden
    /// keeps the class out of type-library browsers.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IDeviceEvents_SinkHelper : _IDeviceEvents
    {
        
        /// <summary>
        /// Each delegate field may hold a multicast chain; a null value makes the matching callback
        /// a no-op instead of throwing NullReferenceException.
        /// </summary>
        public _IDeviceEvents_DisconnectedEventHandler m_DisconnectedDelegate;
        
        public _IDeviceEvents_ChangedEventHandler m_ChangedDelegate;
        
        /// <summary>
        /// Set to zero by the constructor; nothing in this class reads or writes it afterwards, and
        /// it is public so other code can record a value with the sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Invokes the stored delegate synchronously on the thread COM calls in on, and any
        /// exception a handler throws propagates back to that caller.
        /// </summary>
        public void Disconnected()
        {
            if ((this.m_DisconnectedDelegate != null))
            {
                this.m_DisconnectedDelegate();
            }
        }
        
        public void Changed()
        {
            if ((this.m_ChangedDelegate != null))
            {
                this.m_ChangedDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly can create sinks; both delegates start null, so
        /// callbacks do nothing until a handler is assigned.
        /// </summary>
        internal _IDeviceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_DisconnectedDelegate = null;
            this.m_ChangedDelegate = null;
        }
    }
    
    
    /// <summary>
    /// Dual interface, so callers can bind early through the vtable or late through IDispatch by
    /// DispId; for a ComImport interface, member order defines the vtable layout and must match the
    /// library.
    /// </summary>
    [GuidAttribute("3467A715-7BAD-44FF-BC7A-98F6601B837F")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IApplication
    {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RefreshDevices();
        
        /// <summary>
        /// The result is wrapped as the ICollection declared in this namespace, not
        /// System.Collections.ICollection, because System.Collections is not imported.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICollection Devices();
        
        /// <summary>
        /// ident is marshaled as a VARIANT, so any variant-compatible value such as a number or a
        /// string can be passed; the IDispatch result is typed object and callers cast it
        /// themselves.
        /// </summary>
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Device([In] [MarshalAs(UnmanagedType.Struct)] object ident);
    }

    /// <summary>
    /// Same forwarding pattern as the device sink, for the OnProgress and OnComplete callbacks of
    /// the _IFirmwareUpdateEvents interface.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IFirmwareUpdateEvents_SinkHelper : _IFirmwareUpdateEvents
    {
        public _IFirmwareUpdateEvents_OnProgressEventHandler m_OnProgressDelegate;
        public _IFirmwareUpdateEvents_OnCompleteEventHandler m_OnCompleteDelegate;
        public int m_dwCookie;
        /// <summary>
        /// stage, max_stages and stage_description arrive as variants and reach the handler as
        /// boxed objects, unchanged; only status is typed.
        /// </summary>
        public void OnProgress(object stage, object max_stages, object stage_description, bool status)
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(stage, max_stages, stage_description, status);
            }
        }
        public void OnComplete(bool status)
        {
            if (this.m_OnCompleteDelegate != null)
            {
                this.m_OnCompleteDelegate(status);
            }
        }
        internal _IFirmwareUpdateEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnProgressDelegate = null;
            this.m_OnCompleteDelegate = null;
        }
    }
    
    /// <summary>
    /// Shares IApplication's GUID, and CoClass makes `new Application()` create ApplicationClass;
    /// because it also inherits the events, one reference serves both calls and subscriptions.
    /// </summary>
    [GuidAttribute("3467A715-7BAD-44FF-BC7A-98F6601B837F")]
    [ComImportAttribute()]
    [CoClassAttribute(typeof(ApplicationClass))]
    public interface Application : IApplication, _IApplicationEvents_Event
    {
    }
    
    /// <summary>
    /// ComEventInterface tells the runtime which provider type implements add and remove for these
    /// events against the _IApplicationEvents source interface; ComVisible(false) keeps this
    /// interface from being exported to COM.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IApplicationEvents), typeof(_IApplicationEvents_EventProvider))]
    [ComVisibleAttribute(false)]
    public interface _IApplicationEvents_Event
    {
        event _IApplicationEvents_OnDS5AddedEventHandler OnDS5Added;
        
        event _IApplicationEvents_OnDS5RemovedEventHandler OnDS5Removed;
    }
    
    /// <summary>
    /// TypeLibrary:Coclass Application
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("C8E43EAA-E210-4BB8-91A9-0167C1A580F1")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("DS5Lib._IApplicationEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class ApplicationClass : IApplication, Application, _IApplicationEvents_Event
    {
        
        /// <summary>
        /// Members are extern with InternalCall and Runtime, so they have no managed body, and the
        /// runtime routes each call to the underlying COM object.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RefreshDevices();
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICollection Devices();
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Device([In] [MarshalAs(UnmanagedType.Struct)] object ident);

        /// <summary>
        /// Subscribing goes through the event provider named on _IApplicationEvents_Event rather
        /// than a managed backing field.
        /// </summary>
        public virtual extern event _IApplicationEvents_OnDS5AddedEventHandler OnDS5Added;
        
        public virtual extern event _IApplicationEvents_OnDS5RemovedEventHandler OnDS5Removed;
    }
    
    /// <summary>
    /// Sink for application-level OnDS5Added and OnDS5Removed callbacks; neither passes arguments,
    /// so handlers must query the application for the current devices.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IApplicationEvents_SinkHelper : _IApplicationEvents
    {
        
        public _IApplicationEvents_OnDS5AddedEventHandler m_OnDS5AddedDelegate;
        
        public _IApplicationEvents_OnDS5RemovedEventHandler m_OnDS5RemovedDelegate;
        
        public int m_dwCookie;
        
        public void OnDS5Added()
        {
            if ((this.m_OnDS5AddedDelegate != null))
            {
                this.m_OnDS5AddedDelegate();
            }
        }
        
        public void OnDS5Removed()
        {
            if ((this.m_OnDS5RemovedDelegate != null))
            {
                this.m_OnDS5RemovedDelegate();
            }
        }
        
        internal _IApplicationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnDS5AddedDelegate = null;
            this.m_OnDS5RemovedDelegate = null;
        }
    }
    
    /// <summary>
    /// Inherits System.Collections.IEnumerable so foreach works; GetEnumerator is redeclared below
    /// to attach the COM marshaling.
    /// </summary>
    [GuidAttribute("B9BCFE51-B073-4B7A-BBB2-123D0969AAEF")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// The index is a VARIANT, so a number or another key type may be passed; what is accepted
        /// and how it maps to an element is decided by the COM object.
        /// </summary>
        [DispIdAttribute(1)]
        object this[[In] [MarshalAs(UnmanagedType.Struct)] object index]
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispIdAttribute(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispIdAttribute(2)]
        int Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, and `new` hides the inherited
        /// IEnumerable.GetEnumerator.
        /// </summary>
        [DispIdAttribute(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispIdAttribute(3)]
        object Application
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispIdAttribute(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>
    /// pRHS is passed as IDispatch, so any dispatch object can be handed to Equal; Clone's
    /// IDispatch result is typed object.
    /// </summary>
    [GuidAttribute("2C7D0096-683C-4455-99F3-887CB55BB923")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IControl
    {
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Equal([In] [MarshalAs(UnmanagedType.IDispatch)] object pRHS);
        
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();
    }
    
    
    /// <summary>
    /// Same GUID as IControl; CoClass makes `new Control()` create ControlClass.
    /// </summary>
    [GuidAttribute("2C7D0096-683C-4455-99F3-887CB55BB923")]
    [ComImportAttribute()]
    [CoClassAttribute(typeof(ControlClass))]
    public interface Control : IControl
    {
    }
    
    /// <summary>
    /// TypeLibrary:Coclass Control
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("975FCB54-6FD5-4128-8F5D-ED5965459653")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class ControlClass : IControl, Control, IPersistStream
    {
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Equal([In] [MarshalAs(UnmanagedType.IDispatch)] object pRHS);
        
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Clone();
        
        /// <summary>
        /// These IPersistStream members have no DispId because that interface is not
        /// dispatch-based; they let a Control report its class id and be saved to or loaded from an
        /// IStream.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty follows IPersistStream's BOOL parameter as an int: nonzero asks the object
        /// to clear its dirty state after saving.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        
        /// <summary>
        /// Reports in pcbSize the most bytes Save may write, so a caller can size a stream before
        /// saving.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
    }

    /// <summary>
    /// Gaps between DispIds 13 and 15 do not matter for late binding, which looks members up by id
    /// rather than position.
    /// </summary>
    [GuidAttribute("4CF48228-6E08-4057-868B-CB80CDC97259")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDevice
    {
        
        /// <summary>
        /// location is a VARIANT, and the IDispatch result is typed object.
        /// </summary>
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object OpenFirmwareUpdate([In] [MarshalAs(UnmanagedType.Struct)] object location);
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CyclePort();
    }

    [GuidAttribute("4CF48228-6E08-4057-868B-CB80CDC97259")]
    [ComImportAttribute()]
    [CoClassAttribute(typeof(DeviceClass))]
    public interface Device : IDevice, _IDeviceEvents_Event
    {
    }
    
    [ComEventInterfaceAttribute(typeof(_IDeviceEvents), typeof(_IDeviceEvents_EventProvider))]
    [ComVisibleAttribute(false)]
    public interface _IDeviceEvents_Event
    {
        event _IDeviceEvents_DisconnectedEventHandler Disconnected;
        
        event _IDeviceEvents_ChangedEventHandler Changed;
    }
    
    /// <summary>
    /// TypeLibrary:Coclass Device
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("A0C2C337-4A9D-41D8-B4B0-820BFCF939D2")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("DS5Lib._IDeviceEvents\0\0")]
    public class DeviceClass : IDevice, Device, _IDeviceEvents_Event
    {
        
        /// <summary>
        /// Unlike ApplicationClass and ControlClass, DeviceClass carries no FCanCreate type-library
        /// flag.
        /// </summary>
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object OpenFirmwareUpdate([In] [MarshalAs(UnmanagedType.Struct)] object location);
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CyclePort();

        /// <summary>
        /// Disconnected and Changed pass no arguments, so a handler must keep its own reference to
        /// the device it subscribed to.
        /// </summary>
        public virtual extern event _IDeviceEvents_DisconnectedEventHandler Disconnected;
        
        public virtual extern event _IDeviceEvents_ChangedEventHandler Changed;
    }

    /// <summary>
    /// Values are fixed explicitly because they must equal the library's numeric codes; renumbering
    /// or inserting members would misread every value that crosses COM.
    /// </summary>
    [GuidAttribute("12661544-C7E4-4857-8FEA-9D1916B33ACE")]
    public enum EnAZResult
    {
        /// <summary>
        /// Zero is the enum's default, so an uninitialized EnAZResult reads as enAZSucceeded rather
        /// than enAZPending.
        /// </summary>
        enAZSucceeded = 0,
        enAZOffset = 1,
        enAZPPulse = 2,
        enAZNPulse = 3,
        enAZNPPulse = 4,
        enAZOscillation = 5,
        enAZError = 6,
        enAZTimeout = 7,
        enAZPending = 8,
    }

    /// <summary>
    /// Explicit values must match the library's codes, just as in EnAZResult.
    /// </summary>
    [GuidAttribute("D87F5D5D-D7A7-4FA5-97BB-B8E7C0C451B0")]
    public enum EnInputMode
    {
        enIMSignalOn = 0,
        enIMPositiveReference = 1,
        enIMNegativeReference = 2,
        enIMGroundReference = 3,
        enIMHalfPositiveReference = 4,
        enIMHalfNegativeReference = 5,
    }

    [GuidAttribute("CDCF3487-CC30-48F6-841C-7651E2F1D2A9")]
    public enum EnInputVoltageRange
    {
        /// <summary>
        /// Zero is the default, so an unset EnInputVoltageRange reads as enIVRNC.
        /// </summary>
        enIVRNC = 0,
        enIVR1V0 = 1,
        enIVR2V5 = 2,
        enIVR5V0 = 3,
        enIVR10V0 = 4,
    }

    [GuidAttribute("FC39B8BB-1DA8-4FEA-B710-C7059EC0B2ED")]
    public enum EnOEResult
    {
        /// <summary>
        /// Zero is the default, so an unset EnOEResult reads as enOEEnabled, not enOEPending or
        /// enOEDisabled.
        /// </summary>
        enOEEnabled = 0,
        enOEOffset = 1,
        enOEPPulse = 2,
        enOENPulse = 3,
        enOENPPulse = 4,
        enOEOscillation = 5,
        enOEError = 6,
        enOEDisabled = 7,
        enOEPending = 8,
    }

    /// <summary>
    /// An unset EnOutputRange reads as enOR10mA, its zero member.
    /// </summary>
    [GuidAttribute("2C63C4FE-8ED0-495D-8D38-562E0EC2CDBA")]
    public enum EnOutputRange
    {
        enOR10mA = 0,
        enOR25mA = 1,
        enOR50mA = 2,
    }

    /// <summary>
    /// CoClass makes `new FirmwareUpdate()` create FirmwareUpdateClass, and the interface also
    /// carries the progress and completion events.
    /// </summary>
    [GuidAttribute("1E036778-C847-46A5-BACA-857CE950E4FA")]
    [ComImportAttribute()]
    [CoClassAttribute(typeof(FirmwareUpdateClass))]
    public interface FirmwareUpdate : IFirmwareUpdate, _IFirmwareUpdateEvents_Event
    {
    }
    
    /// <summary>
    /// The runtime adds and removes these handlers through _IFirmwareUpdateEvents_EventProvider,
    /// against the _IFirmwareUpdateEvents source interface.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IFirmwareUpdateEvents), typeof(_IFirmwareUpdateEvents_EventProvider))]
    [ComVisibleAttribute(false)]
    public interface _IFirmwareUpdateEvents_Event
    {
        event _IFirmwareUpdateEvents_OnProgressEventHandler OnProgress;
        
        event _IFirmwareUpdateEvents_OnCompleteEventHandler OnComplete;
    }
    
    /// <summary>
    /// The ComSourceInterfaces string is a null-separated list ended by a double null, naming
    /// _IFirmwareUpdateEvents as the only source interface.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6CCE0899-C503-414A-AC47-4208F55D7EE3")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("DS5Lib._IFirmwareUpdateEvents\0\0")]
    public class FirmwareUpdateClass : IFirmwareUpdate, FirmwareUpdate, _IFirmwareUpdateEvents_Event
    {

        /// <summary>
        /// DispId 2 is dispatched by the runtime like the other extern members.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ProgramDevice();

        /// <summary>
        /// Handlers subscribed here receive the OnProgress and OnComplete callbacks that
        /// _IFirmwareUpdateEvents_SinkHelper forwards.
        /// </summary>
        public virtual extern event _IFirmwareUpdateEvents_OnProgressEventHandler OnProgress;
        
        public virtual extern event _IFirmwareUpdateEvents_OnCompleteEventHandler OnComplete;
    }

}

#pragma warning restore 1591
