namespace DaldeLix.UX.WPF.Console
{
    using System.Globalization;

    /// <summary>
    /// The texts of the console window (Console/Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager => resourceMan ??= new System.Resources.ResourceManager("DaldeLix.UX.WPF.Console.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string strAppFrameworkSaveChangesPrompt => ResourceManager.GetString("strAppFrameworkSaveChangesPrompt", Culture);

        internal static string strAppFrameworkUnsavedPagesBegin => ResourceManager.GetString("strAppFrameworkUnsavedPagesBegin", Culture);
    }
}
