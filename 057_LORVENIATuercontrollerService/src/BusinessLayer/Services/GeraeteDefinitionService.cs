/*
 * Reads device definitions from a configuration database and maps the rows to business objects
 * with AutoMapper. Each call opens and disposes its own context from the factory, so no database
 * state is shared between calls. Get looks up one definition by Id, and GetAll returns the whole
 * table, leaving out one fixed Id when the system reports more than one bus.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using System;
using System.Linq;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    public class GeraeteDefinitionService : IGeraeteDefinitionService
    {
        private readonly ITuercontrollerConfigurationDBContextFactory _TCConfigDBContextFactory;

        private readonly IMapper _Mapper;

        private readonly ISystemInfoService _SystemInfoService;

        public GeraeteDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory,
                                        IMapper mapper,
                                        ISystemInfoService systemInfoService)
        {
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _TCConfigDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
        }

        public GeraeteDefinition Get(Guid idGeraeteDefinition)
        {
            // Guid.Empty is rejected before any database context is opened.
            if (idGeraeteDefinition == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(idGeraeteDefinition));
            }
            using(var dbContext = _TCConfigDBContextFactory.CreateDbContext())
            {
                // When no row matches, FirstOrDefault yields null, and the check below turns a
                // null mapping result into a BusinessLayerException.
                var geraeteDefinition = dbContext.TAB_GERAETEDEFINITION.FirstOrDefault(e => e.Id == idGeraeteDefinition);
                var mapped =_Mapper.Map<GeraeteDefinition>(geraeteDefinition);
                if (mapped == null)
                {
                   throw new BusinessLayerException(""); 
                }
                return mapped;
            }
        }

        public GeraeteDefinition[] GetAll()
        {
            using (var dbContext = _TCConfigDBContextFactory.CreateDbContext())
            {
                var geraeteDefinitionIDTCK11 = Guid.Parse("da200fff-ffff-0000-1000-000000000000");
                IQueryable<DBContext.Configuration.DBModels.DBGeraeteDefinitionModel>? dbGeraeteDefinitions;
                // A bus count of zero or one returns every definition; a count of two or more, for
                // example 2, excludes the definition whose Id is geraeteDefinitionIDTCK11.
                if (_SystemInfoService.GetSystemInfo().TCSystemInfo.TCTypConstraint.AnzahlBusse <= 1)
                {
                    dbGeraeteDefinitions = dbContext.TAB_GERAETEDEFINITION;
                }
                else
                {
                    dbGeraeteDefinitions= dbContext.TAB_GERAETEDEFINITION.Where(g => g.Id != geraeteDefinitionIDTCK11);
                }
                // The query is deferred, so mapping to an array runs it here, while the context is
                // still open inside the using block.
                return _Mapper.Map<GeraeteDefinition[]>(dbGeraeteDefinitions);
            }
        }
    }
}
