/*
 * Mutable data holder for one card: strings that are never set stay null, ints stay zero, and
 * nothing is validated.
 */
namespace RENBETIX.Extensions.DORDALIX.Abstracts.Models
{
    public class MifareDesfireCardModel
    {
        public string CardSerialNumber { get; set; }

        public string AppId { get; set; }

        public int FileId { get; set; }

        public int Access { get; set; }

        public int StartOffset { get; set; }

        public string AesKey { get; set; }

        public string CardData { get; set; }
    }
}
