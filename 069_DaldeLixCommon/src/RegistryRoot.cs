/*
 * Binds the base accessor to Registry.ClassesRoot, the classes hive, and reports its abbreviation
 * as HKCR.
 */
using Microsoft.Win32;

namespace DaldeLix.Common
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal sealed class RegistryRoot : BaseRegistryAccessor, IRegistryRoot
    {
        public RegistryRoot() : base(Registry.ClassesRoot)
        { }

        public override string Hive => "HKCR";
    }
}
