// Stand-in for the maker's security library (DaldeLix.Security.Interfaces): the members the framework calls.
namespace DaldeLix.Security.Interfaces
{
    using System;

    /// <summary>
    /// A file held open so it cannot be replaced while it is checked or loaded.
    /// </summary>
    public interface IFileLock : IDisposable
    {
        string FileName { get; }

        bool IsLocked { get; }
    }

    /// <summary>
    /// Extra places PathHelper.ValidateFilePath accepts.
    /// </summary>
    [Flags]
    public enum PathCheckOption
    {
        NONE = 0,
        STARTUP_FOLDER_ALLOW = 1,
        DoNotAllowSpecialCharactersInPath = 2
    }

    /// <summary>
    /// Mandatory integrity level of a process.
    /// </summary>
    public enum IntegrityLevel
    {
        Unknown,
        Untrusted,
        Low,
        Medium,
        High,
        System
    }

    /// <summary>
    /// The integrity levels a caller accepts.
    /// </summary>
    [Flags]
    public enum ValidIntegrityLevelOption
    {
        None = 0,
        Untrusted = 1,
        Low = 2,
        Medium = 4,
        High = 8,
        System = 16
    }
}
