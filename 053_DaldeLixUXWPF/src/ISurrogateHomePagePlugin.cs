namespace DaldeLix.UX.WPF
{
    /// <summary>
    /// HomePage plugin that also surrogates for unavailable plugins
    /// </summary>
    public interface ISurrogateHomePagePlugin : IConsolePagePlugin
    {
        /// <summary>
        /// Called by ShowPluginManager when navigation is redirected here showing a HomePage because of missing plugin
        /// </summary>
        void OnSurrogateHomePage();
    }
}
