/*
 * Carries MIFARE DESFire card values as plain settable properties with no logic: medium and serial
 * identifiers, application and file numbers, an access flag, a start offset, a key string and the
 * card data.
 */
namespace LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface
{
    public class MifareDesfireCardDataModel
    {
        public string IdentMedium { get; set; }
        public string CardSerialNumber { get; set; }
        public string AppId { get; set; }
        public int FileId { get; set; }
        public bool Access { get; set; }
        public int StartOffset { get; set; }
        public string AesKey { get; set; }
        public string CardData { get; set; }
    }
}
