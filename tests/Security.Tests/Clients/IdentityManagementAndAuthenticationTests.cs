/*
 * Calls the IdentityManagement, Authentication and ZK clients against the CloudServicesFixture
 * host, mostly with a user JWT from SignInUser. The MAT test follows the device flow: the
 * controller's MAT token comes from ZK, an external token links a serial to it, and the
 * authentication secret is read and exchanged for a MAT JWT. That JWT is validated locally with
 * the host's signing key and then refreshed, and removing the link makes the next sign-in return
 * an empty JWT. Other tests cover lookup by category and mandant, the obsolete MAT calls, refusal
 * of an unsigned token and the one-time logon transfer token.
 */
using System.IdentityModel.Tokens.Jwt;
using Authentication.Client;
using CloudServices.Authentication;
using IdentityManagement.Client;
using Microsoft.IdentityModel.Tokens;
using RENBETIX.Extensions.Authentication.Abstracts.Enums;
using RENBETIX.Extensions.Authentication.Extensions;
using RENBETIX.Extensions.Authentication.Handlers;
using ZK.Client;
using AuthApiException = Authentication.Service.NSwag.ApiException;
using IdmApiException = IdentityManagement.Service.NSwag.ApiException;

namespace Security.Tests.Clients
{
    /// <summary>
    /// The IdentityManagement and Authentication clients against the stand-in: service lookup, MAT registration and
    /// MAT sign-in, as the device registration and authentication of the base service use them.
    /// </summary>
    public class IdentityManagementAndAuthenticationTests(CloudServicesFixture cloud) : IClassFixture<CloudServicesFixture>
    {
        private IdentityManagementClient Idm(string jwt) => new(cloud.BaseUri, cloud.Http, jwt, true);

        /// <summary>
        /// Auth carries no token; the calls that need the user JWT take it as an argument.
        /// </summary>
        private AuthenticationClient Auth => new(cloud.BaseUri, cloud.Http);

        [Fact]
        public void ServicesAreFoundByCategoryForTheMandant()
        {
            // The authentication service lookup works without a JWT and points back to the same
            // host.
            Assert.Equal(cloud.BaseUrl, new IdentityManagementClient(cloud.BaseUri, cloud.Http).GetAuthenticationService().ConnectionUrl);

            var idm = Idm(cloud.SignInUser());
            var zk = idm.GetServiceByCategoryForMandantV2("ZK.Service", CloudServicesFixture.MandantToken);
            Assert.Equal(("ZK.Service", cloud.BaseUrl), (zk.Category, zk.ConnectionUrl));
            Assert.Single(idm.GetServicesByCategoryForMandantV2(CloudServicesFixture.MandantToken, "DataHub.Default.Category"));
            // An unknown mandant gives null for a single lookup, while an unknown category gives
            // an empty list rather than null.
            Assert.Null(idm.GetServiceByCategoryForMandantV2("ZK.Service", "OTHER-MANDANT"));
            Assert.Empty(idm.GetServicesByCategoryForMandantV2(CloudServicesFixture.MandantToken, "Unknown.Category"));
        }

        [Fact]
        public void DeviceLinkedToTheMatOfItsControllerSignsInWithAJwtTheProjectAccepts()
        {
            var userJwt = cloud.SignInUser();
            var idm = Idm(userJwt);
            // The MAT token of door controller TC-1 is read from ZK, which ties the MAT to that
            // controller.
            var matToken = new ZKClient(cloud.BaseUri, cloud.Http, userJwt, true).GetTuercontrollerV2("TC-1").RefTokenMAT;
            var mat = idm.GetMATByToken(matToken);

            // Linking an external token to the MAT returns that token, here the serial SN-1.
            Assert.Equal("SN-1", idm.AddExternalTokenForMAT(matToken, "SN-1", "TC"));
            // The MAT's authentication reference yields the secret that AuthenticateMATV3
            // exchanges for a JWT.
            var secret = Auth.GetAuthenticationModel(userJwt, mat.RefToken_Authentication).Key;
            var signIn = Auth.AuthenticateMATV3(secret, CloudServicesFixture.MandantToken);

            // Validation uses the host's own signing key, issuer and audience, so a token that was
            // signed differently or issued for other values fails here.
            var validator = new JWTTokenValidateHandler(new TokenValidationParameters
            {
                IssuerSigningKey = cloud.State<AuthenticationState>().SigningKey,
                ValidIssuer = "CloudServices",
                ValidAudience = "RENBETIX"
            });
            var validation = validator.Validate(signIn.Jwt);
            Assert.Equal(JWTValidationResultEnum.Successful, validation.ValidationResult);
            // Beyond the signature, the token must pass CheckJWTVersion and map to a MAT principal
            // whose identity is the controller's MAT token and whose mandant is the fixture's.
            Assert.True(validation.ValidatedToken.CheckJWTVersion());
            var model = validation.ValidatedToken.GetAuthenticationModel();
            Assert.Equal((global::Authentication.Client.Models.AuthPrincipalTypeEnum.MAT, matToken, CloudServicesFixture.MandantToken), (model.AuthPrincipalType, model.IdentityToken, model.MandantToken));
            // A refreshed token must validate under the same parameters.
            Assert.Equal(JWTValidationResultEnum.Successful, validator.Validate(Auth.RefreshJWTTokenV2(signIn.Jwt)).ValidationResult);

            idm.DeleteExternalTokenForMAT(matToken);
            var refused = Auth.AuthenticateMATV3(secret, CloudServicesFixture.MandantToken);
            // After unlinking, sign-in does not throw; it returns an empty JWT and reports the MAT
            // as existing but inactive, so callers must check the flags.
            Assert.Equal((string.Empty, true, false), (refused.Jwt, refused.MATExists, refused.MATIsActive));
        }

        [Fact]
        public void LegacyMatIsAddedFoundEditedAndDeleted()
        {
            var idm = Idm(cloud.SignInUser());
#pragma warning disable CS0618
            // Obsolete calls create the MAT token DEVICE-9 with secret-1 and the serial SN-9.
            idm.AddMAT("secret-1", "DEVICE-9", "TC", "SN-9");
            Assert.Equal("SN-9", idm.GetMATByToken("DEVICE-9").ExternalToken);
            // Adding the same MAT token a second time is refused with 409.
            Assert.Equal(409, Assert.Throws<IdmApiException>(() => idm.AddMAT("secret-x", "DEVICE-9", "TC")).StatusCode);

            idm.EditMAT("secret-2", "DEVICE-9", "TC", "SN-9");
            // After EditMAT only the new secret signs in; the old secret, or the new one under
            // another mandant, throws with 401 instead of returning an empty JWT.
            Assert.NotEmpty(Auth.AuthenticateMATV3("secret-2", CloudServicesFixture.MandantToken).Jwt);
            Assert.Equal(401, Assert.Throws<AuthApiException>(() => Auth.AuthenticateMATV3("secret-1", CloudServicesFixture.MandantToken)).StatusCode);
            Assert.Equal(401, Assert.Throws<AuthApiException>(() => Auth.AuthenticateMATV3("secret-2", "OTHER-MANDANT")).StatusCode);

            idm.DeleteMAT("DEVICE-9");
#pragma warning restore CS0618
            // A deleted MAT reads back as null rather than throwing.
            Assert.Null(idm.GetMATByToken("DEVICE-9"));
        }

        [Fact]
        public void CallersWithoutAJwtOfTheServiceAreRefused()
        {
            // An unsigned token with the expected issuer, audience and a valid expiry, so that
            // only the missing signature can cause the refusal.
            var forged = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken("CloudServices", "RENBETIX", expires: DateTime.UtcNow.AddMinutes(5)));
            // IdentityManagement rejects it with 401, while the refresh call does not throw but
            // returns an empty string.
            Assert.Equal(401, Assert.Throws<IdmApiException>(() => Idm(forged).GetMATByToken("MAT-TC-1")).StatusCode);
            Assert.Equal(string.Empty, Auth.RefreshJWTTokenV2(forged));
        }

        [Fact]
        public void LogonSendsTheBrowserBackWithAOneTimeTransferToken()
        {
            // The logon URL ends in returnUrl=, so the escaped return address is appended
            // directly.
            var logonUrl = Auth.GetAuthenticationLogonUrlV2() + Uri.EscapeDataString("http://device.local/app?x=1");
            // Redirects are not followed, so the Location header of the first answer can be read.
            using var noRedirect = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var location = noRedirect.GetAsync(logonUrl).GetAwaiter().GetResult().Headers.Location!.ToString();

            // The transfer token is joined with an ampersand because the return address already
            // carries a query.
            Assert.StartsWith("http://device.local/app?x=1&transfertoken=", location);
            // The token is everything after transfertoken=, for example abc from a Location ending
            // in &transfertoken=abc.
            var transferToken = location[(location.IndexOf("transfertoken=") + "transfertoken=".Length)..];
            Assert.NotEmpty(Auth.GetJWTTokenV2(transferToken));
            // The transfer token works only once: the second exchange returns an empty string.
            Assert.Empty(Auth.GetJWTTokenV2(transferToken));
        }
    }
}
