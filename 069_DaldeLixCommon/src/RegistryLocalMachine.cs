/*
 * Binds the base accessor to Registry.LocalMachine, the machine-wide hive, and reports its
 * abbreviation as HKLM.
 */
using Microsoft.Win32;

namespace DaldeLix.Common
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal sealed class RegistryLocalMachine : BaseRegistryAccessor, IRegistryLocalMachine
    {
        public RegistryLocalMachine() : base(Registry.LocalMachine)
        {}

        public override string Hive => "HKLM";
    }
}
