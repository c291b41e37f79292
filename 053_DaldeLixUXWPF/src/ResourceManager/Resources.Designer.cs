namespace DaldeLix.UX.WPF.ResourceManager
{
    using System.Globalization;

    /// <summary>
    /// The texts of the resource manager (ResourceManager/Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager => resourceMan ??= new System.Resources.ResourceManager("DaldeLix.UX.WPF.ResourceManager.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string strUserDefinedColorUITypeNoResourceFilesDeclared => ResourceManager.GetString("strUserDefinedColorUITypeNoResourceFilesDeclared", Culture);

        internal static string strUserDefinedFontTypeNoResourceFilesDeclared => ResourceManager.GetString("strUserDefinedFontTypeNoResourceFilesDeclared", Culture);
    }
}
