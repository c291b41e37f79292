/*
 * Loads the device identity record from the repository and maps it to a model. It stamps the model
 * with a token taken from the main network interface and derives the TC and ZT availability flags
 * from the device type, or from the identity file name when the type matches neither prefix. The
 * result is cached in a static field shared by every instance. GetDeviceIdentity fills the cache
 * lazily through Init, and Deinit clears it so the next access reloads. IsTCAvailable,
 * IsZTAvailable and HasError all read through GetDeviceIdentity and treat a missing identity as
 * false, false and true.
 */
using System;
using System.Linq;

using AutoMapper;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using System.Net.NetworkInformation;
using log4net;
using System.Reflection;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class DeviceIdentityService : IDeviceIdentityService
    {

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly IMapper _Mapper;

        private readonly IDeviceIdentityRepository _DeviceIdentityRepository;

        /// <summary>
        /// Static cache shared by all instances of the service; null means not yet loaded, a failed
        /// load, or cleared by Deinit.
        /// </summary>
        private static DeviceIdentityModel _DeviceIdentityModel;

        #region Constructor

        public DeviceIdentityService(
            IMapper mapper,
            IDeviceIdentityRepository deviceIdentityRepository
            )
        {
            _DeviceIdentityRepository = deviceIdentityRepository ?? throw new ArgumentNullException(nameof(deviceIdentityRepository));

            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        #endregion

        /// <summary>
        /// Returns false whenever the identity cannot be loaded, so a load failure looks the same
        /// as a device without TC.
        /// </summary>
        public bool IsTCAvailable()
        {
            var di = GetDeviceIdentity();
            if(di != null)
            {
                return di.IsTCAvailable;
            }

            return false;
        }

        public bool IsZTAvailable()
        {
            var di = GetDeviceIdentity();
            if(di != null)
            {
                return di.IsZTAvailable;
            }

            return false;
        }

        /// <summary>
        /// Reports an error when no identity can be loaded, when the device type is blank, or when
        /// the cleaned type is not a member name of EnumDeviceIdentityDeviceTypes.
        /// </summary>
        public bool HasError()
        {
            var di = GetDeviceIdentity();

            if (di == null)
                return true;

            if(string.IsNullOrWhiteSpace(di.DeviceType))
                return true;

            try
            {
                _logger.LORVENIATraceFormat("DeviceIdentityService.HasError DeviceType '{0}'", di.DeviceType);

                // All spaces are removed, not just the outer ones: " Z_KS_710 + X " becomes
                // "Z_KS_710+X".
                var eindentifier = di.DeviceType.Trim().Replace(" ", "");

                // The part from the first "+" on is dropped, so "Z_KS_710+X" is checked as
                // "Z_KS_710". Because the test is pos > 0, a leading "+" is kept and the whole
                // string is checked.
                int pos = eindentifier.IndexOf("+");
                if(pos > 0)
                {
                    eindentifier = eindentifier.Substring(0, pos);
                }

                // Enum.IsDefined with a string compares exact, case-sensitive member names, so
                // "z_ks_710" counts as an error.
                return !Enum.IsDefined(typeof(EnumDeviceIdentityDeviceTypes), eindentifier);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HasError", ex);
            }

            // Reached only after an exception has been logged; in that case no error is reported.
            return false;
        }

        /// <summary>
        /// Exceptions from Init are logged and swallowed, so this returns null on failure, and
        /// every later call retries Init.
        /// </summary>
        public DeviceIdentityModel GetDeviceIdentity()
        {
            if(_DeviceIdentityModel == null)
            {
                try
                {
                    Init();
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("GetDeviceIdentity", ex);
                }
            }

            return _DeviceIdentityModel;
         }

        /// <summary>
        /// Throws on any failure. The cache is assigned only after every step succeeds, so a failed
        /// Init leaves the previous cached value in place.
        /// </summary>
        public void Init()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DeviceIdentityService), nameof(Init));

            try
            {
                var di = _DeviceIdentityRepository.GetIdentity();
                if(di == null)
                    throw new NullReferenceException("GetDeviceIdentity Error reading deviceIdentity file");

                DeviceIdentityModel deviceIdentityModel = _Mapper.Map<DeviceIdentityModel>(di);

                // The token always overwrites any value that came from the mapping.
                deviceIdentityModel.IdentityToken = GetUniqueDeviceIdentifier();
                if(string.IsNullOrWhiteSpace(deviceIdentityModel?.IdentityToken))
                    throw new NullReferenceException("GetDeviceIdentity DeviceIdentityToken not found");

                // A blank type or exactly "ZT" becomes the Z_KS_710 member name. That name does
                // not start with "TC" or "ZT", so such devices reach the file-name branch below.
                if(string.IsNullOrWhiteSpace(deviceIdentityModel.DeviceType) || deviceIdentityModel.DeviceType.Equals("ZT"))
                {
                    deviceIdentityModel.DeviceType = EnumDeviceIdentityDeviceTypes.Z_KS_710.ToString();
                }

                // Prefix tests run in order and only the first match applies. A type that starts
                // with the TC_ZT name is kept out of the first branch, so it gets both TC and ZT.
                if (deviceIdentityModel.DeviceType.StartsWith(EnumDeviceIdentityBaseType.TC.ToString()) && !deviceIdentityModel.DeviceType.StartsWith(EnumDeviceIdentityBaseType.TC_ZT.ToString()))
                {
                    deviceIdentityModel.IsTCAvailable = true;
                }
                else if (deviceIdentityModel.DeviceType.StartsWith(EnumDeviceIdentityBaseType.ZT.ToString()))
                {
                    deviceIdentityModel.IsZTAvailable = true;
                }
                else if (deviceIdentityModel.DeviceType.StartsWith(EnumDeviceIdentityBaseType.TC_ZT.ToString()))
                {
                    deviceIdentityModel.IsTCAvailable = true;
                    deviceIdentityModel.IsZTAvailable = true;
                }
                else
                {
                    // Fallback for types that match no base type name. Its exception, when the
                    // file name yields no base type, propagates out of Init and nothing is cached.
                    CompleteDeviceIdentityFromFilename(deviceIdentityModel, di.Filename);
                }

                _DeviceIdentityModel = deviceIdentityModel;

                _logger.LORVENIATraceFormat("DeviceIdentityService.Init succeeded");
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DeviceIdentityService), nameof(Init));
            }
        }

        /// <summary>
        /// Deinitializes device identity informations
        /// </summary>
        public void Deinit()
        {
            // Clears the cache for every instance; the next GetDeviceIdentity call runs Init
            // again.
            _DeviceIdentityModel = null;
            _logger.LORVENIADebug("DeviceIdentityService.Deinit");
        }

        /// <summary>
        /// Returns the main interface's MAC address in the format produced by
        /// NetworkV4Model.ToMacFormat, or the user-based fallback string.
        /// </summary>
        private string GetUniqueDeviceIdentifier()
        {
            string serialNumber = null;

            // Picks the main interface by name, ignoring case. If it is missing or its MAC address
            // is empty, "user@domain_LORVENIA" is used instead, which is not unique per device.
            NetworkInterface nwInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.Name.Equals(NetworkService.MainInterfaceName, StringComparison.InvariantCultureIgnoreCase));
            if (nwInterface != null)
            {
                // GetPhysicalAddress().ToString() yields the address as hex digits without
                // separators before formatting.
                serialNumber = NetworkV4Model.ToMacFormat(nwInterface.GetPhysicalAddress()?.ToString());
            }

            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return Environment.UserName + "@" + Environment.UserDomainName + "_LORVENIA";
            }
            
            return serialNumber;
        }

        /// <summary>
        /// Attempts to get the device identity from de filename
        /// </summary>
        /// <param name="deviceIdentityModel"></param>
        /// <param name="identityFilename">the filename to get the device identity for</param>
        /// <exception cref="ArgumentNullException">if device identity model is null</exception>
        /// <exception cref="NullReferenceException">if device identity base type not available</exception>
        [Obsolete]
        private void CompleteDeviceIdentityFromFilename(DeviceIdentityModel deviceIdentityModel, string identityFilename)
        {
            // Sets the TC and ZT flags from the base type, which is the text before the first dot
            // of the identity file name.
            if (deviceIdentityModel == null)
                throw new ArgumentNullException(nameof(deviceIdentityModel));

            string baseType = string.Empty;
            if(!string.IsNullOrWhiteSpace(identityFilename))
            {
                // A base type is read only when the name has at least two dots. "TC_ZT.device.xml"
                // gives "TC_ZT", while "device.xml" gives none and leads to the exception below.
                if(identityFilename.Count(f => f == '.') >= 2)
                {
                    int posfirst = identityFilename.IndexOf(".");
                    if(posfirst >= 0)
                    {
                        // A name that begins with a dot yields an empty base type, which then
                        // throws.
                        baseType = identityFilename.Substring(0, posfirst);
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(baseType))
                throw new NullReferenceException("GetDeviceIdentity DeviceBaseType not found");

            // Same first-match order as Init, so "TC_ZT" sets both TC and ZT here too. A base type that
            // matches none of the names sets no flags and does not throw.
            if (baseType.StartsWith(EnumDeviceIdentityBaseType.TC.ToString()) && !baseType.StartsWith(EnumDeviceIdentityBaseType.TC_ZT.ToString()))
            {
                deviceIdentityModel.IsTCAvailable = true;
            }
            else if (baseType.StartsWith(EnumDeviceIdentityBaseType.ZT.ToString()))
            {
                deviceIdentityModel.IsZTAvailable = true;
            }
            else if (baseType.StartsWith(EnumDeviceIdentityBaseType.TC_ZT.ToString()))
            {
                deviceIdentityModel.IsTCAvailable = true;
                deviceIdentityModel.IsZTAvailable = true;
            }
        }
    }
}
