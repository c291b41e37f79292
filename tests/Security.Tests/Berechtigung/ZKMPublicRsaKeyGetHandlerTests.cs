/*
 * Tests the RSA public key handler with collaborators built by Fake, so each test decides the
 * device registration record and what the management client returns. The handler must get the
 * management client from the factory by the registered service address, fetch the key and report
 * the address's host as the key's source. A device that is local, a device that does not take
 * management data, and a 404 from the management call must each end in a BusinessLayerException.
 */
using LORVENIA.Berechtigung.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer;

namespace Security.Tests.Berechtigung
{
    public class ZKMPublicRsaKeyGetHandlerTests
    {
        private static ZKMPublicRsaKeyGetHandler Handler(RegisterDeviceModel registerDeviceModel, Func<string> getPublicRsaKey)
        {
            var deviceRegister = Fake<IDeviceRegisterService>.Create(("GetRegisterDeviceModel", _ => registerDeviceModel));
            var authentication = Fake<IDeviceAuthenticationStateService>.Create(("GetAuthenticationModel", _ => new DeviceAuthenticationModel { AuthPrincipalModel = new AuthPrincipalModel("token", true, null, null, null) }));
            var zkmClient = Fake<IZutrittskontrolleManagementClientService>.Create(("GetPublicRsaKey", _ => getPublicRsaKey()));
            // The factory hands out the management client only for the exact registered service
            // address; a handler that passed any other address would get null instead of a client.
            var clientFactory = Fake<IZutrittskontrolleManagementClientFactoryService>.Create(("CreateZutrittkontrolleManagementClient", a => (string)a[0] == registerDeviceModel.ServiceUrl ? zkmClient : null));
            return new ZKMPublicRsaKeyGetHandler(deviceRegister, clientFactory, authentication);
        }

        private static RegisterDeviceModel Registered() => new() { RegisterDeviceState = EnumRegisterDeviceState.Registered, IsActiveGetDataFromManagement = true, ServiceUrl = "https://idm.example:5080/" };

        [Fact]
        public void KeyOfTheRegisteredManagementServerComesWithItsHost()
        {
            var key = Handler(Registered(), () => "<RSAKeyValue/>").Get();

            // Source is the host alone, without the scheme, port or trailing slash of the
            // registered address.
            Assert.Equal(("<RSAKeyValue/>", "idm.example"), (key.RsaKey, key.Source));
        }

        [Fact]
        public void KeyIsOnlyFetchedForARegisteredDeviceThatTakesManagementData()
        {
            var local = Registered();
            local.RegisterDeviceState = EnumRegisterDeviceState.Local;
            var noManagementData = Registered();
            noManagementData.IsActiveGetDataFromManagement = false;

            Assert.Throws<BusinessLayerException>(() => Handler(local, () => "key").Get());
            Assert.Throws<BusinessLayerException>(() => Handler(noManagementData, () => "key").Get());
            // The 404 from the management call must come back as a BusinessLayerException whose
            // message names the configured service address, so the failing server can be
            // identified.
            var notFound = Assert.Throws<BusinessLayerException>(() => Handler(Registered(), () => throw new ZK.Service.NSwag.ApiException("not found", 404, null, null)).Get());
            Assert.Contains("https://idm.example:5080/", notFound.Message);
        }
    }
}
