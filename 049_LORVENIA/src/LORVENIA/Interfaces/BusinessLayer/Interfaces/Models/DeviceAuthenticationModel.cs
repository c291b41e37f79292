/*
 * Bundles a device's principal with its DataHub services and its DataHub web app entry; each
 * member may be null.
 */
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class DeviceAuthenticationModel
    {
        public AuthPrincipalModel? AuthPrincipalModel { get; set; }

        public IdmServiceModel[]? DataHubServices { get; set; }

        public IdmServiceModel? DataHubWebApp { get; set; }
    }
}
