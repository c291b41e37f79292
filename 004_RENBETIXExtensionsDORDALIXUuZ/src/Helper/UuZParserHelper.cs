using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Globales;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using System;
using System.Linq;
using System.Globalization;
using System.Collections;


namespace RENBETIX.Extensions.DORDALIX.UuZ.Helper
{
    /// <summary>
    /// this Class is meant to be used to convert SegmentModels into RawData and vice versa
    /// </summary>
    [System.Obsolete("Use UuZConvertHelper")]
    public static class UuZParserHelper
    {
        #region ConvertRawDataInto_xxxSegmentModel
        /// <summary>
        /// Creates a <seealso cref="AuthorizationSegmentUuZModel"/> based on the given raw data. 
        /// </summary>
        /// 
        /// 
        /// 
        /// <param name="keyId">Ausweis ID, Adressschlüssel für die UuZ 2.0 Installation (Länge = 2 Byte)
        /// </param>
        /// <param name="projectCode">Projektcode, Eindeutige Kennung für ein Projekt innerhalb der
        /// UuZ 2.0 Anlage (Länge = 2 Byte)
        /// </param>
        /// <param name="keyGeneration">Offline-kompatible Schlüsselgeneration (Länge = 1 Byte)</param>
        /// <param name="specialFunction">Spezielle Funktionen (Länge = 1 Byte)</param>
        /// <param name="timeZone01">Erster Tagesteil: Gültigkeitszeitraum aus den Zeiten Von und Bis
        /// inklusive eines Tagesmusters (Länge = 3 Byte)
        /// </param>
        /// <param name="timeZone02">Zweiter Tagesteil: Gültigkeitszeitraum aus den Zeiten Von und Bis
        /// inklusive eines Tagesmusters (Länge = 3 Byte)
        /// </param>
        /// <param name="doorElements">Elemente DoorGroup, Anzahl der gesetzten Türelelemente. Es 
        /// wird nicht die Anzahl der Türberechtigungen (Türelement) eingetragen, sondern die 
        /// Anzahl der 16 Bit Datenfelder, die von "Elemente DoorID" verwendet werden. (Länge = 1 Byte)</param>
        /// <param name="validityEnd">Gültigkeitsdatum (Länge = 4 Byte)</param>
        /// <param name="doorGroups">Türgruppe - "Elemente DoorGroup": Die Anzahl der notwendigen 
        /// Elemente richtet sich nach der Nummer der größten benutzten Türgruppe (TG-ID): 
        /// 1..16. Für jede weiteren 16 IDs wird ein weiteres Element hinzugefügt, bei mehr als 32 
        /// Elementen wird ein weiteres Segment hinzugefügt. (Länge 32 Byte fest)
        /// </param>
        /// <param name="doors">Türnummer (Länge 32 Byte fest) - "Elemente DoorID" (besser: 
        /// "Elemente Türnummer"): Hier werden die Türnummer als 16-Bit-Datenfelder aufgeführt, 
        /// entweder direkt oder (bei Nummern > 255) als indirekte Verweise auf Türelemente. 
        /// Das letzte Bit ist das MSB 
        /// </param>
        /// <returns>AuthorizationSegmentUuZModel (Berechtigungskomponente)mit Raw Data</returns>
        /// <exception cref="System.Exception"/>
        [Obsolete]
        public static AuthorizationSegmentUuZModel ParseRawDataIntoAuthSegmentModel(
            byte[] keyId, byte[] projectCode, byte[] keyGeneration, byte[] specialFunction, byte[] timeZone01, byte[] timeZone02, byte[] doorElements, byte[] validityEnd, byte[] doorGroups,
            byte[] doors)
        {
            // Every field must have its exact wire length. A null or wrongly sized array throws a
            // plain Exception that names the field, before any byte is read.
            if (keyId == null || keyId.Length != 2) { throw new Exception("incorrect rawdata: keyId"); }
            if (projectCode == null || projectCode.Length != 2) { throw new Exception("incorrect rawdata: projectCode"); }
            if (keyGeneration == null || keyGeneration.Length != 1) { throw new Exception("incorrect rawdata: keyGeneration"); }
            if (specialFunction == null || specialFunction.Length != 1) { throw new Exception("incorrect rawdata: specialFunction"); }
            if (timeZone01 == null || timeZone01.Length != 3) { throw new Exception("incorrect rawdata: timeZone01"); }
            if (timeZone02 == null || timeZone02.Length != 3) { throw new Exception("incorrect rawdata: timeZone02"); }
            if (doorElements == null || doorElements.Length != 1) { throw new Exception("incorrect rawdata: doorElements"); }
            if (validityEnd == null || validityEnd.Length != 4) { throw new Exception("incorrect rawdata: validityEnd"); }
            if (doorGroups == null || doorGroups.Length != 32) { throw new Exception("incorrect rawdata: doorGroups"); }
            if (doors == null || doors.Length != 32) { throw new Exception("incorrect rawdata: doors"); }
            AuthorizationSegmentUuZModel model = new AuthorizationSegmentUuZModel
            {
                KeyID = keyId.ConvertByteArrayToHexString(),
                ProjectCode = projectCode.ConvertArrayOfTwoBytesToInt32(),
                DoorElements = doorElements[0],
                KeyGeneration = keyGeneration[0],
                AlwaysValid = (new BitArray(specialFunction))[4],
                Functionality = ParseSpecialFunctionalityToEnumUserCardFunctionality(specialFunction),
                DayMask_1 = ParseTimeZoneDayMaskByteToDayMask(timeZone01[0]),
                ZeitVon_1 = ParseTimeZoneTimeByteToTimeString(timeZone01[1]),
                ZeitBis_1 = ParseTimeZoneTimeByteToTimeString(timeZone01[2]),
                DayMask_2 = ParseTimeZoneDayMaskByteToDayMask(timeZone02[0]),
                ZeitVon_2 = ParseTimeZoneTimeByteToTimeString(timeZone02[1]),
                ZeitBis_2 = ParseTimeZoneTimeByteToTimeString(timeZone02[2]),
                ValidyEnd = ParseUnixLikeBytesToDateTime(validityEnd),
            };
            // DoorIds depend on DoorElements, so DoorElements must already be set in the
            // initializer before this line runs.
            model.DoorIds = ParseDoorIdsBytesIntoDoorIdsIntArray(doors, model.DoorElements);
            model.DoorGroups = ParseDoorGroupsBytesIntoDoorGroupsIntArray(doorGroups);
            return model;
        }
        /// <summary>
        /// Creates a <seealso cref="AuthorizationSegmentUuZModelV2"/> based on the given raw data. 
        /// </summary>
        /// 
        /// 
        /// 
        /// <param name="keyId">Ausweis ID, Adressschlüssel für die UuZ 2.0 Installation (Länge = 2 Byte)
        /// </param>
        /// <param name="projectCode">Projektcode, Eindeutige Kennung für ein Projekt innerhalb der
        /// UuZ 2.0 Anlage (Länge = 2 Byte)
        /// </param>
        /// <param name="keyGeneration">Offline-kompatible Schlüsselgeneration (Länge = 1 Byte)</param>
        /// <param name="specialFunction">Spezielle Funktionen (Länge = 1 Byte)</param>
        /// <param name="timeZone01">Erster Tagesteil: Gültigkeitszeitraum aus den Zeiten Von und Bis
        /// inklusive eines Tagesmusters (Länge = 3 Byte)
        /// </param>
        /// <param name="timeZone02">Zweiter Tagesteil: Gültigkeitszeitraum aus den Zeiten Von und Bis
        /// inklusive eines Tagesmusters (Länge = 3 Byte)
        /// </param>
        /// <param name="doorElements">Elemente DoorGroup, Anzahl der gesetzten Türelelemente. Es 
        /// wird nicht die Anzahl der Türberechtigungen (Türelement) eingetragen, sondern die 
        /// Anzahl der 16 Bit Datenfelder, die von "Elemente DoorID" verwendet werden. (Länge = 1 Byte)</param>
        /// <param name="validityEnd">Gültigkeitsdatum (Länge = 4 Byte)</param>
        /// <param name="doorGroups">Türgruppe - "Elemente DoorGroup": Die Anzahl der notwendigen 
        /// Elemente richtet sich nach der Nummer der größten benutzten Türgruppe (TG-ID): 
        /// 1..16. Für jede weiteren 16 IDs wird ein weiteres Element hinzugefügt, bei mehr als 32 
        /// Elementen wird ein weiteres Segment hinzugefügt. (Länge 32 Byte fest)
        /// </param>
        /// <param name="doors">Türnummer (Länge 32 Byte fest) - "Elemente DoorID" (besser: 
        /// "Elemente Türnummer"): Hier werden die Türnummer als 16-Bit-Datenfelder aufgeführt, 
        /// entweder direkt oder (bei Nummern > 255) als indirekte Verweise auf Türelemente. 
        /// Das letzte Bit ist das MSB 
        /// </param>
        /// <param name="subtractDateTimeOffset">allow to ommit the system timezones offset. Needed, if system timezone is different to the actual timezone value (e.g. UTC) that was use to calculate the input parameter validityEnd.</param>
        /// <returns>AuthorizationSegmentUuZModel (Berechtigungskomponente)mit Raw Data</returns>
        /// <exception cref="System.Exception"/>
        public static AuthorizationSegmentUuZModelV2 ParseRawDataIntoAuthSegmentModelV2(
            byte[] keyId, byte[] projectCode, byte[] keyGeneration, byte[] specialFunction, byte[] timeZone01, byte[] timeZone02, byte[] doorElements, byte[] validityEnd, byte[] doorGroups,
            byte[] doors, bool subtractDateTimeOffset)
        {
            // Every field must have its exact wire length. A null or wrongly sized array throws a
            // plain Exception that names the field, before any byte is read.
            if (keyId == null || keyId.Length != 2) { throw new Exception("incorrect rawdata: keyId"); }
            if (projectCode == null || projectCode.Length != 2) { throw new Exception("incorrect rawdata: projectCode"); }
            if (keyGeneration == null || keyGeneration.Length != 1) { throw new Exception("incorrect rawdata: keyGeneration"); }
            if (specialFunction == null || specialFunction.Length != 1) { throw new Exception("incorrect rawdata: specialFunction"); }
            if (timeZone01 == null || timeZone01.Length != 3) { throw new Exception("incorrect rawdata: timeZone01"); }
            if (timeZone02 == null || timeZone02.Length != 3) { throw new Exception("incorrect rawdata: timeZone02"); }
            if (doorElements == null || doorElements.Length != 1) { throw new Exception("incorrect rawdata: doorElements"); }
            if (validityEnd == null || validityEnd.Length != 4) { throw new Exception("incorrect rawdata: validityEnd"); }
            if (doorGroups == null || doorGroups.Length != 32) { throw new Exception("incorrect rawdata: doorGroups"); }
            if (doors == null || doors.Length != 32) { throw new Exception("incorrect rawdata: doors"); }
            AuthorizationSegmentUuZModelV2 model = new AuthorizationSegmentUuZModelV2
            {
                KeyID = keyId.ConvertByteArrayToHexString(),
                ProjectCode = projectCode.ConvertArrayOfTwoBytesToInt32(),
                DoorElements = doorElements[0],
                KeyGeneration = keyGeneration[0],
                AlwaysValid = (new BitArray(specialFunction))[4],
                Functionality = ParseSpecialFunctionalityToEnumUserCardFunctionality(specialFunction),
                DayMask_1 = ParseTimeZoneDayMaskByteToDayMask(timeZone01[0]),
                ZeitVon_1 = ParseTimeZoneTimeByteToTimeString(timeZone01[1]),
                ZeitBis_1 = ParseTimeZoneTimeByteToTimeString(timeZone01[2]),
                DayMask_2 = ParseTimeZoneDayMaskByteToDayMask(timeZone02[0]),
                ZeitVon_2 = ParseTimeZoneTimeByteToTimeString(timeZone02[1]),
                ZeitBis_2 = ParseTimeZoneTimeByteToTimeString(timeZone02[2]),
                ValidyEnd = FromUnixTimeSecondsAsByte(validityEnd, subtractDateTimeOffset),
            };
            // DoorIds depend on DoorElements, so DoorElements must already be set in the
            // initializer before this line runs.
            model.DoorIds = ParseDoorIdsBytesIntoDoorIdsIntArray(doors, model.DoorElements);
            model.DoorGroups = ParseDoorGroupsBytesIntoDoorGroupsIntArray(doorGroups);
            return model;
        }
        /// <summary>
        /// Returns a <seealso cref="ProjectSegmentUuZModel"/> based on the given raw data .
        /// </summary>
        /// <param name="projectCode">Projektcode, Eindeutige Kennung für ein Projekt innerhalb der
        /// UuZ 2.0 Anlage (Länge = 2 Byte)
        /// </param>
        /// <param name="doorId">Türnummer, Adressdaten der Einheit (TG0) die betrachtet wird. (Länge = 2 Byte)</param>
        /// <param name="dateTimeOfLockingUnit">Datum-Zeit-Parameter der Schließeinheit, repräsentiert im UTC
        /// Zeitformat (Länge = 4 Byte)
        /// </param>
        /// <param name="couplePeriod">Kopplungszeit: Teil der Parameter für die Öffnungszeit des Kartenlesers</param>
        /// <param name="serno">Extended UUZ Parameter (Länge 4 Byte)</param>
        /// <param name="doorGroups">Türgruppe - "Elemente DoorGroup": Die Anzahl der notwendigen Elemente richtet sich nach der
        /// Nummer der größten benutzten Türgruppe (TG-ID): 1..16. Für jede weiteren 16 IDs
        /// wird ein weiteres Element hinzugefügt, bei mehr als 32 Elementen wird ein weiteres Segment hinzugefügt.
        /// (Länge 32 Byte fest)</param>
        /// <returns></returns>
        /// <exception cref="Exception"/>
        [Obsolete]
        public static ProjectSegmentUuZModel ParseRawDataIntoProjectSegmentModel(
            byte[] projectCode, byte[] doorId, byte[] dateTimeOfLockingUnit, byte[] couplePeriod, byte[] serno, byte[] doorGroups)
        {
            // The lengths are checked in a different order than the parameters. The first failing
            // field decides which message is thrown.
            if (doorId == null || doorId.Length != 2) { throw new Exception("incorrect rawdata: doorId"); }
            if (projectCode == null || projectCode.Length != 2) { throw new Exception("incorrect rawdata: projectCode"); }
            if (dateTimeOfLockingUnit == null || dateTimeOfLockingUnit.Length != 4) { throw new Exception("incorrect rawdata: dateTime"); }
            if (doorGroups == null || doorGroups.Length != 32) { throw new Exception("incorrect rawdata: doorGroups"); }
            if (serno == null || serno.Length != 4) { throw new Exception("incorrect rawdata: serno"); }
            if (couplePeriod == null || couplePeriod.Length != 1) { throw new Exception("incorrect rawdata: couplePeriod"); }
            return new ProjectSegmentUuZModel()
            {
                DoorId = doorId.ConvertArrayOfTwoBytesToInt32(),
                DoorGroups = ParseDoorGroupsBytesIntoDoorGroupsIntArray(doorGroups),
                ProjectCode = projectCode.ConvertArrayOfTwoBytesToInt32(),
                CouplePeriod = couplePeriod[0],
                DateTimeOfLockingUnit = ParseUnixLikeBytesToDateTime(dateTimeOfLockingUnit),
                Serno = serno
            };
        }
        /// <summary>
        /// Returns a <seealso cref="ProjectSegmentUuZModelV2"/> based on the given raw data .
        /// </summary>
        /// <param name="projectCode">Projektcode, Eindeutige Kennung für ein Projekt innerhalb der
        /// UuZ 2.0 Anlage (Länge = 2 Byte)
        /// </param>
        /// <param name="doorId">Türnummer, Adressdaten der Einheit (TG0) die betrachtet wird. (Länge = 2 Byte)</param>
        /// <param name="dateTimeOfLockingUnit">Datum-Zeit-Parameter der Schließeinheit, repräsentiert im UTC
        /// Zeitformat (Länge = 4 Byte)
        /// </param>
        /// <param name="couplePeriod">Kopplungszeit: Teil der Parameter für die Öffnungszeit des Kartenlesers</param>
        /// <param name="serno">Extended UUZ Parameter (Länge 4 Byte)</param>
        /// <param name="doorGroups">Türgruppe - "Elemente DoorGroup": Die Anzahl der notwendigen Elemente richtet sich nach der
        /// Nummer der größten benutzten Türgruppe (TG-ID): 1..16. Für jede weiteren 16 IDs
        /// wird ein weiteres Element hinzugefügt, bei mehr als 32 Elementen wird ein weiteres Segment hinzugefügt.
        /// (Länge 32 Byte fest)</param>
        /// <param name="subtractDateTimeOffset">allow to ommit the system timezones offset. Needed, if system timezone is different to the actual timezone value (e.g. UTC) that was use to calculate the input parameter validityEnd.</param>
        /// <returns></returns>
        /// <exception cref="Exception"/>
        public static ProjectSegmentUuZModelV2 ParseRawDataIntoProjectSegmentModelV2(
            byte[] projectCode, byte[] doorId, byte[] dateTimeOfLockingUnit, byte[] couplePeriod, byte[] serno, byte[] doorGroups, bool subtractDateTimeOffset)
        {
            if (doorId == null || doorId.Length != 2) { throw new Exception("incorrect rawdata: doorId"); }
            if (projectCode == null || projectCode.Length != 2) { throw new Exception("incorrect rawdata: projectCode"); }
            if (dateTimeOfLockingUnit == null || dateTimeOfLockingUnit.Length != 4) { throw new Exception("incorrect rawdata: dateTime"); }
            if (doorGroups == null || doorGroups.Length != 32) { throw new Exception("incorrect rawdata: doorGroups"); }
            if (serno == null || serno.Length != 4) { throw new Exception("incorrect rawdata: serno"); }
            if (couplePeriod == null || couplePeriod.Length != 1) { throw new Exception("incorrect rawdata: couplePeriod"); }
            return new ProjectSegmentUuZModelV2()
            {
                DoorId = doorId.ConvertArrayOfTwoBytesToInt32(),
                DoorGroups = ParseDoorGroupsBytesIntoDoorGroupsIntArray(doorGroups),
                ProjectCode = projectCode.ConvertArrayOfTwoBytesToInt32(),
                CouplePeriod = couplePeriod[0],
                DateTimeOfLockingUnit = FromUnixTimeSecondsAsByte(dateTimeOfLockingUnit, subtractDateTimeOffset),
                Serno = serno
            };
        }
        /// <summary>
        /// delivers the value of bit position 6-8 of the byte specialFunction, which indicate the user card function
        /// </summary>
        /// <param name="specialFunction">byte[1] that contains bit 1-8 encoded information</param>
        /// <returns>User Card Function</returns>
        private static EnumUserCardFunctionality ParseSpecialFunctionalityToEnumUserCardFunctionality(byte[] specialFunction)
        {
            // BitArray takes the single byte with bit 0 as its least significant bit. Index 4 is
            // the AlwaysValid flag, which is stored separately, so it is cleared before the
            // remaining bits are read as the functionality value.
            BitArray bitArray = new BitArray(specialFunction);
            bitArray[4] = false;
            // BitArray.CopyTo into an int needs enough room for the bit count. Eight bits fit into
            // one int, and the upper bits stay zero.
            int[] array = new int[1];
            bitArray.CopyTo(array, 0);
            return (EnumUserCardFunctionality)array[0];
        }
        private static EnumDayMask ParseTimeZoneDayMaskByteToDayMask(byte daymask)
        {
            return (EnumDayMask)daymask;
        }
        private static string ParseTimeZoneTimeByteToTimeString(byte time)
        {
            TimeSpan timeSpan = TimeSpan.FromMinutes(time * 10);
            return string.Format("{0:c}", timeSpan);
        }
        [Obsolete]
        private static DateTime ParseUnixLikeBytesToDateTime(byte[] validityEnd)
        {
            // Array.Reverse works in place, so the caller's validityEnd array is left reversed
            // after this call. The wire order is big-endian, so reversing on little-endian hosts
            // lets ToUInt32 read it correctly.
            if (BitConverter.IsLittleEndian)
            {
                // Each time byte holds tens of minutes, so 0 to 255 maps to 00:00:00 up to
                // 1.18:30:00. For example, 51 gives 510 minutes, which is "08:30:00". The "c"
                // format writes a day part for values of 144 and above.
                Array.Reverse(validityEnd);
            }
            uint secondsSince1970 = BitConverter.ToUInt32(validityEnd, 0);
            var date1970 = new DateTime(1970, 1, 1, 0, 0, 0);
            return date1970.AddSeconds((double)secondsSince1970);
        }
        /// <summary>
        /// helper method to convert seconds since 1970 into DateTimeOffset
        /// </summary>
        /// <param name="validityEnd"></param>
        /// <param name="subtractOffset">allow to ommit the system timezones offset. Needed, if system timezone is different to the actual timezone value (e.g. UTC) that was use to calculate the input parameter validityEnd.</param>
        /// <returns></returns>
        private static DateTimeOffset FromUnixTimeSecondsAsByte(byte[] validityEnd, bool subtractOffset)
        {
            // The array is reversed in place, so a second call with the same array reads a
            // different value. The raw field is big-endian seconds since 1970.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(validityEnd);
            }
            uint secondsSince1970 = BitConverter.ToUInt32(validityEnd, 0);
            // FromUnixTimeSeconds yields a value with a zero offset, meaning UTC.
            var dateTimeOffset = DateTimeOffset.FromUnixTimeSeconds(secondsSince1970);
            if (subtractOffset)
            {
                // This shifts the instant by the local offset valid at that moment, including any
                // daylight saving offset. With UTC+2, 12:00 UTC becomes 10:00 UTC.
                dateTimeOffset = dateTimeOffset.Subtract(dateTimeOffset.ToLocalTime().Offset);
            }
            return dateTimeOffset;
        }
        /// <summary>
        /// helper method to convert DateTimeOffset into a byte[] representing seconds since 1970
        /// </summary>
        /// <param name="validityEnd"></param>
        /// <param name="addOffset">allow adding the systemtimezone offset</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        private static byte[] ToUnixTimeSecondsAsByte(DateTimeOffset validityEnd, bool addOffset)
        {
            if (validityEnd.CompareTo(GlobalUuZConsts.ValidityEndMinvalue) < 0)
            {
                throw new ArgumentOutOfRangeException($"min value for ValidityEnd is {GlobalUuZConsts.ValidityEndMinvalue}");
            }
            if (validityEnd.CompareTo(GlobalUuZConsts.ValidityEndMaxvalue) > 0)
            {
                throw new ArgumentOutOfRangeException($"max value for ValidityEnd is {GlobalUuZConsts.ValidityEndMaxvalue}");
            }
            if (addOffset)
            {
                // The offset is added to the clock time, so the stored seconds represent local
                // wall time read as if it were UTC. For example, 10:00+02:00 is written as the
                // seconds for 14:00 UTC. The range checks above run before this shift.
                validityEnd = validityEnd.Add(validityEnd.Offset);
            }
            // The cast to uint keeps only the low 32 bits. The range checks against the
            // GlobalUuZConsts bounds are what keep the value inside the field.
            var bytes = BitConverter.GetBytes((uint)validityEnd.ToUnixTimeSeconds());
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }
        private static int[] ParseDoorIdsBytesIntoDoorIdsIntArray(byte[] doorIds, int doorElements)
        {
            var doors = new System.Collections.Generic.List<int>();
            // Only the first doorElements entries, taken two bytes at a time, are read. A count
            // above 16 reads past the 32-byte block, and BlockCopy throws ArgumentException.
            for (int i = 0; i < doorElements; i++)
            {
                byte[] TwoBytes = new byte[2];
                Buffer.BlockCopy(doorIds, i * 2, TwoBytes, 0, 2);
                doors.Add(TwoBytes.ConvertArrayOfTwoBytesToInt32());
            }
            return doors.ToArray();
        }
        private static int[] ParseDoorGroupsBytesIntoDoorGroupsIntArray(byte[] doorGroups)
        {
            var doorGroupIds = new System.Collections.Generic.List<int>();
            // This reverses the caller's array in place, which matches the reversal done in
            // ParseDoorGroupsIntArrayIntoDoorGroupsByteArray. The wire byte 31 holds group bits 0
            // to 7. After this call the caller's array is changed.
            Array.Reverse(doorGroups);
            for (int byteIndex = 0; byteIndex < doorGroups.Length; byteIndex++)
            {
                BitArray bits = new BitArray(new byte[] { doorGroups[byteIndex] });
                for (int bitIndex = 0; bitIndex < bits.Count; bitIndex++)
                {
                    if (bits[bitIndex])
                    {
                        // BitArray numbers bits from the least significant bit of each byte. Bit 3
                        // of the reversed byte 1 gives group id 11. Ids therefore run from 0 to
                        // 255 and come out in ascending order.
                        doorGroupIds.Add(bitIndex + byteIndex * 8);
                    }
                }
            }
            return doorGroupIds.ToArray();
        }
        #endregion
        #region ParseSegmentModelIntoRawData_xxxSegment
        /// <summary>
        /// returns the Raw Data as a byte[] of an <seealso cref="AuthorizationSegmentUuZModel"/> without its DoorGroups and DoorIds properties 
        /// </summary>
        /// <remarks>AuthorizationSegmentUuZModel (Berechtigungskomponente), UuZ 2.0 Byte 8...25</remarks>
        /// <param name="authSegmentModel">an instance of the authorization segment model data</param>
        /// <returns>byte representation of the model</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="InvalidCastException"/>
        /// <exception cref="ArgumentOutOfRangeException"/>
        [Obsolete]
        public static byte[] ParseAuthSegmentModelIntoRawDataWithoutDoorGrpsAndDoorIds(AuthorizationSegmentUuZModel authSegmentModel)
        {
            if (authSegmentModel == null)
            {
                throw new ArgumentNullException(nameof(authSegmentModel));
            }
            // KeyID is hex text. Parsing it into a short means "FFFF" becomes -1, and the range
            // check below then decides whether it is accepted.
            if (!short.TryParse(authSegmentModel.KeyID, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var intKeyId))
            {
                throw new InvalidCastException("Invalid KeyId");
            }
            if (intKeyId > GlobalUuZConsts.KeyIdMaxValue || intKeyId < GlobalUuZConsts.KeyIdMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for KeyId is {GlobalUuZConsts.KeyIdMinValue} to {GlobalUuZConsts.KeyIdMaxValue}");
            }
            if (authSegmentModel.ProjectCode > GlobalUuZConsts.ProjectCodeMaxValue
             || authSegmentModel.ProjectCode < GlobalUuZConsts.ProjectCodeMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for ProjectCode is {GlobalUuZConsts.ProjectCodeMinValue} to {GlobalUuZConsts.ProjectCodeMaxValue}");
            }
            if (authSegmentModel.KeyGeneration > GlobalUuZConsts.KeyGenerationMaxValue
             || authSegmentModel.KeyGeneration < GlobalUuZConsts.KeyGenerationMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for KeyGeneration is {GlobalUuZConsts.KeyGenerationMinValue} to {GlobalUuZConsts.KeyGenerationMaxValue}");
            }
            // The 18-byte layout is ProjectCode at 0..1, KeyId at 2..3, KeyGeneration at 4,
            // SpecialFunction at 5, TimeZone1 at 6..8, TimeZone2 at 9..11, DoorElements at 12, and
            // ValidityEnd at 14..17. Byte 13 stays zero.
            byte[] rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds = new byte[18];
            byte[] id = new byte[2];
            byte[] projectCode = new byte[2];
            byte[] keyGeneration = new byte[1];
            byte[] specialFunction = new byte[1];
            byte[] zeitzone01 = new byte[3];
            byte[] zeitzone02 = new byte[3];
            byte[] elementeDoorGroup = new byte[1];
            byte[] validityEnd = new byte[4];
            id = ByteHelper.ConvertInt16ToByteArrayOfLength2(intKeyId);
            projectCode = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)authSegmentModel.ProjectCode);
            keyGeneration[0] = (byte)authSegmentModel.KeyGeneration;
            specialFunction[0] = ParseAlwaysValidAndUserCardFunctIntoSpecialFunctByte(authSegmentModel.Functionality, authSegmentModel.AlwaysValid);
            zeitzone01 = ParseTimeZoneInfoToTimeZoneBytes(authSegmentModel.DayMask_1, authSegmentModel.ZeitVon_1,
                authSegmentModel.ZeitBis_1);
            zeitzone02 = ParseTimeZoneInfoToTimeZoneBytes(authSegmentModel.DayMask_2, authSegmentModel.ZeitVon_2,
                authSegmentModel.ZeitBis_2);
            // The cast keeps only the low byte. Callers pass the number of 16-bit door entries
            // here, which the parser uses as the read count.
            elementeDoorGroup[0] = (byte)authSegmentModel.DoorElements;
            validityEnd = ParseDateTimeToUnixLikeBytes(authSegmentModel.ValidyEnd);
            // The id is written at offset 2 and the project code at offset 0, so the copy order
            // does not follow the byte order.
            Buffer.BlockCopy(id, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 2, id.Length);
            Buffer.BlockCopy(projectCode, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 0, projectCode.Length);
            Buffer.BlockCopy(keyGeneration, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 4, keyGeneration.Length);
            Buffer.BlockCopy(specialFunction, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 5, specialFunction.Length);
            Buffer.BlockCopy(zeitzone01, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 6, zeitzone01.Length);
            Buffer.BlockCopy(zeitzone02, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 9, zeitzone02.Length);
            Buffer.BlockCopy(elementeDoorGroup, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 12, elementeDoorGroup.Length);
            Buffer.BlockCopy(validityEnd, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 14, validityEnd.Length);
            return rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds;
        }
        /// <summary>
        /// returns the Raw Data as a byte[] of an <seealso cref="AuthorizationSegmentUuZModelV2"/> without its DoorGroups and DoorIds properties 
        /// </summary>
        /// <remarks>AuthorizationSegmentUuZModel (Berechtigungskomponente), UuZ 2.0 Byte 8...25</remarks>
        /// <param name="authSegmentModel">an instance of the authorization segment model data</param>
        /// <param name="addDateTimeOffset">allow subtracting the systemtimezone offset</param>
        /// <returns>byte representation of the model</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentOutOfRangeException"/>
        public static byte[] ParseAuthSegmentModelIntoRawDataWithoutDoorGrpsAndDoorIdsV2(AuthorizationSegmentUuZModelV2 authSegmentModel, bool addDateTimeOffset)
        {
            if (authSegmentModel == null)
            {
                throw new ArgumentNullException(nameof(authSegmentModel));
            }
            // A KeyID that is not valid hex is reported with the same range message as an
            // out-of-range value.
            if (!short.TryParse(authSegmentModel.KeyID, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var intKeyId))
            {
                throw new ArgumentOutOfRangeException($"range for KeyId is {GlobalUuZConsts.KeyIdMinValue} to {GlobalUuZConsts.KeyIdMaxValue}");
            }
            if (intKeyId > GlobalUuZConsts.KeyIdMaxValue || intKeyId < GlobalUuZConsts.KeyIdMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for KeyId is {GlobalUuZConsts.KeyIdMinValue} to {GlobalUuZConsts.KeyIdMaxValue}");
            }
            if (authSegmentModel.ProjectCode > GlobalUuZConsts.ProjectCodeMaxValue
             || authSegmentModel.ProjectCode < GlobalUuZConsts.ProjectCodeMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for ProjectCode is {GlobalUuZConsts.ProjectCodeMinValue} to {GlobalUuZConsts.ProjectCodeMaxValue}");
            }
            if (authSegmentModel.KeyGeneration > GlobalUuZConsts.KeyGenerationMaxValue
             || authSegmentModel.KeyGeneration < GlobalUuZConsts.KeyGenerationMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for KeyGeneration is {GlobalUuZConsts.KeyGenerationMinValue} to {GlobalUuZConsts.KeyGenerationMaxValue}");
            }
            byte[] rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds = new byte[18];
            byte[] id = new byte[2];
            byte[] projectCode = new byte[2];
            byte[] keyGeneration = new byte[1];
            byte[] specialFunction = new byte[1];
            byte[] zeitzone01 = new byte[3];
            byte[] zeitzone02 = new byte[3];
            byte[] elementeDoorGroup = new byte[1];
            byte[] validityEnd = new byte[4];
            id = ByteHelper.ConvertInt16ToByteArrayOfLength2(intKeyId);
            projectCode = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)authSegmentModel.ProjectCode);
            keyGeneration[0] = (byte)authSegmentModel.KeyGeneration;
            specialFunction[0] = ParseAlwaysValidAndUserCardFunctIntoSpecialFunctByte(authSegmentModel.Functionality, authSegmentModel.AlwaysValid);
            zeitzone01 = ParseTimeZoneInfoToTimeZoneBytes(authSegmentModel.DayMask_1, authSegmentModel.ZeitVon_1,
                authSegmentModel.ZeitBis_1);
            zeitzone02 = ParseTimeZoneInfoToTimeZoneBytes(authSegmentModel.DayMask_2, authSegmentModel.ZeitVon_2,
                authSegmentModel.ZeitBis_2);
            // The cast keeps only the low byte. Callers pass the number of 16-bit door entries
            // here, which the parser uses as the read count.
            elementeDoorGroup[0] = (byte)authSegmentModel.DoorElements;
            validityEnd = ToUnixTimeSecondsAsByte(authSegmentModel.ValidyEnd, addDateTimeOffset);
            Buffer.BlockCopy(id, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 2, id.Length);
            Buffer.BlockCopy(projectCode, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 0, projectCode.Length);
            Buffer.BlockCopy(keyGeneration, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 4, keyGeneration.Length);
            Buffer.BlockCopy(specialFunction, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 5, specialFunction.Length);
            Buffer.BlockCopy(zeitzone01, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 6, zeitzone01.Length);
            Buffer.BlockCopy(zeitzone02, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 9, zeitzone02.Length);
            Buffer.BlockCopy(elementeDoorGroup, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 12, elementeDoorGroup.Length);
            Buffer.BlockCopy(validityEnd, 0, rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds, 14, validityEnd.Length);
            return rawDataForAuthSegmentWithoutDoorGrpsAndDoorIds;
        }
        /// <summary>
        /// Calculates a byte value based on provided parameter for useage as a byte[10] Special Function
        /// </summary>
        /// <param name="userCardFunc"><seealso cref="EnumUserCardFunctionality"/></param>
        /// <param name="alwaysValid">true / false</param>
        /// <returns>specialfunction byte[10] based on the given inputs</returns>
        private static byte ParseAlwaysValidAndUserCardFunctIntoSpecialFunctByte(EnumUserCardFunctionality userCardFunc, bool alwaysValid)
        {
            var ifFunkt = (int)userCardFunc;
            // Only the lowest 8 bits of the enum value are kept. Bit 4 is then overwritten with
            // alwaysValid, so any functionality value that uses bit 4 loses it.
            var functionalityBits = new BitArray(new[] { ifFunkt });
            var specialFunctionBits = new BitArray(8);
            for (int j = 0; j < specialFunctionBits.Length; j++)
            {
                specialFunctionBits[j] = functionalityBits[j];
            }
            specialFunctionBits[4] = alwaysValid;
            return ByteHelper.ConvertBitArrayOfLength8_ToByte(specialFunctionBits);
        }
        private static byte[] ParseTimeZoneInfoToTimeZoneBytes(EnumDayMask dayMask, string zeitVon, string zeitBis)
        {
            byte tag = (byte)dayMask;
            TimeSpan timeVon = TimeSpan.Parse(zeitVon);
            // This is the inverse of the time parsing. The minutes are divided by 10 and
            // truncated, so "08:35" is stored as 51 and reads back as "08:30:00". Times of 42:40
            // or more exceed 255 and wrap in the byte cast.
            byte von = (byte)((int)timeVon.TotalMinutes / 10);
            TimeSpan timeBis = TimeSpan.Parse(zeitBis);
            byte bis = (byte)((int)timeBis.TotalMinutes / 10);
            return new byte[3] { tag, von, bis };
        }
        /// <summary>
        /// helper method to convert a DateTime a byte[] representing UnixTime
        /// </summary>
        /// <param name="validityEnd"><seealso cref="DateTime"/></param>
        /// <returns>byte[4] UnixLikeDate structure</returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        [Obsolete]
        private static byte[] ParseDateTimeToUnixLikeBytes(DateTime validityEnd)
        {
            // Only the upper bound is checked. A date before 1970 gives negative seconds, and the
            // uint cast wraps it.
            if (DateTime.Compare(new DateTime(2106, 1, 1), validityEnd) < 0)
            {
                throw new ArgumentOutOfRangeException("max value for validityEnd = 01.01.2106");
            }
            byte[] byteOfDate = new byte[4];
            var date1970 = new DateTime(1970, 1, 1, 0, 0, 0);
            // This subtracts the 1970 ticks and truncates to whole seconds. DateTime.Kind is
            // ignored, so the value is taken as its clock time.
            byteOfDate = BitConverter.GetBytes((uint)TimeSpan.FromTicks(validityEnd.AddTicks(-TimeSpan.FromTicks(date1970.Ticks).Ticks).Ticks).TotalSeconds);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(byteOfDate);
            }
            return byteOfDate;
        }
        /// <summary>
        /// helper method to convert an array of integers into an array of bytes for use with a byte[32] door ids structure
        /// </summary>
        /// <param name="doorIds">integer array containing door ids</param>
        /// <returns>byte[32] of door ids converted from int[]</returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        public static byte[] ParseDoorIdsIntArrayIntoDoorIdsByteArray(int[] doorIds)
        {
            // There are 16 slots of 2 bytes in the 32-byte field. Unused slots stay zero, and an
            // empty array returns 32 zero bytes.
            if (doorIds.Length > GlobalUuZConsts.MaxCountDoorIds)
            {
                throw new ArgumentOutOfRangeException($"max number of doorIds = {GlobalUuZConsts.MaxCountDoorIds}");
            }
            // Max and Min throw on an empty sequence, so the range checks run only when at least
            // one id exists.
            if (doorIds.Length != 0)
            {
                if (doorIds.Max() > GlobalUuZConsts.DoorIdMaxValue)
                {
                    throw new ArgumentOutOfRangeException($"max value for doorIds = {GlobalUuZConsts.DoorIdMaxValue}");
                }
                if (doorIds.Min() < GlobalUuZConsts.DoorIdMinValue)
                {
                    throw new ArgumentOutOfRangeException($"min value for doorIds = {GlobalUuZConsts.DoorIdMinValue}");
                }
            }
            byte[] rawDataOfDoorIds = new byte[32];
            for (int i = 0; i < doorIds.Length; i++)
            {
                byte[] TwoBytes = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)doorIds[i]);
                Buffer.BlockCopy(TwoBytes, 0, rawDataOfDoorIds, i * 2, 2);
            }
            return rawDataOfDoorIds;
        }
        /// <summary>
        /// helper method to convert an array of integers into an array of bytes for use with a byte[32] door ids structure
        /// </summary>
        /// <param name="doorGroups">integer array containing doorgroup ids</param>
        /// <returns>byte[32] of doorgroups converted from int[]</returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        public static byte[] ParseDoorGroupsIntArrayIntoDoorGroupsByteArray(int[] doorGroups)
        {
            // 256 is the number of bits in 32 bytes. Duplicates pass this count check and simply
            // set the same bit again.
            if (doorGroups.Length > GlobalUuZConsts.MaxCountGoupIds)
            {
                throw new ArgumentOutOfRangeException($"max number of doorGroups = {GlobalUuZConsts.MaxCountGoupIds}");
            }
            if (doorGroups.Length != 0)
            {
                if (doorGroups.Max() > GlobalUuZConsts.GroupIdMaxValue)
                {
                    throw new ArgumentOutOfRangeException($"max value for doorGroup = {GlobalUuZConsts.GroupIdMaxValue}");
                }
                if (doorGroups.Min() < GlobalUuZConsts.GroupIdMinValue)
                {
                    throw new ArgumentOutOfRangeException($"min value for doorGroup = {GlobalUuZConsts.GroupIdMinValue}");
                }
            }
            BitArray dooGroupsBits = new BitArray(256);
            for (int i = 0; i < doorGroups.Length; i++)
            {
                // An id equal to 256 or more, or below 0, throws here unless the GroupId bounds
                // already exclude it. Duplicate ids set the same bit, so they collapse into one.
                dooGroupsBits[doorGroups[i]] = true;
            }
            byte[] dooGroupsBytes = new byte[32];
            // BitArray.CopyTo puts bits 0 to 7 into byte 0, least significant bit first. The
            // reversal then moves byte 0 to the last position, matching how the parser reads the
            // field.
            dooGroupsBits.CopyTo(dooGroupsBytes, 0);
            Array.Reverse(dooGroupsBytes);
            return dooGroupsBytes;
        }
        /// <summary>
        /// obsolete method
        /// use overload method DateTimeOffset[] instead
        /// Kapitel 5.4.10. Feiertagsliste
        /// </summary>
        /// <param name="holidays"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        [Obsolete]
        public static byte[] ParseHolidayDateTimeListIntoHolidayByteArray(DateTime[] holidays)
        {
            // A null or empty list gives 33 zero bytes, meaning a count of 0 and no entries.
            if (holidays == null || holidays.Count() == 0)
            {
                return new byte[33];
            }
            // There are 16 entries of 2 bytes after the count byte, which gives the 33-byte total.
            if (holidays.Count() > GlobalUuZConsts.HolidaysListMaxLength)
            {
                throw new ArgumentOutOfRangeException($"range for number of holidays is {GlobalUuZConsts.HolidaysListMinLength} to {GlobalUuZConsts.HolidaysListMaxLength}");
            }
            byte[] rawDataHolidayList = new byte[33];
            byte[] NumberOfHolidays = new byte[1] { (byte)holidays.Count() };
            byte[] holidaysRawData = new byte[32];
            for (int i = 0; i < holidays.Count(); i++)
            {
                // Only day and then month are stored for each holiday, and the year is dropped.
                // For example, 24 Dec becomes 0x18, 0x0C.
                holidaysRawData[i * 2] = (byte)holidays[i].Day;
                holidaysRawData[i * 2 + 1] = (byte)holidays[i].Month;
            }
            Buffer.BlockCopy(NumberOfHolidays, 0, rawDataHolidayList, 0, NumberOfHolidays.Length);
            Buffer.BlockCopy(holidaysRawData, 0, rawDataHolidayList, 1, holidaysRawData.Length);
            return rawDataHolidayList;
        }
        /// <summary>
        /// Kapitel 5.4.10. Feiertagsliste
        /// </summary>
        /// <param name="holidays"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        public static byte[] ParseHolidayDateTimeListIntoHolidayByteArray(DateTimeOffset[] holidays)
        {
            // A null or empty list gives 33 zero bytes, meaning a count of 0 and no entries.
            if (holidays == null || holidays.Count() == 0)
            {
                return new byte[33];
            }
            if (holidays.Count() > GlobalUuZConsts.HolidaysListMaxLength)
            {
                throw new ArgumentOutOfRangeException($"range for number of holidays is {GlobalUuZConsts.HolidaysListMinLength} to {GlobalUuZConsts.HolidaysListMaxLength}");
            }
            byte[] rawDataHolidayList = new byte[33];
            byte[] NumberOfHolidays = new byte[1] { (byte)holidays.Count() };
            byte[] holidaysRawData = new byte[32];
            for (int i = 0; i < holidays.Count(); i++)
            {
                // This uses the day and month of the value's own offset, not of UTC. Each entry
                // stores the day byte first, then the month.
                holidaysRawData[i * 2] = (byte)holidays[i].Day;
                holidaysRawData[i * 2 + 1] = (byte)holidays[i].Month;
            }
            Buffer.BlockCopy(NumberOfHolidays, 0, rawDataHolidayList, 0, NumberOfHolidays.Length);
            Buffer.BlockCopy(holidaysRawData, 0, rawDataHolidayList, 1, holidaysRawData.Length);
            return rawDataHolidayList;
        }
        /// <summary>
        /// returns the Raw Data as a byte[] without its DoorGroup elements
        /// </summary>
        /// <param name="projectSegmentModel">an instance of the model <seealso cref="ProjectSegmentUuZModel"/></param>
        /// <returns>byte representation of the model</returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        /// <exception cref="ArgumentNullException"/>
        [Obsolete]
        public static byte[] ParseProjectSegmentModelIntoRawDataWithoutDoorGrps(ProjectSegmentUuZModel projectSegmentModel)
        {
            if (projectSegmentModel == null)
            {
                throw new ArgumentNullException(nameof(projectSegmentModel));
            }
            if (projectSegmentModel.DoorId > GlobalUuZConsts.DoorIdMaxValue || projectSegmentModel.DoorId < GlobalUuZConsts.DoorIdMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for DoorId is {GlobalUuZConsts.DoorIdMinValue} to {GlobalUuZConsts.DoorIdMaxValue}");
            }
            if (projectSegmentModel.ProjectCode > GlobalUuZConsts.ProjectCodeMaxValue || projectSegmentModel.ProjectCode < GlobalUuZConsts.ProjectCodeMinValue)
            {
                throw new ArgumentNullException($"range for ProjectCode is {GlobalUuZConsts.ProjectCodeMinValue} to {GlobalUuZConsts.ProjectCodeMaxValue}");
            }
            if (projectSegmentModel.CouplePeriod > GlobalUuZConsts.CouplePeriodMaxValue || projectSegmentModel.CouplePeriod < GlobalUuZConsts.CouplePeriodMinValue)
            {
                throw new ArgumentNullException($"range for CouplePeriod is {GlobalUuZConsts.CouplePeriodMinValue} to {GlobalUuZConsts.CouplePeriodMaxValue}");
            }
            // The 14-byte layout is ProjectCode at 0..1, DoorId at 2..3, DateTime at 4..7, and
            // CouplePeriod at 8. Bytes 9 to 13 stay zero.
            byte[] rawDataOfProjectSegment = new byte[14];
            byte[] bytesOfDoorId = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)projectSegmentModel.DoorId);
            byte[] bytesOfProjectCode = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)projectSegmentModel.ProjectCode);
            byte[] bytesOfCouplePeriod = new byte[1] { (byte)projectSegmentModel.CouplePeriod };
            byte[] bytesOfDateTimeOfLockingUnit = new byte[4];
            // A missing DateTimeOfLockingUnit is written as four zero bytes, which reads back as
            // 1970-01-01.
            if (projectSegmentModel.DateTimeOfLockingUnit.HasValue)
            {
                bytesOfDateTimeOfLockingUnit = ParseDateTimeToUnixLikeBytes(projectSegmentModel.DateTimeOfLockingUnit.Value);
            }
            Buffer.BlockCopy(bytesOfProjectCode, 0, rawDataOfProjectSegment, 0, bytesOfProjectCode.Length);
            Buffer.BlockCopy(bytesOfDoorId, 0, rawDataOfProjectSegment, 2, bytesOfDoorId.Length);
            Buffer.BlockCopy(bytesOfDateTimeOfLockingUnit, 0, rawDataOfProjectSegment, 4, bytesOfDateTimeOfLockingUnit.Length);
            Buffer.BlockCopy(bytesOfCouplePeriod, 0, rawDataOfProjectSegment, 8, bytesOfCouplePeriod.Length);
            return rawDataOfProjectSegment;
        }
        /// <summary>
        /// returns the Raw Data as a byte[] without its DoorGroup elements
        /// </summary>
        /// <param name="projectSegmentModel">an instance of the model <seealso cref="ProjectSegmentUuZModelV2"/></param>
        /// <param name="addDateTimeOffset">allow subtracting the systemtimezone offset</param>
        /// <returns>byte representation of the model</returns>
        /// <exception cref="ArgumentOutOfRangeException"/>
        /// <exception cref="ArgumentNullException"/>
        public static byte[] ParseProjectSegmentModelIntoRawDataWithoutDoorGrpsV2(ProjectSegmentUuZModelV2 projectSegmentModel, bool addDateTimeOffset)
        {
            if (projectSegmentModel == null)
            {
                throw new ArgumentNullException(nameof(projectSegmentModel));
            }
            if (projectSegmentModel.DoorId > GlobalUuZConsts.DoorIdMaxValue || projectSegmentModel.DoorId < GlobalUuZConsts.DoorIdMinValue)
            {
                throw new ArgumentOutOfRangeException($"range for DoorId is {GlobalUuZConsts.DoorIdMinValue} to {GlobalUuZConsts.DoorIdMaxValue}");
            }
            if (projectSegmentModel.ProjectCode > GlobalUuZConsts.ProjectCodeMaxValue || projectSegmentModel.ProjectCode < GlobalUuZConsts.ProjectCodeMinValue)
            {
                throw new ArgumentNullException($"range for ProjectCode is {GlobalUuZConsts.ProjectCodeMinValue} to {GlobalUuZConsts.ProjectCodeMaxValue}");
            }
            if (projectSegmentModel.CouplePeriod > GlobalUuZConsts.CouplePeriodMaxValue || projectSegmentModel.CouplePeriod < GlobalUuZConsts.CouplePeriodMinValue)
            {
                throw new ArgumentNullException($"range for CouplePeriod is {GlobalUuZConsts.CouplePeriodMinValue} to {GlobalUuZConsts.CouplePeriodMaxValue}");
            }
            // The 14-byte layout is ProjectCode at 0..1, DoorId at 2..3, DateTime at 4..7, and
            // CouplePeriod at 8. Bytes 9 to 13 stay zero.
            byte[] rawDataOfProjectSegment = new byte[14];
            byte[] bytesOfDoorId = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)projectSegmentModel.DoorId);
            byte[] bytesOfProjectCode = ByteHelper.ConvertInt16ToByteArrayOfLength2((short)projectSegmentModel.ProjectCode);
            byte[] bytesOfCouplePeriod = new byte[1] { (byte)projectSegmentModel.CouplePeriod };
            byte[] bytesOfDateTimeOfLockingUnit = new byte[4];
            // A missing DateTimeOfLockingUnit is written as four zero bytes, which reads back as
            // 1970-01-01 UTC.
            if (projectSegmentModel.DateTimeOfLockingUnit.HasValue)
            {
                bytesOfDateTimeOfLockingUnit = ToUnixTimeSecondsAsByte(projectSegmentModel.DateTimeOfLockingUnit.Value, addDateTimeOffset);
            }

            Buffer.BlockCopy(bytesOfProjectCode, 0, rawDataOfProjectSegment, 0, bytesOfProjectCode.Length);
            Buffer.BlockCopy(bytesOfDoorId, 0, rawDataOfProjectSegment, 2, bytesOfDoorId.Length);
            Buffer.BlockCopy(bytesOfDateTimeOfLockingUnit, 0, rawDataOfProjectSegment, 4, bytesOfDateTimeOfLockingUnit.Length);
            Buffer.BlockCopy(bytesOfCouplePeriod, 0, rawDataOfProjectSegment, 8, bytesOfCouplePeriod.Length);
            return rawDataOfProjectSegment;
        }
        #endregion
    }
}
