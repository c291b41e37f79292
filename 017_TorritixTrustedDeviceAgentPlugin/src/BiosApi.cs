namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer
{
    /// <summary>
    /// The BIOS server request a device-registration action performs (first element of its parameters).
    /// </summary>
    public enum BiosApi
    {
        GetBiosInformation,
        PostBiosResults,
        GetBiosLatestVersion,
        GetBiosCveInformation
    }
}
