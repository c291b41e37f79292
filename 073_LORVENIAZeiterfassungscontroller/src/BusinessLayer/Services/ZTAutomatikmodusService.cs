/*
 * Stores and reads automatic-mode entries in the TAB_AUTOMATIKMODUS table through Entity Framework
 * Core, mapping between the database model and ZTAutomatikmodusModel with AutoMapper. Every public
 * method opens its own short-lived context from the factory and disposes it before returning, so
 * no tracked state is kept between calls. Add and ReplaceAll both go through AddInternal, which
 * validates the model, assigns a fresh Id and registers the entity before the caller saves. Add
 * then reloads the stored row through Get in a new context.
 */
using AutoMapper;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

public class ZTAutomatikmodusService : IZTAutomatikmodusService
{
    #region Attribute
    private readonly IZeiterfassungscontrollerDBContextFactory _ZTDBConfigurationContextFactory;

    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    private readonly IMapper _Mapper;
    #endregion Attribute

    #region Konstruktoren

    public ZTAutomatikmodusService(IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory, IMapper mapper)
    {
        // Both dependencies are required; a null argument fails at construction rather than on
        // first use.
        _ZTDBConfigurationContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    #endregion Konstruktoren

    #region Methoden
    public ZTAutomatikmodusModel Get(Guid automatikmodusId)
    {
        // An empty Guid is rejected with ArgumentNullException even though it is not null.
        if (automatikmodusId == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(automatikmodusId));
        }

        using (ZeiterfassungscontrollerDBContext zEConfigurationDBContext = _ZTDBConfigurationContextFactory.CreateDbContext())
        {
            DBAutomatikmodusModel dbAutomatikmodusModel = zEConfigurationDBContext.TAB_AUTOMATIKMODUS.FirstOrDefault(t => t.Id == automatikmodusId);
            if (dbAutomatikmodusModel == null)
            {
                // A missing id is logged and returned as null rather than thrown, so callers must
                // check the result.
                _logger.LORVENIAError("ZTAutomatikmodusService.Get automatikmodusId '{0}' not found.", null, automatikmodusId.ToString());
                return null;
            }
            return _Mapper.Map<ZTAutomatikmodusModel>(dbAutomatikmodusModel);
        }
    }

    public ZTAutomatikmodusModel[] GetAll()
    {
        using (ZeiterfassungscontrollerDBContext zEConfigurationDBContext = _ZTDBConfigurationContextFactory.CreateDbContext())
        {
            IQueryable<DBAutomatikmodusModel> automatikmodusModels = zEConfigurationDBContext.TAB_AUTOMATIKMODUS;

            // The mapping enumerates the query while the context is still open; an empty table
            // yields an empty array.
            return _Mapper.Map<ZTAutomatikmodusModel[]>(automatikmodusModels);
        }
    }

    public ZTAutomatikmodusModel Add(ZTAutomatikmodusModel automatikmodusModel)
    {
        Guid automatikmodusId;
        using (ZeiterfassungscontrollerDBContext zEConfigurationDBContext = _ZTDBConfigurationContextFactory.CreateDbContext())
        {
            // AddInternal assigns a new Guid to the passed-in model, so any Id the caller set is
            // overwritten and the caller's object is changed.
            DBAutomatikmodusModel dbAutomatikmodusModel = AddInternal(automatikmodusModel, zEConfigurationDBContext);
            zEConfigurationDBContext.SaveChanges();
            automatikmodusId = dbAutomatikmodusModel.Id;
        }
        // The entry is read back in a fresh context, so the returned model reflects what was
        // actually saved.
        return Get(automatikmodusId);
    }

    public void ReplaceAll(IEnumerable<ZTAutomatikmodusModel> automatikmodusModels)
    {
        if (automatikmodusModels == null)
        {
            throw new ArgumentNullException(nameof(automatikmodusModels));
        }

        using (ZeiterfassungscontrollerDBContext zEConfigurationDBContext = _ZTDBConfigurationContextFactory.CreateDbContext())
        {
            // Existing rows are only marked for removal here; nothing is deleted until SaveChanges
            // below.
            zEConfigurationDBContext.TAB_AUTOMATIKMODUS.RemoveRange(zEConfigurationDBContext.TAB_AUTOMATIKMODUS);
            foreach (ZTAutomatikmodusModel automatikmodusModel in automatikmodusModels)
            {
                // If any model fails validation, the exception leaves this loop before
                // SaveChanges, so neither the removals nor the earlier additions are written.
                AddInternal(automatikmodusModel, zEConfigurationDBContext);
            }
            // Removals and additions are sent in this one SaveChanges call; an empty input
            // sequence simply clears the table.
            zEConfigurationDBContext.SaveChanges();
        }
    }

    public void DeleteAll()
    {
        using (ZeiterfassungscontrollerDBContext zEConfigurationDBContext = _ZTDBConfigurationContextFactory.CreateDbContext())
        {
            zEConfigurationDBContext.TAB_AUTOMATIKMODUS.RemoveRange(zEConfigurationDBContext.TAB_AUTOMATIKMODUS);
            zEConfigurationDBContext.SaveChanges();
        }
    }

    #endregion Methoden

    #region Internal

    /// <summary>
    /// Either returns true or throws, so a rejected model surfaces as an exception to the caller.
    /// </summary>
    private bool ValidateAutomatikmodusModel(ZTAutomatikmodusModel zTAutomatikmodusModel)
    {
        if (zTAutomatikmodusModel == null)
        {
            throw new ArgumentNullException(nameof(zTAutomatikmodusModel));
        }

        // Only entries of type remaining need a preset action; for example Type remaining with
        // VoreinstellungAktion "   " throws, while other types accept a blank value.
        if (zTAutomatikmodusModel.Type == ZEAutomatikmodusEnum.remaining && string.IsNullOrWhiteSpace(zTAutomatikmodusModel.VoreinstellungAktion))
        {
            throw new ArgumentNullException(nameof(zTAutomatikmodusModel.VoreinstellungAktion));
        }
        return true;
    }

    private DBAutomatikmodusModel AddInternal(ZTAutomatikmodusModel automatikmodusModel, ZeiterfassungscontrollerDBContext dbContext)
    {
        if (dbContext == null)
        {
            throw new ArgumentNullException(nameof(dbContext));
        }
        if (!ValidateAutomatikmodusModel(automatikmodusModel))
        {
            return null;
        }
        // The key is generated here in code before mapping, so the mapped entity already carries
        // its final Id when it is added.
        automatikmodusModel.Id = Guid.NewGuid();
        DBAutomatikmodusModel dbAutomatikmodusModel = _Mapper.Map<DBAutomatikmodusModel>(automatikmodusModel);
        dbContext.TAB_AUTOMATIKMODUS.Add(dbAutomatikmodusModel);
        // Called after the entity is added to the set, so it works on an entity the context
        // already tracks.
        dbContext.UpdateLastChangeAndModifier(dbAutomatikmodusModel);
        return dbAutomatikmodusModel;
    }

    #endregion Internal
}
