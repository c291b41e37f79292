// The generated request/response models of the IdentityManagement service that the clients use (written by hand).

namespace IdentityManagement.Service.NSwag
{
    public partial class IdmServiceModel
    {
        public string ServiceToken { get; set; }

        public string Name { get; set; }

        public string ConnectionUrl { get; set; }

        public string Category { get; set; }

        public bool IsWebApp { get; set; }

        public bool IsMandatory { get; set; }

        public bool IsActive { get; set; }
    }

    public partial class IdmRequestGetServiceByCategoryForMandant
    {
        public string Category { get; set; }

        public string MandantToken { get; set; }
    }

    /// <summary>A MAT (mandant access token) of a device, as the IDM keeps it.</summary>
    public partial class IdmDeviceIdentityModelV2
    {
        public string IdentityToken { get; set; }

        /// <summary>The mandant the MAT belongs to.</summary>
        public string MandantToken { get; set; }

        public string MATType { get; set; }

        public string ExternalToken { get; set; }

        public string Description { get; set; }

        /// <summary>Token of the Authentication-service entry that holds the MAT's secret.</summary>
        public string RefToken_Authentication { get; set; }
    }

    public partial class IdmRequestMAT
    {
        public string MATToken { get; set; }

        /// <summary>The secret the MAT signs in with (AddMAT, EditMAT).</summary>
        public string AccessToken { get; set; }

        public string MATType { get; set; }

        public string ExternalToken { get; set; }

        public string Description { get; set; }
    }

    public partial class IdmRequestFirmware
    {
        public string Feed { get; set; }

        public string TargetPlatform { get; set; }
    }

    public partial class IdmResponseCheckForLatestFirmware
    {
        /// <summary>Null when the feed holds no firmware for the platform.</summary>
        public string LatestVersion { get; set; }

        public string ServerDownloadUrl { get; set; }
    }

    public partial class IdmResponseDownloadLatestFirmware
    {
        public string FileName { get; set; }

        public string ContentType { get; set; }

        public byte[] Content { get; set; }
    }
}
