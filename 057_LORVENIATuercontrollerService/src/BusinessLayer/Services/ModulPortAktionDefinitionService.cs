/*
 * Reads module port action definitions from the configuration database and returns each one
 * flattened with data from two related rows: its module port definition (port number, port
 * description, device definition ID) and its port action definition (name, number). Every query
 * opens its own context from the injected factory, links the tables with inner joins and projects
 * straight into ModulPortAktionDefinition. Each result is materialized before the context is
 * disposed, so nothing is shared between calls beyond the factory and the mapper. Both
 * device-based lookups go through one private query, and the selection of available entries
 * narrows that list further in memory.
 */
using AutoMapper;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

/// <summary>
/// Holds only the injected factory and mapper, so one instance can serve repeated calls; each
/// method creates and disposes its own database context.
/// </summary>
public class ModulPortAktionDefinitionService : IModulPortAktionDefinitionService
{
    /// <summary>
    /// Source of short-lived contexts; each method owns the context it creates and releases it at
    /// the end of its using block.
    /// </summary>
    private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
    /// <summary>
    /// Used only by GetAllForEingangDefinition, to turn the projected query into an array.
    /// </summary>
    private readonly IMapper _Mapper;

    /// <summary>
    /// Both dependencies are required; a null argument throws ArgumentNullException here rather
    /// than failing later at the first query.
    /// </summary>
    public ModulPortAktionDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper)
    {
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
    }

    /// <summary>
    /// Returns null when no row has the given ID. It also returns null when the row exists but its
    /// module port definition or port action definition row is missing, because both joins are
    /// inner joins.
    /// </summary>
    public ModulPortAktionDefinition? Get(Guid idModulPortAktionDefinition)
    {
        using (var context = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            // Filtering by ID before joining keeps the join to at most one action row.
            // FirstOrDefault runs the query inside the using block, so the returned object no
            // longer depends on the context. Example: an action whose RefIdPortaktionDefinition
            // points to no row gives an empty join and therefore null.
            return context.TAB_MODULPORTAKTIONDEFINITION.Where(mpa => mpa.Id == idModulPortAktionDefinition).Join(context.TAB_MODULPORTDEFINITION, mpa => mpa.RefIdModulPortDefinition, mp => mp.Id, (mpa, mp) => new { ModulportAktionDef = mpa, ModulportDef = mp }).Join(context.TAB_PORTAKTIONDEFINITION, mpamp => mpamp.ModulportAktionDef.RefIdPortaktionDefinition, pa => pa.Id, (mpamp, pa) => new { ModulportAktionDef_ModulportDef = mpamp, PortaktionDef = pa }).Select(result => new ModulPortAktionDefinition
            {
                Id = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.Id,
                DauerStandard = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerStandard,
                DauerMax = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerMax,
                DauerMin = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerMin,
                DauerTyp = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerTyp,
                RefIdPortAktionDefinition = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.RefIdPortaktionDefinition,
                RefIdModulPortDefinition = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.RefIdModulPortDefinition,
                LastChange = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.LastChange,
                LastModifier = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.LastModifier,
                Comment = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.Comment,
                MandantToken = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.MandantToken,
                RefPortNrModulPortDefinition = result.ModulportAktionDef_ModulportDef.ModulportDef.PortNr,
                RefPortBeschreibungModulPortDefinition = result.ModulportAktionDef_ModulportDef.ModulportDef.PortBeschreibung,
                RefIdGeraeteDefinition = result.ModulportAktionDef_ModulportDef.ModulportDef.RefIdGeraeteDefinition,
                RefNamePortAktionDefinition = result.PortaktionDef.Name,
                RefNrPortAktionDefinition = result.PortaktionDef.Nr,
                ModulAktionTyp = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.ModulAktionTyp,
            }).FirstOrDefault();
        }
    }

    /// <summary>
    /// Returns the actions whose port action definition is linked to the given input definition by
    /// a row in TAB_EINGANGPORTAKTIONDEFINITION. The result is not restricted to one device, so
    /// actions on every module port that uses such a port action are included. An ID with no link
    /// rows yields an empty array.
    /// </summary>
    public ModulPortAktionDefinition[] GetAllForEingangDefinition(Guid idEingangDefinition)
    {
        using (TuercontrollerConfigurationDBContext context = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            // The third join only filters: the link row itself is not carried into the result. If
            // two link rows of the same input point at the same port action definition, each
            // matching action appears twice. The mapper enumerates the query here, while the
            // context is still open.
            return _Mapper.Map<ModulPortAktionDefinition[]>(
                context.TAB_MODULPORTAKTIONDEFINITION
                .Join(context.TAB_MODULPORTDEFINITION,
                    mpa => mpa.RefIdModulPortDefinition,
                    mp => mp.Id,
                        (mpa, mp) => new
                        {
                            ModulportAktionDef = mpa,
                            ModulportDef = mp
                        })
                .Join(context.TAB_PORTAKTIONDEFINITION,
                    mpamp => mpamp.ModulportAktionDef.RefIdPortaktionDefinition,
                    pa => pa.Id,
                        (mpamp, pa) => new
                        {
                            ModulportAktionDef_ModulportDef = mpamp,
                            PortaktionDef = pa
                        })
                .Join(context.TAB_EINGANGPORTAKTIONDEFINITION
                                .Where(epad => epad.RefIdEingangDefinition == idEingangDefinition),
                    mpamppa => mpamppa.PortaktionDef.Id,
                    epad => epad.RefIdPortaktionDefinition,
                        (mpamppa, epad) => new
                        {
                            Join3 = mpamppa,
                        })
                .Select(result =>
                    new ModulPortAktionDefinition
                    {
                        Id = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.Id,
                        DauerStandard = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerStandard,
                        DauerMax = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerMax,
                        DauerMin = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerMin,
                        DauerTyp = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerTyp,
                        RefIdPortAktionDefinition = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.RefIdPortaktionDefinition,
                        RefIdModulPortDefinition = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.RefIdModulPortDefinition,
                        LastChange = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.LastChange,
                        LastModifier = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.LastModifier,
                        Comment = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.Comment,
                        MandantToken = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.MandantToken,
                        RefPortNrModulPortDefinition = result.Join3.ModulportAktionDef_ModulportDef.ModulportDef.PortNr,
                        RefPortBeschreibungModulPortDefinition = result.Join3.ModulportAktionDef_ModulportDef.ModulportDef.PortBeschreibung,
                        RefIdGeraeteDefinition = result.Join3.ModulportAktionDef_ModulportDef.ModulportDef.RefIdGeraeteDefinition,
                        RefNamePortAktionDefinition = result.Join3.PortaktionDef.Name,
                        RefNrPortAktionDefinition = result.Join3.PortaktionDef.Nr,
                        ModulAktionTyp = result.Join3.ModulportAktionDef_ModulportDef.ModulportAktionDef.ModulAktionTyp,
                    }));
        }
    }

    /// <summary>
    /// Throws ArgumentNullException for Guid.Empty, which is raised by the shared device query.
    /// </summary>
    public ModulPortAktionDefinition[] GetAllForGeraeteDefinition(Guid idGeraeteDefinition)
    {
        return GetAllQueryAllForGeraeteDefinition(idGeraeteDefinition);
    }

    /// <summary>
    /// Liefert alle möglichen/freien ModulPortAktionDefinitionen
    /// </summary>
    /// <param name="gewaehltesGeraet">Angeforderte ModulPortAktionDefinitionen beziehen sich auf die GeraeteDefinition-ID des hier angegebenen GeraeteModels</param>
    /// <param name="gewaehlteRefIdPortAktionDefinition">ModulPortAktionDefinitionen müssen sich auf diese RefIdPortAktionDefinition beziehen</param>
    /// <returns>Gefundene ModulPortAktionDefinitionen oder Empty-Liste</returns>
    public ModulPortAktionDefinition[] GetVerfuegbareModulPortAktionDefinitionen(GeraeteModel? gewaehltesGeraet, Guid gewaehlteRefIdPortAktionDefinition)
    {
        // A missing device selection yields an empty array instead of an exception, so callers
        // without a chosen device simply get no entries.
        if (gewaehltesGeraet == null)
        {
            return Array.Empty<ModulPortAktionDefinition>();
        }

        // The device filter runs in the database, while the port action filter runs in memory over
        // the loaded array. A device whose RefIdGeraeteDefinition is Guid.Empty still reaches the
        // shared query and throws there. Example: a device with 5 actions, 2 of them referencing
        // the chosen port action definition, returns those 2.
        return GetAllQueryAllForGeraeteDefinition(gewaehltesGeraet.RefIdGeraeteDefinition).Where(m => m.RefIdPortAktionDefinition == gewaehlteRefIdPortAktionDefinition).ToArray();
    }

    /// <summary>
    /// Shared by GetAllForGeraeteDefinition and GetVerfuegbareModulPortAktionDefinitionen, so both
    /// apply the same device filter and the same projection.
    /// </summary>
    private ModulPortAktionDefinition[] GetAllQueryAllForGeraeteDefinition(Guid idGeraeteDefinition)
    {
        // Guid.Empty is treated as a missing argument and rejected before any context is created.
        if (idGeraeteDefinition == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(idGeraeteDefinition));
        }
        using (var context = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            // The device filter is applied to the module port definitions before the join, so only
            // actions on that device's ports are loaded. Actions whose port action definition row
            // is missing drop out of the inner join. ToArray runs the query before the context is
            // disposed.
            return context.TAB_MODULPORTAKTIONDEFINITION.Join(context.TAB_MODULPORTDEFINITION.Where(mp => mp.RefIdGeraeteDefinition == idGeraeteDefinition), mpa => mpa.RefIdModulPortDefinition, mp => mp.Id, (mpa, mp) => new { ModulportAktionDef = mpa, ModulportDef = mp }).Join(context.TAB_PORTAKTIONDEFINITION, mpamp => mpamp.ModulportAktionDef.RefIdPortaktionDefinition, pa => pa.Id, (mpamp, pa) => new { ModulportAktionDef_ModulportDef = mpamp, PortaktionDef = pa }).Select(result => new ModulPortAktionDefinition
            {
                Id = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.Id,
                DauerStandard = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerStandard,
                DauerMax = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerMax,
                DauerMin = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerMin,
                DauerTyp = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.DauerTyp,
                RefIdPortAktionDefinition = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.RefIdPortaktionDefinition,
                RefIdModulPortDefinition = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.RefIdModulPortDefinition,
                LastChange = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.LastChange,
                LastModifier = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.LastModifier,
                Comment = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.Comment,
                MandantToken = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.MandantToken,
                RefPortNrModulPortDefinition = result.ModulportAktionDef_ModulportDef.ModulportDef.PortNr,
                RefPortBeschreibungModulPortDefinition = result.ModulportAktionDef_ModulportDef.ModulportDef.PortBeschreibung,
                RefIdGeraeteDefinition = result.ModulportAktionDef_ModulportDef.ModulportDef.RefIdGeraeteDefinition,
                RefNamePortAktionDefinition = result.PortaktionDef.Name,
                RefNrPortAktionDefinition = result.PortaktionDef.Nr,
                ModulAktionTyp = result.ModulportAktionDef_ModulportDef.ModulportAktionDef.ModulAktionTyp,
            }).ToArray();
        }
    }
}
