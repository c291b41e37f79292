/*
 * Contract for a text-to-audio-file source with an Init/Deinit lifecycle around GetOrCreate, plus
 * a factory reset that takes a model configuration and reports success.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IAudiofileFactoryService
    {
        Task<string> GetOrCreate(string inputText, string outputDirectoryPath);

        void Init(string permanentSoundDirectoryPath);
        void Deinit();

        bool FactoryReset(IModelConfiguration configuration);
    }
}
