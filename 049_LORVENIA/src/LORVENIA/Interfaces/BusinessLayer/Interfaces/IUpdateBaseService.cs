/*
 * Declares an update step: Setup with a result model, prepare from a source directory, start, list
 * the prepared files and delete their directory.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IUpdateBaseService
    {
        bool PrepareUpdate(string sourceDirectoryPath);

        bool StartUpdate();

        void Setup(FirmwareUpdateResultModel firmwareUpdateResultModel);

        FileInfo[] GetAllPreparedFiles();

        void DeletePreparedFilesDirectory();
    }
}
