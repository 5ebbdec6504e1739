/*
 * Declares the source interface through which the COM object calls back into managed code when the
 * device reports something. Because it is dispatch-only, each call arrives through
 * IDispatch::Invoke and is matched by DispId, so order here does not matter but the DispIds must
 * match the type library. Every callback begins with lConnectionID, so a handler can tell which
 * open connection raised it.
 */
namespace iCAM7000DeviceLib
{
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// InterfaceIsIDispatch makes this a dispatch-only source interface, so the device calls handlers
    /// by DispId rather than by vtable order.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C590C14F-7B7E-40D6-A3A1-6F3A4160E98B")]
    public interface _IiCamDeviceControlEvents
    {
        /// <summary>
        /// These DispIds 1 to 9 form their own sequence and are unrelated to the DispIds on
        /// IiCamDeviceControl.
        /// </summary>
        [DispId(1)]
        void OnGetLiveFaceImage([In] int lConnectionID, [In] int lType, [In, MarshalAs(UnmanagedType.Struct)] object vRGBImage);
        [DispId(2)]
        void OnGetFaceImage([In] int lConnectionID, [In] int lType, [In] int lSize, [In, MarshalAs(UnmanagedType.Struct)] object vFaceImage);
        /// <summary>
        /// Image buffers arrive as VARIANTs with no length argument, unlike OnGetFaceImage, which
        /// carries lSize.
        /// </summary>
        [DispId(3)]
        void OnGetIrisImage([In] int lConnectionID, [In] int lStatus, [In] int lRightImageStatus, [In, MarshalAs(UnmanagedType.Struct)] object vRightImage, [In] int lLeftImageStatus, [In, MarshalAs(UnmanagedType.Struct)] object vLeftImage, [In, MarshalAs(UnmanagedType.Struct)] object vAuditFaceImage);
        [DispId(4)]
        void OnGetStatus([In] int lConnectionID, [In] int lType, [In] int lValue, [In] int lDataSize, [In, MarshalAs(UnmanagedType.Struct)] object vData);
        [DispId(5)]
        void OnGetKeypad([In] int lConnectionID, [In, MarshalAs(UnmanagedType.BStr)] string bstrData);
        [DispId(6)]
        void OnGetWiegand([In] int lConnectionID, [In] int lDataSize, [In, MarshalAs(UnmanagedType.Struct)] object vData);
        [DispId(7)]
        void OnGetRange([In] int lConnectionID, [In] int lRange, [In] int lDistance);
        [DispId(8)]
        void OnGetFunctionKey([In] int lConnectionID, [In] int lKey, [In] int lState);
        [DispId(9)]
        void OnGetGPI([In] int lConnectionID, [In] int lPort, [In] int lStatus);
    }
}
