/*
 * Applies a configurable chain of string conversions to transponder data, which is usually a hex
 * string. The caller passes rows that each name a conversion type, a numeric parameter and a sort
 * key. ConvertData sorts these rows by OrderNr and feeds each step's output into the next. The
 * byte-level steps read pairs of hex digits, so they expect an even-length hex string. After
 * Hex_Zu_Dezimal or Hex_Zu_Ascii the text is no longer hex, so any later hex-based step depends on
 * the chosen order.
 */
using LORVENIA.TransponderConvertData.Contract.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.TransponderConvertData.Contract.BusinessLayer.Service
{
    public class TransponderConvertDataService
    {
        /// <summary>
        /// Wendet die Konvertierungsoperationen in der Reihenfolge ihres Rangs auf die Daten an
        /// </summary>
        /// <returns>Konvertierte Daten</returns>
        public static string ConvertData(TransponderConvertDataModel[] transponderConvertDataModels, string data)
        {
            // A null row array returns the data unchanged; a null data string is not checked here
            // and goes on to the individual steps.
            if(transponderConvertDataModels == null)
            {
                return data;
            }

            //Sortieren
            transponderConvertDataModels = transponderConvertDataModels.OrderBy(o => o.OrderNr).ToArray();

            #region Alle Konvertierungsoperationen durchlaufen
            // Rows run in ascending OrderNr, and OrderBy is stable, so rows with equal OrderNr
            // keep their original array order.
            foreach (var row in transponderConvertDataModels)
            {
                // Keine and any value without a case fall through the switch and leave the data as
                // it is.
                switch (row.TransponderConvertType)
                {
                    case EnumTransponderKonvertierung.Bytes_Bitweise_Invertieren:
                        {
                            data = ConvertData_Bitfolge_Inverse(data);
                            break;
                        }
                    case EnumTransponderKonvertierung.Nummer_Byteweise_Invertieren:
                        {
                            data = ConvertData_Bytefolge_Inverse(data);
                            break;
                        }
                    case EnumTransponderKonvertierung.Rechts_Abschneiden:
                        {
                            data = ConvertData_Rechts_Abschneiden(row, data);
                            break;
                        }
                    case EnumTransponderKonvertierung.Resultierende_Laenge:
                        {
                            data = ConvertData_Resultierende_Kartenlaenge(row, data);
                            break;
                        }
                    case EnumTransponderKonvertierung.Hex_Zu_Dezimal:
                        {
                            data = ConvertData_Zu_Dezimal(data);
                            break;
                        }
                    case EnumTransponderKonvertierung.Hex_Zu_Ascii:
                        {
                            data = ConvertData_Hex_Zu_Ascii(data);
                            break;
                        }
                }
            }

            return data;
            #endregion
        }

        #region Bytes_Bitweise_Invertieren
        /// <summary>
        /// Kehrt die Folge von Bits innerhalb eines Bytes um
        /// </summary>
        /// <param name="data">Eingang</param>
        /// <returns>Ausgang</returns>
        private static string ConvertData_Bitfolge_Inverse(string data)
        {
            //Hexzahl in ByteArray umwandeln
            byte[] bytes = HexStringToByteArray(data);

            // Each byte is converted in place of its own position, so byte order is kept and only
            // the bit order within each byte changes.
            byte[] retBytes = new byte[bytes.Length];
            //Byteweise im Array arbeiten
            for (var i = 0; i < bytes.Length; i++)
            {
                //Bitweises Umkehren
                retBytes[i] = ReverseBitwise(bytes[i]);
            }

            //Bytearray in Hexzahl umwandeln
            return ByteArrayToHexString(retBytes);
        }

        //Hexzahl in ByteArray umwandeln
        private static byte[] HexStringToByteArray(String hex)
        {
            // Expects an even number of hex digits, for example "1A2B" gives {0x1A, 0x2B}; with an
            // odd length the last Substring call throws.
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }
        //Bytearray in Hexzahl umwandeln
        private static string ByteArrayToHexString(Byte[] bytes)
        {
            // BitConverter.ToString gives "1A-2B", and removing the dashes yields uppercase
            // "1A2B", so lowercase input comes back in uppercase.
            return BitConverter.ToString(bytes).Replace("-", "");
        }
        //Bitweises Umkehren
        private static byte ReverseBitwise(byte inByte)
        {
            byte bResult = 0;

            // The mask runs from 0x80 down to 0x01 and then shifts to 0, which ends the loop after
            // eight passes. Each set input bit is inserted at the top and moved right on later
            // passes, so the highest bit ends at bit 0. For example, 0x01 becomes 0x80 and 0xA0
            // becomes 0x05.
            for (byte bMask = 0x80; Convert.ToInt32(bMask) > 0; bMask >>= 1)
            {
                bResult >>= 1;
                if ((byte)(inByte & bMask) != 0)
                {
                    bResult |= 0x80;
                }
            }

            return bResult;
        }
        #endregion

        #region Nummer_Byteweise_Invertieren
        /// <summary>
        /// Kehrt die Byteweise Folge um durch das von rechts nach links lesen von Ziffernpaaren.
        /// </summary>
        private static string ConvertData_Bytefolge_Inverse(string data)
        {
            List<string> datapairs = new List<string>();
            // The bound Length - 1 drops a trailing odd digit, for example "123456" gives "563412"
            // while "12345" gives "3412".
            for (var i = 0; i < data.Length - 1; i += 2)
            {
                datapairs.Add(data.Substring(i, 2));
            }

            datapairs.Reverse();
            return string.Join(string.Empty, datapairs);
        }
        #endregion

        #region Rechts_Abschneiden / Kartenlänge anpassen
        private static string ConvertData_Rechts_Abschneiden(TransponderConvertDataModel tcdModel, string data)
        {
            // Removes Value characters from the right, for example "ABCDEF" with 2 gives "ABCD"; a
            // Value that is negative or larger than the length makes Substring throw.
            return data.Substring(0, data.Length - tcdModel.TransponderConvertType_Value);
        }
        #endregion

        #region Resultierende_Laenge / Kartenlaenge
        /// <summary>
        /// Schneidet führende Stellen ab oder füllt links mit Nullen auf, bis die gewünschte Länge erreicht ist
        /// </summary>
        private static string ConvertData_Resultierende_Kartenlaenge(TransponderConvertDataModel tcdModel, string data)
        {
            if (data.Length == tcdModel.TransponderConvertType_Value)
            {
                return data;
            }
            else if (data.Length > tcdModel.TransponderConvertType_Value)
            {
                // Keeps the last Value characters, so "001234" with 4 gives "1234".
                return data.Substring(data.Length - tcdModel.TransponderConvertType_Value);
            }
            else if (data.Length < tcdModel.TransponderConvertType_Value)
            {
                // Pads with leading zeros, so "12" with 4 gives "0012".
                return data.PadLeft(tcdModel.TransponderConvertType_Value, '0');
            }
            else
            {
                return data;
            }
        }
        #endregion

        #region ConvertData_Zu_Dezimal

        private static string ConvertData_Zu_Dezimal(string data)
        {
            // Parses the digits as a signed 64-bit hex number, for example "FF" gives "255".
            // Sixteen digits with the top bit set give a negative result ("FFFFFFFFFFFFFFFF" gives
            // "-1"), and more than sixteen significant digits overflow.
            return Int64.Parse(data, System.Globalization.NumberStyles.HexNumber).ToString();
        }

        #endregion

        #region ConvertData_Zu_Ascii
        private static string ConvertData_Hex_Zu_Ascii(string hexString)
        {
            // Empty or whitespace input is rejected before the even-length check.
            if (string.IsNullOrWhiteSpace(hexString))
            {
                throw new ArgumentNullException(nameof(hexString));
            }
            if ((hexString.Length % 2) != 0)
            {
                throw new Exception("Anzahl muss Vielfaches von 2 sein");
            }

            var retVal = "";
            for (var i = 0; i < hexString.Length; i += 2)
            {
                // Each digit pair becomes one character with that code from 0x00 to 0xFF, for
                // example "4142" gives "AB".
                retVal += Convert.ToChar(Convert.ToInt32(hexString.Substring(i, 2), 16)).ToString();
            }

            return retVal;
        }
        #endregion
    }
}
