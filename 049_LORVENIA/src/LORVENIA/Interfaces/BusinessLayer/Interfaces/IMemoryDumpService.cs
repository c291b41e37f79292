/*
 * Declares memory dump handling: creating a dump given a secret, listing and deleting dump files,
 * and downloading one. Delete and download name the file in Base64, and a download is started
 * first and its result read afterwards.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IMemoryDumpService
    {
        void CreateDump(string isAllowedSecret);
        MemoryDumpModel[] GetAllDumpFiles();
        void DeleteFile(string fileNameBase64);
        bool FactoryReset(bool throwException = false);
        void StartDownloadDump(string filePathBase64);
        MemoryDumpResultModel GetDownloadDumpResult();
    }
}
