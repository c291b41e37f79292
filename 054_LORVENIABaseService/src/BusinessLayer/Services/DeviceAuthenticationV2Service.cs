/*
 * Wraps the shared authentication state service and adds a hard recovery for one failure. When
 * GetAuthenticationModel throws MATUnauthorizedAccessException, the device disables unauthorized
 * authentication, unregisters, logs out and reboots, and the call returns null. Other calls and
 * exceptions pass straight through.
 */
using RENBETIX.Extensions.DomainCore.Abstracts.Exceptions;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Reflection;

using log4net;
using LORVENIA.Base.Service.Globals;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
  public class DeviceAuthenticationV2Service : IDeviceAuthenticationV2Service
  {
    private readonly IDeviceAuthenticationStateService _DeviceAuthenticationStateService = null;
    private readonly IRebootService _RebootService = null;
    private readonly IProgrammierstationDisableHandler _ProgrammierstationDisableHandler = null;
    private readonly IDeviceRegisterService _DeviceRegisterService = null;

    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    public DeviceAuthenticationV2Service(IDeviceAuthenticationStateService deviceAuthenticationStateService, IProgrammierstationDisableHandler programmierstationDisableHandler,
      IRebootService rebootService, IDeviceRegisterService deviceRegisterService)
    {
      _DeviceAuthenticationStateService = deviceAuthenticationStateService ?? throw new ArgumentNullException(nameof(deviceAuthenticationStateService));
      _RebootService = rebootService ?? throw new ArgumentNullException(nameof(rebootService));
      _ProgrammierstationDisableHandler = programmierstationDisableHandler ?? throw new ArgumentNullException(nameof(programmierstationDisableHandler));
      _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
    }

    /// <inheritdoc cref="IDeviceAuthenticationStateService.GetAuthenticationModel(RegisterDeviceModel, bool)"/>
    public DeviceAuthenticationModel GetAuthenticationModel(RegisterDeviceModel registerDeviceModel, bool forceAuthentication = false)
    {
      try
      {
        // Exceptions other than MATUnauthorizedAccessException, such as ArgumentNullException for
        // a null model, propagate to the caller unchanged.
        return _DeviceAuthenticationStateService.GetAuthenticationModel(registerDeviceModel, forceAuthentication);
      }
      catch(MATUnauthorizedAccessException)
      {
        // The state service has already cleared its in-memory state before rethrowing; this step
        // adds the persistent cleanup and the reboot.
        DeleteDeviceRegistrationAndReboot();
      }
      // Reached only after the recovery, unless Reboot throws.
      return null;
    }

    /// <inheritdoc cref="IDeviceAuthenticationStateService.ValidateJwt(string)"/>
    public bool ValidateJwt(string jwt)
    {
      return _DeviceAuthenticationStateService.ValidateJwt(jwt);
    }

    #region Private Methods

    private void DeleteDeviceRegistrationAndReboot()
    {
      _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceAuthenticationV2Service), nameof(DeleteDeviceRegistrationAndReboot));
      try
      {
        // Each cleanup step has its own catch, so a failure in one still lets the later steps and
        // the reboot run. These errors are logged, not rethrown.
        try
        {
          _ProgrammierstationDisableHandler.DisableUnauthorizedAuthentication();
        }
        catch(Exception ex)
        {
          _logger.LORVENIAWarn("{0}.{1} '{2}'", nameof(DeviceAuthenticationV2Service), nameof(DeleteDeviceRegistrationAndReboot), ex.ToString());
        }
        try
        {
          _DeviceRegisterService.UnregisterUnauthorizedAuthentication();
        }
        catch(Exception ex)
        {
          _logger.LORVENIAWarn("{0}.{1} '{2}'", nameof(DeviceAuthenticationV2Service), nameof(DeleteDeviceRegistrationAndReboot), ex.ToString());
        }
        try
        {
          _DeviceAuthenticationStateService.Logout();
        }
        catch(Exception ex)
        {
          _logger.LORVENIAError("{0}.{1}", ex, nameof(DeviceAuthenticationV2Service), nameof(DeleteDeviceRegistrationAndReboot));
        }

        // Reboot sits outside any catch, so an exception from it reaches the caller of
        // GetAuthenticationModel after the leave trace is written.
        _RebootService.Reboot(source: nameof(DeviceAuthenticationV2Service));
      }
      finally
      { _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceAuthenticationV2Service), nameof(DeleteDeviceRegistrationAndReboot)); }
    }

    #endregion Private Methods
  }
}
