/*
 * Several names share one value, such as MOBILFUNK, MobilfunkConnection and
 * MobilfunkConnectionInformation, which are all 3. Converting such a value to text may give any of
 * its aliases. A zeroed value is Unknown.
 */
namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    public enum InformationTypeEnum
    {
        Unknown = 0,
        System = 1,
        SystemInformation = System,
        MobilfunkAllVerbindungStatus = 2,
        MobilfunkVerbindungStatus = 3,
        MOBILFUNK = MobilfunkVerbindungStatus,
        MobilfunkConnection = MobilfunkVerbindungStatus,
        MobilfunkConnectionInformation = MobilfunkVerbindungStatus,
        MobilfunkSimStatus = 4,
        MobilfunkRssi = 5,
        MOBILFUNK_RSSI = MobilfunkRssi,
    }
}
