/*
 * Opens and closes the iCAM connection through a COM control created by ProgID. ConnectDevice
 * checks the address, closes any open connection through DisconnectDevice, and creates the control
 * and hooks its events only the first time. It then calls Open and, on success, sets m_fConnected
 * and builds DeviceInfo. Both methods share camDeviceControl, m_hDevice and m_fConnected, and
 * DisconnectDevice calls Close only while m_fConnected is set.
 */
namespace CalveRio.EPIBuilder.CybeNex
{
    using System;

    using EPIUtils;
    using iCAM7000DeviceLib;

    internal partial class Device
    {
        /// <summary>
        /// ProgID for CreateObject, so the COM class must be registered on the machine for the
        /// control to be created.
        /// </summary>
        private const string progIdDeviceControl = "iCAM7000DeviceLib.iCamDeviceControl";

        /// <summary>
        /// Opens the device at the address, closing any connection that is open first.
        /// The device control is created once and its events stay hooked to this object.
        /// </summary>
        private void ConnectDevice(string stIPAddress)
        {
            Log.Write("iCAM7000: ConnectDevice: {0}", stIPAddress);

            if (string.IsNullOrEmpty(stIPAddress))
                throw new Exception(Strings.ErrNoIPAddress);

            // DisconnectDevice does nothing when no connection is open, so this is harmless on a
            // first connect.
            DisconnectDevice();

            // Handlers are added only when the control is created, so repeated connects never
            // attach them twice.
            if (camDeviceControl == null)
            {
                camDeviceControl = (iCamDeviceControl)Microsoft.VisualBasic.Interaction.CreateObject(progIdDeviceControl);
                camDeviceControl.OnGetIrisImage += new _IiCamDeviceControlEvents_OnGetIrisImageEventHandler(OnGetIrisImage);
                camDeviceControl.OnGetStatus += new _IiCamDeviceControlEvents_OnGetStatusEventHandler(OnGetStatus);
                camDeviceControl.OnGetLiveFaceImage += new _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler(OnGetLiveFaceImage);
                camDeviceControl.OnGetFaceImage += new _IiCamDeviceControlEvents_OnGetFaceImageEventHandler(OnGetFaceImage);
            }

            // Open returns the device handle through m_hDevice, and any nonzero return is an SDK
            // error code.
            int ret = camDeviceControl.Open(stIPAddress, "", out m_hDevice);
            if (ret != 0)
            {
                Log.Write("iCAM7000: Open: Error 0x{0:X}", ret);
                // IcamException turns the code into a readable message, which is wrapped under the
                // connect error.
                ErrorUtils.ThrowWrapMessage(Strings.ErrConnectDevice, new IcamException(ret));
            }

            // DisconnectDevice reads this flag to decide whether to call Close.
            m_fConnected = true;
            // Any version the open device will not report is left null.
            DeviceInfo = new DeviceInfoWrapper(camDeviceControl, stIPAddress);
        }

        /// <summary>
        /// Closes the connection, if there is one.
        /// </summary>
        public void DisconnectDevice()
        {
            if (m_fConnected)
            {
                Log.Write("iCAM7000: DisconnectDevice");
                camDeviceControl.Close();
                m_fConnected = false;
                // -1 marks that no device handle is held.
                m_hDevice = -1;
            }
        }
    }
}
