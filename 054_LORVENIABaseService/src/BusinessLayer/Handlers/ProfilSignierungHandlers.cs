/*
 * Two handlers over the profile signing table, each opening its own short-lived context per call:
 * the reader maps untracked rows to models, and the editor loads a tracked row, changes it, saves
 * it and maps it back.
 */
using System;
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Reads the profile signing settings (one row per scope) from TAB_PROFILSIGNIERUNG.
    /// </summary>
    public class ProfilSignierungGetHandler : IProfilSignierungGetHandler
    {
        private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;
        private readonly IMapper _Mapper;

        public ProfilSignierungGetHandler(IDevicecontrollerConfigurationDBContextFactory configDBContextFactory, IMapper mapper)
        {
            _ConfigDBContextFactory = configDBContextFactory ?? throw new ArgumentNullException(nameof(configDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public ProfilSignierungModel[] GetAll()
        {
            using var db = _ConfigDBContextFactory.CreateDbContext();
            // Ordered by scope so callers get a stable order; AsNoTracking because the rows are
            // only read.
            return _Mapper.Map<ProfilSignierungModel[]>(db.TAB_PROFILESIGNIERUNG.AsNoTracking().OrderBy(p => p.Scope).ToArray());
        }

        public ProfilSignierungModel GetByScope(ProfilSignierungScopeEnum profilSignierungScope)
        {
            using var db = _ConfigDBContextFactory.CreateDbContext();
            // When no row has the scope, FirstOrDefault yields null and that null is handed to the
            // mapper.
            return _Mapper.Map<ProfilSignierungModel>(db.TAB_PROFILESIGNIERUNG.AsNoTracking().FirstOrDefault(p => p.Scope == profilSignierungScope));
        }
    }

    /// <summary>
    /// Changes the mode and key of a profile signing row; a new key records when and from where it came.
    /// </summary>
    public class ProfilSignierungEditHandler : IProfilSignierungEditHandler
    {
        private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;
        private readonly IMapper _Mapper;

        public ProfilSignierungEditHandler(IDevicecontrollerConfigurationDBContextFactory configDBContextFactory, IMapper mapper)
        {
            _ConfigDBContextFactory = configDBContextFactory ?? throw new ArgumentNullException(nameof(configDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public ProfilSignierungModel Edit(ProfilSignierungModel editProfilSignierungModel)
        {
            if (editProfilSignierungModel == null) throw new ArgumentNullException(nameof(editProfilSignierungModel));

            using var db = _ConfigDBContextFactory.CreateDbContext();
            // Looks up by id first and then by scope, so a model whose id is unset or stale still
            // finds its row by scope; if neither matches, the exception is thrown before anything
            // changes.
            var dbModel = db.TAB_PROFILESIGNIERUNG.FirstOrDefault(p => p.Id == editProfilSignierungModel.Id)
                          ?? db.TAB_PROFILESIGNIERUNG.FirstOrDefault(p => p.Scope == editProfilSignierungModel.Scope)
                          ?? throw new BusinessLayerException($"ProfilSignierung '{editProfilSignierungModel.Scope}' not found");

            // Mode is copied on every edit.
            dbModel.Mode = editProfilSignierungModel.Mode;
            // The timestamp and source change only together with the key: editing just the mode,
            // or resending the same key, keeps LastKeyUpdate and LastKeySource as they were.
            if (dbModel.Key != editProfilSignierungModel.Key)
            {
                dbModel.Key = editProfilSignierungModel.Key;
                dbModel.LastKeyUpdate = DateTimeOffset.Now;
                dbModel.LastKeySource = editProfilSignierungModel.LastKeySource;
            }

            // The row was loaded with tracking, so SaveChanges writes the changed fields, and the
            // returned model reflects the saved row.
            db.UpdateLastChangeAndModifier(dbModel);
            db.SaveChanges();
            return _Mapper.Map<ProfilSignierungModel>(dbModel);
        }
    }
}
