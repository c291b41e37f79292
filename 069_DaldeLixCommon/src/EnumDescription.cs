/*
 * Finds an enum's localized text under the key TypeName_Value, e.g. Color_Red, and returns that
 * key itself when no resource exists.
 */
using System.Resources;

namespace DaldeLix.Common
{
    public static class EnumDescription
    {
        public static string GetDescription(Enum enumerator, ResourceManager resources)
        {
            var name = $"{enumerator.GetType().Name}_{enumerator}";
            var description = resources.GetString(name);
            return description ?? name;
        }
    }
}
