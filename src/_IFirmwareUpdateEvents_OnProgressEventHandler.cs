/*
 * Handler signature mirroring _IFirmwareUpdateEvents.OnProgress, where the three object arguments
 * are marshaled as VARIANTs and the delegate is hidden from COM.
 */
namespace DS5Lib {
    using System.Runtime.InteropServices;
    
    
    [ComVisible(false)]
    public delegate void _IFirmwareUpdateEvents_OnProgressEventHandler(
        [MarshalAs(UnmanagedType.Struct)] object stage, 
        [MarshalAs(UnmanagedType.Struct)] object max_stages, 
        [MarshalAs(UnmanagedType.Struct)] object stage_description, 
        bool status);
}
