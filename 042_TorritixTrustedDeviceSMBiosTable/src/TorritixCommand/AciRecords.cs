using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.Tokens;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Management;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
    /// <summary>
    /// An attribute of the BIOS attribute table.
    /// </summary>
    public interface ICaciAttributeTableRecord
    {
        string ToString(IPldmAttributeTable table);
    }

    /// <summary>
    /// A current value of the BIOS attribute value table.
    /// </summary>
    public interface ICaciValueTableRecord
    {
        string ToString(IPldmAttributeTable table);
    }

    /// <summary>
    /// BIOS tokens and PLDM BIOS attributes of the platform.
    /// </summary>
    public interface ITorritixCommand
    {
        void RefreshAttributeTokens();

        IEnumerable<IBiosAttributeToken> GetSupportedTokens();

        IBiosAttributeToken GetAttributeToken(ushort requestedToken);

        IBiosAttributeData GetCurrentValue(IBiosAttributeToken token);

        IBiosAttributeData SetValue(IBiosAttributeToken token, ushort value);

        BiosAttributeData SetValueOn(IBiosAttributeToken token);

        BootListType GetActiveBootList();

        bool SetActiveBootList(BootListType newBootListType);

        bool IsAdminPasswordEnabled();

        IEnumerable<string> GetPldmAttributeNames(CancellationToken cancellationToken);

        PldmAttributeType GetPldmAttributeType(string attributeName);

        IPldmConsolidatedValue GetPldmAttributeValue(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attributeName);
    }

    // PLDM BIOS table record layouts (DMTF DSP0247), packed little-endian.

    /// <summary>Attribute table entry header.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciAttributeTableRecord
    {
        public ushort AttributeHandle;
        public byte AttributeType;
        public ushort NameHandle;
    }

    /// <summary>Attribute value table entry header.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciValueTableRecord
    {
        public ushort AttributeHandle;
        public byte AttributeType;
    }

    /// <summary>Fields of an integer attribute.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciAttributeBiosIntegerRecord
    {
        public ulong LowerBound;
        public ulong UpperBound;
        public uint ScalarIncrement;
        public ulong DefaultValue;
    }

    /// <summary>Fields of a string attribute; the default string follows.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciAttributeBiosStringRecord
    {
        public byte StringType;
        public ushort MinimumStringLength;
        public ushort MaximumStringLength;
        public ushort DefaultStringLength;
    }

    /// <summary>Fields of a password attribute; the default password follows.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciAttributeBiosPasswordRecord
    {
        public byte PasswordEncodingType;
        public ushort MinimumPasswordLength;
        public ushort MaximumPasswordLength;
        public ushort DefaultPasswordLength;
    }

    /// <summary>Fields of a boot configuration setting attribute; the boot source string handles follow.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciAttributeBiosBootConfigSettingRecord
    {
        public byte BootConfigType;
        public byte SupportedOrderedAndFailThroughModes;
        public byte MinimumNumberOfBootSourceSettings;
        public byte MaximumNumberOfBootSourceSettings;
        public byte NumberOfPossibleBootSourceSettings;
    }

    /// <summary>Fields of a collection attribute.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciAttributeBiosCollectionRecord
    {
        public ushort CollectionNameStringHandle;
        public byte CollectionType;
        public byte MaximumNumberOfAttributes;
    }

    /// <summary>Current value of an integer attribute.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciValueBiosIntegerRecord
    {
        public ulong Value;
    }

    /// <summary>Current value of a boot configuration setting; the boot source indexes follow.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AciValueBiosBootConfigSettingsRecord
    {
        public byte BootConfigType;
        public byte CurrentOrderedAndFailThroughMode;
        public byte NumberOfBootSourceSettings;
    }
}
