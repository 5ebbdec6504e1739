/*
 * Declares one delegate for each callback on _IiCamDeviceControlEvents, nine in all, matching each
 * one parameter for parameter with the same BSTR and VARIANT marshaling. Managed handlers can then
 * be typed against the device's events. ComVisible(false) keeps these delegates out of any type
 * library exported from this assembly.
 */
namespace iCAM7000DeviceLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler([In] int lConnectionID, [In] int lKey, [In] int lState);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetGPIEventHandler([In] int lConnectionID, [In] int lPort, [In] int lStatus);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetRangeEventHandler([In] int lConnectionID, [In] int lRange, [In] int lDistance);

    /// <summary>
    /// vData arrives as a VARIANT and lDataSize is passed alongside it, so a handler should use
    /// lDataSize rather than assume the payload's length.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetStatusEventHandler([In] int lConnectionID, [In] int lType, [In] int lValue, [In] int lDataSize, [In, MarshalAs(UnmanagedType.Struct)] object vData);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler([In] int lConnectionID, [In] int lType, [In, MarshalAs(UnmanagedType.Struct)] object vRGBImage);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetFaceImageEventHandler([In] int lConnectionID, [In] int lType, [In] int lSize, [In, MarshalAs(UnmanagedType.Struct)] object vFaceImage);

    /// <summary>
    /// The right and left images each follow their own status value, and the audit face image comes
    /// last. A handler must check each status separately because either image may accompany a
    /// different status.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetIrisImageEventHandler([In] int lConnectionID, [In] int lStatus, [In] int lRightImageStatus, [In, MarshalAs(UnmanagedType.Struct)] object vRightImage, [In] int lLeftImageStatus, [In, MarshalAs(UnmanagedType.Struct)] object vLeftImage, [In, MarshalAs(UnmanagedType.Struct)] object vAuditFaceImage);

    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetKeypadEventHandler([In] int lConnectionID, [In, MarshalAs(UnmanagedType.BStr)] string bstrData);

    /// <summary>
    /// Wiegand data arrives as a VARIANT together with a size, in the same shape as the status
    /// callback's payload.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IiCamDeviceControlEvents_OnGetWiegandEventHandler([In] int lConnectionID, [In] int lDataSize, [In, MarshalAs(UnmanagedType.Struct)] object vData);
}
