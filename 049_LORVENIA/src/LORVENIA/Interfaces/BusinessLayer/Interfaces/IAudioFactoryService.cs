/*
 * Contracts for turning text into audio: the service either renders text to a file, returning a
 * string, or plays it directly, and the factory picks an implementation by enum type.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IAudioFactoryService
    {
        Task<string> CreateFileOutput(string inputText, string fileName, string outputDirectoryPath);
        Task AudioOutput(string inputText);
    }

    public interface IAudioFactoryServiceFactory
    {
        IAudioFactoryService Create(EnumAudioFactoryServiceTypes factoryType, string logDirectoryPath = null);
    }
}
