namespace iCAM7000DeviceLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Delegates for the event sink; they are kept out of COM so only the managed event wrappers
    /// use them.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler([In] int lConnectionID, [In] int lKey, [In] int lState);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetGPIEventHandler([In] int lConnectionID, [In] int lPort, [In] int lStatus);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetRangeEventHandler([In] int lConnectionID, [In] int lRange, [In] int lDistance);

    /// <summary>
    /// vData arrives as a VARIANT, so handlers must check its runtime type before casting;
    /// lDataSize gives its length.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetStatusEventHandler([In] int lConnectionID, [In] int lType, [In] int lValue, [In] int lDataSize, [In, MarshalAs(UnmanagedType.Struct)] object vData);
}
