/*
 * Binds the base accessor to Registry.CurrentUser, the per-user hive, and reports its abbreviation
 * as HKCU.
 */
using Microsoft.Win32;

namespace DaldeLix.Common
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal sealed class RegistryCurrentUser : BaseRegistryAccessor, IRegistryCurrentUser
    {
        public RegistryCurrentUser() : base(Registry.CurrentUser)
        { }

        public override string Hive => "HKCU";
    }
}
