namespace CalveRio.EPIBuilder.CybeNex
{
    using EPIBUILDER;
    using iCAM7000DeviceLib;

    /// <summary>
    /// The host's device information, filled from a connected device.
    /// </summary>
    internal class DeviceInfoWrapper
    {
        public EPIDeviceInfo DeviceInfo;

        public DeviceInfoWrapper(IiCamDeviceControl device, string stIPAddress)
        {
            DeviceInfo = new EPIDeviceInfo();
            DeviceInfo.Address = stIPAddress;
            DeviceInfo.SDKVersion = GetVersion(device, VersionInfoType.IS_DEV_VER_SDK);
            DeviceInfo.DeviceVersion = GetVersion(device, VersionInfoType.IS_DEV_VER_ICAMSW);
            DeviceInfo.CompatibleVersion = GetVersion(device, VersionInfoType.IS_DEV_VER_ICAMSW_COMPAT);
            DeviceInfo.FoundationVersion = GetVersion(device, VersionInfoType.IS_DEV_VER_FS);
        }

        // Returns null for a version the device does not report
        private static string GetVersion(IiCamDeviceControl device, int nType)
        {
            string stVersion;
            return (device.GetVersion(nType, out stVersion) == 0) ? stVersion : null;
        }
    }
}
