/*
 * Reads every portaktion definition row from the configuration database and returns them as mapped
 * business models, with a new database context for each call.
 */
using AutoMapper;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
	public class PortaktionDefinitionService : IPortaktionDefinitionService
	{
		#region Members

		private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
		private readonly IMapper _Mapper;

		#endregion

		#region ctor

		public PortaktionDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper)
		{
			_TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
			_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		}

		#endregion

		#region Methods

		public PortaktionDefinition[] GetAll()
		{
			using TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext();
			IEnumerable<DBPortaktionDefinitionModel> actions = ctx.TAB_PORTAKTIONDEFINITION;
			// The mapping enumerates the table query while the context is still open. That is why
			// the Map call must stay inside the using scope, since the context is disposed when
			// the method returns.
			return _Mapper.Map<PortaktionDefinition[]>(actions);
		}

		#endregion
	}
}
