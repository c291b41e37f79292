/*
 * Carries a device's serial number, device type and reader type as plain strings, plus an obsolete
 * file name.
 */
namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class DeviceIdentityEntry
    {
        public string SerialNumber { get; set; }
        public string DeviceType { get; set; }

        [System.Obsolete]
        public string Filename { get; set; }

        public string ReaderType { get; set; }
    }
}
