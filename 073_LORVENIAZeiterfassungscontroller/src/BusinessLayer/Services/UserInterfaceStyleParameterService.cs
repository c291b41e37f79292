/*
 * Reads and edits the user interface style row (colors, icon collection, analog clock) for the
 * current device. The row is chosen by device type, with the Default row used when the device type
 * has none. Reads go through InternalGet, which returns the database entity; Get maps it and adds
 * a text that says where the colors come from. Edits by model pass through InternalEdit, which
 * reloads the entity by Id, copies the model onto it, saves, requests a device restart when the
 * icon collection changed, and returns a fresh Get. Reset works on the entity directly with the
 * same restart rule, and each operation opens and disposes its own DbContext.
 */
using System.Reflection;
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using log4net;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class UserInterfaceStyleParameterService : IUserInterfaceStyleParameterService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IZeiterfassungscontrollerDBContextFactory _ZTDBConfigurationContextFactory;
        private readonly IMapper _Mapper;
        /// <summary>
        /// The device identity decides which row InternalGet selects, and both Get and InternalGet
        /// throw when it is missing.
        /// </summary>
        private readonly IDeviceIdentityService _DeviceIdentityService;
        /// <summary>
        /// A restart is requested only when the stored icon collection actually changes; color
        /// edits never trigger one.
        /// </summary>
        private readonly IRestartRequiredService _RestartRequiredService;

        public UserInterfaceStyleParameterService(IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory, IMapper mapper,
            IDeviceIdentityService deviceIdentityService, IRestartRequiredService restartRequiredService)
        {
            _ZTDBConfigurationContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
        }

        public UserInterfaceStyleParameterModel? Get()
        {
            var deviceIdentity = _DeviceIdentityService.GetDeviceIdentity();
            if (deviceIdentity == null)
            {
                throw new ArgumentNullException($"{nameof(Get)}. DeviceIdentity not found");
            }
            var dbModel = InternalGet();
            // When InternalGet finds neither a device-type row nor a Default row, the mapped
            // result is null and Get returns null.
            var result = _Mapper.Map<UserInterfaceStyleParameterModel?>(dbModel);
            if (result == null)
            {
                return null;
            }
            // dbModel cannot be null here, because a null dbModel would have produced a null
            // result and returned above.
            result.ColorSourceDescription = GetColorSourceDescription(dbModel!);
            return result;
        }

        /// <summary>
        /// The later rule wins: it starts as Device, becomes Default when both ActiveColor and
        /// ThirdColor equal their defaults ignoring case, and becomes Cloudtime when either
        /// corporate design color is non-blank. For example, ActiveColor "#ABC" against default
        /// "#abc", an equal ThirdColor and ThirdColorCorporateDesign "#123" gives Cloudtime.
        /// </summary>
        private string GetColorSourceDescription(DBUserInterfaceStyleParameterModel dBEntity)
        {
            string sourceDescription = ZTResourceModelText.UserInterfaceStyleParameterGet_Source_Device_DisplayText;
            if (string.Equals(dBEntity.ActiveColor, dBEntity.ActiveColorDefault, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(dBEntity.ThirdColor, dBEntity.ThirdColorDefault, StringComparison.OrdinalIgnoreCase))
            {
                sourceDescription = ZTResourceModelText.UserInterfaceStyleParameterGet_Source_Default_DisplayText;
            }
            // Checked after the default comparison so corporate design colors override both other
            // sources, even when the colors equal their defaults.
            if (!string.IsNullOrWhiteSpace(dBEntity.ActiveColorCorporateDesign) ||
                !string.IsNullOrWhiteSpace(dBEntity.ThirdColorCorporateDesign))
            {
                sourceDescription = ZTResourceModelText.UserInterfaceStyleParameterGet_Source_Cloudtime_DisplayText;
            }
            return sourceDescription;
        }

        /// <summary>
        /// The row is addressed by the request's Id, not by device type; an empty Id throws
        /// ArgumentException and an unknown Id throws BusinessLayerException inside
        /// InternalGetById.
        /// </summary>
        public UserInterfaceStyleParameterModel? EditByDevice(UserInterfaceStyleParameterEditByDeviceRequestModel editRequestModel)
        {
            if (editRequestModel == null)
            {
                throw new ArgumentNullException(nameof(editRequestModel));
            }
            var userInterfaceModel = InternalGetById(editRequestModel.Id);
            if (userInterfaceModel == null)
            {
                throw new Exception($"{nameof(UserInterfaceStyleParameterService)}.{nameof(EditByDevice)}: Model not found.");
            }
            // The request is mapped onto the loaded model, so values the mapping does not write
            // keep their stored state before InternalEdit saves them.
            var entity = _Mapper.Map(editRequestModel, userInterfaceModel);
            return InternalEdit(entity);

        }

        /// <summary>
        /// Works on the row selected for the current device and changes only the two corporate
        /// design colors; non-blank values make GetColorSourceDescription report the Cloudtime
        /// source afterwards.
        /// </summary>
        public UserInterfaceStyleParameterModel? EditByCorporateDesign(UserInterfaceStyleParameterEditByCorporateDesignRequestModel editRequestModel)
        {
            if (editRequestModel == null)
            {
                throw new ArgumentNullException(nameof(editRequestModel));
            }
            var databaseModel = InternalGet();
            if (databaseModel == null)
            {
                throw new Exception($"{nameof(UserInterfaceStyleParameterService)}.{nameof(EditByCorporateDesign)}: Model not found.");
            }
            var entity = _Mapper.Map<UserInterfaceStyleParameterModel>(databaseModel);
            entity.ActiveColorCorporateDesign = editRequestModel.PrimaryColorCD;
            entity.ThirdColorCorporateDesign = editRequestModel.SecondaryColorCD;
            return InternalEdit(entity);
        }

        /// <summary>
        /// Restores every style field from its matching Default column and clears the corporate
        /// design colors, so afterwards the description reports the Default source.
        /// </summary>
        public void Reset(Guid userInterfaceParameterId)
        {
            if (userInterfaceParameterId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(userInterfaceParameterId));
            }
            bool hardwareRelevantDataChanged = false;
            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {

                DBUserInterfaceStyleParameterModel? entity = dbContext.TAB_USERINTERFACEPARAMETER
                    .FirstOrDefault(u => u.Id == userInterfaceParameterId);
                if (entity == null)
                {
                    _logger.LORVENIAError($"{nameof(UserInterfaceStyleParameterService)}.{nameof(Get)} not found.");
                    throw new BusinessLayerException("entity null");
                }
                // Must run before IconCollection is overwritten below, since it compares the old
                // value with the default to decide whether a restart is needed.
                if (!entity.IconCollection.Equals(entity.IconCollectionDefault, StringComparison.OrdinalIgnoreCase))
                {
                    hardwareRelevantDataChanged = true;
                }
                entity.TextColor = entity.TextColorDefault;
                entity.ActiveColor = entity.ActiveColorDefault;
                entity.DisplayBackgroundColor = entity.DisplayBackgroundColorDefault;
                entity.ClockLargeColor = entity.ClockLargeColorDefault;
                entity.TextStatusColor = entity.TextStatusColorDefault;
                entity.ListButtonFillColor = entity.ListButtonFillColorDefault;
                entity.ListButtonTextColor = entity.ListButtonTextColorDefault;
                entity.ThirdColor = entity.ThirdColorDefault;
                entity.IconCollection = entity.IconCollectionDefault;
                entity.AnalogClockEnabled = entity.AnalogClockEnabledDefault;
                entity.ActiveColorCorporateDesign = null;
                entity.ThirdColorCorporateDesign = null;
                dbContext.UpdateLastChangeAndModifier(entity);
                dbContext.SaveChanges();
            }
            // The restart flag is set only after SaveChanges returned and the context is disposed;
            // if saving throws, no restart is requested.
            if (hardwareRelevantDataChanged)
            {
                _RestartRequiredService.SetRestartDeviceIsRequired();
            }
            
        }

        /// <summary>
        /// Relies on Get returning a model; the null-forgiving operator means a missing row
        /// surfaces as a NullReferenceException on the next line.
        /// </summary>
        public UserInterfaceStyleParameterModel? EditIconCollection(EnumIconCollectionTypes enumIconCollection)
        {
            var model = Get()!;
            model.IconCollection = enumIconCollection;
            return InternalEdit(model);
        }

        /// <summary>
        /// Goes through InternalEdit so the restart rule applies, but the returned model is
        /// discarded.
        /// </summary>
        public void ResetIconCollection()
        {
            var model = Get()!;
            model.IconCollection = model.IconCollectionDefault;
            InternalEdit(model);
        }

        /// <summary>
        /// A null model throws, and an Id with no row throws a plain Exception; otherwise the model
        /// overwrites the stored entity in full as far as the mapping reaches.
        /// </summary>
        private UserInterfaceStyleParameterModel? InternalEdit(UserInterfaceStyleParameterModel? userInterfaceStyleParameterModel)
        {
            if (userInterfaceStyleParameterModel == null)
            {
                throw new ArgumentNullException(nameof(userInterfaceStyleParameterModel));
            }
            bool hardwareRelevantDataChanged = false;
            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                var entity = dbContext.TAB_USERINTERFACEPARAMETER.FirstOrDefault(t => t.Id == userInterfaceStyleParameterModel.Id);
                if (entity == null)
                {
                    throw new Exception($"{nameof(UserInterfaceStyleParameterService)}.{nameof(Get)} Id '{userInterfaceStyleParameterModel.Id}' not found.");
                }
                // The enum value's ToString is compared with the stored text ignoring case, so the
                // column holds enum names; this must run before the Map below replaces
                // entity.IconCollection.
                if (!userInterfaceStyleParameterModel.IconCollection.ToString().Equals(entity.IconCollection, StringComparison.OrdinalIgnoreCase))
                {
                    hardwareRelevantDataChanged = true;
                }
                _Mapper.Map(userInterfaceStyleParameterModel, entity);
                dbContext.UpdateLastChangeAndModifier(entity);
                dbContext.SaveChanges();
            }
            if (hardwareRelevantDataChanged)
            {
                _RestartRequiredService.SetRestartDeviceIsRequired();
            }
            // The returned model is re-read by device type through Get, not by the Id that was
            // just edited.
            return Get();
        }


        /// <summary>
        /// An empty Id throws ArgumentException and a missing row throws BusinessLayerException, so
        /// this method does not return null for a missing row.
        /// </summary>
        private UserInterfaceStyleParameterModel? InternalGetById(Guid id)
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentException(nameof(id));
            }

            using var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext();
            var userInterfaceStyleParameterDBModel = dbContext.TAB_USERINTERFACEPARAMETER
                .FirstOrDefault(u => u.Id == id);
            if (userInterfaceStyleParameterDBModel == null)
            {
                throw new BusinessLayerException($"{nameof(UserInterfaceStyleParameterService)}.GetById not found.");
            }
            return _Mapper.Map<UserInterfaceStyleParameterModel>(userInterfaceStyleParameterDBModel);
        }

        /// <summary>
        /// The entity is returned after its context is disposed, so it is no longer tracked;
        /// callers only read or map it, and writes go through a new context.
        /// </summary>
        private DBUserInterfaceStyleParameterModel? InternalGet()
        {
            var deviceIdentity = _DeviceIdentityService.GetDeviceIdentity();
            if (deviceIdentity == null)
            {
                throw new ArgumentNullException($"{nameof(InternalGet)}. DeviceIdentity not found");
            }

            using var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext();
            // The row for this device type comes first. The row of the Default type (the Karo's)
            // is used only when no such row exists, and null is returned only when both are missing.
            var userInterfaceStyleParameterDBModel = dbContext.TAB_USERINTERFACEPARAMETER
                .FirstOrDefault(u => u.DeviceIdentityScope == deviceIdentity.DeviceType);
            if (userInterfaceStyleParameterDBModel == null)
            {
                // The Default row is matched by the enum's name text, so DeviceIdentityScope
                // stores type names as strings.
                userInterfaceStyleParameterDBModel = dbContext.TAB_USERINTERFACEPARAMETER
                    .FirstOrDefault(
                        u => u.DeviceIdentityScope ==
                             EnumDeviceIdentityDeviceTypes.Default.ToString());
            }
            if (userInterfaceStyleParameterDBModel == null)
            {
                _logger.LORVENIAError($"{nameof(UserInterfaceStyleParameterService)}.{nameof(InternalGet)} not found.");
                return null;
            }
            return userInterfaceStyleParameterDBModel;
        }
    }
}
