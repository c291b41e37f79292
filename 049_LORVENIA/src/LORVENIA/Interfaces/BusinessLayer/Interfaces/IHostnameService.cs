/*
 * Declares reading and editing the hostname model, and a factory reset whose throwException flag
 * defaults to false.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IHostnameService
    {
        HostnameModel Get();
        HostnameModel Edit(HostnameModel hostnameModel);
        bool FactoryReset(bool throwException = false);
    }
}
