/*
 * Keeps the loaded permission profile in static fields that every instance shares, and answers
 * access questions against it under one lock. A profile arrives as bytes, either from the
 * repository at start through InitBerechtigungsprofil or pushed through Update and UpdateV2. On
 * the push path the stored signing mode decides whether the bytes are RSA-verified, possibly with
 * a newly downloaded public key. The document loader then parses the bytes, and
 * UpdateBerechtigungPruefungModels splits off the DORDALIX region, rebuilds the wildcard and
 * ignore-delay caches and queues an event. PruefeBerechtigung narrows a person's time rules step
 * by step (entrance, lock-down priority, day, date, time of day), and the highest-priority rule
 * left decides. Before any load, or after DeInitBerechtigungsprofile, the profile is null and the
 * queries answer not authorised, empty, null or zero.
 */
namespace LORVENIA.Berechtigung.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AutoMapper;
    using RENBETIX.Core.BusinessLayer;
    using RENBETIX.Core.Common.Ext.DateTime;
    using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
    using RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas;
    using RENBETIX.Extensions.Signing.RSA.Abstracts.Models;
    using RENBETIX.Extensions.Signing.RSA.Services;
    using LORVENIA.Base.Service.Extensions;
    using LORVENIA.Berechtigung.Abstractions.Berechtigung;
    using LORVENIA.Berechtigung.Abstractions.Interfaces;
    using LORVENIA.Berechtigung.Resources;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
    using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
    using log4net;
    using ILogger = log4net.ILog;

    ///<inheritdoc/>
    public class BerechtigungService : IBerechtigungService
    {
        #region Private Fields

        /// <summary>
        /// Source and sink of the raw profile bytes: LoadFile feeds InitBerechtigungsprofil,
        /// SaveFile stores accepted updates and the factory default, and GetLastChange stamps the
        /// startup load.
        /// </summary>
        private readonly IBerechtigungRepository _BerechtigungRepository;

        private static readonly ILogger _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
        /// <summary>
        /// Profile used by the door checks. When a DORDALIX region is present it holds only the
        /// items without a region; otherwise it is the whole loaded profile. Because it is static,
        /// every service instance sees the latest load.
        /// </summary>
        private static Berechtigungsprofil _BerechtigungProfil;
        /// <summary>
        /// Holds the items whose region is exactly "DORDALIX"; it stays null when the loaded
        /// profile does not list that region.
        /// </summary>
        private static Berechtigungsprofil _BerechtigungProfilDordalix;

        /// <summary>
        /// Persons of the main profile that have '*' or '?' in any ident medium key, sorted by
        /// Token; FindPerson searches them only after an exact key match fails.
        /// </summary>
        private static List<Person> _WildcardPersonen;

        /// <summary>
        /// Signierung-Handler zum holen der Signierungsdaten.
        /// </summary>
        private static IProfilSignierungGetHandler _ProfilSignierungGetHandler;

        /// <summary>
        /// Signierung-Handler zum speichern der Signierungsdaten.
        /// </summary>
        private static IProfilSignierungEditHandler _ProfilSignierungEditHandler;

        /// <summary>
        /// Guards all the static profile fields; writers replace them together inside it, so
        /// readers that take the lock see either the old set or the complete new one.
        /// </summary>
        private static readonly object _BerechtigungsProfilLock = new object();

        /// <summary>
        /// Keys of the single ident media flagged IgnoreZutrittsWiederholverzoegerung, collected on
        /// each load; IsIdentMediumKeyIgnoreZutrittsWhverz matches them ignoring case.
        /// </summary>
        private static List<string> _IgnoreZutrittsWhverzIdentMedienKeys;
        /// <summary>
        /// Resolved from the profile's ServerZeitzone on each load; null when that value is blank
        /// or cannot be found on the system.
        /// </summary>
        private static TimeZoneInfo _ServerZeitzone;
        private readonly ITCEventAddHandler _TCEventAddHandler;
        private readonly ISystemService _SystemService;
        private readonly IZKMPublicRsaKeyGetHandler _ZKMPublicRsaKeyGetHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Every dependency is required, and the first null argument in the order checked below
        /// throws ArgumentNullException. The two signing handlers go into static fields, so each
        /// new instance replaces the handlers used by all instances.
        /// </summary>
        public BerechtigungService(IBerechtigungRepository berechtigungRepository
                                  , IProfilSignierungGetHandler profilSignierungGetHandler
                                  , ITCEventAddHandler tCEventAddHandler
                                  , ISystemService systemService
                                  , IZKMPublicRsaKeyGetHandler zkmPublicRsaKeyGetHandler
                                  , IProfilSignierungEditHandler profilSignierungEditHandler)
        {
            this._BerechtigungRepository = berechtigungRepository ?? throw new ArgumentNullException(nameof(berechtigungRepository));
            _ProfilSignierungGetHandler = profilSignierungGetHandler ?? throw new ArgumentNullException(nameof(profilSignierungGetHandler));
            _ProfilSignierungEditHandler = profilSignierungEditHandler ?? throw new ArgumentNullException(nameof(profilSignierungEditHandler));
            this._TCEventAddHandler = tCEventAddHandler ?? throw new ArgumentNullException(nameof(tCEventAddHandler));
            this._SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
            this._ZKMPublicRsaKeyGetHandler = zkmPublicRsaKeyGetHandler ?? throw new ArgumentNullException(nameof(zkmPublicRsaKeyGetHandler));
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns an array copy taken under the lock, so callers can iterate it while a reload
        /// replaces the profile; null when no DORDALIX profile is loaded.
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

        /// <summary>
        /// Array copy taken under the lock, like the entrance list above; null without a DORDALIX
        /// profile.
        /// </summary>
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
        /// Returns null when no DORDALIX region was loaded.
        /// </summary>
        public Person GetPersonDordalix(string keyIdentmedium)
        {
            lock (_BerechtigungsProfilLock)
            {
                return FindPersonDordalix(keyIdentmedium);
            }
        }

        #endregion

        #region IBerechtigungService Members

        /// <summary>
        /// Loads the stored bytes without any signature check and installs them. On failure the
        /// profile already in memory stays untouched and false is returned; the loader's messages
        /// are logged in both cases.
        /// </summary>
        public bool InitBerechtigungsprofil()
        {
            var result = RENBETIX.Extensions.BerechtigungsProfil.BerechtigungsprofilDokument.Load(this.GetBerechtigungsXmlFileContent());
            if (result.IsSuccess)
            {
                // At startup LastChange comes from the repository, not from the file, whereas
                // UpdateV2Internal takes it from the sender's timestamp.
                result.Profil.LastChange = this._BerechtigungRepository.GetLastChange();
                UpdateBerechtigungPruefungModels(result.Profil);
            }
            else
            {
                if (_logger.IsErrorEnabled)
                {
                    _logger.ErrorFormat("Berechtigungsprofil konnte nicht geladen werden.");
                }
            }

            LogMessages(result.Messages.ToList());
            return result.IsSuccess;
        }


        /// <inheritdoc/>
        public void DeInitBerechtigungsprofile()
        {
			// Clears every cached model in one locked step; afterwards the checks behave as before
			// the first load until InitBerechtigungsprofil or an update runs again.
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
        /// Update Berechtigungsprofil.
        /// </summary>
        /// <param name="xmlBerechtigungsprofilAsByteArray"></param>
        /// <param name="profilSended"></param>
        /// <param name="isSigned"></param>
        /// <param name="isEnabledSchemaValidation"></param>
        /// <returns>Leifert true wen erfolgreich.</returns>
        /// <remarks>Edit V.10.3.0110.0003</remarks>
        [Obsolete("Use UpdateV2")]
        public bool Update(byte[] xmlBerechtigungsprofilAsByteArray, DateTimeOffset profilSended, bool isSigned = true, bool isEnabledSchemaValidation = false)
        {
            if (xmlBerechtigungsprofilAsByteArray == null)
            {
                throw new ArgumentNullException(nameof(xmlBerechtigungsprofilAsByteArray));
            }

            _logger.LORVENIADebug("BerechtigungService. Update...");
            try
            {
                byte[] bufferData = null;
                // Here unsigned input is accepted only when a signing setting exists and its mode
                // is Disabled, while signed input always goes through Verify, even when the mode
                // is Disabled.
                if (isSigned)
                {
                    bufferData = this.Verify(xmlBerechtigungsprofilAsByteArray);
                }
                else
                {
                    var profilSignierung = _ProfilSignierungGetHandler.GetByScope(ProfilSignierungScopeEnum.Berechtigungsprofil);
                    if (profilSignierung == null || profilSignierung.Mode != ProfilSignierungModeEnum.Disabled)
                    {
                        throw new BusinessLayerException("Verify failed. Unsigned profile detected.");
                    }

                    _logger.LORVENIAWarn("BerechtigungService. Unsigniertes Profil aktualisieren ...");
                    bufferData = xmlBerechtigungsprofilAsByteArray;
                }

                // Parsing, saving and installing are shared with UpdateV2; any failure there
                // throws and is caught below.
                return this.UpdateV2Internal(bufferData, profilSended, isEnabledSchemaValidation);
            }
            catch (OutOfMemoryException ex1)
            {
                _logger.LORVENIAFatal("BerechtigungService. Zu wenig Speicher. ", ex1);
            }
            catch (BusinessLayerException ex1)
            {
                _logger.LORVENIAError("BerechtigungService. '{0}'", null, ex1.Message);
            }
            catch (Exception ex1)
            {
                _logger.LORVENIAFatal("BerechtigungService", ex1);
            }

            return false;
        }

        /// <summary>
        /// Update Berechtigungsprofil V2.
        /// </summary>
        /// <param name="xmlBerechtigungsprofilAsByteArray"></param>
        /// <param name="profilSended"></param>
        /// <param name="isSigned"></param>
        /// <param name="isEnabledSchemaValidation"></param>
        /// <returns>Liefert True wenn erfolgreich. False bei allen Fehlern.</returns>
        /// <param name="throwException">Default:false</param>        
        /// <remarks>Edit V.10.3.0110.0003</remarks>
        /// <remarks>Edit V.10.3.0110.0004</remarks>
        /// <remarks>Edit V.10.3.8110.0001</remarks>
        /// <remarks>Edit V.10.3.8110.0016</remarks>
        public bool UpdateV2(byte[] xmlBerechtigungsprofilAsByteArray, DateTimeOffset profilSended, bool isSigned = true, bool isEnabledSchemaValidation = false, bool throwException = false)
        {
            if (xmlBerechtigungsprofilAsByteArray == null)
            {
                throw new ArgumentNullException(nameof(xmlBerechtigungsprofilAsByteArray));
            }

            _logger.LORVENIADebug("BerechtigungService. UpdateV2 ...");
            try
            {
                // Throws BusinessLayerException when the signed or unsigned flag does not fit the
                // stored signing mode or when verification fails; the catch blocks below then
                // choose between returning false and rethrowing.
                var bufferData = GetVerifiedBerechtigungsprofilBuffer(xmlBerechtigungsprofilAsByteArray, isSigned);
                return this.UpdateV2Internal(bufferData, profilSended, isEnabledSchemaValidation);
            }
            catch (OutOfMemoryException ex1)
            {
                _logger.LORVENIAFatal("BerechtigungService. Zu wenig Speicher. ", ex1);
                // With throwException every failure reaches the caller as BusinessLayerException.
                // The out-of-memory and general cases are rewrapped with only their message, while
                // a BusinessLayerException is rethrown as it is.
                if (throwException)
                {
                    throw new BusinessLayerException(ex1.Message);
                }
            }
            catch (BusinessLayerException ex1)
            {
                _logger.LORVENIAError("BerechtigungService. '{0}'", null, ex1.Message);
                if (throwException)
                {
                    throw;
                }
            }
            catch (Exception ex1)
            {
                _logger.LORVENIAFatal("BerechtigungService", ex1);
                if (throwException)
                {
                    throw new BusinessLayerException(ex1.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the verified bytes and writes them to the repository only if parsing succeeds, so
        /// bytes that fail to parse never replace the stored file. LastChange is then set from the
        /// sender's timestamp before the in-memory models are rebuilt.
        /// </summary>
        private bool UpdateV2Internal(byte[] bufferData, DateTimeOffset profilSended, bool isEnabledSchemaValidation)
        {
            var result = RENBETIX.Extensions.BerechtigungsProfil.BerechtigungsprofilDokument.Load(bufferData, isEnabledSchemaValidation);
            _logger.LORVENIADebug("BerechtigungService.UpdateV2Internal LoadResult='{0}'", result.IsSuccess.ToString());
            if (!result.IsSuccess)
            {
                // Loader messages are logged before throwing, because the caller only sees the
                // generic message of the exception.
                LogMessages(result.Messages.ToList());
                throw new BusinessLayerException($" Aktualisiertes Berechtigungsprofil konnte nicht gespeichert werden.");
            }

            this._BerechtigungRepository.SaveFile(bufferData);
            // DateTime keeps the clock time of profilSended with unspecified kind, and ToLocalTime
            // converts an unspecified value as if it were UTC. So 10:00+02:00 becomes 11:00 on a
            // UTC+1 host.
            result.Profil.LastChange = profilSended.DateTime.ToLocalTime();
            _logger.LORVENIADebug("Aktualisiertes Berechtigungsprofil wurde gespeichert. Profil generiert am '{0}'", result.Profil.LastChange.ToString());

            UpdateBerechtigungPruefungModels(result.Profil);

            LogMessages(result.Messages.ToList());
            return true;
        }

        /// <summary>
        /// Installs a freshly parsed profile. Clearing the old models, splitting, rebuilding the
        /// caches and queueing the event all run under the lock, so callers that take the lock see
        /// either the old or the complete new state.
        /// </summary>
        private void UpdateBerechtigungPruefungModels(Berechtigungsprofil bp)
        {
            lock (_BerechtigungsProfilLock)
            {
                // Both references are reset first, so a profile without the region also drops a
                // DORDALIX profile left over from an earlier load.
                _BerechtigungProfil = null;
                _BerechtigungProfilDordalix = null;

                // If a DORDALIX region exists, the door checks use only the entries without a region.
                // DORDALIX entries go into a separate profile, and any other region value ends up in
                // neither.
                bool dordalixRegionAvailable = bp.AvailableRegions.Contains("DORDALIX");
                if (dordalixRegionAvailable)
                {
                    // The incoming profile is not installed itself here; only the two filtered
                    // copies are.
                    UnmergeDordalixRegionFromberechtigungsprofil(bp, out Berechtigungsprofil berechtigungsprofilTCK, out Berechtigungsprofil berechtigungsprofilDORDALIX);
                    _BerechtigungProfil = berechtigungsprofilTCK;
                    _BerechtigungProfilDordalix = berechtigungsprofilDORDALIX;
                }
                else
                {
                    _BerechtigungProfil = bp;
                }

                // Pushes the main profile's Name and Standort to the system service on every load;
                // after a split these are the values copied from the original profile.
                AddDeviceName(_BerechtigungProfil);

                // The wildcard and ignore-key caches are derived from _BerechtigungProfil, so they
                // must be rebuilt after it is assigned above. After a split, persons of the
                // DORDALIX profile are never wildcard or ignore candidates.
                _WildcardPersonen = null;
                _WildcardPersonen = this.GetWildcardPersonen();

                _IgnoreZutrittsWhverzIdentMedienKeys = null;
                _IgnoreZutrittsWhverzIdentMedienKeys = this.GetIgnoreZutrittsWhverzIdentMedienKeys();

                // A blank or unknown zone id leaves _ServerZeitzone null rather than failing the
                // load.
                _ServerZeitzone = this.GetServerZeitzone(_BerechtigungProfil.ServerZeitzone);

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("Berechtigungsprofil aktualisiert.");
                }

                var tcEventDetails = string.Empty;
                // After a split the event lists the counts of both profiles. For example, 120
                // persons of which 20 have region DORDALIX and 5 another region give Personen=95
                // and PersonenDordalix=20.
                if (dordalixRegionAvailable)
                {
                    tcEventDetails = $"Personen={_BerechtigungProfil.Personen.Count}, Eingaenge={_BerechtigungProfil.Eingaenge.Count}, Einganggruppen={_BerechtigungProfil.EingangGruppen.Count}, Kalender={_BerechtigungProfil.Kalender.Count}, Region Dordalix available: PersonenDordalix={_BerechtigungProfilDordalix.Personen.Count}, EingaengeDordalix={_BerechtigungProfilDordalix.Eingaenge.Count}, EinganggruppenDordalix={_BerechtigungProfilDordalix.EingangGruppen.Count}, KalenderDordalix={_BerechtigungProfilDordalix.Kalender.Count}";
                }
                else
                {
                    tcEventDetails = $"Personen={bp.Personen.Count}, Eingaenge={bp.Eingaenge.Count}, Einganggruppen={bp.EingangGruppen.Count}, Kalender={bp.Kalender.Count}";
                }
                
                // The event is added while the lock is still held, so concurrent checks wait until
                // the handler returns.
                _TCEventAddHandler.Add(new TCEventModel()
                {
                    EventType = 40,
                    EventTime = DateTimeOffset.Now,
                    Details = tcEventDetails
                });
            }

            _logger.LORVENIAInfo("Berechtigungen geladen.");
        }

        /// <summary>
        /// Der Methode <see cref="UnmergeDordalixRegionFromberechtigungsprofil(Berechtigungsprofil, out Berechtigungsprofil, out Berechtigungsprofil)"/> zerlegt die übergebenen Berechtigungsprofil aber in zwei Berechtigungsprofiles: <paramref name="berechtigungsprofilTCK"/> and <paramref name="berechtigungsprofilDORDALIX"/>.
        /// Im DORDALIX Berechtigungsprofil werden alle Eingange, EingangGruppen, Einzelpersonen und Kalender Elemente mit Region DORDALIX zusammengestellt.
        /// Im TCK Berechtigungsprofil werden nur Eingange, EingangGruppen, Einzelpersonen und Kalender Elemente ohne Region übernommen.
        /// Dieses Lösung wird benutzt um TCK und TC-K-S (DORDALIX) in Berechtigungsprüfung geteilt.
        /// </summary>
        /// <param name="bp">Berechtigungsprofil object</param>
        /// <param name="berechtigungsprofilTCK">TCK Profil, ausser DORDALIX</param>
        /// <param name="berechtigungsprofilDORDALIX">DORDALIX Profil</param>
        private void UnmergeDordalixRegionFromberechtigungsprofil(Berechtigungsprofil bp, out Berechtigungsprofil berechtigungsprofilTCK, out Berechtigungsprofil berechtigungsprofilDORDALIX)
        {
            berechtigungsprofilTCK = new Berechtigungsprofil();
            berechtigungsprofilTCK.Version = bp.Version;
            berechtigungsprofilTCK.LastChange = bp.LastChange;
            berechtigungsprofilTCK.Name = bp.Name;
            berechtigungsprofilTCK.Standort = bp.Standort;

            // An item with no region goes to the main profile, and only the exact value "DORDALIX" goes
            // to the DORDALIX profile.
            berechtigungsprofilTCK.Eingaenge.AddRange(bp.Eingaenge.Where(e => e.Region == null));
            berechtigungsprofilTCK.EingangGruppen.AddRange(bp.EingangGruppen.Where(eg => eg.Region == null));
            berechtigungsprofilTCK.Personen.AddRange(bp.Personen.Where(p => p.Region == null));
            berechtigungsprofilTCK.Kalender.AddRange(bp.Kalender.Where(s => s.Region == null));

            berechtigungsprofilDORDALIX = new Berechtigungsprofil();
            berechtigungsprofilDORDALIX.Version = bp.Version;
            berechtigungsprofilDORDALIX.LastChange = bp.LastChange;
            berechtigungsprofilDORDALIX.Name = bp.Name;
            berechtigungsprofilDORDALIX.Standort = bp.Standort;

            // The comparison is ordinal and case-sensitive, as is the AvailableRegions check
            // before the split, so an item with region "dordalix" lands in neither profile.
            berechtigungsprofilDORDALIX.Eingaenge.AddRange(bp.Eingaenge.Where(e => e.Region == "DORDALIX"));
            berechtigungsprofilDORDALIX.EingangGruppen.AddRange(bp.EingangGruppen.Where(eg => eg.Region == "DORDALIX"));
            berechtigungsprofilDORDALIX.Personen.AddRange(bp.Personen.Where(p => p.Region == "DORDALIX"));
            berechtigungsprofilDORDALIX.Kalender.AddRange(bp.Kalender.Where(s => s.Region == "DORDALIX"));
        }

        /// <summary>
        /// Two-stage check. The transponder must first pass the full time-rule check of
        /// PruefeBerechtigung. The same person must then own a PinVerifikation medium whose key
        /// equals keyPin exactly.
        /// </summary>
        public BerechtigungsPruefungResult PruefeBerechtigungPinPlusTransponder(string idGlobalEingang, string keyTransponder, string keyPin, EnumPortEreignisTyp transponderEreignisType, DateTimeOffset actualDateTime)
        {
            try
            {
                var berechtigungsPruefungResult = this.PruefeBerechtigung(idGlobalEingang, keyTransponder, transponderEreignisType, actualDateTime);
                if (!berechtigungsPruefungResult.IsBerechtigt)
                {
                    // A failed time-rule check is passed on unchanged, so the caller gets its
                    // specific reason and never a PIN message.
                    return berechtigungsPruefungResult;
                }

                var person = this.FindPerson(keyTransponder, transponderEreignisType);
                // The PIN key comparison is ordinal and case-sensitive, unlike the entrance token
                // comparisons. A wrong PIN still returns the person's token, so the caller knows
                // whose transponder was used.
                if (person.IdentMedien.Where(i => i.Typ == RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EnumIdentMediumTyp.PinVerifikation && i.Key == keyPin).Count() > 0)
                {
                    return new BerechtigungsPruefungResult()
                    {
                        IsBerechtigt = true,
                        RefId_GlobalPerson = person.Token,
                        Message = $"Person (GloablId = {person.Token}) is authorised to set ema-state"
                    };
                }

                return new BerechtigungsPruefungResult()
                {
                    IsBerechtigt = false,
                    RefId_GlobalPerson = person.Token,
                    Message = $"Person (GloablId = {person.Token}), pin + transponder not valid"
                };
            }
            catch (Exception ex)
            {
                // Any exception is reported as not authorised, without a person token.
                _logger.LORVENIAFatal("Check access with transponder [{0}] pin failed", ex, keyTransponder);
                return new BerechtigungsPruefungResult()
                {
                    IsBerechtigt = false,
                    Message = string.Format(BerechtigungTexts.BerechtigungService_Message_CheckAccess_WithTransponderAndPinFailed, keyTransponder)
                };
            }
        }

        private List<Person> GetWildcardPersonen()
        {
            // Runs inside the update lock against the new main profile. The Token order means
            // FindPerson picks the lowest Token among the wildcard persons whose pattern fits; if
            // both "B" and "A" match, "A" wins.
            var wildcardPersonen = _BerechtigungProfil.Personen.FindAll(p => this.IsWildcardPerson(p.IdentMedien));
            return wildcardPersonen.OrderBy(item => item.Token).ToList();
        }

        /// <summary>
        /// Collects only the flagged media keys, not every key of a flagged person. A person with a
        /// flagged transponder "K1" and an unflagged PIN "K2" contributes just "K1", and equal keys
        /// of several persons are all kept.
        /// </summary>
        private List<string> GetIgnoreZutrittsWhverzIdentMedienKeys()
        {
            var ignoreZutrittsWhverzPersonen = _BerechtigungProfil.Personen.FindAll(p => this.IsIgnoreZutrittsWhverzPerson(p.IdentMedien));
            var ignoreZutrittsWhverzIdentMedienKeys = new List<string>();

            for (int i = 0; i < ignoreZutrittsWhverzPersonen.Count(); i++)
            {
                for (int j = 0; j < ignoreZutrittsWhverzPersonen[i].IdentMedien.Count(); j++)
                {
                    if (ignoreZutrittsWhverzPersonen[i].IdentMedien[j].IgnoreZutrittsWiederholverzoegerung)
                    {
                        ignoreZutrittsWhverzIdentMedienKeys.Add(ignoreZutrittsWhverzPersonen[i].IdentMedien[j].Key);
                    }
                }
            }

            return ignoreZutrittsWhverzIdentMedienKeys;
        }


		/// <summary>
		/// Methode prüft ob Person Berechtigung in bestimmten Eingang um diese Moment hat.
		/// </summary>
		/// <param name="idGlobalEingang"></param>
		/// <param name="keyIdentmedium"></param>
		/// <param name="ereignisType">Kann Card-TC oder Pin-TC sein. Für Pin-EreignisType wird noch zusätzliche Prüfung gemacht. Person soll dafür Pin Plus Transponder Identmedium besitzen.</param>
		/// <param name="actualDateTime">Zeitpunkt, zu dem die Berechtigung geprüft wird.</param>
		/// <returns></returns>
		public BerechtigungsPruefungResult PruefeBerechtigung(string idGlobalEingang, string keyIdentmedium, EnumPortEreignisTyp ereignisType, DateTimeOffset actualDateTime)
        {
            // Returns not authorised without taking the lock when no profile has been loaded.
            if (_BerechtigungProfil == null)
            {
                return new BerechtigungsPruefungResult()
                {
                    IsBerechtigt = false,
                    Message = "Berechtigungsprofil Object is Null"
                };
            }

            lock (_BerechtigungsProfilLock)
			{
                try
                {
                    // Exact key matches win over wildcard persons. A Pin event looks for a
                    // PinIdentifikation medium and any other event for a Transponder medium, which
                    // is also the medium type named in the not-found message.
                    var person = FindPerson(keyIdentmedium, ereignisType);
                    if (person == null)
                    {
                        // Person mit gesuchtem Identmedium wurde nicht gefunden.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonWithIdmNotFound,
                                ereignisType == EnumPortEreignisTyp.Pin ? RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EnumIdentMediumTyp.PinIdentifikation : RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EnumIdentMediumTyp.Transponder, keyIdentmedium)
                        };
                    }

                    // Entrance tokens match ignoring case. After a split a DORDALIX entrance is
                    // not in this profile, so it is reported as not found here.
                    var eingang = FindEingang(idGlobalEingang);
                    if (eingang == null)
                    {
                        // Keine Berechtigung wenn gesuchter Eingang nicht gefunden wurde.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_EntryWasNotFound, person.Token, idGlobalEingang)
                        };
                    }
					
					// Every later date, weekday and special-day test uses this one snapshot, and
					// special days come only from the main profile's calendar.
					var timeInfo = new TimeInfoModel(actualDateTime, _BerechtigungProfil.Kalender);

                    //Prüfung der Personengültigkeit
                    if (!PruefeBerechtigungHelper.IsAktDateTimeInGueltigInterval(timeInfo.aktDateTimeString, person.GueltigVon, person.GueltigBis))
                    {
                        // Keine Berechtigung wenn die Gültigkeit der Person nicht stimmt.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_ValidityPeriodOfPersonIsOutsideOfAccessTime, person.Token)
                        };
                    }

                    // Gathers the rules that point at this entrance directly, plus the rules that
                    // point at any group listing it; the steps after this only filter this list
                    // further.
                    var gefundeneZeitRegeln = FindPersonZeitRegeln(person, eingang.Token, _BerechtigungProfil.EingangGruppen);
                    if (gefundeneZeitRegeln.Count == 0)
                    {
                        // Keine Berechtigung wenn keine passende Zeitregeln gefunden wurden.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonNoTimeRuleContainingRefIdGlobalEingang, person.Token)
                        };
                    }

                    //RegelPrio wird im Betriebsmodus 2 (Gesperrt) verwendet um Regeln zu unterdrücken, die eine niedrigere Priorität haben.

                    var regelPrioBetriebsmodus = this.GetRegelPrioBetriebsmodus(eingang, timeInfo);
                    // While a Dauersperrung entrance rule is active, only person rules with a
                    // strictly greater computed priority survive. With a lock-down rule that has
                    // no priority the threshold is 10000, so a computed 10000 is dropped and 10001
                    // stays.
                    if (regelPrioBetriebsmodus.HasValue)
                    {
                        gefundeneZeitRegeln = gefundeneZeitRegeln.FindAll((p => PruefeBerechtigungHelper.GetRegelPrioPerson(p.RegelPrio, p.IstVerbot) > regelPrioBetriebsmodus && regelPrioBetriebsmodus.HasValue));
                    }

                    if (gefundeneZeitRegeln.Count == 0)
                    {
                        // Keine Berechtigung wenn keine passende Zeitregeln gefunden wurden, welche die selbe oder höhere Priorität wie der Betriebsmodus am Eingang haben.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonNoTimeRulePriorityHigherAsBlockingModeAtEingang, person.Token)
                        };
                    }

                    //Sondertagesregeln pro Person
                    if (timeInfo.aktSondertag != null)
                    {
                        gefundeneZeitRegeln = gefundeneZeitRegeln.FindAll(e => (e.Sondertage & timeInfo.aktSondertag.SondertagesTyp) != 0);
                    }
                    else
                    {
                        gefundeneZeitRegeln = gefundeneZeitRegeln.FindAll(e => (e.Wochentage & timeInfo.aktWochentag) != 0);
                    }

                    if (gefundeneZeitRegeln.Count == 0)
                    {
                        // Keine Berechtigung wenn keine passende Zeitregeln gefunden wurden.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonNoTimeRuleContainingDayOfWeekOrHolidayAtAccessTime, person.Token)
                        };
                    }

                    // The rule's own validity dates are checked against the same string snapshot
                    // that was used for the person.
                    gefundeneZeitRegeln = gefundeneZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktDateTimeInGueltigInterval(timeInfo.aktDateTimeString, r.GueltigVon, r.GueltigBis));
                    if (gefundeneZeitRegeln.Count == 0)
                    {
                        // Keine Berechtigung wenn keine passende Zeitregeln mit aktueller Datum gefunden wurden.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonNoValidTimeRuleAtAccessTime, person.Token)
                        };
                    }

					//HINWEIS in diese Stelle: Uhrzeit wird hier nur im PZR-Object überprüft, aber nicht in davon abhängige Sondertage/Sonderzeiten!

                    gefundeneZeitRegeln = gefundeneZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktUhrzeitInUhrzeitInterval(timeInfo.aktUhrzeit, r.ZeitVon, r.ZeitBis));
                    if (gefundeneZeitRegeln.Count == 0)
                    {
                        // Keine Berechtigung wenn keine passende Zeitregeln mit aktueller Uhrzeit gefunden wurden.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonNoTimeRuleInsideAccessTime, person.Token)
                        };
                    }

                    // The highest computed priority decides, and IstVerbot feeds into that
                    // priority. On a tie, OrderByDescending keeps the earlier list order, so
                    // direct entrance rules come before group rules.
                    gefundeneZeitRegeln = gefundeneZeitRegeln.OrderByDescending(item => PruefeBerechtigungHelper.GetRegelPrioPerson(item.RegelPrio, item.IstVerbot)).ToList();
                    if (gefundeneZeitRegeln[0].IstVerbot)
                    {
                        // Keine Berechtigung wenn passende Zeitregel IstVerbot=True ist.
                        return new BerechtigungsPruefungResult()
                        {
                            IsBerechtigt = false,
                            RefId_GlobalPerson = person.Token,
                            Message = string.Format(BerechtigungTexts.BerechtigungService_Message_PersonIsBannedAtAccessTime, person.Token)
                        };
                    }

                    // A grant is returned only when the top-ranked rule left after every filter is
                    // not a ban.
                    return new BerechtigungsPruefungResult()
                    {
                        IsBerechtigt = true,
                        RefId_GlobalPerson = person.Token,
                        Message = $"Person (GloablId = {person.Token}) is authorised at access time"
                    };
                }
                catch (Exception ex)
                {
                    // Any failure inside the lock is logged and answered as not authorised,
                    // without a person token.
                    _logger.LORVENIAFatal("Check access with transponder [{0}] failed", ex, keyIdentmedium);
                    return new BerechtigungsPruefungResult()
                    {
                        IsBerechtigt = false,
                        Message = string.Format(BerechtigungTexts.BerechtigungService_Message_CheckAccess_WithTransponderFailed, keyIdentmedium)
                    };
                }
            }
        }


        /// <summary>
        /// Suche Person anhand Identitätsmedium.
        /// Enthält der Berechtigungcache Personen mit * und ? im Medienkey, muss zuerst nach einer konkreten Person und nur dann nach einer Wildcardperson gesucht werden
        /// z. B. 0x7827=Person, 0x78?? = Platzhalterperson bei ungültigen Keys.
        /// </summary>
        /// <param name="keyIdentmedium"></param>
        /// <param name="ereignisType"></param>
        /// <returns></returns>
        private Person FindPerson(string keyIdentmedium, EnumPortEreignisTyp ereignisType)
        {
            RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EnumIdentMediumTyp expectedIdentmediumType = RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EnumIdentMediumTyp.Transponder;
            if (ereignisType == EnumPortEreignisTyp.Pin)
            {
                expectedIdentmediumType = RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil.EnumIdentMediumTyp.PinIdentifikation;
            }

            // The exact search runs over all persons, including those in the wildcard list; the
            // sorted wildcard list is tried only when it finds nobody.
            var person = _BerechtigungProfil.Personen.Find(p => PruefeBerechtigungHelper.CheckIdentMediumKey(p.IdentMedien, keyIdentmedium, expectedIdentmediumType));
            if (person == null)
            {
                // _WildcardPersonen is set together with _BerechtigungProfil on each load and
                // cleared with it in DeInitBerechtigungsprofile.
                person = _WildcardPersonen.Find(p => PruefeBerechtigungHelper.CheckIfWildard(p.IdentMedien, keyIdentmedium, expectedIdentmediumType));
            }

            return person;
        }

        private Person FindPersonDordalix(string keyIdentmedium)
        {
            if (_BerechtigungProfilDordalix == null)
            {
                return null;
            }

            // Calls the key check without a medium type and has no wildcard fallback, unlike
            // FindPerson; GetPersonDordalix takes the lock around it.
            var person = _BerechtigungProfilDordalix.Personen.Find(p => PruefeBerechtigungHelper.CheckIdentMediumKey(p.IdentMedien, keyIdentmedium));

            return person;
        }

        /// <summary>
        /// Finde Eingang im Berechtigungsprofil anhand TON-WM1.
        /// </summary>
        /// <param name="idGlobalEingang"></param>
        /// <returns></returns>
        private Eingang FindEingang(string idGlobalEingang)
        {
            // Returns the first entrance whose token matches ignoring case. A null idGlobalEingang
            // makes Equals return false for every entrance, so the result is null.
            return _BerechtigungProfil.Eingaenge.Find(e => e.Token.Equals(idGlobalEingang, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gibt passende Eingangszeitregel zurück
        /// </summary>
        /// <param name="eingang"></param>
        /// <param name="timeInfo"></param>
        /// <returns></returns>
        private EingangZeitRegel FindGueltigEingangZeitRegel(Eingang eingang, TimeInfoModel timeInfo)
        {
            // Filters the entrance's own rules in this order: date window, time of day, then
            // special day or weekday. It returns the rule with the highest GetRegelPrioEingang
            // value, or null as soon as a stage leaves no rule.
            var eingangZeitRegeln = eingang.EingangZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktDateTimeInGueltigInterval(timeInfo.aktDateTimeString, r.GueltigVon, r.GueltigBis));
            if (eingangZeitRegeln.Count > 0)
            {
                eingangZeitRegeln = eingangZeitRegeln.FindAll(r => PruefeBerechtigungHelper.IsAktUhrzeitInUhrzeitInterval(timeInfo.aktUhrzeit, r.ZeitVon, r.ZeitBis));
                if (eingangZeitRegeln.Count > 0)
                {
                    // Same rule as for person rules: a special day replaces the weekday test
                    // entirely.
                    if (timeInfo.aktSondertag != null)
                    {
                        eingangZeitRegeln = eingangZeitRegeln.FindAll(e => (e.Sondertage & timeInfo.aktSondertag.SondertagesTyp) != 0);
                    }
                    else
                    {
                        eingangZeitRegeln = eingangZeitRegeln.FindAll(e => (e.Wochentage & timeInfo.aktWochentag) != 0);
                    }

                    if (eingangZeitRegeln.Count > 0)
                    {
                        // Betriebsmodus is part of the ordering key, so it can change which of
                        // several matching rules is returned.
                        eingangZeitRegeln = eingangZeitRegeln.OrderByDescending(item => PruefeBerechtigungHelper.GetRegelPrioEingang(item.RegelPrio, item.Betriebsmodus)).ToList();
                        return eingangZeitRegeln[0];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only a Dauersperrung rule yields a threshold. Any other mode, or no matching entrance
        /// rule, returns null and leaves the person rules unfiltered.
        /// </summary>
        private int? GetRegelPrioBetriebsmodus(Eingang eingang, TimeInfoModel timeInfo)
        {
            int? regelPrioBetriebsmodus = null;

            var eingangZeitRegel = this.FindGueltigEingangZeitRegel(eingang, timeInfo);

            if (eingangZeitRegel != null && eingangZeitRegel.Betriebsmodus == EnumBetriebsmodus.Dauersperrung)
            {
                if (eingangZeitRegel.RegelPrio == null)
                {
                    // A lock-down rule without its own priority uses 10000 as the threshold.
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
        /// Returns the Betriebsmodus of the entrance rule active at actualDateTime as an int. It
        /// returns 0 when no profile is loaded, the entrance is unknown or no rule matches.
        /// </summary>
        public int GetAktBetriebsmodusForEingang(string idGlobalEingang, DateTimeOffset actualDateTime)
        {
			//SENT-11386 - Wenn _BerechtigungProfile noch gleich NULL ist weil nicht geandere werden konnte obwohl es in der Datenbank vorhanden ist, kann man einem TCKStatus nicht erzeugen
			//aber kann schafflos nicht sein, auch weil _BerechtigungProfile intern im UpdateV2 mit timer und QuarzJob ausgeliesert wird.
			if(_BerechtigungProfil == null)
				return 0;

            EingangZeitRegel eingangZeitRegel = new EingangZeitRegel();
            lock (_BerechtigungsProfilLock)
            {
                // The snapshot uses the main profile's calendar, so special days select the rule
                // the same way as in PruefeBerechtigung.
                var timeInfo = new TimeInfoModel(actualDateTime, _BerechtigungProfil.Kalender);

                var eingang = this.FindEingang(idGlobalEingang);
                if (eingang == null)
                {
                    return 0;
                }

                eingangZeitRegel = this.FindGueltigEingangZeitRegel(eingang, timeInfo);
            }

            if (eingangZeitRegel == null)
            {
                return 0;
            }

            return (int)eingangZeitRegel.Betriebsmodus;
        }

        /// <summary>
        /// Getroffene zeitRegel finden
        /// </summary>
        /// <param name="person"></param>
        /// <param name="eingangToken"></param>
        /// <param name="eingangGruppen"></param>
        /// <returns></returns>
        private List<PersonZeitRegel> FindPersonZeitRegeln(Person person, string eingangToken, List<EingangGruppe> eingangGruppen)
        {
            // Rules without RefToken are dropped first, so the Equals calls below have a non-null
            // target.
            var zeitRegeln = new List<PersonZeitRegel>();
            zeitRegeln = person.PersonenZeitRegeln.Where(p => p.RefToken != null).ToList();

            zeitRegeln = zeitRegeln.FindAll(p =>
             {
                 // A direct match needs RefToken equal to the entrance token ignoring case, with
                 // TypToken either unset or Eingang. A rule with RefToken "E1" and TypToken
                 // EingangGruppe is not taken here, even when entrance E1 exists.
                 if (p.RefToken.Equals(eingangToken, StringComparison.OrdinalIgnoreCase) && (p.TypToken == null || p.TypToken == EnumTypToken.Eingang))
                 {
                     return true;
                 }

                 return false;
             });


            // Hinzufügung von den Zeitrgeln der Eingangsgruppen welche der Eingang enhähilt.
            foreach (var eingangGruppeToken in eingangGruppen.FindAll(eg => eg.RefEingangTokens.Any(r => r.Equals(eingangToken, StringComparison.OrdinalIgnoreCase))).Select(s => s.Token).ToList())
            {
                // Group rules must carry TypToken EingangGruppe explicitly. Two groups with the
                // same token add the same rules twice, which leaves the outcome unchanged because
                // the later steps only filter and take the top rule.
                zeitRegeln.AddRange(person.PersonenZeitRegeln.FindAll(p => p.RefToken != null && p.RefToken.Equals(eingangGruppeToken, StringComparison.OrdinalIgnoreCase) && p.TypToken == EnumTypToken.EingangGruppe));
            }

            return zeitRegeln;
        }


        /// <summary>
        /// TON_API-1 gibt alle Eingange anhand GlobalTokens und GlobalName.
        /// </summary>
        /// <returns></returns>
        public GlobalEingangModel[] GetAllGlobalEingaenge()
        {
            // Copies token and name under the lock. Returns an empty array, not null, when no
            // profile is loaded; only main-profile entrances are listed.
            var eingaenge = new List<GlobalEingangModel>();
            lock (_BerechtigungsProfilLock)
            {
                if (_BerechtigungProfil == null)
                {
                    return eingaenge.ToArray();
                }

                foreach (Eingang e in _BerechtigungProfil.Eingaenge)
                {
                    eingaenge.Add(new GlobalEingangModel()
                    {
                        Token = e.Token,
                        GlobalName = e.GlobalName
                    });
                }
            }

            return eingaenge.ToArray();
        }

        /// <summary>
        /// INFO: Der Methodee <see cref="GetBerechtigungsProfilInfo"/> liefert Informationem über Berechtigungspofil zur Service-Info.
        /// </summary>
        /// <returns>TCK und DORDALIX Berechtigungsprofiles</returns>
        /// <remarks>Neu V.10.3.8111.0002</remarks>
        public BerechtigungsProfilInfoModel GetBerechtigungsProfilInfo()
        {
            // The defaults describe the not-loaded state, so before the first load a caller sees
            // IsLoaded false, zero counts and DateTimeOffset.MinValue.
            var tcServiceBerechtigungsProfilInfoModel = new BerechtigungsProfilInfoModel()
            {
                PersonCount = 0,
                DordalixPersonCount = 0,
                EingangCount = 0,
                DordalixEingangCount = 0,
                LastChange = DateTimeOffset.MinValue,
                IsLoaded = false,
				DordalixIsLoaded = false,
			};

            lock (_BerechtigungsProfilLock)
            {
                if (_BerechtigungProfil != null)
                {
                    tcServiceBerechtigungsProfilInfoModel.IsLoaded = true;
                    tcServiceBerechtigungsProfilInfoModel.PersonCount = _BerechtigungProfil.Personen.Count;
                    tcServiceBerechtigungsProfilInfoModel.EingangCount = _BerechtigungProfil.Eingaenge.Count;
                    tcServiceBerechtigungsProfilInfoModel.LastChange = (DateTimeOffset)_BerechtigungProfil.LastChange;

                }

                // DordalixIsLoaded is true only after a load whose profile listed the DORDALIX
                // region, even when that region holds no items.
                if (_BerechtigungProfilDordalix != null)
                {
					tcServiceBerechtigungsProfilInfoModel.DordalixIsLoaded = true;
                    tcServiceBerechtigungsProfilInfoModel.DordalixPersonCount = _BerechtigungProfilDordalix.Personen?.Count ?? 0;
                    tcServiceBerechtigungsProfilInfoModel.DordalixEingangCount = _BerechtigungProfilDordalix.Eingaenge?.Count ?? 0;
                }
            }

            return tcServiceBerechtigungsProfilInfoModel;
        }


        /// <summary>
        /// Loggen aller Meldungen aus döm Lader.
        /// </summary>
        /// <param name="allMessages"></param>
        private void LogMessages(List<RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results.ValidationMessage> allMessages)
        {
            // Messages are grouped by level, so all errors are logged before warnings and infos
            // whatever their original order; levels other than these three are not logged.
            allMessages.FindAll(m => m.Level == RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results.EnumValidationMessageLevel.Error).ForEach(m => _logger.Error(m.Message));
            allMessages.FindAll(m => m.Level == RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results.EnumValidationMessageLevel.Warning).ForEach(m => _logger.Warn(m.Message));
            allMessages.FindAll(m => m.Level == RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results.EnumValidationMessageLevel.Info).ForEach(m => _logger.Info(m.Message));
        }

        private bool IsWildcardPerson(List<IdentMedium> medien)
        {
            // A single medium of any type with '*' or '?' anywhere in its key marks the whole
            // person as a wildcard person.
            return medien.Exists(m => m.Key.Contains("*") || m.Key.Contains("?"));
        }

        private bool IsIgnoreZutrittsWhverzPerson(List<IdentMedium> medien)
        {
            return medien.Exists(m => m.IgnoreZutrittsWiederholverzoegerung);
        }
        #endregion


        /// <summary>
        /// Die Methode <see cref="GetBerechtigungsXmlFileContent"/> lädt aktives Berechtigungsprofil als bytes. 
        /// </summary>
        /// <returns>Aktives Berechtigungsprofil.</returns>
        /// <remarks>Edit V.10.3.8110.0024 Info</remarks>
        public byte[] GetBerechtigungsXmlFileContent()
        {
            return this._BerechtigungRepository.LoadFile();
        }

        /// <summary>
        /// Die Methode <see cref="RestoreFactoryDefault"/> überschreibt das aktive Berechtigungsprofil mit der Factorydefault Datei.
        /// <br/><br/>Danach wird das Profil mit <see cref="InitBerechtigungsprofil"/> neu geladen. <br/>
        /// </summary>
        /// <returns>Liefert True, wenn erfolgreich.</returns>
        /// <remarks>Edit V.10.3.8110.0011 Edit</remarks>
        /// <remarks>Edit V.10.3.8111.0002 Edit</remarks>
        public bool RestoreFactoryDefault()
        {
            // Reads the factory file from the repository, saves it as the active file, then
            // reloads it without a signature check.
            try
            {
                var bytes = this._BerechtigungRepository.ReadFactoryDefaultFile();
                this._BerechtigungRepository.SaveFile(bytes);
                _logger.LORVENIAInfo("Berechtigungsprofil wurde auf Factorydefault zurückgesetzt.");
                // The factory file is saved before it is parsed. If it fails to load, the stored
                // file is already replaced, the in-memory profile stays as before, and false is
                // returned.
                return this.InitBerechtigungsprofil();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("BerechtigungService.RestoreFactoryDefault", ex);

            }

            return false;
        }

        public bool IsIdentMediumKeyIgnoreZutrittsWhverz(string identMediumKey)
        {
            lock (_BerechtigungsProfilLock)
            {
                // Answers false before any load or after DeInitBerechtigungsprofile, because the
                // list is null then; otherwise the key is compared ignoring case.
                return _IgnoreZutrittsWhverzIdentMedienKeys?.Any(k => k.Equals(identMediumKey, StringComparison.OrdinalIgnoreCase)) ?? false;
            }
        }


        /// <summary>
        /// Update Berechtigungsprofil.
        /// </summary>
        /// <param name="xmlBerechtigungsprofilAsByteArray"></param>
        /// <remarks>Edit V.10.3.0110.0004</remarks>
        [Obsolete("Use GetVerifiedBerechtigungsprofilBuffer")]
        private byte[] Verify(byte[] xmlBerechtigungsprofilAsByteArray)
        {
            // Requires a signing setting with a non-blank key marked IsKeyUsed, whatever its mode,
            // and returns the payload that RSASigningService extracts from the signed buffer.
            var rsaKey = _ProfilSignierungGetHandler.GetByScope(ProfilSignierungScopeEnum.Berechtigungsprofil);
            if (rsaKey == null)
            {
                throw new BusinessLayerException($"Signig-Key-Seetting not found");
            }

            if (string.IsNullOrWhiteSpace(rsaKey.Key) || !rsaKey.IsKeyUsed)
            {
                throw new BusinessLayerException($"public Signing-Key is missing");
            }

            VerifyResultModel verifyResultModel;
            try
            {
                verifyResultModel = RSASigningService.VerifyBuffer(rsaKey.Key, xmlBerechtigungsprofilAsByteArray);
                _logger.LORVENIADebug("BerechtigungService. RSA-VerifyBuffer Result={0}", verifyResultModel.Status.ToString());
            }
            catch (Exception ex)
            {
                // A throw from the verifier becomes a plain Exception, which Update logs in its
                // general catch.
                _logger.LORVENIAFatal("BerechtigungService. RSASigningService.VerifyBuffer failed", ex);
                throw new Exception("Verify Signing failed");
            }

            if (!verifyResultModel.Status)
            {
                throw new BusinessLayerException("Verify Signing failed");
            }

            return verifyResultModel.BufferData;
        }

        private byte[] GetVerifiedBerechtigungsprofilBuffer(byte[] xmlBerechtigungsprofilAsByteArray, bool isSigned)
        {
            // The isSigned flag must agree with the stored mode: unsigned input is allowed only
            // under Disabled, and signed input only under Manual or Automatic. Every mismatch
            // throws BusinessLayerException.
            var profilSignierung = _ProfilSignierungGetHandler.GetByScope(ProfilSignierungScopeEnum.Berechtigungsprofil);
            if (profilSignierung == null)
            {
                throw new BusinessLayerException("keyRsaModel is null");
            }

            if (!isSigned && profilSignierung.Mode != ProfilSignierungModeEnum.Disabled)
            {
                throw new BusinessLayerException("Verify failed. Unsigned profile detected.");
            }

            if (profilSignierung.Mode == ProfilSignierungModeEnum.Disabled)
            {
                if (isSigned)
                {
                    throw new BusinessLayerException("Verify failed. Signed profile detected. Signing-Mode Disabled");
                }

                _logger.LORVENIAWarn("BerechtigungService. Unsigniertes Profil aktualisieren ...");
                // Under Disabled the bytes are passed through unchanged and are only parsed later.
                return xmlBerechtigungsprofilAsByteArray;

            }
            else if (profilSignierung.Mode == ProfilSignierungModeEnum.Manual)
            {
                // Manual mode uses only the stored key and never downloads one.
                if (string.IsNullOrWhiteSpace(profilSignierung.Key))
                {
                    throw new BusinessLayerException($"Public Signing-Key is missing. Signing-Mode Manual");
                }

                // VerifyBuffer returns Status false instead of throwing, so a verifier exception
                // ends up as the invalid-key error below.
                var verifyResultModel = this.VerifyBuffer(xmlBerechtigungsprofilAsByteArray, profilSignierung.Key);
                if (!verifyResultModel.Status)
                {
                    throw new BusinessLayerException("Verify failed. Invalid Public Signing-Key. Signing-Mode Manual");
                }

                return verifyResultModel.BufferData;
            }
            else if (profilSignierung.Mode == ProfilSignierungModeEnum.Automatic)
            {
                // Automatic mode tries the stored key first and falls back to a downloaded key,
                // which is saved only if it verifies this buffer.
                var verifyResultModel = this.VerifyBufferWithDownload(xmlBerechtigungsprofilAsByteArray, profilSignierung);
                if (!verifyResultModel.Status)
                {
                    throw new BusinessLayerException("Verify failed. Invalid Public Signing-Key. Signing-Mode Automatic");
                }

                return verifyResultModel.BufferData;
            }

            // Any other mode value is rejected.
            throw new BusinessLayerException("Verify failed. Signind-Mode not supported");
        }

        private VerifyResultModel VerifyBuffer(byte[] xmlBerechtigungsprofilAsByteArray, string rsaKey)
        {
            // Starts with Status false, so an exception from the verifier yields a failed result
            // instead of propagating; the exception is only logged.
            var verifyResultModel = new VerifyResultModel()
            {
                Status = false
            };

            try
            {

                verifyResultModel = RSASigningService.VerifyBuffer(rsaKey, xmlBerechtigungsprofilAsByteArray);
                _logger.LORVENIADebug("BerechtigungService. RSA-VerifyBuffer Result={0}", verifyResultModel.Status.ToString());

            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("BerechtigungService. RSASigningService.VerifyBuffer failed", ex);
            }

            return verifyResultModel;
        }

        private VerifyResultModel VerifyBufferWithDownload(byte[] xmlBerechtigungsprofilAsByteArray, ProfilSignierungModel keyRsaModel)
        {
            VerifyResultModel verifyResultModel;

            // With a blank stored key the download is tried straight away.
            if (!string.IsNullOrWhiteSpace(keyRsaModel.Key))
            {
                verifyResultModel = this.VerifyBuffer(xmlBerechtigungsprofilAsByteArray, keyRsaModel.Key);
                if (verifyResultModel.Status)
                {
                    return verifyResultModel;
                }

                _logger.LORVENIAWarn("Verify failed. Public Signing-Key invalid. Try download new key ...");
            }

            var publicRsaKeyModel = _ZKMPublicRsaKeyGetHandler.Get();
            // A null result and a blank key are treated alike and stop the update.
            if (String.IsNullOrWhiteSpace(publicRsaKeyModel?.RsaKey))
            {
                throw new BusinessLayerException($"Public Signing-Key is missing");
            }

            // The downloaded key is stored only after it verifies this buffer, so a key that fails
            // leaves the stored setting unchanged.
            verifyResultModel = this.VerifyBuffer(xmlBerechtigungsprofilAsByteArray, publicRsaKeyModel.RsaKey);
            if (!verifyResultModel.Status)
            {
                throw new BusinessLayerException($"Verify failed. Invalid Public Signing-Key");
            }

            // Key, source and timestamp are written to the setting object that GetByScope
            // returned, and that object is saved through the edit handler.
            keyRsaModel.Key = publicRsaKeyModel.RsaKey;
            keyRsaModel.LastKeySource = publicRsaKeyModel.Source;
            keyRsaModel.LastKeyUpdate = publicRsaKeyModel.Datetime;
            _ProfilSignierungEditHandler.Edit(keyRsaModel);
            _logger.LORVENIAInfo("BerechtigungService. Public Signing-Key downloaded and updated successful");
            return verifyResultModel;
        }

        private void AddDeviceName(Berechtigungsprofil berechtigungsprofil)
        {
            if (berechtigungsprofil == null)
            {
                throw new ArgumentNullException(nameof(berechtigungsprofil));
            }

            // Runs on each load and passes the profile's Name and Standort to the system service.
            this._SystemService.EditTC(berechtigungsprofil.Name, berechtigungsprofil.Standort);
        }

        private TimeZoneInfo GetServerZeitzone(string ianaTimezone)
        {
            if (string.IsNullOrWhiteSpace(ianaTimezone))
            {
                return null;
            }

            // Any lookup failure, such as an id the system does not know, is logged and turned
            // into null, so the profile still loads.
            try
            {
                var tz = TimeZoneInfo.FindSystemTimeZoneById(ianaTimezone);
                _logger.LORVENIADebug("GetServerZeitzone: Berechtigungsprofil.ServerZeitzone '{0}' -> '{1}'", ianaTimezone, tz.Id);
                return tz;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("GetServerZeitzone: Berechtigungsprofil.ServerZeitzone '{0}'", ex, ianaTimezone);
            }

            return null;
        }

        /// <summary>
        /// Refreshes the stored public key outside any profile update, and only in Automatic mode.
        /// Unlike VerifyBufferWithDownload, the new key is saved without being tested against a
        /// profile. A missing key is only a warning, and every exception is logged, not thrown.
        /// </summary>
        public void DownloadSignierung()
        {
            try
            {
                var keyRsaModel = _ProfilSignierungGetHandler.GetByScope(ProfilSignierungScopeEnum.Berechtigungsprofil);
                if (keyRsaModel == null)
                {
                    throw new BusinessLayerException("signierungModel is null");
                }

                if (keyRsaModel.Mode != ProfilSignierungModeEnum.Automatic)
                {
                    _logger.LORVENIAInfo("DownloadSignierung Signierung-Mode not set to automatic");
                    return;
                }

                var publicRsaKeyModel = _ZKMPublicRsaKeyGetHandler.Get();
                if (String.IsNullOrWhiteSpace(publicRsaKeyModel?.RsaKey))
                {
                    _logger.LORVENIAWarn("DownloadSignierung Key not found or empty in ZKM");
                    return;
                }

                keyRsaModel.Key = publicRsaKeyModel.RsaKey;
                keyRsaModel.LastKeySource = publicRsaKeyModel.Source;
                keyRsaModel.LastKeyUpdate = publicRsaKeyModel.Datetime;
                _ProfilSignierungEditHandler.Edit(keyRsaModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("DownloadSignierung", ex);
            }
        }
    }
}
