using System;
using System.Linq;
using ZW.Service.NSwag;

namespace ZW.Client
{
    /// <summary>
    /// Manages surcharge profiles through ZuschlagprofilApiClient, with no dependency-injection
    /// constructor.
    /// </summary>
    public class ZuschlagprofilClient
    {
        private readonly ZuschlagprofilApiClient _Client;

        /// <param name="authenticationToken">Ein Identifikation-Token oder JsonWebToken</param>
        /// <param name="isJWT">gibt an ob der authenticationToken ein JWT-Token ist</param>
        public ZuschlagprofilClient(System.Uri connectionZWService, System.Net.Http.HttpClient httpClient, string authenticationToken, bool isJWT)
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
            _Client = new ZuschlagprofilApiClient(httpClient) { BaseUrl = connectionZWService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }

        /// <summary>
        /// Lädt ein einzelnes ZuschlagprofilModel im ZW.Management
        /// </summary>
        public ZuschlagprofilModel Get(Guid id)
        {
            // Guid.Empty is treated as a missing id and reported as ArgumentNullException.
            if (id == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(id));
            }

            return _Client.Get(id);
        }

        /// <summary>
        /// Ermittelt ale ZuschlagprofilModels im ZW.Management
        /// </summary>
        public ZuschlagprofilModel[] GetAll()
        {
            return _Client.GetAll().ToArray();

        }

        /// <summary>
        /// Erstellt das Zuschlagprofil im ZW.Management
        /// </summary>
        public ZuschlagprofilModel Add(ZuschlagprofilModel addModel)
        {
            if (addModel == null)
            {
                throw new ArgumentNullException(nameof(addModel));
            }
            // Returns the profile as the service stored it. Use this returned object rather than
            // the input.
            return _Client.Add(addModel);
        }

        /// <summary>
        /// Bearbeitet das Zuschlagprofil im ZW.Management
        /// </summary>
        public ZuschlagprofilModel Edit(ZuschlagprofilModel editModel)
        {
            if (editModel == null)
            {
                throw new ArgumentNullException(nameof(editModel));
            }
            return _Client.Edit(editModel);
        }

        /// <summary>
        /// Löscht das Zuschlagprofil im ZW.Management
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
        /// Prüft, ob es im ZW.Management ein Zuschlagprofil mit gleichem Namen gibt.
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
