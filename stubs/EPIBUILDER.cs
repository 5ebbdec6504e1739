// STAND-IN for the host's EPIBUILDER type library, which only the host program supplies and
// which these machines lack: the driver and callback interfaces, the enums the plug-in names,
// GAImage, GAError, EPILicense (always refuses) and EPIDeviceInfo.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace EPIBUILDER
{
    public enum EPICapAbout
    {
        EPICAP_ABOUT_DLLFILENAME,
        EPICAP_ABOUT_VERSION,
        EPICAP_ABOUT_MFGNAME
    }

    public enum EPIDriverCapabilities
    {
        EPIDC_CAN_SCAN_DEVICE,
        EPIDC_SUPPORTS_CROPIMAGE,
        EPIDC_SUPPORTS_EVENTS,
        EPIDC_SUPPORTS_FLIP,
        EPIDC_SUPPORTS_FRAMERATE,
        EPIDC_SUPPORTS_FREEZE,
        EPIDC_SUPPORTS_GETIMAGE_BMP,
        EPIDC_SUPPORTS_GETIMAGE_BINARY,
        EPIDC_SUPPORTS_GETIMAGE_DIB,
        EPIDC_SUPPORTS_GETIMAGE_JPEG,
        EPIDC_SUPPORTS_GETIMAGE_TIFF,
        EPIDC_SUPPORTS_GETIMAGE_MULTIPLE_FACES,
        EPIDC_SUPPORTS_IMAGERESOLUTION,
        EPIDC_SUPPORTS_USER_INTERACTION_DLGS,
        EPIDC_SUPPORTS_VLPNA,
        EPIDC_SUPPORTS_QUALITY,
        EPIDC_UNIDIRECTIONAL_EVENTS,
        EPIDC_SUPPORTS_GETIMAGE_LIST,
        EPIDC_CAPTURE_ISO_COMPLIANT_IMAGERY,
        EPIDC_SUPPORTS_MULTIPLE_IRIS_AREAS,
        EPIDC_BINARY_TEMPLATE_INFORMATION
    }

    public enum EPICapAspectRatio { }

    public enum EPICapCropBox { }

    public enum EPICapUserLevel { }

    public enum eCapUIReturnCode
    {
        EPICAP_UI_CANCEL = unchecked((int)0x80040301)
    }

    public enum EPIEventType
    {
        EPIEVT_ERROR
    }

    public enum EPIBioBIRPurpose
    {
        NONE,
        VERIFY,
        IDENTIFY,
        ENROLL,
        AUDIT
    }

    public enum ImageFormat
    {
        BMP,
        JPEG
    }

    /// <summary>The driver as the host sees it.</summary>
    public interface IEPICaptureDriver
    {
        void CameraAdjustBrightness(int lDeviceInfo, int nAmount);
        void CameraAdjustContrast(int lDeviceInfo, int nAmount);
        void CameraAdjustHue(int lDeviceInfo, int nAmount);
        void CameraAdjustSaturation(int lDeviceInfo, int nAmount);
        void CameraFloodlights(int lDeviceInfo, bool fOn);
        void CameraFocusIn(int lDeviceInfo, int nAmount);
        void CameraFocusOut(int lDeviceInfo, int nAmount);
        void CameraPanLeft(int lDeviceInfo, int nAmount);
        void CameraPanRight(int lDeviceInfo, int nAmount);
        void CameraTiltDown(int lDeviceInfo, int nAmount);
        void CameraTiltUp(int lDeviceInfo, int nAmount);
        void CameraUseFlash(int lDeviceInfo, bool fUseFlash);
        void CameraZoomIn(int lDeviceInfo, int nAmount);
        void CameraZoomOut(int lDeviceInfo, int nAmount);
        void Clear(int lDeviceInfo);
        void GetCropRect(int lDeviceInfo, out int plLeft, out int plTop, out int plRight, out int plBottom);
        int GetDIB(int lDeviceInfo, int index);
        int GetJPEG(int lDeviceInfo, int index);
        void LiveVideo(int lDeviceInfo, bool fLiveVideo);
        void SetAspectRatio(int lDeviceInfo, int lWidth, int lHeight, EPICapAspectRatio AspectCropWin);
        void SetCameraAutoFocus(int lDeviceInfo, bool fAutoFocus);
        void SetCropRect(int lDeviceInfo, int lLeft, int lTop, int lRight, int lBottom, EPICapCropBox CropBoxOption);
        void Capture(int lDeviceInfo);
        void CaptureUI(int lDeviceInfo, int hwndParent, string stCaption, bool fCropImage);
        void CloseDevice(int lDeviceInfo);
        void ConfigureUI(string stDeviceName, int hwndParent, string stCaption, int lConfigOptions, EPICapUserLevel UserLevel);
        object GetImage(int lDeviceInfo, int index);
        void Hide(int lDeviceInfo);
        void Show(int lDeviceInfo);
        void Unfreeze(int lDeviceInfo);
        void Freeze(int lDeviceInfo);
        string get_About(EPICapAbout aboutWhat);
        int get_CanReturnImageFormats(int lDeviceInfo);
        string get_DeviceName(int index);
        int DeviceCount { get; }
        bool get_IsDriverCapable(int lDeviceInfo, EPIDriverCapabilities devCap);
        int InitDevice(string stDeviceName, int hWnd, IEPICaptureCallback pCallback);
        object DriverExtraData { set; }
        EPIDeviceInfo DeviceInfo { get; }
        string DriverName { get; }
        string DriverNameShort { get; }
    }

    /// <summary>The host's side of driver events.</summary>
    public interface IEPICaptureCallback
    {
        void CaptureEvent(IEPICaptureDriver pDriver, EPIEventType eventType, string stMessage);
    }

    /// <summary>What the host shows about a connected device.</summary>
    public class EPIDeviceInfo
    {
        public string Address { get; set; }
        public string SDKVersion { get; set; }
        public string DeviceVersion { get; set; }
        public string CompatibleVersion { get; set; }
        public string FoundationVersion { get; set; }
    }

    public interface IGAImage
    {
        void SetImageData(int hMem, int lSize, int lFormat, int lOption);
        void WriteToMem(out int phMem, out int plSize, int lFormat, int lBitsPerPixel, int lOption1, int lOption2, int lOption3);
        void GetBitDepth(out int plBitsPerPixel);
    }

    public interface GAImage : IGAImage
    {
    }

    /// <summary>
    /// Keeps an image's encoded bytes. Memory crosses in kernel32 global handles: SetImageData
    /// takes one over (copies and frees it), WriteToMem hands a new one to the caller.
    /// </summary>
    public class GAImageClass : GAImage
    {
        byte[] m_rgbData;
        ImageFormat m_format;

        public void SetImageData(int hMem, int lSize, int lFormat, int lOption)
        {
            IntPtr h = new IntPtr(hMem);
            m_rgbData = new byte[lSize];
            Marshal.Copy(Kernel32.GlobalLock(h), m_rgbData, 0, lSize);
            Kernel32.GlobalUnlock(h);
            Kernel32.GlobalFree(h);
            m_format = (ImageFormat)lFormat;
        }

        /// <summary>The last three options are not used by this stand-in.</summary>
        public void WriteToMem(out int phMem, out int plSize, int lFormat, int lBitsPerPixel, int lOption1, int lOption2, int lOption3)
        {
            byte[] data = m_rgbData;
            if ((ImageFormat)lFormat != m_format)
            {
                using (Image image = Decode())
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, (ImageFormat)lFormat == ImageFormat.JPEG ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Bmp);
                    data = ms.ToArray();
                }
            }
            IntPtr h = Kernel32.GlobalAlloc(0, new UIntPtr((uint)data.Length));
            Marshal.Copy(data, 0, Kernel32.GlobalLock(h), data.Length);
            Kernel32.GlobalUnlock(h);
            phMem = (int)h;
            plSize = data.Length;
        }

        public void GetBitDepth(out int plBitsPerPixel)
        {
            using (Image image = Decode())
            {
                plBitsPerPixel = Image.GetPixelFormatSize(image.PixelFormat);
            }
        }

        Image Decode()
        {
            return Image.FromStream(new MemoryStream(m_rgbData));
        }

        static class Kernel32
        {
            [DllImport("kernel32.dll")]
            public static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);
            [DllImport("kernel32.dll")]
            public static extern IntPtr GlobalLock(IntPtr hMem);
            [DllImport("kernel32.dll")]
            public static extern bool GlobalUnlock(IntPtr hMem);
            [DllImport("kernel32.dll")]
            public static extern IntPtr GlobalFree(IntPtr hMem);
        }
    }

    public interface IGAError
    {
        void Initialize();
        void SetLogOptions(int lOptions, string stLogFile);
        void TraceMessage(int lLevel, string stMessage);
    }

    /// <summary>The host's trace: to the file SetLogOptions names, else to standard error.</summary>
    public class GAError : IGAError
    {
        string m_stLogFile;

        public void Initialize()
        {
            m_stLogFile = null;
        }

        public void SetLogOptions(int lOptions, string stLogFile)
        {
            m_stLogFile = stLogFile;
        }

        public void TraceMessage(int lLevel, string stMessage)
        {
            if (m_stLogFile != null)
                File.AppendAllText(m_stLogFile, stMessage + Environment.NewLine);
            else
                Console.Error.WriteLine(stMessage);
        }
    }

    public interface IEPILicense
    {
        void SetLicenseFileSecondary(int lProduct, string stLicenseFile, string stKey, string stHash);
    }

    /// <summary>The host's licence check. This stand-in has no keys: it refuses every licence.</summary>
    public class EPILicense : IEPILicense
    {
        public void SetLicenseFileSecondary(int lProduct, string stLicenseFile, string stKey, string stHash)
        {
            throw new COMException(string.Format("No valid licence in {0}: this stand-in of the host refuses every licence.", stLicenseFile));
        }
    }
}
