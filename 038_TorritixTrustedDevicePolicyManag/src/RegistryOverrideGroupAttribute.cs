/*
 * Names the registry subkey holding overrides for a policy class, with optional method names for
 * typed and raw overrides; the optional names default to null.
 */
namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class RegistryOverrideGroupAttribute : System.Attribute
    {
        public string SubKeyName { get; }
        public string OverrideMethod { get; }
        public string RawOverrideMethod { get; }

        public RegistryOverrideGroupAttribute(string subKeyName, string overrideMethod = null, string rawOverrideMethod = null)
        {
            SubKeyName = subKeyName;
            OverrideMethod = overrideMethod;
            RawOverrideMethod = rawOverrideMethod;
        }

    }
}
