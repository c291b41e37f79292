/*
 * Declares packet capture on a network interface: start and stop it, read its running state as
 * text, and manage the capture files by listing, deleting, getting a download path and factory
 * reset.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INetworkTcpDumpService
    {
        bool Start(string networkInterface);
        bool Stop();
        string GetRunningState();

        NetworkTcpDumpModel[] GetAllFiles();
        void DeleteFile(string fileName);
        string GetDownloadPath(string filename);
        bool FactoryReset(bool throwException = false);
    }
}
