/*
 * Reads the local host name from DNS and changes or resets it through IHostnameRepository. Edit
 * validates the requested name, lets the repository apply it, and then answers with a fresh read
 * through Get instead of the repository's return value. FactoryReset delegates to the repository,
 * logs the name the system then reports, and swallows failures unless the caller asks for them to
 * be rethrown.
 */
using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

using log4net;

using System;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class HostnameService : IHostnameService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IHostnameRepository _HostnameRepository;

        public HostnameService(IHostnameRepository hostnameRepository)
        {
            _HostnameRepository = hostnameRepository ?? throw new ArgumentNullException(nameof(hostnameRepository));
        }

        public HostnameModel Get()
        {
            // The name always comes from the running system via Dns.GetHostName; the repository is
            // never consulted for reads.
            return new HostnameModel() { Hostname = Dns.GetHostName() };
        }
        public HostnameModel Edit(HostnameModel hostnameModel)
        {
            if (hostnameModel == null)
            {
                throw new ArgumentNullException(nameof(hostnameModel));
            }

            if (!ValidateHostName(hostnameModel.Hostname))
            {//must never happen due to exception in case validation failed
                throw new BusinessLayerException("Validation failed");
            }

            _logger.LORVENIAInfo("HostnameService set Hostname to '{0}' ...", hostnameModel.Hostname);

            // The repository signals failure with null; a non-null result is used only for
            // logging.
            string newHostName = _HostnameRepository.Edit(hostnameModel.Hostname);
            if (newHostName == null)
            {
                _logger.LORVENIAError("HostnameService Error Edit hostName '{0}'", null, hostnameModel.Hostname);
                throw new BusinessLayerException(ModelTextBaseService.HostnameService_Edit_Error);
            }

            _logger.LORVENIAInfo("HostnameService Hostname changed to '{0}'", newHostName);

            // The returned model holds whatever the system reports at this moment, not necessarily
            // the string that was requested.
            return Get();
        }
        public bool FactoryReset(bool throwException = false)
        {
            try
            {
                _logger.LORVENIAInfo("HostnameService.FactoryReset ...");

                bool isResetSuccess = _HostnameRepository.FactoryReset();
                // Get is inside the try, so a failure reading the new name is handled like a
                // failed reset.
                string newHostName = Get().Hostname;

                _logger.LORVENIAInfo("HostnameService Hostname changed to '{0}'", newHostName);

                return isResetSuccess;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while HostnameService.FactoryReset", ex);
                // With throwException false, every exception, including one from the repository,
                // ends as a false return.
                if (throwException)
                {
                    throw;
                }
            }

            return false;
        }

        private bool ValidateHostName(string hostName)
        {
            if (string.IsNullOrWhiteSpace(hostName))
            {
                throw new BusinessLayerException(ModelTextBaseService.HostnameService_ValidateHostName_HostnameRequired_BusinessLayerValidation);
            }
            // The 255-character limit on the whole name is checked before the per-label pattern
            // below.
            int maxLength = 255;
            if (hostName.Length > maxLength)
            {
                throw new BusinessLayerException(string.Format(ModelTextBaseService.HostnameService_ValidateHostName_TooManyChars_BusinessLayerValidation, maxLength));
            }

            // Each dot-separated label must be 1 to 63 letters, digits or hyphens, starting and
            // ending with a letter or digit: "box-01.local" passes, while "-box", "box_01", "a..b"
            // and "box." all fail.
            Regex rg = new Regex("^([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9])(\\.([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\\-]{0,61}[a-zA-Z0-9]))*$");
            if (!rg.IsMatch(hostName))
            {
                throw new BusinessLayerException(ModelTextBaseService.HostnameService_ValidateHostName_InvalidChars_BusinessLayerValidation);
            }

            return true;
        }


    }
}
