namespace iCAM7000DeviceLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The managed face of the source interface: adding a handler to one of these events makes
    /// the runtime create the event provider named here, which advises a sink on the device.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden), ComEventInterface(typeof(_IiCamDeviceControlEvents), typeof(_IiCamDeviceControlEvents_EventProvider))]
    public interface _IiCamDeviceControlEvents_Event
    {
        event _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler OnGetLiveFaceImage;
        event _IiCamDeviceControlEvents_OnGetFaceImageEventHandler OnGetFaceImage;
        event _IiCamDeviceControlEvents_OnGetIrisImageEventHandler OnGetIrisImage;
        event _IiCamDeviceControlEvents_OnGetStatusEventHandler OnGetStatus;
        event _IiCamDeviceControlEvents_OnGetKeypadEventHandler OnGetKeypad;
        event _IiCamDeviceControlEvents_OnGetWiegandEventHandler OnGetWiegand;
        event _IiCamDeviceControlEvents_OnGetRangeEventHandler OnGetRange;
        event _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler OnGetFunctionKey;
        event _IiCamDeviceControlEvents_OnGetGPIEventHandler OnGetGPI;
    }
}
