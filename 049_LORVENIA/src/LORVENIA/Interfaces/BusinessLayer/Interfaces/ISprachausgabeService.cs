/*
 * Declares speech output: Init with a sound directory, Deinit, async Play of a text and Stop, plus
 * the Playing and IsEnabled flags.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISprachausgabeService
    {
        void Init(string soundDirectoryPath);
        void Deinit();
        Task Play(string text);
        Task Stop();

        bool Playing { get; }
        bool IsEnabled { get; }
    }
}
