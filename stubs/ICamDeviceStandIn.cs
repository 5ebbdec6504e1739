// STAND-IN for the iris camera's COM server, a device these machines lack. It is created by its
// ProgID, as on Windows, and reached through the interop library's own interfaces. Its events go
// through the interop's event provider and sink helper, as a COM object's would, and are raised
// on the capturing thread's message loop. The scene in front of the camera is the folder named by
// ICAM7000_SCENE: right.png and left.png are the eyes, face.png the face in the live preview.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace iCAM7000DeviceLib
{
    /// <summary>
    /// An interface other than the events interface gets a null connection point and a normal
    /// return here, where a COM FindConnectionPoint fails with CONNECT_E_NOCONNECTION.
    /// </summary>
    [ProgId("iCAM7000DeviceLib.iCamDeviceControl")]
    public class ICamDeviceStandIn : iCamDeviceControl, IConnectionPointContainer, IConnectionPoint
    {
        const int IS_ERROR_SOCKET = -2080374781;
        const int IS_ERROR_TIMEOUT = -2080374775;
        const int PreviewType = 2, PreviewWidth = 240, PreviewHeight = 320;
        const int IrisWidth = 640, IrisHeight = 480;
        const int TicksBeforeEyes = 5;

        int m_lConnectionID;
        static int s_lLastConnectionID;
        _IiCamDeviceControlEvents_Event m_events;
        readonly Dictionary<int, _IiCamDeviceControlEvents> m_sinks = new Dictionary<int, _IiCamDeviceControlEvents>();
        int m_nLastCookie;

        Timer m_timer;
        DateTime m_dtDeadline;
        int m_nTicks;
        byte[] m_rgbRight, m_rgbLeft, m_rgbFace;
        bool m_fEyesPresent;

        public int Open(string bstrIPAddress, string bstrSerialNumber, out int plConnectionID)
        {
            plConnectionID = 0;
            IPAddress address;
            // The device is attached to this machine: only a loopback address reaches it.
            if (bstrIPAddress != "localhost" && !(IPAddress.TryParse(bstrIPAddress, out address) && IPAddress.IsLoopback(address)))
                return IS_ERROR_SOCKET;
            m_lConnectionID = plConnectionID = ++s_lLastConnectionID;
            return 0;
        }

        public int Close()
        {
            StopIrisCapture();
            m_lConnectionID = 0;
            return 0;
        }

        public int GetVersion(int lType, out string pBstrVersion)
        {
            pBstrVersion = string.Format("stand-in 1.0.{0}", lType);
            return 0;
        }

        public int SetVolume(int lVolume)
        {
            return 0;
        }

        public int ControlIndicator(int lVoiceMessageIndex, int lVFDMessageIndex, int lIndicatorType)
        {
            return 0;
        }

        public int StartIrisCapture(int lPurpose, int lWhichEye, int lFEDLevel, int lTimeout, int lAuditFace)
        {
            if (m_lConnectionID == 0)
                return IS_ERROR_SOCKET;
            StopIrisCapture();
            string stScene = Environment.GetEnvironmentVariable("ICAM7000_SCENE") ?? "";
            m_rgbRight = (lWhichEye & 1) != 0 ? ReadScene(Path.Combine(stScene, "right.png"), IrisWidth, IrisHeight, true) : null;
            m_rgbLeft = (lWhichEye & 2) != 0 ? ReadScene(Path.Combine(stScene, "left.png"), IrisWidth, IrisHeight, true) : null;
            m_fEyesPresent = ((lWhichEye & 1) == 0 || m_rgbRight != null) && ((lWhichEye & 2) == 0 || m_rgbLeft != null);
            m_rgbFace = ReadScene(Path.Combine(stScene, "face.png"), PreviewWidth, PreviewHeight, false);
            m_dtDeadline = DateTime.Now.AddMilliseconds(lTimeout);
            m_nTicks = 0;
            // A Windows Forms timer ticks on this thread's message loop, where the caller waits.
            m_timer = new Timer();
            m_timer.Interval = 100;
            m_timer.Tick += OnTick;
            m_timer.Start();
            return 0;
        }

        public int StopIrisCapture()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
            return 0;
        }

        void OnTick(object sender, EventArgs e)
        {
            int lConnectionID = m_lConnectionID;
            if (m_rgbFace != null)
                foreach (_IiCamDeviceControlEvents sink in Sinks())
                    sink.OnGetLiveFaceImage(lConnectionID, PreviewType, m_rgbFace);
            if (m_timer == null)
                return;
            if (m_fEyesPresent && ++m_nTicks >= TicksBeforeEyes)
            {
                StopIrisCapture();
                foreach (_IiCamDeviceControlEvents sink in Sinks())
                    sink.OnGetIrisImage(lConnectionID, 0, 0, m_rgbRight, 0, m_rgbLeft, null);
            }
            else if (DateTime.Now >= m_dtDeadline)
            {
                StopIrisCapture();
                foreach (_IiCamDeviceControlEvents sink in Sinks())
                    sink.OnGetIrisImage(lConnectionID, IS_ERROR_TIMEOUT, 0, null, 0, null, null);
            }
        }

        List<_IiCamDeviceControlEvents> Sinks()
        {
            return new List<_IiCamDeviceControlEvents>(m_sinks.Values);
        }

        /// <summary>
        /// The picture scaled to width x height: 8-bit gray, or 24-bit in Format24bppRgb's byte
        /// order. Null when the scene lacks it.
        /// </summary>
        static byte[] ReadScene(string stFile, int width, int height, bool fGray)
        {
            if (!File.Exists(stFile))
                return null;
            using (Image source = Image.FromFile(stFile))
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.DrawImage(source, 0, 0, width, height);
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] rgb = new byte[data.Stride * height];
                Marshal.Copy(data.Scan0, rgb, 0, rgb.Length);
                bitmap.UnlockBits(data);
                byte[] result = new byte[width * height * (fGray ? 1 : 3)];
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        int i = y * data.Stride + x * 3;
                        if (fGray)
                            result[y * width + x] = (byte)((rgb[i] * 114 + rgb[i + 1] * 587 + rgb[i + 2] * 299) / 1000);
                        else
                            Array.Copy(rgb, i, result, (y * width + x) * 3, 3);
                    }
                return result;
            }
        }

        // Events: handed to the interop's provider, created as the runtime creates it for a COM
        // object, with this object as its connection point container.
        _IiCamDeviceControlEvents_Event Events
        {
            get
            {
                if (m_events == null)
                {
                    ComEventInterfaceAttribute attr = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                        typeof(_IiCamDeviceControlEvents_Event), typeof(ComEventInterfaceAttribute));
                    m_events = (_IiCamDeviceControlEvents_Event)Activator.CreateInstance(attr.EventProvider,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                }
                return m_events;
            }
        }

        public event _IiCamDeviceControlEvents_OnGetLiveFaceImageEventHandler OnGetLiveFaceImage
        { add { Events.OnGetLiveFaceImage += value; } remove { Events.OnGetLiveFaceImage -= value; } }
        public event _IiCamDeviceControlEvents_OnGetFaceImageEventHandler OnGetFaceImage
        { add { Events.OnGetFaceImage += value; } remove { Events.OnGetFaceImage -= value; } }
        public event _IiCamDeviceControlEvents_OnGetIrisImageEventHandler OnGetIrisImage
        { add { Events.OnGetIrisImage += value; } remove { Events.OnGetIrisImage -= value; } }
        public event _IiCamDeviceControlEvents_OnGetStatusEventHandler OnGetStatus
        { add { Events.OnGetStatus += value; } remove { Events.OnGetStatus -= value; } }
        public event _IiCamDeviceControlEvents_OnGetKeypadEventHandler OnGetKeypad
        { add { Events.OnGetKeypad += value; } remove { Events.OnGetKeypad -= value; } }
        public event _IiCamDeviceControlEvents_OnGetWiegandEventHandler OnGetWiegand
        { add { Events.OnGetWiegand += value; } remove { Events.OnGetWiegand -= value; } }
        public event _IiCamDeviceControlEvents_OnGetRangeEventHandler OnGetRange
        { add { Events.OnGetRange += value; } remove { Events.OnGetRange -= value; } }
        public event _IiCamDeviceControlEvents_OnGetFunctionKeyEventHandler OnGetFunctionKey
        { add { Events.OnGetFunctionKey += value; } remove { Events.OnGetFunctionKey -= value; } }
        public event _IiCamDeviceControlEvents_OnGetGPIEventHandler OnGetGPI
        { add { Events.OnGetGPI += value; } remove { Events.OnGetGPI -= value; } }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(_IiCamDeviceControlEvents).GUID ? this : null;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_nLastCookie;
            // A null sink is stored here, where a COM Advise returns E_POINTER, and a sink that
            // lacks the events interface throws InvalidCastException from the cast instead of
            // giving CONNECT_E_CANNOTCONNECT.
            m_sinks.Add(pdwCookie, (_IiCamDeviceControlEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is silently ignored here, where a COM Unadvise fails with
            // CONNECT_E_NOCONNECTION.
            m_sinks.Remove(dwCookie);
        }

        // Not reached by this program.
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        /// <summary>
        /// These connection point methods throw NotImplementedException. A COM connection point
        /// instead returns the IID of its outgoing interface, its container, and an enumerator over
        /// its current connections.
        /// </summary>
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
        public int DisplayText(string bstrMessage) { throw new NotImplementedException(); }
        public int FormatImage(int lInFormat, object vtInBuffer, int lInBufferLength, int lInWidth, int lInHeight, int lOutFormat, double dOption, out object pvtOutBuffer, out int plOutBufferLength, out int plOutWidth, out int plOutHeight) { throw new NotImplementedException(); }
        public int GetAngle(out int plAngle) { throw new NotImplementedException(); }
        public int GetDateTime(out object pvtDateTime) { throw new NotImplementedException(); }
        public int GetDeviceConfig(int lConfig, out int plValue1, out int plValue2, out int plValue3, out object pvtValues) { throw new NotImplementedException(); }
        public int GetVolume(out int plVolume) { throw new NotImplementedException(); }
        public int Reboot(int lOption) { throw new NotImplementedException(); }
        public int SendRS422(object data, int lSize) { throw new NotImplementedException(); }
        public int SendWiegand(int lMode, object vData1, int lNumOfBits1, object vData2, int lNumOfBits2) { throw new NotImplementedException(); }
        public int SetAngle(int lAngle) { throw new NotImplementedException(); }
        public int SetDateTime(object vDateTime) { throw new NotImplementedException(); }
        public int SetDefaults(int lType) { throw new NotImplementedException(); }
        public int SetDeviceConfig(int lConfig, int lValue1, int lValue2, int lValue3, object vtInParams) { throw new NotImplementedException(); }
        public int SetGPO(int lPort, int lState, int lDuration) { throw new NotImplementedException(); }
        public int SetNetwork(int lMode, string bstrIPAddress, string bstrSubnet, string bstrGateway) { throw new NotImplementedException(); }
        public int SetPowerLed(int lColorType, int lBlink, int lDuration) { throw new NotImplementedException(); }
        public int SetRelay(int lRelayPort, int lTimeout) { throw new NotImplementedException(); }
        public int SetUserInfo(int lUserType, string bstrOldUserName, string bstrOldPassword, string bstrNewUserName, string bstrNewPassword) { throw new NotImplementedException(); }
        public int StartFaceCapture(int lType) { throw new NotImplementedException(); }
        public int StopFaceCapture(int lCaptureImageType, int lStrobe) { throw new NotImplementedException(); }
        public int UpdateVoiceMessage(string bstrFileName, int lMessageIndex, int lLangaugeIndex) { throw new NotImplementedException(); }
        public int Upgrade(string bstrIPAddress, string bstrSerialNumber, string bstriCamSoftwareFilePath, string bstriCamFileSysFilePath) { throw new NotImplementedException(); }
    }
}
