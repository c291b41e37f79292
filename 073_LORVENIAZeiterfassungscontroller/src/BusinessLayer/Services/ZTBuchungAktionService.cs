/*
 * Stores and loads configured booking actions, together with their booking values, the lookup
 * values under each booking value, and an optional follow-up action, in a database context created
 * fresh for each public call. Writes are built in this order: AddInternal validates an action,
 * gives it a new Guid, and passes that Guid down as the parent reference to AddRangeBuchungValue,
 * AddBuchungValue, AddRangeBuchungLookupValue and AddBuchungLookupValue. The private helpers only
 * stage entities in the context they are given; the public method that owns the context calls
 * SaveChanges once at the end. Reads map the action rows and then attach their children with
 * separate queries. Two static helpers turn an action row into a filtered, length-capped button
 * identifier.
 */
using AutoMapper;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using log4net;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZTBuchungAktionService : IZTBuchungAktionService
    {
        /// <summary>
        /// Each public method creates its own context from this factory and disposes it, so no
        /// context or tracked entity is shared between calls.
        /// </summary>
        private readonly IZeiterfassungscontrollerDBContextFactory _ZTDBConfigurationContextFactory;
        private readonly IMapper _Mapper;

        public ZTBuchungAktionService(IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory, IMapper mapper)
        {
            _ZTDBConfigurationContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <summary>
        /// Returns null, after logging an error, when no row has the given id; Guid.Empty is
        /// rejected with ArgumentNullException before any query runs.
        /// </summary>
        public ZTBuchungAktionModel? Get(Guid buchungAktionId)
        {
            if (buchungAktionId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(buchungAktionId));
            }

            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                var dbBuchungAktionModel = dbContext.TAB_BUCHUNGAKTIONEN.FirstOrDefault(t => t.Id == buchungAktionId);
                if (dbBuchungAktionModel is null)
                {
                    _logger.LORVENIAError($"{nameof(ZTBuchungAktionService)}.get BuchungaktionId '{{0}}' not found.", null, buchungAktionId.ToString());
                    return null;
                }

                var buchungAktionModel = _Mapper.Map<ZTBuchungAktionModel>(dbBuchungAktionModel);
                // Children are loaded with the same context before it is disposed; the follow-up
                // action is the first matching row, so at most one is attached.
                buchungAktionModel.BuchungValues = this.GetAllBuchungValueForBuchungAktionId(buchungAktionModel.Id, dbContext);
                buchungAktionModel.BuchungslogikFolgeaktion = this.GetAllBuchungslogikFolgeaktionForBuchungAktionId(buchungAktionModel.Id, dbContext);

                return buchungAktionModel;
            }
        }

        /// <summary>
        /// Issues one query for all actions, then two more per action (values and follow-up), plus
        /// one per selection-type value for its lookup values; with no rows it returns an empty
        /// array.
        /// </summary>
        public ZTBuchungAktionModel[] GetAll()
        {
            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                var dbBuchungAktionModels = dbContext.TAB_BUCHUNGAKTIONEN.ToArray();
                var buchungAktionModel = _Mapper.Map<ZTBuchungAktionModel[]>(dbBuchungAktionModels);

                foreach (var aBuchungAktionModel in buchungAktionModel)
                {
                    aBuchungAktionModel.BuchungValues = this.GetAllBuchungValueForBuchungAktionId(aBuchungAktionModel.Id, dbContext);
                    aBuchungAktionModel.BuchungslogikFolgeaktion = this.GetAllBuchungslogikFolgeaktionForBuchungAktionId(aBuchungAktionModel.Id, dbContext);
                }

                return buchungAktionModel;
            }
        }

        /// <summary>
        /// Mutates the passed model and its children: their Id and parent-reference properties are
        /// overwritten with newly generated Guids.
        /// </summary>
        public ZTBuchungAktionModel Add(ZTBuchungAktionModel buchungaktionModel)
        {
            // Add the real values.
            Guid newBuchungAktionId;
            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                var newBuchungAktion = this.AddInternal(buchungaktionModel, dbContext);
                // Persists the action and every staged child in one SaveChanges; the id is taken
                // from the mapped row after adding it.
                dbContext.SaveChanges();
                newBuchungAktionId = newBuchungAktion.Id;
            }

            // Read back the new values
            return this.Get(newBuchungAktionId);
        }

        /// <summary>
        /// Replaces the whole stored configuration: every existing action and child row is marked
        /// for removal, the new actions are staged, and one SaveChanges applies both. If any model
        /// fails validation in AddInternal, the exception leaves before SaveChanges and the
        /// disposed context discards the staged deletions too, so stored data stays unchanged. An
        /// empty sequence simply clears everything.
        /// </summary>
        public void ReplaceAll(IEnumerable<ZTBuchungAktionModel> buchungaktionModels)
        {
            if (buchungaktionModels is null)
            {
                throw new ArgumentNullException(nameof(buchungaktionModels));
            }

            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                this.DeleteAllInternal(dbContext);

                foreach (var aBuchungAktionModel in buchungaktionModels)
                {
                    this.AddInternal(aBuchungAktionModel, dbContext);
                }

                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Removes every action and all child rows in a single SaveChanges.
        /// </summary>
        public void DeleteAll()
        {
            using (var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext())
            {
                this.DeleteAllInternal(dbContext);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Validates and stages one action plus its children in the given context without saving.
        /// Name, AnzeigeName and Type must be non-blank and Kategorien non-empty; blank or empty
        /// values also raise ArgumentNullException. A null BuchungValues list or null follow-up is
        /// allowed and simply skipped.
        /// </summary>
        private DBBuchungAktionModel AddInternal(ZTBuchungAktionModel buchungaktionModel, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (buchungaktionModel is null)
            {
                throw new ArgumentNullException(nameof(buchungaktionModel));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }
            if (string.IsNullOrWhiteSpace(buchungaktionModel.Name))
            {
                throw new ArgumentNullException(nameof(buchungaktionModel.Name));
            }
            if (string.IsNullOrWhiteSpace(buchungaktionModel.AnzeigeName))
            {
                throw new ArgumentNullException(nameof(buchungaktionModel.AnzeigeName));
            }
            if (string.IsNullOrWhiteSpace(buchungaktionModel.Type))
            {
                throw new ArgumentNullException(nameof(buchungaktionModel.Type));
            }
            if (buchungaktionModel.Kategorien is null || buchungaktionModel.Kategorien.Count == 0)
            {
                throw new ArgumentNullException(nameof(buchungaktionModel.Kategorien));
            }

            // Any id the caller supplied is discarded; the new Guid is written back to the model
            // so the mapped row and the children below share it.
            buchungaktionModel.Id = Guid.NewGuid();

            var newDBBuchungAktionModel = _Mapper.Map<DBBuchungAktionModel>(buchungaktionModel);
            dbContext.TAB_BUCHUNGAKTIONEN.Add(newDBBuchungAktionModel);
            dbContext.UpdateLastChangeAndModifier(newDBBuchungAktionModel);

            AddRangeBuchungValue(buchungaktionModel.BuchungValues, buchungaktionModel.Id, dbContext);

            if (!(buchungaktionModel.BuchungslogikFolgeaktion is null))
            {
                // The follow-up is linked to the action by copying the new id into its reference
                // before it is mapped and staged.
                buchungaktionModel.BuchungslogikFolgeaktion.RefIdBuchungAktion = buchungaktionModel.Id;
                AddBuchungslogikFolgeaktion(buchungaktionModel.BuchungslogikFolgeaktion, dbContext);
            }

            return newDBBuchungAktionModel;
        }

        /// <summary>
        /// Marks lookup values, booking values, follow-up actions and then the actions themselves
        /// for removal; nothing is deleted until the caller calls SaveChanges on the same context.
        /// </summary>
        private void DeleteAllInternal(ZeiterfassungscontrollerDBContext dbContext)
        {
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            this.DeleteAllBuchungLookupValue(dbContext);
            this.DeleteAllBuchungValue(dbContext);
            this.DeleteAllBuchungslogikFolgeaktion(dbContext);
            dbContext.TAB_BUCHUNGAKTIONEN.RemoveRange(dbContext.TAB_BUCHUNGAKTIONEN);
        }

        /// <summary>
        /// A null list is accepted and stages nothing; otherwise each value gets the parent action
        /// id written into it before being staged.
        /// </summary>
        private void AddRangeBuchungValue(List<ZTBuchungValueModel> zTBuchungValueModels, Guid refIdBuchungAktion, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (refIdBuchungAktion == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(refIdBuchungAktion));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            if (!(zTBuchungValueModels is null))
            {
                _logger.LORVENIATraceFormat($"{nameof(ZTBuchungAktionService)}.{nameof(AddRangeBuchungValue)} {{0}} BuchungValues for BuchungAktionId '{{1}}'",
                    zTBuchungValueModels.Count.ToString(), refIdBuchungAktion.ToString());

                foreach (var aZTBuchungValueModel in zTBuchungValueModels)
                {
                    aZTBuchungValueModel.RefIdBuchungAktion = refIdBuchungAktion;
                    AddBuchungValue(aZTBuchungValueModel, dbContext);
                }
            }
        }

        /// <summary>
        /// Name and DefaultValue are required; a blank AnzeigeName falls back to Name, so a value
        /// named "X" with no display name is stored with display name "X". The model is returned
        /// with its newly assigned Id.
        /// </summary>
        private ZTBuchungValueModel AddBuchungValue(ZTBuchungValueModel zTBuchungValueModel, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (zTBuchungValueModel is null)
            {
                throw new ArgumentNullException(nameof(zTBuchungValueModel));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }
            if (string.IsNullOrWhiteSpace(zTBuchungValueModel.Name))
            {
                throw new ArgumentNullException(nameof(zTBuchungValueModel.Name));
            }
            if (zTBuchungValueModel.DefaultValue is null)
            {
                throw new ArgumentNullException(nameof(zTBuchungValueModel.DefaultValue));
            }
            if (string.IsNullOrWhiteSpace(zTBuchungValueModel.AnzeigeName))
            {
                zTBuchungValueModel.AnzeigeName = zTBuchungValueModel.Name;
            }

            zTBuchungValueModel.Id = Guid.NewGuid();

            var newDBBuchungValueModel = _Mapper.Map<DBBuchungValueModel>(zTBuchungValueModel);
            dbContext.TAB_BUCHUNGVALUES.Add(newDBBuchungValueModel);
            dbContext.UpdateLastChangeAndModifier(newDBBuchungValueModel);

            // The value's LookupName is handed down and copied into each lookup value, because on
            // read it is recovered from those rows rather than from the value row.
            AddRangeBuchungLookupValue(zTBuchungValueModel.LookupValues, zTBuchungValueModel.Id, zTBuchungValueModel.LookupName, dbContext);

            return zTBuchungValueModel;
        }

        /// <summary>
        /// Overwrites RefIdBuchungValue and LookupName on every lookup value in the list; a null
        /// list stages nothing.
        /// </summary>
        private void AddRangeBuchungLookupValue(List<ZTBuchungLookupValueModel> zTBuchungLookupValueModels, Guid refIdBuchungValue,
            string lookupName, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (refIdBuchungValue == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(refIdBuchungValue));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            if (!(zTBuchungLookupValueModels is null))
            {
                _logger.LORVENIADebug($"{nameof(ZTBuchungAktionService)}.{nameof(AddRangeBuchungLookupValue)} {{0}} LookupValues for BuchungValueId '{{1}}' LookupName '{{2}}'",
                    zTBuchungLookupValueModels.Count.ToString(), refIdBuchungValue.ToString(), lookupName);

                foreach (var aZTBuchungLookupValueModel in zTBuchungLookupValueModels)
                {
                    aZTBuchungLookupValueModel.RefIdBuchungValue = refIdBuchungValue;
                    aZTBuchungLookupValueModel.LookupName = lookupName;
                    AddBuchungLookupValue(aZTBuchungLookupValueModel, dbContext);
                }
            }
        }

        private ZTBuchungLookupValueModel AddBuchungLookupValue(ZTBuchungLookupValueModel zTBuchungLookupValueModel, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (zTBuchungLookupValueModel is null)
            {
                throw new ArgumentNullException(nameof(zTBuchungLookupValueModel));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            // Rejects an empty parent id even though AddRangeBuchungLookupValue has already set
            // it, so direct callers must supply the reference themselves.
            if (zTBuchungLookupValueModel.RefIdBuchungValue == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(zTBuchungLookupValueModel.RefIdBuchungValue));
            }
            if (string.IsNullOrWhiteSpace(zTBuchungLookupValueModel.Key))
            {
                throw new ArgumentNullException(nameof(zTBuchungLookupValueModel.Key));
            }
            // Each lookup value needs a non-empty Kategorien list and a non-blank Key; both
            // failures raise ArgumentNullException.
            if (zTBuchungLookupValueModel.Kategorien is null || zTBuchungLookupValueModel.Kategorien.Count == 0)
            {
                throw new ArgumentNullException(nameof(zTBuchungLookupValueModel.Kategorien));
            }

            zTBuchungLookupValueModel.Id = Guid.NewGuid();

            var newDBBuchungLookupValueModel = _Mapper.Map<DBBuchungLookupValueModel>(zTBuchungLookupValueModel);
            dbContext.TAB_BUCHUNGLOOKUPVALUES.Add(newDBBuchungLookupValueModel);
            dbContext.UpdateLastChangeAndModifier(newDBBuchungLookupValueModel);

            return zTBuchungLookupValueModel;
        }

        /// <summary>
        /// Only Folgeaktion is checked; RefIdBuchungAktion is expected to be set by the caller, as
        /// AddInternal does, before mapping.
        /// </summary>
        private ZTBuchungslogikFolgeaktionModel AddBuchungslogikFolgeaktion(ZTBuchungslogikFolgeaktionModel zTFolgeaktionModel, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (zTFolgeaktionModel is null)
            {
                throw new ArgumentNullException(nameof(zTFolgeaktionModel));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }
            if (string.IsNullOrWhiteSpace(zTFolgeaktionModel.Folgeaktion))
            {
                throw new ArgumentNullException(nameof(zTFolgeaktionModel.Folgeaktion));
            }

            zTFolgeaktionModel.Id = Guid.NewGuid();

            var newDBBuchungslogikFolgeaktionModel = _Mapper.Map<DBBuchungslogikFolgeaktionModel>(zTFolgeaktionModel);
            dbContext.TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN.Add(newDBBuchungslogikFolgeaktionModel);
            dbContext.UpdateLastChangeAndModifier(newDBBuchungslogikFolgeaktionModel);

            return zTFolgeaktionModel;
        }

        private void DeleteAllBuchungValue(ZeiterfassungscontrollerDBContext dbContext)
        {
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            dbContext.TAB_BUCHUNGVALUES.RemoveRange(dbContext.TAB_BUCHUNGVALUES);
        }

        private void DeleteAllBuchungLookupValue(ZeiterfassungscontrollerDBContext dbContext)
        {
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            dbContext.TAB_BUCHUNGLOOKUPVALUES.RemoveRange(dbContext.TAB_BUCHUNGLOOKUPVALUES);
        }

        /// <summary>
        /// Returns all value rows for the action, mapped to models. Lookup values are fetched only
        /// for values whose InputControl is SelectionInputControl; other values keep whatever the
        /// mapper produced for LookupValues and LookupName.
        /// </summary>
        private List<ZTBuchungValueModel> GetAllBuchungValueForBuchungAktionId(Guid refIdBuchungAktion, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (refIdBuchungAktion == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(refIdBuchungAktion));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            var allDBBuchungValue = dbContext.TAB_BUCHUNGVALUES.Where(b => b.RefIdBuchungAktion == refIdBuchungAktion);
            var allZTBuchungValue = this._Mapper.Map<List<ZTBuchungValueModel>>(allDBBuchungValue);

            foreach (var aZTBuchungValue in allZTBuchungValue.Where(b => b.InputControl == ZEBuchungValueInputControlEnum.SelectionInputControl))
            {
                var buchungLookupValueModels = this.GetAllBuchungLookupValueForBuchungValueId(aZTBuchungValue.Id, dbContext);
                aZTBuchungValue.LookupValues = buchungLookupValueModels;
                // LookupName is taken from the first lookup row, since AddRangeBuchungLookupValue
                // gives every row of one value the same name; with no lookup rows it becomes null.
                aZTBuchungValue.LookupName = buchungLookupValueModels.FirstOrDefault()?.LookupName;
            }

            return allZTBuchungValue;
        }

        private void DeleteAllBuchungslogikFolgeaktion(ZeiterfassungscontrollerDBContext dbContext)
        {
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            dbContext.TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN.RemoveRange(dbContext.TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN);
        }

        /// <summary>
        /// Picks the first follow-up row that references the action; when none matches, the mapper
        /// is handed null.
        /// </summary>
        private ZTBuchungslogikFolgeaktionModel? GetAllBuchungslogikFolgeaktionForBuchungAktionId(Guid refIdBuchungAktion, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (refIdBuchungAktion == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(refIdBuchungAktion));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            var result = dbContext.TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN.FirstOrDefault(b => b.RefIdBuchungAktion == refIdBuchungAktion);
            return this._Mapper.Map<ZTBuchungslogikFolgeaktionModel>(result);
        }

        /// <summary>
        /// Loads every lookup row whose reference matches the value id; the order is whatever the
        /// query returns.
        /// </summary>
        private List<ZTBuchungLookupValueModel> GetAllBuchungLookupValueForBuchungValueId(Guid refIdBuchungValue, ZeiterfassungscontrollerDBContext dbContext)
        {
            if (refIdBuchungValue == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(refIdBuchungValue));
            }
            if (dbContext is null)
            {
                throw new ArgumentNullException(nameof(dbContext));
            }

            var allDBBuchungLookupValue = dbContext.TAB_BUCHUNGLOOKUPVALUES.Where(b => b.RefIdBuchungValue == refIdBuchungValue);
            return this._Mapper.Map<List<ZTBuchungLookupValueModel>>(allDBBuchungLookupValue);
        }

        /// <summary>
        /// Erzeugt einen beschreibenden (lesbaren) Unikat-String für die Taste.
        /// 
        /// Die Position (X, Y) ist explizit nicht enthalten. Die Taste in der ersten Spalte NEUBEGINN 0/0
        /// kann auch im Layout immer NEUBEGINN 5/8 gesendet werden.
        /// </summary>
        /// <param name="dBBuchungAktionModel"></param>
        /// <returns></returns>
        public static string CreateButtonId(DBBuchungAktionModel dBBuchungAktionModel)
        {
            if (dBBuchungAktionModel is null)
            {
                throw new ArgumentNullException(nameof(dBBuchungAktionModel));
            }

            // Joins the keyboard enum name, Type, Name and Kategorie with '#', then strips
            // unsupported characters; X and Y are not part of it, so the same action yields the
            // same id at any position. For Type "A b" and Name "C-d", the joined part "A b#C-d"
            // becomes "Ab#Cd".
            string result = EscapeButtonIdString(string.Join("#",
                EreignisTasteTypesEnum.Tastatur.ToString(), dBBuchungAktionModel.Type, dBBuchungAktionModel.Name, dBBuchungAktionModel.Kategorie));

            // Die ButtonId darf maximal 50 Zeichen lang sein.
            if (result.Length > 49)
                return result.Remove(49);
            else
                return result;
        }

        /// <summary>
        /// Null yields an empty string. Every run of characters other than ASCII letters, digits,
        /// underscore, dot and '#' is removed rather than replaced, so "a b/c" becomes "abc".
        /// </summary>
        public static string EscapeButtonIdString(string? buttonId)
        {
            if (buttonId is null)
                return string.Empty;

            string escapePattern = @"[^a-zA-Z0-9_.#]+";
            return Regex.Replace(buttonId, escapePattern, string.Empty, RegexOptions.Compiled);
        }

        /// <summary>
        /// Shared by all instances; it is resolved once from the entry assembly under the service
        /// logger name and used by Get and the add helpers for error, trace and debug output.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    }
}
