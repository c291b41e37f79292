/*
 * Wraps ZwPUBLICApiClient to manage time-recording devices, events, lookups, absence types and
 * employee categories. The client is built either through dependency injection, using the
 * HttpClient's BaseAddress, or from an explicit URI with an authentication token. Each method
 * packs its arguments into the matching request object where there is one and makes a single call
 * to _Client. Several methods first reject null or whitespace strings and null collections with
 * ArgumentNullException. No state besides _Client is kept between calls, so methods can be called
 * in any order.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    public class ZeitwirtschaftManagementClient
    {
        /// <summary>
        /// The single service client that every method uses; it is assigned in whichever
        /// constructor runs.
        /// </summary>
        private readonly ZwPUBLICApiClient _Client;

        /// <summary>
        /// ActivatorUtilities picks this constructor; both arguments must be non-null.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public ZeitwirtschaftManagementClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // Customization runs first so that any settings it applies to httpClient are in place
            // when BaseAddress is read below. BaseAddress must be non-null by then, or ToString
            // throws NullReferenceException.
            serviceProvider.CustomizeHttpClient<ZeitwirtschaftManagementClient, IZWClientCoreHttpClientBuilder>(httpClient);

            _Client = new ZwPUBLICApiClient(httpClient) { BaseUrl = httpClient.BaseAddress.ToString() };
        }

        /// <summary>
        /// Erstellt einen neuen Zeitwirtschaft Management Client.
        /// </summary>
        /// <param name="connectionZWService">URL zum ZWService. https://IP-Adresse:Port/ZWService2/</param>
        [Obsolete("Use Constructor with HttpClient instead")]
        public ZeitwirtschaftManagementClient(System.Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // Unlike the injection constructor, here the base URL comes from connectionZWService
            // and the token and its kind are attached to the inner client.
            _Client = new ZwPUBLICApiClient(httpClient) { BaseUrl = connectionZWService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        #region Zeiterfassungsgerät

        [Obsolete("verwendet authToken. LORVENIA Firmware bis Version 6.0.0")]
        public ZwZeiterfassungsgeraetModel[] GetAllZeiterfassungsgeraet()
        {
            // The service collection is copied into a new array; GetAllZeiterfassungsgeraetV2 does
            // the same against the V2 operation.
            return _Client.GetAllZeiterfassungsgeraet().ToArray();
        }

        public ZwZeiterfassungsgeraetModel[] GetAllZeiterfassungsgeraetV2()
        {
            return _Client.GetAllZeiterfassungsgeraetV2().ToArray();
        }

        /// <summary>
        /// Prüft, ob für das angegebene Zeiterfassungsgerät ein Mandant vorhanden ist.
        /// </summary>
        [Obsolete("verwendet authToken. LORVENIA Firmware bis Version 6.0.0")]
        public ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraet(string zeiterfassungsgeraetToken)
        {
            // Null, empty and whitespace-only tokens all throw ArgumentNullException before any
            // request is sent.
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            return _Client.GetZeiterfassungsgeraet(zeiterfassungsgeraetToken);
        }

        public ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraetV2(string zeiterfassungsgeraetToken)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            return _Client.GetZeiterfassungsgeraetV2(zeiterfassungsgeraetToken);
        }

        /// <summary>
        /// Ordnet dem Zeiterfassungsgerät einen Mandanten zu.
        /// </summary>
        /// <param name="zeiterfassungsgeraetToken">Token des Zeiterfassungsgeräts</param>
        /// <param name="mandantAccessToken">Ermittelter Mandant</param>
        /// <returns>Der erstellte ExternalToken</returns>
        [Obsolete("verwendet authToken. LORVENIA Firmware bis Version 6.0.0")]
        public string AddMATForZeiterfassungsgeraet(string zeiterfassungsgeraetToken, string mandantAccessToken, string externalToken = null)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            // Only the device token is checked. mandantAccessToken and externalToken go into the
            // request as given, and externalToken stays null when the caller omits it.
            ZwRequestAddMATForZeiterfassungsgeraet request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken,
                MandantAccessToken = mandantAccessToken,
                ExternalToken = externalToken
            };

            return _Client.AddMATForZeiterfassungsgeraet(request);
        }

        /// <summary>
        /// Ordnet dem Zeiterfassungsgerät einen Mandanten zu.
        /// </summary>
        /// <param name="zeiterfassungsgeraetToken">Token des Zeiterfassungsgeräts</param>
        /// <param name="mandantAccessToken">Ermittelter Mandant</param>
        /// <returns>Der erstellte ExternalToken</returns>
        [Obsolete("Use AddExternalTokenForZeiterfassungsgeraet. LORVENIA Firmware bis Version 8.3.0")]
        public string AddMATForZeiterfassungsgeraetV2(string zeiterfassungsgeraetToken, string mandantAccessToken, string externalToken = null)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            // Builds the same request shape as AddMATForZeiterfassungsgeraet and only calls a
            // different service operation, so switching between the two needs no change to the
            // arguments.
            ZwRequestAddMATForZeiterfassungsgeraet request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken,
                MandantAccessToken = mandantAccessToken,
                ExternalToken = externalToken
            };

            return _Client.AddMATForZeiterfassungsgeraetV2(request);
        }

        /// <summary>
        /// Ordnet dem ZeiterfassungsgeraetToken einen ExternalToken zu.
        /// </summary>
        /// <param name="zeiterfassungsgeraetToken">Token des Zeiterfassungsgeräts</param>
        /// <param name="externalToken">ExternalToken für das Zeiterfassungsgeraet</param>
        /// <returns>ExternalToken für das Zeiterfassungsgeraet</returns>
        [Obsolete("Use AddExternalTokenForZeiterfassungsgeraetV2")]
        public string AddExternalTokenForZeiterfassungsgeraet(string zeiterfassungsgeraetToken, string externalToken)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            // Both tokens are required here, unlike the MAT variants, where the external token is
            // optional.
            if (string.IsNullOrWhiteSpace(externalToken))
            {
                throw new ArgumentNullException(nameof(externalToken));
            }

            ZwRequestAddExternalTokenForZeiterfassungsgeraet request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken,
                ExternalToken = externalToken
            };

            return _Client.AddExternalTokenForZeiterfassungsgeraet(request);
        }

        /// <summary>
        /// Ordnet dem ZeiterfassungsgeraetToken einen ExternalToken zu.
        /// </summary>
        /// <returns>ExternalToken für das Zeiterfassungsgeraet</returns>
        public string AddExternalTokenForZeiterfassungsgeraetV2(string zeiterfassungsgeraetToken, string externalToken, string variant)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            if (string.IsNullOrWhiteSpace(externalToken))
            {
                throw new ArgumentNullException(nameof(externalToken));
            }

            // The variant is not checked and may be null; the other two tokens were validated
            // above.
            ZwAddExternalTokenForZeiterfassungsgeraetRequestApiModel request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken,
                ExternalToken = externalToken,
                Variant = variant
            };

            // The V2 operation answers with a response object, and only its ExternalToken string
            // is returned, which keeps the same string result as the older method.
            return _Client.AddExternalTokenForZeiterfassungsgeraetV2(request).ExternalToken;
        }

        /// <summary>
        /// Entfernt die Zuordnung eines Mandanten zu einem Zeiterfassungsgerät.
        /// </summary>
        /// <param name="zeiterfassungsgeraetToken">Zeiterfassungsgeräts</param>
        [Obsolete("verwendet authToken. LORVENIA Firmware bis Version 6.0.0")]
        public void DeleteMATForZeiterfassungsgeraet(string zeiterfassungsgeraetToken)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            // Only the device token identifies what to remove, so the request holds nothing else.
            ZwRequestDeleteMATForZeiterfassungsgeraet request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken
            };

            _Client.DeleteMATForZeiterfassungsgeraet(request);
        }

        /// <summary>
        /// Entfernt die Zuordnung eines Mandanten zu einem Zeiterfassungsgerät.
        /// </summary>
        /// <param name="zeiterfassungsgeraetToken">Zeiterfassungsgeräts</param>
        [Obsolete("Use DeletedExternalTokenForZeiterfassungsgeraet. LORVENIA Firmware bis Version 8.3.0")]
        public void DeleteMATForZeiterfassungsgeraetV2(string zeiterfassungsgeraetToken)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            ZwRequestDeleteMATForZeiterfassungsgeraet request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken
            };

            _Client.DeleteMATForZeiterfassungsgeraetV2(request);
        }

        public void DeletedExternalTokenForZeiterfassungsgeraet(string zeiterfassungsgeraetToken)
        {
            if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
            {
                throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
            }

            // Uses its own request type and service operation to remove the external token,
            // separate from the two MAT removal calls above.
            ZwRequestDeleteExternalTokenForZeiterfassungsgeraet request = new()
            {
                ZeiterfassungsgeraetToken = zeiterfassungsgeraetToken
            };

            _Client.DeleteExternalTokenForZeiterfassungsgeraet(request);
        }

        public bool ExistsZeiterfassungsgeraetForUser(ZeiterfassungsgeraetTypKategorieEnum geraeteTyp, string userToken)
        {
            // No argument checks are made here; a null userToken is sent as part of the request.
            ZwRequestExistsZeiterfassungsgeraetForUser request = new()
            {
                GeraeteTyp = geraeteTyp,
                UserToken = userToken,
            };
            return _Client.ExistsZeiterfassungsgeraetForUser(request);
        }

        /// <summary>
        /// Builds the same request as the synchronous version and forwards cancellationToken, which
        /// defaults to none.
        /// </summary>
        public Task<bool> ExistsZeiterfassungsgeraetForUserAsync(ZeiterfassungsgeraetTypKategorieEnum geraeteTyp, string userToken, CancellationToken cancellationToken = default)
        {
            ZwRequestExistsZeiterfassungsgeraetForUser request = new()
            {
                GeraeteTyp = geraeteTyp,
                UserToken = userToken
            };

            return _Client.ExistsZeiterfassungsgeraetForUserAsync(request, cancellationToken);
        }

        /// <summary>
        /// Prüft, ob für das Mandantenobjekt ein Mandant vorhanden UND aktiv ist.
        /// </summary>
        public bool IsMandantActive(string mandantToken)
        {
            // The token is checked before the call, and the service's bool is returned unchanged.
            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            return _Client.IsMandantActive(mandantToken);
        }

        #endregion ZeiterfassungsgeraetManagementApi

        #region EreignisManagementApi
        /// <summary>
        /// Ermittelt alle Ereignisse ab dem letzten Ereignis
        /// </summary>
        public List<EreignisModel> GetEreignisse(DateTime? insertedSince, string identityToken, DateTime? zeitstempelFrom)
        {
            // All three filters are optional and are copied into the request as given, so null
            // values are sent as null.
            ZwRequestGetEreignisse request = new()
            {
                InsertedSince = insertedSince,
                IdentityToken = identityToken,
                ZeitstempelFrom = zeitstempelFrom
            };
            // ToList copies the returned events into a new List.
            return _Client.GetEreignisse(request).ToList();
        }
        #endregion EreignisManagementApi

        #region LookupManagementApi

        /// <summary>
        /// Importiert und abonniert Lookups
        /// Es wird eine Domain importiert. Es werden immer alle Werte der angegebenen Domain in den ZW.Management importiert.
        /// </summary>
        public void ImportLookup(LookupModel lookupModel)
        {
            // The model is handed to the service as is, with no null check and no request wrapper.
            _Client.ImportLookup(lookupModel);
        }

        #endregion LookupManagementApi

        #region FehlzeitenManagementApi 

        /// <summary>
        /// Importiert und abonniert Fehlzeiten-Arten
        /// </summary>
        public void ImportFehlzeitArten(List<FehlzeitArtModel> fehlzeitArtModels)
        {
            // Follows the same pattern as ImportLookup: the list is forwarded directly without a
            // null check.
            _Client.ImportFehlzeitArten(fehlzeitArtModels);
        }

        #endregion

        #region Mitarbeiterkategorien

        /// <summary>
        /// Importiert Mitarbeiterkategorie und überschreibt diese. 
        /// Bereits vorhandene und lookup-abonnierte Mitarbeiterkategorie werden nicht importiert sondern nur gelesen.
        /// </summary>
        public void ImportMitarbeiterkategorien(ZwRequestImportMitarbeiterkategorien request)
        {
            // Unlike the import methods above, this one takes a ready-built request object and
            // only checks it for null.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            _Client.ImportMitarbeiterkategorien(request);
        }

        #endregion

        #region Datenabmsch 

        #region Read

        /// <summary>
        /// Importiert alle Zeiterfasserungsgeräte für die Synchronisation mit dem TService
        /// </summary>
        public ICollection<ZeiterfassungsgeraetAssignmentModel> GetAllZeiterfassungsgeraeteForTServiceSync()
        {
            // Returns the service collection as received, without copying.
            return _Client.GetAllZeiterfassungsgeraeteForTServiceSync();
        }

        public ICollection<ZwZeitpaarModel> GetZeitpaare(DateTime insertedSince)
        {
            // insertedSince is non-nullable here, so a value is always sent, unlike the optional
            // filters of GetEreignisse.
            ZwRequestGetZeitpaare request = new()
            {
                InsertedSince = insertedSince
            };

            return _Client.GetZeitpaare(request);
        }

        #endregion

        #region Write

        public void AddEreignisse(ICollection<ZwAddEreignisModel> ereignisse)
        {
            // A null collection throws, while an empty one is still wrapped and sent.
            if (ereignisse == null)
            {
                throw new ArgumentNullException(nameof(ereignisse));
            }

            ZwRequestAddEreignisse request = new()
            {
                Ereignisse = ereignisse
            };

            _Client.AddEreignisse(request);
        }

        public void DeleteEreignisse(ICollection<Guid> Ids)
        {
            if (Ids == null)
            {
                throw new ArgumentNullException(nameof(Ids));
            }

            // The ids are wrapped as given, so an empty collection is still sent and duplicates
            // are not removed.
            ZwRequestDeleteEreignisse request = new()
            {
                Ids = Ids
            };

            _Client.DeleteEreignisse(request);
        }

        #endregion
        #endregion



        #region Mitarbeiter Mitarbeiterkategorie 

        public void AddMitarbeiterMitarbeiterkategorien(ICollection<MitarbeiterMitarbeiterkategorieModel> models)
        {
            // A null collection throws. The request holds the same collection reference the caller
            // passed in, not a copy.
            if (models == null)
            {
                throw new ArgumentNullException(nameof(models));
            }

            ZwRequestAddMitarbeiterMitarbeiterkategorien request = new()
            {
                MitarbeiterMitarbeiterkategorien = models,
            };

            _Client.AddMitarbeiterMitarbeiterkategorien(request);
        }
        #endregion
    }
}
