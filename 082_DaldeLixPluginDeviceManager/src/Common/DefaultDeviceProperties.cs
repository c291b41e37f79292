using DaldeLix.Common;
using DaldeLix.Helper;
using DaldeLix.Plugin.DeviceManager.Common.Discovery;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using System;
using System.Text;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary>
    ///     Default implementation of <see cref="IDeviceProperties" />
    /// </summary>
    /// <seealso cref="IDeviceProperties" />
    internal class DefaultDeviceProperties : IDeviceProperties
    {
        private readonly ILog _log;

        public DefaultDeviceProperties(ILog log = null)
        {
            _log = log;
        }

        /// <summary>
        ///     Gathers the device properties using reasonable defaults.
        /// </summary>
        /// <returns>
        ///     Returns this instance with the gathered properties.
        /// </returns>
        public IDeviceProperties Gather()
        {
            // A missing service tag is tolerated and recorded as an empty string, so gathering can
            // continue.
            try
            {
                ServiceTag = WmiBiosInfo.Discover().SerialNumber;
            }
            catch (Exception ex)
            {
                ServiceTag = string.Empty;
                _log?.Error($"Error retrieving service tag: {ex.Message}");
            }

            // Unlike the service tag, OS discovery is not wrapped, so a failure here propagates to
            // the caller.
            var wmiOpSysInfo = WmiOpSysInfo.Discover();
            OperatingSystem = wmiOpSysInfo.Name;
            OperatingSystemVersion = wmiOpSysInfo.Version;
            var duid = new DeterministicUniqueIdentifier(_log);
            UniqueId = new HardwareId
            {
                Id = duid.ToString(),
                Spec = duid.InputCriteria()
            };

            // The host name bytes live in a pinned array that is disposed right after use; only
            // the Base64 string is kept.
            using (var bytes = new PinnedArray<byte>(Encoding.ASCII.GetBytes(Platform.Instance.GetLocalHostName())))
            {
                Fqdn = ObfuscateValue(bytes);
            }

            PlatformId = Platform.Instance.GetUniqueDeviceId();
            return this;
        }

        /// <summary>
        ///     Gets or sets the service tag.
        /// </summary>
        /// <value>
        ///     The service tag.
        /// </value>
        public string ServiceTag { get; set; }

        /// <summary>
        ///     Operating system of the platform.
        /// </summary>
        /// <value>
        ///     The operating system.
        /// </value>
        public string OperatingSystem { get; set; }

        /// <summary>
        ///     Gets or sets the operating system version.
        /// </summary>
        /// <value>
        ///     The operating system version.
        /// </value>
        public string OperatingSystemVersion { get; set; }

        /// <summary>
        ///     Gets or sets the DUIDv1, which is indicative of the hardware of this device.
        /// </summary>
        public HardwareId UniqueId { get; set; }

        /// <summary>
        ///     Gets or sets the fqdn.
        /// </summary>
        /// <value>
        ///     The FQDN.
        /// </value>
        public string Fqdn { get; set; }

        /// <summary>
        ///     Gets or sets the platform id.
        /// </summary>
        /// <value>
        ///     The platform id.
        /// </value>
        public string PlatformId { get; set; }

        /// <summary>
        /// Derived encrypted form of the identity of this endpoint
        /// </summary>
        public PinnedArray<byte> EndpointSecureIdentity { get; set; }

        /// <summary>
        ///     Obfuscates the value.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>Obfuscated value of the input.</returns>
        private static string ObfuscateValue(PinnedArray<byte> input)
        {
            return Convert.ToBase64String(input.Data);
        }
    }
}
