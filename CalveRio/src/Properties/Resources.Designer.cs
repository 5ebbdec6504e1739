namespace CalveRio.EPIBuilder.CybeNex.Properties
{
    /// <summary>
    ///  Images used by the capture dialog
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute ("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute ()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute ()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources ()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals (resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager ("CalveRio.EPIBuilder.CybeNex.Properties.Resources", typeof (Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap IconEyeLeft {
            get {
                return (global::System.Drawing.Bitmap) ResourceManager.GetObject ("IconEyeLeft");
            }
        }

        internal static global::System.Drawing.Bitmap IconEyeRight {
            get {
                return (global::System.Drawing.Bitmap) ResourceManager.GetObject ("IconEyeRight");
            }
        }
    }
}
