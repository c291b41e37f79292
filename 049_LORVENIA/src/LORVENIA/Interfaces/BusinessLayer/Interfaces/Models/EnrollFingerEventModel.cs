/*
 * An EventModel that adds fingerprint data with its quality and JSON version, plus the
 * PTokenisOneTimePin flag.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class EnrollFingerEventModel : EventModel
    {
        public string? FingerprintData { get; set; }
        public int FingerprintQuality { get; set; }
        public int FingerJSONVersion { get; set; }
        public bool PTokenisOneTimePin { get; set; }
    }
}
