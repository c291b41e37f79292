/*
 * Wraps a ZKClient and forwards Tuercontroller queries and token management calls to it. The
 * instance methods other than GetPublicRsaKey check the wrapped client and their required string
 * arguments for null or whitespace before calling the matching ZKClient method, and throw
 * ArgumentNullException otherwise. GetAllTuercontroller turns a null response into an empty array
 * and logs a warning; the other calls return the client's result unchanged. The MAT methods are
 * marked obsolete in favour of the ExternalToken methods.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using System.Reflection;
using ZK.Service.NSwag;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.ClientServices
{
    public class ZutrittskontrolleManagementClientService : IZutrittskontrolleManagementClientService
    {
        /// <summary>
        /// The logger is static, so all instances share one logger resolved from the entry assembly
        /// and the service logger name.
        /// </summary>
        private static readonly log4net.ILog _logger =
          log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly ZK.Client.ZKClient _ZutrittskontrolleManagementClient;

        public ZutrittskontrolleManagementClientService(ZK.Client.ZKClient zkClient)
        {
            // A null client is rejected here with ArgumentNullException. The field is readonly, so
            // it cannot change afterwards.
            _ZutrittskontrolleManagementClient = zkClient ?? throw new ArgumentNullException(nameof(zkClient));
        }

        public ZkmTuercontrollerModel[] GetAllTuercontroller()
        {
            if (_ZutrittskontrolleManagementClient == null)
                throw new ArgumentNullException(nameof(_ZutrittskontrolleManagementClient));

            // Collecting the results into a new list means the caller always gets a fresh array.
            // For example, a null response yields an array of length 0, never null.
            List<ZkmTuercontrollerModel> zkmTuerContollerModels = new List<ZkmTuercontrollerModel>();
            var collOfModels = _ZutrittskontrolleManagementClient.GetAllTuercontrollerV2();
            if (collOfModels == null)
            {
                // A null response is only logged as a warning, so the caller cannot tell it apart
                // from an empty list.
                _logger.LORVENIAWarn($"GetAllZKMTuercontroller ZKM.GetAllTuercontroller() returned null");
            }
            else
            {
                zkmTuerContollerModels.AddRange(collOfModels);
            }
            return zkmTuerContollerModels.ToArray();
        }

        public ZkmTuercontrollerModel GetTuercontroller(string tuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken))
                throw new ArgumentNullException(nameof(tuercontrollerToken));
            if (_ZutrittskontrolleManagementClient == null)
                throw new ArgumentNullException(nameof(_ZutrittskontrolleManagementClient));

            // The client's result is returned as given, without a null check or a copy.
            return _ZutrittskontrolleManagementClient.GetTuercontrollerV2(tuercontrollerToken);
        }

        /// <summary>
        /// TService is special!
        /// </summary>
        public static ZkmTuercontrollerModel GetTServiceTuercontrollerPlaceholder()
        {
            // Builds a fresh model with only TuercontrollerToken set to a fixed string, leaving
            // every other property at its default. Because the method is static, it needs no
            // ZKClient.
            return new ZkmTuercontrollerModel()
            {
                TuercontrollerToken = "TC@pelnetor.TService"
            };
        }

        /// <summary>
        /// tuercontrollerToken and mandantAccessToken must be non-blank, but externalToken is
        /// forwarded as given, so a null or empty value reaches the V2 call.
        /// </summary>
        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForTuercontroller")]
        public string AddMATForTuercontroller(string tuercontrollerToken, string mandantAccessToken, string externalToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken))
                throw new ArgumentNullException(nameof(tuercontrollerToken));
            if (string.IsNullOrWhiteSpace(mandantAccessToken))
                throw new ArgumentNullException(nameof(mandantAccessToken));
            if (_ZutrittskontrolleManagementClient == null)
                throw new ArgumentNullException(nameof(_ZutrittskontrolleManagementClient));

            return _ZutrittskontrolleManagementClient.AddMATForTuercontrollerV2(tuercontrollerToken, mandantAccessToken, externalToken);
        }

        public string AddExternalTokenForTuercontroller(string tuercontrollerToken, string externalToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken))
                throw new ArgumentNullException(nameof(tuercontrollerToken));
            // Unlike in AddMATForTuercontroller, externalToken is required here.
            if (string.IsNullOrWhiteSpace(externalToken))
                throw new ArgumentNullException(nameof(externalToken));
            if (_ZutrittskontrolleManagementClient == null)
                throw new ArgumentNullException(nameof(_ZutrittskontrolleManagementClient));

            // The string returned by the client is passed back unchanged.
            return _ZutrittskontrolleManagementClient.AddExternalTokenForTuercontroller(tuercontrollerToken, externalToken);
        }

        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenForTuercontroller")]
        public void DeleteMATForTuercontroller(string tuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken))
                throw new ArgumentNullException(nameof(tuercontrollerToken));
            if (_ZutrittskontrolleManagementClient == null)
                throw new ArgumentNullException(nameof(_ZutrittskontrolleManagementClient));

            // This calls the V2 client method, while DeleteExternalTokenForTuercontroller calls a
            // differently named one. Both take only the Tuercontroller token.
            _ZutrittskontrolleManagementClient.DeleteMATForTuercontrollerV2(tuercontrollerToken);
        }

        public void DeleteExternalTokenForTuercontroller(string tuercontrollerToken)
        {
            if (string.IsNullOrWhiteSpace(tuercontrollerToken))
                throw new ArgumentNullException(nameof(tuercontrollerToken));
            if (_ZutrittskontrolleManagementClient == null)
                throw new ArgumentNullException(nameof(_ZutrittskontrolleManagementClient));

            _ZutrittskontrolleManagementClient.DeleteExternalTokenForTuercontroller(tuercontrollerToken);
        }

        public string GetPublicRsaKey()
        {
            // Forwards the call directly and relies on the constructor's null check for the field.
            // It has no parameters to check.
            return _ZutrittskontrolleManagementClient.GetRsaPublicKey();
        }
    }
}
