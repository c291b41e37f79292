using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using IdentityManagement.Service.NSwag;
using System;
using System.Collections.Generic;
using System.Threading;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// IDataHubBusinessService
    /// </summary>
    public interface IDataHubBusinessService
    {
        /// <summary>
        /// Sende Ereignisse zuerst an den Registrierten-Datahub,
        /// und falls verfügbarer Datahub mit dem Event-Typ enttscheidung.ok eine Entscheidung liefert, dann an den Zielort
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="authPrincipalModel">Benutzerkennung für der Authentifizierung der Datahubs</param>
        /// <param name="dataHubServices">Alle verfügbaren DatahubServices</param>
        /// <param name="sendEventsDataModelType"></param>
        /// <param name="sendEventsDataModels"></param>
        /// <param name="source"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>idmServiceModel des verwendeten Datahubservice</returns>
        IdmServiceModel SendEvents<T>(AuthPrincipalModel authPrincipalModel, IdmServiceModel[] dataHubServices,
            Type sendEventsDataModelType, List<T> sendEventsDataModels, string source,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes the same parameters as SendEvents and returns the DataHub service that was used.
        /// </summary>
        IdmServiceModel SendMessages<T>(AuthPrincipalModel authPrincipalModel, IdmServiceModel[] dataHubServices,
            Type sendEventsDataModelType, List<T> sendEventsDataModels, string source,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Reads the latest message from all DataHubs, starting from messageFrom.
        /// </summary>
        T GetLatestMessageFromAllDataHubs<T>(AuthPrincipalModel authPrincipalModel, IdmServiceModel[] dataHubServices,
            Type messageModelType, DateTimeOffset messageFrom, string source, CancellationToken? cancellationToken = null);
    }
}
