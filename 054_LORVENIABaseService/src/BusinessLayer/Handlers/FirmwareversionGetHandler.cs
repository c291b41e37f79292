/*
 * Reports the version of the assembly that contains SystemInfoService as a string. Any failure is
 * logged as fatal and rethrown as a BusinessLayerException. The full text of the original
 * exception, including its stack trace, becomes that exception's message.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using System;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <inheritdoc/>
    public class FirmwareversionGetHandler : IFirmwareversionGetHandler
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <inheritdoc/>
        public string Get()
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FirmwareversionGetHandler), nameof(Get));
            try
            {
                return GetInternal();
            }
            catch (Exception ex)
            {
                string message = "Error while executing.";
                _Logger.LORVENIAFatal(message, ex);
                // Only ex.ToString() is passed on, so the original exception object is not
                // attached to the new one.
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FirmwareversionGetHandler), nameof(Get));
            }
        }

        private string GetInternal()
        {
            return typeof(SystemInfoService).Assembly.GetName().Version.ToString();
        }
    }
}
