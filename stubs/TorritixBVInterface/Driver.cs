// Stand-in for the BV kernel driver (Torritix.TrustedDevice.TorritixBVInterface.Driver): the SPI flash is the image
// file TORRITIX_BV_FLASH_IMAGE names, and its SPI device id is TORRITIX_BV_SPI_DEVICE_ID. The flash is memory-mapped below 4 GiB as on the hardware: its last byte is at
// 0xFFFFFFFF. A measurement hashes the regions (SHA-256/384/512), encrypts the hashes with AES-256-GCM under a fresh
// key and nonce with the caller's additional authenticated data, and encrypts key||nonce with the server's RSA key
// (OAEP, SHA-1).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;

namespace Torritix.TrustedDevice.TorritixBVInterface
{
    public class Driver : IDriver
    {
        public const string FlashImageValue = "TORRITIX_BV_FLASH_IMAGE";
        public const string SpiDeviceIdValue = "TORRITIX_BV_SPI_DEVICE_ID";
        public const string ApiVersion = "3.0";
        public const int SymmetricKeySize = 32;
        public const int SymmetricIvSize = 12;
        private const int TagSize = 16;
        private const int ErrorFileNotFound = 2;
        private const int ErrorInvalidParameter = 87;
        private const int ErrorNotReady = 21;
        private const int ErrorDeviceNotConnected = 1167;
        private const ulong FourGiB = 0x100000000UL;

        private readonly ILogHelper _logHelper;
        private readonly object _sync = new object();
        private byte[] _flash;
        private int _openCount;
        private string _lockedDevice;

        public Driver(ILogHelper logHelper)
        {
            _logHelper = logHelper;
        }

        public void Open()
        {
            lock (_sync)
            {
                if (_openCount++ > 0)
                {
                    return;
                }

                var path = Parameter(FlashImageValue);
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    _openCount = 0;
                    throw new Win32Exception(ErrorFileNotFound, $"BV driver: no flash image ({path})");
                }

                _flash = File.ReadAllBytes(path);
                _logHelper?.LogDebug($"BV driver: flash image {path}, {_flash.Length} bytes");
            }
        }

        public void Close()
        {
            lock (_sync)
            {
                if (_openCount > 0 && --_openCount == 0)
                {
                    _flash = null;
                    _lockedDevice = null;
                }
            }
        }

        public string GetApiVersion()
        {
            Flash();
            return ApiVersion;
        }

        public void MeasureBios(ulong biosStartAddress, List<BiosRegionDescriptor> regions, MapHashType hashType, byte[] modulus, byte[] exponent,
            byte[] additionalAuthenticatedData, out uint hashSize, out byte[] encryptedKeyAndNonce, out byte[] regionData, out byte[] tag)
        {
            var flash = Flash();
            var entry = new BiosInformationResponse { BiosStartAddress = biosStartAddress, BiosHashRegions = regions, HashType = hashType };
            var result = Seal(Hashes(flash, entry, MemoryOffset), additionalAuthenticatedData, modulus, exponent, HashSize(hashType));
            hashSize = result.hashSize;
            encryptedKeyAndNonce = result.encryptedKeyAndNonce;
            regionData = result.regionData;
            tag = result.tag;
        }

        public List<MeasureResult> MeasureBiosMultiple(IBiosInformationResponseList biosInformation, List<byte[]> additionalAuthenticatedData, byte[] modulus, byte[] exponent)
        {
            return Measure(Flash(), biosInformation, additionalAuthenticatedData, modulus, exponent, MemoryOffset);
        }

        public List<MeasureResult> MeasureMeMultiple(IBiosInformationResponseList meInformation, List<byte[]> additionalAuthenticatedData, byte[] modulus, byte[] exponent)
        {
            var flash = Flash();
            lock (_sync)
            {
                if (_lockedDevice == null)
                {
                    throw new Win32Exception(ErrorNotReady, "BV driver: no SPI device locked");
                }
            }

            // The ME additional authenticated data leaves the symmetric key and IV sizes to the driver ("%d").
            var populated = additionalAuthenticatedData?.Select(PopulateSizes).ToList();
            return Measure(flash, meInformation, populated, modulus, exponent, SpiOffset);
        }

        private static byte[] PopulateSizes(byte[] aad)
        {
            var text = Encoding.UTF8.GetString(aad ?? new byte[0]);
            foreach (var size in new[] { SymmetricKeySize, SymmetricIvSize })
            {
                var at = text.IndexOf("%d", StringComparison.Ordinal);
                if (at >= 0)
                {
                    text = text.Substring(0, at) + size + text.Substring(at + 2);
                }
            }

            return Encoding.UTF8.GetBytes(text);
        }

        public void IoctlEncrypted(TorritixBVIoctlCode code, string input, byte[] output)
        {
            Flash();
            if (code != TorritixBVIoctlCode.TORRITIX_BV_LOCK_TARGET_DEVICE)
            {
                throw new Win32Exception(ErrorInvalidParameter, $"BV driver: unsupported control code {code}");
            }

            if (!string.Equals(input, Parameter(SpiDeviceIdValue), StringComparison.OrdinalIgnoreCase))
            {
                throw new Win32Exception(ErrorDeviceNotConnected, $"BV driver: SPI device {input} not present");
            }

            lock (_sync)
            {
                _lockedDevice = input;
            }
        }

        public int ReadFlash(ulong address, byte[] buffer, int offset, int count)
        {
            var flash = Flash();
            var start = MemoryOffset(flash, address);
            var available = (int)Math.Min((ulong)count, (ulong)flash.LongLength - start);
            Buffer.BlockCopy(flash, (int)start, buffer, offset, available);
            return available;
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _openCount = 0;
                _flash = null;
                _lockedDevice = null;
            }
        }

        internal static string Parameter(string name) => Environment.GetEnvironmentVariable(name);

        private byte[] Flash()
        {
            lock (_sync)
            {
                return _flash ?? throw new Win32Exception(ErrorNotReady, "BV driver: device not open");
            }
        }

        private static List<MeasureResult> Measure(byte[] flash, IBiosInformationResponseList information, List<byte[]> additionalAuthenticatedData,
            byte[] modulus, byte[] exponent, Func<byte[], ulong, ulong> toOffset)
        {
            var entries = information?.ParameterBiosInformation ?? throw new Win32Exception(ErrorInvalidParameter, "BV driver: no regions");
            if (additionalAuthenticatedData == null || additionalAuthenticatedData.Count != entries.Count)
            {
                throw new Win32Exception(ErrorInvalidParameter, "BV driver: one additional authenticated data per entry expected");
            }

            return entries.Select((entry, i) => Seal(Hashes(flash, entry, toOffset), additionalAuthenticatedData[i], modulus, exponent, HashSize(entry.HashType))).ToList();
        }

        private static ulong MemoryOffset(byte[] flash, ulong address)
        {
            var mappedStart = FourGiB - (ulong)flash.LongLength;
            if (address < mappedStart || address >= FourGiB)
            {
                throw new Win32Exception(ErrorInvalidParameter, $"BV driver: address 0x{address:X} outside the flash");
            }

            return address - mappedStart;
        }

        private static ulong SpiOffset(byte[] flash, ulong address)
        {
            if (address >= (ulong)flash.LongLength)
            {
                throw new Win32Exception(ErrorInvalidParameter, $"BV driver: SPI offset 0x{address:X} outside the flash");
            }

            return address;
        }

        /// <summary>
        /// The hash of each region in order, or (SingleHash) one hash over all regions.
        /// </summary>
        private static byte[] Hashes(byte[] flash, BiosInformationResponse entry, Func<byte[], ulong, ulong> toOffset)
        {
            var regions = entry.BiosHashRegions ?? new List<BiosRegionDescriptor>();
            if (regions.Count == 0 || regions.Any(r => r.RegionLength == 0))
            {
                throw new Win32Exception(ErrorInvalidParameter, "BV driver: no regions or an empty region");
            }

            using (var output = new MemoryStream())
            using (var single = CreateHash(entry.HashType))
            {
                foreach (var region in regions)
                {
                    var start = toOffset(flash, entry.BiosStartAddress + region.AddressOffset);
                    toOffset(flash, entry.BiosStartAddress + region.AddressOffset + region.RegionLength - 1);
                    if (entry.SingleHash)
                    {
                        single.TransformBlock(flash, (int)start, (int)region.RegionLength, null, 0);
                    }
                    else
                    {
                        using (var hash = CreateHash(entry.HashType))
                        {
                            var digest = hash.ComputeHash(flash, (int)start, (int)region.RegionLength);
                            output.Write(digest, 0, digest.Length);
                        }
                    }
                }

                if (entry.SingleHash)
                {
                    single.TransformFinalBlock(new byte[0], 0, 0);
                    output.Write(single.Hash, 0, single.Hash.Length);
                }

                return output.ToArray();
            }
        }

        /// <summary>
        /// Encrypts the hashes with AES-256-GCM under a fresh key and nonce; key||nonce is encrypted with the
        /// server's RSA key (OAEP, SHA-1).
        /// </summary>
        private static MeasureResult Seal(byte[] hashes, byte[] aad, byte[] modulus, byte[] exponent, uint hashSize)
        {
            var key = new byte[SymmetricKeySize];
            var nonce = new byte[SymmetricIvSize];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(key);
                random.GetBytes(nonce);
            }

            var gcm = new GcmBlockCipher(new AesEngine());
            gcm.Init(true, new AeadParameters(new KeyParameter(key), TagSize * 8, nonce, aad ?? new byte[0]));
            var sealedData = new byte[gcm.GetOutputSize(hashes.Length)];
            var length = gcm.ProcessBytes(hashes, 0, hashes.Length, sealedData, 0);
            gcm.DoFinal(sealedData, length);

            byte[] wrapped;
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = modulus, Exponent = exponent });
                wrapped = rsa.Encrypt(key.Concat(nonce).ToArray(), true);
            }

            return new MeasureResult
            {
                hashSize = hashSize,
                encryptedKeyAndNonce = wrapped,
                regionData = sealedData.Take(hashes.Length).ToArray(),
                tag = sealedData.Skip(hashes.Length).ToArray(),
                symmetricKeySize = SymmetricKeySize,
                symmetricIvSize = SymmetricIvSize
            };
        }

        private static HashAlgorithm CreateHash(MapHashType hashType)
        {
            switch (hashType)
            {
                case MapHashType.MapSha384:
                    return SHA384.Create();
                case MapHashType.MapSha512:
                    return SHA512.Create();
                default:
                    return SHA256.Create();
            }
        }

        private static uint HashSize(MapHashType hashType) => hashType == MapHashType.MapSha384 ? 48u : hashType == MapHashType.MapSha512 ? 64u : 32u;
    }
}
