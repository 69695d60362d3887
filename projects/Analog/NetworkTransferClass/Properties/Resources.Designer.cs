namespace NetworkTransferClass.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager("NetworkTransferClass.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ajax_loader
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap giphy
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("giphy", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap if_Checkmark_1891021
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("if_Checkmark_1891021", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap if_Checkmark_18910210
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("if_Checkmark_18910210", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap if_confirm_1282958
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("if_confirm_1282958", resourceCulture); }
        }
    }
}
