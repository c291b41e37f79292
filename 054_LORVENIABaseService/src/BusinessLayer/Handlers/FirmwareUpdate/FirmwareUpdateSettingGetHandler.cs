/*
 * Loads the firmware update settings from the TAB_FIRMWAREUPDATE table of the device controller
 * configuration database and maps the row to a FirmwareUpdateSettingModel. Get wraps InternalGet:
 * a database-migration exception is logged as a warning and yields null, while any other failure,
 * including a missing row, is logged and rethrown as a BusinessLayerException carrying a resource
 * message.
 */
using System.Reflection;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;

using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.FirmwareUpdate
{
    /// <summary>
    /// Handler for firmware update setting getting
    /// </summary>
    public class FirmwareUpdateSettingGetHandler : IFirmwareUpdateSettingGetHandler
    {
        private readonly IDevicecontrollerConfigurationDBContextFactory _DBContextFactory;
        private readonly AutoMapper.IMapper                             _Mapper;

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(
             Assembly.GetEntryAssembly(),
             GlobalConst.LoggerNameService
        );

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpdateSettingGetHandler"/> class.
        /// </summary>
        /// <param name="devicecontrollerConfigurationDBContextFactory">The db context factory for devicecontroller configuration.</param>
        /// <param name="mapper">The model mapper.</param>
        public FirmwareUpdateSettingGetHandler
        (
            IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory,
            AutoMapper.IMapper                             mapper
        )
        {
            _DBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
            _Mapper           = mapper                                        ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <inheritdoc />
        public FirmwareUpdateSettingModel Get(Guid? id = null)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FirmwareUpdateSettingGetHandler), nameof(Get), id);

            try
            {
                return InternalGet(id);
            }
            catch (RENBETIX.Core.BusinessLayer.DatabaseMigrationBusinessLayerException ex)
            {
                _Logger.LORVENIAWarn($"{nameof(FirmwareUpdateSettingGetHandler)}.{nameof(Get)}: {ex.Message}");
            }
            catch (Exception ex)
            {
                // The original exception is logged here and then replaced, so callers see only the
                // resource text.
                _Logger.LORVENIAError($"{nameof(FirmwareUpdateSettingGetHandler)}.{nameof(Get)} failed.", ex);
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.ModelTextBaseService.FirmwareUpdateSettingGetHandler_Get_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FirmwareUpdateSettingGetHandler), nameof(Get), id);
            }

            return null;
        }

        /// <summary>
        /// Without an id, the first row the query yields is taken, with no ordering applied; with
        /// an id, only the row with that Id matches. No match throws a plain Exception, which Get
        /// turns into a BusinessLayerException.
        /// </summary>
        private FirmwareUpdateSettingModel InternalGet(Guid? id = null)
        {
            // A new context is created for each call and disposed after mapping, so the result is
            // built before the context closes.
            using (var dbContext = _DBContextFactory.CreateDbContext())
            {
                var queryable = dbContext.TAB_FIRMWAREUPDATE.AsQueryable();

                if (id.HasValue)
                {
                    queryable = queryable.Where(q => q.Id == id.Value);
                }

                var dbFirmwareUpdateModel = queryable.FirstOrDefault();

                if (dbFirmwareUpdateModel == null)
                {
                    throw new Exception("Get TAB_FIRMWAREUPDATE failed. FirmwareUpdate settings not found");
                }

                return _Mapper.Map<FirmwareUpdateSettingModel>(dbFirmwareUpdateModel);
            }
        }
    }
}
