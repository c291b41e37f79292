/*
 * Declares asynchronous processing for a source string; the awaited task yields an
 * EnumWorkerServiceResult.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IRemoteProgressRequestProcessHandler
    {
        Task<EnumWorkerServiceResult> ProcessAsync(string source);
    }
}
