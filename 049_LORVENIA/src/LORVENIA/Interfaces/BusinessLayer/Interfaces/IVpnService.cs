/*
 * Declares VPN configuration files handled by file name: list, upload from bytes, download,
 * delete, activate and deactivate, plus a factory reset and a check of whether the connection is
 * enabled.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IVpnService
    {
        VpnFileModel[] GetAll();
        void UploadFile(string filename, byte[] fileContent);
        VpnFileDownloadModel DownloadFile(string filename);
        void DeleteFile(string filename);
        void ActivateFile(string filename);
        void DeactivateFile(string filename);

        bool FactoryReset();
        bool IsConnectionEnabled();
    }
}
