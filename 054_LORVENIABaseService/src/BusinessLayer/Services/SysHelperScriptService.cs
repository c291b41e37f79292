/*
 * Passes system-helper actions on to a repository: making syslog permanent, setting a weekly
 * reboot, and starting or stopping tcpdump. Each call is logged before and after it runs. An
 * exception is logged and the method returns false, with one exception: StartTcpDump rethrows
 * BusinessLayerException. Empty or blank arguments are checked before the try, so the resulting
 * ArgumentNullException reaches the caller.
 */
using System;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class SysHelperScriptService : ISysHelperScriptService
    {
        #region Fields
 
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);
        private readonly ISysHelperScriptRepository _SysHelperScriptRepository;

        #endregion

        #region Con-/Destructors

        public SysHelperScriptService(ISysHelperScriptRepository sysHelperScriptRepository)
        {
            _SysHelperScriptRepository = sysHelperScriptRepository ?? throw new ArgumentNullException(nameof(sysHelperScriptRepository));
        }

        #endregion

        /// <summary>
        /// Returns the repository's result. It returns false only when the repository returns false
        /// or throws.
        /// </summary>
        public bool SetSyslogPermanent(bool enabled)
        {
            try
            {
                _logger.LORVENIADebug($"{nameof(SetSyslogPermanent)} ...");

                var result = _SysHelperScriptRepository.SetSyslogPermanent(enabled);

                // The doubled braces leave a literal "{0}" in the interpolated text. The result
                // string is passed separately for that placeholder.
                _logger.LORVENIADebug($"{nameof(SetSyslogPermanent)} Result={{0}}", result.ToString());
                return result;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(SetSyslogPermanent), ex);
            }
            return default;
        }

        /// <summary>
        /// Both arguments may be null and are passed on as nulls. Only the Hour and Minute of
        /// hoursMinutes are used. For example, 03:30 on any date and with any offset becomes 3 and
        /// 30, and null becomes null, null.
        /// </summary>
        public bool SetWeeklyReboot(DayOfWeek? dayOfWeek = null, DateTimeOffset? hoursMinutes = null)
        {
            try
            {
                _logger.LORVENIADebug($"{nameof(SetWeeklyReboot)} ...");

                var result = _SysHelperScriptRepository.SetWeeklyReboot(dayOfWeek, hoursMinutes?.Hour, hoursMinutes?.Minute);

                _logger.LORVENIADebug($"{nameof(SetWeeklyReboot)} Result={{0}}", result.ToString());
                return result;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(SetWeeklyReboot), ex);
            }
            return default;
        }

        /// <summary>
        /// Both arguments must be non-blank, or ArgumentNullException is thrown before any logging
        /// takes place.
        /// </summary>
        public bool StartTcpDump(string networkInterface, string dumpFilePath)
        {
            if (string.IsNullOrWhiteSpace(networkInterface))
            {
                throw new ArgumentNullException(nameof(networkInterface));
            }
            if (string.IsNullOrWhiteSpace(dumpFilePath))
            {
                throw new ArgumentNullException(nameof(dumpFilePath));
            }

            try
            {
                _logger.LORVENIADebug($"{nameof(StartTcpDump)} ...");

                var result =  _SysHelperScriptRepository.StartTcpDump(networkInterface, dumpFilePath);

                _logger.LORVENIADebug($"{nameof(StartTcpDump)} Result={{0}}", result.ToString());
                return result;
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException cblex)
            {
                _logger.LORVENIAFatal($"{nameof(StartTcpDump)} NetworkInterface '{{0}}' File '{{1}}'", cblex, networkInterface, dumpFilePath);
                throw;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(StartTcpDump)} NetworkInterface '{{0}}' File '{{1}}'", ex, networkInterface, dumpFilePath);
            }
            return default;
        }

        /// <summary>
        /// Works like StartTcpDump, but only needs the network interface name. Here every exception
        /// is logged and turned into false.
        /// </summary>
        public bool StopTcpDump(string networkInterface)
        {
            if (string.IsNullOrWhiteSpace(networkInterface))
            {
                throw new ArgumentNullException(nameof(networkInterface));
            }

            try
            {
                _logger.LORVENIADebug("StopTcpDump ...");

                var result = _SysHelperScriptRepository.StopTcpDump(networkInterface);

                _logger.LORVENIADebug($"{nameof(StopTcpDump)} Result={{0}}", result.ToString());
                return result;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(StopTcpDump), ex);
            }
            return default;
        }
    }
}
