/*
 * Manages Tuercontroller profiles: it creates, edits, reads and deletes them and keeps at most one
 * marked as standard. Writes validate the model through rule callbacks that read all profiles via
 * GetAll. Saving a profile flagged as standard clears that flag on every other profile in a second
 * context. Deleting cascades through the Eingang and Geraete services before the profile row is
 * removed and a hardware restart is flagged.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using log4net;
using System.Reflection;
using RENBETIX.Core.BusinessLayer.Validation;
using LORVENIA.Base.HardwareAdapter;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
	public class ProfilTuerControllerService : IProfilTuerControllerService
	{
		#region Members

		private readonly ITuercontrollerConfigurationDBContextFactory _TuercontrollerConfigurationDBContextFactory;
		private readonly IEingangService _EingangService;
		private readonly IGeraeteService _GeraeteService;
		private readonly BusinessLayerValidation _Validation;
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
		private static readonly ILog _loggerHardware = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameHardwareDebug);
		private static readonly ILog _loggerEreignisse = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameEreignisse);

		private readonly IMapper _Mapper;

		#endregion

		#region ctor

		public ProfilTuerControllerService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory, IMapper mapper, IEingangService eingangService, IGeraeteService geraeteService)
		{
			_TuercontrollerConfigurationDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
			_EingangService = eingangService ?? throw new ArgumentNullException(nameof(eingangService));
			_GeraeteService = geraeteService ?? throw new ArgumentNullException(nameof(geraeteService));
			_Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

			// The validation callbacks receive the model being checked and switch on the rule key.
			// Both call GetAll, so each check reads the whole profile table. Because GetAll
			// returns an empty array after a logged failure, a database error makes the uniqueness
			// check pass.
			_Validation = new BusinessLayerValidation
			{
				OnIsRequiredRENBETIX = (pi, ua, m) =>
				{
					var model = (ProfilTuerControllerModel)m;

					// For "RKeyIsStandard", the callback yields true when this model is not
					// standard and no other profile is. For example, if the only existing profile
					// is the standard one and it is edited to IsStandard false, no other standard
					// remains and the result is true. Unknown keys yield false.
					return ua.Key switch
					{
						"RKeyIsStandard" => !model.IsStandard && GetAll().FirstOrDefault(p => p.IsStandard && p.Id != model.Id) == null,
						_ => false
					};
				},
				OnIsUniqueRENBETIX = (pi, ua, m) =>
				{
					var model = (ProfilTuerControllerModel)m;

					// For "UKeyBezeichnung", the callback yields true when no profile with a
					// different Id has the same Bezeichnung. Comparing Ids lets an edit keep its
					// own name. Unknown keys yield true.
					return ua.Key switch
					{
						"UKeyBezeichnung" => GetAll().FirstOrDefault(p => p.Id != model.Id && p.Bezeichnung == model.Bezeichnung) == null,
						_ => true
					};
				}
			};
		}

		#endregion

		#region Methods

		public ProfilTuerControllerModel Add(ProfilTuerControllerModel newProfilTuerControllerModel)
		{
			if (newProfilTuerControllerModel == null)
			{
				throw new ArgumentNullException(nameof(newProfilTuerControllerModel));
			}

			_Validation.ValidateModel(newProfilTuerControllerModel);

			// The Id is assigned after validation, so the uniqueness check compares against
			// whatever Id the caller supplied, usually an empty Guid for a new model.
			newProfilTuerControllerModel.Id = Guid.NewGuid();

			DBProfilTuercontrollerModel newDatabaseEntity = _Mapper.Map<DBProfilTuercontrollerModel>(newProfilTuerControllerModel);

			using (TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				ctx.TAB_PROFIL_TUERCONTROLLER.Add(newDatabaseEntity);
				ctx.UpdateLastChangeAndModifier(newDatabaseEntity);
				ctx.SaveChanges();
			}

			// The flag is cleared on the other profiles only after the new row is saved. For
			// example, with A standard and B plain, adding C as standard leaves only C standard.
			if (newProfilTuerControllerModel.IsStandard)
			{
				SetAllNotIsStandard(newProfilTuerControllerModel.Id);
			}
			return Get(newProfilTuerControllerModel.Id);
		}

		public ProfilTuerControllerModel Edit(ProfilTuerControllerModel editProfilTuerControllerModel)
		{
			if (editProfilTuerControllerModel == null)
			{
				throw new ArgumentNullException(nameof(editProfilTuerControllerModel));
			}

			_Validation.ValidateModel(editProfilTuerControllerModel);

			using (TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// An unknown Id throws a plain Exception instead of adding a row.
				DBProfilTuercontrollerModel editDatabasEntity = ctx.TAB_PROFIL_TUERCONTROLLER.FirstOrDefault(p => p.Id == editProfilTuerControllerModel.Id) ?? throw new Exception($"TAB_PROFIL_TUERCONTROLLER not found with Id '{editProfilTuerControllerModel.Id}'");
				// Only Bezeichnung, IsStandard and Comment are copied onto the tracked entity.
				// Other stored columns keep their database values.
				editDatabasEntity.Bezeichnung = editProfilTuerControllerModel.Bezeichnung;
				editDatabasEntity.IsStandard = editProfilTuerControllerModel.IsStandard;
				editDatabasEntity.Comment = editProfilTuerControllerModel.Comment;
				ctx.UpdateLastChangeAndModifier(editDatabasEntity);
				ctx.SaveChanges();
			}

			if (editProfilTuerControllerModel.IsStandard)
			{
				SetAllNotIsStandard(editProfilTuerControllerModel.Id);
			}
			return Get(editProfilTuerControllerModel.Id);
		}

		public ProfilTuerControllerModel Get(Guid Id)
		{
			using TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext();
			DBProfilTuercontrollerModel? dbProfil = ctx.TAB_PROFIL_TUERCONTROLLER.FirstOrDefault(p => p.Id == Id);
			// When no row matches, dbProfil is null and is passed to the mapper as is.
			return _Mapper.Map<ProfilTuerControllerModel>(dbProfil);
		}

		public ProfilTuerControllerModel[] GetAll()
		{
			try
			{
				using TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext();
				IEnumerable<DBProfilTuercontrollerModel> profils = ctx.TAB_PROFIL_TUERCONTROLLER;
				return _Mapper.Map<ProfilTuerControllerModel[]>(profils);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("GetAll", ex);
			}
			// This is reached only when reading or mapping fails. The error is logged and an empty
			// array is returned instead of rethrowing.
			return [];
		}

		public void Delete(Guid Id)
		{
			DBProfilTuercontrollerModel? dbProfil;
			using (TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				dbProfil = ctx.TAB_PROFIL_TUERCONTROLLER.FirstOrDefault(p => p.Id == Id);
			}
			// An unknown Id is ignored silently, so deleting twice is harmless.
			if (dbProfil == null)
			{
				return;
			}

			// The standard profile cannot be deleted. Another profile has to be made standard
			// first.
			if (dbProfil.IsStandard)
			{
				throw new BusinessLayerException(ModelText.ProfilTuerControllerService_Delete_IsStandard_BusinessLayerException);
			}
			
			// Dependent Eingang entries and Geraete are removed through their own services before
			// the profile, so their own delete logic runs for each one.
			IEnumerable<EingangModel> eingangen = _EingangService.GetAllForProfilTuerController(Id, false);
			foreach(var eingang in eingangen)
			{
				_EingangService.Delete(eingang.Id);
			}

			IEnumerable<GeraeteModel> geraete = _GeraeteService.GetAll(Id);
			foreach (var eingang in geraete)
			{
				_GeraeteService.Delete(eingang.Id);
			}

			using (TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext())
			{
				// The entity was loaded in an earlier, disposed context. Remove attaches it to
				// this new context and marks it deleted, so SaveChanges issues the delete by key.
				ctx.TAB_PROFIL_TUERCONTROLLER.Remove(dbProfil);
				ctx.SaveChanges();
			}

			// Runs only after the row is gone and the changes are saved.
			HardwareService.SetRestartRequired(Id);
		}

		public ProfilTuerControllerModel GetStandardProfil()
		{

			// Returns null when no profile is standard or when GetAll has failed.
			return GetAll().FirstOrDefault(p => p.IsStandard);
		}

		private void SetAllNotIsStandard(Guid idExcluded)
		{
			// Throws ArgumentException when given an empty Guid.
			if (idExcluded == Guid.Empty)
			{
				throw new ArgumentException(nameof(idExcluded));
			}

			using TuercontrollerConfigurationDBContext ctx = _TuercontrollerConfigurationDBContextFactory.CreateDbContext();
			// Every profile except the excluded one is set to non-standard and stamped, even those
			// that were not standard before. All of them are committed by the single SaveChanges
			// call.
			foreach (DBProfilTuercontrollerModel item in ctx.TAB_PROFIL_TUERCONTROLLER.Where(p => p.Id != idExcluded))
			{
				item.IsStandard = false;
				ctx.UpdateLastChangeAndModifier(item);
			}
			ctx.SaveChanges();
		}

		#endregion
	}
}
