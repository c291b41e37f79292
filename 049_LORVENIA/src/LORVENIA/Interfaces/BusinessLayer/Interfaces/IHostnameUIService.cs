/*
 * Offers the same get and edit as IHostnameService, but its FactoryReset takes no throwException
 * flag.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IHostnameUIService
    {
        Models.HostnameModel Get();
        Models.HostnameModel Edit(Models.HostnameModel hostnameModel);
        bool FactoryReset();
    }
}
