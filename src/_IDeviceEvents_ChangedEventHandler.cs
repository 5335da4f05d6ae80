/*
 * Parameterless handler signature matching _IDeviceEvents.Changed, and ComVisible(false) keeps it
 * out of COM.
 */
namespace DS5Lib {
    using System.Runtime.InteropServices;
    
    
    [ComVisible(false)]
    public delegate void _IDeviceEvents_ChangedEventHandler();
}
