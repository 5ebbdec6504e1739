namespace iCAM7000DeviceLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface: the device's methods and its events in one type, created through
    /// iCamDeviceControlClass.
    /// </summary>
    [ComImport, Guid("D13E694F-ED47-47CA-A772-6BE6F121A5EE"), CoClass(typeof(iCamDeviceControlClass))]
    public interface iCamDeviceControl : IiCamDeviceControl, _IiCamDeviceControlEvents_Event
    {
    }
}
