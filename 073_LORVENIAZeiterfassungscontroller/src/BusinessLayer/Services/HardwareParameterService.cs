/*
 * Reads and updates hardware parameter records in the configuration database, mapping between
 * database entities and HardwareParameterModel with AutoMapper. Each method creates its own
 * DbContext from the factory and disposes it when the method ends, so no context or tracked entity
 * is shared between calls. Edit validates the incoming model first, copies it onto the tracked
 * entity, stamps the change data and saves. It then reads the record again through Get, so the
 * caller receives what was stored rather than the object it passed in.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using log4net;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class HardwareParameterService : IHardwareParameterService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IZeiterfassungscontrollerDBContextFactory _ZTDBConfigurationContextFactory;
        private readonly IMapper _Mapper;
        
        public HardwareParameterService(IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory, IMapper mapper)
        {
            _ZTDBConfigurationContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <summary>
        /// An empty Guid is rejected with an exception, while an Id with no matching row is logged
        /// and returns null instead of throwing.
        /// </summary>
        public HardwareParameterModel? Get(Guid id)
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(id));
            }
            
            using var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext();
            var hardwareParameter = dbContext.TAB_HARDWAREPARAMETER
                .FirstOrDefault(t => t.Id == id);

            if (hardwareParameter == null)
            {
                _logger.LORVENIAError("HardwareParameterService.Get Id '{0}' not found.", null, id.ToString());
                return null;
            }
            return _Mapper.Map<HardwareParameterModel>(hardwareParameter); ;
        }

        /// <summary>
        /// The table query is not run until AutoMapper enumerates it, which happens inside this
        /// method before the context is disposed; an empty table yields an empty array.
        /// </summary>
        public HardwareParameterModel[] GetAll()
        {
            using var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext();
            var displayProfileList = dbContext.TAB_HARDWAREPARAMETER;
            return _Mapper.Map<HardwareParameterModel[]>(displayProfileList);
        }

        /// <summary>
        /// Order matters: Validate throws before any database access, and a missing row throws
        /// instead of inserting, so Edit only ever updates an existing record.
        /// </summary>
        public HardwareParameterModel Edit(HardwareParameterModel hardwareParameterModel)
        {
            Validate(hardwareParameterModel);
            using var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext();
            
            var entity = dbContext.TAB_HARDWAREPARAMETER.FirstOrDefault(t => t.Id == hardwareParameterModel.Id);
            if (entity == null)
            {
                throw new Exception($"HardwareParameterService.Get Id '{hardwareParameterModel.Id}' not found.");
            }
            // Mapping onto the tracked entity instead of creating a new object lets EF Core detect
            // the changed columns on SaveChanges.
            _Mapper.Map(hardwareParameterModel, entity);
            dbContext.UpdateLastChangeAndModifier(entity);
            dbContext.SaveChanges();
            // The result comes from a second, fresh context, so it shows the values as saved.
            return Get(hardwareParameterModel.Id);
        }

        /// <summary>
        /// Either throws on the first rule that fails or returns true; false is never returned.
        /// Brightness values must be defined enum members, KeyRepeat and
        /// FingerprintMatchScoreMinimum must be at least 0, and BarcodeMode must lie in 0 to 2
        /// inclusive, so 3 or -1 throws.
        /// </summary>
        private bool Validate(HardwareParameterModel hardwareParameterModel)
        {
            if (hardwareParameterModel == null)
            {
                throw new ArgumentNullException(nameof(hardwareParameterModel));
            }
            if (!Enum.IsDefined(hardwareParameterModel.DisplayBrightnessCommon))
            {
                throw new ArgumentOutOfRangeException(nameof(hardwareParameterModel.DisplayBrightnessCommon));
            }
            if (!Enum.IsDefined(hardwareParameterModel.DisplayBrightnessHome))
            {
                throw new ArgumentOutOfRangeException(nameof(hardwareParameterModel.DisplayBrightnessHome));
            }
            if (hardwareParameterModel.KeyRepeat < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(hardwareParameterModel.KeyRepeat));
            }
            // KeyBeep is checked only when key beep is enabled, so a model with IsEnabledKeyBeep
            // false and KeyBeep -5 passes.
            if (hardwareParameterModel.IsEnabledKeyBeep)
            {
                if (hardwareParameterModel.KeyBeep < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(hardwareParameterModel.KeyBeep));
                }
            }
            if ((hardwareParameterModel.BarcodeMode < 0) || (hardwareParameterModel.BarcodeMode > 2))
            {
                throw new ArgumentOutOfRangeException(nameof(hardwareParameterModel.BarcodeMode));
            }
            if (hardwareParameterModel.FingerprintMatchScoreMinimum < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(hardwareParameterModel.FingerprintMatchScoreMinimum));
            }
            return true;
        }

    }
}
