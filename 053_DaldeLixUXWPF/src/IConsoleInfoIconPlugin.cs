/*
 * A page plugin with an optional info icon command and narration text.
 */
namespace DaldeLix.UX.WPF
{
    using System.Windows.Input;

    public interface IConsoleInfoIconPlugin : IConsolePagePlugin
    {
        ICommand? IconClickCommand { get; }

        string? IconNarration { get; }
    }
}
