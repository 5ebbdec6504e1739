/*
 * Declares a managed proxy for a COM class, identified by the Guid on the class, whose members
 * have no managed bodies. Each extern method is forwarded by the runtime to the COM object through
 * the interfaces the class lists, and each extern event is wired to the object's outgoing event
 * interface named in ComSourceInterfaces. Methods hand back an int produced by the component;
 * nothing here inspects or converts it. String arguments cross as BSTRs and object arguments as
 * VARIANTs, so the component decides which value types it accepts.
 */
namespace iCAM7000DeviceLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class iCamDeviceControlClass
    /// </summary>
    [ComImport()]
    [Guid("EBD58814-A951-41A4-AFFD-595C2900FE7F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("iCAM7000DeviceLib._IiCamDeviceControlEvents\0\0")]
    public class iCamDeviceControlClass : IiCamDeviceControl, iCamDeviceControl, _IiCamDeviceControlEvents_Event
    {
        
        /// <summary>
        /// The DispId values are the dispatch identifiers the component uses for late-bound calls,
        /// so they must keep matching its type library even though members are listed here by name.
        /// Close takes no connection ID, so which connection it ends is decided inside the
        /// component.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Close();
        
        /// <summary>
        /// Three plain integer selectors are passed through; their meanings and valid ranges are
        /// defined by the component.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ControlIndicator([In()] int lVoiceMessageIndex, [In()] int lVFDMessageIndex, [In()] int lIndicatorType);
        
        /// <summary>
        /// The managed string is marshalled as a BSTR for the duration of the call.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DisplayText([In()] [MarshalAs(UnmanagedType.BStr)] string bstrMessage);
        
        /// <summary>
        /// The input buffer travels as a VARIANT, with its length and dimensions supplied
        /// separately, so those values must describe what the VARIANT actually holds. The converted
        /// buffer comes back as another VARIANT, together with the length, width and height the
        /// component reports for it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FormatImage([In()] int lInFormat, [In()] [MarshalAs(UnmanagedType.Struct)] object vtInBuffer, [In()] int lInBufferLength, [In()] int lInWidth, [In()] int lInHeight, [In()] int lOutFormat, [In()] double dOption, [MarshalAs(UnmanagedType.Struct)] out object pvtOutBuffer, out int plOutBufferLength, out int plOutWidth, out int plOutHeight);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetAngle(out int plAngle);
        
        /// <summary>
        /// The out VARIANT is unwrapped by the runtime into whatever managed type matches the
        /// VARIANT the component returns, so callers must check its type before casting.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetDateTime([MarshalAs(UnmanagedType.Struct)] out object pvtDateTime);
        
        /// <summary>
        /// One lConfig selector yields up to three integers plus a VARIANT; SetDeviceConfig takes
        /// the same shape of arguments as input.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetDeviceConfig([In()] int lConfig, out int plValue1, out int plValue2, out int plValue3, [MarshalAs(UnmanagedType.Struct)] out object pvtValues);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetVersion([In()] int lType, [MarshalAs(UnmanagedType.BStr)] out string pBstrVersion);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetVolume(out int plVolume);
        
        /// <summary>
        /// Two BSTR inputs select the target, and the component writes a connection identifier into
        /// plConnectionID.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Open([In()] [MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSerialNumber, out int plConnectionID);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Reboot([In()] int lOption);
        
        /// <summary>
        /// The payload is a VARIANT, and its size is passed separately in lSize instead of being
        /// derived from the payload.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SendRS422([In()] [MarshalAs(UnmanagedType.Struct)] object data, [In()] int lSize);
        
        /// <summary>
        /// Two independent data and bit-count pairs are sent in one call; each lNumOfBits value
        /// goes with the VARIANT just before it.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SendWiegand([In()] int lMode, [In()] [MarshalAs(UnmanagedType.Struct)] object vData1, [In()] int lNumOfBits1, [In()] [MarshalAs(UnmanagedType.Struct)] object vData2, [In()] int lNumOfBits2);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetAngle([In()] int lAngle);
        
        /// <summary>
        /// Mirrors GetDateTime by taking the value as a VARIANT, so the managed type passed decides
        /// which VARIANT type the component receives.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetDateTime([MarshalAs(UnmanagedType.Struct)] object vDateTime);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetDefaults([In()] int lType);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetDeviceConfig([In()] int lConfig, [In()] int lValue1, [In()] int lValue2, [In()] int lValue3, [In()] [MarshalAs(UnmanagedType.Struct)] object vtInParams);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetGPO([In()] int lPort, [In()] int lState, [In()] int lDuration);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetNetwork([In()] int lMode, [MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSubnet, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrGateway);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetPowerLed([In()] int lColorType, [In()] int lBlink, [In()] int lDuration);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetRelay(int lRelayPort, int lTimeout);
        
        /// <summary>
        /// Both the current and the new user name and password are sent, so the component can check
        /// the old credentials before it applies the new ones.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetUserInfo([In()] int lUserType, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrOldUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrOldPassword, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrNewUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrNewPassword);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetVolume([In()] int lVolume);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int StartFaceCapture([In()] int lType);
        
        /// <summary>
        /// Five integer options are passed through unchanged. The call returns only an int, so any
        /// captured data has to reach the caller some other way.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int StartIrisCapture([In()] int lPurpose, [In()] int lWhichEye, [In()] int lFEDLevel, [In()] int lTimeout, [In()] int lAuditFace);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int StopFaceCapture([In()] int lCaptureImageType, [In()] int lStrobe);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int StopIrisCapture();
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int UpdateVoiceMessage([In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In()] int lMessageIndex, [In()] int lLangaugeIndex);
        
        /// <summary>
        /// Takes its own address and serial number, the same kind of inputs Open uses, together
        /// with two file paths, and does not take a connection identifier.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Upgrade([In()] [MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSerialNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string bstriCamSoftwareFilePath, [In()] [MarshalAs(UnmanagedType.BStr)] string bstriCamFileSysFilePath);

        /// <summary>
        /// Adding a handler makes the runtime connect to the component's event source through the
        /// interface named in ComSourceInterfaces, and removing the last handler disconnects it.
        /// The handler is invoked from COM, so it may run on a different thread from the one that
        /// subscribed.
        /// </summary>
        public virtual extern event _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler OnGetLiveFaceImage;

        public virtual extern event _IiCamDeviceControlEvents_OnGetFaceImageEventHandler OnGetFaceImage;

        public virtual extern event _IiCamDeviceControlEvents_OnGetIrisImageEventHandler OnGetIrisImage;

        public virtual extern event _IiCamDeviceControlEvents_OnGetStatusEventHandler OnGetStatus;

        public virtual extern event _IiCamDeviceControlEvents_OnGetKeypadEventHandler OnGetKeypad;

        public virtual extern event _IiCamDeviceControlEvents_OnGetWiegandEventHandler OnGetWiegand;

        public virtual extern event _IiCamDeviceControlEvents_OnGetRangeEventHandler OnGetRange;

        public virtual extern event _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler OnGetFunctionKey;

        /// <summary>
        /// Like the other events, it is raised only by the component; nothing in this class ever
        /// fires it.
        /// </summary>
        public virtual extern event _IiCamDeviceControlEvents_OnGetGPIEventHandler OnGetGPI;
    }
}
