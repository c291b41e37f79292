/*
 * A page plugin that can supply an icon model, or null.
 */
namespace DaldeLix.UX.WPF
{
    using Models;

    public interface IConsoleIconProviderPlugin : IConsolePagePlugin
    {
        ConsoleIconModel? IconUpdateModel { get; }
    }
}
