namespace RhinoRoboDKcmd.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("RhinoRoboDKcmd.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap exe
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("exe", resourceCulture); }
        }

        internal static System.Drawing.Icon icon_exe
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("icon_exe", resourceCulture); }
        }

        internal static System.Drawing.Bitmap img_splash
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("img_splash", resourceCulture); }
        }

        internal static System.Drawing.Bitmap questionmark
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("questionmark", resourceCulture); }
        }
    }
}
