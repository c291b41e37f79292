namespace Torritix.TrustedDevice.Common.Data.Enums
{
    /// <summary>
    /// Category of the entries the trusted-device plug-ins write to the Windows event log.
    /// </summary>
    public enum CategoryId
    {
        None = 0,
        IoA = 1
    }
}
