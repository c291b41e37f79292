/*
 * Passes requests to show an error or an out-of-order message on to a repository. A null message
 * is replaced with a default before the call. Any exception from the repository is logged and not
 * rethrown, so callers never see a failure.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using System;
using System.Reflection;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class SysScriptService : ISysScriptService
    {
        #region Fields
 
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);
        private readonly ISysScriptRepository _SysScriptRepository;

        #endregion

        #region Con-/Destructors

        public SysScriptService(ISysScriptRepository sysScriptRepository)
        {
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
        }

        #endregion

        public void ShowError(string message)
        {
            // Only null is replaced, with a fixed German fallback text. Empty or whitespace
            // messages are passed on unchanged.
            if (message == null)
            {
                message = "Unbekannter Fehler";
            }

            try
            {
                _logger.LORVENIAInfo($"{nameof(ShowError)} ...");
                _SysScriptRepository.ShowError(message);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(ShowError)}", ex);
            }
        }

        public void ShowOutOfOrder(string message)
        {
            // Unlike ShowError, a null message here becomes an empty string, not a fallback text.
            if (message == null)
            {
                message = string.Empty;
            }
            try
            {
                _logger.LORVENIAInfo($"{nameof(ShowOutOfOrder)} ...");
                _SysScriptRepository.ShowOutOfOrder(message);
                _logger.LORVENIAInfo($"{nameof(ShowOutOfOrder)} completed");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(ShowOutOfOrder)}", ex);
            }
        }

    }
}
