namespace QuaveDex.Properties
{
    /// <summary>
    /// 强类型资源类：Resources.resx
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuaveDex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap minNormal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("minNormal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap minSelected
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("minSelected", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap maxNormal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("maxNormal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap maxSelected
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("maxSelected", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap reductionNormal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("reductionNormal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap reductionSelected
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("reductionSelected", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap closeNormal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("closeNormal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap closeSelect
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("closeSelect", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap choiceNormal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("choiceNormal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tab_selected
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tab_selected", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tab_normal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tab_normal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap line
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("line", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap uploadSelected
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("uploadSelected", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap uploadNormal
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("uploadNormal", resourceCulture))); }
        }
    }
}
