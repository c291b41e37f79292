namespace DaldeLix.UXLib
{
    /// <summary>
    /// A page plug-in that the console reaches through navigation.
    /// </summary>
    public interface IConsoleNavPagePlugin : IConsolePagePlugin
    {
    }
}
