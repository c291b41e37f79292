/*
 * Keeps one process-wide cached array of settings, loaded from the settings table of the
 * configuration database, and answers lookups by id, by name and by scope from it, loading it on
 * first use. Edits validate each model, write the enabled flag, value and comment back through a
 * new database context, then reload the cache. After reloading they apply two side effects: the
 * permanent syslog flag goes to the helper script service and the list of disabled system services
 * goes to the script repository. The cache is static, so every instance shares it; Deinit clears
 * it and the next lookup reloads it. While a migration runs, loading yields null and the previous
 * cache stays in place.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Resource = LORVENIA.Base.Service.Resources.ModelTextBaseService;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class EinstellungService : IEinstellungService
{
    
	#region Member

	private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);
	private readonly IMapper _Mapper;
	private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;

	/// <summary>
	/// Null means not loaded yet. Init replaces the whole array at once and never changes entries
	/// in place.
	/// </summary>
	private static EinstellungModel[] _CurrentEinstellungen;

	private readonly ISysHelperScriptService _SysHelperScriptService;
	private readonly ISysScriptRepository _SysScriptRepository;

    #endregion Member


    #region ctor

    public EinstellungService(IDevicecontrollerConfigurationDBContextFactory configurationDBContextFactory, IMapper mapper, 
        ISysHelperScriptService sysHelperScriptService, ISysScriptRepository sysScriptRepository)
    {
	    this._ConfigDBContextFactory = configurationDBContextFactory ?? throw new ArgumentNullException("configurationDBContextFactory");
	    this._Mapper = mapper ?? throw new ArgumentNullException("mapper");
	    this._SysHelperScriptService = sysHelperScriptService ?? throw new ArgumentNullException("sysHelperScriptService");
        this._SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException("sysScriptRepository");
    }

    #endregion ctor


    #region IEinstellungsService

    public EinstellungModel Get(Guid einstellungId)
    {
        // An empty Guid counts as a missing id, so it throws ArgumentNullException instead of
        // returning null.
        if (Guid.Empty == einstellungId)
        {
            throw new ArgumentNullException(nameof(einstellungId));
        }

        // If a migration is running, Init leaves the cache null, and the null-conditional below
        // then makes the result null.
        if (_CurrentEinstellungen == null)
        {
            this.Init();
        }

        return _CurrentEinstellungen?.FirstOrDefault(e => e.Id == einstellungId);
    }

    public EinstellungModel GetByName(string einstellungName)
    {
        if (String.IsNullOrWhiteSpace(einstellungName))
        {
            throw new ArgumentNullException(nameof(einstellungName));
        }

        if (_CurrentEinstellungen == null)
        {
            this.Init();
        }

        // The name must match exactly, including case; if names repeat, the first match wins.
        return _CurrentEinstellungen?.FirstOrDefault(e => e.Name == einstellungName);
    }

    private EinstellungModel[] GetAll()
    {
        // Returning null here tells Init to keep the cache it already has instead of overwriting
        // it.
        if (DevicecontrollerConfigurationDBContextFactory.IsRunningMigration == true)
        {
            // Migration in Progress
            _logger.LORVENIAInfo($"{nameof(EinstellungService)}.{nameof(GetAll)} Database-migration in progress");
            return null;
        }

		using var db = _ConfigDBContextFactory.CreateDbContext();
        var reader = db.TAB_EINSTELLUNGEN;
        
        // Map enumerates the table, so it has to run before the context is disposed at the end of
        // the method.
        return _Mapper.Map<EinstellungModel[]>(reader);
    }

    public EinstellungModel Edit(EinstellungModel einstellungModel)
    {
        // Validation throws on a null model or a broken rule before any database work, so nothing
        // is written.
        Validate(einstellungModel);
        
		using (var db = _ConfigDBContextFactory.CreateDbContext())
		{
			// Only IsEnabled, Wert and Comment are copied from the model; any other field it
			// carries is ignored.
			var item = db.TAB_EINSTELLUNGEN.FirstOrDefault(e => e.Id == einstellungModel.Id);
			if (item == null)
			{
				throw new Exception($"{nameof(db.TAB_EINSTELLUNGEN)} not found with {nameof(einstellungModel.Id)} '{einstellungModel.Id}'");
			}

			item.IsEnabled = einstellungModel.IsEnabled;
			item.Wert = einstellungModel.Wert;
			item.Comment = einstellungModel.Comment;

			db.UpdateLastChangeAndModifier(item);

			db.SaveChanges();
		}

		// The cache is reloaded first because both apply steps read settings through GetByName; in
		// the other order they would act on the old values.
		Init();
        ApplySysLogPermanentSetting();
		ApplySystemServiceSettings();

        // Returns the freshly cached copy, not the model that was passed in.
        return Get(einstellungModel.Id);
    }

	public EinstellungModel[] EditRange(IEnumerable<EinstellungModel> einstellungModels)
    {
        if (einstellungModels == null)
        {
            throw new ArgumentNullException(nameof(einstellungModels));
        }

        // Turns the input into an array once, so the enumerable is not evaluated again for
        // validation, ids and updates.
        var entities = einstellungModels.ToArray();
        if (entities.Length == 0)
        {
            return Array.Empty<EinstellungModel>();
        }

        // Every model is validated before the context opens, so one invalid model rejects the
        // whole batch with nothing saved.
        foreach (var einstellung in entities)
        {
            Validate(einstellung);
        }
        // Three models with ids A, B, A give [A, B]. Both A models are applied in turn to the same
        // tracked row, so the last one wins, and A is returned only once.
        var einstellungIds = entities.Select(e => e.Id).Distinct().ToArray();

		using (var db = _ConfigDBContextFactory.CreateDbContext())
		{
			// Loads all affected rows in one query instead of one query per model.
			var items = db.TAB_EINSTELLUNGEN
                .Where(e => einstellungIds.Contains(e.Id))
                .ToArray();

			foreach (var einstellung in entities)
            {
                var item = items.FirstOrDefault(e => e.Id == einstellung.Id);
                // Throwing here happens before SaveChanges, so none of the changes from this batch
                // are stored.
                if (item == null)
                {
                    throw new Exception($"{nameof(db.TAB_EINSTELLUNGEN)} not found with {nameof(einstellung.Id)} '{einstellung.Id}'");
                }

                item.IsEnabled = einstellung.IsEnabled;
                item.Wert = einstellung.Wert;
                item.Comment = einstellung.Comment;

                db.UpdateLastChangeAndModifier(item);
            }

            // One SaveChanges call writes all changed rows together.
            db.SaveChanges();
		}

        Init();
        ApplySysLogPermanentSetting();
		ApplySystemServiceSettings();

        // Returns one model per distinct id, in the order each id first appears, taken from the
        // reloaded cache.
        return einstellungIds
            .Select(einstellungId => Get(einstellungId))
            .ToArray();
    }
    public EinstellungModel[] GetAllCurrent(EnumEinstellungScope scope)
    {
        if (_CurrentEinstellungen == null)
        {
            this.Init();
        }

        // Returns null instead of an empty array when the cache could not be loaded.
        return _CurrentEinstellungen?.Where(e => e.Scope == scope).ToArray();
    }

    public void Init()
	{
        var einstellungen = GetAll();
        if (einstellungen != null)
        {
            // The cache is replaced only after a successful load.
            _CurrentEinstellungen = einstellungen;
        }
		_logger.LORVENIATraceFormat($"{nameof(EinstellungService)}.{nameof(Init)}");
    }

    public void Deinit()
	{
        // Only drops the cached array; the next lookup loads it again from the database.
        _CurrentEinstellungen = null;
        _logger.LORVENIATraceFormat($"{nameof(EinstellungService)}.{nameof(Deinit)}");
    }

    public void ApplySystemServiceSettings()
    {
        if (_CurrentEinstellungen == null)
        {
            Init();
        }

        // Sends the full list each time; when both services are enabled, the array is empty.
        var disabledSystemServiceTypes = GetDisabledSystemServices();
        _SysScriptRepository.DisableServices(disabledSystemServiceTypes);
    }

    private void ApplySysLogPermanentSetting()
    {
        // If the setting does not exist, the syslog state is left unchanged.
        var syslogEinstellung = GetByName(EnumEinstellungNamen.SYSLOG_IsPermanentActive.ToString());
        if (syslogEinstellung == null)
        {
            return;
        }

        _SysHelperScriptService.SetSyslogPermanent(syslogEinstellung.IsEnabled);
    }
    
	#endregion IEinstellungsService


	#region private methods

	/// <summary>
	/// Checks exactly two settings, one for each service type.
	/// </summary>
	private SystemServiceTypeEnum[] GetDisabledSystemServices()
    {
        var systemServices = new List<SystemServiceTypeEnum>();

        this.AddDisabledSystemService(systemServices, EnumEinstellungNamen.SERVICE_IsNodeRedActive, SystemServiceTypeEnum.NodeRED);
        this.AddDisabledSystemService(systemServices, EnumEinstellungNamen.SERVICE_IsNetworkmonitorActive, SystemServiceTypeEnum.NetworkMonitor);

        return systemServices.ToArray();
    }

    private void AddDisabledSystemService(List<SystemServiceTypeEnum> systemServices, EnumEinstellungNamen einstellungName, SystemServiceTypeEnum systemServiceType)
    {
        var einstellung = GetByName(einstellungName.ToString());
        // A missing setting counts as disabled. A service stays enabled only if its setting exists
        // and IsEnabled is true.
        if (einstellung == null)
        {
            systemServices.Add(systemServiceType);
            return;
        }
        if (einstellung.IsEnabled == false)
        {
            systemServices.Add(systemServiceType);
        }
    }

    
	#region validations


	/// <summary>
	/// Either returns true or throws; the callers ignore the return value.
	/// </summary>
	private bool Validate(EinstellungModel einstellungModel)
    {
        if (einstellungModel == null)
        {
            throw new ArgumentNullException(nameof(einstellungModel));
        }

        // A required setting may be edited but not switched off.
        if (einstellungModel.IsRequired == true && einstellungModel.IsEnabled == false)
        {
            throw new BusinessLayerException(String.Format(Resource.EinstellungService_Edit_Error_DisableNotAllowed, einstellungModel.Name));
        }

        ValidatePinIdentifikation(einstellungModel);

        return true;
    }



    /// <summary>
    /// For the two alert pin settings, Wert may be blank; otherwise it must parse as an int between
    /// 0 and 7 inclusive. For example, "5" passes, "8" fails as out of range, and "x" fails as not
    /// an integer.
    /// </summary>
    private bool ValidatePinIdentifikation(EinstellungModel einstellungModel)
    {
        const int PINIDENTIFICATION_MIN = 0;
        const int PINIDENTIFICATION_MAX = 7;

        if (einstellungModel.Name == EnumZTEinstellungNamen.ZT_AlertSenden_Pin_Identification.ToString())
        {
            if (String.IsNullOrWhiteSpace(einstellungModel.Wert) == true)
            {
				// parameter is not mandatory; its accepted as null or empty
                return true;
            }
			if (int.TryParse(einstellungModel.Wert, out int value) == false)
            {
                throw new BusinessLayerException(String.Format(Resource.EinstellungService_Edit_Error_IsNoInteger, einstellungModel.Name));
            }
            if (value < PINIDENTIFICATION_MIN || value > PINIDENTIFICATION_MAX)
            {
                throw new BusinessLayerException(String.Format(Resource.EinstellungService_Edit_Error_OutOfRange, einstellungModel.Name));
            }
        }
        // The port setting uses the same 0 to 7 bounds. The names of the two blocks differ, so at
        // most one of them runs, and the early return in a block does not skip the other.
        if (einstellungModel.Name == EnumZTEinstellungNamen.ZT_AlertSenden_Pin_Port.ToString())
        {
            if (String.IsNullOrWhiteSpace(einstellungModel.Wert) == true)
            {
				// parameter is not mandatory; its accepted as null or empty
                return true;
            }
			if (int.TryParse(einstellungModel.Wert, out int value) == false)
            {
                throw new BusinessLayerException(String.Format(Resource.EinstellungService_Edit_Error_IsNoInteger, einstellungModel.Name));
            }
            if (value < PINIDENTIFICATION_MIN || value > PINIDENTIFICATION_MAX)
            {
                throw new BusinessLayerException(String.Format(Resource.EinstellungService_Edit_Error_OutOfRange, einstellungModel.Name));
            }
        }
        return true;
    }
	

	#endregion validations

	#endregion private methods
}
