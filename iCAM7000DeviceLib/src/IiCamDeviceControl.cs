/*
 * Describes, for COM interop, a device-control object that a registered COM class implements, so
 * the managed code declares only signatures. The interface is dual, so a call can go through the
 * vtable in the order declared here or through IDispatch by DispId, and both must agree with the
 * type library. Strings cross as BSTRs, and parameters marked UnmanagedType.Struct cross as
 * VARIANTs, which lets byte buffers and dates travel as untyped objects. Values flow back through
 * out parameters, and Open hands out the connection ID that appears as the first argument of every
 * event callback.
 */
namespace iCAM7000DeviceLib
{
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// These TypeLibType flags mark a dual, dispatchable interface, so both the method order and the
    /// DispIds have to match the type library.
    /// </summary>
    [Guid("D13E694F-ED47-47CA-A772-6BE6F121A5EE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IiCamDeviceControl
    {
        /// <summary>
        /// DispIds run without a gap from 1 to 0x1d, mixing decimal and hex. For example, 0x10 is
        /// 16 and the decimal 20 further down equals 0x14, so a new member must take 0x1e and must
        /// not reuse a gap.
        /// </summary>
        [DispId(1)]
        int Close();
        [DispId(2)]
        int ControlIndicator([In] int lVoiceMessageIndex, [In] int lVFDMessageIndex, [In] int lIndicatorType);
        [DispId(3)]
        int DisplayText([In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        /// <summary>
        /// Image data goes in as a VARIANT with an explicit length and dimensions. The converted
        /// image comes back the same way, so a caller needs the out length, width and height to
        /// read pvtOutBuffer.
        /// </summary>
        [DispId(4)]
        int FormatImage([In] int lInFormat, [In, MarshalAs(UnmanagedType.Struct)] object vtInBuffer, [In] int lInBufferLength, [In] int lInWidth, [In] int lInHeight, [In] int lOutFormat, [In] double dOption, [MarshalAs(UnmanagedType.Struct)] out object pvtOutBuffer, out int plOutBufferLength, out int plOutWidth, out int plOutHeight);
        [DispId(5)]
        int GetAngle(out int plAngle);
        [DispId(6)]
        int GetDateTime([MarshalAs(UnmanagedType.Struct)] out object pvtDateTime);
        /// <summary>
        /// The result of one query is split over three integer outs and one VARIANT. Which of them
        /// carry data depends on lConfig, which this declaration does not define.
        /// </summary>
        [DispId(7)]
        int GetDeviceConfig([In] int lConfig, out int plValue1, out int plValue2, out int plValue3, [MarshalAs(UnmanagedType.Struct)] out object pvtValues);
        [DispId(8)]
        int GetVersion([In] int lType, [MarshalAs(UnmanagedType.BStr)] out string pBstrVersion);
        [DispId(9)]
        int GetVolume(out int plVolume);
        [DispId(10)]
        int Open([In, MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrSerialNumber, out int plConnectionID);
        [DispId(11)]
        int Reboot([In] int lOption);
        [DispId(12)]
        int SendRS422([In, MarshalAs(UnmanagedType.Struct)] object data, [In] int lSize);
        [DispId(13)]
        int SendWiegand([In] int lMode, [In, MarshalAs(UnmanagedType.Struct)] object vData1, [In] int lNumOfBits1, [In, MarshalAs(UnmanagedType.Struct)] object vData2, [In] int lNumOfBits2);
        [DispId(14)]
        int SetAngle([In] int lAngle);
        /// <summary>
        /// Although this parameter lacks [In], a by-value parameter is still marshaled only into
        /// the call.
        /// </summary>
        [DispId(15)]
        int SetDateTime([MarshalAs(UnmanagedType.Struct)] object vDateTime);
        [DispId(0x10)]
        int SetDefaults([In] int lType);
        [DispId(0x11)]
        int SetDeviceConfig([In] int lConfig, [In] int lValue1, [In] int lValue2, [In] int lValue3, [In, MarshalAs(UnmanagedType.Struct)] object vtInParams);
        [DispId(0x12)]
        int SetGPO([In] int lPort, [In] int lState, [In] int lDuration);
        /// <summary>
        /// The IP address has no [In], but as a by-value parameter it is marshaled in just like the
        /// subnet and gateway.
        /// </summary>
        [DispId(0x13)]
        int SetNetwork([In] int lMode, [MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrSubnet, [In, MarshalAs(UnmanagedType.BStr)] string bstrGateway);
        [DispId(20)]
        int SetPowerLed([In] int lColorType, [In] int lBlink, [In] int lDuration);
        /// <summary>
        /// Both plain ints are marshaled by value, so they behave as [In] even without the
        /// attribute.
        /// </summary>
        [DispId(0x15)]
        int SetRelay(int lRelayPort, int lTimeout);
        [DispId(0x16)]
        int SetUserInfo([In] int lUserType, [In, MarshalAs(UnmanagedType.BStr)] string bstrOldUserName, [In, MarshalAs(UnmanagedType.BStr)] string bstrOldPassword, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewUserName, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewPassword);
        [DispId(0x17)]
        int SetVolume([In] int lVolume);
        [DispId(0x18)]
        int StartFaceCapture([In] int lType);
        [DispId(0x19)]
        int StartIrisCapture([In] int lPurpose, [In] int lWhichEye, [In] int lFEDLevel, [In] int lTimeout, [In] int lAuditFace);
        [DispId(0x1a)]
        int StopFaceCapture([In] int lCaptureImageType, [In] int lStrobe);
        [DispId(0x1b)]
        int StopIrisCapture();
        [DispId(0x1c)]
        int UpdateVoiceMessage([In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In] int lMessageIndex, [In] int lLangaugeIndex);
        [DispId(0x1d)]
        int Upgrade([In, MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrSerialNumber, [In, MarshalAs(UnmanagedType.BStr)] string bstriCamSoftwareFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstriCamFileSysFilePath);
    }
}
