using System;
using ZW.Service.NSwag;
using ZW.Client.Interfaces;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace ZW.Client
{
    /// <summary>
    /// Client für das Schnittstellenmodul Mandant, enthält alle Funktionen um auf das Schnittstellenmodul zuzugreifen.
    /// </summary>    
    public class ZwMandantClient
    {
        /// <summary>
        /// Client für die Kommunikation mit dem ZW-Webservice
        /// </summary>
        private readonly MandantApiClient _Client;

        /// <summary>
        /// Marked for dependency injection so the container picks this constructor over the
        /// obsolete one when creating the client through ActivatorUtilities.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public ZwMandantClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            // Both arguments are checked before any use, because the provider is asked to
            // customize the HttpClient and the base address is read from it right after.
            if (httpClient is null)
                throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider is null)
                throw new ArgumentNullException(nameof(serviceProvider));

            // Customization runs before the API client is built, so the base address it may set on
            // the HttpClient is in place when BaseUrl is read next.
            serviceProvider.CustomizeHttpClient<ZwMandantClient, IZWClientCoreHttpClientBuilder>(httpClient);
            // BaseAddress is dereferenced without a check, so the registered builder must have
            // given the HttpClient a base address, or this throws a NullReferenceException.
            _Client = new MandantApiClient(httpClient) { BaseUrl = httpClient.BaseAddress!.ToString() };
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="connectionZWService">URL des ZW-Webservice</param>
        /// <param name="httpClient">HttpClient-Instanz der für die Kommunikation genutzt werden soll.</param>
        /// <param name="authenticationToken">Authentifizierungstoken, welches an den ZW-Webservice gesendet werden soll.</param>
        /// <param name="isJWT">bestimmt, ob das Authentifizierungstoken ein Jwt-Token im Base64-Codierung ist oder ein selbsterzeugtes Token</param>
        [Obsolete("Use Constructor with HttpClient instead")]
        public ZwMandantClient(Uri connectionZWService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            // Only the URL and the token are checked here; httpClient is passed on as given.
            if (connectionZWService is null)
                throw new ArgumentNullException(nameof(connectionZWService));
            // A whitespace-only token counts as missing and is rejected like null.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            _Client = new MandantApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert für einen Mandant anhand des übergebenen Tokenwertes die ID des Mandanten.
        /// </summary>
        /// <param name="mandantToken">Tokenwert des Mandanten bei welchem die ID ermittelt werden soll.</param>
        /// <returns>Id des Mandanten mit den übergebenen Tokenwert.</returns>
        public Guid GetIdByToken(string mandantToken)
        {
            // Empty or whitespace tokens are rejected before any request is sent.
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            return _Client.GetIdByToken(mandantToken);
        }

        /// <summary>
        /// Liefert den auf Basis des Authentifizierungstokens ermittelten Mandanten.
        /// </summary>
        /// <returns>Ermittelter Mandant</returns>
        public MandantModel GetCurrent()
        {
            return _Client.GetCurrent();
        }

        /// <summary>
        /// Löscht einen Mandant anhand des Token-Wertes.
        /// </summary>
        /// <param name="mandantToken">zu löschender Mandanten Token-Wert</param>
        /// <param name="messages">Falls bei der Ausführung Error-Messages vorliegen, werden die Messages in diesem Parameter zurückgegeben.</param>
        /// <returns>Gibt bei erfolgreicher Löschung true zurück, ansonsten false.</returns>
        public bool DeleteByToken(string mandantToken, out string[] messages)
        {
            // Empty or whitespace tokens are rejected before any request is sent.
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));

            ZWResponseDeleteMandant response = _Client.DeleteByToken(mandantToken);
            // With no response body there is nothing to report, so the method returns false with
            // null messages instead of throwing.
            if (response == null)
            {
                messages = null;
                return false;
            }

            // Messages stay null when the response carries no message list, so callers must handle
            // both null and an empty array.
            messages = response.Messages?.ToArray();
            return response.Success;
        }

        /// <summary>
        /// Sychronisieren von Mandanten vom IDM-System mit dem ZW-System.
        /// </summary>
        /// <param name="idmMandantModels">sychornisierende Mandanten</param>
        /// <returns>Error-Messages der fehlerhaften Synchronesationen</returns>
        public string[] Sync(MandantModel[] idmMandantModels)
        {
            // Null is rejected, but an empty array is still sent to the service.
            if (idmMandantModels is null)
                throw new ArgumentNullException(nameof(idmMandantModels));

            // The result holds only the error messages of failed synchronisations, so an empty
            // array means every tenant synced.
            return _Client.Sync(idmMandantModels).ToArray();
        }

        /// <summary>
        /// Kopiert einen Mandanten
        /// </summary>
        /// <param name="mandantToken">Zu kopierender Mandant</param>
        /// <param name="newMandantToken">Token des neuen Mandanten</param>
        /// <param name="tokenOffset">Tokenzähler-Versatz</param>
        /// <param name="mandantName">Name des neuen Mandanten</param>
        /// <param name="mandantKurzname">Kurzname des neuen Mandanten</param>
        /// <param name="isActive">Soll der neue Mandant aktiv sein?</param>
        /// <param name="personDisplayPattern">Parameter, mit welchen die Anzeighart des Mitarbeiters im Client gesteuert wird.</param>
        public string[] Copy(string mandantToken, string newMandantToken, string tokenOffset, string mandantName, string mandantKurzname, bool isActive, string personDisplayPattern)
        {
            // All six text parameters are required, and whitespace-only values count as missing;
            // isActive is the only optional value.
            if (string.IsNullOrWhiteSpace(mandantToken))
                throw new ArgumentNullException(nameof(mandantToken));
            if (string.IsNullOrWhiteSpace(newMandantToken))
                throw new ArgumentNullException(nameof(newMandantToken));
            if (string.IsNullOrWhiteSpace(mandantName))
                throw new ArgumentNullException(nameof(mandantName));
            if (string.IsNullOrWhiteSpace(mandantKurzname))
                throw new ArgumentNullException(nameof(mandantKurzname));
            if (string.IsNullOrWhiteSpace(tokenOffset))
                throw new ArgumentNullException(nameof(tokenOffset));
            if (string.IsNullOrWhiteSpace(personDisplayPattern))
                throw new ArgumentNullException(nameof(personDisplayPattern));

            var parameter = new ZWRequestCopyMandant()
            {
                IsActive = isActive,
                MandantKurzname = mandantKurzname,
                MandantName = mandantName,
                MandantToken = mandantToken,
                TokenOffset = tokenOffset,
                NewMandantToken = newMandantToken,
                PersonDisplayPattern = personDisplayPattern
            };

            // The returned messages come straight from the service; an empty array means no
            // messages were reported.
            return _Client.Copy(parameter).ToArray();
        }
    }
}
