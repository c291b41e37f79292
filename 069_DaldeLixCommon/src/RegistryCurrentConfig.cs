/*
 * Binds the base accessor to Registry.CurrentConfig, the current hardware profile hive, and
 * reports its abbreviation as HKCC through Hive.
 */
using Microsoft.Win32;

namespace DaldeLix.Common
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal sealed class RegistryCurrentConfig : BaseRegistryAccessor, IRegistryCurrentConfig
    {
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public RegistryCurrentConfig() : base(Registry.CurrentConfig)
        { }

        public override string Hive => "HKCC";
    }
}
