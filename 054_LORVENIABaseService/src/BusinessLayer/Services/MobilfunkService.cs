/*
 * Manages a cellular modem. It reads live connection and signal data, reads and writes the
 * connection configuration, and keeps one DNS entry for the mobile link. Reads go through the
 * hardware adapter by information or configuration type. Connection data is then cleaned of "n/a"
 * placeholders and enriched from the MCC/MNC table, and the stored configuration is overlaid with
 * the enabled state, the MCC/MNC reference, the DNS entry and the comm tool log level.
 * SetKonfiguration writes in a fixed order: resolve the codes, validate, write the connection
 * configuration, write the nameserver, write the optional comm tool settings, and finally enable
 * or disable the connection. Read methods log failures and return null, while the write path
 * throws BusinessLayerException.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

/// <summary>
/// Holds no mutable state of its own beyond the injected services and the static logger, so every
/// call reads current values from the hardware, adapter and lookup services.
/// </summary>
public class MobilfunkService : IMobilfunkService
{
    #region Fields

    /// <summary>
    /// These fields are declared nullable, but the constructor rejects null for each one, so the
    /// null-forgiving operators used on them below cannot hit null after construction.
    /// </summary>
    private readonly IMobilfunkHardwareService? _MobilfunkHardwareService;
    private readonly IMobilfunkMccMncService? _MobilfunkMccMncService;
    private readonly INameserverService? _NameserverService;
    private readonly IMobilfunkLogRepository? _MobilfunkLogRepository;
    private readonly IMobilfunkHardwareAdapterService? _MobilfunkHardwareAdapterService;

    /// <summary>
    /// The logger is static and shared by all instances; it is resolved against the entry
    /// assembly's repository under the service logger name.
    /// </summary>
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    /// <summary>
    /// This one description string links the write and the read: EditNameserver stores the mobile
    /// DNS entry under it, and GetKonfiguration looks the entry up by it. Changing it orphans
    /// entries written under the old text.
    /// </summary>
    public static string MobilfunkNameserverDesc { get; } = "manual for ppp";
    #endregion


    #region Constructors

    /// <summary>
    /// Every dependency is mandatory; passing null for any of them throws ArgumentNullException
    /// naming that parameter.
    /// </summary>
    public MobilfunkService(IMobilfunkHardwareService mobilfunkHardwareService, IMobilfunkMccMncService mobilfunkMccMncService, INameserverService nameserverService, IMobilfunkLogRepository mobilfunkLogRepository, IMobilfunkHardwareAdapterService mobilfunkHardwareAdapterService)
    {
        _MobilfunkHardwareService = mobilfunkHardwareService ?? throw new ArgumentNullException(nameof(mobilfunkHardwareService));
        _MobilfunkMccMncService = mobilfunkMccMncService ?? throw new ArgumentNullException(nameof(mobilfunkMccMncService));
        _NameserverService = nameserverService ?? throw new ArgumentNullException(nameof(nameserverService));
        _MobilfunkLogRepository = mobilfunkLogRepository ?? throw new ArgumentNullException(nameof(mobilfunkLogRepository));
        _MobilfunkHardwareAdapterService = mobilfunkHardwareAdapterService ?? throw new ArgumentNullException(nameof(mobilfunkHardwareAdapterService));
    }
    #endregion


    #region Factory

    /// <summary>
    /// Both resets are run before their results are combined, so the log repository is still reset
    /// when the hardware reset reports false. The method returns true only when both succeed.
    /// </summary>
    public bool FactoryReset()
    {
        var resultMobilfunkHardwareService = _MobilfunkHardwareService!.FactoryReset();
        var resultMobilfunkLogRepository = _MobilfunkLogRepository!.FactoryReset();
        return resultMobilfunkHardwareService && resultMobilfunkLogRepository;
    }
    #endregion


    #region MobilfunkStatus

    public bool IsConnectionEnabled()
    {
        return _MobilfunkHardwareService!.IsConnectionEnabled();
    }
    #endregion


    #region MobilfunkConnectionInformation

    /// <summary>
    /// Returns null when the connection is disabled, when the adapter returns nothing, or when any
    /// exception is thrown, even though the return type is non-nullable, so callers must check for
    /// null.
    /// </summary>
    public MobilfunkConnectionInformationModel GetConnectionInformation()
    {
        try
        {
            _logger.LORVENIADebug("MobilfunkService.GetConnectionInformation ...");

            // When the connection is disabled, the method returns null without querying the
            // adapter and logs nothing.
            if (!_MobilfunkHardwareService!.IsConnectionEnabled()) return null!;

            var mobilfunkInfoModel = _MobilfunkHardwareAdapterService!.GetInformation<MobilfunkConnectionInformationModel?>(InformationTypeEnum.MobilfunkConnection);

            if (mobilfunkInfoModel == null)
            {
                _logger.LORVENIAError("MobilfunkService.GetConnectionInformation Error");
                return null!;
            }

            // sind die ref id anzufuellen
            var mobilfunkMccMncs = _MobilfunkMccMncService!.GetAll();
            // The whole MCC/MNC table is loaded on every call and matched in memory by the static
            // helper below.
            mobilfunkInfoModel = CompleteMobilfunkConnectionInformationModel(mobilfunkInfoModel, mobilfunkMccMncs);

            _logger.LORVENIADebug("MobilfunkService.GetConnectionInformation " +
                             "ConnectionState '{0}' " +
                             "MessageError '{1}' " +
                             "ErrorCode '{2}' " +
                             "ConnectionMobileCountryCode '{3}' " +
                             "ConnectionMobileNetworkCode '{4}' " +
                             "ConnectionBandAcT '{5}' " +
                             "ConnectionCell '{6}' " +
                             "SimState '{7}' " +
                             "SimImei '{8}' " +
                             "Rssi '{9}' " +
                             "PublicIP '{10}'", 
                mobilfunkInfoModel.ConnectionState,
                mobilfunkInfoModel.MessageError,
                mobilfunkInfoModel.ErrorCode.ToString(),
                mobilfunkInfoModel.ConnectionMobileCountryCode, 
                mobilfunkInfoModel.ConnectionMobileNetworkCode,
                mobilfunkInfoModel.ConnectionBandAcT?.ToString(), 
                mobilfunkInfoModel.ConnectionCell,
                mobilfunkInfoModel.SimState,
                mobilfunkInfoModel.SimImei,
                mobilfunkInfoModel.Rssi?.ToString(),
                mobilfunkInfoModel.PublicIp);

            // The returned object is the same instance the adapter produced, modified in place by
            // the completion step.
            return mobilfunkInfoModel;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAError("MobilfunkService.GetConnectionInformation", ex);
        }

        return null!;
    }

    /// <summary>
    /// Cleans and enriches the model in place and returns the same instance, or null for a null
    /// input. Because it is static and public, it works without a service instance as long as the
    /// caller supplies the MCC/MNC list.
    /// </summary>
    public static MobilfunkConnectionInformationModel? CompleteMobilfunkConnectionInformationModel(
        MobilfunkConnectionInformationModel? mobilfunkInfoModel, MobilfunkMccMncModel[]? mobilfunkMccMncs)
    {
        if (mobilfunkInfoModel == null) return null;

        if (!string.IsNullOrWhiteSpace(mobilfunkInfoModel.PublicIp) && mobilfunkInfoModel.PublicIp.Contains("n/a", StringComparison.OrdinalIgnoreCase))
            mobilfunkInfoModel.PublicIp = null;

        if (!string.IsNullOrWhiteSpace(mobilfunkInfoModel.ConnectionCell) && mobilfunkInfoModel.ConnectionCell.Contains("n/a", StringComparison.OrdinalIgnoreCase))
            mobilfunkInfoModel.ConnectionCell = null;

        if (!string.IsNullOrWhiteSpace(mobilfunkInfoModel.ConnectionMobileNetworkCode) && mobilfunkInfoModel.ConnectionMobileNetworkCode.Contains("n/a", StringComparison.OrdinalIgnoreCase))
            mobilfunkInfoModel.ConnectionMobileNetworkCode = null;

        if (!string.IsNullOrWhiteSpace(mobilfunkInfoModel.ConnectionMobileCountryCode) && mobilfunkInfoModel.ConnectionMobileCountryCode.Contains("n/a", StringComparison.OrdinalIgnoreCase))
            mobilfunkInfoModel.ConnectionMobileCountryCode = null;

        // A null list skips enrichment, leaving RefIdMccMnc and the country and network names as
        // the adapter delivered them.
        if (mobilfunkMccMncs != null)
        {
            // Matching uses exact ordinal string equality on both codes and takes the first hit.
            // With MCC "262" and MNC "01", only an entry with exactly "262"/"01" matches, so "1"
            // would not match "01". If a code was nulled above, only an entry whose code is also
            // null can match.
            var mobilfunkMccMnc = mobilfunkMccMncs.FirstOrDefault(m =>
                m.MobileCountryCode == mobilfunkInfoModel.ConnectionMobileCountryCode &&
                m.MobileNetworkCode == mobilfunkInfoModel.ConnectionMobileNetworkCode);

            // When nothing matches, the reference id and names are left untouched rather than
            // cleared.
            if (mobilfunkMccMnc != null)
            {
                mobilfunkInfoModel.RefIdMccMnc = mobilfunkMccMnc.Id;
                mobilfunkInfoModel.ConnectionMobileCountryName = mobilfunkMccMnc.Country;
                mobilfunkInfoModel.ConnectionMobileNetworkName = mobilfunkMccMnc.Network;
            }
        }

        return mobilfunkInfoModel;
    }
    #endregion


    #region MobilfunkRssiInformation

    /// <summary>
    /// Follows the same null-returning pattern as GetConnectionInformation but does no
    /// post-processing of the adapter result.
    /// </summary>
    public MobilfunkRssiInformationModel? GetRssiInformation()
    {
        try
        {
            if (!_MobilfunkHardwareService!.IsConnectionEnabled()) return null;

            var mobilfunkRssiInformation = _MobilfunkHardwareAdapterService!.GetInformation<MobilfunkRssiInformationModel?>(InformationTypeEnum.MobilfunkRssi);

            if (mobilfunkRssiInformation == null)
            {
                _logger.LORVENIAError("MobilfunkService.GetRssiInformation Error");
                return null;
            }

            _logger.LORVENIADebug("MobilfunkService.GetRssiInformation " +
                             "ErrorCode '{0}' " +
                             "MessageError '{1}' " +
                             "ConnectionState '{2}' " +
                             "Rssi '{3}'",
                mobilfunkRssiInformation.ErrorCode.ToString(),
                mobilfunkRssiInformation.MessageError,
                mobilfunkRssiInformation.ConnectionState,
                mobilfunkRssiInformation.Rssi?.ToString());

            return mobilfunkRssiInformation;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAError("MobilfunkService.GetRssiInformation", ex);
        }

        return null;
    }
    #endregion


    #region MobilfunkKonfiguration

    /// <summary>
    /// Checks hardware availability first, so the adapter is never asked for configuration when no
    /// modem exists; in that case it logs at info level and returns null.
    /// </summary>
    public MobilfunkKonfigurationModel? GetKonfiguration()
    {
       var isHardwareAvailable = _MobilfunkHardwareService!.IsHardwareAvailable();
        if (!isHardwareAvailable)
        {
            _logger.LORVENIAInfo("MobilfunkService.GetKonfiguration Keine Mobilfunkhardware vorhanden.");
            return null!;
        }

        var mobilfunkKonfigurationModel = GetKonfigurationMobilfunk();
        if (mobilfunkKonfigurationModel == null) return null!;

        // The adapter's stored configuration is overlaid with live values: the hardware flag, the
        // current enabled state, the MCC/MNC reference id and the DNS server.
        mobilfunkKonfigurationModel.IsHardwareAvailable = isHardwareAvailable;
        mobilfunkKonfigurationModel.IsEnabled = _MobilfunkHardwareService!.IsConnectionEnabled();
        // The reference id is derived from the stored codes; blank codes or an unknown pair leave
        // it null.
        mobilfunkKonfigurationModel.RefIdMobilfunkMccMnc = GetMccMncModel(mobilfunkKonfigurationModel)?.Id;
        // DNS comes from the nameserver entry carrying the fixed description, not from the adapter
        // configuration; it is null when no such entry exists.
        mobilfunkKonfigurationModel.DnsServer = _NameserverService!.GetFirst(MobilfunkNameserverDesc)?.NameServer;

        // When the comm tool configuration cannot be read, Loglevel keeps whatever value the
        // adapter's connection configuration carried.
        var mobilfunKommToolKonfigurationModel = GetKonfigurationKommTool();
        if (mobilfunKommToolKonfigurationModel != null)
            mobilfunkKonfigurationModel.Loglevel = MapKommToolLoglevelToLoglevel(mobilfunKommToolKonfigurationModel.Loglevel);

        _logger.LORVENIADebug("MobilfunkService.GetKonfiguration " +
                         "Mode '{0}' " +
                         "Mcc '{1}' " +
                         "Mnc '{2}' " +
                         "RefIdMccMnc '{3}' " +
                         "ErrorCount '{4}' " +
                         "CheckSeconds '{5}' " +
                         "IsEnabled '{6}' " +
                         "IsHardwareAvailable '{7}'",
            mobilfunkKonfigurationModel.ConnectionMode.ToString(),
            mobilfunkKonfigurationModel.MobileCountryCode,
            mobilfunkKonfigurationModel.MobileNetworkCode,
            mobilfunkKonfigurationModel.RefIdMobilfunkMccMnc?.ToString() ?? null!,
            mobilfunkKonfigurationModel.NetworkCodeErrorCount.ToString(),
            mobilfunkKonfigurationModel.CheckConnectionSeconds.ToString(),
            mobilfunkKonfigurationModel.IsEnabled.ToString(),
            mobilfunkKonfigurationModel.IsHardwareAvailable.ToString());

        return mobilfunkKonfigurationModel;
    }

    /// <summary>
    /// Returns the same model after mutating it. The codes, not the reference id, are what reach
    /// the adapter.
    /// </summary>
    public MobilfunkKonfigurationModel SetKonfiguration(MobilfunkKonfigurationModel? mobilfunkKonfigurationModel)
    {
        if (mobilfunkKonfigurationModel == null) throw new ArgumentNullException(nameof(mobilfunkKonfigurationModel));

        // The hardware check comes before any code resolution, so nothing is looked up or written
        // when no modem exists.
        if (!_MobilfunkHardwareService!.IsHardwareAvailable()) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_Error_MobileHardwareNotAvailable);

        // RefIdMobilfunkMccMnc in Mcc uns Mnc uebertragen
        if (mobilfunkKonfigurationModel.ConnectionMode == MobilfunkConnectionModeEnum.Manuel)
        {
            // A null reference id becomes 0 and is looked up like any other id; a lookup that
            // finds nothing raises MccMncNotFound.
            var mobilfunkMccMncModel = _MobilfunkMccMncService!.Get(mobilfunkKonfigurationModel.RefIdMobilfunkMccMnc.GetValueOrDefault());
            if (mobilfunkMccMncModel == null) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_SetKonfiguration_Error_MccMncNotFound);

            mobilfunkKonfigurationModel.MobileNetworkCode = mobilfunkMccMncModel.MobileNetworkCode;
            mobilfunkKonfigurationModel.MobileCountryCode = mobilfunkMccMncModel.MobileCountryCode;
        }
        else
        {
            // In every mode other than manual, the codes are cleared so that earlier manual codes
            // are not written with the new configuration.
            mobilfunkKonfigurationModel.MobileNetworkCode = null;
            mobilfunkKonfigurationModel.MobileCountryCode = null;
        }

        // The validator throws its own specific exception for each rule; it returns false only for
        // a null model, which cannot occur here after the check above.
        if (!ValidateMobilfunkKonfiguration(mobilfunkKonfigurationModel)) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_SetKonfiguration_Error_ValidationFailed);

        _logger.LORVENIADebug("MobilfunkService.SetKonfiguration " +
                         "Mode '{0}' " +
                         "Mcc '{1}' " +
                         "Mnc '{2}' " +
                         "ErrorCount '{3}' " +
                         "CheckSeconds '{4}' " +
                         "Dns '{5}'",
            mobilfunkKonfigurationModel.ConnectionMode.ToString(),
            mobilfunkKonfigurationModel.MobileCountryCode,
            mobilfunkKonfigurationModel.MobileNetworkCode,
            mobilfunkKonfigurationModel.NetworkCodeErrorCount.ToString(),
            mobilfunkKonfigurationModel.CheckConnectionSeconds.ToString(),
            mobilfunkKonfigurationModel.DnsServer);

        // Validation happens before any write. The later steps run only if this write succeeds,
        // and a failure in a later step does not undo the writes already made.
        var result = SetKonfigurationMobilfunk(mobilfunkKonfigurationModel);

        if (!result) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_SetKonfiguration_Error_SetKonfigurationFailed);

        // A null result from the nameserver edit is treated as failure and stops the method before
        // the comm tool step and the enable/disable call.
        if (EditNameserver(mobilfunkKonfigurationModel) == null) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_EditMobilfunkNameserver_Failed);

        // optional kommtool
        if (!SetKonfigurationKommTool(mobilfunkKonfigurationModel)) _logger.LORVENIAError(ModelTextBaseService.MobilfunkService_SetKonfiguration_Error_SetKonfigurationKommToolFailed);

        // Enabling or disabling happens last, after the configuration and DNS have been written.
        if (mobilfunkKonfigurationModel.IsEnabled) _MobilfunkHardwareService!.EnableConnection();
        else _MobilfunkHardwareService!.DisableConnection();

        _logger.LORVENIAInfo("Mobilfunk {0}", mobilfunkKonfigurationModel.IsEnabled ? "aktiviert" : "deaktiviert");

        return mobilfunkKonfigurationModel;
    }

    /// <summary>
    /// The codes are required only in manual mode, but a non-blank DNS server is required in every
    /// mode. Zero is accepted for the error count and the check interval, while -1 in either field
    /// throws.
    /// </summary>
    private bool ValidateMobilfunkKonfiguration(MobilfunkKonfigurationModel mobilfunkKonfigurationModel)
    {
        if (mobilfunkKonfigurationModel == null) return false;

        if (mobilfunkKonfigurationModel.ConnectionMode == MobilfunkConnectionModeEnum.Manuel)
        {
            if (string.IsNullOrWhiteSpace(mobilfunkKonfigurationModel.MobileCountryCode)) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_ValidateMobilfunkKonfiguration_Error_MobileCountryCodeNullOrEmpty);

            if (string.IsNullOrWhiteSpace(mobilfunkKonfigurationModel.MobileNetworkCode)) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_ValidateMobilfunkKonfiguration_Error_MobileNetworkCodeNullOrEmpty);
        }

        if (mobilfunkKonfigurationModel.NetworkCodeErrorCount < 0) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_ValidateMobilfunkKonfiguration_Error_NetworkCodeErrorCountOutOfRange);
        if (mobilfunkKonfigurationModel.CheckConnectionSeconds < 0) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_ValidateMobilfunkKonfiguration_Error_CheckConnectionSecondsOutOfRange);

        if (string.IsNullOrWhiteSpace(mobilfunkKonfigurationModel.DnsServer)) throw new BusinessLayerException(ModelTextBaseService.MobilfunkService_ValidateMobilfunkKonfiguration_Error_DnsServerMissing);

        return true;
    }

    /// <summary>
    /// Thin wrapper that logs an error when the adapter has no connection configuration and passes
    /// the null on.
    /// </summary>
    private MobilfunkKonfigurationModel? GetKonfigurationMobilfunk()
    {
        var konfigurationModel = _MobilfunkHardwareAdapterService!.GetKonfiguration<MobilfunkKonfigurationModel?>(KonfigurationTypeEnum.MobilfunkConnection);
        if (konfigurationModel == null)
        {
            _logger.LORVENIAError("MobilfunkService.GetKonfigurationMobilfunk Error");
            return null;
        }

        return konfigurationModel;
    }

    /// <summary>
    /// Passes the adapter's boolean result through unchanged.
    /// </summary>
    private bool SetKonfigurationMobilfunk(MobilfunkKonfigurationModel mobilfunkKonfigurationModel)
    {
        return _MobilfunkHardwareAdapterService!.SetKonfiguration(KonfigurationTypeEnum.MobilfunkConnection, mobilfunkKonfigurationModel);
    }

    /// <summary>
    /// A null Loglevel means no comm tool write at all, and the method returns true. Otherwise it
    /// sends the log file path from the log repository, the mapped level and Time 0, and returns
    /// the adapter's result.
    /// </summary>
    private bool SetKonfigurationKommTool(MobilfunkKonfigurationModel mobilfunkKonfigurationModel)
    {
        var result = true;

        if (mobilfunkKonfigurationModel.Loglevel != null)
        {
            var kommToolKonfigurationModel = new KommToolKonfigurationModel()
            {
                LogFile = _MobilfunkLogRepository!.GetLogfilePath(),
                Loglevel = MapLogLevelToKommToolLoglevel(mobilfunkKonfigurationModel.Loglevel.Value),
                Time = 0
            };

            result = _MobilfunkHardwareAdapterService!.SetKonfiguration(KonfigurationTypeEnum.MobilfunkKomTool, kommToolKonfigurationModel);

            _logger.LORVENIADebug("MobilfunkService.SetKonfigurationKommTool " +
                             "Mode '{0}' " +
                             "Result '{1}'",
                mobilfunkKonfigurationModel.Loglevel.ToString(), 
                result.ToString());
        }

        return result;
    }

    /// <summary>
    /// A missing comm tool configuration is logged only as a warning, because the caller treats it
    /// as optional.
    /// </summary>
    private KommToolKonfigurationModel? GetKonfigurationKommTool()
    {
        var konfigurationModel = _MobilfunkHardwareAdapterService!.GetKonfiguration<KommToolKonfigurationModel?>(KonfigurationTypeEnum.MobilfunkKomTool);
        if (konfigurationModel == null)
        {
            _logger.LORVENIAWarn("MobilfunkService.GetKonfigurationKommTool");
            return null;
        }

        return konfigurationModel;
    }

    /// <summary>
    /// Any value not listed, including Error itself and null, maps to Error. Verbose and All both
    /// map to the comm tool's Verbose.
    /// </summary>
    private KommToolLoglevelEnum MapLogLevelToKommToolLoglevel(EnumLogLevel? loglevel) => loglevel switch
    {
        EnumLogLevel.Debug => KommToolLoglevelEnum.Debug,
        EnumLogLevel.Information => KommToolLoglevelEnum.Information,
        EnumLogLevel.Warn => KommToolLoglevelEnum.Warn,
        EnumLogLevel.Trace => KommToolLoglevelEnum.Trace,
        EnumLogLevel.Off => KommToolLoglevelEnum.Off,
        EnumLogLevel.Verbose or EnumLogLevel.All => KommToolLoglevelEnum.Verbose,
        _ => KommToolLoglevelEnum.Error
    };

    /// <summary>
    /// Verbose maps back to All, so a setting of Verbose reads back as All after a round trip
    /// through the comm tool; null and unlisted values map to Error.
    /// </summary>
    private EnumLogLevel MapKommToolLoglevelToLoglevel(KommToolLoglevelEnum? loglevel) => loglevel switch
    {
        KommToolLoglevelEnum.Debug => EnumLogLevel.Debug,
        KommToolLoglevelEnum.Information => EnumLogLevel.Information,
        KommToolLoglevelEnum.Warn => EnumLogLevel.Warn,
        KommToolLoglevelEnum.Trace => EnumLogLevel.Trace,
        KommToolLoglevelEnum.Off => EnumLogLevel.Off,
        KommToolLoglevelEnum.Verbose => EnumLogLevel.All,
        _ => EnumLogLevel.Error,
    };

    /// <summary>
    /// Returns null without logging when either code is blank. It logs a warning and returns null
    /// only when both codes are present but no table entry matches them.
    /// </summary>
    private MobilfunkMccMncModel? GetMccMncModel(MobilfunkKonfigurationModel mobilfunkKonfigurationModel)
    {
        if (string.IsNullOrWhiteSpace(mobilfunkKonfigurationModel.MobileCountryCode)) return null!;
        if (string.IsNullOrWhiteSpace(mobilfunkKonfigurationModel.MobileNetworkCode)) return null!;

        var mobilfunkMccMncModel = _MobilfunkMccMncService!.GetByCode(mobilfunkKonfigurationModel.MobileCountryCode, mobilfunkKonfigurationModel.MobileNetworkCode);
        if (mobilfunkMccMncModel == null)
        {
            _logger.LORVENIAWarn("MobilfunkService.GetKonfiguration MobilfunkMccMncModel not found for Mcc '{0}' Mnc '{1}'",
                mobilfunkKonfigurationModel.MobileCountryCode,
                mobilfunkKonfigurationModel.MobileNetworkCode);

            return null;
        }

        return mobilfunkMccMncModel;
    }
    #endregion


    #region MobilfunkNameserver

    /// <summary>
    /// Writes the mobile DNS entry with the shared fixed description and position -100. The caller
    /// has already validated DnsServer, and a null result from Edit is reported by SetKonfiguration
    /// as failure.
    /// </summary>
    private NameserverModel? EditNameserver(MobilfunkKonfigurationModel? mobilfunkKonfigurationModel)
    {
        var nameserverModel = new NameserverModel
        {
            NameServer = mobilfunkKonfigurationModel!.DnsServer,
            Description = MobilfunkNameserverDesc,           // immer manual for ppp
            Position = -100
        };

        return _NameserverService!.Edit(nameserverModel);
    }
    #endregion
}
