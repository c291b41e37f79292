/*
 * Declares the three attributes that BiosAttributeEnums places on its enums: one naming the enum's
 * event code, one holding a ushort token per member, and an empty marker.
 */
using System;
using AttributeTargets = System.AttributeTargets;

namespace Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [AttributeUsage(AttributeTargets.Enum)]
    internal class BiosAttributeEnumAttribute : Attribute
    {
        public BIOSGeneratedEventCode SerializeEnum { get; set; }

        public BiosAttributeEnumAttribute(BIOSGeneratedEventCode serializeEnum)
        {
            SerializeEnum = serializeEnum;
        }
    }

    /// <summary>
    /// AllowMultiple lets one field carry several tokens, as AutoOn.Enabled does; each token must
    /// fit in 0 to 65535.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field,AllowMultiple = true)]
    internal class BiosAttributeTokenAttribute : Attribute
    {
        public UInt16 Token;

        public BiosAttributeTokenAttribute(UInt16 token)
        {
            Token = token;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    internal class BiosAttributeOtherwiseAttribute : Attribute
    {
        public BiosAttributeOtherwiseAttribute()
        {
        }
    }
}
