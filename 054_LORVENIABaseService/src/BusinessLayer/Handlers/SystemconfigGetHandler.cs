/*
 * Supplies the system configuration as a SystemconfigModel, read from the repository and mapped
 * with AutoMapper. Get wraps the work in enter and leave trace logging and turns any failure into
 * a BusinessLayerException. GetInternal calls Init only while the cached model is still null, so
 * later calls on the same instance return the stored object without reading the repository again.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Handels the request 
    /// </summary>
    public class SystemconfigGetHandler : ISystemconfigGetHandler
    {
        private readonly AutoMapper.IMapper _Mapper;
        private readonly LORVENIA.Base.Service.PersistenceLayer.Interfaces.ISystemConfigRepository _SystemconfigRepository;

        /// <summary>
        /// Cache filled by Init. It stays null until a load succeeds, so an exception during
        /// loading leaves it empty and the next Get tries again.
        /// </summary>
        private SystemconfigModel? _SystemconfigModel;

        /// <summary>
        /// One static logger is shared by all instances, named from the entry assembly and the
        /// service logger name. The null-forgiving operator assumes an entry assembly exists.
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly()!, LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        public SystemconfigGetHandler(
            AutoMapper.IMapper mapper,
            LORVENIA.Base.Service.PersistenceLayer.Interfaces.ISystemConfigRepository systemConfigRepository)
        {
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _SystemconfigRepository = systemConfigRepository ?? throw new ArgumentNullException(nameof(systemConfigRepository));
        }

        public SystemconfigModel Get()
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(SystemconfigGetHandler), nameof(Get));

            try
            {
                return this.GetInternal();
            }
            catch (Exception ex)
            {
                var message = "Error while executing.";
                _Logger.LORVENIAFatal(message, ex);
                // The exception is logged in full above, but callers only get its text inside a
                // new BusinessLayerException, so its original type is not kept.
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(SystemconfigGetHandler), nameof(Get));
            }
        }

        private SystemconfigModel GetInternal()
        {
            // Init runs only while nothing is cached. After the first load, repository changes are
            // not seen by this instance.
            if (this._SystemconfigModel == null)
            {
                this.Init();
            }
            return this._SystemconfigModel!;
        }

        private void Init()
        {
            var systemconfig = this._SystemconfigRepository.GetSystemConfig();
            var systemconfigModel = this._Mapper.Map<SystemconfigModel>(systemconfig);
            this._SystemconfigModel = systemconfigModel;
        }
        
    }
}
