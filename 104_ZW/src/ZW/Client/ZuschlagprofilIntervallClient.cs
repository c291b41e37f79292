using System;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Manages the intervals of a surcharge profile through ZuschlagprofilIntervallApiClient.
    /// </summary>
    public class ZuschlagprofilIntervallClient
    {
        private readonly ZuschlagprofilIntervallApiClient _Client;

        /// <param name="authenticationToken">Ein Identifikation-Token oder JsonWebToken</param>
        /// <param name="isJWT">gibt an ob der authenticationToken ein JWT-Token ist</param>
        public ZuschlagprofilIntervallClient(System.Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZWService == null)
            {
                throw new ArgumentNullException(nameof(connectionZWService));
            }

            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            // A null httpClient is not checked here and is handed straight to the generated
            // client.
            _Client = new ZuschlagprofilIntervallApiClient(httpClient) { BaseUrl = connectionZWService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        /// <summary>
        /// Lädt ein einzelnes ZuschlagprofilIntervallModel im ZW.Management
        /// </summary>
        public ZuschlagprofilIntervallModel Get(Guid id)
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(id));
            }

            return _Client.Get(id);
        }

        /// <summary>
        /// Ermittelt die Übersicht der ZuschlagprofilIntervalle zu einem Zuschlagprofil im ZW.Management
        /// </summary>
        public ZuschlagprofilIntervallUebersichtModel GetUebersichtModel(System.Guid refIdZuschlagprofil)
        {
            return _Client.GetUebersicht(refIdZuschlagprofil);
        }

        /// <summary>
        /// Ermittelt ale Edit-Optionen für ZuschlagprofilIntervallModels im ZW.Management
        /// </summary>
        public ZuschlagprofilIntervallEditModel GetEditModel()
        {
            return _Client.GetEditModel();
        }

        /// <summary>
        /// Erstellt das ZuschlagprofilIntervall im ZW.Management
        /// </summary>
        public ZuschlagprofilIntervallModel Add(ZuschlagprofilIntervallModel addModel)
        {
            if (addModel == null)
            {
                throw new ArgumentNullException(nameof(addModel));
            }
            // Returns the interval as the service stored it.
            return _Client.Add(addModel);
        }

        /// <summary>
        /// Bearbeitet das ZuschlagprofilIntervall im ZW.Management
        /// </summary>
        public ZuschlagprofilIntervallModel Edit(ZuschlagprofilIntervallModel editModel)
        {
            if (editModel == null)
            {
                throw new ArgumentNullException(nameof(editModel));
            }
            return _Client.Edit(editModel);
        }

        /// <summary>
        /// Löscht das ZuschlagprofilIntervall im ZW.Management
        /// </summary>
        public void Delete(Guid id)
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(id));
            }

            _Client.Delete(id);
        }

        /// <summary>
        /// Prüft, ob es im ZW.Management ein ZuschlagprofilIntervall mit gleichem Namen gibt.
        /// Bei Edit muss excludedGuid verwendet werden, da wir sonst gegen uns selbst prüfen.
        /// </summary>
        public bool ExistsName(string name, Guid? excludedGuid = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            return _Client.ExistsName(name, excludedGuid);
        }
    }
}
