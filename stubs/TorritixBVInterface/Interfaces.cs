// Stand-in for the BV driver wrapper library (Torritix.TrustedDevice.TorritixBVInterface): its contracts, as the
// plug-ins call them.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.TorritixBVInterface.Interfaces
{
    /// <summary>
    /// The BV driver: measures flash regions and reads the flash.
    /// </summary>
    public interface IDriver : IDisposable
    {
        void Open();

        void Close();

        string GetApiVersion();

        /// <summary>
        /// Hashes the regions of one BIOS layout (addresses relative to the memory-mapped BIOS start) and seals
        /// the hashes.
        /// </summary>
        void MeasureBios(ulong biosStartAddress, List<BiosRegionDescriptor> regions, MapHashType hashType, byte[] modulus, byte[] exponent,
            byte[] additionalAuthenticatedData, out uint hashSize, out byte[] encryptedKeyAndNonce, out byte[] regionData, out byte[] tag);

        List<MeasureResult> MeasureBiosMultiple(IBiosInformationResponseList biosInformation, List<byte[]> additionalAuthenticatedData, byte[] modulus, byte[] exponent);

        /// <summary>
        /// Hashes the ME firmware regions (SPI flash offsets) of each entry and seals the hashes.
        /// </summary>
        List<MeasureResult> MeasureMeMultiple(IBiosInformationResponseList meInformation, List<byte[]> additionalAuthenticatedData, byte[] modulus, byte[] exponent);

        void IoctlEncrypted(TorritixBVIoctlCode code, string input, byte[] output);

        /// <summary>
        /// Reads memory-mapped flash.
        /// </summary>
        int ReadFlash(ulong address, byte[] buffer, int offset, int count);
    }

    /// <summary>
    /// BIOS-specific parts of a measurement: the server key and the additional authenticated data.
    /// </summary>
    public interface IBiosAbstractLayer
    {
        string ServiceTag { get; set; }

        string HardwareId { get; set; }

        string TimeStamp { get; set; }

        void RetrievePublicKeyInfo(string pem, out string publicKeyHash, out RSAParameters publicKeyRsa);

        byte[] GetPopulatedAdditionAuthData(string imageId, string biosVersion, string serviceTag, string hardwareId, string apiVersion,
            string additionalAuthData, string publicKeyHash, string timeStamp, int biosId);
    }

    /// <summary>
    /// Kernel ETW events of the driver.
    /// </summary>
    public interface IKernelEtwEventWrapper
    {
        IDriver Driver { get; }
    }

    /// <summary>
    /// Finds the SPI flash device the ME regions are read from.
    /// </summary>
    public interface ITorritixSpiDeviceManagement
    {
        string FindSpiDeviceId(ref string explanation);
    }
}

namespace Torritix.TrustedDevice.TorritixBVInterface
{
    /// <summary>
    /// Control codes of the BV driver.
    /// </summary>
    public enum TorritixBVIoctlCode
    {
        TORRITIX_BV_LOCK_TARGET_DEVICE = 0x222004
    }

    /// <summary>
    /// One sealed measurement.
    /// </summary>
    public class MeasureResult
    {
        public uint hashSize { get; set; }

        public byte[] encryptedKeyAndNonce { get; set; }

        public byte[] regionData { get; set; }

        public byte[] tag { get; set; }

        public uint symmetricKeySize { get; set; }

        public uint symmetricIvSize { get; set; }
    }

    /// <summary>
    /// A range of memory-mapped flash.
    /// </summary>
    public class SpiStreamRangeDescriptor
    {
        public SpiStreamRangeDescriptor(uint start, uint length)
        {
            Start = start;
            Length = length;
        }

        public uint Start { get; }

        public uint Length { get; }
    }
}
