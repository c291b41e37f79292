using System;
using System.Linq;
using System.Net.Http;
using ZK.Service.TService.NSwag;


namespace ZK.Client.TService
{
    /// <summary>
    /// Client to send requests to a <see cref="KFSPUBLICAusweisInfoApiClient" />.
    /// </summary>
    public class KFSPUBLICAusweisInfoClient
    {
        #region Fields

        /// <summary>
        /// The client for the communication with the KFSPUBLICAusweisInfoApiController.
        /// </summary>
        private readonly KFSPUBLICAusweisInfoApiClient _Client;

        #endregion Fields


#pragma warning disable 1591
        /// <summary>
        /// This client has only the explicit-address constructor, so it is never customized through
        /// the service provider.
        /// </summary>
        public KFSPUBLICAusweisInfoClient(Uri connectionZKService, HttpClient httpClient, string authenticationToken, bool isJWT)
        {
            if (connectionZKService == null)
            {
                throw new ArgumentNullException(nameof(connectionZKService));
            }
            // Whitespace-only tokens are rejected like null ones.
            if (string.IsNullOrWhiteSpace(authenticationToken))
            {
                throw new ArgumentNullException(nameof(authenticationToken));
            }

            _Client = new KFSPUBLICAusweisInfoApiClient(httpClient) { BaseUrl = connectionZKService.ToString(), AuthenticationToken = authenticationToken, IsJwt = isJWT };
        }
#pragma warning restore 1591

        #region Methods

        /// <summary>
        /// Gets the wanted <see cref="DORDALIXAusweisInfoModel" /> by its uid.
        /// </summary>
        public DORDALIXAusweisInfoModel GetByUid(int projectCode, string uId, string mandantToken)
        {
            // Uid and mandant token are both required; the project code is passed unchecked, so
            // zero is sent as is.
            if (string.IsNullOrWhiteSpace(uId))
            {
                throw new ArgumentNullException(nameof(uId));
            }
            if (string.IsNullOrWhiteSpace(mandantToken))
            {
                throw new ArgumentNullException(nameof(mandantToken));
            }

            // Parameters are wrapped into a request body model rather than sent as separate
            // arguments.
            var obj = new ZKRequestDORDALIXAusweisInfoGetByUid { ProjectCode = projectCode, Uid = uId, MandantToken = mandantToken };
            return _Client.GetByUid(obj);
        }

        /// <summary>
        /// Gets all <see cref="DORDALIXAusweisInfoModel" />s from a <paramref name="projectCode"/>
        /// </summary>
        public DORDALIXAusweisInfoModel[] GetAll(int projectCode, string mandantToken)
        {
            // Unlike GetByUid, the mandant token is not checked here, so null or blank values
            // reach the service.
            var obj = new ZKRequestDORDALIXAusweisInfoGetAll { ProjectCode = projectCode, MandantToken = mandantToken, };
            return _Client.GetAll(obj).ToArray();
        }

        /// <summary>
        /// Add a <see cref="DORDALIXAusweisInfoModel" /> to the Database.
        /// </summary>
        public DORDALIXAusweisInfoModel Add(DORDALIXAusweisInfoModel dordaLixAusweisInfoModel)
        {
            if (dordaLixAusweisInfoModel == null)
            {
                throw new ArgumentNullException(nameof(dordaLixAusweisInfoModel));
            }

            return _Client.Add(dordaLixAusweisInfoModel);
        }
        /// <summary>
        /// Replace the <see cref="DORDALIXAusweisInfoModel" /> to the Database.
        /// </summary>
        public DORDALIXAusweisInfoModel Replace(DORDALIXAusweisInfoModel dordaLixAusweisInfoModel)
        {
            if (dordaLixAusweisInfoModel == null)
            {
                throw new ArgumentNullException(nameof(dordaLixAusweisInfoModel));
            }

            // Replace and UpdateAnzeigeName share the same null guard; which fields the service
            // changes depends on the endpoint called, not on the model.
            return _Client.Replace(dordaLixAusweisInfoModel);
        }

        /// <summary>
        /// Update the AnzeigeName of the <see cref="DORDALIXAusweisInfoModel" /> in the database.
        /// </summary>
        public DORDALIXAusweisInfoModel UpdateAnzeigeName(DORDALIXAusweisInfoModel dordaLixAusweisInfoModel)
        {
            if (dordaLixAusweisInfoModel == null)
            {
                throw new ArgumentNullException(nameof(dordaLixAusweisInfoModel));
            }

            return _Client.UpdateAnzeigeName(dordaLixAusweisInfoModel);
        }

        #endregion Methods
    }
}
