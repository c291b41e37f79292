/*
 * Reads the firmware update state row from the device controller configuration database and maps
 * it to a FirmwareUpdateStateModel. With an id it returns the row with that id; without one it
 * returns the first row in the table. A DatabaseMigrationBusinessLayerException is logged as a
 * warning and makes Get return null. Any other exception is logged as an error and replaced by a
 * BusinessLayerException carrying a resource text, so callers never receive the underlying
 * database exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.FirmwareUpdate
{
    /// <inheritdoc cref="IFirmwareUpdateStateGetHandler"/>
    [ExcludeFromCodeCoverage]
    public class FirmwareUpdateStateGetHandler : IFirmwareUpdateStateGetHandler
    {
        /// <summary>
        /// Each call creates its own context from this factory and disposes it when the call ends.
        /// </summary>
        private readonly IDevicecontrollerConfigurationDBContextFactory _DBContextFactory;
        private readonly IMapper _Mapper;
        private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public FirmwareUpdateStateGetHandler(IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory,
                                              IMapper mapper)
        {
            _DBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public FirmwareUpdateStateModel? Get(Guid? id = null)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FirmwareUpdateStateGetHandler), nameof(Get), id);

            try
            {
                return InternalGet(id);
            }
            catch (DatabaseMigrationBusinessLayerException exc)
            {
                _Logger.LORVENIAWarn($"{nameof(FirmwareUpdateStateGetHandler)}.{nameof(Get)}: {exc.Message}");
            }
            catch (Exception exc)
            {
                _Logger.LORVENIAError($"{nameof(FirmwareUpdateStateGetHandler)}.{nameof(Get)} failed.", exc);
                throw new BusinessLayerException(ModelTextBaseService.FirmwareUpdateStateGetHandler_Get_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FirmwareUpdateStateGetHandler), nameof(Get), id);
            }

            // Reached only after the migration exception has been caught; every other path has
            // already returned or thrown.
            return null;
        }

        private FirmwareUpdateStateModel? InternalGet(Guid? id = null)
        {
            // The context lives only for this query, so the entity that is returned is not tracked
            // afterwards.
            using var dbContext = _DBContextFactory.CreateDbContext();
            var query = dbContext.TAB_FIRMWAREUPDATE_STATE.AsQueryable();
            // Without an id there is no filter, and FirstOrDefault with no ordering takes
            // whichever row the database returns first.
            if (id != null)
                query = query.Where(q => q.Id == id.Value);

            var ret = query.FirstOrDefault();

            return _Mapper.Map<FirmwareUpdateStateModel>(ret);
        }
    }
}
