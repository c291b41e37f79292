/*
 * Holds the current client theme. Load reads it, and Save stores a new one.
 */
namespace DaldeLix.UX.WPF
{
    using DaldeLix.UX.WPF.ResourceManager.Enums;

    public interface IClientTheme
    {
        ClientTheme CurrentTheme { get; }

        void Load();

        void Save(ClientTheme theme);
    }
}
