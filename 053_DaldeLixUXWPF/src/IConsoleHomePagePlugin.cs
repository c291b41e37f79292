namespace DaldeLix.UX.WPF
{
    /// <summary>
    /// The page plug-in the console shows as its home page; a console loads at most one.
    /// </summary>
    public interface IConsoleHomePagePlugin : IConsolePagePlugin
    {
    }
}
