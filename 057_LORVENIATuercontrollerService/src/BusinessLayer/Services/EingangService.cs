/*
 * Manages the inputs of a door-controller profile: it checks them, stores them in TAB_EINGANG
 * through a new database context for each step, and keeps their parameter and port-action records
 * in step with them. Add saves the row and then its parameters, and builds port actions through an
 * adapter class whose type name comes from the input definition. Edit updates the row, edits the
 * parameters and may rewrite the duration values. Delete removes the dependent records before the
 * row. Reads map rows to models and then fill in the global input name, the parameters, the
 * release time and the devices from the port actions. Each Add or Edit, and each Delete that finds
 * its row, marks the profile as needing a restart.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer.Validation;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
	public class EingangService : IEingangService
	{
		private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
		private readonly IEingangDefinitionService _EingangDefinitionService;
		private readonly IModulPortAktionDefinitionService _ModulPortAktionDefinitionService;
		private readonly IGeraeteService _GeraeteService;
		private readonly IEingangPortAktionService _EingangPortAktionService;
		private readonly IBerechtigungService _BerechtigungService;
		private readonly IEingangParameterService _EingangParameterService;
		private readonly BusinessLayerValidation _Validation;
		private readonly IMapper _Mapper;

		public EingangService(
			ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory,
			IEingangDefinitionService eingangDefinitionService,
			IModulPortAktionDefinitionService modulPortAktionDefinitionService,
			IGeraeteService geraeteService,
			IEingangPortAktionService eingangPortAktionService,
			IBerechtigungService berechtigungService,
			IEingangParameterService eingangParameterService,
			IMapper mapper)
		{
			this._Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

			this._TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
			this._EingangDefinitionService = eingangDefinitionService ?? throw new ArgumentNullException(nameof(eingangDefinitionService));
			this._GeraeteService = geraeteService ?? throw new ArgumentNullException(nameof(geraeteService));
			this._EingangPortAktionService = eingangPortAktionService ?? throw new ArgumentNullException(nameof(eingangPortAktionService));
			this._BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));
			this._EingangParameterService = eingangParameterService ?? throw new ArgumentNullException(nameof(eingangParameterService));
			this._ModulPortAktionDefinitionService = modulPortAktionDefinitionService ?? throw new ArgumentNullException(nameof(modulPortAktionDefinitionService));

			// The validation object calls these delegates with the attribute key of each annotated
			// property. A unique check returns true when there is no conflict. The required
			// delegate returns true when the keyed value is missing, meaning blank or Guid.Empty.
			// The range delegate returns true when the value is acceptable.
			this._Validation = new BusinessLayerValidation()
			{
				OnIsUniqueRENBETIX = (pi, ua, m) =>
				{
					var model = (EingangModel)m;

					switch (ua.Key)
					{
						case "UKeyName":
							// The check excludes the model's own Id so that an edited input does
							// not collide with itself. ExistsName throws on a blank name.
							return !this.ExistsName(model.Name, model.RefIdProfilTuerController, model.Id);

						case "UKeyRefIdGlobalEingang":
							// The global-input uniqueness check runs only when a global name or a
							// global token is set.
							if (string.IsNullOrEmpty(model.RefNameGlobalEingang) && string.IsNullOrEmpty(model.RefTokenGlobalEingang))
								return true;

							return !this.ExistsGlobalEingang(model.RefTokenGlobalEingang, model.RefIdProfilTuerController, model.Id);
					}
					return true;
				},

				OnIsRequiredRENBETIX = (pi, ua, m) =>
				{
					var model = (EingangModel)m;
					switch (ua.Key)
					{
						case "RKeyName":
							return string.IsNullOrWhiteSpace(model.Name);

						case "RKeyRefIdEingangDefinition":
							return model.RefIdEingangDefinition == Guid.Empty;

						case "RKeyRefIdProfilTuerController":
							return model.RefIdProfilTuerController == Guid.Empty;
					}
					return false;
				},

				OnCheckRangeRENBETIX = (pi, ua, m) =>
				{
					var model = (EingangModel)m;
					switch (ua.Key)
					{
						case "RKeyFreigabezeitInSec":
							// Without an IO device there is no relay duration to check. The same
							// holds for inputs whose definition number is EMAaktiv.
							if (model.RefIdGeraet_IO == Guid.Empty)
								return true;

							if (this._EingangDefinitionService.Get(model.RefIdEingangDefinition).Nr == EnumEingangDefinition.EMAaktiv)
								return true;

							var geraet = this._GeraeteService.Get(model.RefIdGeraet_IO);

							// The code takes the first door-relay-duration definition offered by
							// the IO device's device definition. The port-action service then
							// checks FreigabezeitInSec against that definition.
							var modulPortAktionDefinition = this._ModulPortAktionDefinitionService.GetAllForGeraeteDefinition(geraet.RefIdGeraeteDefinition).Where(e => e.RefNrPortAktionDefinition == EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten).FirstOrDefault();

							// Without a door-relay duration action there is no duration to limit.
							if (modulPortAktionDefinition == null)
								return true;

							return this._EingangPortAktionService.ValidateEingangPortAktionDauer(modulPortAktionDefinition.Id, model.FreigabezeitInSec);

						case "RKeyEingangParameter":
							// Inactive parameters are skipped. The first active parameter whose
							// value fails ValidateValue stops the loop. Its name is put into the
							// attribute's error message through string.Format.
							if (model.EingangParameter == null)
								return true;
							foreach (var parameter in model.EingangParameter)
							{
								if (parameter.IsActive == false)
									continue;
								if (this._EingangParameterService.ValidateValue(parameter.RefIdParameterDefinition, parameter.Value) == false)
								{
									ua.ErrorMessage = string.Format(ua.ErrorMessage, parameter.Name);
									return false;
								}

							}
							return true;
					}
					return true;
				},
			};
		}

		#region C(R)UD

		public EingangModel Add(EingangModel newEingangModel)
		{
			if (newEingangModel == null)
				throw new ArgumentNullException(nameof(newEingangModel));

			// Validation runs before a new Id is assigned, so the uniqueness checks exclude
			// whatever Id the caller passed in.
			this._Validation.ValidateModel(newEingangModel);

			// The new Id always replaces the caller's Id. The parameters and port actions below
			// are keyed by this value.
			newEingangModel.Id = Guid.NewGuid();
			var dbEingangModel = this._Mapper.Map<DBEingangModel>(newEingangModel);

			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				configurationContext.TAB_EINGANG.Add(dbEingangModel);
				// Change metadata is stamped on the entity before SaveChanges, so the stored row
				// carries it.
				configurationContext.UpdateLastChangeAndModifier(dbEingangModel);
				configurationContext.SaveChanges();
			}

			// Parameter ---------------------------------------
			if (newEingangModel.EingangParameter != null)
			foreach (var epaParameter in newEingangModel.EingangParameter)
			{
				// Parameters without a parameter definition are not saved. Each saved parameter is
				// linked to the new input and takes the input model's LastChange and LastModifier.
				if (epaParameter.RefIdParameterDefinition == Guid.Empty)
					continue;

				epaParameter.RefIdEingang = newEingangModel.Id;
				epaParameter.LastChange = newEingangModel.LastChange;
				epaParameter.LastModifier = newEingangModel.LastModifier;
				this._EingangParameterService.Add(epaParameter);
			}

			// Aktionen ----------------------------------------

			var eingangPortAktionen = new List<EingangPortAktionModel>();
			var eingangDefinition = this._EingangDefinitionService.Get(newEingangModel.RefIdEingangDefinition);

			// BL_Type must be a type name that Type.GetType can resolve. With throwOnError set to
			// true, an unknown name throws. Activator.CreateInstance needs a public parameterless
			// constructor, and the cast throws if the type does not implement IEingangAdapter.
			var assemblyName = eingangDefinition.BL_Type;
			var type = Type.GetType(assemblyName, true);
			var eingangAdapter = (IEingangAdapter)Activator.CreateInstance(type);

			// MUSS AUSER IO SEIN!!!
			if (newEingangModel.RefIdGeraet_Leser != Guid.Empty)
			{
				var geraet = this._GeraeteService.Get(newEingangModel.RefIdGeraet_Leser);
				var geraeteDefinitionPortAktionen = this._ModulPortAktionDefinitionService.GetAllForGeraeteDefinition(geraet.RefIdGeraeteDefinition);

				// Reader port actions are produced with the argument 1 and no extended lock list.
				// IO port actions below use 0 and pass the profile's extended entries.
				eingangPortAktionen.AddRange(eingangAdapter.GetEingangPortAktionen(newEingangModel, eingangDefinition, geraet, geraeteDefinitionPortAktionen, 1, null));
			}

			if (newEingangModel.RefIdGeraet_IO != Guid.Empty)
			{
				var geraet = this._GeraeteService.Get(newEingangModel.RefIdGeraet_IO);
				var geraeteDefinitionPortAktionen = this._ModulPortAktionDefinitionService.GetAllForGeraeteDefinition(geraet.RefIdGeraeteDefinition);

				var allErweitertelektrischeSchlosserModels = this._EingangPortAktionService.GetAllErweitertForProfilTuerController(newEingangModel.RefIdProfilTuerController);
				eingangPortAktionen.AddRange(eingangAdapter.GetEingangPortAktionen(newEingangModel, eingangDefinition, geraet, geraeteDefinitionPortAktionen, 0, allErweitertelektrischeSchlosserModels));
			}

			foreach (var ea in eingangPortAktionen)
			{
				// Port actions are saved only after both devices have been processed. A failing
				// adapter call therefore leaves the input row and its parameters saved, but no
				// port actions.
				this._EingangPortAktionService.Add(ea);
			}

			// The completed model supplies RefIdProfilTuerController for the restart flag. The
			// returned value is a fresh read from the database through Get.
			newEingangModel = CompleteEingangModel(newEingangModel);
			HardwareService.SetRestartRequired(newEingangModel.RefIdProfilTuerController);

			return Get(newEingangModel.Id);
		}

		public void Delete(Guid idEingang)
		{
			DBEingangModel dbEingangModel;

			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// The row is read first so that a missing input ends quietly. The row's profile id
				// is still known after removal.
				dbEingangModel = configurationContext.TAB_EINGANG.Where(p => p.Id == idEingang).FirstOrDefault();
			}

			if (dbEingangModel == null)
				return;

			// Port actions and parameters are deleted before the input row itself.
			this._EingangPortAktionService.DeleteAllForEingang(idEingang);
			this._EingangParameterService.DeleteAllForEingang(idEingang);

			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// The entity was loaded by the first context, which is already disposed. Remove
				// attaches it to this new context and marks it deleted.
				configurationContext.TAB_EINGANG.Remove(dbEingangModel);
				configurationContext.SaveChanges();
			}

			HardwareService.SetRestartRequired(dbEingangModel?.RefIdProfilTuercontroller);
		}

		public EingangModel Edit(EingangModel editEingangModel, bool parameterOnly = false)
		{
			if (editEingangModel == null)
				throw new ArgumentNullException(nameof(editEingangModel));

			// The whole model is validated even when parameterOnly is set.
			this._Validation.ValidateModel(editEingangModel);

			// With parameterOnly the row stays untouched, but the parameters are still edited and
			// the release time still goes to the port actions.
			if (!parameterOnly)
			{
				using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
				{
					var dbEingangModel = configurationContext.TAB_EINGANG.Where(p => p.Id == editEingangModel.Id).FirstOrDefault();
					if (dbEingangModel == null)
						throw new Exception($"TAB_EINGANG not found with Id '{editEingangModel.Id}'");

					// Only these columns are copied. Devices and release time are not stored on
					// the row. They live in the port actions, which
					// OverwriteFreigabezeitInSec_To_EingangPortAktionEntries updates.
					dbEingangModel.Bezeichnung = editEingangModel.Bezeichnung;
					dbEingangModel.Name = editEingangModel.Name;
					dbEingangModel.RefIdEingangDefinition = editEingangModel.RefIdEingangDefinition;
					dbEingangModel.RefIdProfilTuercontroller = editEingangModel.RefIdProfilTuerController;
					dbEingangModel.RefTokenGlobalEingang = editEingangModel.RefTokenGlobalEingang;
					dbEingangModel.Symbol = editEingangModel.Symbol;
					dbEingangModel.Comment = editEingangModel.Comment;

					configurationContext.UpdateLastChangeAndModifier(dbEingangModel);
					configurationContext.SaveChanges();
				}
			}

			if (editEingangModel.EingangParameter != null)
			foreach (var epaParameter in editEingangModel.EingangParameter)
			{
				// Unlike Add, every parameter is passed on, including those without a parameter
				// definition.
				this._EingangParameterService.Edit(epaParameter);
			}

			this.OverwriteFreigabezeitInSec_To_EingangPortAktionEntries(editEingangModel);

			editEingangModel = CompleteEingangModel(editEingangModel);

			HardwareService.SetRestartRequired(editEingangModel.RefIdProfilTuerController);

			return Get(editEingangModel.Id);
		}

		/// <summary>
		/// Für alle Aktionen, die eine 'Freigabezeit' besitzen...
		/// Alle EingangPortAktionModel, die einer solchen angehören bekommen die Dauer aus dem editEingangModel.FreigabezeitInSec zugewiesen.
		/// </summary>
		/// <param name="editEingangModel"></param>
		private void OverwriteFreigabezeitInSec_To_EingangPortAktionEntries(EingangModel editEingangModel)
		{
			// Durations are left alone when the existing release-time port actions already hold
			// different values. For example, 5 and 10 stay as they are, while 5 and 5 both become
			// the new FreigabezeitInSec.
			if (this.WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues(editEingangModel) == true)
				return;

			var allEpaModels = this._EingangPortAktionService.GetAllForEingang(editEingangModel.Id);

			// Door relay, access-free signal and elevator relay durations all count as release
			// times here.
			var freigabeZeitEpaDefinitions = this._EingangDefinitionService.Get(editEingangModel.RefIdEingangDefinition).EingangPortaktionDefinitionen.Where(e => e.RefNrPortAktionDefinition == EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten || e.RefNrPortAktionDefinition == EnumPortAktionTyp.ZutrittFreiSignalZeitdauerEinschalten || e.RefNrPortAktionDefinition == EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten).ToArray();

			for (int i = 0; i < freigabeZeitEpaDefinitions.Length; i++)
			{
				var epad = freigabeZeitEpaDefinitions[i];

				var byEpadModels = allEpaModels.Where(e => e.RefIdEingangPortAktionDefinition == epad.Id).ToArray();
				foreach (var epaModel in byEpadModels)
				{
					epaModel.Dauer = editEingangModel.FreigabezeitInSec;
					epaModel.LastChange = editEingangModel.LastChange;
					epaModel.LastModifier = editEingangModel.LastModifier;
					this._EingangPortAktionService.Edit(epaModel);
				}
			}
		}

		public EingangModel Get(Guid idEingang)
		{
			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// If no row matches, the value passed on is what the mapper returns for null.
				// CompleteEingangModel passes a null model through unchanged.
				var dbEingangModel = configurationContext.TAB_EINGANG.Where(p => p.Id == idEingang).FirstOrDefault();
				var model = this._Mapper.Map<EingangModel>(dbEingangModel);

				return CompleteEingangModel(model);
			}
		}

		/// <summary>
		/// With completeEingangModelWithDetails set to false, only the global input name is filled
		/// in. Parameters, release time and devices are then left at their defaults.
		/// </summary>
		public EingangModel[] GetAllForProfilTuerController(Guid idProfilTuerController, bool completeEingangModelWithDetails = true)
		{
			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// Um dto.RefBezeichnungEingangDefinition mit einfügen zu können ins Model, machen wir hier diesen Join...
				var result = (IList<EingangModel>)configurationContext.TAB_EINGANG
					.Where(e => e.RefIdProfilTuercontroller == idProfilTuerController)
					.Join(configurationContext.TAB_EINGANGDEFINITION,
						e => e.RefIdEingangDefinition,
						d => d.Id,
						(e, d) => new
						{
							Eingang = e,
							RefNameEingangDefinition = d.Name,
						})
					.Select(result => new EingangModel()
					{
						Id = result.Eingang.Id,
						Bezeichnung = result.Eingang.Bezeichnung,
						Name = result.Eingang.Name,
						Symbol = result.Eingang.Symbol,
						RefIdProfilTuerController = result.Eingang.RefIdProfilTuercontroller,
						RefIdEingangDefinition = result.Eingang.RefIdEingangDefinition,
						RefTokenGlobalEingang = result.Eingang.RefTokenGlobalEingang,

						Comment = result.Eingang.Comment,
						LastChange = result.Eingang.LastChange,
						LastModifier = result.Eingang.LastModifier,
						MandantToken = result.Eingang.MandantToken,

						RefNameEingangDefinition = result.RefNameEingangDefinition,
					}).ToList();

				var allModels = new List<EingangModel>();
				foreach (var item in result)
				{
					// Each item makes its own service calls, including one GetAllGlobalEingaenge
					// call when a token is set.
					var model = CompleteEingangModel(item, completeEingangModelWithDetails);
					allModels.Add(model);
				}

				return allModels.ToArray();
			}
		}

		private EingangModel CompleteEingangModel(EingangModel eingangModel, bool completeEingangModelWithDetails = true)
		{
			if (eingangModel == null)
				return eingangModel;

			// An empty token gives an empty global name. A token that matches no global input
			// gives "?".
			if (string.IsNullOrEmpty(eingangModel.RefTokenGlobalEingang))
			{
				eingangModel.RefNameGlobalEingang = string.Empty;
			}
			else
			{
				var globalEingang = this._BerechtigungService.GetAllGlobalEingaenge().FirstOrDefault(g => g.Token == eingangModel.RefTokenGlobalEingang);
				eingangModel.RefNameGlobalEingang = globalEingang == null ? "?" : globalEingang.GlobalName;
			}

			if (!completeEingangModelWithDetails)
				return eingangModel;

			return CompleteEingangModelWithDetails(eingangModel);
		}

		private EingangModel CompleteEingangModelWithDetails(EingangModel eingangModel)
		{
			// Parameter ---------------------------------------
			eingangModel.EingangParameter = this._EingangParameterService.GetAllForEingang(eingangModel.Id);

			// Aktionen ----------------------------------------
			var allEpaModels = this._EingangPortAktionService.GetAllForEingang(eingangModel.Id);
			var eingangDefinition = this._EingangDefinitionService.Get(eingangModel.RefIdEingangDefinition);

			var eingangsDefinitionEpaDefinitions = eingangDefinition.EingangPortaktionDefinitionen;
			// FreigabezeitInSec and RefIdGeraet_IO come from the first port action of the first
			// matching definition, which may be a door relay, an elevator relay or an EMA-armed
			// type. If nothing matches, the values already on the model stay.
			var epaDefinition = eingangsDefinitionEpaDefinitions.Where(e => e.RefNrPortAktionDefinition == EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten || e.RefNrPortAktionDefinition == EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten || e.RefNrPortAktionDefinition == EnumPortAktionTyp.EmaRelaisScharfEinschalten).FirstOrDefault();
			if (epaDefinition != null)
			{
				var epaModel = allEpaModels.Where(e => e.RefIdEingangPortAktionDefinition == epaDefinition.Id).FirstOrDefault();
				if (epaModel != null)
				{
					eingangModel.FreigabezeitInSec = epaModel.Dauer;
					eingangModel.RefIdGeraet_IO = epaModel.RefIdGeraet;
				}
			}
			// The reader device is taken from the first port action of the card-reading
			// definition.
			epaDefinition = eingangsDefinitionEpaDefinitions.Where(e => e.RefNrPortAktionDefinition == EnumPortAktionTyp.LesenAusweis).FirstOrDefault();
			if (epaDefinition != null)
			{
				var epaModel = allEpaModels.Where(e => e.RefIdEingangPortAktionDefinition == epaDefinition.Id).FirstOrDefault();
				if (epaModel != null)
				{
					eingangModel.RefIdGeraet_Leser = epaModel.RefIdGeraet;
				}
			}

			return eingangModel;
		}

		// Soll eine andere Freigabezeit-Zahl für die aktuelle Änderung an die gegenüberliegenden EPAs angewendet werden?  Nur wenn es VORHER gleiche Zahlen hatte! dann....
		public bool WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues(EingangModel eingangModel)
		{
			var eingangsDefinition = this._EingangDefinitionService.Get(eingangModel.RefIdEingangDefinition);
			var eingangsDefinitionEpaDefinitions = eingangsDefinition.EingangPortaktionDefinitionen;
			var allEpaModels = this._EingangPortAktionService.GetAllForEingang(eingangModel.Id);

			// Alle Epas bekommen einen definierten Zeitwert; diese ID's holen...
			var epadFreigabeZeitIds = eingangsDefinitionEpaDefinitions.Where(w => w.RefNrPortAktionDefinition == EnumPortAktionTyp.TuerRelaisZeitdauerEinschalten || w.RefNrPortAktionDefinition == EnumPortAktionTyp.ZutrittFreiSignalZeitdauerEinschalten || w.RefNrPortAktionDefinition == EnumPortAktionTyp.FahrstuhlRelaisZeitdauerEinschalten).Select(s => s.Id).ToArray();

			var epaModelsFreigabeZeit = allEpaModels.Where(w => epadFreigabeZeitIds.Contains(w.RefIdEingangPortAktionDefinition)).ToArray();
			if (epaModelsFreigabeZeit.Length <= 1)
				return false;

			if (epaModelsFreigabeZeit.Select(s => s.Dauer).Distinct().Count() == 1)
				return false; // Sie haben schon vorher alle den gleichen Wert...

			return true;
		}

		public bool ExistsGlobalEingang(string globalEingangToken, Guid profilTuerControllerId, Guid? excludeId)
		{
			// A blank token throws instead of returning false, so callers must check for a blank
			// token first.
			if (string.IsNullOrWhiteSpace(globalEingangToken))
				throw new ArgumentNullException(nameof(globalEingangToken));

			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// Uniqueness holds only within one door-controller profile. The same token may
				// exist under other profiles.
				var query = configurationContext.TAB_EINGANG.Where(g => g.RefTokenGlobalEingang == globalEingangToken && g.RefIdProfilTuercontroller == profilTuerControllerId);

				// excludeId lets an input being edited skip itself. Pass null when checking a new
				// input.
				if (excludeId != null)
					query = query.Where(g => g.Id != excludeId.Value);

				return query.Any();
			}
		}

		public bool ExistsName(string eingangName, Guid profilTuerControllerId, Guid? excludeId)
		{
			if (string.IsNullOrWhiteSpace(eingangName))
				throw new ArgumentNullException(nameof(eingangName));

			using (var configurationContext = this._TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// Names are compared within the profile only, with the database's own string
				// comparison.
				var query = configurationContext.TAB_EINGANG.Where(g => g.Name == eingangName && g.RefIdProfilTuercontroller == profilTuerControllerId);

				if (excludeId != null)
					query = query.Where(g => g.Id != excludeId.Value);

				return query.Any();
			}
		}

		public EingangPortAktionDefinition[] GetVerfuegbareEingangPortAktionDefinitionen(EingangModel eingangModel)
		{
			if (eingangModel == null)
				throw new ArgumentNullException(nameof(eingangModel));

			var eingangsDefinition = this._EingangDefinitionService.Get(eingangModel.RefIdEingangDefinition);
			var allEpaModels = this._EingangPortAktionService.GetAllForEingang(eingangModel.Id);

			// Nun alle holen, deren existierende Aktion noch nicht gebraucht werden.
			// z. B. ein Leser bie einer ZK-Tür benötigt nur eine 'Leseraktion'...
			var result = new List<EingangPortAktionDefinition>();

			foreach (var epad in eingangsDefinition.EingangPortaktionDefinitionen)
			{
				// A port-action definition stays available while its existing count is below
				// MaxAnzahl. For example, with MaxAnzahl 1 and one existing reader action, the
				// definition is left out. With MaxAnzahl 0 it is never offered.
				int vorhandeneAktionen = allEpaModels.Count(e => e.RefIdEingangPortAktionDefinition == epad.Id);

				if (vorhandeneAktionen < epad.MaxAnzahl)
				{
					result.Add(epad);
				}
			}

			return result.ToArray();
		}

		#endregion C(R)UD
	}
}
