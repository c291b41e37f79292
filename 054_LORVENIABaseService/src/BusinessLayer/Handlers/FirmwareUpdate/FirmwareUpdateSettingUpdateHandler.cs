/*
 * Validates an edited FirmwareUpdateSettingModel and writes it onto the matching
 * TAB_FIRMWAREUPDATE row of the device controller configuration database. Update rejects null,
 * runs Validate, then InternalUpdate, which maps the model onto the loaded entity, stamps change
 * data, saves and maps the stored row back. Validation errors pass through unchanged as
 * BusinessLayerException, a database-migration exception makes Update return null, and other
 * failures, such as an unknown Id, are rethrown as a BusinessLayerException with a resource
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
    /// Handler for firmware update setting updating
    /// </summary>
    public class FirmwareUpdateSettingUpdateHandler : IFirmwareUpdateSettingUpdateHandler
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
        /// Accepted 24-hour formats for the auto-update window, parsed with the invariant culture,
        /// for example "02:30" or "02:30:15".
        /// </summary>
        private static readonly string[] _ValidTimeFormats = ["HH:mm", "HH:mm:ss"];

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpdateSettingUpdateHandler"/> class.
        /// </summary>
        /// <param name="devicecontrollerConfigurationDBContextFactory">The db context factory for devicecontroller configuration.</param>
        /// <param name="mapper">The model mapper.</param>
        public FirmwareUpdateSettingUpdateHandler
        (
            IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory,
            AutoMapper.IMapper                             mapper
        )
        {
            _DBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
            _Mapper           = mapper                                        ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <inheritdoc />
        public FirmwareUpdateSettingModel Update(FirmwareUpdateSettingModel firmwareUpdateSettingModel)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(FirmwareUpdateSettingUpdateHandler), nameof(Update), firmwareUpdateSettingModel);

            // The null check sits before the try, so it throws ArgumentNullException directly and
            // the Leave trace in the finally block is not written.
            if (firmwareUpdateSettingModel == null)
            {
                throw new ArgumentNullException(nameof(firmwareUpdateSettingModel));
            }

            try
            {
                // Validate runs outside the inner catches, so its BusinessLayerException reaches
                // the caller unwrapped and nothing is written to the database.
                Validate(firmwareUpdateSettingModel);

                try
                {
                    return InternalUpdate(firmwareUpdateSettingModel);
                }
                catch (RENBETIX.Core.BusinessLayer.DatabaseMigrationBusinessLayerException ex)
                {
                    _Logger.LORVENIAWarn($"{nameof(FirmwareUpdateSettingUpdateHandler)}.{nameof(Update)}: {ex.Message}");
                }
                catch (RENBETIX.Core.BusinessLayer.BusinessLayerException ex)
                {
                    // A BusinessLayerException from the save path is rethrown as is and keeps its
                    // message; any other exception is replaced by the generic update-failed
                    // resource text.
                    _Logger.LORVENIAError($"{nameof(FirmwareUpdateSettingUpdateHandler)}.{nameof(Update)}", ex);
                    throw;
                }
                catch (Exception ex)
                {
                    _Logger.LORVENIAError($"{nameof(FirmwareUpdateSettingUpdateHandler)}.{nameof(Update)} failed.", ex);
                    throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.ModelTextBaseService.FirmwareUpdateSettingUpdateHandler_Update_Failed);
                }
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(FirmwareUpdateSettingUpdateHandler), nameof(Update), firmwareUpdateSettingModel);
            }

            // Reached only after the migration catch, so null means the settings were not written.
            return null;
        }

        /// <summary>
        /// Loads the row by the model's Id and throws a plain Exception if none matches, which
        /// Update wraps. The model is mapped onto the loaded entity, change data is stamped, then
        /// Update and SaveChanges persist it; the returned model is mapped from the entity after
        /// saving.
        /// </summary>
        private FirmwareUpdateSettingModel InternalUpdate(FirmwareUpdateSettingModel firmwareUpdateSettingModel)
        {
            using (var dbContext = _DBContextFactory.CreateDbContext())
            {
                var dbFirmwareUpdateModel = dbContext.TAB_FIRMWAREUPDATE.FirstOrDefault(f => f.Id == firmwareUpdateSettingModel.Id);

                if (dbFirmwareUpdateModel == null)
                {
                    throw new Exception($"Update TAB_FIRMWAREUPDATE failed. FirmwareUpdate setting Id '{firmwareUpdateSettingModel.Id}' not found");
                }

                _Mapper.Map(firmwareUpdateSettingModel, dbFirmwareUpdateModel);
                dbContext.UpdateLastChangeAndModifier(dbFirmwareUpdateModel);

                dbContext.Update(dbFirmwareUpdateModel);

                dbContext.SaveChanges();

                return _Mapper.Map<FirmwareUpdateSettingModel>(dbFirmwareUpdateModel);
            }
        }

        /// <summary>
        /// Checks run in order: the feed value must be a defined enum member, so a value cast from
        /// an undefined number fails; start and end times must each parse; and start must not be
        /// later than end. Equal times pass, but a window that crosses midnight, such as "22:00" to
        /// "06:00", is rejected because both parsed times carry the same date.
        /// </summary>
        private void Validate(FirmwareUpdateSettingModel firmwareUpdateSettingModel)
        {
            if (!Enum.IsDefined(firmwareUpdateSettingModel.FeedNameAutoUpdate))
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.ModelTextBaseService.FirmwareUpdateSettingUpdateHandler_Validate_FeedName_Invalid);
            }

            if (!IsValidTimeString(firmwareUpdateSettingModel.StartTimeAutoUpdate, out var startTime))
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.ModelTextBaseService.FirmwareUpdateSettingUpdateHandler_Validate_StartTime_InvalidFormat);
            }

            if (!IsValidTimeString(firmwareUpdateSettingModel.EndTimeAutoUpdate, out var endTime))
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.ModelTextBaseService.FirmwareUpdateSettingUpdateHandler_Validate_EndTime_InvalidFormat);
            }

            if (startTime.GetValueOrDefault() > endTime.GetValueOrDefault())
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.ModelTextBaseService.FirmwareUpdateSettingUpdateHandler_Validate_EndTime_SmallerThanStartTime);
            }
        }

        /// <summary>
        /// Returns false for null, empty or whitespace input without parsing; otherwise it returns
        /// the result of an exact parse against the two formats, setting dateTime to the parsed
        /// value on success and to null on failure.
        /// </summary>
        private static bool IsValidTimeString(string timeString, out DateTime? dateTime)
        {
            dateTime = null;

            if (string.IsNullOrWhiteSpace(timeString))
            {
                return false;
            }

            var canParse = DateTime.TryParseExact(timeString, _ValidTimeFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var parsedTime);
            dateTime = canParse ? parsedTime : null;
            return canParse;
        }
    }
}
