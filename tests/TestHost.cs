// Test helpers: what InitDevice does behind the licence check, the scene in front of the camera
// stand-in, the saved settings, and a hand on the dialogs.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalveRio.EPIBuilder;
using CalveRio.EPIBuilder.CybeNex;
using EPIBUILDER;
using EPIIrisInfoLib;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestHost
{
    public const string SettingsKey = @"SOFTWARE\CalveRio Systems\EPIBUILDER\6\" + IrisPlugin.ShortName;

    public static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    public static void SetField(object o, string name, object value)
    {
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
    }

    /// <summary>InitDevice after CheckLicense, which refuses every run here.</summary>
    public static void InitBehindLicence(IrisPlugin plugin, int hWnd, IEPICaptureCallback callback = null)
    {
        SetField(plugin, "CaptureCallback", callback);
        FieldInfo mode = typeof(IrisPlugin).GetField("CurrentMode", BindingFlags.Instance | BindingFlags.NonPublic);
        mode.SetValue(plugin, Enum.Parse(mode.FieldType, hWnd != 0 ? "live" : "none"));
        SetField(plugin, "CaptureHwnd", new IntPtr(hWnd));
        IEPIIrisSettings settings = (IEPIIrisSettings)Field(plugin, "Settings");
        settings.Load(IrisPlugin.ShortName);
        IrisInfoSet irises = new IrisInfoSet();
        SetField(plugin, "Irises", irises);
        Device device = (Device)Field(plugin, "Device");
        device.Irises = irises;
        if (hWnd != 0)
            device.InitIrisDevice(settings);
    }

    /// <summary>A session without a window, its iris set sized by the saved settings.</summary>
    public static IrisPlugin NewSession()
    {
        IrisPlugin plugin = new IrisPlugin();
        InitBehindLicence(plugin, 0);
        plugin.DriverExtraData = null;
        return plugin;
    }

    /// <summary>Saves the driver's settings: loopback camera, both eyes, 1 s, as changed.</summary>
    public static void SaveSettings(Action<EPIIrisSettings> change = null)
    {
        Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
        EPIIrisSettings settings = new EPIIrisSettings();
        settings.IPAddress = "127.0.0.1";
        settings.Timeout = 1;
        if (change != null)
            change(settings);
        settings.Save(IrisPlugin.ShortName);
    }

    /// <summary>A new scene folder for the camera stand-in, with the given pictures.</summary>
    public static string Scene(bool fRight, bool fLeft, bool fSharp = true, bool fFace = false)
    {
        string stDir = Path.Combine(Path.GetTempPath(), "icam-scene-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(stDir);
        if (fRight)
            DrawEye(fSharp).Save(Path.Combine(stDir, "right.png"), System.Drawing.Imaging.ImageFormat.Png);
        if (fLeft)
            DrawEye(fSharp).Save(Path.Combine(stDir, "left.png"), System.Drawing.Imaging.ImageFormat.Png);
        if (fFace)
        {
            Bitmap face = new Bitmap(240, 320);
            using (Graphics g = Graphics.FromImage(face))
                g.Clear(Color.FromArgb(0, 200, 0));
            face.Save(Path.Combine(stDir, "face.png"), System.Drawing.Imaging.ImageFormat.Png);
        }
        Environment.SetEnvironmentVariable("ICAM7000_SCENE", stDir);
        return stDir;
    }

    // A sharp eye: dark iris and black pupil on white; else flat grey
    static Bitmap DrawEye(bool fSharp)
    {
        Bitmap eye = new Bitmap(320, 240);
        using (Graphics g = Graphics.FromImage(eye))
        {
            g.Clear(fSharp ? Color.White : Color.Gray);
            if (fSharp)
            {
                g.FillEllipse(Brushes.DimGray, 100, 60, 120, 120);
                g.FillEllipse(Brushes.Black, 135, 95, 50, 50);
            }
        }
        return eye;
    }

    /// <summary>
    /// Runs action on the open dialog of type T at each tick of this thread's message loop, until
    /// it returns true.
    /// </summary>
    public static Timer OnDialog<T>(Func<T, bool> action) where T : Form
    {
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms)
                if (form is T && form.Visible)
                {
                    timer.Stop();
                    if (!action((T)form))
                        timer.Start();
                    return;
                }
        };
        timer.Start();
        return timer;
    }

    public static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true)[0];
    }

    public class Callback : IEPICaptureCallback
    {
        public EPIEventType? LastType;
        public string LastMessage;

        public void CaptureEvent(IEPICaptureDriver pDriver, EPIEventType eventType, string stMessage)
        {
            LastType = eventType;
            LastMessage = stMessage;
        }
    }
}
