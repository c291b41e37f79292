/*
 * Handles device reboots. Immediate reboots and lifecycle setup go straight to the shutdown
 * request handler, while the automatic weekly reboot schedule is kept both in the configuration
 * database and, through the helper script service, on the system. EditAutoRebootSetting validates
 * the incoming model, writes it onto the existing TAB_REBOOTEINSTELLUNGEN row and saves, and only
 * then applies the schedule through SetWeeklyReboot. GetAllAutoRebootSetting returns every stored
 * setting row mapped to RebootModel. Each database operation opens and disposes its own context.
 */
namespace LORVENIA.Base.Service.BusinessLayer.Services;

//IRebootService
//------------------------------------------------------------------------
/// <summary>
/// RebootService
/// </summary>
/// <seealso cref="LORVENIA.Interfaces.BusinessLayer.Interfaces.IRebootService"/>
public class RebootService : IRebootService
{
    private readonly IMapper _Mapper;
    private readonly ISysHelperScriptService _SysHelperScriptService;
    private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;
    private readonly ISystemShutdownRequestHandler _SystemShutdownRequestHandler;

    /// <summary>
    /// Initializes a new instance of the <see cref="RebootService"/> class.
    /// </summary>
    /// <param name="devicecontrollerConfigurationDBContextFactory">device controller configuration database context factory</param>
    /// <param name="mapper">Parameter for <see cref="IMapper"/></param>
    /// <param name="sysHelperScriptService">Parameter for <see cref="ISysHelperScriptService"/></param>
    /// <param name="systemShutdownRequestHandler">Parameter for <see cref="ISystemShutdownRequestHandler"/></param>
    public RebootService(IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory, 
                         IMapper mapper, 
                         ISysHelperScriptService sysHelperScriptService,
                         ISystemShutdownRequestHandler systemShutdownRequestHandler)
    {
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _ConfigDBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
        _SysHelperScriptService = sysHelperScriptService ?? throw new ArgumentNullException(nameof(sysHelperScriptService));
        _SystemShutdownRequestHandler = systemShutdownRequestHandler ?? throw new ArgumentNullException(nameof(systemShutdownRequestHandler));
    }

    /// <inheritdoc cref="IRebootService.Setup"/>
    public void Setup(IDeviceControllerLifecycle devicecontrollerLifcycle)
    {
        // Only forwards the call; this service keeps no reference to the lifecycle object itself.
        _SystemShutdownRequestHandler.Setup(devicecontrollerLifcycle);
    }

    /// <inheritdoc cref="IRebootService.Reboot"/>
    public void Reboot(string source)
    {
        // The source string is passed to the handler unchanged.
        _SystemShutdownRequestHandler.Reboot(source);
    }

    /// <inheritdoc cref="IRebootService.EditAutoRebootSetting"/>
    public RebootModel EditAutoRebootSetting(RebootModel rebootModel)
    {
        if (rebootModel == null)
            throw new ArgumentNullException(nameof(rebootModel));
        
        // When auto reboot is enabled, both time and day must be present. When it is disabled,
        // either may be null and is stored as given.
        if (rebootModel.IsEnabledAutoReboot
            && rebootModel.HoursMinutes == null)
        {
            throw new BusinessLayerException(ModelTextBaseService.RebootService_EditAutoRebootSetting_HoursMinutes_BusinessLayerValidation);
        }

        if (rebootModel.IsEnabledAutoReboot
            && rebootModel.DayOfWeekSetting == null)
        {
            throw new BusinessLayerException(ModelTextBaseService.RebootService_EditAutoRebootSetting_DayOfWeekSetting_BusinessLayerValidation);
        }

        using DevicecontrollerConfigurationDBContext devicecontrollerConfigurationDBContext = _ConfigDBContextFactory.CreateDbContext();
            
        // The setting row must already exist. This method never inserts, so an unknown Id throws.
        DBRebootEinstellungenModel? dbRebootEinstellungenModel = devicecontrollerConfigurationDBContext.TAB_REBOOTEINSTELLUNGEN.FirstOrDefault(e => e.Id == rebootModel.Id);

        if (dbRebootEinstellungenModel == null)
            throw new Exception($"TAB_REBOOTEINSTELLUNGEN not found with Id '{rebootModel.Id}'");

        _Mapper.Map(rebootModel, dbRebootEinstellungenModel);

        devicecontrollerConfigurationDBContext.UpdateLastChangeAndModifier(dbRebootEinstellungenModel);

        // This save happens before the system schedule is changed. If SetWeeklyReboot then reports
        // failure, the database already holds the new setting when the exception is thrown.
        devicecontrollerConfigurationDBContext.SaveChanges();
        
        //Edit weekly reboot settings
        bool hasError;
        
        if (rebootModel.IsEnabledAutoReboot)
        {
            hasError = !_SysHelperScriptService.SetWeeklyReboot(rebootModel.DayOfWeekSetting, rebootModel.HoursMinutes);
        }
        else 
        {
            // With auto reboot disabled, null is passed for both day and time, whatever values the
            // model holds.
            hasError = !_SysHelperScriptService.SetWeeklyReboot(null, null);
        }
        
        if (hasError)
        {
            throw new BusinessLayerException(ModelTextBaseService.RebootService_EditAutoRebootSetting_SetWeeklyReboot_Error);
        }

        // Returns the caller's model as given, not a re-read of the saved row.
        return rebootModel;
    }

    /// <inheritdoc cref="IRebootService.GetAllAutoRebootSetting"/>
    public RebootModel[] GetAllAutoRebootSetting()
    {
        using DevicecontrollerConfigurationDBContext devicecontrollerConfigurationDBContext = _ConfigDBContextFactory.CreateDbContext();
            
        // Loads all rows; an empty table yields an empty array.
        DBRebootEinstellungenModel[] dbRebootEinstellungen = devicecontrollerConfigurationDBContext.TAB_REBOOTEINSTELLUNGEN.ToArray();

        return _Mapper.Map<RebootModel[]>(dbRebootEinstellungen);
    }
}
