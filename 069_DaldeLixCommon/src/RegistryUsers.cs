/*
 * Binds the base accessor to Registry.Users, the hive of loaded user profiles, and reports HKU.
 */
using Microsoft.Win32;

namespace DaldeLix.Common
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal sealed class RegistryUsers : BaseRegistryAccessor, IRegistryUsers
    {
        public RegistryUsers() : base(Registry.Users)
        { }

        public override string Hive => "HKU";
    }
}
