using System.Reflection;

namespace CalveRio.EPIBuilder.CybeNex
{
    /// <summary>
    ///  Internalized resource strings
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute ("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute ()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute ()]
    internal class Strings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute ("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings ()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals (resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager ("CalveRio.EPIBuilder.CybeNex.Strings", typeof (Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Localizes to the user interface.
        /// </summary>
        internal static string ButtonScanBegin {
            get {
                return ResourceManager.GetString ("ButtonScanBegin", resourceCulture);
            }
        }

        internal static string ButtonScanRetry {
            get {
                return ResourceManager.GetString ("ButtonScanRetry", resourceCulture);
            }
        }

        internal static string CompanyName {
            get {
                return ResourceManager.GetString ("CompanyName", resourceCulture);
            }
        }

        internal static string ErrCaptureEnrollMatchFailed {
            get {
                return ResourceManager.GetString ("ErrCaptureEnrollMatchFailed", resourceCulture);
            }
        }

        internal static string ErrCaptureGeneral {
            get {
                return ResourceManager.GetString ("ErrCaptureGeneral", resourceCulture);
            }
        }

        internal static string ErrCaptureIrisGeneral {
            get {
                return ResourceManager.GetString ("ErrCaptureIrisGeneral", resourceCulture);
            }
        }

        internal static string ErrCaptureRunning {
            get {
                return ResourceManager.GetString ("ErrCaptureRunning", resourceCulture);
            }
        }

        internal static string ErrConnectDevice {
            get {
                return ResourceManager.GetString ("ErrConnectDevice", resourceCulture);
            }
        }

        internal static string ErrDeviceBadParameter {
            get {
                return ResourceManager.GetString ("ErrDeviceBadParameter", resourceCulture);
            }
        }

        internal static string ErrDeviceNetwork {
            get {
                return ResourceManager.GetString ("ErrDeviceNetwork", resourceCulture);
            }
        }

        internal static string ErrDeviceNumber {
            get {
                return ResourceManager.GetString ("ErrDeviceNumber", resourceCulture);
            }
        }

        internal static string ErrDeviceTimeout {
            get {
                return ResourceManager.GetString ("ErrDeviceTimeout", resourceCulture);
            }
        }

        internal static string ErrDeviceUnknown {
            get {
                return ResourceManager.GetString ("ErrDeviceUnknown", resourceCulture);
            }
        }

        internal static string ErrDialogUnknown {
            get {
                return ResourceManager.GetString ("ErrDialogUnknown", resourceCulture);
            }
        }

        internal static string ErrFaceImageType {
            get {
                return ResourceManager.GetString ("ErrFaceImageType", resourceCulture);
            }
        }

        internal static string ErrIDataUnknown {
            get {
                return ResourceManager.GetString ("ErrIDataUnknown", resourceCulture);
            }
        }

        internal static string ErrIrisGeneral {
            get {
                return ResourceManager.GetString ("ErrIrisGeneral", resourceCulture);
            }
        }

        internal static string ErrNoIPAddress {
            get {
                return ResourceManager.GetString ("ErrNoIPAddress", resourceCulture);
            }
        }

        internal static string ErrQualityScore {
            get {
                return ResourceManager.GetString ("ErrQualityScore", resourceCulture);
            }
        }

        internal static string ErrQualityScore2 {
            get {
                return ResourceManager.GetString ("ErrQualityScore2", resourceCulture);
            }
        }

        internal static string ErrSDKLicense {
            get {
                return ResourceManager.GetString ("ErrSDKLicense", resourceCulture);
            }
        }

        internal static string ErrSDKTemplateError {
            get {
                return ResourceManager.GetString ("ErrSDKTemplateError", resourceCulture);
            }
        }

        internal static string ErrUnexpected {
            get {
                return ResourceManager.GetString ("ErrUnexpected", resourceCulture);
            }
        }

        internal static string NullPlaceholder {
            get {
                return ResourceManager.GetString ("NullPlaceholder", resourceCulture);
            }
        }

        internal static string PluginLongNameFace {
            get {
                return ResourceManager.GetString ("PluginLongNameFace", resourceCulture);
            }
        }

        internal static string PluginLongNameIris {
            get {
                return ResourceManager.GetString ("PluginLongNameIris", resourceCulture);
            }
        }

        internal static string PromptError {
            get {
                return ResourceManager.GetString ("PromptError", resourceCulture);
            }
        }

        internal static string PromptInitializing {
            get {
                return ResourceManager.GetString ("PromptInitializing", resourceCulture);
            }
        }

        internal static string PromptMissingEyes {
            get {
                return ResourceManager.GetString ("PromptMissingEyes", resourceCulture);
            }
        }

        internal static string PromptReady {
            get {
                return ResourceManager.GetString ("PromptReady", resourceCulture);
            }
        }

        internal static string PromptScanDone {
            get {
                return ResourceManager.GetString ("PromptScanDone", resourceCulture);
            }
        }

        internal static string PromptSelectReason {
            get {
                return ResourceManager.GetString ("PromptSelectReason", resourceCulture);
            }
        }

        internal static string PromptStartIrisScan {
            get {
                return ResourceManager.GetString ("PromptStartIrisScan", resourceCulture);
            }
        }

        internal static string PromptWait1Capture {
            get {
                return ResourceManager.GetString ("PromptWait1Capture", resourceCulture);
            }
        }

        internal static string PromptWait2Captures {
            get {
                return ResourceManager.GetString ("PromptWait2Captures", resourceCulture);
            }
        }

        internal static string QualityGood {
            get {
                return ResourceManager.GetString ("QualityGood", resourceCulture);
            }
        }

        internal static string QualityMarginal {
            get {
                return ResourceManager.GetString ("QualityMarginal", resourceCulture);
            }
        }

        internal static string QualityPoor {
            get {
                return ResourceManager.GetString ("QualityPoor", resourceCulture);
            }
        }
    }
}
