/*
 * Stores and reads EingangParameter rows in the configuration database and checks a value against
 * the bounds of a parameter definition. Every call, including the private helpers, opens and
 * disposes its own context. Rows hold only the reference, value, activity flag and comment, so
 * reads copy Name, Nr, standard value, value type and activation flags from the referenced
 * TAB_PARAMETERDEFINITION row, which costs one more context and query per parameter. Add and Edit
 * save and then re-read through the private Get, so callers receive that enriched form.
 * GetAllForEingangDefinition is different: it builds unsaved models from the parameter definitions
 * linked to an EingangDefinition, with Value preset to the standard value.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

using AutoMapper;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LORVENIA.Base.Service;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// Service for EingangParameter
/// </summary>
public class EingangParameterService : IEingangParameterService
{
    /// <summary>
    /// No context or tracked entity is shared between calls; each method creates its own context
    /// from this factory.
    /// </summary>
    private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;

    private readonly IMapper _Mapper;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="tuercontrollerConfigurationDBContextFactory">tuercontrollerConfigurationDBContextFactory</param>
    /// <param name="mapper">mapper</param>
    public EingangParameterService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper)
    {
        this._Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this._TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
    }

    /// <summary>
    /// Add an EingangParameter
    /// </summary>
    /// <param name="eingangParameterModel">eingangParameterModel</param>
    /// <returns>Created EingangParameterModel</returns>
    public EingangParameterModel Add(EingangParameterModel eingangParameterModel)
    {
        if (eingangParameterModel == null)
        {
            throw new ArgumentNullException(nameof(eingangParameterModel));
        }

        // A new id is always assigned and overwrites any id the caller set. It is written onto the
        // caller's model before mapping, so the stored row and the later Get use the same value.
        eingangParameterModel.Id = Guid.NewGuid();
        var eingangParameterDB = this._Mapper.Map<DBEingangParameterModel>(eingangParameterModel);
        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            dbContext.TAB_EINGANGPARAMETER.Add(eingangParameterDB);
            // Called before SaveChanges, so whatever it sets on the entity is saved in the same
            // call.
            dbContext.UpdateLastChangeAndModifier(eingangParameterDB);
            _ = dbContext.SaveChanges();
        }

        // Re-read in a fresh context so the result also carries the definition fields that the row
        // itself does not store.
        return this.Get(eingangParameterModel.Id);
    }

    /// <summary>
    /// Delete all EingangParameters for refIdEingang
    /// </summary>
    /// <param name="refIdEingang">refIdEingang</param>
    public void DeleteAllForEingang(Guid refIdEingang)
    {
        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            // Guid.Empty is not rejected here; the query simply matches rows carrying that
            // reference, and nothing is removed when no row matches.
            var eingangParameterDBs = dbContext.TAB_EINGANGPARAMETER.Where(p => p.RefIdEingang == refIdEingang);
            // RemoveRange enumerates the query, which loads the matching rows so the context can
            // mark them deleted; SaveChanges then issues the deletes.
            dbContext.RemoveRange(eingangParameterDBs);
            _ = dbContext.SaveChanges();
        }
    }

    /// <summary>
    /// Edit EingangParameter
    /// </summary>
    /// <param name="editEingangParameterModel">editEingangParameterModel</param>
    /// <returns>edited EingangParameterModel</returns>
    /// <exception cref="ArgumentNullException">editEingangParameterModel</exception>
    /// <exception cref="Exception">TAB_EINGANGPARAMETER not found</exception>
    public EingangParameterModel Edit(EingangParameterModel editEingangParameterModel)
    {
        if (editEingangParameterModel == null)
        {
            throw new ArgumentNullException(nameof(editEingangParameterModel));
        }

        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            // The stored entity is loaded and tracked, and only IsActive, Value and Comment are
            // copied onto it, so the Eingang and parameter definition references stay as they were
            // stored.
            var orgEingangParameter = dbContext.TAB_EINGANGPARAMETER.FirstOrDefault(p => p.Id == editEingangParameterModel.Id);
            if (orgEingangParameter == null)
            {
                // An unknown id throws a plain Exception rather than returning null.
                throw new Exception($"TAB_EINGANGPARAMETER not found with Id '{editEingangParameterModel.Id}'");
            }

            orgEingangParameter.IsActive = editEingangParameterModel.IsActive;
            orgEingangParameter.Value = editEingangParameterModel.Value;
            orgEingangParameter.Comment = editEingangParameterModel.Comment;
            dbContext.UpdateLastChangeAndModifier(orgEingangParameter);
            _ = dbContext.SaveChanges();
        }

        return this.Get(editEingangParameterModel.Id);
    }

    /// <summary>
    /// Get all EingangParameterModels for Eingang
    /// </summary>
    /// <param name="refIdEingang">refIdEingang</param>
    /// <returns>EingangParameterModels for Eingang</returns>
    /// <exception cref="ArgumentNullException">refIdEingang</exception>
    public EingangParameterModel[] GetAllForEingang(Guid refIdEingang)
    {
        if (refIdEingang == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(refIdEingang));
        }

        EingangParameterModel[] eingangParameterModels;
        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            var eingangParameterDB = dbContext.TAB_EINGANGPARAMETER.Where(p => p.RefIdEingang == refIdEingang);
            // Mapping enumerates the query, so it must run inside the using block before the
            // context is disposed.
            eingangParameterModels = this._Mapper.Map<EingangParameterModel[]>(eingangParameterDB);
        }

        foreach (var eingangParameterModel in eingangParameterModels)
        {
            // One context and query per parameter: for 10 parameters this loop opens 10 contexts
            // besides the one above.
            var parameterDefinition = this.GetParameterDefinition(eingangParameterModel.RefIdParameterDefinition);
            eingangParameterModel.Name = parameterDefinition.Name;
            // The integer is cast to the enum with no range check, so any stored number becomes an
            // EnumEingangParameter value.
            eingangParameterModel.Nr = (EnumEingangParameter)parameterDefinition.Nr;
            eingangParameterModel.ValueStandard = parameterDefinition.ValueStandard;
            eingangParameterModel.ValueTyp = parameterDefinition.ValueTyp;
            eingangParameterModel.IsActivable = parameterDefinition.IsActivable;
            eingangParameterModel.IsActiveStandard = parameterDefinition.IsActiveStandard;
        }

        return eingangParameterModels;
    }

    /// <summary>
    /// Get all EingangParameter by refIdEingangDefinition
    /// </summary>
    /// <param name="refIdEingangDefinition">refIdEingangDefinition</param>
    /// <returns>EingangParameterModels</returns>
    /// <exception cref="ArgumentNullException">refIdEingangDefinition</exception>
    public EingangParameterModel[] GetAllForEingangDefinition(Guid refIdEingangDefinition)
    {
        if (refIdEingangDefinition == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(refIdEingangDefinition));
        }

        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            var parameterDefinition = dbContext.TAB_PARAMETERDEFINITION;
            // Only the link rows of the requested EingangDefinition take part in the join.
            var eingangParameterDefinition = dbContext.TAB_EINGANGPARAMETERDEFINITION.Where(epd => epd.RefIdEingangDefinition == refIdEingangDefinition);
            // Inner join, so a link row whose parameter definition is missing produces no model.
            // Id, RefIdEingang, IsActive and Comment are not set, so these models are templates
            // that still have to be passed to Add.
            var eingangParameterModels = parameterDefinition.Join(eingangParameterDefinition, pd => pd.Id, epd => epd.RefIdParameterDefinition, (pd, epd) => new EingangParameterModel
            {
                IsActivable = pd.IsActivable,
                IsActiveStandard = pd.IsActiveStandard,
                Name = pd.Name,
                Nr = (EnumEingangParameter)pd.Nr,
                RefIdParameterDefinition = pd.Id,
                Value = pd.ValueStandard,
                ValueStandard = pd.ValueStandard,
                ValueTyp = pd.ValueTyp,
            });
            // ToArray runs the joined query while the context is still open.
            return eingangParameterModels.ToArray();
        }
    }

    /// <summary>
    /// Validate value from EingangParameter
    /// </summary>
    /// <param name="refIdParameterDefinition">refIdParameterDefinition</param>
    /// <param name="validateValue">validateValue</param>
    /// <returns>true if valid</returns>
    public bool ValidateValue(Guid refIdParameterDefinition, int validateValue)
    {
        if (refIdParameterDefinition == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(refIdParameterDefinition));
        }

        // An id that matches no parameter definition makes the value invalid rather than throwing.
        var parameterDefinition = this.GetParameterDefinition(refIdParameterDefinition);
        if (parameterDefinition == null)
        {
            return false;
        }

        // A parameter that carries no value accepts any number.
        if (parameterDefinition.ValueTyp == Interface.EnumValueTyp.NoValue)
        {
            return true;
        }

        // Three cases: if ValueMin > ValueMax, only the lower bound applies (Min 10, Max 0: 5
        // fails, 15 passes); if they are equal, every value passes (Min 0, Max 0 accepts
        // anything); otherwise both bounds are inclusive (Min 1, Max 5: 1 and 5 pass, 0 and 6
        // fail).
        return parameterDefinition.ValueMin > parameterDefinition.ValueMax
            ? validateValue >= parameterDefinition.ValueMin
            : (parameterDefinition.ValueMin >= parameterDefinition.ValueMax || (parameterDefinition.ValueMin <= validateValue && !(validateValue > parameterDefinition.ValueMax)));
    }

    /// <summary>
    /// Get EingangParameter
    /// </summary>
    /// <param name="Id">Id</param>
    /// <returns>EingangParameterModel</returns>
    private EingangParameterModel Get(Guid Id)
    {
        // Returns null for an unknown id without looking up a parameter definition.
        EingangParameterModel eingangParameterModel;
        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            var eingangParameterDB = dbContext.TAB_EINGANGPARAMETER.FirstOrDefault(p => p.Id == Id);
            eingangParameterModel = this._Mapper.Map<EingangParameterModel>(eingangParameterDB);
            if (eingangParameterModel == null)
            {
                return null;
            }
        }

        // The definition fields are copied only after the first context has been disposed, through
        // a second context opened by GetParameterDefinition.
        var parameterDefinition = this.GetParameterDefinition(eingangParameterModel.RefIdParameterDefinition);
        eingangParameterModel.Name = parameterDefinition.Name;
        eingangParameterModel.Nr = (EnumEingangParameter)parameterDefinition.Nr;
        eingangParameterModel.ValueStandard = parameterDefinition.ValueStandard;
        eingangParameterModel.ValueTyp = parameterDefinition.ValueTyp;
        eingangParameterModel.IsActivable = parameterDefinition.IsActivable;
        eingangParameterModel.IsActiveStandard = parameterDefinition.IsActiveStandard;
        return eingangParameterModel;
    }

    /// <summary>
    /// Get parameter defintion
    /// </summary>
    /// <param name="idParameterDefinition">idParameterDefinition</param>
    /// <returns>ParameterDefinitionModel</returns>
    private DBParameterDefinitionModel GetParameterDefinition(Guid idParameterDefinition)
    {
        using (var dbContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            // Returns null for an unknown id. The entity outlives its disposed context, and
            // callers here only read its properties.
            return dbContext.TAB_PARAMETERDEFINITION.FirstOrDefault(p => p.Id == idParameterDefinition);
        }
    }
}
