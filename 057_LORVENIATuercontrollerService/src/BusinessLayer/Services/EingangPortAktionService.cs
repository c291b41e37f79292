/*
 * Manages the stored actions of a door controller's inputs: it reads them, adds them, edits them
 * and deletes them, and checks them against their definitions before a write. Every operation
 * opens its own short-lived database context from the factory and disposes it before returning.
 * The constructor plugs two callbacks into a shared BusinessLayerValidation instance, so Add and
 * Edit validate duration, reference and count rules before anything is written. After a write is
 * saved, the owning profile is flagged for restart. The record is then read back through
 * GetQueryableSelect, which joins in the port action definition id.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Core.BusinessLayer.Validation;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using System;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Service für die verkettung von Eingangsaktionen mit Ereignissen
    /// </summary>
    public class EingangPortAktionService : IEingangPortAktionService
    {
        #region Construct

        private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
        private readonly IEingangPortAktionDefinitionService _EingangPortAktionDefinitionService;
        private readonly IModulPortAktionDefinitionService _ModulPortAktionDefinitionService;
        /// <summary>
        /// One validation instance per service, whose callbacks are assigned in the constructor;
        /// ValidateModel relies on those callbacks being set before Add or Edit runs.
        /// </summary>
        private readonly BusinessLayerValidation _Validation = new BusinessLayerValidation();
        private readonly IMapper _Mapper;

        /// <summary>
        /// Konstruktur
        /// </summary>
        public EingangPortAktionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory,
                                        IModulPortAktionDefinitionService modulPortAktionDefinitionService,
                                        IEingangPortAktionDefinitionService eingangPortAktionDefinitionService,
                                        IMapper mapper)
        {
            // Every dependency is mandatory; a null argument fails construction immediately rather
            // than at first use.
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
            _ModulPortAktionDefinitionService = modulPortAktionDefinitionService ?? throw new ArgumentNullException(nameof(modulPortAktionDefinitionService));
            _EingangPortAktionDefinitionService = eingangPortAktionDefinitionService ?? throw new ArgumentNullException(nameof(eingangPortAktionDefinitionService));

            // Range callback: a return of true means the property passes. The model arrives as
            // object and is cast, so this validation instance is only fed EingangPortAktionModel
            // instances in this class.
            _Validation.OnCheckRangeRENBETIX = (PropertyInfo pi, RangeRENBETIXAttribute ua, object m) =>
            {
                EingangPortAktionModel eingangPortAktionModel = (EingangPortAktionModel)m;

                switch (ua.Key)
                {
                    case "RKeyDauer":
                        // The allowed duration depends on the chosen module port action
                        // definition, so both values are passed together; Dauer may be null.
                        return ValidateEingangPortAktionDauer(eingangPortAktionModel.RefIdModulPortAktionDefinition, eingangPortAktionModel.Dauer);
                    case "RKeyRefIdEingangPortAktionDefinition":
                        // The definition reference key carries the maximum-count check. The
                        // required check on the same key is handled separately in OnIsRequiredRENBETIX.
                        return ValidateMaxAnzahlEingangPortAktionen(eingangPortAktionModel);
                    default:
                        return true; // Bestätige alle anderen
                }
            };

            // Required callback: returns true exactly when the referenced id for the given key is
            // Guid.Empty, and false for every other key.
            _Validation.OnIsRequiredRENBETIX = (PropertyInfo pi, RequiredRENBETIXAttribute ua, object m) =>
            {
                EingangPortAktionModel eingangPortAktionModel = (EingangPortAktionModel)m;

                switch (ua.Key)
                {
                    case "RKeyRefIdModulPortAktionDefinition":
                        return eingangPortAktionModel.RefIdModulPortAktionDefinition == Guid.Empty;
                    case "RKeyRefIdEingangPortAktionDefinition":
                        return eingangPortAktionModel.RefIdEingangPortAktionDefinition == Guid.Empty;
                    case "RKeyRefIdGeraet":
                        return eingangPortAktionModel.RefIdGeraet == Guid.Empty;
                    default:
                        return false; // Prüfe alle anderen
                }
            };
        }

        #endregion Construct

        #region Public Methods

        /// <summary>
        /// Fügt eine Eingangsaktion neu ein.
        /// </summary>
        public EingangPortAktionModel Add(EingangPortAktionModel newEingangPortAktionModel)
        {
            if (newEingangPortAktionModel == null) { throw new ArgumentNullException(nameof(newEingangPortAktionModel)); }

            // Validation runs before the new Id is assigned, so the max-count check compares
            // existing rows against the caller's Id, normally Guid.Empty, and thus counts all
            // matching siblings.
            _Validation.ValidateModel(newEingangPortAktionModel);

            // Any Id supplied by the caller is overwritten with a fresh one.
            newEingangPortAktionModel.Id = Guid.NewGuid();
            var eingangPortAktionModel = _Mapper.Map<DBEingangPortaktionModel>(newEingangPortAktionModel);

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                dbContext.TAB_EINGANGPORTAKTION.Add(eingangPortAktionModel);
                // The change stamp is set before SaveChanges so that it is persisted in the same
                // save.
                dbContext.UpdateLastChangeAndModifier(eingangPortAktionModel);
                dbContext.SaveChanges();
            }

            // Called only after the insert is committed and its context disposed; it uses the
            // input id from the submitted model.
            SetTuercontrollerprofilRestartRequired(newEingangPortAktionModel.RefIdEingang);

            // Re-reads through the joined projection so the result includes
            // RefIdPortAktionDefinition, which the submitted model does not have to carry.
            return Get(newEingangPortAktionModel.Id);
        }

        /// <summary>
        /// Löscht eine Eingangsaktion.
        /// </summary>
        public void Delete(Guid idEingangPortAktionModel)
        {
            DBEingangPortaktionModel eingangPortaktionModel;
            // The first context only looks the row up. It is disposed before the min-count check,
            // which opens its own contexts through GetAllForEingang.
            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                eingangPortaktionModel = dbContext.TAB_EINGANGPORTAKTION.FirstOrDefault(p => p.Id == idEingangPortAktionModel);
            }

            // Deleting an unknown id is a silent no-op and does not touch the restart flag.
            if (eingangPortaktionModel == null) { return; }

            // Example: MinAnzahl 1, and this is the only action of its definition on the input, so
            // there are 0 others; 0 < 1 and the delete is refused.
            if (!ValidateMinAnzahlEingangPortAktionen(eingangPortaktionModel)) { throw new BusinessLayerException(ModelText.EingangPortAktionService_Delete_MinAnzahl_BusinessLayerException); }

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // The entity was loaded by the earlier, already disposed context and is handed to
                // this new context for removal.
                dbContext.TAB_EINGANGPORTAKTION.Remove(eingangPortaktionModel);
                dbContext.SaveChanges();
            }

            // Uses the input id of the removed row, which is still in memory after the delete.
            SetTuercontrollerprofilRestartRequired(eingangPortaktionModel.RefIdEingang);
        }

        /// <summary>
        /// Löscht alle Eingangsaktionen eines Eingangs.
        /// </summary>
        public void DeleteAllForEingang(Guid refIdEingang)
        {
            // Guid.Empty is rejected here; GetAllForEingang accepts it.
            if (refIdEingang == Guid.Empty) { throw new ArgumentNullException(nameof(refIdEingang)); }

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var query = dbContext.TAB_EINGANGPORTAKTION.Where(p => p.RefIdEingang == refIdEingang);
                // RemoveRange enumerates the query, loading every action of the input before
                // deleting them in one SaveChanges. No MinAnzahl check is applied, and no restart
                // flag is set here.
                dbContext.RemoveRange(query);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Update einer Eingangsaktion.
        /// </summary>
        public EingangPortAktionModel Edit(EingangPortAktionModel editEingangPortAktionModel)
        {
            if (editEingangPortAktionModel == null) { throw new ArgumentNullException(nameof(editEingangPortAktionModel)); }

            // Validation uses the submitted values, including RefIdEingang and
            // RefIdEingangPortAktionDefinition for the max-count check.
            _Validation.ValidateModel(editEingangPortAktionModel);

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var eingangPortAktionModel = dbContext.TAB_EINGANGPORTAKTION.FirstOrDefault(p => p.Id == editEingangPortAktionModel.Id);
                // A missing row raises a plain Exception naming the table and the Id.
                if (eingangPortAktionModel == null) { throw new Exception($"{nameof(dbContext.TAB_EINGANGPORTAKTION)} not found with Id '{editEingangPortAktionModel.Id}'"); }
                // Only device, module port action definition, duration and comment are copied onto
                // the tracked entity. The input and input action definition references of the
                // stored row stay unchanged.
                eingangPortAktionModel.RefIdGeraet = editEingangPortAktionModel.RefIdGeraet;
                eingangPortAktionModel.RefIdModulPortaktionDefinition = editEingangPortAktionModel.RefIdModulPortAktionDefinition;
                eingangPortAktionModel.Dauer = editEingangPortAktionModel.Dauer;
                eingangPortAktionModel.Comment = editEingangPortAktionModel.Comment;

                dbContext.UpdateLastChangeAndModifier(eingangPortAktionModel);
                dbContext.SaveChanges();
            }

            // The restart flag is set for the input id taken from the submitted model, not from
            // the stored row.
            SetTuercontrollerprofilRestartRequired(editEingangPortAktionModel.RefIdEingang);

            return Get(editEingangPortAktionModel.Id);
        }

        /// <summary>
        /// Liest eine Eingangsaktion.
        /// </summary>
        public EingangPortAktionModel Get(Guid idEingangPortAktion)
        {
            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // The Id filter is applied before the definition join, so at most one row is
                // projected.
                var query = dbContext.TAB_EINGANGPORTAKTION.Where(epa => epa.Id == idEingangPortAktion);

                // FirstOrDefault executes the query. If no action has this Id, or its input action
                // definition row is missing because of the inner join, the mapper receives null.
                var eingangPortAktion = GetQueryableSelect(query, dbContext).FirstOrDefault();

                return _Mapper.Map<EingangPortAktionModel>(eingangPortAktion);
            }
        }

        /// <summary>
        /// Liest alle Eingangsaktion die einem Eingang zugeordnet sind
        /// </summary>
        public EingangPortAktionModel[] GetAllForEingang(Guid idEingangModel)
        {
            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // No Guid.Empty guard here, unlike the sibling methods. An empty id simply filters
                // on RefIdEingang == Guid.Empty.
                var query = dbContext.TAB_EINGANGPORTAKTION.Where(epa => epa.RefIdEingang == idEingangModel);

                var queryableSelect = GetQueryableSelect(query, dbContext);

                // Mapping the IQueryable to an array enumerates it inside the using block; the
                // query must run before the context is disposed.
                return _Mapper.Map<EingangPortAktionModel[]>(queryableSelect);
            }
        }

        /// <summary>
        /// Liest alle Eingangsaktion die einem Gerät zugeordnet sind
        /// </summary>
        public EingangPortAktionModel[] GetAllForGeraet(Guid idGeraet)
        {
            // Rejects Guid.Empty before any query is built.
            if (idGeraet == Guid.Empty) { throw new ArgumentNullException(nameof(idGeraet)); }

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var query = dbContext.TAB_EINGANGPORTAKTION.Where(epa => epa.RefIdGeraet == idGeraet);

                var queryableSelect = GetQueryableSelect(query, dbContext);

                return _Mapper.Map<EingangPortAktionModel[]>(queryableSelect);
            }
        }

        /// <summary>
        /// Liest alle Eingangsaktion entsprechend des gesuchten Types die einem Eingang zugeordnet sind
        /// </summary>
        public EingangPortAktionModel[] GetAllForEingangPortAktionTyp(Guid idEingang, EnumPortAktionTyp portAktion)
        {
            if (idEingang == Guid.Empty) { throw new ArgumentNullException(nameof(idEingang)); }

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var query = dbContext.TAB_EINGANGPORTAKTION.Where(epa => epa.RefIdEingang == idEingang);

                // Joins on the port action definition id produced by GetQueryableSelect, keeping
                // only actions whose port action definition has Nr equal to portAktion. The
                // projected models are returned directly without the mapper, and ToArray runs the
                // query while the context is alive.
                return GetQueryableSelect(query, dbContext).Join(dbContext.TAB_PORTAKTIONDEFINITION.Where(pad => pad.Nr == portAktion),
                                                             epaepad => epaepad.RefIdPortAktionDefinition,
                                                             pad => pad.Id,
                                                             (epaepad, pad) => epaepad)
                                                     .Select(result => result)
                                                     .ToArray();
            }
        }

        /// <summary>
        /// Liest alle Eingangsaktion die einem Tuercontroller-Profil zugeordnet sind
        /// </summary>
        public EingangPortAktionErweitertModel[] GetAllErweitertForProfilTuerController(Guid refIdProfilTuerController)
        {
            // An empty profile id is rejected before the query is built.
            if (refIdProfilTuerController == Guid.Empty) { throw new ArgumentNullException(nameof(refIdProfilTuerController)); }

            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // A chain of five inner joins: action, input action definition, port action
                // definition, module port action definition, module port definition, and finally
                // the inputs of the given profile. An action is returned only if every link
                // exists. The profile filter sits on the input table in the last join.
                return dbContext.TAB_EINGANGPORTAKTION.Join(dbContext.TAB_EINGANGPORTAKTIONDEFINITION,
                                                            epa => epa.RefIdEingangPortaktionDefinition,
                                                            epad => epad.Id,
                                                            (epa, epad) => new { epa, epad })
                                                      .Join(dbContext.TAB_PORTAKTIONDEFINITION,
                                                            epaepad => epaepad.epad.RefIdPortaktionDefinition,
                                                            pad => pad.Id,
                                                            (epaepad, pad) => new { epaepad, pad })
                                                      .Join(dbContext.TAB_MODULPORTAKTIONDEFINITION,
                                                            epaepadpad => epaepadpad.epaepad.epa.RefIdModulPortaktionDefinition,
                                                            mpad => mpad.Id,
                                                            (epaepadpad, mpad) => new { epaepadpad, mpad })
                                                      .Join(dbContext.TAB_MODULPORTDEFINITION,
                                                            epaepadpadmpad => epaepadpadmpad.mpad.RefIdModulPortDefinition,
                                                            mpd => mpd.Id,
                                                            (epaepadpadmpad, mpd) => new { epaepadpadmpad, mpd })
                                                      .Join(dbContext.TAB_EINGANG.Where(e => e.RefIdProfilTuercontroller == refIdProfilTuerController),
                                                            epaepadpadmpadmpd => epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.RefIdEingang,
                                                            e => e.Id,
                                                            (epaepadpadmpadmpd, e) => new { epaepadpadmpadmpd, e })
                                                      .Select(result => new EingangPortAktionErweitertModel
                                                      {
                                                          Id = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.Id,
                                                          Dauer = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.Dauer,
                                                          RefIdGeraet = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.RefIdGeraet,
                                                          RefIdEingangPortAktionDefinition = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.RefIdEingangPortaktionDefinition,
                                                          RefIdEingang = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.RefIdEingang,
                                                          RefIdModulPortAktionDefinition = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epa.RefIdModulPortaktionDefinition,
                                                          RefIdPortAktionDefinition = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.epaepad.epad.RefIdPortaktionDefinition,

                                                          RefNrPortAktionDefinition = result.epaepadpadmpadmpd.epaepadpadmpad.epaepadpad.pad.Nr,

                                                          RefPortNrModulPortDefinition = result.epaepadpadmpadmpd.mpd.PortNr
                                                      })
                                                      .ToArray();
            }
        }

        /// <summary>
        /// Validiert die Eingangsaktion entsprechend der im entsprechenden ModulPort hinterlegten Werte.
        /// </summary>
        public bool ValidateEingangPortAktionDauer(Guid idModulPortAktionDefinition, int? dauer)
        {
            // The module port action definition supplies the bounds DauerMin and DauerMax.
            var modulPortAktionDefinition = _ModulPortAktionDefinitionService.Get(idModulPortAktionDefinition);
            // An unknown definition id makes the duration invalid.
            if (modulPortAktionDefinition == null) { return false; }

            // A minimum above the maximum means the maximum is not enforced. Example: DauerMin 10,
            // DauerMax 0: dauer 15 passes, dauer 5 fails.
            if (modulPortAktionDefinition.DauerMin > modulPortAktionDefinition.DauerMax)
            {
                // A null dauer compares as false in C# lifted comparisons, so it fails here.
                return dauer >= modulPortAktionDefinition.DauerMin;
            }
            else if (modulPortAktionDefinition.DauerMin < modulPortAktionDefinition.DauerMax)
            {
                // Example: DauerMin 1, DauerMax 60: dauer 30 passes, while 0, 61 and null fail.
                return modulPortAktionDefinition.DauerMin <= dauer && dauer <= modulPortAktionDefinition.DauerMax;
            }
            else
            {
                // Equal bounds, for example 0 and 0, accept any duration including null.
                return true; // Ignore
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Prüft ob die EingangPortaktionDefinition in Bezug zum EingangPortaktion freigegeben ist.
        /// </summary>
        private bool ValidateMaxAnzahlEingangPortAktionen(EingangPortAktionModel eingangPortAktionModel)
        {
            // Prüfung MaxAnzahl EingangPortAktionDefinition zu EingangPortAktion
            var eingangPortAktionDefinition = _EingangPortAktionDefinitionService.Get(eingangPortAktionModel.RefIdEingangPortAktionDefinition);
            // Counts the other actions on the same input with the same input action definition,
            // excluding this action's own Id so that an Edit does not count itself. Example:
            // MaxAnzahl 3 with 3 others already present gives false; editing one of those 3 sees 2
            // others and passes. GetAllForEingang opens its own context.
            if (GetAllForEingang(eingangPortAktionModel.RefIdEingang).Count(e => e.RefIdEingangPortAktionDefinition == eingangPortAktionModel.RefIdEingangPortAktionDefinition && e.Id != eingangPortAktionModel.Id) >= eingangPortAktionDefinition.MaxAnzahl) return false;

            return true;
        }

        /// <summary>
        /// Prüft ob die EingangPortaktionDefinition in Bezug zum EingangPortaktion freigegeben ist.
        /// </summary>
        private bool ValidateMinAnzahlEingangPortAktionen(DBEingangPortaktionModel eingangPortaktionModel)
        {
            // Prüfung MinAnzahl EingangPortAktionDefinition zu EingangPortAktion
            var eingangPortAktionDefinition = _EingangPortAktionDefinitionService.Get(eingangPortaktionModel.RefIdEingangPortaktionDefinition);
            // Counts the siblings that would remain after deletion, excluding this action. The
            // definition is looked up via the stored row's reference, so the rule applies to the
            // definition the row actually has.
            if (GetAllForEingang(eingangPortaktionModel.RefIdEingang).Count(e => e.RefIdEingangPortAktionDefinition == eingangPortaktionModel.RefIdEingangPortaktionDefinition && e.Id != eingangPortaktionModel.Id) < eingangPortAktionDefinition.MinAnzahl) return false;

            return true;
        }

        /// <summary>
        /// Setzt das Restart Flag für das TuercontrollerProfil des Eingangs.
        /// </summary>
        private void SetTuercontrollerprofilRestartRequired(Guid eingangId)
        {
            using (var dbContext = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // Reads the input only to find its profile. A missing input leaves eingangModel
                // null.
                var eingangModel = dbContext.TAB_EINGANG.FirstOrDefault(e => e.Id == eingangId);

                // Passes the profile id, or null when the input row was not found, to the static
                // HardwareService.
                HardwareService.SetRestartRequired(eingangModel?.RefIdProfilTuercontroller);
            }
        }

        /// <summary>
        /// Erstellt eine EingangsPortAktionModel Query aus einer übergebenen Query
        /// </summary>
        private IQueryable<EingangPortAktionModel> GetQueryableSelect(IQueryable<DBEingangPortaktionModel> query, TuercontrollerConfigurationDBContext dbContext)
        {
            // Returns an unexecuted query bound to the caller's context, so the caller must
            // enumerate it before disposing that context. The inner join drops actions whose input
            // action definition row is missing. The join adds RefIdPortAktionDefinition from the
            // definition row to each projected model.
            return query.Join(dbContext.TAB_EINGANGPORTAKTIONDEFINITION,
                        epa => epa.RefIdEingangPortaktionDefinition,
                        epad => epad.Id,
                        (epa, epad) => new { epa, RefIdPortAktionDefinition = epad.RefIdPortaktionDefinition })
                .Select(result => new EingangPortAktionModel
                {
                    Id = result.epa.Id,
                    Dauer = result.epa.Dauer,
                    RefIdEingang = result.epa.RefIdEingang,
                    RefIdEingangPortAktionDefinition = result.epa.RefIdEingangPortaktionDefinition,
                    RefIdGeraet = result.epa.RefIdGeraet,
                    RefIdModulPortAktionDefinition = result.epa.RefIdModulPortaktionDefinition,
                    RefIdPortAktionDefinition = result.RefIdPortAktionDefinition,
                    Comment = result.epa.Comment,
                    LastChange = result.epa.LastChange,
                    LastModifier = result.epa.LastModifier,
                    MandantToken = result.epa.MandantToken
                });
        }
        #endregion Private Methods
    }
}
