/*
 * Reads EingangDefinition rows from the configuration database and attaches their port action
 * definitions, which come from the injected IEingangPortAktionDefinitionService. Each method opens
 * its own context from the factory and disposes it before returning. Get loads one row by id and
 * asks that service for the entries of that id. GetAll fetches every port action definition once
 * and then assigns them to the definitions in memory by RefIdEingangDefinition, so it makes no
 * extra query per definition.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

using AutoMapper;
using LORVENIA.Base.Service;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using System;
using System.Linq;

public class EingangDefinitionService : IEingangDefinitionService
{
    private readonly ITuercontrollerConfigurationDBContextFactory _TCConfigDBContextFactory;
    private readonly IEingangPortAktionDefinitionService _EingangPortAktionDefinitionService;

    private readonly IMapper _Mapper;

    public EingangDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper, IEingangPortAktionDefinitionService eingangPortAktionDefinitionService)
    {
        this._Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this._TCConfigDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
        this._EingangPortAktionDefinitionService = eingangPortAktionDefinitionService ?? throw new ArgumentNullException(nameof(eingangPortAktionDefinitionService));
    }

    public EingangDefinition Get(Guid idEingangDefinition)
    {
        // Guid.Empty is rejected, though with ArgumentNullException rather than ArgumentException.
        if (idEingangDefinition == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(idEingangDefinition));
        }

        using (var dbContext = this._TCConfigDBContextFactory.CreateDbContext())
        {
            DBEingangDefinitionModel eingangDefinitionDB = dbContext.TAB_EINGANGDEFINITION.FirstOrDefault(e => e.Id == idEingangDefinition);
            // If no row matches, FirstOrDefault yields null and the mapped result is null too, so
            // the port action lookup is skipped and null is returned.
            EingangDefinition eingangDefinition = this._Mapper.Map<EingangDefinition>(eingangDefinitionDB);
            if (eingangDefinition != null)
            {
                eingangDefinition.EingangPortaktionDefinitionen = this._EingangPortAktionDefinitionService.GetAllForEingangDefinition(idEingangDefinition);
            }

            return eingangDefinition;
        }
    }

    public EingangDefinition[] GetAll()
    {
        // Loaded once before the context opens; each definition below takes its share from this
        // array.
        var allEingangPortaktionDefinitionen = this._EingangPortAktionDefinitionService.GetAll();
        using (var dbContext = this._TCConfigDBContextFactory.CreateDbContext())
        {
            // Mapping the DbSet enumerates the whole table, so it has to happen while the context
            // is still open.
            var allEingangDefinitionen = this._Mapper.Map<EingangDefinition[]>(dbContext.TAB_EINGANGDEFINITION);
            foreach (var eingangDefinition in allEingangDefinitionen)
            {
                // A definition with no matching port action entries gets an empty array, not null.
                eingangDefinition.EingangPortaktionDefinitionen = allEingangPortaktionDefinitionen.Where(p => p.RefIdEingangDefinition == eingangDefinition.Id).ToArray();
            }

            return allEingangDefinitionen;
        }
    }
}
