/*
 * Couples the host name service with the network service, so a host name change or reset also
 * reaches the network configuration. Edit and FactoryReset first let IHostnameService act and then
 * pass the resulting name to INetworkService.UpdateHostname.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using System;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class HostnameUIService : IHostnameUIService
    {
        private readonly IHostnameService _HostnameService;
        private readonly INetworkService _NetworkService;

        public HostnameUIService(IHostnameService hostnameService, INetworkService networkService)
        {
            _HostnameService = hostnameService ?? throw new ArgumentNullException(nameof(hostnameService));
            _NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
        }

        public HostnameModel Get()
        {
            return _HostnameService.Get();
        }
        public HostnameModel Edit(HostnameModel hostnameModel)
        {
            if (hostnameModel == null)
            {
                throw new ArgumentNullException(nameof(hostnameModel));
            }

            // IHostnameService.Edit throws on an invalid or failed change, so in that case the
            // network configuration is left untouched.
            HostnameModel newHostnameModel = _HostnameService.Edit(hostnameModel);

            // The network conf takes the requested name; the system applies it when the interface restarts.
            _NetworkService.UpdateHostname(hostnameModel.Hostname);

            return newHostnameModel;
        }
        public bool FactoryReset()
        {
            // throwException is true so a failed reset propagates and the network update below is
            // skipped instead of running with the old name.
            bool isResetSuccess = _HostnameService.FactoryReset(throwException: true);

            string newHostName = _HostnameService.Get().Hostname;
            // A failed network update turns the result false even when the host name reset itself
            // succeeded.
            if (!_NetworkService.UpdateHostname(newHostName))
            {
                isResetSuccess = false;
            }

            return isResetSuccess;
        }
    }
}
