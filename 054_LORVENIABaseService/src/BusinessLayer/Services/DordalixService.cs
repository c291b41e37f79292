/*
 * Reads and changes the AES key used for card writing and the settings that
 * DordalixMifareDesfireService caches. The key is held by IAesTextFileRepository. The settings are
 * the first row of TAB_KFSEINSTELLUNGEN, reached through a DbContext created per call and mapped
 * with AutoMapper. Each method that changes the key or the settings also clears the matching
 * static cache in DordalixMifareDesfireService, so that service loads the new values on its next
 * read.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class DordalixService : IDordalixService
    {
        #region members

        /// <summary>
        /// The only key length accepted by SaveAesKey and IsAesKeyValid: a 32-character string
        /// passes and any other length is rejected.
        /// </summary>
        public static readonly int AesKeyLen = 32;

        private static readonly ILog _logger = LogManager.GetLogger(
            Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IMapper _Mapper;
        private readonly IAesTextFileRepository _AesKeyRepository;
        private readonly IDevicecontrollerConfigurationDBContextFactory _DevicecontrollerConfigurationDBContextFactory;

        #endregion

        public DordalixService(IAesTextFileRepository aesKeyRepository, IMapper mapper, IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory)
        {
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _AesKeyRepository = aesKeyRepository ?? throw new ArgumentNullException(nameof(aesKeyRepository));
            _DevicecontrollerConfigurationDBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
        }

        #region public

        /// <summary>
        /// Reads straight from the repository with no caching or validation;
        /// DordalixMifareDesfireService caches the result.
        /// </summary>
        public string GetAesKey()
        {
            return _AesKeyRepository.GetAesKey();
        }

        /// <summary>
        /// Aes-Schlüssel speichern
        /// </summary>
        /// <param name="aesKey"></param>
        /// <exception cref="BusinessLayerException"></exception>
        public void SaveAesKey(string aesKey)
        {
            // A blank key is rejected before the length check, so whitespace-only input gets the
            // empty-key message rather than the length message.
            if (String.IsNullOrWhiteSpace(aesKey))
            {
                throw new BusinessLayerException(ModelTextBaseService.DORDALIXService_ValidateAESKey_AESKeyEmpty);
            }

            // For example, a 31-character key fails with a message formatted from 32 and 31.
            if (aesKey.Length != AesKeyLen)
            {
                throw new BusinessLayerException(
                    String.Format(ModelTextBaseService.DORDALIXService_ValidateAESKey_SettingAESKeyWrongLength, AesKeyLen, aesKey.Length)
                );
            }

            // The cache is cleared only after this write returns, so if the write throws, the
            // previously cached key stays in use.
            _AesKeyRepository.SetAesKey(aesKey);

            // Neuinitialisierung
            DordalixMifareDesfireService.DeinitDordalixAesKey();
        }

        /// <summary>
        /// Aes-Schlüssel löschen
        /// </summary>
        /// <exception cref="BusinessLayerException"></exception>
        public bool FactoryResetAeskeyFile()
        {
            // Deinitialisierung
            DordalixMifareDesfireService.DeinitDordalixAesKey();
            // Returns the repository's own result for the reset.
            return _AesKeyRepository.FactoryReset();
        }

        public void DeleteAesKey()
        {
            // If the delete throws, the cached key is not cleared.
            _AesKeyRepository.DeleteAesKey();

            // Deinitialisierung
            DordalixMifareDesfireService.DeinitDordalixAesKey();
        }

        public DordalixEinstellungenModel EditEinstellungen(DordalixEinstellungenModel dordalixEinstellungenModel)
        {
            // Types other than NoCheck, Custom and DayOfExpire require a ValidityDuration. A null
            // model also throws here, because its null-conditional ValidityType is null and so
            // differs from all three types.
            if ((dordalixEinstellungenModel?.ValidityType != EnumDordalixCardValidityType.NoCheck && 
                dordalixEinstellungenModel?.ValidityType != EnumDordalixCardValidityType.Custom && 
                dordalixEinstellungenModel?.ValidityType != EnumDordalixCardValidityType.DayOfExpire) && (dordalixEinstellungenModel == null || dordalixEinstellungenModel.ValidityDuration == null))
                throw new BusinessLayerException(ModelTextBaseService.DORDALIXService_EditSettings_ValidityDuration_Null);
            else
                if (dordalixEinstellungenModel != null)
            {
                // A negative duration is rejected; for example, minus one hour gives -3600
                // seconds. A null duration compares as false and passes.
                double? validitySeconds = dordalixEinstellungenModel.ValidityDuration?.TotalSeconds;
                double minAllowedSeconds = 0;

                if (validitySeconds < minAllowedSeconds)
                    throw new BusinessLayerException(ModelTextBaseService.DORDALIXService_EditSettings_ValidityDuration_InvalidValue);
            }

            if (dordalixEinstellungenModel?.WriteRetryCount < 0)
                throw new BusinessLayerException(ModelTextBaseService.DORDALIXService_EditSettings_WriteRetryCount);

            try
            {
                // Validation errors above are thrown before the try and reach the caller
                // unchanged. Any failure from here on is logged and replaced by a generic
                // BusinessLayerException.
                using (DevicecontrollerConfigurationDBContext context = _DevicecontrollerConfigurationDBContextFactory.CreateDbContext())
                {
                    // The settings are a single row: only the first row is read and updated, and
                    // an empty table is an error.
                    DBDordalixEinstellungenModel dbDordalixEinstellungenModel = context.TAB_KFSEINSTELLUNGEN.FirstOrDefault();

                    if (dbDordalixEinstellungenModel == null)
                        throw new Exception("DordalixEinstellungen not found");

                    // Maps onto the tracked entity, so the change tracker sees only real
                    // differences, and HasChanges is set only when the mapping altered something.
                    _Mapper.Map(dordalixEinstellungenModel, dbDordalixEinstellungenModel);

                    if (context.ChangeTracker.HasChanges())
                        dbDordalixEinstellungenModel.HasChanges = true;

                    context.UpdateLastChangeAndModifier(dbDordalixEinstellungenModel);
                    context.SaveChanges();
                }

                // The cache is cleared only after SaveChanges succeeds. The method then returns
                // the stored row, read back through a new context.
                DordalixMifareDesfireService.DeinitDordalixEinstellungen();
                return GetEinstellungen();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while edit DORDALIX settings.", ex);
                throw new BusinessLayerException(ModelTextBaseService.DORDALIXService_EditSettings_Failed);
            }
        }

        public DordalixEinstellungenModel GetEinstellungen()
        {
            try
            {
                using (DevicecontrollerConfigurationDBContext context = _DevicecontrollerConfigurationDBContextFactory.CreateDbContext())
                {
                    DBDordalixEinstellungenModel dbDordalixEinstellungenModel = context.TAB_KFSEINSTELLUNGEN.FirstOrDefault();
                    // An empty table returns null rather than throwing. InitDordalixEinstellungen turns
                    // that into an error.
                    return _Mapper.Map<DordalixEinstellungenModel>(dbDordalixEinstellungenModel);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while get DORDALIX settings.", ex);
                // Any database or mapping error becomes a BusinessLayerException, which
                // InitDordalixEinstellungen passes on to whoever read the settings.
                throw new BusinessLayerException(ModelTextBaseService.DORDALIXService_GetSettings_Failed);
            }
        }
        #endregion
    }
}
