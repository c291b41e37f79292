namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using DaldeLix.Helper;

    /// <summary>
    /// This object contains properties related to the device that is being registered.
    /// </summary>
    public interface IDeviceProperties
    {
        /// <summary>
        /// Gets or sets the service tag of the device.
        /// </summary>
        [DataMember(Name = "serviceTag", IsRequired = true)]
        string ServiceTag { get; set; }

        /// <summary>
        /// Gets or sets the name of the device Operating System.
        /// </summary>
        [DataMember(Name = "os", IsRequired = true)]
        string OperatingSystem { get; set; }

        /// <summary>
        /// Gets or sets the version of the device Operating System.
        /// </summary>
        [DataMember(Name = "osVersion", IsRequired = true)]
        string OperatingSystemVersion { get; set; }

        /// <summary>
        /// Gets or sets a hardware identifier to this device.
        /// </summary>
        [DataMember(Name = "hardwareId", IsRequired = false)]
        [DefaultValue((string)null)]
        HardwareId UniqueId { get; set; }

        /// <summary>
        /// Gets or sets an FQDN, relative or not, to this device.
        /// </summary>
        [DataMember(Name = "fqdn", IsRequired = false)]
        [DefaultValue((string)null)]
        string Fqdn { get; set; }

        /// <summary>
        /// Gets or sets the platform id of the device.
        /// </summary>
        [DataMember(Name = "platformId", IsRequired = false)]
        [DefaultValue((string)null)]
        string PlatformId { get; set; }

        /// <summary>
        /// Gets or sets the endpoint secure identity. This is a binary token derived from user and context.
        /// </summary>
        [DataMember(Name = "secureIdentity", IsRequired = false)]
        [DefaultValue((string)null)]
        PinnedArray<byte> EndpointSecureIdentity { get; }

        /// <summary>
        /// Generic method to refresh all device properties contained within this instance of the interface.
        /// </summary>
        /// <returns>The instance itself with all additional properties.</returns>
        /// <exception cref="DeviceManagerException">The aggregate of the exceptions that occur while gathering sub properties, to include unsuccessful Json deserialization.</exception>
        IDeviceProperties Gather();
    }
}
