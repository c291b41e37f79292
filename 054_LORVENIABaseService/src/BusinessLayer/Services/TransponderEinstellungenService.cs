/*
 * Stores conversion settings per transponder type and applies them to raw transponder data. GetAll
 * reads every settings row and attaches its conversion rows by the RefIdTransponderEinstellungen
 * key. EditAll replaces each setting's conversion rows, flags the restarts that the device
 * identity calls for, and returns a fresh GetAll. ConvertTransponderData maps several DOM_* types
 * onto LEGIC_PRIME or LEGIC_ADVANT and picks a matching active setting, or else an active
 * fallback. It maps that setting's conversions through AutoMapper and hands them to
 * TransponderConvertDataService, and it returns the input unchanged when no setting matches or an
 * exception is caught.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.TransponderConvertData.Contract.BusinessLayer.Service;
using LORVENIA.TransponderConvertData.Contract.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Enums = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;


namespace LORVENIA.Base.Service.BusinessLayer.Services;
public class TransponderEinstellungenService : ITransponderEinstellungenService
{
    private readonly static log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IMapper _Mapper;
    private readonly IDevicecontrollerConfigurationDBContextFactory _lorveniaConfigDBContextFactory;
    private readonly IRestartRequiredService _RestartRequiredService;
    private readonly IDeviceIdentityService _DeviceIdentityService;

    public TransponderEinstellungenService(IDevicecontrollerConfigurationDBContextFactory lorveniaConfigDBContextFactory,
                                           IMapper mapper,
                                           IRestartRequiredService restartRequiredService,
                                           IDeviceIdentityService deviceIdentityService)
        : base()
    {
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _lorveniaConfigDBContextFactory = lorveniaConfigDBContextFactory ?? throw new ArgumentNullException(nameof(lorveniaConfigDBContextFactory));
        _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
        _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
    }
    /// <summary>
    /// The null-array and blank-data checks sit before the try, so those exceptions reach the
    /// caller; any later exception is logged and swallowed.
    /// </summary>
    public string ConvertTransponderData(TransponderEinstellungenModel[] transponderEinstellungenModels, Enums.EnumTransponderTyp transponderTyp, string data)
    {
        if (transponderEinstellungenModels == null)
        {
            throw new BusinessLayerException(ModelTextBaseService.TransponderEinstellungService_ConvertTransponderData_Null_BusinessLayerValidation);
        }
        if (string.IsNullOrWhiteSpace(data))
        {
            throw new BusinessLayerException(ModelTextBaseService.TransponderEinstellungService_ConvertTransponderData_Empty_BusinessLayerValidation);
        }
        try
        {
            // An empty array, or one with no active entry, returns the data unchanged before any
            // type mapping.
            if (transponderEinstellungenModels.Where(s => s.IsActive).Count() <= 0)
            {
                //Base Service does not support ConvertTransponderData with "Nutzdaten"
                return data;
            }
            // The switch reads a copy while the parameter itself is reassigned. For example,
            // DOM_5_LEGIC_ADVANT_EV2 is looked up as LEGIC_ADVANT, DOM_4 as LEGIC_PRIME, and types
            // not listed are looked up as passed.
            var tempTransponderTyp = transponderTyp;
            switch (tempTransponderTyp)
            {
                case Enums.EnumTransponderTyp.DOM_4: //Use Legic Prime Einstellung
                case Enums.EnumTransponderTyp.DOM_4_PRIME:
                    transponderTyp = Enums.EnumTransponderTyp.LEGIC_PRIME;
                    break;
                case Enums.EnumTransponderTyp.DOM_4_LEGIC_ADVANT:
                case Enums.EnumTransponderTyp.DOM_4_LEGIC_ADVANT_CTC:
                case Enums.EnumTransponderTyp.DOM_5_LEGIC_ADVANT:
                case Enums.EnumTransponderTyp.DOM_5_LEGIC_ADVANT_CTC:
                case Enums.EnumTransponderTyp.DOM_5_LEGIC_ADVANT_EV2:
                    transponderTyp = Enums.EnumTransponderTyp.LEGIC_ADVANT;
                    break;
            }
            //check specific Einstellung in database 
            TransponderEinstellungenModel? einstellung = transponderEinstellungenModels.Where(w => w.TransponderTyp == transponderTyp && w.IsActive).FirstOrDefault();
            // The type match also requires IsActive; with several active rows for one type,
            // FirstOrDefault takes the first in array order.
            if (einstellung != null)
            {
                //found specific Einstellung
                return ConvertData(einstellung.TransponderKonvertierungenModels, data);
            }
            //check fallback Einstellung
            einstellung = transponderEinstellungenModels.Where(w => w.IsActive && w.IsFallback).FirstOrDefault();
            // The fallback is tried only when no type-specific active setting exists; an inactive
            // fallback is ignored.
            if (einstellung != null)
            {
                //found fallback Einstellung
                return ConvertData(einstellung.TransponderKonvertierungenModels, data);
            }
        }
        catch (Exception ex)
        {
            // Only the message is logged; execution falls through to return the unconverted data.
            _logger.ErrorFormat("Failed to Convert TransponderData, {0}", ex.Message);
        }
        //return data if no Einstellung was found or conversion not successfull
        return data;
    }
    private string ConvertData(TransponderKonvertierungenModel[]? transponderKonvertierungenModels, string data)
    {
        // A setting without a conversion list leaves the data as it is, without calling the
        // conversion service.
        if (transponderKonvertierungenModels == null)
        {
            return data;
        }
        var convertModels = _Mapper.Map<TransponderConvertDataModel[]>(transponderKonvertierungenModels);
        return TransponderConvertDataService.ConvertData(convertModels, data);
    }
    public TransponderEinstellungenModel[] EditAll(TransponderEinstellungenModel[] editModels)
    {
        if (editModels == null)
        {
            throw new ArgumentNullException(nameof(editModels));
        }
        // Only the submitted batch is counted, and a second fallback throws before any database
        // write. For example, two models with IsFallback set are rejected even if both are
        // inactive.
        if (editModels.Count(m => m.IsFallback) > 1)
        {
            throw new BusinessLayerException(ModelTextBaseService.TransponderEinstellungenService_Edit_TooManyFallback_BusinessLayerException);
        }
        using var configDbContext = _lorveniaConfigDBContextFactory.CreateDbContext();
        foreach (var model in editModels)
        {
            //TransponderEinstellungen Update 
            DBTransponderEinstellungenModel tEentry = _Mapper.Map<DBTransponderEinstellungenModel>(model);
            // Update attaches the mapped entity so that SaveChanges writes it under its existing
            // Id.
            configDbContext.TAB_TRANSPONDEREINSTELLUNGEN.Update(tEentry);

            //TransponderKonfigurationen Udpate 
            //first remove all
            configDbContext.TAB_TRANSPONDERKONVERTIERUNGEN.RemoveRange(configDbContext.TAB_TRANSPONDERKONVERTIERUNGEN.Where(w => w.RefIdTransponderEinstellungen == tEentry.Id));
            // This save commits the setting and deletes the old conversion rows before the new
            // ones are added, so each model is persisted in separate saves rather than one. An
            // exception while adding leaves that setting without conversion rows.
            configDbContext.SaveChanges();
            //than add all new
            if (model.TransponderKonvertierungenModels != null)
            {
                foreach (var subModel in model.TransponderKonvertierungenModels)
                {
                    DBTransponderKonvertierungenModel tKentry = _Mapper.Map<DBTransponderKonvertierungenModel>(subModel);
                    // Each conversion row gets a fresh Guid, so re-added rows never collide with
                    // the ids that were just removed.
                    tKentry.Id = Guid.NewGuid();
                    configDbContext.TAB_TRANSPONDERKONVERTIERUNGEN.Add(tKentry);
                }
                configDbContext.SaveChanges();
            }
        }
        //restart Hardwareservice is required
        if (_DeviceIdentityService.IsTCAvailable())
        {
            // The two availability checks are independent, so a device reporting both gets both
            // restart flags.
            _RestartRequiredService.SetRestartHardwareServiceIsRequired();
        }
        if (_DeviceIdentityService.IsZTAvailable())
        {
            _RestartRequiredService.SetRestartDeviceIsRequired();
        }

        // The result is reread from the database rather than echoing editModels, so it shows what
        // was actually stored.
        return GetAll();
    }

    /// <summary>
    /// Returns inactive settings too; filtering by IsActive happens only in ConvertTransponderData.
    /// </summary>
    public TransponderEinstellungenModel[] GetAll()
    {
        using var configDbContext = _lorveniaConfigDBContextFactory.CreateDbContext();

        var result = new List<TransponderEinstellungenModel>();
        //Get TransponderEinstellungen
        foreach (var entry in configDbContext.TAB_TRANSPONDEREINSTELLUNGEN.ToArray())
        {
            var tEModel = _Mapper.Map<TransponderEinstellungenModel>(entry);
            //Get TransponderKonfigurationen
            var tKentries = configDbContext.TAB_TRANSPONDERKONVERTIERUNGEN.Where(w => w.RefIdTransponderEinstellungen == tEModel.Id).ToArray();
            // One query per setting loads its conversions. A setting with no rows gets an empty
            // mapped array, not null, as far as the mapper returns one.
            tEModel.TransponderKonvertierungenModels = _Mapper.Map<TransponderKonvertierungenModel[]>(tKentries);

            result.Add(tEModel);
        }
        return result.ToArray();
    }
    /// <summary>
    /// This overload reloads all settings from the database on every call before delegating to the
    /// array overload.
    /// </summary>
    public string ConvertTransponderData(Enums.EnumTransponderTyp transponderTyp, string data)
    {
        TransponderEinstellungenModel[]? aktiveTransponderEinstellungen = GetAll();
        return ConvertTransponderData(aktiveTransponderEinstellungen, transponderTyp, data);
    }
}
