/*
 * Declares how callers get data-hub endpoints for a registered device: either all data-hub
 * services as an array, or a single web-app service entry. The principal argument is optional.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer
{
    public interface IDataHubUrlResolverService
    {
        IdmServiceModel[] GetDataHubServices(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel = null);

        IdmServiceModel GetDataHubWebApp(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel = null);
    }
}
