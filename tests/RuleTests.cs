// The rules, branches and error paths the jobs rest on.
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CalveRio.EPIBuilder;
using CalveRio.EPIBuilder.CybeNex;
using CalveRio.EPIBuilder.IrisIDSupport.IDataSDK;
using EPIBUILDER;
using EPIIrisInfoLib;
using EPIUtils;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Checks, one at a time, the helper rules that capture and the capture dialog depend on, plus the
/// dialog's cancel, failure, poor-quality and missing-eye branches. The helpers are called
/// directly, and the dialog is driven through TestHost. As in JobTests, settings are saved fresh in
/// the constructor and the settings key is deleted in Dispose.
/// </summary>
public class RuleTests : IDisposable
{
    public RuleTests()
    {
        TestHost.SaveSettings();
    }

    public void Dispose()
    {
        Registry.CurrentUser.DeleteSubKeyTree(TestHost.SettingsKey, false);
    }

    /// <summary>
    /// The bands change at 80 and 60: 80 to 100 is Good, 60 to 79 is Marginal, 0 to 59 is Poor, and
    /// anything outside 0 to 100 is OutOfRange.
    /// </summary>
    [Theory]
    [InlineData(100, "Good")]
    [InlineData(80, "Good")]
    [InlineData(79, "Marginal")]
    [InlineData(60, "Marginal")]
    [InlineData(59, "Poor")]
    [InlineData(0, "Poor")]
    [InlineData(-1, "OutOfRange")]
    [InlineData(101, "OutOfRange")]
    public void QualityRanges(int nQuality, string stRange)
    {
        Assert.Equal(stRange, ICamIrisUtils.GetQualityRange(nQuality).ToString());
    }

    [Fact]
    public void ErrorCodesBecomeMessages()
    {
        Assert.Equal(Strings.ErrDeviceNetwork, IcamException.GetErrorMessage(IcamError.IS_ERROR_SOCKET));
        Assert.Equal(Strings.ErrDeviceBadParameter, IcamException.GetErrorMessage(IcamError.IS_ERROR_PARAMETER));
        Assert.Equal(Strings.ErrSDKLicense, IcamException.GetErrorMessage(IcamError.IS_ERROR_LICENSE));
        Assert.Equal(Strings.ErrDeviceTimeout, new IcamException(IcamError.IS_ERROR_TIMEOUT).Message);
        // A code with no message of its own gets the unknown-device text, followed by the code as
        // eight hex digits, here 0x00001234.
        string stOther = IcamException.GetErrorMessage(0x1234);
        Assert.StartsWith(Strings.ErrDeviceUnknown, stOther);
        Assert.Contains("0x00001234", stOther);
    }

    [Fact]
    public void ErrorUtils_JoinsMessages_SkippingReflectionWrappers()
    {
        Exception inner = new TargetInvocationException(new Exception("root"));
        Assert.Equal("root", ErrorUtils.GetAllMessages(inner));
        Assert.Null(ErrorUtils.GetAllMessages(null));
        Exception ex = Assert.Throws<Exception>(() => ErrorUtils.ThrowWrapMessage("outer", new Exception("a", new Exception("b"))));
        // TargetInvocationException adds no text and is skipped. Messages are joined with a blank
        // line, outer first and then each inner one in turn; a null outer message leaves only the
        // inner ones.
        Assert.Equal("outer\n\na\n\nb", ex.Message);
        ex = Assert.Throws<Exception>(() => ErrorUtils.ThrowWrapMessage(null, new Exception("only")));
        Assert.Equal("only", ex.Message);
    }

    [Fact]
    public void IrisInfoSet_HoldsOneRecordPerChosenEye()
    {
        IrisInfoSet set = new IrisInfoSet();
        set.Initialize(EyeType.BOTH);
        // BOTH yields the left record before the right.
        Assert.Equal(new[] { EyeType.IRISIDI_LEFT_IRIS, EyeType.IRISIDI_RIGHT_IRIS }, set.ConvertAll(i => i.Eye).ToArray());
        set.Initialize(EyeType.IRISIDI_RIGHT_IRIS);
        Assert.Single(set);
        Assert.Null(set.GetEye(EyeType.IRISIDI_LEFT_IRIS));
        // Records start without images, so the right eye's image before any capture is null.
        Assert.Null(set.GetNETImage(EyeType.IRISIDI_RIGHT_IRIS));
        set.Initialize(0);
        Assert.Empty(set);
    }

    [Fact]
    public void AspectRatioMaths()
    {
        // ShrinkAspectRatio cuts the side that is too long. At 4:3, 200 x 100 keeps height 100 and
        // gets width 100 * 4 / 3 = 133, and 100 x 200 gets height 75. Signs carry through, and a
        // zero in the ratio returns the size unchanged.
        Assert.Equal(new Size(133, 100), ImageUtils.ShrinkAspectRatio(new Size(200, 100), new Size(4, 3)));
        Assert.Equal(new Size(100, 75), ImageUtils.ShrinkAspectRatio(new Size(100, 200), new Size(4, 3)));
        Assert.Equal(new Size(-133, -100), ImageUtils.ShrinkAspectRatio(new Size(-200, -100), new Size(4, 3)));
        Assert.Equal(new Size(200, 100), ImageUtils.ShrinkAspectRatio(new Size(200, 100), new Size(0, 3)));
        // GrowAspectRatio lengthens the side that is too short instead: 200 x 100 becomes 200 x
        // 150, and 100 x 150 becomes 200 x 150.
        Assert.Equal(new Size(200, 150), ImageUtils.GrowAspectRatio(new Size(200, 100), new Size(4, 3)));
        Assert.Equal(new Size(200, 150), ImageUtils.GrowAspectRatio(new Size(100, 150), new Size(4, 3)));
        // 10 * 1 / 4 = 2.5 comes out as 3, so MulDiv rounds rather than truncating.
        Assert.Equal(3, ImageUtils.MulDiv(10, 1, 4));
    }

    [Fact]
    public void GAImage_RoundTripsAPicture()
    {
        // An odd size, with one coloured pixel away from the origin, exposes swapped axes, row
        // padding or lost channels.
        Bitmap picture = new Bitmap(33, 17);
        using (Graphics g = Graphics.FromImage(picture))
            g.Clear(Color.White);
        picture.SetPixel(5, 7, Color.FromArgb(10, 20, 30));
        Bitmap back = (Bitmap)ImageUtils.ConvertGAImageToImage(ImageUtils.ConvertImageToGAImage(picture));
        Assert.Equal(picture.Size, back.Size);
        Assert.Equal(Color.FromArgb(10, 20, 30), back.GetPixel(5, 7));
        Assert.Equal(Color.FromArgb(255, 255, 255), back.GetPixel(0, 0));
    }

    [Fact]
    public void SaveIrisInfo_TemplatesOnlyWhenAsked_AndFailsOnBadImages()
    {
        // 64 x 32 gray at 8 bits a pixel; byte 10 is pixel (10, 0) because each row is 64 bytes.
        byte[] rgbImage = new byte[64 * 32];
        rgbImage[10] = 255;
        IEPIIrisInfo info = new EPIIrisInfoClass();
        ICamIrisUtils.SaveIrisInfo(info, EyeType.IRISIDI_LEFT_IRIS, false, 64, 32, 8, rgbImage, null);
        Assert.NotNull(info.Image);
        Assert.Null(info.Template);
        Assert.Equal(Color.FromArgb(255, 255, 255), ((Bitmap)ImageUtils.ConvertGAImageToImage(info.Image)).GetPixel(10, 0));

        // An all-black image has standard deviation 0, so IDataSDK scores it 0, yet its 16 x 16
        // grid still gives a 256-byte template.
        ICamIrisUtils.SaveIrisInfo(info, EyeType.IRISIDI_LEFT_IRIS, true, 64, 32, 8, new byte[64 * 32], null);
        Assert.Equal(0, info.Quality);
        Assert.Equal(256, info.Template.Length);

        // A null image gives the general iris message. A 10-byte buffer fails IDataSDK's size
        // check against 64 * 32 and comes back as the template error.
        Exception ex = Assert.Throws<Exception>(() => ICamIrisUtils.SaveIrisInfo(info, EyeType.IRISIDI_LEFT_IRIS, true, 64, 32, 8, null, null));
        Assert.Equal(Strings.ErrIrisGeneral, ex.Message);
        ex = Assert.Throws<Exception>(() => ICamIrisUtils.SaveIrisInfo(info, EyeType.IRISIDI_LEFT_IRIS, true, 64, 32, 8, new byte[10], null));
        Assert.Equal(Strings.ErrSDKTemplateError, ex.Message);
    }

    [Fact]
    public void CaptureUI_CancelClearsTheEyes()
    {
        TestHost.Scene(true, true);
        IrisPlugin plugin = TestHost.NewSession();
        // Waits until Accept is enabled, meaning the eyes were captured, then presses Cancel; the
        // captured eyes must then be dropped.
        TestHost.OnDialog<FormIrisCapture>(form => Click(form, "btnAccept", "btnCancel"));
        COMException ex = Assert.Throws<COMException>(() => plugin.CaptureUI(0, 0, null, false));
        Assert.Equal((int)eCapUIReturnCode.EPICAP_UI_CANCEL, ex.ErrorCode);
        Assert.Null(plugin.GetImage(0, 0));
    }

    [Fact]
    public void CaptureUI_FailureAbortsWithTheError()
    {
        TestHost.SaveSettings(s => s.IPAddress = "");
        IrisPlugin plugin = TestHost.NewSession();
        Exception ex = Assert.ThrowsAny<Exception>(() => plugin.CaptureUI(0, 0, null, false));
        Assert.Equal(Strings.ErrNoIPAddress, ex.Message);
    }

    [Fact]
    public void CaptureUI_PoorQualityWarnsInRed()
    {
        TestHost.SaveSettings(s => s.ShowNumericQualityScore = true);
        // This scene is expected to rate below 60, turning the prompt into the red quality warning
        // and the right eye's rating into Poor.
        TestHost.Scene(true, true, false);
        IrisPlugin plugin = TestHost.NewSession();
        string prompt = null, rating = null;
        Color color = Color.Empty;
        TestHost.OnDialog<FormIrisCapture>(form =>
        {
            if (!TestHost.Find(form, "btnAccept").Enabled)
                return false;
            prompt = TestHost.Find(form, "txtPrompt").Text;
            color = TestHost.Find(form, "txtPrompt").ForeColor;
            rating = TestHost.Find(form, "txtQualityMsgRight").Text;
            return Click(form, "btnAccept", "btnAccept");
        });
        plugin.CaptureUI(0, 0, null, false);
        Assert.Equal(Strings.ErrQualityScore, prompt);
        Assert.Equal(Color.Red, color);
        Assert.Equal(Strings.QualityPoor, rating);
    }

    [Fact]
    public void CaptureUI_MissingEyeReasonSkipsThatEye()
    {
        TestHost.SaveSettings(s => s.PromptMissingEyeReason = true);
        // The reasons are stored as a multi-string value; index 1, Injured, is chosen for the left
        // eye below.
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(TestHost.SettingsKey, true))
            key.SetValue("MissingReasonStrings", new[] { "Present", "Injured" }, RegistryValueKind.MultiString);
        // The left eye file is absent. ICamDeviceStandIn reports eyes only when every requested
        // eye file exists, so success depends on the rescan asking for the right eye alone.
        TestHost.Scene(true, false);
        IrisPlugin plugin = TestHost.NewSession();
        TestHost.OnDialog<FormIrisCapture>(form =>
        {
            if (!TestHost.Find(form, "btnScan").Enabled)
                return false;
            ((ComboBox)TestHost.Find(form, "listMissingLeft")).SelectedIndex = 1;
            ((Button)TestHost.Find(form, "btnScan")).PerformClick();
            return Click(form, "btnAccept", "btnAccept");
        });
        plugin.CaptureUI(0, 0, null, false);
        IEPIIrisInfo left = (IEPIIrisInfo)plugin.GetImage(0, 2), right = (IEPIIrisInfo)plugin.GetImage(0, 3);
        // The skipped eye keeps the chosen reason's index and no image; the scanned eye has reason
        // 0 and an image.
        Assert.Equal(1, left.MissingReason);
        Assert.Null(left.Image);
        Assert.Equal(0, right.MissingReason);
        Assert.NotNull(right.Image);
    }

    // Clicks the button named stClick once the button named stWhen is enabled
    static bool Click(Form form, string stWhen, string stClick)
    {
        if (!TestHost.Find(form, stWhen).Enabled)
            return false;
        ((Button)TestHost.Find(form, stClick)).PerformClick();
        return true;
    }
}
