/*
 * Checks ConvertData, which applies a list of conversion steps to a reader's hex string. The steps
 * run in ascending OrderNr, whatever their order in the list, and the tests trace worked strings
 * through the steps they use.
 */
using LORVENIA.TransponderConvertData.Contract.BusinessLayer.Service;
using LORVENIA.TransponderConvertData.Contract.Models;

namespace Security.Tests.Foundation
{
    public class TransponderConvertDataTests
    {
        /// <summary>
        /// Builds one step. The value is the step's parameter, such as the number of characters to
        /// cut or the target length.
        /// </summary>
        private static TransponderConvertDataModel Step(EnumTransponderKonvertierung type, int order, int value = 0) =>
            new TransponderConvertDataModel { TransponderConvertType = type, OrderNr = order, TransponderConvertType_Value = value };

        [Fact]
        public void RawReaderNumberBecomesTheConfiguredCardNumber()
        {
            // reader delivers the UID little-endian: swap the bytes, cut the check byte, show it decimal
            var steps = new[]
            {
                Step(EnumTransponderKonvertierung.Hex_Zu_Dezimal, 3),
                Step(EnumTransponderKonvertierung.Nummer_Byteweise_Invertieren, 1),
                Step(EnumTransponderKonvertierung.Rechts_Abschneiden, 2, 2),
            };

            // Sorted by OrderNr, FF563412 is byte-swapped to 123456FF, cutting two characters on
            // the right gives 123456, and hex 123456 is decimal 1193046.
            Assert.Equal("1193046", TransponderConvertDataService.ConvertData(steps, "FF563412"));
        }

        [Fact]
        public void StepsRunInRankOrderSoTheOrderChangesTheResult()
        {
            var cutThenLength = new[] { Step(EnumTransponderKonvertierung.Rechts_Abschneiden, 1, 2), Step(EnumTransponderKonvertierung.Resultierende_Laenge, 2, 6) };
            var lengthThenCut = new[] { Step(EnumTransponderKonvertierung.Rechts_Abschneiden, 2, 2), Step(EnumTransponderKonvertierung.Resultierende_Laenge, 1, 6) };

            // With the cut first, ABCDEF becomes ABCD, and padding on the left to six characters
            // then gives 00ABCD.
            Assert.Equal("00ABCD", TransponderConvertDataService.ConvertData(cutThenLength, "ABCDEF"));
            // With the length first, ABCDEF already has six characters, so only the cut applies
            // and ABCD remains.
            Assert.Equal("ABCD", TransponderConvertDataService.ConvertData(lengthThenCut, "ABCDEF"));
        }

        [Fact]
        public void BitInversionMirrorsEachByteAndAsciiDecodesPairs()
        {
            // Each byte's bits are mirrored in place: C0 (11000000) becomes 03 and 01 becomes 80.
            Assert.Equal("0380", TransponderConvertDataService.ConvertData(new[] { Step(EnumTransponderKonvertierung.Bytes_Bitweise_Invertieren, 1) }, "C001"));
            Assert.Equal("AB", TransponderConvertDataService.ConvertData(new[] { Step(EnumTransponderKonvertierung.Hex_Zu_Ascii, 1) }, "4142"));
            // With no steps at all, the input comes back unchanged.
            Assert.Equal("4142", TransponderConvertDataService.ConvertData(null, "4142"));
        }

        [Fact]
        public void AsciiConversionRefusesAnOddNumberOfDigits()
        {
            // Three hex digits cannot form whole byte pairs, so ASCII conversion throws.
            Assert.ThrowsAny<Exception>(() => TransponderConvertDataService.ConvertData(new[] { Step(EnumTransponderKonvertierung.Hex_Zu_Ascii, 1) }, "414"));
        }
    }
}
