/*
 * Bundles the values for one MIFARE DESFire card file access at a device address: serial number,
 * application and file ids, offset, length, AES key and card data; every property is JsonRequired,
 * so any missing key fails deserialization.
 */
using RENBETIX.Core.Converters.Newtonsoft.Json;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class MifareDesfireCardDataHalModel
    {
        [JsonRequired]
        [JsonProperty("iDeviceAdr")]
        public int DeviceAddress { get; set; }

        [JsonRequired]
        [JsonProperty("cCardSerNum")]
        public string CardSerialNumber { get; set; }

        [JsonRequired]
        [JsonProperty("iAppID")]
        public string AppId { get; set; }

        [JsonRequired]
        [JsonProperty("iFileId")]
        public int FileId { get; set; }

        /// <summary>
        /// Only property here with a custom converter; the forms of iBAccess it accepts are defined
        /// by NewtonsoftBoolConverter.
        /// </summary>
        [JsonRequired]
        [JsonProperty("iBAccess")]
        [JsonConverter(typeof(NewtonsoftBoolConverter))]
        public bool Access { get; set; }

        [JsonRequired]
        [JsonProperty("iStartoffset")]
        public int StartOffset { get; set; }

        [JsonRequired]
        [JsonProperty("cAES_Key")]
        public string AesKey { get; set; }

        [JsonRequired]
        [JsonProperty("iReadDataLen")]
        public int ReadCardDataLen { get; set; }

        [JsonRequired]
        [JsonProperty("cCardData")]
        public string CardData { get; set; }
    }
}
