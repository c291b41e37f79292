/*
 * Saves the firmware update state as a single row: it inserts a new row when the table is empty
 * and otherwise overwrites selected fields of the first row. Update checks its argument, wraps the
 * work in trace logging and returns the stored state mapped back to a model. A
 * DatabaseMigrationBusinessLayerException is logged as a warning and makes Update return null. A
 * BusinessLayerException is rethrown unchanged, and any other exception is logged and replaced by
 * a BusinessLayerException with a resource text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.FirmwareUpdate
{
    /// <inheritdoc cref="IFirmwareUpdateStateUpdateHandler"/>
    [ExcludeFromCodeCoverage]
    public class FirmwareUpdateStateUpdateHandler : IFirmwareUpdateStateUpdateHandler
    {
        private readonly IDevicecontrollerConfigurationDBContextFactory _DBContextFactory;
        private readonly IMapper _Mapper;
        private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public FirmwareUpdateStateUpdateHandler(IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory,
                                                 IMapper mapper)
        {
            _DBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public FirmwareUpdateStateModel Update(FirmwareUpdateStateModel firmwareUpdateStateModel)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FirmwareUpdateStateUpdateHandler), nameof(Update), firmwareUpdateStateModel);

            // This check sits before the try block, so the ArgumentNullException reaches the
            // caller as is instead of being wrapped.
            if (firmwareUpdateStateModel == null)
            {
                throw new ArgumentNullException(nameof(firmwareUpdateStateModel));
            }

            try
            {
                return InternalUpdate(firmwareUpdateStateModel);
            }
            catch (DatabaseMigrationBusinessLayerException exc)
            {
                _Logger.LORVENIAWarn($"{nameof(FirmwareUpdateStateUpdateHandler)}.{nameof(Update)}: {exc.Message}");
            }
            catch (BusinessLayerException exc)
            {
                _Logger.LORVENIAError($"{nameof(FirmwareUpdateStateUpdateHandler)}.{nameof(Update)}", exc);
                throw;
            }
            catch (Exception exc)
            {
                _Logger.LORVENIAError($"{nameof(FirmwareUpdateStateUpdateHandler)}.{nameof(Update)} failed.", exc);
                throw new BusinessLayerException(ModelTextBaseService.FirmwareUpdateStateUpdateHandler_Update_Failed);
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FirmwareUpdateStateUpdateHandler), nameof(Update), firmwareUpdateStateModel);
            }

            // Reached only after the migration exception has been caught.
            return null;
        }

        private FirmwareUpdateStateModel InternalUpdate(FirmwareUpdateStateModel firmwareUpdateStateModel)
        {
            using var dbContext = _DBContextFactory.CreateDbContext();
            // The first row is taken whatever Id the incoming model carries, so the table is
            // handled as holding one state record.
            var dbFirmwareUpdateStateModel = dbContext.TAB_FIRMWAREUPDATE_STATE.FirstOrDefault();

            if (dbFirmwareUpdateStateModel == null)
            {
                // The new Guid is also written to the caller's model object, and it is set before
                // mapping so that the inserted row carries it.
                firmwareUpdateStateModel.Id = Guid.NewGuid();
                dbFirmwareUpdateStateModel = _Mapper.Map<DBFirmwareUpdateStateModel>(firmwareUpdateStateModel);
                dbContext.TAB_FIRMWAREUPDATE_STATE.Add(dbFirmwareUpdateStateModel);
            }
            else
            {
                // Only these five fields are copied; the stored row keeps its Id and any other
                // columns it has.
                dbFirmwareUpdateStateModel.LastExecute = firmwareUpdateStateModel.LastExecute;
                dbFirmwareUpdateStateModel.Success = firmwareUpdateStateModel.Success;
                dbFirmwareUpdateStateModel.FinalMessagePending = firmwareUpdateStateModel.FinalMessagePending;
                dbFirmwareUpdateStateModel.FinalMessageSent = firmwareUpdateStateModel.FinalMessageSent;
                dbFirmwareUpdateStateModel.ExpectedVersion = firmwareUpdateStateModel.ExpectedVersion;
                dbContext.Update(dbFirmwareUpdateStateModel);
            }

            // Called on both the insert and the update path, so it is applied before SaveChanges
            // in either case.
            dbContext.UpdateLastChangeAndModifier(dbFirmwareUpdateStateModel);
            dbContext.SaveChanges();

            // The result is mapped from the saved entity, so its Id is the stored row's Id, which
            // on the update path can differ from the Id that was passed in.
            return _Mapper.Map<FirmwareUpdateStateModel>(dbFirmwareUpdateStateModel);
        }
    }
}
