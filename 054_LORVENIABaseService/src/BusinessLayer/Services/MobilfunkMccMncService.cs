/*
 * Looks up mobile network code records (country code plus network code) in the configuration
 * database and returns them as mapped models. Every public method opens its own short-lived
 * context from the injected factory and disposes it before returning, so no database state is kept
 * between calls. The two single-record lookups catch query and mapping exceptions, log them, and
 * return null, the same result as when no row matches. GetAll has no catch block, so its
 * exceptions reach the caller, and it returns only the records that pass a fixed code filter.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using AutoMapper;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.EntityFrameworkCore;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Service methods for mobile network codes (MCC/MNC)
    /// </summary>
    public class MobilfunkMccMncService : IMobilfunkMccMncService
    {
        private readonly IMapper _Mapper;
        /// <summary>
        /// Factory from which each method creates and disposes its own context, so the service
        /// holds no open connection between calls.
        /// </summary>
        private readonly IDevicecontrollerConfigurationDBContextFactory _ConfigDBContextFactory;

        /// <summary>
        /// Static initialization of <see cref="ILog"/>
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Dependency injection constructor
        /// </summary>
        /// <param name="configurationDBContextFactory">Injected context factory of configuration database</param>
        /// <param name="mapper">Injected implementation of <see cref="IMapper"/></param>
        public MobilfunkMccMncService(IDevicecontrollerConfigurationDBContextFactory configurationDBContextFactory, IMapper mapper)
        {
            // A missing dependency fails here at construction rather than on the first query.
            _ConfigDBContextFactory = configurationDBContextFactory ?? throw new ArgumentNullException(nameof(configurationDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <summary>
        /// <see cref="IMobilfunkMccMncService.Get(Guid)"/>
        /// </summary>
        public MobilfunkMccMncModel Get(Guid mccMncModelId)
        {
            // An empty Guid is rejected before a context is created, so it never reaches the
            // database.
            if (Guid.Empty == mccMncModelId) { throw new ArgumentNullException(nameof(mccMncModelId)); }
            try
            {
                using (DevicecontrollerConfigurationDBContext db = _ConfigDBContextFactory.CreateDbContext())
                {
                    // Returns the first row whose Id matches; if several rows match, only one is
                    // used.
                    DBMobilfunkMccMncModel? dbmodel = db.TAB_MOBILFUNK_MCCMNC.FirstOrDefault<DBMobilfunkMccMncModel>(m => m.Id == mccMncModelId);
                    if (dbmodel == null)
                    {
                        // A missing row is logged as an error with no exception attached, then
                        // null is returned.
                        _logger.LORVENIAError("MobilfunkMccMncService.Get Id '{0}' not found", null, mccMncModelId.ToString());
                        return null;
                    }
                    return _Mapper.Map<MobilfunkMccMncModel>(dbmodel);
                }
            }
            catch (Exception _exc)
            {
                // Query and mapping failures are logged with the exception and fall through to the
                // null return below.
                _logger.LORVENIAError("MobilfunkMccMncService.Get Id '{0}'", _exc, mccMncModelId.ToString());
            }
            return null;
        }

        /// <summary>
        /// <see cref="IMobilfunkMccMncService.GetByCode(string, string)"/>
        /// </summary>
        public MobilfunkMccMncModel GetByCode(string mobileCountryCode, string mobileNetworkCode)
        {
            // Null, empty and whitespace-only codes are all rejected before any query.
            if (string.IsNullOrWhiteSpace(mobileCountryCode)) { throw new ArgumentNullException(nameof(mobileCountryCode)); }
            if (string.IsNullOrWhiteSpace(mobileNetworkCode)) { throw new ArgumentNullException(nameof(mobileNetworkCode)); }
            try
            {
                using (DevicecontrollerConfigurationDBContext db = _ConfigDBContextFactory.CreateDbContext())
                {
                    // Both codes must match exactly as strings, so "1" does not match a stored
                    // "01".
                    DBMobilfunkMccMncModel? dbmodel = db.TAB_MOBILFUNK_MCCMNC.FirstOrDefault<DBMobilfunkMccMncModel>(m => m.MobileCountryCode == mobileCountryCode && m.MobileNetworkCode == mobileNetworkCode);
                    if (dbmodel == null)
                    {
                        _logger.LORVENIAError("MobilfunkMccMncService.GetByCode MobileCountryCode '{0}' MobileNetworkCode '{1}' not found.", null, mobileCountryCode, mobileNetworkCode);
                        return null;
                    }
                    return _Mapper.Map<MobilfunkMccMncModel>(dbmodel);
                }
            }
            catch (Exception _exc)
            {
                // As in Get, an exception is logged and turned into a null result.
                _logger.LORVENIAError("MobilfunkMccMncService.GetByCode MobileCountryCode '{0}' MobileNetworkCode '{1}'", _exc, mobileCountryCode, mobileNetworkCode);
            }

            return null;
        }

        /// <summary>
        /// <see cref="IMobilfunkMccMncService.GetAll"/>
        /// </summary>
        public MobilfunkMccMncModel[] GetAll()
        {

            using (DevicecontrollerConfigurationDBContext db = _ConfigDBContextFactory.CreateDbContext())
            {
                DbSet<DBMobilfunkMccMncModel> fbDBModels = db.TAB_MOBILFUNK_MCCMNC;
                // Mapping the whole DbSet reads every row of the table before the filter runs in
                // memory.
                var mccMncModels = _Mapper.Map<MobilfunkMccMncModel[]>(fbDBModels);
                return ApplyFilter(mccMncModels);
            }
        }

        /// <summary>
        /// Works on already mapped models, so the filter runs in memory and not in the database
        /// query.
        /// </summary>
        private MobilfunkMccMncModel[] ApplyFilter(MobilfunkMccMncModel[] mccMncModels)
        {
            // Keeps only models with country code "262" and network code "01", "02" or "03"; for
            // example, "262"/"04" and "263"/"01" are both dropped, and an empty table gives an
            // empty array.
            return mccMncModels.Where<MobilfunkMccMncModel>(m => m.MobileCountryCode == "262" &&(m.MobileNetworkCode == "01" || m.MobileNetworkCode == "02" || m.MobileNetworkCode == "03")).ToArray<MobilfunkMccMncModel>(); ;
        }
    }
}
