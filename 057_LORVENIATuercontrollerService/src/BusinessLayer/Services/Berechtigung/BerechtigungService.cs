/*
 * Keeps one access-rights profile, parsed from XML, in static fields shared by every instance, and
 * answers access and operating-mode queries against it. A profile comes in either from the
 * repository file (InitBerechtigungsprofil, RestoreFactoryDefault) or as bytes that may first be
 * RSA-verified and are then saved (UpdateV2, Update). Both paths parse with
 * BerechtigungsprofilDokument.Load and hand the result to UpdateBerechtigungPruefungModels. That
 * method splits off the DORDALIX region, rebuilds the wildcard-person list and the ignore keys,
 * and records a load event. PruefeBerechtigung finds the person and the entrance, then narrows the
 * person's time rules step by step until the highest-priority remaining rule decides. Until a
 * profile is loaded, or after DeInitBerechtigungsprofile, checks answer "not authorised", 0 or
 * empty.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.Berechtigung
{
    #region usings

    using RENBETIX.Core.BusinessLayer;
    using RENBETIX.Extensions.BerechtigungsProfil;
    using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
    using RENBETIX.Extensions.BerechtigungsProfil.Results;
    using RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas;
    using RENBETIX.Extensions.Signing.RSA.Services;
    using LORVENIA.Base.Service.Extensions;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
    using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
    using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
    using LORVENIA.Tuercontroller.Service.PersistenceLayer.Interface;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    #endregion usings

    /// <summary>
    /// The profile state is static, so a profile loaded through one instance is what every other
    /// instance checks against.
    /// </summary>
    public class BerechtigungService : IBerechtigungService
    {
        #region Manage Const, Variables

        /// <summary>
        /// Source of the stored profile file, its last-change time and the factory default file.
        /// </summary>
        private readonly IBerechtigungRepository _BerechtigungRepository;

        /// <summary>
        /// The logger is looked up by the entry assembly and the service logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Base.Service.Globals.GlobalConst.LoggerNameService);
        /// <summary>
        /// Static, so swaps and reads of the shared profile fields are serialised across all
        /// instances, not only within one.
        /// </summary>
        private static readonly object _BerechtigungsProfilLock = new();

        /// <summary>
        /// Main profile used for all checks: the whole parsed profile, or only its items without a
        /// region when a DORDALIX region exists. It is null before the first load and after
        /// DeInitBerechtigungsprofile.
        /// </summary>
        private static Berechtigungsprofil _BerechtigungProfil = null;
        /// <summary>
        /// Items whose Region is exactly "DORDALIX". This stays null when the loaded profile has no
        /// such region.
        /// </summary>
        private static Berechtigungsprofil _BerechtigungProfilDordalix = null;
        /// <summary>
        /// Persons of the main profile with at least one key containing '*' or '?', ordered by
        /// Token. FindPerson searches them only after an exact key search finds nobody.
        /// </summary>
        private static List<Person> _WildcardPersonen = null;
        private static IKeyRsaService _KeyRsaService = null;

        //
        // Zutritten und Zutrittswiederholungen sollen für die folgenden Identmedien ignoriert werden.
        //
        private static List<string> _IgnoreZutrittsWhverzIdentMedienKeys = null;
        /// <summary>
        /// Resolved from the main profile's ServerZeitzone on each load. It is null when that value
        /// is empty or cannot be resolved.
        /// </summary>
        private static TimeZoneInfo _ServerZeitzone = null;

        /// <summary>
        /// Collaborators used while loading: the load event goes to _EventService, and the profile
        /// name and location go to _SystemService.
        /// </summary>
        private readonly IEventService _EventService;
        private readonly ISystemService _SystemService;
        private readonly IDeviceRegisterService _DeviceRegisterService;
        /// <summary>
        /// Used to fetch a public key when the stored RSA key is missing or cannot verify an
        /// incoming profile.
        /// </summary>
        private readonly IZKMPublicRsaKeyGetHandler _ZKMPublicRsaKeyGetHandler;

        #endregion Manage Const, Variables

        #region Constructor

        public BerechtigungService(IBerechtigungRepository berechtigungRepository,
            IKeyRsaService keyRsaService,
            IEventService eventService,
            ISystemService systemService,
            IDeviceRegisterService deviceRegisterService,
            IZKMPublicRsaKeyGetHandler zkmPublicRsaKeyGetHandler)
        {
            _BerechtigungRepository = berechtigungRepository ?? throw new ArgumentNullException(nameof(berechtigungRepository));
            // The key service is written to a static field, so every instance verifies with the
            // service passed to the most recently constructed instance.
            _KeyRsaService = keyRsaService ?? throw new ArgumentNullException(nameof(keyRsaService));
            _EventService = eventService ?? throw new ArgumentNullException(nameof(eventService));
            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _ZKMPublicRsaKeyGetHandler = zkmPublicRsaKeyGetHandler ?? throw new ArgumentNullException(nameof(zkmPublicRsaKeyGetHandler));
        }

        #endregion Constructor

        #region interface implementation of IBerechtigungService

        /// <summary>
        /// Copies the list under the lock, so the caller gets an array that later profile swaps do
        /// not change. Returns null when no DORDALIX profile is loaded.
        /// </summary>
        public Eingang[] GetAllEingaengeDordalix
        {
            get
            {
                lock (_BerechtigungsProfilLock)
                {
                    return _BerechtigungProfilDordalix?.Eingaenge.ToArray();
                }
            }
        }

        public EingangGruppe[] GetAllEingangGruppenDordalix
        {
            get
            {
                lock (_BerechtigungsProfilLock)
                {
                    return _BerechtigungProfilDordalix?.EingangGruppen.ToArray();
                }
            }
        }


        /// <summary>
        /// Searches only the DORDALIX persons and passes no expected medium type to the key match.
        /// Returns null when no DORDALIX profile is loaded.
        /// </summary>
        public Person GetPersonDordalix(string keyIdentmedium)
        {
            lock (_BerechtigungsProfilLock)
            {
                return FindPersonDordalix(keyIdentmedium);
            }
        }

        /// <summary>
        /// Reloads from the stored file. LastChange then comes from the repository rather than from
        /// a send time. On failure the previously loaded profile stays active. Load messages are
        /// logged in both cases, and the parse result is returned.
        /// </summary>
        public bool InitBerechtigungsprofil()
        {
            // The second argument turns schema validation off for the stored file.
            var result = BerechtigungsprofilDokument.Load(GetBerechtigungsXmlFileContent(), false);
            if (result.IsSuccess)
            {
                result.Profil.LastChange = _BerechtigungRepository.GetLastChange();
                UpdateBerechtigungPruefungModels(result.Profil);
            }
            else if (_logger.IsErrorEnabled)
            {
                _logger.ErrorFormat("Berechtigungsprofil konnte nicht geladen werden.");
            }

            LogMessages(result.Messages.ToList());

            return result.IsSuccess;
        }

        /// <summary>
        /// After this call, PruefeBerechtigung answers "not authorised",
        /// GetAktBetriebsmodusForEingang returns 0, and GetAllGlobalEingaenge returns an empty
        /// array until a profile is loaded again.
        /// </summary>
        public void DeInitBerechtigungsprofile()
        {
            lock (_BerechtigungsProfilLock)
            {
                _BerechtigungProfil = null;
                _BerechtigungProfilDordalix = null;
                _WildcardPersonen = null;
                _IgnoreZutrittsWhverzIdentMedienKeys = null;
                _ServerZeitzone = null;
            }
        }

        /// <summary>
        /// Differs from UpdateV2 in verification: it uses only the stored key, requires
        /// IsRsaKeyUsed, and never downloads a new key. Every exception after the null check is
        /// logged and swallowed, so callers only see false.
        /// </summary>
        [Obsolete("Use UpdateV2")]
        public bool Update(byte[] xmlBerechtigungsprofilAsByteArray, DateTimeOffset profilSended, bool isSigned = true, bool isEnabledSchemaValidation = false)
        {
            // A null buffer throws before the try block, so this is the one error that reaches the
            // caller.
            if (xmlBerechtigungsprofilAsByteArray == null)
            {
                throw new ArgumentNullException(nameof(xmlBerechtigungsprofilAsByteArray));
            }

            _logger.LORVENIADebug("BerechtigungService. Update...");
            try
            {
                byte[] buffer = null;
                if (isSigned)
                {
                    // Verify throws on a missing key or a failed signature. The returned bytes,
                    // not the input, are what gets parsed and saved.
                    buffer = Verify(xmlBerechtigungsprofilAsByteArray);
                }
                else
                {
                    _logger.LORVENIAWarn("BerechtigungService. Unsigniertes Profil aktualisieren ...");
                    buffer = xmlBerechtigungsprofilAsByteArray;
                }

                return UpdateV2Internal(buffer, profilSended, isEnabledSchemaValidation);
            }
            catch (OutOfMemoryException oom)
            {
                _logger.LORVENIAFatal("BerechtigungService. Zu wenig Speicher. ", oom);
            }
            catch (BusinessLayerException ex)
            {
                _logger.LORVENIAError("BerechtigungService. '{0}'", null, ex.Message);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("BerechtigungService", e);
            }

            return false;
        }

        /// <summary>
        /// With throwException false, every failure is logged and the method returns false. With it
        /// true, BusinessLayerException is rethrown unchanged, and out-of-memory or any other
        /// exception is rethrown as a BusinessLayerException carrying only the original message.
        /// </summary>
        public bool UpdateV2(byte[] xmlBerechtigungsprofilAsByteArray, DateTimeOffset profilSended, bool isSigned = true, bool isEnabledSchemaValidation = false, bool throwException = false)
        {
            if (xmlBerechtigungsprofilAsByteArray == null)
            {
                throw new ArgumentNullException(nameof(xmlBerechtigungsprofilAsByteArray));
            }

            _logger.LORVENIADebug("BerechtigungService. UpdateV2 ...");
            try
            {
                // Returns the input unchanged for unsigned profiles. Otherwise it returns the
                // verified payload and may download and persist a new public key on the way.
                var buffer = GetVerifiedBerechtigungsprofilBuffer(xmlBerechtigungsprofilAsByteArray, isSigned);

                return UpdateV2Internal(buffer, profilSended, isEnabledSchemaValidation);
            }
            catch (OutOfMemoryException oom)
            {
                _logger.LORVENIAFatal("BerechtigungService. Zu wenig Speicher. ", oom);
                if (throwException)
                {
                    throw new BusinessLayerException(oom.Message);
                }
            }
            catch (BusinessLayerException ex)
            {
                _logger.LORVENIAError("BerechtigungService. '{0}'", null, ex.Message);
                if (throwException)
                {
                    // The bare throw keeps the original stack trace of the business exception.
                    throw;
                }
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("BerechtigungService", e);
                if (throwException)
                {
                    throw new BusinessLayerException(e.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Parses first and saves only after a successful parse, so an invalid profile never
        /// overwrites the stored file and never replaces the active one. A failed parse logs the
        /// load messages and throws, leaving error handling to the calling Update method.
        /// </summary>
        private bool UpdateV2Internal(byte[] bufferData, DateTimeOffset profilSended, bool isEnabledSchemaValidation)
        {
            var result = BerechtigungsprofilDokument.Load(bufferData, isEnabledSchemaValidation);

            _logger.LORVENIADebug("BerechtigungService.UpdateV2Internal LoadResult='{0}'", result.IsSuccess.ToString());

            if (!result.IsSuccess)
            {
                LogMessages(result.Messages.ToList());
                throw new BusinessLayerException(" Aktualisiertes Berechtigungsprofil konnte nicht gespeichert werden.");
            }

            // The file is saved before the in-memory swap. If the swap then throws, the new file
            // is already on disk and the next InitBerechtigungsprofil will load it.
            _BerechtigungRepository.SaveFile(bufferData);

            // DateTimeOffset.DateTime drops the offset and yields an unspecified-kind value, which
            // ToLocalTime treats as UTC. Example: 10:00+02:00 becomes 10:00 unspecified, which on
            // a machine at UTC+2 becomes 12:00 local.
            result.Profil.LastChange = profilSended.DateTime.ToLocalTime();

            _logger.LORVENIADebug("Aktualisiertes Berechtigungsprofil wurde gespeichert. Profil generiert am '{0}'", result.Profil.LastChange.ToString());
            UpdateBerechtigungPruefungModels(result.Profil);

            LogMessages(result.Messages.ToList());

            return true;
        }

        /// <summary>
        /// Rebuilds every derived field inside one lock, so concurrent checks see either the old
        /// state or the complete new one. The order matters: wildcard persons, ignore keys and the
        /// time zone are all read from _BerechtigungProfil, so they must follow its assignment.
        /// </summary>
        private void UpdateBerechtigungPruefungModels(Berechtigungsprofil bp)
        {
            lock (_BerechtigungsProfilLock)
            {
                _BerechtigungProfil = null;
                _BerechtigungProfilDordalix = null;

                // Membership in AvailableRegions decides whether the profile is split at all.
                // Per-item Region values are not consulted for this decision.
                bool isDordalixRegionAvailable = bp.AvailableRegions.Contains("DORDALIX");

                if (isDordalixRegionAvailable)
                {
                    // When splitting, the main profile keeps only items with a null Region. Items
                    // of any region other than "DORDALIX" end up in neither part.
                    UnmergeDordalixRegionFromberechtigungsprofil(bp, out Berechtigungsprofil bpTCK, out Berechtigungsprofil bpDORDALIX);

                    _BerechtigungProfil = bpTCK;
                    _BerechtigungProfilDordalix = bpDORDALIX;
                }
                else
                {
                    _BerechtigungProfil = bp;
                }

                // Pushes the profile's Name and Standort to the system service. It throws if the
                // main profile is null.
                AddDeviceName(_BerechtigungProfil);
                _WildcardPersonen = null;
                _WildcardPersonen = GetWildcardPersonen();
                _IgnoreZutrittsWhverzIdentMedienKeys = null;
                _IgnoreZutrittsWhverzIdentMedienKeys = GetIgnoreZutrittsWhverzIdentMedienKeys();
                // When the profile was split, this reads ServerZeitzone from the freshly built
                // main part, which does not copy that value from the source.
                _ServerZeitzone = GetServerZeitzone(_BerechtigungProfil.ServerZeitzone);

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("Berechtigungsprofil aktualisiert.");
                }

                var eventDetails = string.Empty;
                if (isDordalixRegionAvailable)
                {
                    // With a DORDALIX region, the event reports counts for both parts. Counts for
                    // the main part exclude the DORDALIX items.
                    eventDetails = string.Format("Personen={0}, Eingaenge={1}, Einganggruppen={2}, Kalender={3}, Region Dordalix available: PersonenDordalix={4}, EingaengeDordalix={5}, EinganggruppenDordalix={6}, KalenderDordalix={7}",
                                                        _BerechtigungProfil.Personen.Count,
                                                        _BerechtigungProfil.Eingaenge.Count,
                                                        _BerechtigungProfil.EingangGruppen.Count,
                                                        _BerechtigungProfil.Kalender.Count,
                                                        _BerechtigungProfilDordalix.Personen.Count,
                                                        _BerechtigungProfilDordalix.Eingaenge.Count,
                                                        _BerechtigungProfilDordalix.EingangGruppen.Count,
                                                        _BerechtigungProfilDordalix.Kalender.Count);
                }
                else
                {
                    // Without a region, bp is the same object as _BerechtigungProfil, so these are
                    // the counts of the active profile.
                    eventDetails = string.Format("Personen={0}, Eingaenge={1}, Einganggruppen={2}, Kalender={3}",
                                                        bp.Personen.Count,
                                                        bp.Eingaenge.Count,
                                                        bp.EingangGruppen.Count,
                                                        bp.Kalender.Count);
                }

                // The event is added while the lock is still held. A slow or blocking event
                // service therefore delays every access check waiting on the lock.
                _EventService.Add(new EventModel
                {
                    TCEventType = (int)EnumTCEventType.BerechtigungLoad,
                    EventTime = DateTimeOffset.Now,
                    Details = eventDetails,
                    DeviceBaseType = EnumDeviceIdentityBaseType.Device
                });
            }

            _logger.LORVENIAInfo("Berechtigungen geladen.");
        }

        /// <summary>
        /// Builds two new profiles from one source. Each part copies only Version, LastChange, Name
        /// and Standort; other header values keep the defaults of a new Berechtigungsprofil. The
        /// region comparison is an exact, case-sensitive string match.
        /// </summary>
        private void UnmergeDordalixRegionFromberechtigungsprofil(Berechtigungsprofil sourceBp, out Berechtigungsprofil berechtigungsprofilTCK, out Berechtigungsprofil berechtigungsprofilDORDALIX)
        {
            berechtigungsprofilTCK = new Berechtigungsprofil();
            berechtigungsprofilTCK.Version = sourceBp.Version;
            berechtigungsprofilTCK.LastChange = sourceBp.LastChange;
            berechtigungsprofilTCK.Name = sourceBp.Name;
            berechtigungsprofilTCK.Standort = sourceBp.Standort;

            berechtigungsprofilTCK.Eingaenge.AddRange(sourceBp.Eingaenge.Where(e => e.Region is null));
            berechtigungsprofilTCK.EingangGruppen.AddRange(sourceBp.EingangGruppen.Where(eg => eg.Region is null));
            berechtigungsprofilTCK.Personen.AddRange(sourceBp.Personen.Where(p => p.Region is null));
            berechtigungsprofilTCK.Kalender.AddRange(sourceBp.Kalender.Where(s => s.Region is null));

            //
            // Der Zugriff über das DORDALIX-UZ-Gateway und Transponder benötigt auch ein Berechtigungsprofil. 
            // Dieses Berechtigungsprofil besitzt die Region='DORDALIX'.
            //
            berechtigungsprofilDORDALIX = new Berechtigungsprofil();
            berechtigungsprofilDORDALIX.Version = sourceBp.Version;
            berechtigungsprofilDORDALIX.LastChange = sourceBp.LastChange;
            berechtigungsprofilDORDALIX.Name = sourceBp.Name;
            berechtigungsprofilDORDALIX.Standort = sourceBp.Standort;

            berechtigungsprofilDORDALIX.Eingaenge.AddRange(sourceBp.Eingaenge.Where(e => e.Region == "DORDALIX"));
            berechtigungsprofilDORDALIX.EingangGruppen.AddRange(sourceBp.EingangGruppen.Where(eg => eg.Region == "DORDALIX"));
            berechtigungsprofilDORDALIX.Personen.AddRange(sourceBp.Personen.Where(p => p.Region == "DORDALIX"));
            berechtigungsprofilDORDALIX.Kalender.AddRange(sourceBp.Kalender.Where(s => s.Region == "DORDALIX"));
        }

        /// <summary>
        /// Runs the full transponder check first and returns its result unchanged if access is
        /// denied. Only then is the PIN tested: the same person must own a PIN-type medium whose
        /// key equals keyPin exactly (case-sensitive). Any exception becomes a "not authorised"
        /// result without a person reference.
        /// </summary>
        public BerechtigungsPruefungResult PruefeBerechtigungPinPlusTransponder(string idGlobalEingang, string keyTransponder, string keyPin, EnumPortEreignisTyp transponderEreignisType, DateTimeOffset actualDateTime)
        {
            try
            {
                var berechtigungsPruefungTransponderResult = PruefeBerechtigung(idGlobalEingang, keyTransponder, transponderEreignisType, actualDateTime);
                if (berechtigungsPruefungTransponderResult.IsBerechtigt == false)
                {
                    return berechtigungsPruefungTransponderResult;
                }

                // Repeats the lookup PruefeBerechtigung already did. That check succeeded, so a
                // person is found here.
                var person = FindPerson(keyTransponder, transponderEreignisType);

                int identMediumCheck = person.IdentMedien.Where(i => i.Typ.GetValueOrDefault() == EnumIdentMediumTyp.PinPlusTransponder_PIN && i.Key == keyPin).Count();
                if (identMediumCheck > 0)
                {
                    return new BerechtigungsPruefungResult
                    {
                        IsBerechtigt = true,
                        RefId_GlobalPerson = person.Token,
                        Message = string.Format("Person (GloablId = {0}) is authorised to set ema-state", person.Token)
                    };
                }
                else
                {
                    return new BerechtigungsPruefungResult
                    {
                        IsBerechtigt = false,
                        RefId_GlobalPerson = person.Token,
                        Message = $"Person (GloablId = {person.Token}), pin + transponder not valid"
                    };
                }

            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("Check access with transponder [{0}] pin failed", e, keyTransponder);
                return new BerechtigungsPruefungResult
                {
                    IsBerechtigt = false,
                    Message = string.Format(ModelText.BerechtigungService_Message_CheckAccess_WithTransponderAndPinFailed, keyTransponder)
                };
            }
        }

        /// <summary>
        /// Ordering by Token makes the wildcard fallback deterministic: when several wildcard
        /// persons match a key, the one with the lowest Token is found first.
        /// </summary>
        private List<Person> GetWildcardPersonen()
        {
            return _BerechtigungProfil.Personen.FindAll(p => IsWildcardPerson(p.IdentMedien)).OrderBy(item => item.Token).ToList();
        }

        /// <summary>
        /// Collects only the media flagged IgnoreZutrittsWiederholverzoegerung, not every medium of
        /// a flagged person. Keys that appear on several persons are added more than once.
        /// </summary>
        private List<string> GetIgnoreZutrittsWhverzIdentMedienKeys()
        {
            var persons = _BerechtigungProfil.Personen.FindAll(p => IsIgnoreZutrittsWhverzPerson(p.IdentMedien));

            List<string> keys = new List<string>();
            for (int i = 0; i < persons.Count(); i++)
            {
                for (int j = 0; j < persons[i].IdentMedien.Count(); j++)
                {
                    if (persons[i].IdentMedien[j].IgnoreZutrittsWiederholverzoegerung)
                    {
                        keys.Add(persons[i].IdentMedien[j].Key);
                    }
                }
            }

            return keys;
        }

        /// <summary>
        /// Denies at the first empty stage and gives a message naming that stage. The stages are:
        /// person found, entrance found, person validity, rules for this entrance, rules above the
        /// entrance's blocking priority, today's weekday or special day, rule date validity, and
        /// rule time of day. Among the remaining rules, the highest priority decides between a ban
        /// and a grant.
        /// </summary>
        public BerechtigungsPruefungResult PruefeBerechtigung(string idGlobalEingang, string keyIdentmedium, EnumPortEreignisTyp ereignisType, DateTimeOffset actualDateTime)
        {
            // Checked before taking the lock, so an unloaded profile answers without waiting for a
            // load in progress.
            if (_BerechtigungProfil == null)
            {
                return new BerechtigungsPruefungResult() { IsBerechtigt = false, Message = "Berechtigungsprofil Object is Null" };
            }

            lock (_BerechtigungsProfilLock)
            {
                try
                {
                    Person person = FindPerson(keyIdentmedium, ereignisType);
                    if (person == null)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, Message = ModelText.BerechtigungService_Message_PersonWithIdmNotFound };
                    }

                    Eingang eingang = FindEingang(idGlobalEingang);
                    if (eingang == null)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = ModelText.BerechtigungService_Message_EntryWasNotFound };
                    }

                    // Derives from the given time and the profile's calendar the date,
                    // time-of-day, weekday flag and any special day that the filters below compare
                    // against.
                    var timeInfo = new TimeInfoModel(actualDateTime, _BerechtigungProfil.Kalender);

                    // Checks the person's own validity period against the full date-time, before
                    // any rule is considered.
                    if (!PruefeBerechtigungHelper.IsAktDateTimeInGueltigInterval(timeInfo.aktDateTimeString, person.GueltigVon, person.GueltigBis))
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_ValidityPeriodOfPersonIsOutsideOfAccessTime, person.Token) };
                    }

                    // Collects rules that name this entrance directly and rules that name a group
                    // containing it.
                    var personZeitRegeln = FindPersonZeitRegeln(person, eingang.Token, _BerechtigungProfil.EingangGruppen);
                    if (personZeitRegeln.Count == 0)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_PersonNoTimeRuleContainingRefIdGlobalEingang, person.Token) };
                    }

                    // Returns a threshold only while the entrance's current rule is in Sperren
                    // mode, and null otherwise, in which case no rule is removed.
                    int? regelPrioBetriebsmodus = GetRegelPrioBetriebsmodus(eingang, timeInfo);
                    if (regelPrioBetriebsmodus is not null)
                    {
                        // Keeps only rules whose person priority is strictly greater. Example: a
                        // Sperren rule without RegelPrio gives 10000, so a person rule needs a
                        // computed priority above 10000 to pass.
                        personZeitRegeln = personZeitRegeln.FindAll(p => PruefeBerechtigungHelper.GetRegelPrioPerson(p.RegelPrio, p.IstVerbot) > regelPrioBetriebsmodus);
                    }

                    if (personZeitRegeln.Count == 0)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_PersonNoTimeRulePriorityHigherAsBlockingModeAtEingang, person.Token) };
                    }

                    // On a special day only the special-day flags count, and a rule's weekday
                    // flags are ignored entirely, even when they match.
                    if (timeInfo.aktSondertag is not null)
                    {
                        // Sondertage and Wochentage are bit masks: a rule matches when it shares
                        // at least one bit with today's value.
                        personZeitRegeln = personZeitRegeln.FindAll(e => (e.Sondertage & timeInfo.aktSondertag.SondertagesTyp) != 0);
                    }
                    else
                    {
                        personZeitRegeln = personZeitRegeln.FindAll(e => (e.Wochentage & timeInfo.aktWochentag) != 0);
                    }

                    if (personZeitRegeln.Count == 0)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_PersonNoTimeRuleContainingDayOfWeekOrHolidayAtAccessTime, person.Token) };
                    }

                    // Rule validity is checked against the date, while the person validity above
                    // uses the full date-time string.
                    personZeitRegeln = personZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktDateTimeInGueltigInterval(timeInfo.aktDatum, r.GueltigVon, r.GueltigBis));
                    if (personZeitRegeln.Count == 0)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_PersonNoValidTimeRuleAtAccessTime, person.Token) };
                    }

                    personZeitRegeln = personZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktUhrzeitInUhrzeitInterval(timeInfo.aktUhrzeit, r.ZeitVon, r.ZeitBis));
                    if (personZeitRegeln.Count == 0)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_PersonNoTimeRuleInsideAccessTime, person.Token) };
                    }

                    // OrderByDescending is stable, so among equal priorities the earlier rule
                    // wins. Direct entrance rules were collected before group rules.
                    personZeitRegeln = personZeitRegeln.OrderByDescending(item => PruefeBerechtigungHelper.GetRegelPrioPerson(item.RegelPrio, item.IstVerbot)).ToList();

                    // A ban only denies access when it is the top rule. A lower-priority ban under
                    // a higher grant has no effect.
                    if (personZeitRegeln[0].IstVerbot)
                    {
                        return new BerechtigungsPruefungResult() { IsBerechtigt = false, RefId_GlobalPerson = person.Token, Message = string.Format(ModelText.BerechtigungService_Message_PersonIsBannedAtAccessTime, person.Token) };
                    }

                    return new BerechtigungsPruefungResult() { IsBerechtigt = true, RefId_GlobalPerson = person.Token, Message = string.Format("Person (GloablId = {0}) is authorised at access time", person.Token) };
                }
                catch (Exception e)
                {
                    _logger.LORVENIAFatal("Check access with transponder [{0}] failed", e, keyIdentmedium);
                    return new BerechtigungsPruefungResult()
                    {
                        IsBerechtigt = false,
                        Message = string.Format(ModelText.BerechtigungService_Message_CheckAccess_WithTransponderFailed, keyIdentmedium)
                    };
                }
            }

        }

        /// <summary>
        /// suche nach Person mit keyIdentmedium
        /// </summary>
        /// <param name="keyIdentmedium"></param>
        /// <param name="ereignisType"></param>
        /// <returns></returns>
        private Person FindPerson(string keyIdentmedium, EnumPortEreignisTyp ereignisType)
        {
            var expectedIdentmediumType = EnumIdentMediumTyp.Keycard;
            if (ereignisType == EnumPortEreignisTyp.Transponder)
            {
                expectedIdentmediumType = EnumIdentMediumTyp.PinPlusTransponder_Transponder;
            }

            var person = _BerechtigungProfil.Personen.Find(p => PruefeBerechtigungHelper.CheckIdentMediumKey(p.IdentMedien, keyIdentmedium, expectedIdentmediumType));
            if (person is null)
            {
                person = _WildcardPersonen.Find(p => PruefeBerechtigungHelper.CheckIfWildard(p.IdentMedien, keyIdentmedium, expectedIdentmediumType));
            }

            return person;
        }

        /// <summary>
        /// suche nach Person mit keyIdentmedium
        /// </summary>
        /// <param name="keyIdentmedium"></param>
        /// <returns></returns>
        private Person FindPersonDordalix(string keyIdentmedium)
        {
            if (_BerechtigungProfilDordalix is null)
            {
                return null;
            }

            return _BerechtigungProfilDordalix.Personen.Find(p => PruefeBerechtigungHelper.CheckIdentMediumKey(p.IdentMedien, keyIdentmedium, null));
        }

        /// <summary>
        /// The first entrance whose Token matches, ignoring case. The result is null when none
        /// matches.
        /// </summary>
        private Eingang FindEingang(string idGlobalEingang)
        {
            return _BerechtigungProfil.Eingaenge.Find(e => e.Token.Equals(idGlobalEingang, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Picks the entrance's current rule by filtering on date-time validity, then time of day,
        /// then special day or weekday. The highest entrance priority wins. Returns null as soon as
        /// any stage leaves no rule.
        /// </summary>
        private EingangZeitRegel FindGueltigEingangZeitRegel(Eingang eingang, TimeInfoModel timeInfo)
        {

            var eingangZeitRegeln = eingang.EingangZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktDateTimeInGueltigInterval(timeInfo.aktDateTimeString, r.GueltigVon, r.GueltigBis));
            if (eingangZeitRegeln.Count > 0)
            {
                eingangZeitRegeln = eingangZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktUhrzeitInUhrzeitInterval(timeInfo.aktUhrzeit, r.ZeitVon, r.ZeitBis));

                if (eingangZeitRegeln.Count > 0)
                {

                    if (timeInfo.aktSondertag is not null)
                    {
                        eingangZeitRegeln = eingangZeitRegeln.FindAll(e => (e.Sondertage & timeInfo.aktSondertag.SondertagesTyp) != 0);
                    }
                    else
                    {
                        eingangZeitRegeln = eingangZeitRegeln.FindAll(e => (e.Wochentage & timeInfo.aktWochentag) != 0);
                    }

                    if (eingangZeitRegeln.Count > 0)
                    {
                        eingangZeitRegeln = eingangZeitRegeln.OrderByDescending(item => PruefeBerechtigungHelper.GetRegelPrioEingang(item.RegelPrio, item.Betriebsmodus)).ToList();

                        return eingangZeitRegeln[0];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only a current rule in Sperren mode yields a threshold. A missing RegelPrio is treated
        /// as 10000.
        /// </summary>
        private int? GetRegelPrioBetriebsmodus(Eingang eingang, TimeInfoModel timeInfo)
        {
            int? regelPrioBetriebsmodus = null;

            var eingangZeitRegel = FindGueltigEingangZeitRegel(eingang, timeInfo);
            if (eingangZeitRegel is not null && eingangZeitRegel.Betriebsmodus == EnumBetriebsmodus.Sperren)
            {
                if(eingangZeitRegel.RegelPrio == null)
                {
                    regelPrioBetriebsmodus = 10000;
                }
                else
                {
                    regelPrioBetriebsmodus = eingangZeitRegel.RegelPrio;
                }
                
            }

            return regelPrioBetriebsmodus;
        }

        /// <summary>
        /// Returns 0 when no profile is loaded, the entrance is unknown, or no entrance rule
        /// currently applies. Otherwise it returns the numeric Betriebsmodus of the current rule.
        /// </summary>
        public int GetAktBetriebsmodusForEingang(string idGlobalEingang, DateTimeOffset actualDateTime)
        {
            if (_BerechtigungProfil == null)
            {
                return 0;
            }

            var eingangZeitRegel = new EingangZeitRegel();

            lock (_BerechtigungsProfilLock)
            {
                var timeInfo = new TimeInfoModel(actualDateTime, _BerechtigungProfil.Kalender);

                Eingang eingang = FindEingang(idGlobalEingang);
                if (eingang == null)
                {
                    return 0;
                }

                eingangZeitRegel = FindGueltigEingangZeitRegel(eingang, timeInfo);
            }

            if (eingangZeitRegel is null)
            {
                return 0;
            }

            return (int)eingangZeitRegel.Betriebsmodus;
        }

        /// <summary>
        /// Direct rules match on RefToken equal to the entrance token (ignoring case) with TypToken
        /// null or Eingaenge. Group rules match on a group's token and require TypToken
        /// Eingangsgruppen explicitly. Example: for entrance E1 in group G1, rules {E1, null} and
        /// {G1, Eingangsgruppen} are returned, but {G1, null} is not.
        /// </summary>
        private List<PersonZeitRegel> FindPersonZeitRegeln(Person person, string eingangToken, List<EingangGruppe> eingangGruppen)
        {
            var personZeitRegeln = new List<PersonZeitRegel>();

            // Persons - RefType = Eingresse
            personZeitRegeln = person.PersonenZeitRegeln.Where(p => p.RefToken is not null).ToList()
                                                                        .FindAll(p => p.RefToken.Equals(eingangToken, StringComparison.OrdinalIgnoreCase) && (p.TypToken is null || p.TypToken == EnumTypToken.Eingaenge));

            // Suche nach RefType = Eingangrsgruppen
            foreach (var eingangGruppeToken in eingangGruppen.FindAll(eg => eg.RefEingangTokens.Any(r => r.Equals(eingangToken, StringComparison.OrdinalIgnoreCase))).Select(s => s.Token).ToList())
            {
                personZeitRegeln.AddRange(person.PersonenZeitRegeln.FindAll(p => p.RefToken is not null && p.RefToken.Equals(eingangGruppeToken, StringComparison.OrdinalIgnoreCase) && p.TypToken == EnumTypToken.Eingangsgruppen));
            }

            return personZeitRegeln;
        }

        /// <summary>
        /// Lists only the main profile's entrances; DORDALIX entrances are not included. Returns an
        /// empty array when no profile is loaded.
        /// </summary>
        public GlobalEingangModel[] GetAllGlobalEingaenge()
        {
            var globalEingaenge = new List<GlobalEingangModel>();

            lock (_BerechtigungsProfilLock)
            {
                if (_BerechtigungProfil == null)
                {
                    return globalEingaenge.ToArray();
                }

                foreach (var e in _BerechtigungProfil.Eingaenge)
                {
                    globalEingaenge.Add(new GlobalEingangModel
                    {
                        Token = e.Token,
                        GlobalName = e.GlobalName
                    });
                }
            }

            return globalEingaenge.ToArray();
        }

        /// <summary>
        /// Defaults describe an unloaded profile: zero counts, DateTimeOffset.MinValue and IsLoaded
        /// false. Counts cover only the main profile.
        /// </summary>
        public BerechtigungsProfilInfoModel GetBerechtigungsProfilInfo()
        {
            var result = new BerechtigungsProfilInfoModel
            {
                PersonCount = 0,
                EingangCount = 0,
                LastChange = DateTimeOffset.MinValue,
                IsLoaded = false
            };

            if (_BerechtigungProfil is not null)
            {
                lock (_BerechtigungsProfilLock)
                {
                    result.IsLoaded = true;
                    result.PersonCount = _BerechtigungProfil.Personen.Count;
                    result.EingangCount = _BerechtigungProfil.Eingaenge.Count;
                    result.LastChange = (DateTimeOffset)_BerechtigungProfil.LastChange;
                }
            }

            return result;
        }

        /// <summary>
        /// Logs errors first, then warnings, then infos. The original order across levels is not
        /// kept, and messages of any other level are not logged.
        /// </summary>
        private void LogMessages(List<ValidationMessage> allMessages)
        {
            allMessages.FindAll(m => m.Level == EnumValidationMessageLevel.Error).ForEach(m => { _logger.Error(m.Message); });
            allMessages.FindAll(m => m.Level == EnumValidationMessageLevel.Warning).ForEach(m => { _logger.Warn(m.Message); });
            allMessages.FindAll(m => m.Level == EnumValidationMessageLevel.Info).ForEach(m => { _logger.Info(m.Message); });
        }

        /// <summary>
        /// A key counts as a wildcard if it contains '*' or '?' anywhere.
        /// </summary>
        private bool IsWildcardPerson(List<IdentMedium> medien)
        {
            return medien.Exists(m => m.Key.Contains("*") || m.Key.Contains("?"));
        }

        private bool IsIgnoreZutrittsWhverzPerson(List<IdentMedium> medien)
        {
            return medien.Exists(m => m.IgnoreZutrittsWiederholverzoegerung == true);
        }

        public byte[] GetBerechtigungsXmlFileContent()
        {
            return _BerechtigungRepository.LoadFile();
        }

        /// <summary>
        /// Overwrites the stored file with the factory default before reloading it. The file stays
        /// replaced even if the reload fails and the method returns false.
        /// </summary>
        public bool RestoreFactoryDefault()
        {
            var buffer = _BerechtigungRepository.ReadFactoryDefaultFile();
            _BerechtigungRepository.SaveFile(buffer);

            return InitBerechtigungsprofil();
        }

        /// <summary>
        /// Compares keys ignoring case against the list built at the last load.
        /// </summary>
        public bool IsIdentMediumKeyIgnoreZutrittsWhverz(string identMediumKey)
        {
            lock (_BerechtigungsProfilLock)
            {
                return _IgnoreZutrittsWhverzIdentMedienKeys.Any(k => k.Equals(identMediumKey, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Requires a non-empty stored key with IsRsaKeyUsed set. A crash inside verification is
        /// rethrown as a plain Exception, which Update logs as fatal. A failed signature becomes a
        /// BusinessLayerException. On success it returns the payload extracted by verification.
        /// </summary>
        [Obsolete("Use GetVerifiedBerechtigungsprofilBuffer")]
        private byte[] Verify(byte[] xmlBerechtigungsprofilAsByteArray)
        {
            var keyRsaModel = _KeyRsaService.Get();
            if (keyRsaModel is null || string.IsNullOrWhiteSpace(keyRsaModel?.RsaKey) || !keyRsaModel.IsRsaKeyUsed)
            {
                throw new BusinessLayerException("public Signing-Key is missing");
            }

            RENBETIX.Extensions.Signing.RSA.Abstracts.Models.VerifyResultModel vm;

            try
            {
                vm = RSASigningService.VerifyBuffer(keyRsaModel.RsaKey, xmlBerechtigungsprofilAsByteArray);
                _logger.LORVENIADebug("BerechtigungService. RSA-VerifyBuffer Result={0}", vm.Status.ToString());
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("BerechtigungService. RSASigningService.VerifyBuffer failed", e);
                throw new Exception("Verify Signing failed");
            }

            if (!vm.Status)
            {
                throw new BusinessLayerException("Verify Signing failed");
            }

            return vm.BufferData;
        }

        /// <summary>
        /// Tries the stored key first if one is present, without checking IsRsaKeyUsed. If that key
        /// is missing or fails, it fetches a public key and verifies again. The fetched key is
        /// persisted, and IsRsaKeyUsed set, only after it verifies the profile, so a key that fails
        /// is never stored.
        /// </summary>
        private byte[] GetVerifiedBerechtigungsprofilBuffer(byte[] xmlBerechtigungsprofilAsByteArray, bool isSigned)
        {
            if (!isSigned)
            {
                _logger.LORVENIAWarn("BerechtigungService. Unsigniertes Profil aktualisieren ...");
                return xmlBerechtigungsprofilAsByteArray;
            }

            var keyRsaModel = _KeyRsaService.Get();
            if (keyRsaModel is null)
            {
                throw new BusinessLayerException("keyRsaModel is null");
            }

            RENBETIX.Extensions.Signing.RSA.Abstracts.Models.VerifyResultModel vrm;

            //
            // 1. Verify mit bestehenden Schlüssel...
            //
            if(!string.IsNullOrWhiteSpace(keyRsaModel.RsaKey))
            {
                vrm = VerifyBuffer(xmlBerechtigungsprofilAsByteArray, keyRsaModel.RsaKey);
                if (vrm.Status)
                {
                    return vrm.BufferData;
                }

                // A failed verification with the stored key is not final; control falls through to
                // the download step.
                _logger.LORVENIAWarn("Verify failed. Public Signing-Key invalid. Try download new key ...");
            }

            //
            // 2. Verify nach dem download vom neu Schlüssel...
            //
            var publicRsaKey = _ZKMPublicRsaKeyGetHandler.Get();
            if (string.IsNullOrWhiteSpace(publicRsaKey))
            {
                throw new BusinessLayerException("Public Signing-Key is missing");
            }

            vrm = VerifyBuffer(xmlBerechtigungsprofilAsByteArray, publicRsaKey);
            if (!vrm.Status)
            {
                throw new BusinessLayerException("Verify failed. Invalid Public Signing-Key");
            }

            #region setze Schlüssel oder ändere ihn   ...
            keyRsaModel.RsaKey = publicRsaKey;
            keyRsaModel.IsRsaKeyUsed = true;
            // The new key is saved through the static key service, so later updates through any
            // instance verify with it first.
            _KeyRsaService.Edit(keyRsaModel);
            #endregion setze Schlüssel oder ändere ihn   ...

            _logger.LORVENIAInfo("BerechtigungService. Public Signing-Key downloaded and updated successful");

            return vrm.BufferData;
        }

        /// <summary>
        /// Never throws: an exception from verification is logged and yields a result with Status
        /// false, which callers treat like an invalid signature.
        /// </summary>
        private RENBETIX.Extensions.Signing.RSA.Abstracts.Models.VerifyResultModel VerifyBuffer(byte[] xmlBerechtigungsprofilAsByteArray, string rsaKey)
        {
            var vrm = new RENBETIX.Extensions.Signing.RSA.Abstracts.Models.VerifyResultModel
            {
                Status = false
            };

            try
            {
                vrm = RSASigningService.VerifyBuffer(rsaKey, xmlBerechtigungsprofilAsByteArray);
                _logger.LORVENIADebug("BerechtigungService. RSA-VerifyBuffer Result={0}", vrm.Status.ToString());
            }
            catch (Exception e)
            {
                _logger.LORVENIAError("BerechtigungService. RSASigningService.VerifyBuffer failed", e);
            }

            return vrm;
        }

        private void AddDeviceName(Berechtigungsprofil berechtigungsprofil)
        {
            if (berechtigungsprofil is null)
            {
                throw new ArgumentNullException(nameof(berechtigungsprofil));
            }

            _SystemService.EditTC(berechtigungsprofil.Name, berechtigungsprofil.Standort);
        }

        /// <summary>
        /// Returns null for an empty value or when FindSystemTimeZoneById throws, for example for
        /// an unknown id. The failure is logged and never stops the profile load.
        /// </summary>
        private TimeZoneInfo GetServerZeitzone(string ianaTimezone)
        {
            if (string.IsNullOrWhiteSpace(ianaTimezone))
            {
                return null;
            }

            try
            {
                var serverTimeZone = TimeZoneInfo.FindSystemTimeZoneById(ianaTimezone);
                _logger.LORVENIADebug("GetServerZeitzone: Berechtigungsprofil.ServerZeitzone '{0}' -> '{1}'", ianaTimezone, serverTimeZone.Id);

                return serverTimeZone;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("GetServerZeitzone: Berechtigungsprofil.ServerZeitzone '{0}'", e, ianaTimezone);
            }

            return null;
        }

        #endregion interface implementation of IBerechtigungService
    }
}
