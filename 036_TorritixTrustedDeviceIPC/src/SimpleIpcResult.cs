/*
 * Defines the BIOS result codes and the result object that ProcessBios returns over IPC.
 */
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// The contract name BiosResultsReturn differs from the type name, and the explicit values fix
    /// each code's number on the wire.
    /// </summary>
    [DataContract(Name = "BiosResultsReturn")]
    public enum BiosResultReturn
    {
        [EnumMember]
        Success = 0,
        [EnumMember]
        FailedResult = 1,
        [EnumMember]
        TamperedResult = 2,
        [EnumMember]
        UnknownError = 3,
        [EnumMember]
        InvalidCommandLineArg = 4,
        [EnumMember]
        InsufficientPrivileges = 5,
        [EnumMember]
        InternalError = 6,
        [EnumMember]
        ServerResponseError = 7,
        [EnumMember]
        DriverError = 8,
        [EnumMember]
        InvalidBiosDataError = 9,
        [EnumMember]
        PrintHelpSuccess = 10,
        [EnumMember]
        PlatformNotSupportedError = 11,
        [EnumMember]
        ServiceError = 12,
        [EnumMember]
        NetworkConnectivityError = 13
    }

    [DataContract]
    public class BiosResult
    {
        /// <summary>
        /// This is typed as int rather than BiosResultReturn, so the enum names are not part of
        /// this contract; casting 9 to BiosResultReturn gives InvalidBiosDataError.
        /// </summary>
        [DataMember]
        public int ReturnCode { get; set; }

        /// <summary>
        /// A ulong holds a full 64-bit address.
        /// </summary>
        [DataMember]
        public ulong BiosStartAddress { get; set; }

        [DataMember]
        public string CapturedImageFilePath { get; set; }

        [DataMember]
        public bool CapturedImageIsNew { get; set; }

        [DataMember]
        public string Sha256HashHex { get; set; }

        [DataMember]
        public string ApiUrl { get; set; }

    }
}
