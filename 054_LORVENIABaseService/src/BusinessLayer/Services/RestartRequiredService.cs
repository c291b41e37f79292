/*
 * Records two process-wide flags: one says a device restart is required, the other says a
 * hardware-service restart is required. The flags are static, so every instance reads and writes
 * the same values.
 */
namespace LORVENIA.Base.Service.BusinessLayer.Services;

//IRestartRequiredService
//------------------------------------------------------------------------
/// <summary>
/// RestartRequiredService
/// </summary>
/// <seealso cref="LORVENIA.Interfaces.BusinessLayer.Interfaces.IRestartRequiredService"/>
public class RestartRequiredService : IRestartRequiredService
{
    /// <summary>
    /// Only ever set to true here. Unlike the hardware-service flag, it has no reset method in this
    /// class.
    /// </summary>
    private static bool _RestartDeviceIsRequired = false;
    private static bool _RestartHardwareServiceIsRequired = false;

    /// <inheritdoc cref="IRestartRequiredService.SetRestartDeviceIsRequired"/>
    public void SetRestartDeviceIsRequired()
    {
        _RestartDeviceIsRequired = true;
    }

    /// <inheritdoc cref="IRestartRequiredService.SetRestartHardwareServiceIsRequired"/>
    public void SetRestartHardwareServiceIsRequired()
    {
        _RestartHardwareServiceIsRequired = true;
    }

    /// <summary>
    /// Clears the hardware-service flag. Because the field is static, clearing it on one instance
    /// clears it for all.
    /// </summary>
    public void ResetRestartHardwareServiceIsRequired()
    {
        _RestartHardwareServiceIsRequired = false;
    }

    /// <inheritdoc cref="IRestartRequiredService.IsRestartDeviceRequired"/>
    public bool IsRestartDeviceRequired => _RestartDeviceIsRequired;

    /// <inheritdoc cref="IRestartRequiredService.IsRestartHardwareServiceRequired"/>
    public bool IsRestartHardwareServiceRequired => _RestartHardwareServiceIsRequired;

    /// <inheritdoc cref="IRestartRequiredService"/>
    public RestartRequiredService()
    {
    }
}
