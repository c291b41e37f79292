/*
 * Reads hardware definitions from the configuration database and returns them as business-layer
 * HardwareDefinition objects converted by AutoMapper. Each call creates its own database context
 * from the injected factory, maps the rows while that context is still open, and disposes it on
 * return, so no context or state is shared between calls.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

public class HardwareDefinitionService : IHardwareDefinitionService
{
    private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
    private readonly IMapper _Mapper;

    public HardwareDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper)
    {
        _TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
        _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    /// <summary>
    /// Guid.Empty is rejected with an ArgumentNullException, and an unknown id raises a
    /// BusinessLayerException, so a caller never receives null.
    /// </summary>
    public HardwareDefinition Get(Guid idHardwareDefinition)
    {
        if (idHardwareDefinition == Guid.Empty)
        {
            throw new ArgumentNullException(nameof(idHardwareDefinition));
        }

        using (var tuercontrollerConfigurationDBContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            DBHardwareDefinitionModel? dbHardwareDefinitionModel = tuercontrollerConfigurationDBContext.TAB_HARDWAREDEFINITION.FirstOrDefault(p => p.Id == idHardwareDefinition);

            if (dbHardwareDefinitionModel == null)
            {
                throw new BusinessLayerException($"HardwareDefinition '{idHardwareDefinition}' not found.");
            }

            // Mapping happens inside the using block because the context is disposed as soon as
            // this block exits.
            return _Mapper.Map<HardwareDefinition>(dbHardwareDefinitionModel);
        }
    }

    public HardwareDefinition[] GetAll()
    {
        using (var tuercontrollerConfigurationDBContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
        {
            var hardwareDefinitions = tuercontrollerConfigurationDBContext.TAB_HARDWAREDEFINITION;

            // Maps every row of the table, so an empty table gives an empty array rather than
            // taking the not-found branch.
            HardwareDefinition[] result = _Mapper.Map<HardwareDefinition[]>(hardwareDefinitions);

            if (result == null)
            {
                throw new BusinessLayerException("HardwareDefinitions not found.");
            }

            return result;
        }
    }
}
