namespace RENBETIX.Extensions.ZK.Abstracts.Models
{
    /// <summary>
    /// The system information of a door controller as the management software reads it
    /// (About/GetSystemInfo of the device web app).
    /// </summary>
    public class TCSystemInfoModel
    {
        public string FirmwareVersion { get; set; }

        public string GeraeteTyp { get; set; }

        public string Hersteller { get; set; }

        public string SerienNummer { get; set; }

        public bool IsRsaKeyUsed { get; set; }
    }
}
