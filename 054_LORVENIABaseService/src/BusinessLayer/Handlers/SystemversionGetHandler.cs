/*
 * Supplies the device's system version as a SystemversionModel, built once per instance and then
 * cached. Get adds trace logging and wraps failures in a BusinessLayerException, and GetInternal
 * calls Init only while the cache is null. Init maps the version repository's entry. When Platform
 * is 0, it fills a missing Version and a blank Info from the system image repository's version
 * text, which ParseSystemImageVersion cuts between a fixed marker and the next opening
 * parenthesis. Info is never left null in the cached model.
 */
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Get the Systemversion of the device
    /// </summary>
    public class SystemversionGetHandler : ISystemversionGetHandler
    {
        private readonly AutoMapper.IMapper _Mapper;
        private readonly LORVENIA.Base.Service.PersistenceLayer.Interfaces.ISystemversionRepository _SystemversionRepository;
        private readonly LORVENIA.Base.Service.PersistenceLayer.Interfaces.ISystemImageRepository _SystemimageRepository;

        /// <summary>
        /// Result of Init. A failed Init leaves it null, so the next Get retries the whole load.
        /// </summary>
        private SystemversionModel? _SystemversionModel;

        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly()!, LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        public SystemversionGetHandler(
            AutoMapper.IMapper mapper,
            LORVENIA.Base.Service.PersistenceLayer.Interfaces.ISystemversionRepository systemversionRepository,
            LORVENIA.Base.Service.PersistenceLayer.Interfaces.ISystemImageRepository systemImageRepository)
        {
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _SystemversionRepository = systemversionRepository ?? throw new ArgumentNullException(nameof(systemversionRepository));
            _SystemimageRepository = systemImageRepository ?? throw new ArgumentNullException(nameof(systemImageRepository));
        }

        public SystemversionModel Get()
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(SystemversionGetHandler), nameof(Get));

            try
            {
                return this.GetInternal();
            }
            catch (Exception ex)
            {
                var message = "Error while executing.";
                _Logger.LORVENIAFatal(message, ex);
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(SystemversionGetHandler), nameof(Get));
            }
        }

        private SystemversionModel GetInternal()
        {
            if (this._SystemversionModel == null)
            {
                this.Init();
            }
            return this._SystemversionModel!;
        }

        private void Init()
        {
            var SystemversionEntry = this._SystemversionRepository.GetSystemversion();
            var systemversionModel = this._Mapper.Map<SystemversionModel>(SystemversionEntry);

            // A null mapping result is raised as ArgumentNullException, which Get then wraps in a
            // BusinessLayerException.
            if (systemversionModel == null)
                throw new ArgumentNullException(nameof(systemversionModel));
            
            // Only for Platform 0 is the image repository read. Other platform values keep exactly
            // what was mapped from the version entry.
            if(systemversionModel.Platform == 0)
            {   
                // Read once and used for both Version and Info, so both come from the same text.
                var systemVersion = _SystemimageRepository.GetSystemVersion();
                // A Version already supplied by the repository is kept; only a null one is
                // replaced by the parsed value.
                if (systemversionModel.Version == null)
                {
                    systemversionModel.Version = ParseSystemImageVersion(systemVersion); // backward compatibility
                }
                // Whitespace-only Info counts as missing and is replaced by the raw image text,
                // which may itself be null.
                if (string.IsNullOrWhiteSpace(systemversionModel.Info))
                {
                    systemversionModel.Info = systemVersion;
                }
            }

            // Makes Info non-null on every path, including other platforms and a null image text.
            if (systemversionModel.Info == null)
            {
                systemversionModel.Info = string.Empty;
            }

            this._SystemversionModel = systemversionModel;
        }

        [Obsolete]
        /// <summary>
        /// Parses the Version information of an application image (RENBETIX-Image)
        /// </summary>
        /// <param name="versionInformation"></param>
        /// <returns></returns>
        private System.Version ParseSystemImageVersion(string versionInformation)
        {
            var version = new System.Version(0, 0, 0, 0);
            if (string.IsNullOrWhiteSpace(versionInformation))
            {
                return version;
            }
            try
            {
                // ist mit nicht bekannt, format dem Sting ist der Version mit Hilfe von "Reverse engineering" herausgefunden
                // SystemImageService.ParseSystemImageVersion  Karo-Board RENBETIX System 10.7.2 (DME9aTC7-T80S Feb 5 2024 14:47:48)
                var start = "Karo-Board RENBETIX System";
                var index = versionInformation.IndexOf(start);
                if (index < 0)
                {
                    _Logger.LORVENIAError("SystemImageService.ParseSystemImageVersion Start not found.");
                    return version;
                }
                // Drops the marker and everything before it. For the text '<marker> 10.7.2 (build
                // info)' this leaves ' 10.7.2 (build info)', and the cut at the first '(' below
                // leaves ' 10.7.2 ' for TryParse.
                versionInformation = versionInformation.Substring(index + start.Length);
                var stop = "(";
                index = versionInformation.IndexOf(stop);
                if (index < 0)
                {
                    _Logger.LORVENIAError("SystemImageService.ParseSystemImageVersion Stop not found.");
                    return version;
                }
                versionInformation = versionInformation.Substring(0, index);                
                
                // Only a successful parse returns from here; text that TryParse rejects is logged
                // below instead.
                if( System.Version.TryParse(versionInformation, out version))
                {
                    return version;
                }
                _Logger.LORVENIAError("SystemImageService.ParseSystemImageVersion Could not parse Version '{0}'", null, versionInformation);
            }
            catch (Exception ex)
            {
                // Exceptions while cutting the text are logged, not rethrown, so Init still
                // finishes and caches a model.
                _Logger.LORVENIAFatal("SystemImageService.ParseSystemImageVersion", ex);
            }
            return version;
        }
                
    }
}
