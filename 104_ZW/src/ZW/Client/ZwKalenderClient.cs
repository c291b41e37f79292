using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Manages calendars and their days, including holiday generation and copying.
    /// </summary>
    public class ZwKalenderClient
    {
        private readonly KalenderApiClient _Client;

        [ActivatorUtilitiesConstructor]
        public ZwKalenderClient(HttpClient httpClient, IServiceProvider serviceProvider)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException(nameof(httpClient));
            }

            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }

            // The customization must run before BaseAddress is read.
            serviceProvider.CustomizeHttpClient<ZwKalenderClient, IZWClientCoreHttpClientBuilder>(httpClient);

            // A null BaseAddress makes this line throw NullReferenceException.
            _Client = new KalenderApiClient(httpClient) { BaseUrl = httpClient.BaseAddress.ToString() };
        }

        /// <param name="authenticationToken">Ein Identifikation-Token oder JsonWebToken</param>
        /// <param name="isJWT">gibt an ob der authenticationToken ein JWT-Token ist</param>
        [Obsolete("Use Constructor with HttpClient instead")]
        public ZwKalenderClient(System.Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // A null httpClient is not checked in this obsolete constructor.
            _Client = new KalenderApiClient(httpClient) { BaseUrl = connectionZWService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        /// <summary>
        /// Lädt einen einzelnen KalendertagModel im ZW.Management
        /// </summary>
        public KalendertagModel GetKalenderTag(System.Guid kalenderTagId)
        {
            if (System.Guid.Empty == kalenderTagId)
            {
                throw new ArgumentNullException(nameof(kalenderTagId));
            }

            return _Client.GetKalenderTag(kalenderTagId);
        }

        /// <summary>
        /// Ermittelt ale KalendertagModels zu einem Kalender im ZW.Management
        /// </summary>
        public KalendertagModel[] GetAllKalenderTage(System.Guid refIdKalender)
        {
            if (System.Guid.Empty == refIdKalender)
            {
                throw new ArgumentNullException(nameof(refIdKalender));
            }

            return _Client.GetAllKalenderTage(refIdKalender).ToArray();
        }

        /// <summary>
        /// Ermittelt ale KalendertagModels im gewünschten Zeitraum zu einem Kalender im ZW.Management
        /// </summary>
        public KalendertagModel[] GetAllKalenderTageVonBis(System.Guid refIdKalender, System.DateTime von, System.DateTime bis)
        {
            if (System.Guid.Empty == refIdKalender)
            {
                throw new ArgumentNullException(nameof(refIdKalender));
            }

            // Only the calendar id is checked before the call.
            return _Client.GetAllKalenderTageVonBis(refIdKalender, von, bis).ToArray();
        }

        /// <summary>
        /// Erstellt den KalendertagModel im ZW.Management
        /// </summary>
        public KalendertagModel AddKalenderTag(KalendertagModel kalenderTagModel)
        {
            if (kalenderTagModel == null)
            {
                throw new ArgumentNullException(nameof(kalenderTagModel));
            }
            return _Client.AddKalenderTag(kalenderTagModel);
        }

        /// <summary>
        /// Bearbeitet den KalendertagModel im ZW.Management
        /// </summary>
        public KalendertagModel EditKalenderTag(KalendertagModel kalenderTagModel)
        {
            if (kalenderTagModel == null)
            {
                throw new ArgumentNullException(nameof(kalenderTagModel));
            }
            return _Client.EditKalenderTag(kalenderTagModel);
        }

        /// <summary>
        /// Löscht den KalendertagModel im ZW.Management
        /// </summary>
        public void DeleteKalenderTag(System.Guid kalendertagId)
        {
            if (System.Guid.Empty == kalendertagId)
            {
                throw new ArgumentNullException(nameof(kalendertagId));
            }

            _Client.DeleteKalenderTag(kalendertagId);
        }

        /// <summary>
        /// Generiert gesetztliche Feiertage im Kalender im ZW.Management
        /// </summary>
        public void GenerateHolidays(System.Guid refIdKalender, int year)
        {
            if (System.Guid.Empty == refIdKalender)
            {
                throw new ArgumentNullException(nameof(refIdKalender));
            }

            // Fills the calendar with the statutory holidays for the given year.
            _Client.GenerateHolidays(refIdKalender, year);
        }


        /// <summary>
        /// Erstellt ein KalenderModel im ZW.Management
        /// </summary>
        public KalenderModel Add(KalenderModel kalenderModel)
        {
            if (kalenderModel == null)
            {
                throw new ArgumentNullException(nameof(kalenderModel));
            }
            return _Client.Add(kalenderModel);
        }

        /// <summary>
        /// Bearbeitet ein KalenderModel im ZW.Management
        /// </summary>
        public KalenderModel Edit(KalenderModel kalenderModel)
        {
            if (kalenderModel == null)
            {
                throw new ArgumentNullException(nameof(kalenderModel));
            }
            return _Client.Edit(kalenderModel);
        }

        /// <summary>
        /// Löscht ein KalenderModel im ZW.Management
        /// </summary>
        public void Delete(System.Guid kalenderId)
        {
            if (System.Guid.Empty == kalenderId)
            {
                throw new ArgumentNullException(nameof(kalenderId));
            }

            _Client.Delete(kalenderId);
        }

        /// <summary>
        /// Ermittelt ein KalenderModel im ZW.Management
        /// </summary>
        public KalenderModel Get(System.Guid kalenderId)
        {
            if (System.Guid.Empty == kalenderId)
            {
                throw new ArgumentNullException(nameof(kalenderId));
            }

            return _Client.Get(kalenderId);
        }

        /// <summary>
        /// Ermittelt alle KalenderModel im ZW.Management
        /// </summary>
        public KalenderModel[] GetAll()
        {
            return _Client.GetAll().ToArray();
        }

        /// <summary>
        /// Ermittelt das StandardKalenderModel im ZW.Management
        /// </summary>
        public KalenderModel GetStandard()
        {
            return _Client.GetStandard();
        }

        /// <summary>
        /// Erstellt eine Kopie des KalenderModel im ZW.Management
        /// </summary>
        public bool CopyKalender(System.Guid kalenderId)
        {
            if (System.Guid.Empty == kalenderId)
            {
                throw new ArgumentNullException(nameof(kalenderId));
            }
            return _Client.CopyKalender(kalenderId);
        }

        /// <summary>
        /// Prüft, ob es im ZW.Management einen KalendertagModel mit gleichem AnwendungsdatumDate gibt.
        /// Bei Edit muss kalenderTagModel.Id verwendet werden, da wir sonst gegen uns selbst prüfen.
        /// </summary>
        public bool ExistsDate(KalendertagModel kalenderTagModel)
        {
            if (kalenderTagModel == null)
            {
                throw new ArgumentNullException(nameof(kalenderTagModel));
            }

            return _Client.ExistsDate(kalenderTagModel);
        }

        /// <summary>
        /// Prüft, ob es einen KalenderModel mit gleichem Namen gibt.
        /// Bei Edit muss excludedId verwendet werden, da wir sonst gegen uns selbst prüfen.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedId = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            return _Client.ExistsName(name, excludedId);
        }
    }
}
