/*
 * A COM-visible iris capture driver that the host application drives through IEPICaptureDriver.
 * The constructor sets the UI culture from a registry language value, creates the settings and the
 * Device wrapper, and subscribes to the device's live-image and error events. InitDevice has to
 * run before any capture: it checks the license, stores the host callback, reloads the settings,
 * and creates a new IrisInfoSet that it shares with the Device. When InitDevice is given a window
 * handle, it opens the device in live mode so frames are drawn into that window. Capture and
 * CaptureUI then run against the Device, GetImage reads results back from the shared set by index,
 * and CloseDevice drops the window handle and closes the device.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using EPIBUILDER;
using EPIUtils;
using EPIIrisInfoLib;
using Microsoft.Win32;
using EPIWinAPI;

namespace CalveRio.EPIBuilder.CybeNex
{
#region Plugin object

[Guid("6A180BB1-B133-4b7b-A3E4-0BA6C3491ED4")]
[ProgId("EPIBUILDER.EPICAPUI_IrisIDiCAM7000Iris")]
[ClassInterface(ClassInterfaceType.None)]
public class IrisPlugin : IEPICaptureDriver
{
    ////////////////////////////////////////////////////////////////////////////////
    #region Private fields

    public const string ShortName = "EPICAPUI_IrisIDiCAM7000Iris";

    // Commonly used global interfaces

    EPIDebugLog Log;                            // Log for all diagnostic messages
    IEPILicense License;                        // License check
    IEPIIrisSettings Settings;                  // Configurable settings

    // Plugin-specific members

    Device Device;                              // iCAM SDK device
    IEPICaptureCallback CaptureCallback;        // Callback function
    /// <summary>
    /// The Device receives this same instance in InitDevice, and the capture form receives it in
    /// CaptureUI. InitDevice replaces it with a new set each session; before the first InitDevice
    /// it is null.
    /// </summary>
    IrisInfoSet Irises;                         // IrisInfo images from last capture
    IntPtr CaptureHwnd = IntPtr.Zero;           // Window handle for live video preview
    /// <summary>
    /// InitDevice sets this field, and both device event handlers check it, acting only in live
    /// mode.
    /// </summary>
    CaptureMode CurrentMode = CaptureMode.none; // Current action

    enum CaptureMode
    {
        none,               // Not initialized
        live,               // InitDevice with HWND (live video preview)
        dialog              // CaptureUI configuration dialog
    }


    #endregion // Private fields


    ////////////////////////////////////////////////////////////////////////////////
    #region Constructor

    public IrisPlugin()
    {
        // The proper place to initialize each capture session is InitDevice.

        // Specify debug log in the trace log to differentiate different EPI plugins
        Log = new EPIDebugLog ("EPICaptureTraceLog");

        // Initialize UI resources for internationalization (I18N)
        Log.Write ("iCAM7000Iris: Creating...");
        // The current-user key is read first, and the machine key is the fallback when that value
        // is missing or empty. Only "FR", in any letter case, selects fr-CA; every other value,
        // including no value at all, selects en-US.
        try
        {
            // Query registry to find out system-wide default language (non-Win7)
            string stLanguage = (string) Registry.GetValue (@"HKEY_CURRENT_USER\SOFTWARE\CalveRio Systems\EPIBUILDER\6", "Language", null);
            if (stLanguage == null || stLanguage == "") stLanguage = (string) Registry.GetValue (@"HKEY_LOCAL_MACHINE\SOFTWARE\CalveRio Systems\EPIBUILDER\6", "Language", null);
            if (stLanguage != null && stLanguage.ToUpper () == "FR")
                Thread.CurrentThread.CurrentUICulture = new CultureInfo ("fr-CA");
            else
                Thread.CurrentThread.CurrentUICulture = new CultureInfo ("en-US");
        }
        catch (Exception ex)
        {
            // Any registry or culture failure is logged and then rethrown, so the plugin object is
            // not constructed.
            Log.Write (ex);
            throw;
        }

        // Instantiate all sub-objects
        Settings = new EPIIrisSettings ();
        Irises = null;                          // Created in InitDevice after reading settings
        Device = new Device ();
        Device.Log = Log;
        // The handlers are attached once for the plugin's lifetime; on each call they use
        // CurrentMode to decide whether to act.
        Device.LiveImage += new Device.LiveImageEventHandler (Device_LiveImage);
        Device.Error += new Device.ErrorHandler (Device_Error);
    }

    #endregion // End constructor


    ////////////////////////////////////////////////////////////////////////////////
    #region Private methods

    private void CheckLicense ()
    {
        // The license object is created on the first call and reused by later InitDevice calls.
        if (License == null) License = new EPILicense ();
        // The license file path is built from the install location stored in the machine registry
        // and registered as a secondary license file.
        string stInstalled = (string) Registry.GetValue (@"HKEY_LOCAL_MACHINE\SOFTWARE\CalveRio Systems\EPIBUILDER\6\Installed", "Location", null);
        string stLicPath = Path.Combine (stInstalled, "CybeNex.lic");
        License.SetLicenseFileSecondary (85, stLicPath,
            "LICENSE_KEY_PLACEHOLDER", "LICENSE_HASH_PLACEHOLDER");
    }

    /// <summary>Perform an iCAM SDK capture operation.</summary>
    void DoCapture ()
    {
        Log.Write ("iCAM7000Iris: DoCapture");
        try
        {
            // Without a live session the device is not open yet: open it here.
            if (CurrentMode != CaptureMode.live)
                Device.InitIrisDevice (Settings);
            // The eye selection and purpose come from the settings loaded in InitDevice or merged
            // through DriverExtraData; the purpose is cast to EPIBioBIRPurpose.
            Device.DoIrisCapture (Settings.WhichEyes, (EPIBioBIRPurpose) Settings.Purpose);
        }
        catch (Exception ex)
        {
            // Any failure, including a failure to open the device, is passed to
            // ErrorUtils.ThrowWrapMessage together with the localized iris-capture error string.
            ErrorUtils.ThrowWrapMessage (Strings.ErrCaptureIrisGeneral, ex);
        }
    }

    /// <summary>Cross-thread invokable method to draw live images</summary>
    /// <param name="image">The live image</param>
    private void DisplayLiveImage (Image image)
    {
        // A frame is dropped when there is no image or no preview window, for example after
        // CloseDevice has cleared the handle.
        if (image != null && CaptureHwnd != IntPtr.Zero)
        {
            Graphics g = Graphics.FromHwnd (CaptureHwnd);

            // Determine destination rectangle to center the scaled image
            DLLUser32.RECT destRect = new DLLUser32.RECT ();
            DLLUser32.GetClientRect (CaptureHwnd, ref destRect);
            Size sDest = destRect.Size;
            // The image is scaled to fit the client area and then centered using integer division.
            // If the scaled size is 360x480 in a 640x480 client, it is drawn at x = (640 - 360) /
            // 2 = 140 and y = 0.
            Size sScale = ImageUtils.ShrinkAspectRatio (destRect.Size, image.Size);

            // Draw the image centered in the window
            g.DrawImage (image,
                (sDest.Width - sScale.Width) / 2, (sDest.Height - sScale.Height) / 2,
                sScale.Width, sScale.Height);
            // A Graphics object is created for each frame and released here, so none is held
            // between frames.
            g.Dispose ();
        }
    }

    #endregion // End private methods

    #region Events

    ////////////////////////////////////////////////////////////////////////////////
    // Device events

    private void Device_Error (string stError)
    {
        // Errors reach the host callback only during a live session; in any other mode this
        // handler drops them.
        if (CurrentMode == CaptureMode.live)
            CaptureEventUtils.LogEPIEvent (EPIEventType.EPIEVT_ERROR, this, stError, CaptureCallback, Log);
    }

    /// <summary>
    /// Frames are drawn only in live mode, where InitDevice has set CaptureHwnd.
    /// </summary>
    private void Device_LiveImage (Image image)
    {
        if (CurrentMode == CaptureMode.live)
            DisplayLiveImage (image);
    }

    #endregion // End event handlers


    ////////////////////////////////////////////////////////////////////////////////
    #region Public methods

    #region Plugin object -- Device methods

    #region Not supported methods

    const int E_NOTIMPL = unchecked ((int) 0x80004001);

    /// <summary>
    /// Every member in this group throws a COMException carrying the standard COM not-implemented
    /// HRESULT, so a COM caller sees E_NOTIMPL.
    /// </summary>
    public void CameraAdjustBrightness (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraAdjustContrast (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraAdjustHue (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraAdjustSaturation (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraFloodlights (int lDeviceInfo, bool fOn)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraFocusIn (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraFocusOut (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraPanLeft (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraPanRight (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraTiltDown (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraTiltUp (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraUseFlash (int lDeviceInfo, bool fUseFlash)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraZoomIn (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void CameraZoomOut (int lDeviceInfo, int nAmount)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void Clear (int lDeviceInfo)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void GetCropRect (int lDeviceInfo, out int plLeft, out int plTop, out int plRight, out int plBottom)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public int GetDIB (int lDeviceInfo, int index)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public int GetJPEG (int lDeviceInfo, int index)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void LiveVideo (int lDeviceInfo, bool fLiveVideo)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void SetAspectRatio (int lDeviceInfo, int lWidth, int lHeight, EPICapAspectRatio AspectCropWin)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void SetCameraAutoFocus (int lDeviceInfo, bool fAutoFocus)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void SetCropRect (int lDeviceInfo, int lLeft, int lTop, int lRight, int lBottom, EPICapCropBox CropBoxOption)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    #endregion // End not supported methods


    ////////////////////////////////////////////////////////////////////////////////
    // Normal methods

    public void Capture (int lDeviceInfo)
    {
        // Just capture without a UI (configuration settings used as is):
        DoCapture ();
    }

    /// <summary>
    /// Shows a modal form that shares the settings, the Device and the current IrisInfoSet. On OK
    /// the results stay in that set for GetImage to read. Cancel clears the set's images and throws
    /// the capture-cancel code, and any other result raises the error the form recorded.
    /// </summary>
    public void CaptureUI (int lDeviceInfo, int hwndParent, string stCaption, bool fCropImage)
    {
        // Shows progress UI, cancel button, and capture button

        Log.Write ("iCAM7000Iris: CaptureUI");
        FormIrisCapture form = null;
        try
        {
            DialogResult rc = DialogResult.Abort;
            form = new FormIrisCapture (Settings, Device, Irises, Log);
            // A null or empty caption keeps the form's own title.
            if (!string.IsNullOrEmpty (stCaption)) form.Text = stCaption;
            rc = form.ShowDialog ();
            if (rc == DialogResult.OK)
            {
                // Success; caller can query for IrisInfo properties
            }
            else if (rc == DialogResult.Cancel)
            {
                Log.Write ("iCAM7000Iris: CaptureUI: Cancelled");
                // The images are cleared before cancel is signalled, so the shared set does not
                // keep anything from this attempt.
                Irises.ClearImages ();
                throw new COMException ("", (int) eCapUIReturnCode.EPICAP_UI_CANCEL);
            }
            else
            {
                // Any result other than OK or Cancel is treated as a failure and raises the
                // exception stored on the form.
                ErrorUtils.ThrowWrapMessage (null, form.Error);
            }
        }
        catch (Exception ex)
        {
            // Every exception, including the cancel COMException, is logged and rethrown
            // unchanged, so the host still sees the original HRESULT.
            Log.Write ("iCAM7000Iris: CaptureUI: ERROR: {0}", ex.Message);
            throw;
        }
        finally
        {
            // The form is disposed on the success, cancel and error paths alike.
            if (form != null) form.Dispose ();
        }
        Log.Write ("iCAM7000Iris: CaptureUI: Done");
    }

    public void CloseDevice (int lDeviceInfo)
    {
        // The handle is cleared before the device closes, so DisplayLiveImage ignores any frame
        // that arrives during the close.
        CaptureHwnd = IntPtr.Zero;
        Device.CloseIrisDevice ();
    }

    public void ConfigureUI (string stDeviceName, int hwndParent, string stCaption, int lConfigOptions, EPICapUserLevel UserLevel)
    {
        // The settings are reloaded from storage so the dialog edits the saved values rather than
        // any values merged through DriverExtraData; they are written back only when the user
        // clicks OK.
        Settings.Load (ShortName);
        FormIrisConfig form = new FormIrisConfig (Settings);
        if (!string.IsNullOrEmpty (stCaption)) form.Text = stCaption;
        DialogResult rc = form.ShowDialog ();
        form.Dispose ();
        // The result is read before the form is disposed. Cancel maps to the capture-cancel
        // HRESULT, and any other non-OK result raises a generic localized error.
        if (rc == DialogResult.OK)
        {
            Settings.Save (ShortName);
        }
        else if (rc == DialogResult.Cancel)
        {
            throw new COMException ("", (int) eCapUIReturnCode.EPICAP_UI_CANCEL);
        }
        else
        {
            throw new Exception (Strings.ErrDialogUnknown);
        }
    }

    public object GetImage (int lDeviceInfo, int index)
    {
        Log.Write ("iCAM7000Iris: GetImage: {0}", index);

        // index is 0..numIrises for iris images or numIrises..2*numIrises for the IrisInfo objects.
        object image = null;
        // Indexes 0 to Count-1 return each entry's image, and indexes Count to 2*Count-1 return
        // the IrisInfo objects themselves. With two entries, index 1 gives the second image and
        // index 3 gives the second IrisInfo, while index 4 or any negative index throws a
        // COMException with code 1.
        if (index >= 0 && index < Irises.Count)
        {
            // Return the iris image
            EPIIrisInfo info = Irises[index];
            // A null entry returns a null image rather than raising an error.
            if (info != null) image = info.Image;
        }
        else if (index >= Irises.Count && index < 2 * Irises.Count)
        {
            // Return the IrisInfo object itself
            image = Irises[index - Irises.Count];
        }
        else
        {
            throw new COMException ("", 1);
        }
        return image;
    }

    /// <summary>
    /// Hide, Show and Unfreeze do nothing and succeed, unlike the members that throw E_NOTIMPL.
    /// </summary>
    public void Hide (int lDeviceInfo)
    {
    }

    public void Show (int lDeviceInfo)
    {
    }

    public void Unfreeze (int lDeviceInfo)
    {
    }

    public string get_About (EPICapAbout aboutWhat)
    {
        string stRet = null;
        // Only the DLL file name, the assembly version and the localized company name are
        // answered; any other request returns null.
        switch (aboutWhat)
        {
            case EPICapAbout.EPICAP_ABOUT_DLLFILENAME:
                stRet = Assembly.GetExecutingAssembly ().Location;
                stRet = Path.GetFileName (stRet);
                break;
            case EPICapAbout.EPICAP_ABOUT_VERSION:
                stRet = Assembly.GetExecutingAssembly ().GetName ().Version.ToString ();
                break;
            case EPICapAbout.EPICAP_ABOUT_MFGNAME:
                stRet = Strings.CompanyName;
                break;
            default:
                break;
        }
        return stRet;
    }

    public int get_CanReturnImageFormats (int lDeviceInfo)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public void Freeze (int lDeviceInfo)
    {
        // Not implemented in our driver; see Unfreeze
    }

    public string get_DeviceName (int index)
    {
        throw new COMException ("", E_NOTIMPL);
    }

    public int DeviceCount
    {
        get
        {
            // Always returns 1
            return 1;
        }
    }

    public bool get_IsDriverCapable (int lDeviceInfo, EPIDriverCapabilities devCap)
    {
        // Retrieves whether the capture device has the specific capability
        switch (devCap)
        {
            // The false cases listed here share the default branch with every unlisted capability,
            // so only the five cases below report true.
            case EPIDriverCapabilities.EPIDC_CAN_SCAN_DEVICE:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_CROPIMAGE:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_EVENTS:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_FLIP:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_FRAMERATE:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_FREEZE:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_BMP:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_BINARY:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_DIB:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_JPEG:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_TIFF:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_MULTIPLE_FACES:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_IMAGERESOLUTION:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_USER_INTERACTION_DLGS:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_VLPNA:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_QUALITY:
            default:
                return false;

            case EPIDriverCapabilities.EPIDC_UNIDIRECTIONAL_EVENTS:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_LIST:
            case EPIDriverCapabilities.EPIDC_CAPTURE_ISO_COMPLIANT_IMAGERY:
            case EPIDriverCapabilities.EPIDC_SUPPORTS_MULTIPLE_IRIS_AREAS:
            case EPIDriverCapabilities.EPIDC_BINARY_TEMPLATE_INFORMATION:
                return true;
        }
    }

    public int InitDevice (string stDeviceName, int hWnd, IEPICaptureCallback pCallback)
    {
        Log.Write ("iCAM7000Iris: InitDevice");
        Log.WriteAssemblyVersion ();

        // The license is checked before any session state changes, so if the check throws, the
        // previous callback, mode and iris set stay in place.
        CheckLicense ();

        // Hang on to callback
        CaptureCallback = pCallback;

        // Figure out which capture mode we're in
        CurrentMode = CaptureMode.none;
        // The mode and handle are reset on every call, so a later InitDevice without a window
        // leaves live mode.
        CaptureHwnd = IntPtr.Zero;

        // Load settings (user might change them more than once during capture session)
        Settings.Load (ShortName);
        // A new set replaces the previous one each session, and the Device receives the same
        // reference. Whatever the Device stores there is therefore what GetImage and CaptureUI
        // read.
        Irises = new IrisInfoSet ();

        Device.Log = Log;
        Device.Irises = Irises;         // Share collections, to avoid copying

        // Initialize preview:
        if (hWnd != 0)
        {
            // The host passes the window handle as an int; it is wrapped here for the GDI drawing
            // in DisplayLiveImage.
            CaptureHwnd = new IntPtr (hWnd);
            CurrentMode = CaptureMode.live;
            // Only live mode opens the device here; without a window the capture call opens it.
            Device.InitIrisDevice (Settings);
        }
        // The method always returns 0; failures are reported by throwing instead.
        return 0;
    }

    public object DriverExtraData
    {
        set
        {
            // Driver extra data can be an IEPIIrisSettings object to override the stored
            // settings with.

            if (value is IEPIIrisSettings)
            {
                // Merge
                Settings.Merge ((IEPIIrisSettings) value);
            }

            // A value that is not an IEPIIrisSettings is skipped for merging, but the set is still
            // re-initialized for the current eye selection and emptied. Setting this property
            // therefore requires InitDevice to have created the set first.
            Irises.Initialize (Settings.WhichEyes);

            // Irises are populated after Capture
            Irises.ClearImages ();
        }
    }

    #endregion // End Device methods


    ////////////////////////////////////////////////////////////////////////////////
    // Device properties

    public EPIDeviceInfo DeviceInfo
    {
        // Read-only
        get
        {
            // This returns null while the Device has no device info object.
            return (Device.DeviceInfo != null) ? Device.DeviceInfo.DeviceInfo : null;
        }
    }

    public string DriverName
    {
        get
        {
            return Strings.PluginLongNameIris;
        }
    }

    public string DriverNameShort
    {
        get
        {
            return ShortName;
        }
    }


    ////////////////////////////////////////////////////////////////////////////////
    #region COM registration and unregistration

    /// <summary>COM registration function to map from CLSID back to the .NET DLL</summary>
    [ComRegisterFunction]
    public static void RegisterFunction (Type t)
    {
        string stRegKey = "HKEY_LOCAL_MACHINE\\" + GetRegistryKey (t);
        // Registration writes ShortName under the class's GUID key in HKEY_LOCAL_MACHINE, which
        // requires write access to that hive.
        Registry.SetValue (stRegKey, "Name", ShortName);
    }

    /// <summary>COM deregistration function that frees mapping from CLSID back to the .NET DLL</summary>
    [ComUnregisterFunction]
    public static void UnregisterFunction (Type t)
    {
        try
        {
            // The whole GUID subtree is removed; any exception, including one raised because the
            // key is already gone, is swallowed so unregistration does not throw from here.
            Registry.LocalMachine.DeleteSubKeyTree (GetRegistryKey (t));
        }
        catch (Exception) { }
    }

    private static string GetRegistryKey (Type t)
    {
        string stAppRegKey = @"SOFTWARE\CalveRio Systems\EPIBUILDER\6\CaptureDevices";
        // The doubled braces produce literal braces, and Guid.ToString() gives lowercase digits
        // with hyphens, so this class maps to
        // ...\CaptureDevices\{6a180bb1-b133-4b7b-a3e4-0ba6c3491ed4}.
        return string.Format (@"{0}\{{{1}}}", stAppRegKey, t.GUID.ToString ());
    }

    #endregion // End COM registration

    #endregion // End public methods
}

#endregion
}
