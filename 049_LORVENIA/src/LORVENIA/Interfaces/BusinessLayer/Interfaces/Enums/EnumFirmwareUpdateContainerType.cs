/*
 * Container types combine as bit flags: NetcoreApp 1, SystemImage 2 and Certificate 4. For
 * example, NetcoreApp | Certificate = 5. Each other name is an alias for a single bit.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    [Flags]
    public enum EnumFirmwareUpdateContainerType
    {
        Unknown = 0,
        NetcoreApp = 1,
        ZipNetcoreApp = NetcoreApp,
        Device = NetcoreApp,
        SystemImage = 2,
        OS = SystemImage,
        Certificate = 4,
        Certificates = Certificate,
    }
}
