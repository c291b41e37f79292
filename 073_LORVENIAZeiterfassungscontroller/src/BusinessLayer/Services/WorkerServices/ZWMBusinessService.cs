/*
 * Keeps an in-memory copy of a terminal's profile data: employee identities and their messages,
 * booking actions, automatic modes, last events per identity, the logo file and ZE parameters, and
 * rebuilds that copy from storage. UpdateZEProfil checks the uploaded XML profile against the
 * configured signing mode, parses it with ProfilService.Load, writes each section to storage,
 * stores the verified file, then calls Init to reload every cache and rebuilds the fingerprint
 * cache and UI style. The constructor leaves all caches empty through Deinit, and Setup must
 * supply the hardware adapter and controller service before the fingerprint and UI steps can run.
 * Booking events, whether recorded locally through UpdateLastEvent or fetched from a DataHub web
 * app by ProcessDataHubEventNotificationAsync, pass through UpdateLastEventV2, which writes
 * storage first and then lets the cache keep only the newest event per identity.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.DataHub.Abstracts;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts;
using RENBETIX.Extensions.Signing.RSA.Abstracts.Models;
using RENBETIX.Extensions.Signing.RSA.Services;
using RENBETIX.Extensions.ZEProfil.Abstracts;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using RENBETIX.Extensions.ZEProfil.Services;
using RENBETIX.Extensions.ZK.Abstracts;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Berechtigung.Abstractions.Interfaces;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.PersistenceLayer.Interfaces;
using IdentityManagement.Service.NSwag;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.WorkerServices
{
	/// <summary>
	/// ZWMBusiness l√§d beim Start das Zeitprofil, und aktualisiert die die Mitarbeiter, Buchungsaktion und Workflow-Services.
	/// üí° Es wird davon ausgegangen, dass ZWMBusinessService nur von einem Prozess verwendet wird!
	/// </summary>
	public class ZWMBusinessService : IZWMBusinessService
	{
		/// <summary>
		/// Static, so every instance logs through the same logger, taken from the entry assembly's
		/// repository under the service logger name.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

		/// <summary>
		/// Storage for employee identities and their messages; SaveMitarbeiterToDB writes it and
		/// LoadMitarbeiterFromDB reads both lists back.
		/// </summary>
		private readonly IMitarbeiterIdentityRepository _MitarbeiterIdentityRepository;
		/// <summary>
		/// Lookup object behind all employee queries; it is replaced as a whole by Deinit and
		/// LoadMitarbeiterFromDB and is not null after construction.
		/// </summary>
		private MitarbeiterIdentityModels? _MitarbeiterIdentityModelsObject;
		/// <summary>
		/// Cache of the newest event per identity token and token type; UpdateLastEventV2 changes
		/// this list in place, so reads and writes of its contents take _LockLastEventModels.
		/// </summary>
		private List<ZTLastEventModel>? _LastEventModels;
		/// <summary>
		/// Messages for all employees, loaded together with them and filtered per employee in
		/// GetAllMessageMitarbeiter; they are only as current as the last Init.
		/// </summary>
		private List<ZTMessageModel>? _MessageModels;
		/// <summary>
		/// Null after Deinit and whenever the logo handler reports no file; it is set again by each
		/// call to LoadCorporateIdentityLogoFileInfo.
		/// </summary>
		private FileInfo? _CorporateIdentityLogoFileInfo;
		/// <summary>
		/// After a load this is never null, because LoadZEParameterFromDB turns a missing result
		/// into an empty list.
		/// </summary>
		private List<ZEParameterModel>? _ZEParameterModels;

		/// <summary>
		/// These locks are static, so all instances in the process share them; each serializes the
		/// storage write of one profile section, keeping two concurrent profile updates from mixing
		/// the same section.
		/// </summary>
		private static readonly object _LockUpdateBuchungaktionen = new();
		private static readonly object _LockUpdateMitarbeiter = new();
		private static readonly object _LockUpdateAutomatikModus = new();
		private static readonly object _LockUpdateEinstellungen = new();
		private static readonly object _LockUpdateCorporateDesign = new();
		private static readonly object _LockUpdateZEParameters = new();
		/// <summary>
		/// Unlike the other locks, this one guards in-memory state: the _LastEventModels list that
		/// lookups and updates share.
		/// </summary>
		private static readonly object _LockLastEventModels = new();

		private readonly IZTLastEventService _LastEventService;
		private readonly IMapper _Mapper;
		private readonly IEinstellungService _EinstellungService;
		private readonly IZTBuchungAktionService _BuchungAktionService;
		private readonly IZTAutomatikmodusService _AutomatikmodusService;
		private readonly IProfilSignierungGetHandler _ProfilSignierungGetHandler;
		private readonly IProfilSignierungEditHandler _ProfilSignierungEditHandler;
		private readonly IZTConfigurationBusinessService _ZTConfigurationBusinessService;
		private readonly IZEProfilXmlFileService _ZEProfilXmlFileService;
		private readonly ISystemService _SystemService;
		private readonly IUserInterfaceStyleParameterService _UserInterfaceStyleParameterService;
		private readonly IZTCorporateIdentityLogoSaveHandler _ZTCorporateIdentityLogoSaveHandler;
		private readonly IZTCorporateIdentityLogoGetHandler _ZTCorporateIdentityLogoGetHandler;
		private readonly IZTCorporateIdentityLogoDeleteHandler _ZTCorporateIdentityLogoDeleteHandler;
		private readonly IZEParameterSaveHandler _ZEParameterSaveHandler;
		private readonly IZEParameterGetHandler _ZEParameterGetHandler;
		private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationService;
		private readonly IDeviceRegisterService _DeviceRegisterService;
		private readonly IClientFactoryService _IdmClientFactoryService;
		private readonly IZKMPublicRsaKeyGetHandler _ZKMPublicRsaKeyGetHandler;

		/// <summary>
		/// Null until Setup runs; InitFingerprintCache throws while it is missing.
		/// </summary>
		private IHardwareAdapter? _HardwareAdapter;
		/// <summary>
		/// Also set by Setup; the success path of UpdateZEProfil calls SetUIStyle on it, so Setup
		/// has to come before a profile update.
		/// </summary>
		private IZeiterfassungscontrollerService? _ZeiterfassungscontrollerService;

		/// <summary>
		/// Empty after Deinit and replaced as a whole by LoadBuchungAktionenFromDB, so
		/// GetAllBuchungAktionen returns an empty array rather than null before Init.
		/// </summary>
		private ZTBuchungAktionModel[]? _BuchungAktionen;
		/// <summary>
		/// Empty after Deinit, so GetActiveAutomatikmodi returns null until Init has loaded the
		/// modes.
		/// </summary>
		private ZTAutomatikmodusModel[]? _Automatikmodi;

		/// <remarks>
		/// Wird initial und nach Aktualisierung vom ZETerminalzeit-Profil gesetzt.
		/// </remarks>
		private DateTimeOffset _LastZEProfilUpdate = DateTimeOffset.MinValue;
		/// <remarks>
		/// Liefert den Zeitpunkt der letzten ZEProfil-Aktualisierung
		/// </remarks>
		public DateTimeOffset LastSyncMitarbeiter
		{
			// Despite the property name, this returns the time of the last profile update:
			// UpdateZEProfil sets it to the caller's send stamp converted to local time, and it
			// stays MinValue until this instance's first successful update, because Deinit does
			// not reset it.
			get => _LastZEProfilUpdate;
		}

		/// <summary>
		/// Every dependency is required and is checked for null at once; the hardware adapter and
		/// the controller service come later through Setup, and the closing Deinit call leaves
		/// every cache empty rather than null.
		/// </summary>
		public ZWMBusinessService(
			IMapper mapper,
			IMitarbeiterIdentityRepository mitarbeiterIdentityRepository,
			IZTLastEventService lastEventService,
			IEinstellungService einstellungService,
			IProfilSignierungGetHandler profilSignierungGetHandler,
			IZTConfigurationBusinessService zTConfigurationBusinessService,
			IZTBuchungAktionService zTBuchungAktionService,
			IZTAutomatikmodusService zTAutomatikmodusService,
			IZEProfilXmlFileService zEProfilXmlFileService,
			ISystemService systemService,
			IDeviceAuthenticationV2Service deviceAuthenticationService,
			IDeviceRegisterService deviceRegisterService,
			IClientFactoryService idmClientFactoryService,
			IProfilSignierungEditHandler profilSignierungEditHandler,
			IUserInterfaceStyleParameterService userInterfaceStyleParameterService,
			IZTCorporateIdentityLogoSaveHandler zTCorporateIdentityLogoUploadHandler,
			IZTCorporateIdentityLogoGetHandler zTCorporateIdentityLogoGetHandler,
			IZTCorporateIdentityLogoDeleteHandler zTCorporateIdentityLogoDeleteHandler,
			IZEParameterSaveHandler zEParameterSaveHandler,
			IZEParameterGetHandler zEParameterGetHandler,
			IZKMPublicRsaKeyGetHandler zkmPublicRsaKeyGetHandler)
		{
			_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
			_MitarbeiterIdentityRepository = mitarbeiterIdentityRepository ?? throw new ArgumentNullException(nameof(mitarbeiterIdentityRepository));
			_LastEventService = lastEventService ?? throw new ArgumentNullException(nameof(lastEventService));
			_EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
			_ProfilSignierungGetHandler = profilSignierungGetHandler ?? throw new ArgumentNullException(nameof(profilSignierungGetHandler));
			_ZTConfigurationBusinessService = zTConfigurationBusinessService ?? throw new ArgumentNullException(nameof(zTConfigurationBusinessService));
			_BuchungAktionService = zTBuchungAktionService ?? throw new ArgumentNullException(nameof(zTBuchungAktionService));
			_AutomatikmodusService = zTAutomatikmodusService ?? throw new ArgumentNullException(nameof(zTAutomatikmodusService));
			_ZEProfilXmlFileService = zEProfilXmlFileService ?? throw new ArgumentNullException(nameof(zEProfilXmlFileService));
			_SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
			_DeviceAuthenticationService = deviceAuthenticationService ?? throw new ArgumentNullException(nameof(deviceAuthenticationService));
			_DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
			_IdmClientFactoryService = idmClientFactoryService ?? throw new ArgumentNullException(nameof(idmClientFactoryService));
			_ProfilSignierungEditHandler = profilSignierungEditHandler ?? throw new ArgumentNullException(nameof(profilSignierungEditHandler));
			_UserInterfaceStyleParameterService = userInterfaceStyleParameterService ?? throw new ArgumentNullException(nameof(userInterfaceStyleParameterService));
			_ZTCorporateIdentityLogoSaveHandler = zTCorporateIdentityLogoUploadHandler ?? throw new ArgumentNullException(nameof(zTCorporateIdentityLogoUploadHandler));
			_ZTCorporateIdentityLogoGetHandler = zTCorporateIdentityLogoGetHandler ?? throw new ArgumentNullException(nameof(zTCorporateIdentityLogoGetHandler));
			_ZTCorporateIdentityLogoDeleteHandler = zTCorporateIdentityLogoDeleteHandler ?? throw new ArgumentNullException(nameof(zTCorporateIdentityLogoDeleteHandler));
			_ZEParameterSaveHandler = zEParameterSaveHandler ?? throw new ArgumentNullException(nameof(zEParameterSaveHandler));
			_ZEParameterGetHandler = zEParameterGetHandler ?? throw new ArgumentNullException(nameof(zEParameterGetHandler));
			_ZKMPublicRsaKeyGetHandler = zkmPublicRsaKeyGetHandler ?? throw new ArgumentNullException(nameof(zkmPublicRsaKeyGetHandler));

			//Deinitialize
			Deinit();
		}

		/// <summary>
		/// Sets the HardwareAdapter. Diese ist nicht im Ctor, um eine zyklische-Abhaengigkeit zu vermeiden.
		/// </summary>
		public void Setup(IHardwareAdapter hardwareAdapter, IZeiterfassungscontrollerService zeiterfassungscontrollerService)
		{
			// Calling Setup again replaces both references, and later fingerprint and UI calls
			// then use the new ones.
			_HardwareAdapter = hardwareAdapter ?? throw new ArgumentNullException(nameof(hardwareAdapter));
			_ZeiterfassungscontrollerService = zeiterfassungscontrollerService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerService));
		}

		/// <summary>
		/// Initialisiert die interne Konfigurationsdaten.
		/// Nach eine Upload einer neuen Konfiguration ist die Methoden aufzurufen.
		/// </summary>
		public void Init()
		{
			// Each loader replaces one cache from storage and none of them writes anything; this
			// is the step that makes lookups see data written by UpdateZEProfil.
			LoadEinstellungenFromDB();
			LoadBuchungAktionenFromDB();
			LoadMitarbeiterFromDB();
			LoadAutomatikmodusFromDB();
			LoadLastEventsFromDB();
			LoadCorporateIdentityLogoFileInfo();
			LoadZEParameterFromDB();

			_logger.LORVENIAInfo("ZEProfil geladen");
		}

		/// <summary>
		/// Resets caches to empty collections instead of null, so getters return empty results
		/// before Init; the profile timestamp and the storage contents are left as they are.
		/// </summary>
		public void Deinit()
		{
			_MitarbeiterIdentityModelsObject = new MitarbeiterIdentityModels();
			_BuchungAktionen = new ZTBuchungAktionModel[0];
			_Automatikmodi = new ZTAutomatikmodusModel[0];

			// Taken because GetLastEvent and UpdateLastEventV2 may be using the list on another
			// thread.
			lock (_LockLastEventModels)
			{
				_LastEventModels = new List<ZTLastEventModel>();
			}
			_MessageModels = new List<ZTMessageModel>();
			_CorporateIdentityLogoFileInfo = null;
			_ZEParameterModels = new List<ZEParameterModel>();
		}

		/// <summary>
		/// Speichert aktualisierte Firmenprofil werden die gespeichert. Die aeltere Daten ueberschreiben.
		/// </summary>
		/// <exception cref="ArgumentNullException"></exception>
		public bool UpdateZEProfil(byte[] xmlZEProfilAsByteArray, DateTimeOffset zeProfilSended, bool isSigned = false, bool isEnabledSchemaValidation = false)
		{
			// Checked before the try block, so this exception always reaches the caller instead of
			// becoming a false result.
			if (xmlZEProfilAsByteArray == null)
				throw new ArgumentNullException(nameof(xmlZEProfilAsByteArray));

			_logger.LORVENIADebug("ZWMBusinessService. UpdateZEProfil...");

			try
			{
				// Verify returns the bytes to parse, which in the signed modes are the payload
				// taken from the RSA verification result rather than the input; its
				// BusinessLayerException is not caught here and propagates to the caller.
				var xmlZEProfilReadedAsByteArray = Verify(xmlZEProfilAsByteArray, isSigned);

				// Schema validation is off unless the caller asks for it.
				var loadResult = ProfilService.Load(xmlZEProfilReadedAsByteArray, isEnabledSchemaValidation);

				_logger.LORVENIADebug("ZWMBusinessService. LoadResult='{0}'", loadResult.IsSuccess.ToString());

				if (loadResult.IsSuccess)
				{
					// Validation messages are logged on both branches, so warnings reach the log
					// even when loading succeeds.
					LogMessages(loadResult.Messages.ToList());

					// Sections are written one after another; if one throws, the earlier sections
					// stay saved, the later ones, the XML file and the timestamp are not written,
					// and Init is skipped, so the caches keep the old profile.
					SaveEinstellungenToDB(loadResult.ZEProfil);
					SaveBuchungAktionenToDB(loadResult.ZEProfil.ZEBuchungAktionList);
					SaveMitarbeiterToDB(loadResult.ZEProfil);
					SaveAutomatikmodusToDB(loadResult.ZEProfil.ZEAutomatikmodusList);
					AddDeviceName(loadResult.ZEProfil);
					SaveCorporateDesignToDB(loadResult.ZEProfil.CorporateDesign);
					SaveCorporateIdentity(loadResult.ZEProfil.CorporateIdentity);
					SaveZEParametersToDB(loadResult.ZEProfil.ZEParameters);

					// The file is written only after every section has been saved, and it holds
					// the verified buffer, not necessarily the uploaded bytes.
					_ZEProfilXmlFileService.WriteFile(xmlZEProfilReadedAsByteArray);

					// Updated only on success; RestoreFactoryDefault passes MinValue here.
					_LastZEProfilUpdate = zeProfilSended.ToLocalTime();
					_logger.LORVENIADebug("Aktualisiertes ZEProfil wurde gespeichert. Profil generiert am '{0}'", _LastZEProfilUpdate.ToString());

					// Init must follow the writes so the caches reload from storage, and
					// InitFingerprintCache must follow Init because it reads the employee list
					// from the cache.
					Init();
					InitFingerprintCache();

					// Runs after the corporate design has been saved, and dereferences the
					// controller service set by Setup.
					_ZeiterfassungscontrollerService.SetUIStyle();
					return true;
				}
				else
				{
					// On a failed load nothing has been written, so storage and caches still hold
					// the previous profile and the method returns false.
					_logger.LORVENIAError("ZWMBusinessService. Aktualisiertes ZEProfil konnte nicht gespeichert werden.");
					LogMessages(loadResult.Messages.ToList());
				}
			}
			catch (OutOfMemoryException oomex)
			{
				// Only out-of-memory is caught and turned into false; every other exception
				// propagates.
				_logger.LORVENIAFatal("ZWMBusinessService. Zu wenig Speicher. ", oomex);
			}

			return false;
		}

		/// <summary>
		/// Reads each setting by name, changes it and collects it, then saves the batch with a
		/// single EditRange call; a null result from EditRange throws. The whole step runs under
		/// the settings lock.
		/// </summary>
		private void SaveEinstellungenToDB(ZEProfilModel zEProfilModel)
		{
			if (zEProfilModel == null)
				throw new ArgumentNullException(nameof(zEProfilModel));

			var toSaves = new List<EinstellungModel>();

			lock (_LockUpdateEinstellungen)
			{
				var einstellungBookingWholeProfil = _EinstellungService.GetByName(EnumZTEinstellungNamen.BookingWholeProfil.ToString());
				// BookingWholeProfil is enabled exactly when the wildcard mode is WholeDay; any
				// other mode disables it.
				einstellungBookingWholeProfil.IsEnabled = zEProfilModel.BookingWildCardMode == ZEBookingWildCardModeEnum.WholeDay;
				toSaves.Add(einstellungBookingWholeProfil);

				var einstellungZTBookingRepeatedWarning = _EinstellungService.GetByName(EnumZTEinstellungNamen.BookingRepeatedWarning.ToString());
				einstellungZTBookingRepeatedWarning.IsEnabled = zEProfilModel.BookingRepeatedWarning;
				toSaves.Add(einstellungZTBookingRepeatedWarning);

				// Helpers that return null add nothing, so those settings keep their stored
				// values. The PIN length, PIN primary, display language and home message helpers
				// return null when the profile omits the value, while the others reset a missing
				// value to its default.
				AddIfNotNull(toSaves, SaveEinstellungBookingOkSecondsToDB(zEProfilModel.BookingOkSeconds));
				AddIfNotNull(toSaves, SaveEinstellungBookingRepeatedPreventSecondsToDB(zEProfilModel.BookingRepeatedPreventSeconds));
				AddIfNotNull(toSaves, SaveEinstellungBookingWildcardCategoryToDB(zEProfilModel.BookingWildCardCategory, zEProfilModel.BookingWildCardMode));
				AddIfNotNull(toSaves, SaveEinstellungServerZeitzoneToDB(zEProfilModel.ServerZeitzone));
				AddIfNotNull(toSaves, SaveEinstellungPinIdentifikationMinLengthToDB(zEProfilModel.PinIdentifikationMinLength));
				AddIfNotNull(toSaves, SaveEinstellungPinIdentifikationMaxLengthToDB(zEProfilModel.PinIdentifikationMaxLength));
				AddIfNotNull(toSaves, SaveEinstellungPinIdentifikationPrimaryToDB(zEProfilModel.PinIdentifikationPrimary));
				AddIfNotNull(toSaves, SaveEinstellungDisplayLanguageToDB(zEProfilModel.DisplayLanguage));
				AddIfNotNull(toSaves, SaveEinstellungHomeDisplayMessageToDB(zEProfilModel.HomeDisplayMessage));

				var result = _EinstellungService.EditRange(toSaves);
				if (result == null)
					throw new Exception("Einstellungen not saved.");
			}
		}

		/// <summary>
		/// Lets the batch skip settings whose helper chose to leave storage unchanged.
		/// </summary>
		private void AddIfNotNull(List<EinstellungModel> einstellungen, EinstellungModel? einstellung)
		{
			if (einstellung != null)
				einstellungen.Add(einstellung);
		}

		/// <summary>
		/// A null list keeps the stored booking actions, but an empty list reaches ReplaceAll and
		/// removes them all. Entries the mapper turns into null are skipped, and the final log
		/// counts the input entries, skipped ones included.
		/// </summary>
		private void SaveBuchungAktionenToDB(List<ZEBuchungAktionModel>? zEBuchungAktionModels)
		{
			if (zEBuchungAktionModels == null)
			{
				_logger.LORVENIAWarn("SaveBuchungAktionenToDB. Buchungaktionen null. Aktuelle Buchungaktion werden beibehalten");
				return;
			}

			lock (_LockUpdateBuchungaktionen)
			{
				var zTBuchungAktionModels = new List<ZTBuchungAktionModel>();
				foreach (var zEBuchungAktionModel in zEBuchungAktionModels)
				{
					var ztBuchungAktionModel = _Mapper.Map<ZTBuchungAktionModel>(zEBuchungAktionModel);
					if (ztBuchungAktionModel == null)
					{
						_logger.LORVENIAError("SaveBuchungAktionenToDB buchungAktionModel null. Ignoriere Buchungaktion '{0}'", null, zEBuchungAktionModel.Name);
						continue;
					}
					zTBuchungAktionModels.Add(ztBuchungAktionModel);
				}

				// Stores exactly the mapped list, replacing whatever booking actions were stored
				// before.
				_BuchungAktionService.ReplaceAll(zTBuchungAktionModels);
			}

			_logger.LORVENIADebug("SaveBuchungAktionenToDB {0} Buchungaktionen gespeichert.", zEBuchungAktionModels.Count.ToString());
		}

		/// <summary>
		/// A null profile or a null employee profile throws, while a null or empty employee list
		/// deletes every stored identity, unlike booking actions, where a null list keeps the
		/// stored ones.
		/// </summary>
		private void SaveMitarbeiterToDB(ZEProfilModel zEProfilModel)
		{
			if (zEProfilModel == null)
				throw new ArgumentNullException(nameof(zEProfilModel));

			if (zEProfilModel.ZEMitarbeiterProfil == null)
				throw new ArgumentNullException(nameof(zEProfilModel.ZEMitarbeiterProfil));

			lock (_LockUpdateMitarbeiter)
			{
				if (zEProfilModel.ZEMitarbeiterProfil.ZEMitarbeiter == null || zEProfilModel.ZEMitarbeiterProfil.ZEMitarbeiter.Count <= 0)
				{
					_MitarbeiterIdentityRepository.DeleteAll();
					_logger.LORVENIAInfo("SaveMitarbeiter. Keine Mitarbeiter vorhanden.");
					return;
				}

				// The mandant token is passed along with the list so the repository can store it
				// with the employees.
				_MitarbeiterIdentityRepository.ReplaceAll(zEProfilModel.ZEMitarbeiterProfil.ZEMitarbeiter, zEProfilModel.MandantToken);
			}
		}

		/// <summary>
		/// For example, a value of 5 stores Wert "5" and enables the setting, while null clears
		/// Wert and restores the setting's default enabled state.
		/// </summary>
		private EinstellungModel? SaveEinstellungBookingOkSecondsToDB(int? value)
		{
			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.BookingOkSeconds.ToString());

			if (value.HasValue)
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// Same rule as BookingOkSeconds: a number is stored and enabled, and null clears Wert and
		/// falls back to the default enabled state.
		/// </summary>
		private EinstellungModel? SaveEinstellungBookingRepeatedPreventSecondsToDB(int? value)
		{
			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.BookingRepeatedPreventSeconds.ToString());

			if (value.HasValue)
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// The category is stored only in WholeDay mode with a non-blank value. WholeDay with a
		/// blank string, or any other mode with a category, clears Wert and restores the default.
		/// </summary>
		private EinstellungModel? SaveEinstellungBookingWildcardCategoryToDB(string? value, ZEBookingWildCardModeEnum zEBookingWildCardMode)
		{
			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.BookingWildcardCategory.ToString());

			if (zEBookingWildCardMode == ZEBookingWildCardModeEnum.WholeDay && !string.IsNullOrWhiteSpace(value))
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// Only the enabled flag changes here; Wert is left untouched, and null restores the
		/// default enabled state.
		/// </summary>
		private EinstellungModel? SaveEinstellungBookingAutoOkToDB(bool? enabled)
		{
			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.BookingAutoOk.ToString());

			if (enabled.HasValue)
			{
				einstellung.IsEnabled = enabled.Value;
			}
			else
			{
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// A given zone id is resolved with TimeZoneInfo.FindSystemTimeZoneById, and the resolved
		/// Id is what gets stored. An id the system does not know is logged and reset to the
		/// default without stopping the rest of the profile save.
		/// </summary>
		private EinstellungModel? SaveEinstellungServerZeitzoneToDB(string? value)
		{
			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.ServerZeitzone.ToString());

			if (value != null)
			{
				try
				{
					var tiix = TimeZoneInfo.FindSystemTimeZoneById(value);
					_logger.LORVENIADebug("SaveEinstellungServerZeitzoneToDB: ZEProfil.ServerZeitzone '{0}' -> '{1}'", value, tiix.Id);
					einstellung.Wert = tiix.Id;
					einstellung.IsEnabled = true;
				}
				catch (Exception ex)
				{
					_logger.LORVENIAFatal("SaveEinstellungServerZeitzoneToDB: ZEProfil.ServerZeitzone '{0}'", ex, value);
					einstellung.Wert = null;
					einstellung.IsEnabled = einstellung.DefaultIsEnabled;
				}
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// Unlike booking actions, a null list clears the stored automatic modes. Entries the
		/// mapper turns into null are skipped, and the final count is the input count.
		/// </summary>
		private void SaveAutomatikmodusToDB(List<ZEAutomatikmodusModel>? zEAutomatikmodusModels)
		{
			lock (_LockUpdateAutomatikModus)
			{
				if (zEAutomatikmodusModels == null)
				{
					_logger.LORVENIADebug("SaveAutomatikmodusToDB. Automatikmodus-List null.");
					_AutomatikmodusService.ReplaceAll(new List<ZTAutomatikmodusModel>()); //clear data
					return;
				}

				var toSave = new List<ZTAutomatikmodusModel>();
				foreach (var zEAutomatikmodus in zEAutomatikmodusModels)
				{
					var ztAutomatikmodus = _Mapper.Map<ZTAutomatikmodusModel>(zEAutomatikmodus);
					if (ztAutomatikmodus == null)
					{
						_logger.LORVENIAError("SaveAutomatikmodusToDB AutomatikmodusModel null. Ignoriere Automatikmodus '{0}' Von '{1}' Bis '{2}'", null, zEAutomatikmodus.Automatikmodus.ToString(), zEAutomatikmodus.ZeitVon, zEAutomatikmodus.ZeitBis);
						continue;
					}
					toSave.Add(ztAutomatikmodus);
				}
				_AutomatikmodusService.ReplaceAll(toSave);
			}

			_logger.LORVENIADebug("SaveAutomatikmodusToDB {0} Automatikmodi gespeichert.", zEAutomatikmodusModels.Count.ToString());
		}

		/// <summary>
		/// Returns null when the profile has no value, so the stored minimum length is left as it
		/// is; otherwise the value is stored and enabled.
		/// </summary>
		private EinstellungModel? SaveEinstellungPinIdentifikationMinLengthToDB(int? value)
		{
			if (!value.HasValue)
				return null;

			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.PinIdentifikationMinLength.ToString());

			if (value.HasValue)
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// Same rule as the minimum length: a missing value leaves the stored maximum length
		/// unchanged.
		/// </summary>
		private EinstellungModel? SaveEinstellungPinIdentifikationMaxLengthToDB(int? value)
		{
			if (!value.HasValue)
				return null;

			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.PinIdentifikationMaxLength.ToString());
			if (value.HasValue)
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// The boolean goes into IsEnabled and Wert is not touched; a missing value returns null
		/// and leaves the stored setting as it is.
		/// </summary>
		private EinstellungModel? SaveEinstellungPinIdentifikationPrimaryToDB(bool? value)
		{
			if (!value.HasValue)
				return null;

			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.PinIdentifikationPrimary.ToString());

			if (value.HasValue)
			{
				einstellung.IsEnabled = value.Value;
			}
			else
			{
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}


		/// <summary>
		/// Only null leaves the stored language unchanged; an empty string is not null, so it is
		/// stored as Wert "" and the setting is enabled.
		/// </summary>
		private EinstellungModel? SaveEinstellungDisplayLanguageToDB(string? value)
		{
			if (value == null)
				return null;
			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.DisplayLanguage.ToString());

			if (value != null)
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// Same rule as the display language: null keeps the stored message, and any other string,
		/// empty included, is stored and enabled.
		/// </summary>
		private EinstellungModel? SaveEinstellungHomeDisplayMessageToDB(string? value)
		{
			if (value == null)
				return null;

			var einstellung = _EinstellungService.GetByName(EnumZTEinstellungNamen.HomeDisplayMessage.ToString());

			if (value != null)
			{
				einstellung.Wert = value.ToString();
				einstellung.IsEnabled = true;
			}
			else
			{
				einstellung.Wert = null;
				einstellung.IsEnabled = einstellung.DefaultIsEnabled;
			}

			return einstellung;
		}

		/// <summary>
		/// Laedt die Einstellungen.
		/// </summary>
		private void LoadEinstellungenFromDB()
		{
			// Settings are not cached in this class; reloading them is handed to the configuration
			// service.
			_ZTConfigurationBusinessService.Init();
		}

		/// <summary>
		/// Laedt die Mitarbeiter und deren Meldungen
		/// </summary>
		private void LoadMitarbeiterFromDB()
		{
			_logger.LORVENIADebug("LoadAllMitarbeiterIdentityModelsFromDB ...");
			// Employees and their messages come from the same repository, and a new lookup object
			// is built instead of changing the old one.
			var list = _MitarbeiterIdentityRepository.GetAll();
			_MessageModels = _MitarbeiterIdentityRepository.GetAllMessages();
			_MitarbeiterIdentityModelsObject = new MitarbeiterIdentityModels(list);
			_logger.LORVENIADebug("LoadAllMitarbeiterIdentityModelsFromDB Count={0}", _MitarbeiterIdentityModelsObject.Count.ToString());
		}

		/// <summary>
		/// Laedt Buchungsaktionen
		/// </summary>
		private void LoadBuchungAktionenFromDB()
		{
			_logger.LORVENIADebug("LoadBuchungAktionModelsFromDB ...");
			// The array from the service replaces the cache as a whole.
			_BuchungAktionen = _BuchungAktionService.GetAll();
			_logger.LORVENIADebug("LoadBuchungAktionModelsFromDB Count={0}", _BuchungAktionen.Length.ToString());
		}

		/// <summary>
		/// Laed Automatikmodus Alle ProfileModels
		/// </summary>
		private void LoadAutomatikmodusFromDB()
		{
			_logger.LORVENIADebug("LoadAutomatikmousFromDB ...");
			_Automatikmodi = _AutomatikmodusService.GetAll();
			_logger.LORVENIADebug("LoadAutomatikmousFromDB Count={0}", _Automatikmodi.Length.ToString());
		}

		private void LoadLastEventsFromDB()
		{
			_logger.LORVENIADebug("LoadLastEventsFromDB ...");
			lock (_LockLastEventModels)
			{
				// The list is swapped under the lock so no reader sees it while a lookup or update
				// is in progress.
				_LastEventModels = _LastEventService.GetAll();
			}
			_logger.LORVENIADebug("LoadLastEventsFromDB Count={0}", _LastEventModels.Count.ToString());
		}

		/// <summary>
		/// GetFilePath, fileinfo von custom und default logo
		/// </summary>
		private void LoadCorporateIdentityLogoFileInfo()
		{
			_logger.LORVENIADebug("LoadCorporateIdentityLogoFileInfo ...");
			// The handler decides between the custom logo and the default one, and its File may be
			// null.
			var fileInfo = _ZTCorporateIdentityLogoGetHandler.GetFilePath();
			_CorporateIdentityLogoFileInfo = fileInfo.File;

			_logger.LORVENIADebug("LoadCorporateIdentityLogoFileInfo Path '{0}'", _CorporateIdentityLogoFileInfo?.FullName);
		}

		/// <summary>
		/// LoadZEParameterFromDB, get all parameters and save all to the cache
		/// </summary>
		private void LoadZEParameterFromDB()
		{
			_logger.LORVENIADebug("LoadZEParameterFromDB ...");
			// A null result or a null list becomes an empty list, so GetAllZEParameters never
			// returns null after a load.
			var models = _ZEParameterGetHandler.GetAll()
				?.ZEParameters;
			if (models == null)
				models = new();

			_ZEParameterModels = models;

			_logger.LORVENIADebug("LoadZEParameterFromDB Count={0}", _ZEParameterModels.Count.ToString());
		}

		/// <summary>
		/// Erstellt ein Chache fuer die Verarbeitung auf dem F1000 und befuellt diesen.
		/// </summary>
		public void InitFingerprintCache()
		{
			_logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ZWMBusinessService), nameof(InitFingerprintCache));

			// Thrown before the try block, so a missing Setup reaches the caller instead of being
			// logged and swallowed.
			if (_HardwareAdapter == null)
				throw new ArgumentNullException("_HardwareAdapter Call Setup() to initialize");

			try
			{
				// Without a connected sensor no cache is built and the method returns quietly.
				if (!_HardwareAdapter.FingerprintIsSensorConnected())
				{
					_logger.LORVENIADebug("ZWMBusinessService.InitFingerprintCache Fingerprint not connected");
					return;
				}

				// The employee list comes from the in-memory cache, so the fingerprint cache
				// matches the last Init and not storage.
				var mitarbeiterIdentityModels = GetAll();
				_HardwareAdapter.FingerprintInitCache(mitarbeiterIdentityModels);
				_logger.LORVENIADebug("ZWMBusinessService.InitFingerprintCache completed");
				return;
			}
			catch (Exception ex)
			{
				// Adapter errors are logged and swallowed, so a failed cache build does not make a
				// profile update fail.
				_logger.LORVENIAFatal("ZWMBusinessService.InitFingerprintCache", ex);
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave {0}.{1} ...", nameof(ZWMBusinessService), nameof(InitFingerprintCache));
			}
		}

		/// <summary>
		/// Sucht einen Mitarbeiter anhand der Identmedium-Daten
		/// </summary>
		public MitarbeiterIdentityModel? GetMitarbeiterByIdentmedium(string identmediumData, ZEIdentmediumTypeEnum zEIdentmediumTypeEnum)
		{
			// Delegates to the current lookup object, which Deinit or LoadMitarbeiterFromDB always
			// set, so before Init this searches an empty set.
			return _MitarbeiterIdentityModelsObject.GetMitarbeiterByIdentmedium(identmediumData, zEIdentmediumTypeEnum);
		}

		/// <summary>
		/// Sucht einen Mitarbeiter anhand PersonToken
		/// </summary>
		public MitarbeiterIdentityModel? GetMitarbeiterByPersonToken(string personToken)
		{
			return _MitarbeiterIdentityModelsObject.GetMitarbeiterByPersonToken(personToken);
		}

		/// <summary>
		/// Liefert alle Mitarbeiter
		/// </summary>
		public MitarbeiterIdentityModel[] GetAll()
		{
			// Returns the identities held by the lookup object built at the last load.
			return _MitarbeiterIdentityModelsObject.MitarbeiterIdentities;
		}

		/// <summary>
		/// Anzahl der Mitarbeiter
		/// </summary>
		public int GetAnzahlMitarbeiter()
		{
			// Count of the cached employees, zero before Init.
			return _MitarbeiterIdentityModelsObject.Count;
		}

		/// <summary>
		/// Sucht alle Meldungen von Mitarbeiter
		/// </summary>
		/// <param name="refIdMitarbeiter"></param>
		/// <returns></returns>
		public ZTMessageModel[] GetAllMessageMitarbeiter(Guid refIdMitarbeiter)
		{
			// Guid.Empty is logged and answered with an empty array instead of searching.
			if (Guid.Empty == refIdMitarbeiter)
			{
				_logger.LORVENIAError("GetAllMessageMitarbeiter '{0}' null or empty", null, nameof(refIdMitarbeiter));
				return new ZTMessageModel[] { };
			}

			_logger.LORVENIADebug("GetAllMessageMitarbeiter MitarbeiterId='{0}' ...", refIdMitarbeiter.ToString());

			// Filters the cached messages, so messages stored after the last Init are not seen.
			return _MessageModels.Where(m => m.RefIdMitarbeiter == refIdMitarbeiter).ToArray();
		}

		/// <summary>
		/// Aktualisiert die Letzten Mitarbeiter Buchung in der Datenbank. Es wird nur die neuer Buchung gespeichert (Mark Day/Month Total)
		/// </summary>
		/// <exception cref="ArgumentNullException"></exception>
		public void UpdateLastEvent(ZTEventModel ztEventModel)
		{
			// A null event throws before the try block; anything failing after it, in mapping or
			// in the update, is logged and swallowed.
			if (ztEventModel == null)
				throw new ArgumentNullException(nameof(ztEventModel));

			try
			{
				var newLastEventModel = _Mapper.Map<ZTLastEventModel>(ztEventModel);
				// The person token takes precedence; only without it is the identmedium token
				// used, and then always with the transponder type. If both are blank,
				// UpdateLastEventV2 logs a warning and stores nothing.
				if (!string.IsNullOrWhiteSpace(ztEventModel.PersonToken))
				{
					newLastEventModel.IdentityToken = ztEventModel.PersonToken;
					newLastEventModel.IdentityTokenType = IdentityTypeEnum.PersonToken;
				}
				else
				{
					newLastEventModel.IdentityToken = ztEventModel.IdentmediumToken;
					newLastEventModel.IdentityTokenType = IdentityTypeEnum.IdentmediumTokenTransponder;
				}

				UpdateLastEventV2(newLastEventModel);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("UpdateLetzteMitarbeiterBuchung", ex);
			}
		}

		/// <summary>
		/// Liefert alle Buchungtyp
		/// </summary>
		/// <returns></returns>
		public ZTBuchungAktionModel[] GetAllBuchungAktionen()
		{
			// The cached array, empty before Init.
			return _BuchungAktionen;
		}

		/// <summary>
		/// Berechnet den aktiven ZTAutomatikmodusModel
		/// </summary>
		public ZTAutomatikmodusModel? GetActiveAutomatikmodi()
		{
			// Uses local time. Modes of type None are dropped; a mode without weekdays matches
			// every day, and otherwise today's flag must be set in its bitmask. The first mode by
			// start time, then end time, whose range ZeitVon <= now < ZeitBis holds on the time of
			// day alone wins.
			var nowDate = DateTimeOffset.Now;
			var nowTime = nowDate.TimeOfDay;
			var nowWochentag = CreateZEAutomatikmodusWochentag(nowDate.DayOfWeek);

			// Example on a Monday at 08:30 with modes from 07:00 to 09:00 and from 08:00 to 12:00:
			// both contain 08:30, so the one starting at 07:00 is returned. A range whose end is
			// at or before its start, such as 22:00 to 06:00, can never match.
			return _Automatikmodi
				.Where(a => a.Type != ZEAutomatikmodusEnum.None)
				.Where(a => !a.Wochentage.HasValue || ((a.Wochentage.Value & nowWochentag) == nowWochentag))
				.OrderBy(a => a.ZeitVon.TimeOfDay)
				.ThenBy(a => a.ZeitBis.TimeOfDay)
				.Where(a => a.ZeitVon.TimeOfDay.CompareTo(nowTime) <= 0 && a.ZeitBis.TimeOfDay.CompareTo(nowTime) > 0)
				.FirstOrDefault();
		}

		/// <summary>
		/// Turns DayOfWeek into the single flag used by the Wochentage bitmask; the default arm can
		/// only be reached by a value cast outside the seven days.
		/// </summary>
		private ZEAutomatikmodusWochentagEnum CreateZEAutomatikmodusWochentag(DayOfWeek dayOfWeek)
		{
			return dayOfWeek switch
			{
				DayOfWeek.Monday => ZEAutomatikmodusWochentagEnum.Monday,
				DayOfWeek.Tuesday => ZEAutomatikmodusWochentagEnum.Tuesday,
				DayOfWeek.Wednesday => ZEAutomatikmodusWochentagEnum.Wednesday,
				DayOfWeek.Thursday => ZEAutomatikmodusWochentagEnum.Thursday,
				DayOfWeek.Friday => ZEAutomatikmodusWochentagEnum.Friday,
				DayOfWeek.Saturday => ZEAutomatikmodusWochentagEnum.Saturday,
				DayOfWeek.Sunday => ZEAutomatikmodusWochentagEnum.Sunday,
				_ => throw new NotSupportedException($"Wochentag '{dayOfWeek}' wird nicht unterstuetzt."),
			};
		}

		/// <summary>
		/// Liefert die Information vom CustomCILogo oder das Default CILogo, wenn nicht vorhanden
		/// </summary>
		public FileInfo? GetCorporateIdentityLogoFileInfo()
		{
			// Set by LoadCorporateIdentityLogoFileInfo, and null after Deinit or when the handler
			// has no file.
			return _CorporateIdentityLogoFileInfo;
		}

		/// <summary>
		/// Liefert alle ZE-Parameter
		/// </summary>
		public List<ZEParameterModel> GetAllZEParameters()
		{
			// Returns the cached list itself, not a copy.
			return _ZEParameterModels;
		}

		/// <summary>
		/// Liefert den letzte HWE Mitarbeiterbuchung
		/// </summary>
		public ZTLastEventModel? GetLastEvent(string identityToken, IdentityTypeEnum identityType)
		{
			// A blank token is logged and answered with null without taking the lock.
			if (string.IsNullOrWhiteSpace(identityToken))
			{
				_logger.LORVENIAError("GetLastEvent '{0}' null or empty", null, nameof(identityToken));
				return null;
			}

			ZTLastEventModel? lastEventModel;

			lock (_LockLastEventModels)
			{
				// The token is matched without regard to case and the token type must be equal;
				// because UpdateLastEventV2 keeps one entry per token and type, the first match is
				// the only one it adds.
				lastEventModel = _LastEventModels.FirstOrDefault(e => e.IdentityToken.Equals(identityToken, StringComparison.OrdinalIgnoreCase) && e.IdentityTokenType == identityType);
			}

			if (lastEventModel == null)
			{
				_logger.LORVENIADebug("GetLastEvent LastEvent not found. IdentityToken '{0}' IdentityType '{1}'", identityToken, identityType.ToString());
				return null;
			}

			return lastEventModel;
		}

		/// <summary>
		/// Aktualisiert die Letzte Mitarbeiter Buchung in die Cache, sofern die Buchungszeit aktueller als die vorhandene ist.
		/// </summary>
		private void UpdateLastEventV2(ZTLastEventModel newLastEventModel)
		{
			// Storage is written first through AddOrEdit; a null result ends the call without
			// touching the cache, and only a stored event goes on to the cache step.
			if (string.IsNullOrWhiteSpace(newLastEventModel.IdentityToken))
			{
				_logger.LORVENIAWarn("UpdateLastEventV2 LastEventModel.IdentityToken null/empty");
				return;
			}

			if (_LastEventService.AddOrEdit(newLastEventModel) == null)
			{
				_logger.LORVENIADebug("UpdateLastEventV2 IdentityToken '{0}' IdentityType '{1}' Zeitstempel '{2}' BuchungTyp '{3}' ignored",
					newLastEventModel.IdentityToken,
					newLastEventModel.IdentityTokenType.ToString(),
					newLastEventModel.Zeitstempel.ToString(),
					newLastEventModel.BuchungTyp.ToString()
				);
				return;
			}

			// The action stays empty when the cached entry is as new as or newer than the incoming
			// one, and the log line then shows an empty action.
			string action = string.Empty;

			lock (_LockLastEventModels)
			{
				// The cached entry is found with the same rule GetLastEvent uses: token without
				// regard to case, token type equal.
				var index = _LastEventModels.FindIndex(m => m.IdentityToken.Equals(newLastEventModel.IdentityToken, StringComparison.OrdinalIgnoreCase) && m.IdentityTokenType == newLastEventModel.IdentityTokenType);

				_logger.LORVENIATraceFormat("UpdateLastEventV2 IdentityToken '{0}' IdentityType '{1}' FoundListIndex '{2}'",
					newLastEventModel.IdentityToken,
					newLastEventModel.IdentityTokenType.ToString(),
					index.ToString()
				);

				// A missing entry is added. An existing one is replaced only if its timestamp is
				// strictly older: a cached 08:00 is replaced by 08:05 but kept when another 08:00
				// arrives.
				if (index < 0)
				{
					_LastEventModels.Add(newLastEventModel);
					action = "added";
				}
				else if (_LastEventModels[index].Zeitstempel.CompareTo(newLastEventModel.Zeitstempel) < 0)
				{
					_LastEventModels[index] = newLastEventModel;
					action = "updated";
				}
			}

			_logger.LORVENIADebug("UpdateLastEventV2 LetzteBuchung {0}: Zeitstempel '{1}' IdentityToken '{2}' IdentityType '{3}' BuchungTyp '{4}'"
				, action
				, newLastEventModel.Zeitstempel.ToString()
				, newLastEventModel.IdentityToken
				, newLastEventModel.IdentityTokenType.ToString()
				, newLastEventModel.BuchungTyp.ToString());
		}

		/// <summary>
		/// Prueft die Signatur des ZEProfils gemaess dem eingestellten Signierungs-Modus.
		/// </summary>
		/// <exception cref="RENBETIX.Core.BusinessLayerException">Wird geworfen wenn Signing Check oder file-content fehlschalgen</exception>
		private byte[] Verify(byte[] xmlZEProfilAsByteArray, bool isSigned)
		{
			if (xmlZEProfilAsByteArray == null)
				throw new ArgumentNullException(nameof(xmlZEProfilAsByteArray));

			// Signing settings for the ZEProfil scope must exist; without them no upload is
			// accepted in any mode.
			var profilSigningModel = _ProfilSignierungGetHandler.GetByScope(ProfilSignierungScopeEnum.ZEProfil);
			if (profilSigningModel == null)
			{
				throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_PublicKeySettingMissing);
			}

			// An unsigned upload is rejected whenever the mode is anything but None.
			if (!isSigned && profilSigningModel.Mode != ProfilSignierungModeEnum.None)
			{
				throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_UploadedFileNotSigned);
			}

			// Mode None accepts only unsigned uploads and passes the bytes through unchanged.
			if (profilSigningModel.Mode == ProfilSignierungModeEnum.None)
			{
				if (isSigned)
				{
					throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_UploadedFileSigned);
				}
				return xmlZEProfilAsByteArray;
			}
			else if (profilSigningModel.Mode == ProfilSignierungModeEnum.Manual)
			{
				// Manual mode needs a stored key and never downloads one; a failed check throws.
				if (string.IsNullOrWhiteSpace(profilSigningModel.Key))
				{
					throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_PublicKeyMissing);
				}

				var rsaResult = VerifyBuffer(xmlZEProfilAsByteArray, profilSigningModel.Key);
				if (!rsaResult.Status)
				{
					_logger.LORVENIAError("ZWMBusinessService. Verify Signing failed. Signing-Mode Manual");
					throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_VerifyKeyFailed);
				}

				// The buffer from the verification result is returned, and it is this buffer that
				// UpdateZEProfil parses and writes to the file.
				return rsaResult.BufferData;
			}
			else if (profilSigningModel.Mode == ProfilSignierungModeEnum.Automatic)
			{
				// Automatic mode may replace the stored key; see VerifyBufferWithDownload.
				var result = VerifyBufferWithDownload(xmlZEProfilAsByteArray, profilSigningModel);

				if (!result.Status)
				{
					_logger.LORVENIAError("ZWMBusinessService. Verify Signing failed. Signing-Mode Automatic");
					throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_VerifyKeyFailed);
				}

				return result.BufferData;
			}
			// Reached only for a mode value other than the three handled above.
			throw new BusinessLayerException("Verify failed. Signind-Mode not supported");
		}

		/// <summary>
		/// Verify buffer with key
		/// </summary>
		private VerifyResultModel VerifyBuffer(byte[] xmlZEProfilAsByteArray, string rsaKey)
		{
			// Starts as failed, so an exception inside RSASigningService becomes a logged failure
			// instead of reaching the caller.
			var result = new VerifyResultModel { Status = false };

			try
			{
				result = RSASigningService.VerifyBuffer(rsaKey, xmlZEProfilAsByteArray);
				_logger.LORVENIADebug("ZWMBusinessService. RSA-VerifyBuffer Result={0}", result.Status.ToString());
			}
			catch (Exception ex)
			{
				_logger.LORVENIAError("ZWMBusinessService. RSASigningService.VerifyBuffer failed", ex);
			}
			return result;
		}

		/// <summary>
		/// Prueft die Signatur des Buffers mit dem gespeicherten Key. Verifiziert dieser nicht, wird der aktuelle
		/// oeffentliche Schluessel vom Management heruntergeladen, geprueft und gespeichert.
		/// </summary>
		private VerifyResultModel VerifyBufferWithDownload(byte[] xmlZEProfilAsByteArray, ProfilSignierungModel keyRsaModel)
		{
			VerifyResultModel result;

			// A blank stored key skips the first check and goes straight to the download.
			if (!string.IsNullOrWhiteSpace(keyRsaModel.Key))
			{
				result = VerifyBuffer(xmlZEProfilAsByteArray, keyRsaModel.Key);
				if (result.Status)
					return result;
				else
					_logger.LORVENIAWarn("Verify failed. Public Signing-Key invalid. Try download new key ...");
			}

			// A stored key that is absent or fails is replaced by the key downloaded from the management
			// server; the download throws a BusinessLayerException when the device cannot reach it.
			PublicRsaKeyModel? publicRsaKeyModel = _ZKMPublicRsaKeyGetHandler.Get();
			// Covers both a null model and a model with a blank key.
			if (string.IsNullOrWhiteSpace(publicRsaKeyModel?.RsaKey))
			{
				throw new BusinessLayerException("Public Signing-Key is missing");
			}

			// The downloaded key must verify this same buffer; otherwise the call throws and the
			// stored key is not changed.
			result = VerifyBuffer(xmlZEProfilAsByteArray, publicRsaKeyModel.RsaKey);
			if (!result.Status)
			{
				throw new BusinessLayerException(ZTResourceModelText.ZWMBusinessService_VerifyBuffer_Error_VerifyKeyFailed);
			}

			// The caller's signing model is changed in place and saved only after a successful
			// check, together with the key's source and time.
			keyRsaModel.Key = publicRsaKeyModel.RsaKey;
			keyRsaModel.LastKeySource = publicRsaKeyModel.Source;
			keyRsaModel.LastKeyUpdate = publicRsaKeyModel.Datetime;

			_ProfilSignierungEditHandler.Edit(keyRsaModel);

			_logger.LORVENIAInfo("ZWMBusinessService. Public Signing-Key downloaded and updated successful");
			return result;
		}

		/// <summary>
		/// Schreibt die message in den Applikations-Log
		/// </summary>
		private void LogMessages(List<ZEValidationMessageModel> allMessages)
		{
			// Messages are logged by level, first all errors, then all warnings, then all infos,
			// so [Info a, Error b] logs b before a; messages of any other level are not logged.
			allMessages.FindAll(m => m.Level == ZEValidationMessageLevelEnum.Error).ForEach(m => _logger.Error(m.Message));
			allMessages.FindAll(m => m.Level == ZEValidationMessageLevelEnum.Warn).ForEach(m => _logger.Warn(m.Message));
			allMessages.FindAll(m => m.Level == ZEValidationMessageLevelEnum.Info).ForEach(m => _logger.Info(m.Message));
		}

		/// <summary>
		/// Reads the profile file last written by UpdateZEProfil.
		/// </summary>
		public byte[] GetZEProfileXmlFileContent()
		{
			return _ZEProfilXmlFileService.ReadFile();
		}

		public bool ExistsZEProfileXmlFile()
		{
			return _ZEProfilXmlFileService.ExistsFile();
		}

		/// <summary>
		/// WARNING: Diese Methode ersetzt das ZEProfil
		/// Spielt Werkseinstellungen ein und reinitialsiiert ProfilService
		/// </summary>
		/// <returns></returns>
		public bool RestoreFactoryDefault()
		{
			// The factory file is passed as unsigned, so Verify lets it through only when the
			// signing mode is None; in other modes the BusinessLayerException leaves this method
			// before the last events are cleared.
			var xmlZEProfilAsByteArray = _ZEProfilXmlFileService.ReadFactoryDefaultFile();
			var result = UpdateZEProfil(xmlZEProfilAsByteArray, DateTimeOffset.MinValue);

			try
			{
				// Last events are cleared in storage and then reloaded, leaving the cache empty;
				// if this fails the method returns false even when the profile itself was applied.
				_LastEventService.DeleteAll();
				LoadLastEventsFromDB();
			}
			catch (Exception ex)
			{
				result = false;
				_logger.LORVENIAFatal("ZWMBusinessService.RestoreFactoryDefault DeleteAll LastEvents", ex);
			}

			return result;
		}

		private void AddDeviceName(ZEProfilModel zEProfilModel)
		{
			if (zEProfilModel == null)
				throw new ArgumentNullException(nameof(zEProfilModel));

			// Name and location from the profile are written to the system service's record of
			// this device.
			_SystemService.EditZT(zEProfilModel.Name, zEProfilModel.Standort);
		}

		private void SaveCorporateDesignToDB(ZECorporateDesignModel zECorporateDesignModel)
		{
			// The trace runs before the null check, so a null model is logged and then rejected.
			_logger.LORVENIATraceFormat("Enter {0}.{1}  '{2}' ...", nameof(ZWMBusinessService), nameof(SaveCorporateDesignToDB), zECorporateDesignModel);

			if (zECorporateDesignModel == null)
				throw new ArgumentNullException(nameof(zECorporateDesignModel));

			try
			{
				var model = new UserInterfaceStyleParameterEditByCorporateDesignRequestModel();

				// Each color is handled on its own: deactivated or blank gives null. For example,
				// an activated design with a primary color and a blank secondary color stores the
				// primary color and null for the secondary.
				if (!zECorporateDesignModel.IsActivated || string.IsNullOrWhiteSpace(zECorporateDesignModel.PrimaryColor))
					model.PrimaryColorCD = null;
				else
					model.PrimaryColorCD = zECorporateDesignModel.PrimaryColor;

				if (!zECorporateDesignModel.IsActivated || string.IsNullOrWhiteSpace(zECorporateDesignModel.SecondaryColor))
					model.SecondaryColorCD = null;
				else
					model.SecondaryColorCD = zECorporateDesignModel.SecondaryColor;

				lock (_LockUpdateCorporateDesign)
				{
					_logger.LORVENIADebug("ZWMBusinessService.SaveCorporateDesignToDB CorporateDesign IsActivated '{0}' PrimaryColor '{1}' SecondaryColor {2} ...", zECorporateDesignModel.IsActivated.ToString(), model.PrimaryColorCD, model.SecondaryColorCD);
					// Both colors go to the style service in one call, under the corporate design
					// lock.
					_UserInterfaceStyleParameterService.EditByCorporateDesign(model);
				}
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave {0}.{1} '{2}'", nameof(ZWMBusinessService), nameof(SaveCorporateDesignToDB), zECorporateDesignModel);
			}
		}

		private void SaveCorporateIdentity(ZECorporateIdentityModel zECorporateIdentityModel)
		{
			_logger.LORVENIATraceFormat("Enter {0}.{1} '{2}' ...", nameof(ZWMBusinessService), nameof(SaveCorporateIdentity), zECorporateIdentityModel);
			if (zECorporateIdentityModel == null)
				throw new ArgumentNullException(nameof(zECorporateIdentityModel));

			try
			{
				// A deactivated identity or an empty logo deletes the custom logo instead of
				// saving one.
				if (!zECorporateIdentityModel.IsActivated || string.IsNullOrWhiteSpace(zECorporateIdentityModel.LogoKaroBase64))
				{
					_ZTCorporateIdentityLogoDeleteHandler.DeleteCustomCILogo(true);
					return;
				}

				var req = new ZTCorporateIdentityLogoSaveBase64RequestModel()
				{
					FileContentBase64 = zECorporateIdentityModel.LogoKaroBase64
				};
				// The base64 logo content is handed to the save handler unchanged.
				_ZTCorporateIdentityLogoSaveHandler.SaveBase64CustomCILogo(req);
			}
			finally
			{
				//Update CorporateIdentity Logo
				LoadCorporateIdentityLogoFileInfo();

				_logger.LORVENIATraceFormat("Leave {0}.{1} '{2}'", nameof(ZWMBusinessService), nameof(SaveCorporateIdentity), zECorporateIdentityModel);
			}
		}

		public async Task ProcessDataHubEventNotificationAsync(List<string> personTokens)
		{
			// Computed before the try so the leave trace in finally can use it.
			var logPersontokens = string.Empty;
			if (personTokens != null)
				logPersontokens = string.Join(",", personTokens);
			_logger.LORVENIATraceFormat("Enter ProcessDataHubEventNotificationAsync PersonTokens '{0}' ...", logPersontokens);

			try
			{
				// Nothing is fetched for a null or empty token list.
				if (personTokens == null || personTokens.Count <= 0)
				{
					_logger.LORVENIADebug("ZWMBusinessService.ProcessDataHubEventNotification personTokens null or empty.");
					return;
				}

				// After construction this object is set, so the check guards against a missing
				// identities array.
				if (_MitarbeiterIdentityModelsObject?.MitarbeiterIdentities == null)
				{
					_logger.LORVENIAError("ZWMBusinessService.ProcessDataHubEventNotification MitarbeiterIdentities null");
					return;
				}

				// A setting that does not exist counts as enabled; only an existing, disabled
				// setting stops processing.
				var einstellung = _EinstellungService.GetByName(EnumEinstellungNamen.DataHubEventNotification.ToString());
				if (einstellung != null && !einstellung.IsEnabled)
				{
					_logger.LORVENIAInfo("ZWMBusinessService.ProcessDataHubEventNotification '{0}' disabled", EnumEinstellungNamen.DataHubEventNotification.ToString());
					return;
				}

				_logger.LORVENIADebug("ZWMBusinessService.ProcessDataHubEventNotification ...");

				//WebApp-Url laden
				var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
				// An unregistered device has no web app connection, so nothing is requested.
				if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.None)
				{
					_logger.LORVENIAWarn("ZWMBusinessService.ProcessDataHubEventNotification device not registered");
					return;
				}

				//Gebe verarbeite persontokens zurueck, die auf ZM vorhanden sind.
				var filteredPersonTokens = personTokens.Where(p => _MitarbeiterIdentityModelsObject.MitarbeiterIdentities.Any(m => string.Equals(p, m?.Mitarbeiter?.PersonToken, StringComparison.OrdinalIgnoreCase))).ToList();
				if (filteredPersonTokens == null || filteredPersonTokens.Count <= 0)
				{
					_logger.LORVENIADebug("ZWMBusinessService.ProcessDataHubEventNotification no persontokens found in MitarbeiterIdentities for this device");
					return;
				}

				// A null authentication model ends processing without a log entry.
				var authenticationModel = _DeviceAuthenticationService.GetAuthenticationModel(registerDeviceModel, false);
				if (authenticationModel == null)
					return;

				var dataHubWebAppModel = authenticationModel.DataHubWebApp;
				if (string.IsNullOrWhiteSpace(dataHubWebAppModel?.ConnectionUrl))
				{
					_logger.LORVENIAError("ZWMBusinessService.ProcessDataHubEventNotification DataHubWebAppUrl null or empty");
					return;
				}

				// Handled request errors come back as null, so a failed fetch ends here without
				// throwing.
				var bookingHistoryModels = await GetLastBookingsAsync(authenticationModel.AuthPrincipalModel, filteredPersonTokens, dataHubWebAppModel.ConnectionUrl).ConfigureAwait(false);
				if (bookingHistoryModels == null)
				{
					_logger.LORVENIADebug("ZWMBusinessService.ProcessDataHubEventNotification bookingHistoryModels null");
					return;
				}

				foreach (var bookingHistoryModel in bookingHistoryModels)
				{
					_logger.LORVENIATraceFormat("ZWMBusinessService.ProcessDataHubEventNotification BookingHistoryModel PersonToken '{0}' BuchungType '{1}' Buchungzeit '{2}' Kind '{3}'"
						, bookingHistoryModel.PersonToken
						, bookingHistoryModel.Typ.ToString()
						, bookingHistoryModel.Zeitstempel.ToString()
						, bookingHistoryModel.Zeitstempel.Kind.ToString());

					// Each booking is mapped and merged like a local event, so storage is offered
					// every booking and the cache keeps only entries newer than the ones it
					// already holds.
					var lastEvent = _Mapper.Map<ZTLastEventModel>(bookingHistoryModel);

					UpdateLastEventV2(lastEvent);

					_logger.LORVENIATraceFormat("ZWMBusinessService.ProcessDataHubEventNotification PersonToken '{0}' BuchungType '{1}' Buchungzeit '{2}'"
						, lastEvent.IdentityToken
						, lastEvent.BuchungTyp.ToString()
						, lastEvent.Zeitstempel.ToString());
				}
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave ProcessDataHubEventNotificationAsync PersonTokens '{0}'", logPersontokens);
			}
		}

		/// <summary>
		/// Hole die letzte Bookings vom DataHub
		/// Search von jetzt -12 Stunden
		/// </summary>
		private async Task<BookingHistoryModel[]?> GetLastBookingsAsync(AuthPrincipalModel authPrincipalModel, List<string> personTokens, string dataHubWebAppUrl)
		{
			// These checks run before the try block, so they reach the caller instead of being
			// logged as errors.
			if (authPrincipalModel == null)
				throw new ArgumentNullException(nameof(authPrincipalModel));
			if (personTokens == null)
				throw new ArgumentNullException(nameof(personTokens));
			if (string.IsNullOrWhiteSpace(dataHubWebAppUrl))
				throw new ArgumentNullException(nameof(dataHubWebAppUrl));

			try
			{
				//DataHubApi expects a non-trailing URL (for nginx cache key)
				if (dataHubWebAppUrl.EndsWith("/"))
					dataHubWebAppUrl = dataHubWebAppUrl.Remove(dataHubWebAppUrl.Length - 1);

				// The booking search looks back 12 hours and is passed to the client as a
				// TimeSpan.
				var searcLastBooking = TimeSpan.FromHours(12);
				_logger.LORVENIADebug("ZWMBusinessService.GetLastBookingsAsync DataHubWebApp '{0}' MandantToken '{1}' searcLastBooking '{2}' IsJwt '{3}' ...", dataHubWebAppUrl, authPrincipalModel.MandantToken, searcLastBooking.ToString(), authPrincipalModel.IsJWT.ToString());

				// The registration is read again here to choose the client type and the
				// certificate check setting.
				var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();

				BookingHistoryModel[]? bookingHistoryModels;
				// State Service uses the TService client, and every other state uses the IDM
				// client; the caller has already excluded None.
				if (registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Service)
				{
					bookingHistoryModels = await GetLastBookingsTServiceDataHub(authPrincipalModel, personTokens, dataHubWebAppUrl, searcLastBooking, registerDeviceModel.IsActiveDisabledSslCertificateValidation).ConfigureAwait(false);
				}
				else
				{
					bookingHistoryModels = await GetLastBookingsIdmDataHub(authPrincipalModel, personTokens, dataHubWebAppUrl, searcLastBooking, registerDeviceModel.IsActiveDisabledSslCertificateValidation).ConfigureAwait(false);
				}

				_logger.LORVENIADebug("ZWMBusinessService.GetLastBookingsAsync Received '{0}' BookingHistoryModels", bookingHistoryModels?.Length.ToString());
				return bookingHistoryModels;
			}
			catch (UnauthorizedAccessException uaae)
			{
				// Raised by the helpers for HTTP 401 and logged as fatal; like the other handled
				// errors it yields null.
				_logger.LORVENIAFatal("ZWMBusinessService.GetLastBookingsAsync", uaae);
			}
			catch (DataHubApiException dhae) when (IsTransientDataHubException(dhae))
			{
				// Timeouts, rate limits and server errors are logged only as warnings; any other
				// DataHubApiException falls to the general catch below and is logged as fatal.
				_logger.LORVENIAWarn("ZWMBusinessService.GetLastBookingsAsync transient DataHub error. StatusCode '{0}' Message '{1}'", dhae.StatusCode.ToString(), dhae.Message);
			}
			catch (HttpRequestException httpEx)
			{
				_logger.LORVENIAWarn("ZWMBusinessService.GetLastBookingsAsync HTTP request failed. Message '{0}'", httpEx.Message);
			}
			catch (TaskCanceledException tex)
			{
				_logger.LORVENIAWarn("ZWMBusinessService.GetLastBookingsAsync HTTP request canceled or timed out. Message '{0}'", tex.Message);
			}
			catch (Exception e)
			{
				_logger.LORVENIAFatal("ZWMBusinessService.GetLastBookingsAsync", e);
			}
			// Every handled error ends with null, which the caller treats as having no bookings.
			return null;
		}

		/// <summary>
		/// Transient means 408, 429 or any status from 500 up, so 503 counts and 404 does not; a
		/// null exception is not transient.
		/// </summary>
		private static bool IsTransientDataHubException(DataHubApiException exception)
		{
			if (exception == null)
				return false;

			return exception.StatusCode == HttpStatusCode.RequestTimeout
				|| exception.StatusCode == HttpStatusCode.TooManyRequests
				|| (int)exception.StatusCode >= 500;
		}

		/// <summary>
		/// Tries the V2 endpoint first and falls back to the V1 endpoint on 404. A 401 from either
		/// becomes UnauthorizedAccessException; the fallback needs its own inner catch because the
		/// outer 401 clause does not catch exceptions thrown inside a sibling catch block.
		/// </summary>
		private async Task<BookingHistoryModel[]?> GetLastBookingsIdmDataHub(AuthPrincipalModel authPrincipalModel, List<string> personTokens, string dataHubWebAppUrl, TimeSpan searchLastBooking, bool isDisabledSslCertificateValidation)
		{
			string? logPersontokens = null;
			if (personTokens != null)
				logPersontokens = string.Join(",", personTokens);
			_logger.LORVENIATraceFormat("Enter GetLastBookingsIdmDataHub PersonTokens '{0}' dataHubWebAppUrl '{1}' searchLastBooking '{2}'", logPersontokens, dataHubWebAppUrl, searchLastBooking);
			try
			{
				// The client is built for the given address and identity, with certificate
				// checking off when the registration says so.
				var client = _IdmClientFactoryService.CreateDataHubWebAppClient(dataHubWebAppUrl, authPrincipalModel, isDisabledSslCertificateValidation);
				try
				{
					return await client.GetLastBookingsV2Async(authPrincipalModel.MandantToken, searchLastBooking, personTokens).ConfigureAwait(false);
				}
				catch (DataHubApiException dhex) when (dhex.StatusCode == HttpStatusCode.NotFound)
				{
					//Fallback DataHubV1
					_logger.Warn($"{ModelTextBaseService._Warn_Message_DataHub_UpdateRequired} Url '{dataHubWebAppUrl}' HttpStatusCode='{(int)HttpStatusCode.NotFound}' GetLastBookingsV2Async");

					try
					{
						return await client.GetLastBookingsAsync(authPrincipalModel.MandantToken, searchLastBooking, personTokens).ConfigureAwait(false);
					}
					catch (DataHubApiException dhex2) when (dhex2.StatusCode == HttpStatusCode.Unauthorized)
					{
						throw new UnauthorizedAccessException("DataHubWebApp-Url: " + dataHubWebAppUrl, dhex2);
					}
				}
				catch (DataHubApiException dhex3) when (dhex3.StatusCode == HttpStatusCode.Unauthorized)
				{
					throw new UnauthorizedAccessException("DataHubWebApp-Url: " + dataHubWebAppUrl, dhex3);
				}
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave GetLastBookingsIdmDataHub PersonTokens '{0}' dataHubWebAppUrl '{1}' searchLastBooking '{2}'", logPersontokens, dataHubWebAppUrl, searchLastBooking);
			}
		}

		/// <summary>
		/// Same V2, V1 fallback and 401 handling as GetLastBookingsIdmDataHub; only the client the
		/// factory creates differs.
		/// </summary>
		private async Task<BookingHistoryModel[]?> GetLastBookingsTServiceDataHub(AuthPrincipalModel authPrincipalModel, List<string> personTokens, string dataHubWebAppUrl, TimeSpan searchLastBooking, bool isDisabledSslCertificateValidation)
		{
			string? logPersontokens = null;
			if (personTokens != null)
				logPersontokens = string.Join(",", personTokens);
			_logger.LORVENIATraceFormat("Enter GetLastBookingsTServiceDataHub PersonTokens '{0}' dataHubWebAppUrl '{1}' searchLastBooking '{2}'", logPersontokens, dataHubWebAppUrl, searchLastBooking);
			try
			{
				var client = _IdmClientFactoryService.CreateDataHubWebAppTServiceClient(dataHubWebAppUrl, authPrincipalModel, isDisabledSslCertificateValidation);
				try
				{
					return await client.GetLastBookingsV2Async(authPrincipalModel.MandantToken, searchLastBooking, personTokens).ConfigureAwait(false);
				}
				catch (DataHubApiException dhex) when (dhex.StatusCode == HttpStatusCode.NotFound)
				{
					//Fallback DataHubV1
					_logger.Warn($"{ModelTextBaseService._Warn_Message_DataHub_UpdateRequired} Url '{dataHubWebAppUrl}' HttpStatusCode='{(int)HttpStatusCode.NotFound}' GetLastBookingsV2Async");

					try
					{
						return await client.GetLastBookingsAsync(authPrincipalModel.MandantToken, searchLastBooking, personTokens).ConfigureAwait(false);
					}
					catch (DataHubApiException dhex2) when (dhex2.StatusCode == HttpStatusCode.Unauthorized)
					{
						throw new UnauthorizedAccessException("DataHubWebApp-Url: " + dataHubWebAppUrl, dhex2);
					}
				}
				catch (DataHubApiException dhex3) when (dhex3.StatusCode == HttpStatusCode.Unauthorized)
				{
					throw new UnauthorizedAccessException("DataHubWebApp-Url: " + dataHubWebAppUrl, dhex3);
				}
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave GetLastBookingsTServiceDataHub PersonTokens '{0}' dataHubWebAppUrl '{1}' searchLastBooking '{2}'", logPersontokens, dataHubWebAppUrl, searchLastBooking);
			}
		}

		/// <summary>
		/// Each key and value becomes one parameter model, and a null dictionary becomes an empty
		/// list, so ReplaceAll then removes every stored parameter.
		/// </summary>
		private void SaveZEParametersToDB(Dictionary<string, string> zeParametersDictionary)
		{
			_logger.LORVENIATraceFormat("Enter {0}.{1}  '{2}' ...", nameof(ZWMBusinessService), nameof(SaveZEParametersToDB), zeParametersDictionary);
			try
			{
				lock (_LockUpdateZEParameters)
				{
					var zeParameterSaveAllRequestModel = new ZEParameterSaveAllRequestModel()
					{
						ZEParameters = zeParametersDictionary
							?.Select(kvp => new ZEParameterModel { Key = kvp.Key, Value = kvp.Value })
							.ToList() ?? new List<ZEParameterModel>()
					};
					_ZEParameterSaveHandler.ReplaceAll(zeParameterSaveAllRequestModel);
				}
			}
			finally
			{
				//Update ZEParameters List
				LoadZEParameterFromDB();

				_logger.LORVENIATraceFormat("Leave {0}.{1} '{2}'", nameof(ZWMBusinessService), nameof(SaveZEParametersToDB), zeParametersDictionary);
			}
		}
	}
}
