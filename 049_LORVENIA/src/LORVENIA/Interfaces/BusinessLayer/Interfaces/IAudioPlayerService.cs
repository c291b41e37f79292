using System;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Playing shows the current state, and PlaybackFinished is raised when playback ends.
    /// </summary>
    public interface IAudioPlayerService
    {
        event EventHandler PlaybackFinished;
        bool Playing { get; }
        Task Play(string filePath);
        Task Stop();
    }

    /// <summary>
    /// IAudioPlayerServiceFactory
    /// </summary>
    public interface IAudioPlayerServiceFactory
    {
        /// <summary>
        /// Returns an instance of type IAudioPlayerService
        /// </summary>
        /// <returns></returns>
        IAudioPlayerService Create();
    }
}
