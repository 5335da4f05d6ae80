/*
 * Handler signature matching _IFirmwareUpdateEvents.OnComplete, carrying its status flag, and
 * hidden from COM.
 */
namespace DS5Lib {
    using System.Runtime.InteropServices;
    
    
    [ComVisible(false)]
    public delegate void _IFirmwareUpdateEvents_OnCompleteEventHandler(bool status);
}
