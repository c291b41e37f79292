/*
 * Loads the portaktionset definitions that belong to one Eingang definition. Each set is enriched
 * with the Ids of its linked Eingang portaktion definitions. The sets are mapped first, and then
 * the link table is queried once per set, all within a single database context.
 */
using AutoMapper;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using log4net;
using System.Reflection;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
	public class PortaktionsetDefinitionService : IPortaktionsetDefinitionService
	{
		#region Members

		private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
		private readonly IMapper _Mapper;

		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

		#endregion

		#region ctor

		public PortaktionsetDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper)
		{
			_TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
			_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		}

		#endregion

		#region Methods

		public PortaktionsetDefinition[] GetAllForEingangDefinition(Guid refIdEingangDefinition)
		{
			// An empty Guid is rejected with ArgumentNullException rather than returning an empty
			// result, so callers must pass a real definition Id.
			if (refIdEingangDefinition == Guid.Empty) 
			{
				throw new ArgumentNullException(nameof(refIdEingangDefinition));
			}

			using TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext();
			// The filter is deferred and runs when the mapper enumerates it. If no set references
			// the Id, the result is an empty array and the loop below does nothing.
			IEnumerable<DBPortaktionsetDefinitionModel> portaktionsets = ctx.TAB_PORTAKTIONSETDEFINITION.Where(p => p.RefIdEingangDefinition == refIdEingangDefinition);

			PortaktionsetDefinition[] result = _Mapper.Map<PortaktionsetDefinition[]>(portaktionsets);

			foreach(var portaktionsetDefinition in result) 
			{
				// The link rows for the set are inner-joined to TAB_EINGANGPORTAKTIONDEFINITION. A
				// link whose target Id has no matching row there drops out of the array.
				IQueryable<Guid> refIdEingangPortaktionDefinitionen = 
					ctx.TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION
						.Where(s => s.RefIdPortaktionsetDefinition == portaktionsetDefinition.Id)
						.Join(ctx.TAB_EINGANGPORTAKTIONDEFINITION, 
							  s => s.RefIdEingangPortaktionDefinition, 
							  epad => epad.Id, 
							  (s, epad) => epad.Id);

				// ToArray executes the query here, while ctx is still open. Deferring it past the
				// method's end would run against a disposed context.
				portaktionsetDefinition.RefIdEingangPortaktionDefinitionen = refIdEingangPortaktionDefinitionen.ToArray();
			}

			return result;
		}

		#endregion
	}
}
