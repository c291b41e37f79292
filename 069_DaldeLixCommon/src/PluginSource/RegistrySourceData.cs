using Microsoft.Win32;
using System;
using System.Runtime.Versioning;

namespace DaldeLix.Common.PluginSource
{
    /// <summary>
    /// Data needed to configure the <see cref="RegistrySource{T}"/>.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public struct RegistrySourceData
    {
        /// <summary>
        /// The registry key to query.
        /// </summary>
        /// <remarks>This key (and its sub keys) should have a list of assemblies to load.</remarks>
        public RegistryKey RegKey { get; }

        /// <summary>
        /// The all important interface type the assemblies will be scanned for.
        /// </summary>
        public Type ExternalInterfaceType { get; }

        /// <summary>
        /// Construct a new RegistrySouceData structure.
        /// </summary>
        /// <param name="regKey"><see cref="RegKey"/></param>
        /// <param name="externalInterfaceType"><see cref="ExternalInterfaceType"/></param>
        public RegistrySourceData(RegistryKey regKey, Type externalInterfaceType)
        {
            // The key is stored as given; this struct does not open, copy or close it.
            RegKey = regKey;
            // A null interface type is accepted here, because IsValid below does not check it.
            ExternalInterfaceType = externalInterfaceType;
        }

        /// <summary>
        /// Returns true if the data is valid.  False, otherwise.
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Only the key is checked, so data with a null ExternalInterfaceType still counts as
            // valid.
            return RegKey != null;
        }
    }
}
