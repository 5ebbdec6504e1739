// One test a job, through the plug-in as the host joins it, behind the licence check.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CalveRio.EPIBuilder.CybeNex;
using EPIBUILDER;
using EPIIrisInfoLib;
using EPIUtils;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Drives each job of IrisPlugin from start to finish against ICamDeviceStandIn and IDataSDK, whose
/// fixed behaviour supplies many of the expected image sizes, version texts, timings and qualities.
/// The constructor writes fresh settings through TestHost.SaveSettings. Dispose deletes that
/// settings key and resets the thread's UI culture, so every test starts from the same state. Open
/// sessions come from TestHost.InitBehindLicence or TestHost.NewSession. TestHost.Scene sets what
/// the camera sees, and the tests use its first two arguments for the right and left eye.
/// </summary>
public class JobTests : IDisposable
{
    const string ProductKey = @"SOFTWARE\CalveRio Systems\EPIBUILDER\6";

    public JobTests()
    {
        TestHost.SaveSettings();
    }

    public void Dispose()
    {
        Registry.CurrentUser.DeleteSubKeyTree(TestHost.SettingsKey, false);
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
    }

    [Fact]
    public void CreatedByProgId_SpeaksFrenchWhenLanguageIsFR()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProductKey))
            key.SetValue("Language", "FR");
        try
        {
            // The plug-in is created through COM by ProgID, as a host does, so the class must be
            // registered. The Language value written above has to take effect during this
            // creation.
            IEPICaptureDriver driver = (IEPICaptureDriver)Microsoft.VisualBasic.Interaction.CreateObject("EPIBUILDER.EPICAPUI_IrisIDiCAM7000Iris");
            Assert.Equal("Caméra d'iris iCAM7000", driver.DriverName);
        }
        finally
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProductKey))
                key.DeleteValue("Language");
        }
        // With the value deleted, a plug-in created directly must be English again, so the
        // language is expected to be looked up for each new instance.
        Assert.Equal("iCAM7000 Iris Camera", new IrisPlugin().DriverName);
    }

    [Fact]
    public void IdentifiesItselfAndTheConnectedDevice()
    {
        IrisPlugin plugin = new IrisPlugin();
        Assert.Equal("EPICAPUI_IrisIDiCAM7000Iris", plugin.DriverNameShort);
        Assert.Equal("EPICAPUI_IrisIDiCAM7000Iris.dll", plugin.get_About(EPICapAbout.EPICAP_ABOUT_DLLFILENAME));
        Assert.Equal("6.9.93.0", plugin.get_About(EPICapAbout.EPICAP_ABOUT_VERSION));
        Assert.Equal("CalveRio Systems, Inc.", plugin.get_About(EPICapAbout.EPICAP_ABOUT_MFGNAME));
        Assert.Equal(1, plugin.DeviceCount);
        Assert.Null(plugin.DeviceInfo);

        using (Form window = new Form())
        {
            // Opens the device at the saved address, 127.0.0.1. ICamDeviceStandIn.Open accepts
            // only loopback addresses and answers any other with IS_ERROR_SOCKET.
            TestHost.InitBehindLicence(plugin, (int)window.Handle);
            Assert.Equal("127.0.0.1", plugin.DeviceInfo.Address);
            // GetVersion's text ends in the type it was asked for, so these expect type 1 for the
            // SDK version and type 4 for the foundation version.
            Assert.Equal("stand-in 1.0.1", plugin.DeviceInfo.SDKVersion);
            Assert.Equal("stand-in 1.0.4", plugin.DeviceInfo.FoundationVersion);
            plugin.CloseDevice(0);
        }
    }

    [Fact]
    public void ReportsCapabilities_AndRefusesUnsupportedCalls()
    {
        IrisPlugin plugin = new IrisPlugin();
        Assert.True(plugin.get_IsDriverCapable(0, EPIDriverCapabilities.EPIDC_SUPPORTS_MULTIPLE_IRIS_AREAS));
        Assert.False(plugin.get_IsDriverCapable(0, EPIDriverCapabilities.EPIDC_SUPPORTS_GETIMAGE_JPEG));
        COMException ex = Assert.Throws<COMException>(() => plugin.CameraZoomIn(0, 1));
        // 0x80004001 is E_NOTIMPL, the HRESULT an unsupported operation must carry.
        Assert.Equal(unchecked((int)0x80004001), ex.ErrorCode);
    }

    [Fact]
    public void ConfigureUI_OkSavesTheSettings_CancelThrows()
    {
        IrisPlugin plugin = new IrisPlugin();
        string shown = null;
        TestHost.OnDialog<FormIrisConfig>(form =>
        {
            shown = TestHost.Find(form, "txtIPAddress").Text;
            TestHost.Find(form, "txtIPAddress").Text = "127.0.0.2";
            ((RadioButton)TestHost.Find(form, "radioLeft")).Checked = true;
            ((Button)TestHost.Find(form, "btnOK")).PerformClick();
            return true;
        });
        plugin.ConfigureUI(null, 0, null, 0, default(EPICapUserLevel));
        Assert.Equal("127.0.0.1", shown);
        EPIIrisSettings saved = new EPIIrisSettings();
        saved.Load(IrisPlugin.ShortName);
        Assert.Equal("127.0.0.2", saved.IPAddress);
        Assert.Equal(EyeType.IRISIDI_LEFT_IRIS, saved.WhichEyes);

        TestHost.OnDialog<FormIrisConfig>(form => { ((Button)TestHost.Find(form, "btnCancel")).PerformClick(); return true; });
        // Cancel surfaces as a COMException whose code is EPICAP_UI_CANCEL, not as a normal
        // return.
        COMException ex = Assert.Throws<COMException>(() => plugin.ConfigureUI(null, 0, null, 0, default(EPICapUserLevel)));
        Assert.Equal((int)eCapUIReturnCode.EPICAP_UI_CANCEL, ex.ErrorCode);
    }

    [Fact]
    public void InitDevice_IsRefusedByTheLicenceCheck()
    {
        // Points the install location at the temp folder, where the test counts on no CybeNex.lic
        // being found; the refusal must name that file.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + ProductKey + @"\Installed", "Location", Path.GetTempPath());
        Exception ex = Assert.ThrowsAny<Exception>(() => new IrisPlugin().InitDevice(null, 0, null));
        Assert.Contains("CybeNex.lic", ex.Message);
    }

    [Fact]
    public void DriverExtraData_MergesHostSettings_AndSizesTheIrisSet()
    {
        IrisPlugin plugin = new IrisPlugin();
        TestHost.InitBehindLicence(plugin, 0);
        EPIIrisSettings host = new EPIIrisSettings();
        host.IPAddress = "127.0.0.3";
        host.WhichEyes = EyeType.IRISIDI_RIGHT_IRIS;
        // Host settings replace the plug-in's own. Choosing the right eye alone sizes the iris set
        // to one record, so GetImage gives the image at 0, that eye's info at 1, and throws from
        // 2.
        plugin.DriverExtraData = host;
        Assert.Equal("127.0.0.3", ((IEPIIrisSettings)TestHost.Field(plugin, "Settings")).IPAddress);
        Assert.Equal(EyeType.IRISIDI_RIGHT_IRIS, ((IEPIIrisInfo)plugin.GetImage(0, 1)).Eye);
        Assert.Throws<COMException>(() => plugin.GetImage(0, 2));
    }

    [Fact]
    public void Capture_FillsBothEyes_AndTellsEachMistake()
    {
        // Both eye pictures are present, so ICamDeviceStandIn sends the eyes on its fifth 100 ms
        // tick, about half a second after the capture starts.
        TestHost.Scene(true, true);
        IrisPlugin plugin = TestHost.NewSession();
        plugin.Capture(0);
        for (int i = 0; i < 2; i++)
        {
            // With both eyes chosen, indexes 0 and 1 are the images and 2 and 3 are their info
            // records.
            IEPIIrisInfo info = (IEPIIrisInfo)plugin.GetImage(0, 2 + i);
            Bitmap image = (Bitmap)ImageUtils.ConvertGAImageToImage((IGAImage)plugin.GetImage(0, i));
            // 640 x 480 in 8-bit gray is the size and format ICamDeviceStandIn sends for an eye.
            Assert.Equal(new Size(640, 480), image.Size);
            Assert.Equal(PixelFormat.Format8bppIndexed, image.PixelFormat);
            Assert.Equal(Color.FromArgb(0, 0, 0), image.GetPixel(320, 240));
            // 256 bytes is IDataSDK's 16 x 16 grid. Quality is deviation * 100 / 64, so a quality
            // of 80 needs a pixel standard deviation of at least 51.2.
            Assert.Equal(256, info.Template.Length);
            Assert.True(info.Quality >= 80);
        }

        // Three cases must each give their own message. An empty address is one. An address that
        // isn't loopback is another, where Open returns IS_ERROR_SOCKET. A scene without the left
        // eye is the third: the eyes are never reported, so IS_ERROR_TIMEOUT comes at the
        // deadline.
        AssertCaptureFails(s => s.IPAddress = "", Strings.ErrNoIPAddress);
        AssertCaptureFails(s => s.IPAddress = "192.0.2.1", Strings.ErrConnectDevice);
        TestHost.Scene(true, false);
        AssertCaptureFails(null, Strings.ErrDeviceTimeout);
    }

    static void AssertCaptureFails(Action<EPIIrisSettings> change, string stMessage)
    {
        TestHost.SaveSettings(change);
        IrisPlugin plugin = TestHost.NewSession();
        Exception ex = Assert.ThrowsAny<Exception>(() => plugin.Capture(0));
        Assert.Contains(stMessage, ex.Message);
        plugin.CloseDevice(0);
    }

    [Fact]
    public void CaptureUI_ShowsQuality_AndAcceptReturnsTheEyes()
    {
        TestHost.SaveSettings(s => s.ShowNumericQualityScore = true);
        TestHost.Scene(true, true);
        IrisPlugin plugin = TestHost.NewSession();
        string prompt = null, rating = null;
        TestHost.OnDialog<FormIrisCapture>(form =>
        {
            // Does nothing and returns false while Accept is still disabled, that is, before the
            // eyes have arrived.
            if (!TestHost.Find(form, "btnAccept").Enabled)
                return false;
            prompt = TestHost.Find(form, "txtPrompt").Text;
            rating = TestHost.Find(form, "txtQualityMsgLeft").Text;
            ((Button)TestHost.Find(form, "btnAccept")).PerformClick();
            return true;
        });
        plugin.CaptureUI(0, 0, "Iris", false);
        Assert.Equal(Strings.PromptScanDone, prompt);
        Assert.Equal(Strings.QualityGood, rating);
        Assert.NotNull(plugin.GetImage(0, 0));
        Assert.NotNull(plugin.GetImage(0, 1));
    }

    [Fact]
    public void GetImage_ImagesThenInfosThenError()
    {
        TestHost.SaveSettings(s => s.WhichEyes = EyeType.IRISIDI_LEFT_IRIS);
        TestHost.Scene(false, true);
        IrisPlugin plugin = TestHost.NewSession();
        plugin.Capture(0);
        IEPIIrisInfo info = (IEPIIrisInfo)plugin.GetImage(0, 1);
        Assert.Equal(EyeType.IRISIDI_LEFT_IRIS, info.Eye);
        Assert.Same(info.Image, plugin.GetImage(0, 0));
        Assert.Throws<COMException>(() => plugin.GetImage(0, 2));
        Assert.Throws<COMException>(() => plugin.GetImage(0, -1));
    }

    [Fact]
    public void LiveMode_DrawsPreviewScaledAndCentred_AndReportsErrors()
    {
        // The left eye is missing, so the two-eye capture runs until its timeout, while
        // ICamDeviceStandIn sends a face frame to the preview on every tick.
        TestHost.Scene(true, false, true, true);
        TestHost.Callback callback = new TestHost.Callback();
        using (Form window = new Form())
        {
            // The host's preview control, without border: all of it is client area
            Panel preview = new Panel { Dock = DockStyle.Fill, BackColor = Color.Blue };
            window.StartPosition = FormStartPosition.Manual;
            window.ClientSize = new Size(480, 360);
            window.Controls.Add(preview);
            window.Show();
            Application.DoEvents();
            IrisPlugin plugin = new IrisPlugin();
            TestHost.InitBehindLicence(plugin, (int)preview.Handle, callback);
            plugin.DriverExtraData = null;
            // On each tick the face frame is sent before the timeout check, so one has already
            // been drawn by the time Capture throws.
            Exception ex = Assert.ThrowsAny<Exception>(() => plugin.Capture(0));

            // 240x320 scaled into 480x360 is 270x360, 105 pixels in from each side
            Point origin = preview.PointToScreen(Point.Empty);
            using (Bitmap screen = new Bitmap(480, 360))
            {
                using (Graphics g = Graphics.FromImage(screen))
                    g.CopyFromScreen(origin, Point.Empty, screen.Size);
                // (0, 200, 0) is the colour expected from the face picture. x = 110 lies 5 pixels
                // inside the 105-pixel margin, and x = 100 lies 5 pixels outside it, on the
                // panel's blue.
                Assert.Equal(Color.FromArgb(0, 200, 0), screen.GetPixel(240, 180));
                Assert.Equal(Color.FromArgb(0, 200, 0), screen.GetPixel(110, 180));
                Assert.Equal(Color.Blue.ToArgb(), screen.GetPixel(100, 180).ToArgb());
            }
            Assert.Equal(EPIEventType.EPIEVT_ERROR, callback.LastType);
            Assert.Equal(Strings.ErrDeviceTimeout, callback.LastMessage);
            plugin.CloseDevice(0);
        }
    }

    [Fact]
    public void CloseDevice_Disconnects()
    {
        using (Form window = new Form())
        {
            IrisPlugin plugin = new IrisPlugin();
            TestHost.InitBehindLicence(plugin, (int)window.Handle);
            // Reads private fields by reflection: the device wrapper's connection flag before and
            // after closing, and the capture window handle, which closing must clear.
            object device = TestHost.Field(plugin, "Device");
            Assert.True((bool)TestHost.Field(device, "m_fConnected"));
            plugin.CloseDevice(0);
            Assert.False((bool)TestHost.Field(device, "m_fConnected"));
            Assert.Equal(IntPtr.Zero, TestHost.Field(plugin, "CaptureHwnd"));
        }
    }

    [Fact]
    public void RegistersAndUnregistersTheCaptureDevice()
    {
        string stKey = ProductKey + @"\CaptureDevices\{6a180bb1-b133-4b7b-a3e4-0ba6c3491ed4}";
        // RegisterFunction must create the device's key under CaptureDevices in
        // HKEY_LOCAL_MACHINE, named with the plug-in's short name. UnregisterFunction must remove
        // the whole key.
        IrisPlugin.RegisterFunction(typeof(IrisPlugin));
        Assert.Equal(IrisPlugin.ShortName, Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + stKey, "Name", null));
        IrisPlugin.UnregisterFunction(typeof(IrisPlugin));
        Assert.Null(Registry.LocalMachine.OpenSubKey(stKey));
    }

    [Fact]
    public void TraceFlag_SendsMessagesToConsoleAndHostTrace()
    {
        TextWriter stdout = Console.Out, stderr = Console.Error;
        StringWriter console = new StringWriter(), trace = new StringWriter();
        // EPICaptureTraceLog = 1 turns tracing on; the host trace is caught here on standard
        // error.
        Registry.SetValue(@"HKEY_CURRENT_USER\" + ProductKey + @"\Debug", "EPICaptureTraceLog", 1);
        try
        {
            Console.SetOut(console);
            Console.SetError(trace);
            new IrisPlugin();
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
            Registry.CurrentUser.DeleteSubKeyTree(ProductKey + @"\Debug", false);
        }
        Assert.Contains("iCAM7000Iris: Creating...", console.ToString());
        Assert.Contains("iCAM7000Iris: Creating...", trace.ToString());
        // A plug-in built after the Debug key is gone must log nothing, so the flag is expected to
        // be read for each new instance.
        Assert.DoesNotContain("Creating", CaptureConsole(() => new IrisPlugin()));
    }

    static string CaptureConsole(Action action)
    {
        TextWriter stdout = Console.Out;
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        try { action(); } finally { Console.SetOut(stdout); }
        return console.ToString();
    }
}
