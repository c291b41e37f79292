/*
 * Keeps the password-status record in the configuration database in step with when the admin reset
 * last ran and whether it succeeded. AddOrEdit is the entry point: it reads the current record
 * through Get, then either builds a new model and passes it to Add or updates the fetched model
 * and passes it to Edit. Add and Edit each write through their own database context and then
 * re-read the saved row via GetById, so callers get the stored state back rather than the object
 * they passed in. Every method creates and disposes its own context from the factory, and the
 * mapper converts between entity and model in both directions.
 */
using System.Reflection;
using LORVENIA.Base.Service.Globals;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

/// <summary>
/// PasswortStatusService
/// </summary>
/// <seealso cref="LORVENIA.Interfaces.BusinessLayer.Interfaces.IPasswortStatusService"/>
public class PasswortStatusService : IPasswortStatusService
{
    /// <summary>
    /// Converts DBPasswortStatusModel entities to PasswortStatusModel and back, and in Edit also
    /// copies model values onto an entity already loaded from the database.
    /// </summary>
    private readonly IMapper _Mapper;
    private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;

    /// <summary>
    /// Constructs a new instance of <see cref="PasswortStatusService"/>.
    /// </summary>
    /// <param name="configurationDBContextFactory">Parameter for <see cref="DevicecontrollerConfigurationDBContext"/></param>
    public PasswortStatusService(IDevicecontrollerConfigurationDBContextFactory configurationDBContextFactory,
                                IMapper mapper)
    {
        _ConfigDBContextFactory = configurationDBContextFactory ?? throw new ArgumentNullException(nameof(configurationDBContextFactory));
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    /// <summary>
    /// Private lookup that Add and Edit use to read back the row they just saved. It opens its own
    /// context, and if no row matches, the null entity is passed to the mapper unchanged.
    /// </summary>
    PasswortStatusModel GetById(Guid id)
    {
        using DevicecontrollerConfigurationDBContext configDbContext = _ConfigDBContextFactory.CreateDbContext();
       
        DBPasswortStatusModel? dbPasswortStatus = configDbContext.TAB_PASSWORTSTATUS.FirstOrDefault(e => e.Id == id);

        return _Mapper.Map<PasswortStatusModel>(dbPasswortStatus);
    }

    /// <inheritdoc cref="IPasswortStatusService.AddOrEdit"/>
    public PasswortStatusModel AddOrEdit(DateTimeOffset lastSended, EnumWorkerServiceResult result)
    {
        _logger.LORVENIADebug("PasswortStatusService.AddOrEdit LastResetAdmin '{0}' Success '{1}' ...", lastSended.ToString(), result.ToString());

        // Get takes the first row with no filter, so the table is treated as holding one record.
        // If Get yields null, a new record is added instead of an existing one being edited.
        PasswortStatusModel passwortStatusModel = Get();

        if (passwortStatusModel == null)
        {
            PasswortStatusModel newPasswortStatus= new PasswortStatusModel()
            {
                LastResetAdmin = lastSended,
                LastResetAdminSuccess = result == EnumWorkerServiceResult.Success   
            };

            return Add(newPasswortStatus);
        }

        // The fetched model keeps its Id, which Edit needs to find the row to update.
        passwortStatusModel.LastResetAdminSuccess = result == EnumWorkerServiceResult.Success;
        passwortStatusModel.LastResetAdmin = lastSended;

        return Edit(passwortStatusModel);
    }

    /// <inheritdoc cref="IPasswortStatusService.Get"/>
    public PasswortStatusModel Get()
    {
        using DevicecontrollerConfigurationDBContext configDbContext = _ConfigDBContextFactory.CreateDbContext();

        // FirstOrDefault returns null if empty, but with models like this always a single result should be in the database.
        DBPasswortStatusModel? dbPasswortStatus = configDbContext.TAB_PASSWORTSTATUS.FirstOrDefault();

        PasswortStatusModel passwortStatusModel = _Mapper.Map<PasswortStatusModel>(dbPasswortStatus);

        _logger.LORVENIADebug("PasswortStatusService.Get LastResetAdmin '{0}' Success '{1}'", 
                            passwortStatusModel?.LastResetAdmin.ToString(), passwortStatusModel?.LastResetAdminSuccess.ToString()); 

        return passwortStatusModel;
    }

    /// <summary>
    /// add <see cref="PasswortStatusModel"/>
    /// </summary>
    /// <param name="passwortStatusModel">Parameter for <see cref="PasswortStatusModel"/></param>
    /// <returns><see cref="PasswortStatusModel"/></returns>
    private PasswortStatusModel Add(PasswortStatusModel passwortStatusModel)
    {
        if (passwortStatusModel == null)
            throw new ArgumentNullException(nameof(passwortStatusModel));

        // The id is generated here and set on the model before mapping, so the entity carries it.
        // It is reused afterwards to re-read the saved row.
        Guid guid = Guid.NewGuid();

        using DevicecontrollerConfigurationDBContext configDbContext = _ConfigDBContextFactory.CreateDbContext();

        passwortStatusModel.Id = guid;

        DBPasswortStatusModel dbPasswortStatus = _Mapper.Map<DBPasswortStatusModel>(passwortStatusModel);
        // The entity is stamped through UpdateLastChangeAndModifier before it is added and saved,
        // in the same order Edit uses.
        configDbContext.UpdateLastChangeAndModifier(dbPasswortStatus);
        configDbContext.Add(dbPasswortStatus);
        configDbContext.SaveChanges();

        _logger.LORVENIADebug("PasswortStatusService.Add LastResetAdmin '{0}' Success '{1}' added", 
                    dbPasswortStatus.LastResetAdmin.ToString(), dbPasswortStatus.LastResetAdminSuccess.ToString()); 

        return GetById(guid);
    }

    /// <summary>
    /// edit <see cref="PasswortStatusModel"/>
    /// </summary>
    /// <param name="passwortStatusModel">Parameter for <see cref="PasswortStatusModel"/></param>
    /// <returns><see cref="PasswortStatusModel"/></returns>
    /// <exception cref="ArgumentNullException"/>
    /// <exception cref="Exception"/>
    private PasswortStatusModel Edit(PasswortStatusModel passwortStatusModel)
    {
        if (passwortStatusModel == null)
            throw new ArgumentNullException(nameof(passwortStatusModel));

        using DevicecontrollerConfigurationDBContext configDbContext = _ConfigDBContextFactory.CreateDbContext();
       
        // Looks up the row by the model's Id. If that row is gone by the time Edit runs, the
        // exception below is thrown.
        DBPasswortStatusModel? dbPasswortStatus = configDbContext.TAB_PASSWORTSTATUS.FirstOrDefault(e => e.Id == passwortStatusModel.Id);

        if (dbPasswortStatus == null)
            throw new Exception($"TAB_PASSWORTSTATUS not found with Id '{passwortStatusModel.Id}'");

        // Maps onto the entity loaded by this context instead of creating a new one, so
        // SaveChanges updates the existing row.
        _Mapper.Map(passwortStatusModel, dbPasswortStatus);
        configDbContext.UpdateLastChangeAndModifier(dbPasswortStatus);
        configDbContext.SaveChanges();

        _logger.LORVENIADebug("PasswortStatusService.Add LastResetAdmin '{0}' Success '{1}' edited", 
                    dbPasswortStatus.LastResetAdmin.ToString(), dbPasswortStatus.LastResetAdminSuccess.ToString()); 

        return GetById(passwortStatusModel.Id);
    }

    /// <summary>
    /// Logger resolved against the entry assembly under the service logger name. Because it is
    /// static, all instances share it.
    /// </summary>
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
}
