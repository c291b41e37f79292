using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Wrapper for calendar billing-need queries, with both an injected-HttpClient constructor and
    /// an obsolete token-based one.
    /// </summary>
    public class MitarbeiterkalenderAbrechnungsbedarfClient
    {
        private readonly MitarbeiterkalenderAbrechnungsbedarfApiClient _Client;

        [ActivatorUtilitiesConstructor]
        public MitarbeiterkalenderAbrechnungsbedarfClient
           (
               HttpClient httpClient,
               IServiceProvider serviceProvider
           )
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            if (serviceProvider == null) throw new ArgumentNullException(nameof(serviceProvider));

            // Customization must run before BaseAddress is read on the next line, so the
            // configured address is the one used.
            serviceProvider.CustomizeHttpClient<MitarbeiterkalenderAbrechnungsbedarfClient, IZWClientCoreHttpClientBuilder>(httpClient);
            // A null BaseAddress after customization throws a NullReferenceException here.
            _Client = new MitarbeiterkalenderAbrechnungsbedarfApiClient(httpClient)
            {
                BaseUrl = httpClient.BaseAddress.ToString()
            };
        }

        [Obsolete("Use Constructor with HttpClient instead")]
        public MitarbeiterkalenderAbrechnungsbedarfClient
           (
               Uri connectionZWService, 
               HttpClient httpClient,
               string authenticationToken, 
               bool isJWT
           )
        {
            if (connectionZWService == null) throw new ArgumentNullException(nameof(connectionZWService));
            if (string.IsNullOrWhiteSpace(authenticationToken)) throw new ArgumentNullException(nameof(authenticationToken));

            // httpClient is not null-checked on this path.
            _Client = new MitarbeiterkalenderAbrechnungsbedarfApiClient(httpClient)
            {
                BaseUrl = connectionZWService.ToString(),
                AuthenticationToken = authenticationToken,
                IsJwt = isJWT
            };
        }

        /// <summary>
        /// Liefert die Liste sämtlichen Buchungstage, um den Bearbeitungsstand zu bestimmen.
        /// Diese würden nach aktuellem Stand von mitarbeiterkalender ausgelesen, zur Perohnformanleige entspicht dies dem Kalender- und Kommentarsymbolen.
        /// Z,B,: Welche Tage sind noch nicht abgeschlossen 
        ///       welche Tage sind bestätigt/nicht bestätigt.
        /// Diese Symbole energeben sich auf Grundlage der hinterlegten Kommentare.
        /// Einige dieser Auswertungen werden bereits von ZeitWeb bereitgestellt, bspw. Sollkonten bei denen ein negativer Betrag im letzten Monat erreicht wurde.
        /// </summary>
        public Task<MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel> GetManyAsync(MitarbeiterkalenderAbrechnungsbedarfGetManyRequestApiModel apiRequest, CancellationToken cancellationToken = default)
        {
            // The request is forwarded without a null check, and the cancellation token is passed
            // straight through.
            return _Client.GetManyAsync(apiRequest, cancellationToken);
        }

        /// <summary>
        /// Liefert die Liste sämtlichen Buchungstage, um den Bearbeitungsstand zu bestimmen.
        /// Diese würden nach aktuellem Stand von mitarbeiterkalender ausgelesen, zur Perohnformanleige entspicht dies dem Kalender- und Kommentarsymbolen.
        /// Z,B,: Welche Tage sind noch nicht abgeschlossen 
        ///       welche Tage sind bestätigt/nicht bestätigt.
        /// Diese Symbole energeben sich auf Grundlage der hinterlegten Kommentare.
        /// Einige dieser Auswertungen werden bereits von ZeitWeb bereitgestellt, bspw. Sollkonten bei denen ein negativer Betrag im letzten Monat erreicht wurde.
        /// </summary>
        public MitarbeiterkalenderAbrechnungsbedarfGetManyResponseApiModel GetMany(MitarbeiterkalenderAbrechnungsbedarfGetManyRequestApiModel apiRequest)
        {
            // This is the blocking variant of GetManyAsync, with the same request and the same
            // lack of validation.
            return _Client.GetMany(apiRequest);
        }

    }
}
