/*
 * Carries a device's serial number, type, identity token and reader type, plus flags for whether
 * TC and ZT are available.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class DeviceIdentityModel
    {
        public string? SerialNumber { get; set; }
        public string? DeviceType { get; set; }
        public string? IdentityToken { get; set; }
        public bool IsTCAvailable { get; set; }
        public bool IsZTAvailable { get; set; }
        public string? ReaderType { get; set; }
    }
}
