/*
 * Builds the data model for writing a MIFARE DESFire card for a person, using settings and an AES
 * key that DordalixService supplies. Both values are cached in static fields shared by every
 * instance. Each field has its own lock and is loaded lazily through a private property that calls
 * the matching Init method on first read. DordalixService clears these caches through the static
 * Deinit methods after it changes the key or the settings, so the next read loads fresh data.
 * GetMifareDesfireCardDataModel checks the key and the card subtype, maps the settings to the card
 * library's enums and hands everything to IMifareDesfireCardService, which builds the model.
 */
using System;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Interfaces;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using MifareDesfireCardDataModel = RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models.MifareDesfireCardDataModel;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using ILog = log4net.ILog;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Instances hold only the two injected services. All cached state is static, so a new instance
    /// sees whatever earlier instances already loaded.
    /// </summary>
    public class DordalixMifareDesfireService : IDordalixMifareDesfireService
    {
        #region member

        private static readonly ILog _logger = log4net.LogManager.GetLogger(
            Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        #region singleinstance variables

        /// <summary>
        /// Guards both the null check and the load of the settings cache, so concurrent first reads
        /// load the settings once instead of each starting its own database read.
        /// </summary>
        private static readonly object _LockDordalixEinstellungen = new object();
        /// <summary>
        /// Null means not loaded yet. The next read of _DordalixEinstellungenModel loads it again from
        /// the database, under _LockDordalixEinstellungen.
        /// </summary>
        private static DordalixEinstellungenModel _DordalixEinstellungenInstance = null;

        /// <summary>
        /// Guards the blank check and the load of the key cache. It is separate from the settings
        /// lock, so reading the key never waits for a settings load.
        /// </summary>
        private static readonly object _LockDordalixAesKey = new object();
        /// <summary>
        /// Null or whitespace means not loaded. Unlike the settings, a missing key is reloaded on
        /// every read of _DordalixAesKey until the repository returns a non-blank value.
        /// </summary>
        private static string _DordalixAesKeyInstance = null;

        #endregion

        /// <summary>
        /// Builds the actual card model; this service only chooses the inputs passed to it.
        /// </summary>
        private readonly IMifareDesfireCardService _MifareDesfirCardService;

        private readonly IDordalixService _DordalixService;

        #endregion

        #region constructors

        public DordalixMifareDesfireService(IMifareDesfireCardService mifareDesfireCardService, IDordalixService dordalixService)
        {
            // Null dependencies are rejected at construction, so later methods use both fields
            // without checks.
            _MifareDesfirCardService = mifareDesfireCardService ?? throw new ArgumentNullException(nameof(mifareDesfireCardService));
            _DordalixService = dordalixService ?? throw new ArgumentNullException(nameof(dordalixService));
        }

        #endregion

        #region singleton property

        /// <summary>
        /// DORDALIX-Einstellungen (Singleteon)
        /// </summary>
        /// <exception cref="BusinessLayerException"></exception>
        private DordalixEinstellungenModel _DordalixEinstellungenModel
        {
            get
            {
                // The lock is held for the whole load, so a second reader waits and then gets the
                // loaded value instead of starting another load.
                lock (_LockDordalixEinstellungen)
                {
                    if (_DordalixEinstellungenInstance == null)
                        InitDordalixEinstellungen();
                    return _DordalixEinstellungenInstance;
                }
            }
        }

        /// <summary>
        /// Aes-Schlüssel (Singleton)
        /// </summary>
        /// <exception cref="BusinessLayerException"></exception>
        private string _DordalixAesKey
        {
            get
            {
                lock (_LockDordalixAesKey)
                {
                    if (String.IsNullOrWhiteSpace(_DordalixAesKeyInstance))
                        InitDordalixAesKey();
                    // May return null or a blank string when the repository has no key;
                    // IsAesKeyValid is the check that catches this.
                    return _DordalixAesKeyInstance;
                }
            }
        }

        /// <summary>
        /// Initialisierung der DORDALIX-Einstellungen (Singleton)
        /// </summary>
        /// <exception cref="BusinessLayerException"></exception>
        private void InitDordalixEinstellungen()
        {
            _logger.LORVENIADebug("DordalixMifareDesfireService.InitDordalixEinstellungen enter");

            try
            {
                // Runs inside the caller's lock. If the service returns null, the field stays null
                // and the ArgumentNullException propagates, so the next read tries the load again.
                // Failures inside GetEinstellungen arrive here as BusinessLayerException.
                _DordalixEinstellungenInstance = _DordalixService.GetEinstellungen();
                if (_DordalixEinstellungenInstance == null)
                    throw new ArgumentNullException(nameof(_DordalixEinstellungenInstance));
            }
            finally
            {
                _logger.LORVENIADebug("DordalixMifareDesfireService.InitDordalixEinstellungen leave");
            }
        }

        /// <summary>
        /// Deaktivierung des DordalixEinstellungen-Singleton
        /// </summary>
        public static void DeinitDordalixEinstellungen()
        {
            // DordalixService calls this after it saves the settings, so the next read picks up the new
            // values.
            lock (_LockDordalixEinstellungen)
            {
                _DordalixEinstellungenInstance = null;
            }
        }

        /// <summary>
        /// Initialisierung des Aes-Schlüssels (Singleton)
        /// </summary>
        private void InitDordalixAesKey()
        {
            _logger.LORVENIADebug("DordalixMifareDesfireService.InitDordalixAesKey enter");

            try
            {
                // Apart from the log line, nothing is checked here: a blank or wrong-length key is
                // cached as returned, and IsAesKeyValid decides whether it can be used.
                _DordalixAesKeyInstance = _DordalixService.GetAesKey();
                if (_DordalixAesKeyInstance == null)
                    _logger.LORVENIADebug("DordalixMifareDesfireService.InitDordalixAesKey null or empty");
            }
            finally
            {
                _logger.LORVENIADebug("DordalixMifareDesfireService.InitDordalixAesKey leave");
            }
        }

        /// <summary>
        /// Deaktivierung des Aes-Schlüssels (Singleton)
        /// </summary>
        public static void DeinitDordalixAesKey()
        {
            // DordalixService calls this after it saves, deletes or resets the key.
            lock (_LockDordalixAesKey)
            {
                _DordalixAesKeyInstance = null;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Function to create MifareDesfireCardData
        /// </summary>
        /// <param name="person"></param>
        /// <param name="identmedium"></param>
        /// <param name="csnHex"></param>
        /// <param name="throwException"></param>
        /// <returns></returns>
        public MifareDesfireCardDataModel GetMifareDesfireCardDataModel(Person person, EingangGruppe[] eingangGruppen, Eingang[] eingaenge, string identmedium, string csnHex, int identmediumSubType, bool throwException = false)
        {
            // This read loads the settings if needed and sits outside the try, so a load failure
            // reaches the caller even when throwException is false.
            if (_DordalixEinstellungenModel == null)
                throw new ArgumentNullException(nameof(_DordalixEinstellungenModel));

            _logger.LORVENIATraceFormat("DordalixMifareDesfireService.GetMifareDesfireCardDataModel enter. Identmedium {0} IdentmediumSubType '{1}'... ", identmedium, identmediumSubType.ToString());

            // These fixed values are passed unchanged to CreateCardDataModel for every card.
            const string keyCode = "0001";

            const byte keyVersion = 0;

            const byte cardIndex = 0x01; // => 01

            try
            {
                #region prüfe den Aes-Schlüssel

                // The key is checked before the subtype and the person, so a missing key fails
                // even for cards that would otherwise return null. Because it is thrown inside the
                // try, it follows the throwException rule.
                if (!IsAesKeyValid())
                    throw new BusinessLayerException("AesKey invalid or missing");

                #endregion

                #region wird der identmedium-Typ beschrieben?

                // An unsupported subtype and a null person both return null without throwing and
                // without the fatal log, whatever throwException says.
                if (!IsWriteSupported(identmediumSubType))
                {
                    _logger.LORVENIADebug("DordalixMifareDesfireService.GetMifareDesfireCardDataModel. Identmedium-Subtype '{0}' writing not supported", identmediumSubType.ToString());
                    return null;
                }

                #endregion

                #region wenn Person nicht vorhanden

                if (person == null)
                {
                    _logger.LORVENIADebug("DordalixMifareDesfireService.GetMifareDesfireCardDataModel. Person not found with identmedium: {0}", identmedium);
                    return null;
                }

                #endregion




                // The write mode and validity come from the cached settings. Changes made in the
                // database without EditEinstellungen stay unseen until DeinitDordalixEinstellungen
                // runs.
                EnumUserCardFunctionality functionality = MapCardFunctionalityType(_DordalixEinstellungenModel.CardWriteType);

                // Each read of the settings property below takes the settings lock again, so a
                // Deinit between reads lets later reads see newly loaded settings.
                MifareDesfireCardDataModel mifareDesfireCardDataModel;

                // Keine Gültigkeitsprüfung
                if (_DordalixEinstellungenModel.ValidityType == LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType.NoCheck)
                {
                    // NoCheck uses the overload without validity arguments, so neither a validity
                    // nor a duration reaches the card model.
                    mifareDesfireCardDataModel = _MifareDesfirCardService.CreateCardDataModel(
                        identmedium,
                        csnHex,
                        keyCode,
                        keyVersion,
                        cardIndex,
                        _DordalixAesKey,
                        person,
                        eingangGruppen,
                        eingaenge,
                        functionality);
                }
                else
                {
                    // Every type other than NoCheck lands here. For example, Day with a duration
                    // of 7 days passes Day and 7.00:00:00. Custom and DayOfExpire map to
                    // NoValidity but still pass ValidityDuration, which may be null for them
                    // because EditEinstellungen does not require it.
                    EnumCardValidity validity = MapCardValidityType(_DordalixEinstellungenModel.ValidityType);
                    mifareDesfireCardDataModel = _MifareDesfirCardService.CreateCardDataModel(
                        identmedium,
                        csnHex,
                        keyCode,
                        keyVersion,
                        cardIndex,
                        _DordalixAesKey,
                        person,
                        eingangGruppen,
                        eingaenge,
                        functionality,
                        validity,
                        _DordalixEinstellungenModel.ValidityDuration);
                }

                // Für Testzwecke in den LogOutput
                _logger.LORVENIADebug(
                    "MifareDesfireCardData Created for identmedium '{0}' Functionality '{1}' ValidityType '{2}' Validity '{3}'",
                    identmedium,
                    functionality.ToString(),
                    _DordalixEinstellungenModel.ValidityType.ToString(),
                    _DordalixEinstellungenModel.ValidityDuration?.ToString()
                );

                return mifareDesfireCardDataModel;
            }
            catch (Exception ex)
            {
                // With throwException, the original exception is rethrown with its stack trace.
                // Otherwise the caller gets null, just as for an unsupported card, and only this
                // log records the failure.
                _logger.LORVENIAFatal("Create MifareDesfireCardData failed on identmedium: [{0}]", ex, identmedium);
                if (throwException == true)
                    throw;
                return null;
            }
            finally
            {
                _logger.LORVENIATraceFormat("DordalixMifareDesfireService.GetMifareDesfireCardDataModel leave. Identmedium {0}... ", identmedium);
            }
        }

        /// <summary>
        /// Reads the key through the cached property, which triggers a repository read whenever the
        /// cache is blank.
        /// </summary>
        public bool IsAesKeyValid()
        {
            // The length must be exactly DordalixService.AesKeyLen. For example, a 32-character key
            // passes and a 31-character one fails. The content itself is not checked.
            return _DordalixAesKey != null && _DordalixAesKey.Length == DordalixService.AesKeyLen;
        }

        /// <summary>
        /// Etraktiert die Konfigurierte MaximalZahl aller Wiederholungsversuche
        /// </summary>
        /// <returns></returns>
        public int GetDordalixMaxRetryCount()
        {
            // Returned only when loading the settings throws, for example when the settings row is
            // missing. A stored value of 0 is returned as is.
            int defaultValue = 3;

            try
            {
                return _DordalixEinstellungenModel.WriteRetryCount;
            }
            catch (Exception ex)
            {
                // The error is logged but not passed on, so callers always get a count.
                _logger.LORVENIAFatal("GetDordalixMaxRetryCount", ex);
            }
            return defaultValue;
        }

        #endregion

        #region private

        /// <summary>
        /// Mapping von ENUM: LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType => 
        /// in RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums.EnumCardValidity
        /// </summary>
        /// <param name="settingDordalixCardValidityType"></param>
        /// <returns></returns>
        private static EnumCardValidity MapCardValidityType(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType settingDordalixCardValidityType)
        {
            // Day, Week, Month and Year map one to one. NoCheck and every other value, such as
            // Custom or DayOfExpire, map to NoValidity.
            switch (settingDordalixCardValidityType)
            {
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType.Day:
                    return EnumCardValidity.Day;
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType.Week:
                    return EnumCardValidity.Week;
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType.Year:
                    return EnumCardValidity.Year;
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType.Month:
                    return EnumCardValidity.Month;
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardValidityType.NoCheck:
                default:
                    return EnumCardValidity.NoValidity;
            }
        }

        /// <summary>
        /// map CardWriteType =>  EnumUserCardFunctionality
        /// </summary>
        /// <param name="settingDordalixCardWriteType"></param>
        /// <returns></returns>
        private static EnumUserCardFunctionality MapCardFunctionalityType(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardWriteTypes settingDordalixCardWriteType)
        {
            // Only CardBooking gives Booking; Markierung and any other write type give MagicBits.
            switch (settingDordalixCardWriteType)
            {
                //Nur Reservierung buchen (Im Standalone wäre Reservieren = Buchen = Einchecken)"
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardWriteTypes.CardBooking:
                    return EnumUserCardFunctionality.Booking;

                // Online: Karte wird mit Magic-Bits markiert und die Prüfung oder Wertminderung erfolgt über den LockingService
                // Standalone: Gesamter Profildatensatz wird auf den DORDALIX geschrieben und LockingService entscheidet anhand Gültigkeit und Wertminderung
                case LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDordalixCardWriteTypes.Markierung:
                default:
                    return EnumUserCardFunctionality.MagicBits;
            }
        }

        /// <summary>
        /// Die Identmedium-SubTypen, die Beschrieben werden unterstützt: MIFARE Desfire ISO14443-4
        /// </summary>
        /// <param name="identmediumSubType"></param>
        /// <returns></returns>
        private bool IsWriteSupported(int identmediumSubType)
        {
            // A membership test on fixed subtype codes: for example, 10 returns true and 8 returns
            // false.
            int[] supportedTypes = new int[] { 7, 10, 14, 17 };

            return supportedTypes.Any(t => t == identmediumSubType);
        }

        #endregion
    }
}
