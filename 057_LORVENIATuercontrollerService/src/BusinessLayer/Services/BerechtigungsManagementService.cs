/*
 * Keeps transponder holders in the TAB_GALSALIX_PERSON table, each linked to the entrances they
 * may use, and after every write rebuilds one permission profile document from all stored persons
 * and passes it to the permission service. Each public operation except Export and
 * GetAllEingaengeForStandardProfilTuerController first calls CheckGALSALIXActive. Each operation
 * opens and disposes its own database context from the factory. Add, Edit, Delete and Import call
 * SaveChanges before the private UpdateBerechtigungsProfil, so the profile is built from the saved
 * rows. A transponder coding must be unique across all persons; Add and Edit check this against
 * the database, and Import also checks it within the imported text.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.BerechtigungsProfil;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Service behind IBerechtigungsManagementService that ties the person table to the profile
    /// signing handlers, the entrance services and the permission service.
    /// </summary>
    public class BerechtigungsManagementService : IBerechtigungsManagementService
    {
        #region Logger

        /// <summary>
        /// Shared logger for every instance, used for skipped import lines and failed profile
        /// saves.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        #endregion

        #region Members
        /// <summary>
        /// Creates a new context for each operation. No context is kept between calls.
        /// </summary>
        private readonly ITuercontrollerConfigurationDBContextFactory _DBContextFactory;
        private readonly IBerechtigungService _BerechtigungsService;
        private readonly IEinstellungService _EinstellungService;
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IEingangService _EingangService;
        private readonly IProfilTuerControllerService _ProfilTuerControllerService;
        private readonly IMapper _Mapper;
        private readonly IProfilSignierungGetHandler _ProfilSignierungGetHandler;
        private readonly IProfilSignierungEditHandler _ProfilSignierungEditHandler;

        #endregion


        #region Constructor

        /// <summary>
        /// Every dependency is required, and any null argument throws ArgumentNullException at
        /// once.
        /// </summary>
        public BerechtigungsManagementService(ITuercontrollerConfigurationDBContextFactory dbContextFactory,
                                              IBerechtigungService berechtigungsService,
                                              IEinstellungService einstellungService,
                                              IDeviceRegisterService deviceRegisterService,
                                              IEingangService eingangService,
                                              IProfilTuerControllerService profilTuerControllerService,
                                              IMapper mapper,
                                              IProfilSignierungGetHandler profilSignierungGetHandler,
                                              IProfilSignierungEditHandler profilSignierungEditHandler)
        {
            _DBContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
            _BerechtigungsService = berechtigungsService ?? throw new ArgumentNullException(nameof(berechtigungsService));
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
            _EingangService = eingangService ?? throw new ArgumentNullException(nameof(eingangService));
            _ProfilTuerControllerService = profilTuerControllerService ?? throw new ArgumentNullException(nameof(profilTuerControllerService));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _ProfilSignierungGetHandler = profilSignierungGetHandler ?? throw new ArgumentNullException(nameof(profilSignierungGetHandler));
            _ProfilSignierungEditHandler = profilSignierungEditHandler ?? throw new ArgumentNullException(nameof(profilSignierungEditHandler));
        }

        #endregion

        #region Methods IBerechtigungsManagementService

        /// <summary>
        /// Adds one person and rebuilds the profile. A null coding makes CheckUniqueCodierung throw
        /// ArgumentNullException, and a coding already used by any stored person throws
        /// BusinessLayerException before anything is saved.
        /// </summary>
        public void Add(GALSALIXPersonModel galsalixPerson)
        {
            CheckGALSALIXActive();

            // The Id is set on the model before mapping, so the mapped database row carries the
            // same key as the caller's object.
            if (galsalixPerson.Id == Guid.Empty)
            {
                galsalixPerson.Id = Guid.NewGuid();
            }

            var dbGalsalixPerson = _Mapper.Map<DBBMLPersonModel>(galsalixPerson);
            using (var context = _DBContextFactory.CreateDbContext())
            {
                if (!CheckUniqueCodierung(context, dbGalsalixPerson.TransponderCodierung))
                {
                    throw new BusinessLayerException(string.Format(ModelText.GALSALIX_Service_Error_CodierungUnique, dbGalsalixPerson.TransponderCodierung));
                }
                // The person and each of its entrance links get the change stamp before they are
                // added.
                context.UpdateLastChangeAndModifier(dbGalsalixPerson);
                foreach (var item in dbGalsalixPerson.Eingaenge)
                {
                    context.UpdateLastChangeAndModifier(item);
                }
                context.TAB_GALSALIX_PERSON.Add(dbGalsalixPerson);

                // The save must come first, because UpdateBerechtigungsProfil queries the
                // database, and an unsaved person would be left out of the profile.
                context.SaveChanges();
                UpdateBerechtigungsProfil(context);
            }
        }

        /// <summary>
        /// Deleting an unknown id does nothing: nothing is saved and the profile is not rebuilt.
        /// </summary>
        public void Delete(Guid id)
        {
            CheckGALSALIXActive();
            using (var context = _DBContextFactory.CreateDbContext())
            {
                var dbGalsalixPersonToDelete = context.TAB_GALSALIX_PERSON.FirstOrDefault(b => b.Id == id);
                if (dbGalsalixPersonToDelete != null)
                {
                    context.TAB_GALSALIX_PERSON.Remove(dbGalsalixPersonToDelete);
                    context.SaveChanges();
                    UpdateBerechtigungsProfil(context);
                }
            }
        }

        /// <summary>
        /// Replaces a stored person with the mapped model. The person's own Id is excluded from the
        /// uniqueness check, so keeping its own coding passes, while taking another person's coding
        /// throws.
        /// </summary>
        public void Edit(GALSALIXPersonModel galsalixPerson)
        {
            CheckGALSALIXActive();

            var dbGalsalixPerson = _Mapper.Map<DBBMLPersonModel>(galsalixPerson);
            using (var context = _DBContextFactory.CreateDbContext())
            {
                if (!CheckUniqueCodierung(context, dbGalsalixPerson.TransponderCodierung, dbGalsalixPerson.Id))
                {
                    throw new BusinessLayerException(string.Format(ModelText.GALSALIX_Service_Error_CodierungUnique, dbGalsalixPerson.TransponderCodierung));
                }
                context.UpdateLastChangeAndModifier(dbGalsalixPerson);
                foreach (var item in dbGalsalixPerson.Eingaenge)
                {
                    context.UpdateLastChangeAndModifier(item);
                }
                // Existing link rows for this person are marked for removal before the mapped
                // person is attached with Update, so the entrances come from the model passed in
                // and are not merged with the old ones.
                var dbGalsalixPersonEingaenge = context.TAB_GALSALIX_PERSON_EINGANG.Where(e => e.GALSALIXPersonId == galsalixPerson.Id);
                context.RemoveRange(dbGalsalixPersonEingaenge);
                context.TAB_GALSALIX_PERSON.Update(dbGalsalixPerson);

                context.SaveChanges();
                UpdateBerechtigungsProfil(context);
            }

        }

        /// <summary>
        /// Returns null for an unknown id. Eingaenge is included so that the mapped model carries
        /// the person's entrance links.
        /// </summary>
        public GALSALIXPersonModel? Get(Guid id)
        {
            CheckGALSALIXActive();
            using (var context = _DBContextFactory.CreateDbContext())
            {
                var dbGALSALIXPerson = context.TAB_GALSALIX_PERSON
                .Include(b => b.Eingaenge)
                .SingleOrDefault(b => b.Id == id);
                if (dbGALSALIXPerson == null)
                {
                    return null;
                }
                return _Mapper.Map<GALSALIXPersonModel>(dbGALSALIXPerson);
            }
        }

        /// <summary>
        /// Loads every person with its entrance links and maps the whole list in one call.
        /// </summary>
        public List<GALSALIXPersonModel> GetAll()
        {
            CheckGALSALIXActive();
            using (var context = _DBContextFactory.CreateDbContext())
            {
                var them = context.TAB_GALSALIX_PERSON
                        .Include(b => b.Eingaenge)
                        .ToList();
                return _Mapper.Map<List<GALSALIXPersonModel>>(them);
            }
        }

        /// <summary>
        /// Reads text lines of the form Aufdruck;Codierung;Vorname;Nachname, where the last two
        /// fields are optional. Empty lines and lines with fewer than two fields are skipped. For
        /// example, "A12; 0F3 ;Vn" gives Aufdruck "A12", Codierung "0F3", Vorname "Vn" and Nachname
        /// null. Every imported person gets the entrances of the standard door controller profile.
        /// </summary>
        public void Import(string transponderFile)
        {
            CheckGALSALIXActive();
            using (var dbContext = _DBContextFactory.CreateDbContext())
            {
                var lines = transponderFile.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
                // The entrance array is fetched once, but the Select is deferred, so each ToList
                // below runs it again. Each person therefore gets its own new link objects instead
                // of sharing instances. This call throws ArgumentNullException if there is no
                // standard profile.
                var standardEingaenge = GetAllEingaengeForStandardProfilTuerController().Select(e =>
                {
                    var dbGalsalixPersonEingang = new DBBMLPersonEingangModel { EingangId = e.Id };
                    dbContext.UpdateLastChangeAndModifier(dbGalsalixPersonEingang);
                    return dbGalsalixPersonEingang;
                });
                var dbGalsalixPersons = new List<DBBMLPersonModel>();
                var allCodes = new HashSet<string>();
                foreach (var line in lines)
                {
                    var splitLine = line.Split(';');
                    if (splitLine.Count() >= 2)
                    {
                        var transponderAufdruck = splitLine[0];
                        // Aufdruck is taken as it is, while coding and names are trimmed, so
                        // spaces around the coding do not defeat the uniqueness checks.
                        var transponderCoding = splitLine[1].Trim();
                        string? vorname = null;
                        if (splitLine.Count() >= 3)
                        {
                            vorname = splitLine[2].Trim();
                        }
                        string? nachname = null;
                        if (splitLine.Count() >= 4)
                        {
                            nachname = splitLine[3].Trim();
                        }

                        // The database check sees only rows saved before this import, so codings
                        // already stored are skipped with an info log.
                        if (!CheckUniqueCodierung(dbContext, transponderCoding))
                        {
                            _logger.Info("Transponder mit Codierung " + transponderCoding + " existiert bereits");
                            continue;
                        }

                        // Duplicates inside the same text are caught by this set. The first line
                        // with a coding wins, and later ones are logged and skipped.
                        if (allCodes.Contains(transponderCoding))
                        {
                            _logger.Info("Transponder mit Codierung " + transponderCoding + " ist mehrfach vorhanden");
                            continue;
                        }

                        allCodes.Add(transponderCoding);

                        var dbGalsalixPerson = new DBBMLPersonModel
                        {
                            TransponderAufdruck = transponderAufdruck,
                            TransponderCodierung = transponderCoding,
                            Vorname = vorname,
                            Nachname = nachname,
                            Eingaenge = standardEingaenge.ToList()
                        };
                        dbContext.UpdateLastChangeAndModifier(dbGalsalixPerson);
                        dbGalsalixPersons.Add(dbGalsalixPerson);
                    }
                }
                // All accepted persons are saved in one SaveChanges. If no line is accepted, the
                // profile is still rebuilt.
                dbContext.TAB_GALSALIX_PERSON.AddRange(dbGalsalixPersons);
                dbContext.SaveChanges();
                UpdateBerechtigungsProfil(dbContext);
            }
        }

        /// <summary>
        /// Exportiert alle in TAB_GALSALIX_PERSON gespeicherten Datensätze als CSV-Text, getrennt durch ';'-Zeichen
        /// </summary>
        /// <returns>Die als Strings formatierten Personen in der Datenbank</returns>
        public string Export()
        {
            // Does not call CheckGALSALIXActive, so export works whatever the setting and the
            // registration state are. Null names come out as empty fields, and AppendLine ends
            // each record with Environment.NewLine, the separator Import splits on.
            using (var context = _DBContextFactory.CreateDbContext())
            {
                var transponderInDB = context.TAB_GALSALIX_PERSON.ToList();
                StringBuilder sb = new();

                foreach (var item in transponderInDB)
                {
                    sb.AppendLine($"{item.TransponderAufdruck};{item.TransponderCodierung};{item.Vorname};{item.Nachname}");
                }

                return sb.ToString();
            }

        }

        /// <summary>
        /// Rebuilds and pushes the profile from the current table contents without changing any
        /// person.
        /// </summary>
        public void UpdateBerechtigungsProfil()
        {
            CheckGALSALIXActive();
            using (var dbContext = _DBContextFactory.CreateDbContext())
            {
                UpdateBerechtigungsProfil(dbContext);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// First switches the profile signing for the FreieZutrittsKarten scope to Unsigniert, and
        /// edits it only when it is not already in that mode. Then it builds the full profile from
        /// every person and every global entrance and passes it to UpdateV2.
        /// </summary>
        private void UpdateBerechtigungsProfil(TuercontrollerConfigurationDBContext dbContext)
        {
            var pss = _ProfilSignierungGetHandler.GetByScope(ProfilSignierungScopeEnum.FreieZutrittsKarten);
            if (pss.Mode != ProfilSignierungModeEnum.Unsigniert)
            {
                pss.Mode = ProfilSignierungModeEnum.Unsigniert;
                _ProfilSignierungEditHandler.Edit(pss);
            }

            // ThenInclude loads each link's Eingang, which is needed below to read
            // RefTokenGlobalEingang.
            var galsalixPersons = dbContext.TAB_GALSALIX_PERSON
                .Include(b => b.Eingaenge).ThenInclude(e => e.Eingang).ToList();

            // The profile lists every global entrance, not only those linked to a person, each
            // reduced to GlobalName and Token.
            var eingaenge = _BerechtigungsService.GetAllGlobalEingaenge()
                .Select(e => new Eingang { GlobalName = e.GlobalName, Token = e.Token }).ToList();

            var personen = new List<Person>();
            foreach (var galsalixPerson in galsalixPersons)
            {
                // Persons without any entrance link are left out of the profile completely.
                if (!galsalixPerson.Eingaenge.Any())
                {
                    continue;
                }
                // The name is Vorname and Nachname joined by a space. C# concatenation treats null
                // as empty, so a person with both names null gets " ". The person's Guid string is
                // the token.
                var profilPerson = new Person() { Name = galsalixPerson.Vorname + " " + galsalixPerson.Nachname, Token = galsalixPerson.Id.ToString() };
                // Each person gets exactly one transponder medium: the coding is the key and the
                // printed Aufdruck is the label.
                var identMedium = new IdentMedium
                {
                    Typ = EnumIdentMediumTyp.Transponder,
                    IgnoreZutrittsWiederholverzoegerung = true,
                    Key = galsalixPerson.TransponderCodierung,
                    Label = galsalixPerson.TransponderAufdruck
                };
                profilPerson.IdentMedien.Add(identMedium);
                // Each linked entrance becomes one rule that refers to the global entrance token,
                // with no calendar.
                var eingaengeGestattet = galsalixPerson.Eingaenge
                    .Select(e => new PersonZeitRegel() { RefToken = e.Eingang.RefTokenGlobalEingang }).ToList();
                profilPerson.PersonenZeitRegeln.AddRange(eingaengeGestattet);
                personen.Add(profilPerson);
            }

            // LastChange uses local time, and the same value is passed to UpdateV2. Groups,
            // calendars and regions are sent empty.
            var profil = new Berechtigungsprofil()
            {
                LastChange = DateTime.Now,
                Version = "5.0",
                Personen = personen,

                Eingaenge = eingaenge,

                EingangGruppen = [],
                Kalender = [],
                AvailableRegions = [],
            };

            // If saving fails, all messages are joined with newlines, logged as a warning, and a
            // BusinessLayerException is thrown without calling UpdateV2. The caller's database
            // changes are already saved at that point.
            var saveResult = BerechtigungsprofilDokument.Save(profil);
            if (!saveResult.IsSuccess)
            {
                var mess = string.Join('\n', saveResult.Messages.Select(m => m.Message));
                _logger.LORVENIAWarn("can't save Berechtigungsprofil: " + mess);
                throw new BusinessLayerException(ModelText.GALSALIXService_Error_CreateBerechtigungsprofil);
            }
            var dokument = saveResult.Dokument;
            _BerechtigungsService.UpdateV2(dokument, profil.LastChange.Value, false, false, false);
        }

        /// <summary>
        /// Returns true when no stored person has this coding. With excludeId set, the row with
        /// that Id is ignored so an edited person does not collide with itself. A null coding
        /// throws ArgumentNullException.
        /// </summary>
        private bool CheckUniqueCodierung(TuercontrollerConfigurationDBContext dbContext, string codierung, Guid? excludeId = null)
        {
            if (codierung == null)
                throw new ArgumentNullException(nameof(codierung));

            var query = dbContext.TAB_GALSALIX_PERSON.Where(p => p.TransponderCodierung == codierung);

            if (excludeId is not null)
                query = query.Where(p => p.Id != excludeId);

            return !query.Any();
        }

        /// <summary>
        /// Throws BusinessLayerException when the BerechtigungsManagementActive setting is
        /// disabled, or when the device register state is anything other than NotRegistered.
        /// </summary>
        private void CheckGALSALIXActive()
        {
            var isActive = _EinstellungService.GetByName("BerechtigungsManagementActive").IsEnabled;
            if (!isActive)
            {
                throw new BusinessLayerException(ModelText.GALSALIX_Service_Error_NotActive);
            }
            var deviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            if (deviceModel.RegisterDeviceState != EnumRegisterDeviceState.NotRegistered)
            {
                throw new BusinessLayerException(ModelText.GALSALIX_Service_Error_DeviceRegistered);
            }

        }

        /// <summary>
        /// Returns the entrances of the standard door controller profile. It throws
        /// ArgumentNullException with the name "standardEingang" when there is no standard profile.
        /// </summary>
        public EingangModel[] GetAllEingaengeForStandardProfilTuerController()
        {
            var standardProfilTuerController = _ProfilTuerControllerService.GetStandardProfil();
            if (standardProfilTuerController is null)
            {
                throw new ArgumentNullException("standardEingang");
            }
            return _EingangService.GetAllForProfilTuerController(standardProfilTuerController.Id, false);
        }

        #endregion
    }
}
