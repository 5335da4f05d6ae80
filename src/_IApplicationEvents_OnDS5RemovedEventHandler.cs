/*
 * Parameterless handler signature matching _IApplicationEvents.OnDS5Removed, and ComVisible(false)
 * hides it from COM.
 */
namespace DS5Lib {
    using System.Runtime.InteropServices;
    
    
    [ComVisible(false)]
    public delegate void _IApplicationEvents_OnDS5RemovedEventHandler();
}
