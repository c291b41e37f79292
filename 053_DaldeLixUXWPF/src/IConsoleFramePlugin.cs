/*
 * A page plugin that also supplies custom UI content for the frame.
 */
namespace DaldeLix.UX.WPF
{
    using System.Windows;

    public interface IConsoleFramePlugin : IConsolePagePlugin
    {
        UIElement CustomContent { get; }
    }
}
