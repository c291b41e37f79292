/*
 * Describes one conversion step: which operation to apply, its numeric parameter, and its place in
 * the sequence.
 */
namespace LORVENIA.TransponderConvertData.Contract.Models
{
    public class TransponderConvertDataModel
    {
        public EnumTransponderKonvertierung TransponderConvertType;
        /// <summary>
        /// Used only by Rechts_Abschneiden (characters to remove) and Resultierende_Laenge (target
        /// length).
        /// </summary>
        public int TransponderConvertType_Value;
        public int OrderNr;
    }

    public enum EnumTransponderKonvertierung
    {
        Keine = 0,
        Rechts_Abschneiden = 1,
        Hex_Zu_Dezimal = 2,
        Bytes_Bitweise_Invertieren = 3,
        Nummer_Byteweise_Invertieren = 4,
        Resultierende_Laenge = 5,
        Hex_Zu_Ascii = 6
    }
}
