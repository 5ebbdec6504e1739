// EXAMPLE HOST: does the part of the host program, which these machines lack. It loads the
// plug-in, creates the driver by its ProgID as the host does through COM, and uses it through
// IEPICaptureDriver only.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EPIBUILDER;
using EPIIrisInfoLib;

/// <summary>
/// Exit codes across the verbs: 0 done, 1 cancelled or any other exception, 2 unknown or missing
/// verb, 3 InitDevice threw.
/// </summary>
class Program
{
    /// <summary>
    /// Must equal the ProgIdAttribute value on the plug-in's class, because Register finds the
    /// class by it and Create asks COM for it.
    /// </summary>
    const string ProgId = "EPIBUILDER.EPICAPUI_IrisIDiCAM7000Iris";

    class Callback : IEPICaptureCallback
    {
        public void CaptureEvent(IEPICaptureDriver pDriver, EPIEventType eventType, string stMessage)
        {
            Console.WriteLine("event {0}: {1}", eventType, stMessage);
        }
    }

    static int Main(string[] args)
    {
        string verb = args.Length > 0 ? args[0] : "";
        // Loaded ahead of the try, so a missing or unloadable DLL is not turned into exit code 1
        // by the handlers below; only register and unregister use the loaded assembly.
        Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EPICAPUI_IrisIDiCAM7000Iris.dll"));
        try
        {
            switch (verb)
            {
                case "about": About(Create()); return 0;
                case "register": Register(plugin, typeof(ComRegisterFunctionAttribute)); return 0;
                case "unregister": Register(plugin, typeof(ComUnregisterFunctionAttribute)); return 0;
                case "configure": Configure(Create()); return 0;
                case "capture": return Capture(Create(), args.Contains("--ui"), args.Contains("--live"));
            }
            Console.WriteLine("usage: Example.exe about | register | unregister | configure | capture [--ui] [--live]");
            return 2;
        }
        catch (COMException ex) when (ex.ErrorCode == (int)eCapUIReturnCode.EPICAP_UI_CANCEL)
        {
            // The filter admits only a COMException whose HRESULT is EPICAP_UI_CANCEL; any other
            // failure falls to the general handler below, with the same exit code.
            Console.WriteLine("cancelled");
            return 1;
        }
        catch (Exception ex)
        {
            Console.WriteLine("error: {0}", ex.Message);
            return 1;
        }
    }

    static IEPICaptureDriver Create()
    {
        // CreateObject looks the ProgId up in the COM registry, so until "register" has run this
        // throws and Main reports an error.
        return (IEPICaptureDriver)Microsoft.VisualBasic.Interaction.CreateObject(ProgId);
    }

    static void About(IEPICaptureDriver driver)
    {
        Console.WriteLine("DriverName: {0}", driver.DriverName);
        Console.WriteLine("DriverNameShort: {0}", driver.DriverNameShort);
        // Enum.GetValues walks every member, so a member added to either enum is printed with no
        // change here; capabilities are asked for device 0.
        foreach (EPICapAbout about in Enum.GetValues(typeof(EPICapAbout)))
            Console.WriteLine("{0}: {1}", about, driver.get_About(about));
        Console.WriteLine("DeviceCount: {0}", driver.DeviceCount);
        foreach (EPIDriverCapabilities cap in Enum.GetValues(typeof(EPIDriverCapabilities)))
            Console.WriteLine("{0}: {1}", cap, driver.get_IsDriverCapable(0, cap));
    }

    // As the COM registration tool does: call the class's registration function with its type
    static void Register(Assembly plugin, Type attribute)
    {
        // First throws InvalidOperationException when no type carries ProgId, and Main prints that
        // as an error.
        Type type = plugin.GetTypes().First(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
            .Cast<ProgIdAttribute>().Any(a => a.Value == ProgId));
        // Public or not, the first static method with the attribute is used; an exception thrown
        // inside it arrives wrapped in TargetInvocationException.
        type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .First(m => m.IsDefined(attribute, false)).Invoke(null, new object[] { type });
        Console.WriteLine("{0} {1}", attribute == typeof(ComRegisterFunctionAttribute) ? "registered" : "unregistered", type.GUID.ToString("B"));
    }

    static void Configure(IEPICaptureDriver driver)
    {
        driver.ConfigureUI(driver.DriverNameShort, 0, null, 0, default(EPICapUserLevel));
        Console.WriteLine("settings saved");
    }

    static int Capture(IEPICaptureDriver driver, bool fUI, bool fLive)
    {
        // The preview control: a borderless panel, all client area, in the host's window
        Panel preview = null;
        if (fLive)
        {
            Form window = new Form { Text = "Live preview", ClientSize = new System.Drawing.Size(480, 360) };
            preview = new Panel { Dock = DockStyle.Fill };
            window.Controls.Add(preview);
            window.Show();
            Application.DoEvents();
        }
        // Where the host's installer records its folder, in which the driver looks for its licence
        const string stInstalled = @"HKEY_LOCAL_MACHINE\SOFTWARE\CalveRio Systems\EPIBUILDER\6\Installed";
        // Location is written only when absent, so an existing folder is kept; writing under
        // HKEY_LOCAL_MACHINE can fail without administrator rights, and that exception reaches
        // Main's handler.
        if (Microsoft.Win32.Registry.GetValue(stInstalled, "Location", null) == null)
            Microsoft.Win32.Registry.SetValue(stInstalled, "Location", AppDomain.CurrentDomain.BaseDirectory);
        try
        {
            // This catch takes every exception from InitDevice, a cancel included, and turns it
            // into exit code 3.
            driver.InitDevice(driver.DriverNameShort, fLive ? (int)preview.Handle : 0, new Callback());
        }
        catch (Exception ex)
        {
            Console.WriteLine("InitDevice refused: {0}", ex.Message);
            Console.WriteLine("The licence check refuses every run on this machine, so the capture stops here.");
            return 3;
        }

        // The constructor fills in defaults, Load then reads what was saved under the driver's
        // short name, and the object reaches the driver before Capture runs.
        EPIIrisSettings settings = new EPIIrisSettings();
        settings.Load(driver.DriverNameShort);
        driver.DriverExtraData = settings;
        if (fUI)
            driver.CaptureUI(0, 0, null, false);
        else
            driver.Capture(0);

        // The loop reads images at 0 to count-1 and info objects at count to 2*count-1: with both
        // eyes, i=0 reads info 2 and image 0, and i=1 reads info 3 and image 1; with one eye, info
        // 1 and image 0.
        int count = settings.WhichEyes == EyeType.BOTH ? 2 : 1;
        for (int i = 0; i < count; i++)
        {
            IEPIIrisInfo info = (IEPIIrisInfo)driver.GetImage(0, count + i);
            Console.WriteLine("{0}: image {1}, quality {2}", info.Eye, driver.GetImage(0, i) != null ? "yes" : "no", info.Quality);
        }
        driver.CloseDevice(0);
        return 0;
    }
}
