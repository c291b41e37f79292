using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Core.BusinessLayer.Validation;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;

// ReSharper disable All

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Liefert und verwaltet Informationen zu den im Controllerprofil verwendeten Geräte.
    /// </summary>
    public class GeraeteService : IGeraeteService
    {
        /// <summary>
        /// Die <see cref="ITuercontrollerConfigurationDBContextFactory"/> die zum Zugriff auf die Datenbank verwendet wird.
        /// </summary>
        private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;

        /// <summary>
        /// Die <see cref="IEingangPortAktionService"/> die zum Prüfen auf referenzierte Datenbankeinträge verwendet wird.
        /// </summary>
        private readonly IEingangPortAktionService _EingangPortAktionService;

        /// <summary>
        /// Die <see cref="IGeraeteDefinitionService"/> die zur Ermittlung von möglichen Geraete definition verwendet wird.
        /// </summary>
        private readonly IGeraeteDefinitionService _GeraeteDefinitionService;

        /// <summary>
        /// Die <see cref="IModulPortAktionDefinitionService"/> die zum Prüfen auf referenzierte Datenbankeinträge verwendet wird.
        /// </summary>
        private readonly IModulPortAktionDefinitionService _ModulPortAktionDefinitionService;

        /// <summary>
        /// Die <see cref="IEingangDefinitionService"/> die zum Prüfen auf der EingangTyp verwendet wird.
        /// </summary>
        private readonly IEingangDefinitionService _EingangDefinitionService;

        /// <summary>
        /// Die <see cref="IHardwareDefinitionService"/> die zum Prüfen auf der HardwareTyp verwendet wird.
        /// </summary>
        private readonly IHardwareDefinitionService _HardwareDefinitionService;

        /// <summary>
        /// Logger für diese Klasse.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Instanz der zentralen Validierung.
        /// </summary>
        private readonly BusinessLayerValidation _Validation;

        /// <summary>
        /// Die Instanz des AutoMappers
        /// </summary>
        private readonly IMapper _Mapper;

        /// <summary>
        /// Konstruktor welcher die <see cref="ITuercontrollerConfigurationDBContextFactory"/> erwartet.
        /// </summary>
        /// <param name="tuercontrollerConfigurationDBContextFactory">Die zu verwendende Datenbankverbindung.</param>
        /// <param name="eingangPortAktionService">Die zu verwendende EingangPortAktion-Service-Instanz.</param>
        /// <param name="modulPortAktionDefinitionService">Die zu verwendende ModulPortAktionDefinition-Service-Instanz.</param>
        /// <param name="geraeteDefinitionService">Die zu verwendende GeraeteDefinition-Service-Instanz.</param>
        /// <param name="mapper">Die zu verwendende AutoMapper-Instanz.</param>
        ///<param name="eingangDefinitionService">Die zu verwendende EingangDefinition-Service-Instanz.</param>
        ///<param name="hardwareDefinitionService">Die zu verwendende ModuleDefinition-Service-Instanz.</param>
        /// <exception cref="ArgumentNullException">Sofern <see cref="tuercontrollerConfigurationDBContextFactory"/> null ist.</exception>
        public GeraeteService(IEingangPortAktionService eingangPortAktionService, ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IModulPortAktionDefinitionService modulPortAktionDefinitionService, IGeraeteDefinitionService geraeteDefinitionService, IEingangDefinitionService eingangDefinitionService, IHardwareDefinitionService hardwareDefinitionService, IMapper mapper)
        {
            _TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _EingangPortAktionService = eingangPortAktionService ?? throw new ArgumentNullException(nameof(eingangPortAktionService));
            _GeraeteDefinitionService = geraeteDefinitionService ?? throw new ArgumentNullException(nameof(geraeteDefinitionService));
            _ModulPortAktionDefinitionService = modulPortAktionDefinitionService ?? throw new ArgumentNullException(nameof(modulPortAktionDefinitionService));
            _EingangDefinitionService = eingangDefinitionService ?? throw new ArgumentNullException(nameof(eingangDefinitionService));
            _HardwareDefinitionService = hardwareDefinitionService ?? throw new ArgumentNullException(nameof(hardwareDefinitionService));
            _Validation = new BusinessLayerValidation
            {
                OnIsUniqueRENBETIX = (pi, ua, m) =>
                {
                    GeraeteModel actualModel = (GeraeteModel)m;
                    switch (ua.Key)
                    {
                        case "UKeyName":
                            // The uniqueness checks are scoped to one door controller profile. The
                            // record's own Id is excluded, so an edit that keeps its existing name
                            // or address does not collide with itself.
                            return !ExistsName(actualModel.Name, actualModel.RefIdProfilTuerController, actualModel.Id);
                        case "UKeyAdresse":
                            return !ExistsAdresse(actualModel.Adresse, actualModel.RefIdProfilTuerController, actualModel.Id);
                    }
                    // Keys that are not handled here are treated as unique.
                    return true;
                },
                OnIsRequiredRENBETIX = (pi, ua, m) =>
                {
                    // The required check returns true when the value is missing, not when it is
                    // present. Blank or whitespace-only text and Guid.Empty both count as missing.
                    GeraeteModel actualModel = (GeraeteModel)m;
                    switch (ua.Key)
                    {
                        case "RKeyName":
                            return string.IsNullOrWhiteSpace(actualModel.Name);
                        case "RKeyAdresse":
                            return string.IsNullOrWhiteSpace(actualModel.Adresse);
                        case "RKeyRefIdProfilTuerController":
                            // Both references are Guids, so Guid.Empty is the "not set" value that
                            // gets checked here.
                            return actualModel.RefIdProfilTuerController == Guid.Empty;
                        case "RKeyRefIdGeraeteDefinition":
                            return actualModel.RefIdGeraeteDefinition == Guid.Empty;
                    }
                    // Keys that are not handled here are never reported as missing.
                    return false;
                },
                OnCheckFormatRENBETIX = (pi, ua, m) =>
                {
                    GeraeteModel actualModel = (GeraeteModel)m;
                    switch (ua.Key)
                    {
                        case "FKeyAdresse":
                            var geraetDefinition = _GeraeteDefinitionService.Get(actualModel.RefIdGeraeteDefinition);
                            var hardwareDefinition = _HardwareDefinitionService.Get(geraetDefinition.RefIdHardwareDefinition);
                            // The whitespace is stripped from the stored HAL_Type before
                            // comparing, so a type name written as "Type, Assembly" with a space
                            // after the comma still counts as the RS485 adapter. Only that adapter
                            // gets the address format check. Every other hardware type accepts any
                            // address text.
                            if (hardwareDefinition.HAL_Type.Replace(" ", string.Empty).Equals("LORVENIA.Tuercontroller.HardwareAdapter.RS485.Adapter.HardwareAdapterRS485,LORVENIA.Tuercontroller.HardwareAdapter.RS485"))
                            {
                                // An RS485 address is a bus number 1 or 2, a dot, then a device
                                // number 0 to 15 with no leading zero. For example "1.0", "2.9"
                                // and "2.15" pass, while "3.0", "2.16" and "2.05" fail.
                                Regex Pattern = new Regex(@"^[12][.](\d|1[0-5])$");
                                return Pattern.Match(actualModel.Adresse).Success;

                            }
                            return true;
                    }
                    // Keys that are not handled here always pass the format check.
                    return true;
                }
            };
        }

        /// <summary>
        /// Fügt ein neues Geräet ein, die Ids des übergebenen Objektes werden gefüllt und eine Kopie des neu angelegten Datensatzes wird zurückgegeben.
        /// </summary>
        /// <param name="newGeraetModel">Das neue Geräet welches angelegt wird.</param>
        /// <returns>Das gerade angelegte Datenobjekt.</returns>
        /// <exception cref="ArgumentNullException">Sofern newGeraetModel der Wert null hat.</exception>
        /// <exception cref="BusinessLayerException"><see cref="BusinessLayerValidation"/> löst eine Exception aus welche hier nicht behandelt wird und weitergereicht wird, sofern die Daten nicht der Erwartungshaltung entsprechen.</exception>
        public GeraeteModel Add(GeraeteModel newGeraetModel)
        {
            if (newGeraetModel == null) 
            {
                throw new ArgumentNullException(nameof(newGeraetModel));
            }

            // Validation runs before the new Id is assigned. The uniqueness check therefore
            // excludes whatever Id the caller passed in.
            _Validation.ValidateModel(newGeraetModel);
            newGeraetModel.Id = Guid.NewGuid();

            // The mapping is done from the model after its new Id is set, so the stored row gets
            // that Id.
            var dbModel = _Mapper.Map<DBGeraetModel>(newGeraetModel);
            using (var db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                db.TAB_GERAET.Add(dbModel);
                db.UpdateLastChangeAndModifier(dbModel);
                db.SaveChanges();
            }

            // The restart flag is set only after SaveChanges has returned. A failed save throws
            // first, so no restart is flagged for a device that was never stored.
            HardwareService.SetRestartRequired(newGeraetModel.RefIdProfilTuerController);

            // The record is read back instead of returning the input. This fills in the fields
            // that come from the device definition: RefNameGeraeteDefinition,
            // RefNrGeraeteDefinition and IstAdresseFest.
            return Get(newGeraetModel.Id);
        }

        /// <summary>
        /// Löscht einen vorhandenen Geräet-Datensatz anahnd dessen primären Schlüssels, sofern er in keiner <see cref="EingangPortAktion"/> verwendet wird.
        /// </summary>
        /// <param name="idGeraetModel">Der primäre Schlüssel des Geräet-Datensatzes welcher gelöscht wird.</param>
        /// <exception cref="ArgumentNullException">Sofern idGeraet Guid.Empty ist.</exception>
        /// <exception cref="BusinessLayerException">Sofern das zu löschende Geräet in einem <see cref="EingangPortAktion"/> genutzt wird.</exception>
        public void Delete(Guid idGeraetModel)
        {
            if (idGeraetModel == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(idGeraetModel));
            }
            // A device that is still referenced by any input port action cannot be deleted.
            if (_EingangPortAktionService.GetAllForGeraet(idGeraetModel).Length > 0)
            {
                throw new BusinessLayerException(ModelText.GeraeteService_Delete_GetAllForGeraet_BusinessLayerException);
            }

            // The entity is declared outside the using block so its profile id can still be read
            // after the context has been disposed.
            DBGeraetModel entity;
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                entity = db.TAB_GERAET.FirstOrDefault(p => p.Id == idGeraetModel);
                // If the row is missing, the method returns quietly and no restart is flagged,
                // because nothing changed.
                if (entity == null)
                {
                    // already deleted
                    return;
                }
                db.TAB_GERAET.Remove(entity);
                db.SaveChanges();
            }

            // The profile id is taken from the stored row, so the restart flag always goes to the
            // profile the deleted device belonged to.
            HardwareService.SetRestartRequired(entity.RefIdProfilTuercontroller);
        }

        /// <summary>
        /// Bearbeitet den entsprechenden Geräet-Datensatz und gibt eine Kopie des geänderten Datensatzes zurück.
        /// </summary>
        /// <param name="editGeraetModel">Das bearbeitete Geräet welches die aktuellen Datensatze enthält.</param>
        /// <returns>Den geänderten Datensatz.</returns>
        /// <exception cref="ArgumentNullException">Sofern editGeraet null ist.</exception>
        /// <exception cref="BusinessLayerException">Sofern dei Id des Datensatzes nicht Teil der Datenbank ist.</exception>
        /// <exception cref="BusinessLayerException"><see cref="BusinessLayerValidation"/> löst eine Exception aus welche hier nicht behandelt wird und weitergereicht wird, sofern die Daten nicht der Erwartungshaltung entsprechen.</exception>
        public GeraeteModel Edit(GeraeteModel editGeraetModel)
        {
            if (editGeraetModel == null)
            {
                throw new ArgumentNullException(nameof(editGeraetModel));
            }

            // Validation runs before the lookup. A model whose Id is not in the database can still
            // fail validation first, with a validation error instead of the not-found error.
            _Validation.ValidateModel(editGeraetModel);

            DBGeraetModel entity;
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                entity = db.TAB_GERAET.FirstOrDefault(p => p.Id == editGeraetModel.Id);
                if (entity == null)
                {
                    throw new BusinessLayerException($"TAB_GERAET not found with Id '{editGeraetModel.Id}'");
                }
                // Only these five fields are copied. Changes to the device definition or the
                // profile in the incoming model are ignored.
                entity.Montageort = editGeraetModel.Montageort;
                entity.Adresse = editGeraetModel.Adresse;
                entity.Name = editGeraetModel.Name;
                entity.Beschriftung = editGeraetModel.Beschriftung;
                entity.Comment = editGeraetModel.Comment;

                // Das aktuelle ModificationDate wird für den betroffenen Datensatz gesetzt.
                db.UpdateLastChangeAndModifier(entity);

                // Best Practice, einmal die Datenbank ansprechen.
                db.SaveChanges();
            }

            // The restart flag uses the profile id from the stored row, not the one in the
            // incoming model.
            HardwareService.SetRestartRequired(entity.RefIdProfilTuercontroller);

            return Get(editGeraetModel.Id);
        }

        /// <summary>
        /// Gibt eine Kopie des gewünschten Datensatzes zurück.
        /// </summary>
        /// <param name="idGeraetModel">Der primäre Schlüssel des gewünschten Datensatzes</param>
        /// <returns>Den gewünschten Datensatz oder null sofern nicht gefunden.</returns>
        public GeraeteModel Get(Guid idGeraetModel)
        {
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // The query is filtered by Id before the join so that at most one row is joined.
                var dbEntities = db.TAB_GERAET.Where(g => g.Id == idGeraetModel);

                // This is an inner join. A device whose definition row is missing is not returned,
                // and Get then returns null.
                var query = dbEntities.Join(
                            db.TAB_GERAETEDEFINITION,
                            g => g.RefIdGeraeteDefinition,
                            d => d.Id,
                            (g, d) => new { Geraet = g, Definition = d })
                            .Select(result => new GeraeteModel
                            {
                                Id = result.Geraet.Id,
                                Name = result.Geraet.Name,
                                Montageort = result.Geraet.Montageort,
                                Beschriftung = result.Geraet.Beschriftung,
                                Adresse = result.Geraet.Adresse,
                                Comment = result.Geraet.Comment,
                                LastChange = result.Geraet.LastChange,
                                LastModifier = result.Geraet.LastModifier,
                                MandantToken = result.Geraet.MandantToken,
                                RefIdGeraeteDefinition = result.Geraet.RefIdGeraeteDefinition,
                                RefIdProfilTuerController = result.Geraet.RefIdProfilTuercontroller,
                                RefNameGeraeteDefinition = result.Definition.Name,
                                RefNrGeraeteDefinition = (int)result.Definition.Nr,
                                IstAdresseFest = result.Definition.IstAdresseFest ?? false
                            });

                return _Mapper.Map<GeraeteModel>(query.FirstOrDefault());
            }
        }

        /// <summary>
        /// Gibt eine Liste der verfügbaren Datensätze zurück.
        /// </summary>
        /// <returns>Ein Array mit alle verfügbaren Datensätzen oder ein Array der Länge 0 sofern keine Datensätze verfügbar sind.</returns>
        public GeraeteModel[] GetAll(Guid idProfilTuerControllerModel)
        {
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // The query returns only devices of the given profile. An unknown profile gives an
                // array of length 0.
                var dbEntries = db.TAB_GERAET.Where(g => g.RefIdProfilTuercontroller == idProfilTuerControllerModel);

                // This is an inner join, so devices without a matching definition row are left out
                // of the list.
                var query = dbEntries.Join(
                            db.TAB_GERAETEDEFINITION,
                            g => g.RefIdGeraeteDefinition,
                            d => d.Id,
                            (g, d) => new { Geraet = g, Definition = d })
                            .Select(result => new GeraeteModel
                            {
                                Id = result.Geraet.Id,
                                Name = result.Geraet.Name,
                                Montageort = result.Geraet.Montageort,
                                Beschriftung = result.Geraet.Beschriftung,
                                Adresse = result.Geraet.Adresse,
                                Comment = result.Geraet.Comment,
                                LastChange = result.Geraet.LastChange,
                                LastModifier = result.Geraet.LastModifier,
                                MandantToken = result.Geraet.MandantToken,
                                RefIdGeraeteDefinition = result.Geraet.RefIdGeraeteDefinition,
                                RefIdProfilTuerController = result.Geraet.RefIdProfilTuercontroller,
                                RefNameGeraeteDefinition = result.Definition.Name,
                                RefNrGeraeteDefinition = (int)result.Definition.Nr,
                                IstAdresseFest = result.Definition.IstAdresseFest ?? false
                            });

                return _Mapper.Map<GeraeteModel[]>(query);
            }
        }

        /// <summary>
        /// Returns the devices of a profile that are IO or LeserAndIO and whose definition is
        /// allowed for the given input definition.
        /// </summary>
        public GeraeteModel[] GetAllGeraeteIo(Guid idProfilTuerControllerModel, Guid idEingangDefinition)
        {
            var availabeGeraeteModels = GetAll(idProfilTuerControllerModel);
            var availabeGeraeteDefinitions = _GeraeteDefinitionService.GetAll();
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // This query is deferred. It runs while the context is open, when Contains is
                // evaluated in the filter below.
                var eingangGeraeteDefEntriesIds = db.TAB_EINGANGGERAETEDEFINITION
                    .Where(egd => egd.RefIdEingangDefinition == idEingangDefinition)
                    .Select(egd => egd.RefIdGeraeteDefinition);

                // ToArray runs inside the using block so that the deferred query above is executed
                // before the context is disposed.
                return availabeGeraeteModels
                    .Join(
                        availabeGeraeteDefinitions
                            .Where(g => (g.GeraeteTyp == EnumGeraeteTyp.LeserAndIO ||
                                        g.GeraeteTyp == EnumGeraeteTyp.IO)
                                        && eingangGeraeteDefEntriesIds.Contains(g.Id)),
                               g => g.RefIdGeraeteDefinition,
                               gd => gd.Id,
                               (g, gd) => g)
                    .ToArray();
            }
        }

        /// <summary>
        /// Returns the devices of a profile that are Leser or LeserAndIO and whose definition is
        /// allowed for the given input definition.
        /// </summary>
        public GeraeteModel[] GetAllGeraeteLeser(Guid idProfilTuerControllerModel, Guid idEingangDefinition)
        {
            var availabeGeraeteModels = GetAll(idProfilTuerControllerModel);
            var availabeGeraeteDefinitions = _GeraeteDefinitionService.GetAll();
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var eingangGeraeteDefEntriesIds = db.TAB_EINGANGGERAETEDEFINITION
                    .Where(egd => egd.RefIdEingangDefinition == idEingangDefinition)
                    .Select(egd => egd.RefIdGeraeteDefinition);

                // ToArray runs inside the using block so that the deferred query above is executed
                // before the context is disposed.
                return availabeGeraeteModels
                    .Join(
                        availabeGeraeteDefinitions
                            .Where(g => (g.GeraeteTyp == EnumGeraeteTyp.LeserAndIO ||
                                        g.GeraeteTyp == EnumGeraeteTyp.Leser)
                                        && eingangGeraeteDefEntriesIds.Contains(g.Id)),
                               g => g.RefIdGeraeteDefinition,
                               gd => gd.Id,
                               (g, gd) => g)
                    .ToArray();
            }
        }

        /// <summary>
        /// Returns the reader devices of a profile that are allowed for the input definition and
        /// are not yet used by any LesenAusweis port action. A reader that is used once counts as
        /// taken.
        /// </summary>
        public GeraeteModel[] GetAllUngenutzteGeraeteLeser(Guid idProfilTuerController, Guid idEingangDefinition)
        {
            var tmpGeraetModels = new List<GeraeteModel>();

            var geraeteModels = GetAll(idProfilTuerController);
            var geraeteDefinitions = _GeraeteDefinitionService.GetAll();
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var eingangGeraeteDefEntriesIds = db.TAB_EINGANGGERAETEDEFINITION
                    .Where(egd => egd.RefIdEingangDefinition == idEingangDefinition)
                    .Select(egd => egd.RefIdGeraeteDefinition);
                // This sequence is deferred and is only enumerated by the loop below, which is
                // still inside the using block. It must not be moved past the end of that block.
                var geraetDefinitionsLeser = geraeteDefinitions
                            .Where(g => (g.GeraeteTyp == EnumGeraeteTyp.LeserAndIO ||
                            g.GeraeteTyp == EnumGeraeteTyp.Leser)
                            && eingangGeraeteDefEntriesIds.Contains(g.Id))
                            .Select(r => r.Id);
                
                var genutzteGeraeteLeserIds = GetAllUsedForPortaktion(idProfilTuerController, EnumPortAktionTyp.LesenAusweis);

                // The results are grouped by definition in the order the definitions are returned,
                // not in the order of the device list.
                foreach (var geraeteDefinitionLeserId in geraetDefinitionsLeser)
                {
                    tmpGeraetModels.AddRange(geraeteModels.Where(
                        m => m.RefIdGeraeteDefinition == geraeteDefinitionLeserId
                        && !genutzteGeraeteLeserIds.Contains(m.Id)));
                }
            }

            return tmpGeraetModels.ToArray();
        }

        /// <summary>
        /// Returns the IO devices of a profile that still have a free relay slot for the input
        /// definition. The limit per device comes from the input adapter.
        /// </summary>
        public GeraeteModel[] GetAllUngenutzteGeraeteIo(Guid idProfilTuerControllerModel, Guid idEingangDefinition)
        {
            var tmpGeraeteModels = new List<GeraeteModel>();
            var eingangDefinition = _EingangDefinitionService.Get(idEingangDefinition);
            // An unknown input definition is logged and gives an empty result instead of an
            // exception.
            if(eingangDefinition == null)
            {
                _logger.LORVENIAError("GetAllUngenutzteGeraeteIo EingangDefinition '{0}' not found", null, idEingangDefinition.ToString());
                return tmpGeraeteModels.ToArray();
            }
            // The true argument makes Type.GetType throw when the BL_Type cannot be resolved. The
            // cast throws if the type does not implement IEingangAdapter.
            IEingangAdapter eingangAdapter = (IEingangAdapter)Activator.CreateInstance(Type.GetType(eingangDefinition.BL_Type, true));
            var maxAnzahlIoRelaisProGeraet = eingangAdapter.GetMaxAnzahlIoRelaisProGeraet();

            var tmpGenutzteGeraeteIo = new List<Guid>();

            // Usage is summed across all four relay action types, so every relay action of any of
            // these kinds uses up one slot on the device.
            tmpGenutzteGeraeteIo.AddRange(GetAllUsedForPortaktion(idProfilTuerControllerModel, EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten));
            tmpGenutzteGeraeteIo.AddRange(GetAllUsedForPortaktion(idProfilTuerControllerModel, EnumPortAktionTyp.TuerRelaisSequenzEinschalten));
            tmpGenutzteGeraeteIo.AddRange(GetAllUsedForPortaktion(idProfilTuerControllerModel, EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten));
            tmpGenutzteGeraeteIo.AddRange(GetAllUsedForPortaktion(idProfilTuerControllerModel, EnumPortAktionTyp.EmaRelaisScharfEinschalten));

            // Each port action contributes one entry, so the count per device equals the number of
            // relay actions it already has. For example, with a maximum of 2, a device with one
            // TuerRelaisZeitdauerEinschalten action and one EmaRelaisScharfEinschalten action has
            // a count of 2 and is left out.
            var genutzteGeraeteIoIds = tmpGenutzteGeraeteIo
                .GroupBy(g => g)
                .Select(grp => new KeyValuePair<Guid, int>(grp.Key, grp.Count()))
                .ToList();

            var availabeGeraeteModels = GetAll(idProfilTuerControllerModel);
            var availabeGeraeteeDefinitions = _GeraeteDefinitionService.GetAll();
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var eingangGeraeteDefEntriesIds = db.TAB_EINGANGGERAETEDEFINITION
                    .Where(egd => egd.RefIdEingangDefinition == idEingangDefinition)
                    .Select(egd => egd.RefIdGeraeteDefinition);

                // A device with no relay actions has no entry in the counts and is always kept. A
                // maximum of 0 or less would exclude every device that already has at least one
                // relay action.
                return availabeGeraeteModels.Where(geraete => !genutzteGeraeteIoIds
                    .Exists(kv => kv.Key == geraete.Id
                                    && kv.Value >= maxAnzahlIoRelaisProGeraet))
                    .Join(
                        availabeGeraeteeDefinitions
                            .Where(gd => (gd.GeraeteTyp == EnumGeraeteTyp.LeserAndIO ||
                                        gd.GeraeteTyp == EnumGeraeteTyp.IO)
                                        && eingangGeraeteDefEntriesIds.Contains(gd.Id)),
                               g => g.RefIdGeraeteDefinition,
                               gd => gd.Id,
                               (g, gd) => g)
                    .ToArray();
            }
        }

        /// <summary>
        /// Returns the devices of the input's profile whose definition offers the chosen port
        /// action for this input definition.
        /// </summary>
        public GeraeteModel[] GetVerfuegbareGeraete(EingangModel eingangModel, Guid gewaehlteRefIdPortAktionDefinition)
        {
            if (eingangModel == null)
            {
                throw new ArgumentNullException(nameof(eingangModel));
            }

            var modulPortAktionenDefinitionen = _ModulPortAktionDefinitionService.GetAllForEingangDefinition(eingangModel.RefIdEingangDefinition);
            // The candidates are narrowed to the port action the user selected. If nothing
            // matches, the result is empty.
            modulPortAktionenDefinitionen = modulPortAktionenDefinitionen.Where(m => m.RefIdPortAktionDefinition == gewaehlteRefIdPortAktionDefinition).ToArray();

            var geraete = GetAll(eingangModel.RefIdProfilTuerController);
            var result = new List<GeraeteModel>();
            foreach (var geraet in geraete)
            {
                // A device is kept if at least one remaining module port action definition refers
                // to its device definition. It is added only once, even if several definitions
                // match.
                if (modulPortAktionenDefinitionen.Count(m => m.RefIdGeraeteDefinition == geraet.RefIdGeraeteDefinition) > 0)
                {
                    result.Add(geraet);
                }
            }

            return result.ToArray();
        }


        /// <summary>
        /// Erstellt ein Default-GeraeteModel für das interne I/O-Modul incl. der Adresse "2.0"
        /// </summary>
        /// <param name="tuercontrollerProfilId"><see cref="Guid"/> die zum übergebene id wird als RefIdProfilTuerController im standard-Geraet hinterlegt.</param>
        /// <returns>Das standardmäßige I/O-Box-Geraet für interne Onboard-I/O</returns>
        public static GeraeteModel CreateOnboardIOBoxDefaultGeraeteModel(Guid tuercontrollerProfilId)
        {
            // The Id is not set here. The model has to go through Add to be stored, and Add also
            // runs validation and the address uniqueness check.
            return new GeraeteModel
            {
                RefIdGeraeteDefinition = Guid.Parse("da200fff-ffff-0000-1000-000000000000"),
                Adresse = "2.0",
                Name = "I/O-Box Onboard",
                RefIdProfilTuerController = tuercontrollerProfilId
            };
        }

        /// <summary>
        /// Erstellt ein Default-GeraeteModel für das I/O-Modul incl. der Adresse "2.0"
        /// </summary>
        /// <param name="tuercontrollerProfilId"><see cref="Guid"/> die zum übergebene id wird als RefIdProfilTuerController im standard-Geraet hinterlegt.</param>
        /// <returns>Das standardmäßige I/O-Box-Geraet am RS485-Bus</returns>
        public static GeraeteModel CreateIOBoxRs485DefaultGeraeteModel(Guid tuercontrollerProfilId)
        {
            // This uses the same address "2.0" as the onboard default. Both defaults cannot be
            // added to the same profile, because addresses have to be unique per profile.
            return new GeraeteModel
            {
                RefIdGeraeteDefinition = Guid.Parse("d0200fff-ffff-0000-1000-000000000000"),
                Adresse = "2.0",
                Name = "I/O-Box",
                RefIdProfilTuerController = tuercontrollerProfilId
            };
        }



        /// <summary>
        /// Prüft die Existenz, sofern eine <see cref="GeraeteModel"/> mit dem gegebenen Namen gegeben ist.
        /// </summary>
        /// <param name="geraeteName">Der zu prüfende Geraetename.</param>
        /// <param name="profilTuerControllerId">Die <see cref="Guid"/> von <see cref="TuerControllerModel"/></param>
        /// <param name="excludedId">Die <see cref="Guid"/> des <see cref="GeraeteModel"/> das von der Prüfung ausgenommen wird.</param>
        /// <returns>True wenn der Name bereits verwendet wird, sonst False.</returns>
        /// <exception cref="ArgumentNullException">Sofern geraeteName der Wert null hat.</exception>
        private bool ExistsName(string geraeteName, Guid profilTuerControllerId, Guid? excludedId)
        {
            // Blank names throw here instead of returning false. The required check reports a
            // missing name on its own.
            if (string.IsNullOrWhiteSpace(geraeteName))
            {
                throw new ArgumentNullException(nameof(geraeteName));
            }
            if (profilTuerControllerId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(profilTuerControllerId));
            }

            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                // The comparison is done by the database, so case and trailing-space handling
                // follow its collation.
                var tmpQuery = db.TAB_GERAET.Where(g => g.Name == geraeteName && g.RefIdProfilTuercontroller == profilTuerControllerId);
                if (excludedId.HasValue)
                {
                    tmpQuery = tmpQuery.Where(g => g.Id != excludedId.Value);
                }
                return tmpQuery.Any();
            }
        }

        /// <summary>
        /// Prüft die Existenz, sofern eine <see cref="GeraeteModel"/> mit der gegebenen GeraeteAdresse gegeben ist.
        /// </summary>
        /// <param name="geraeteAdresse">Die zu prüfende Geräteadresse.</param>
        /// <param name="profilTuerControllerId">Die <see cref="Guid"/> von <see cref="TuerControllerModel"/></param>
        /// <param name="excludedId">Die <see cref="Guid"/> des <see cref="GeraeteModel"/> das von der Prüfung ausgenommen wird.</param>
        /// <returns>True wenn die Adresse bereits verwendet wird, sonst False.</returns>
        /// <exception cref="ArgumentNullException">Sofern geraeteAdresse der Wert null hat.</exception>
        private bool ExistsAdresse(string geraeteAdresse, Guid profilTuerControllerId, Guid? excludedId)
        {
            // Blank addresses throw here instead of returning false.
            if (string.IsNullOrWhiteSpace(geraeteAdresse))
            {
                throw new ArgumentNullException(nameof(geraeteAdresse));
            }
            if (profilTuerControllerId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(profilTuerControllerId));
            }

            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var tmpQuery = db.TAB_GERAET.Where(g => g.Adresse == geraeteAdresse && g.RefIdProfilTuercontroller == profilTuerControllerId);
                if (excludedId.HasValue)
                {
                    tmpQuery = tmpQuery.Where(g => g.Id != excludedId.Value);
                }
                return tmpQuery.Any();
            }
        }

        /// <summary>
        /// Gibt alle genutzen <see cref="GeraeteModel.Id"/> einer <see cref="EingangPortAktion"/> zurück.
        /// </summary>
        /// <param name="idProfilTuerController"><see cref="Guid"/>Die zu verwendende <see cref="TuerControllerProfilModel"/>-Id.</param>
        /// <param name="portAktionTyp"><see cref="EnumPortAktionTyp"/> to select actions with this type.</param>
        /// <returns>Ein Array mit <see cref="Guid"/> der ausgewählten Geräte, oder ein Array der Länge 0.</returns>
        /// <exception cref="ArgumentNullException">Sofern idProfilTuerController <see cref="Guid.Empty"/> ist.</exception>
        private IEnumerable<Guid> GetAllUsedForPortaktion(Guid idProfilTuerController, EnumPortAktionTyp portAktionTyp)
        {
            if (idProfilTuerController == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(idProfilTuerController));
            }

            // The result is a chain of inner joins from device to definition, input port action,
            // input of this profile, module port action definition and port action definition. A
            // link missing anywhere drops that usage.
            using (TuercontrollerConfigurationDBContext db = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
            {
                var tmpGeraetePortAktionDefQuery =
                    from g in db.TAB_GERAET
                    join gd in db.TAB_GERAETEDEFINITION on g.RefIdGeraeteDefinition equals gd.Id   // Join GeraeteDefinition
                    select new { Geraete = g };                                                  // Select

                var tmpGeraetePortAktionQuery =
                    from ggd in tmpGeraetePortAktionDefQuery
                    join epa in db.TAB_EINGANGPORTAKTION on ggd.Geraete.Id equals epa.RefIdGeraet   // Join Geraete EingangPortaktion
                    select new { ggd.Geraete, EingangPortaktionen = epa };                          // Select

                // Going through the inputs is what limits the result to the given profile.
                var tmpQueryEingaenge = db.TAB_EINGANG.Where(e => e.RefIdProfilTuercontroller == idProfilTuerController);

                var tmpGeraetePortAktionIdentsQuery =
                    from ggdepa in tmpGeraetePortAktionQuery
                    join e in tmpQueryEingaenge on ggdepa.EingangPortaktionen.RefIdEingang equals e.Id // Join Eingang -> Limits the result onto the used profile id.
                    select new { ggdepa.Geraete, ggdepa.EingangPortaktionen };                      // Select

                var tmpQueryGeraetePaModulPortDefs =
                    from ggdepae in tmpGeraetePortAktionIdentsQuery
                    join mpad in db.TAB_MODULPORTAKTIONDEFINITION on ggdepae.EingangPortaktionen.RefIdModulPortaktionDefinition equals mpad.Id   // Join ModulPortaktionDefinition
                    select new { ggdepae.Geraete, ModulPortaktionDef = mpad };                      // Select

                // Going through the port action definition is what limits the result to the given
                // action type.
                var tmpQueryPa = db.TAB_PORTAKTIONDEFINITION.Where(pad => pad.Nr == portAktionTyp); // Where

                var tmpQueryAllGeraetePa =
                    from ggdepaempad in tmpQueryGeraetePaModulPortDefs

                    // Join PortaktionDefinition -> Limits the result onto the given port action type.
                    join pad in tmpQueryPa on ggdepaempad.ModulPortaktionDef.RefIdPortaktionDefinition equals pad.Id

                    // Select 
                    select new { ggdepaempad.Geraete };                      // Select

                // One Id is returned per matching port action, so a device appears once for each
                // action and duplicates are intended. The unused-IO count depends on them. ToArray
                // runs before the context is disposed.
                return tmpQueryAllGeraetePa
                    .Select(result => result.Geraete.Id)
                    .ToArray();
            }
        }
    }
}
