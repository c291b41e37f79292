// Stand-in trusted-device servers (BIOS attestation, ME firmware validation, BIOS CVE advisories): the in-memory
// state. The reference flash images of the platforms are the files <imageId>_<biosVersion>.bin in the folder of
// the setting TrustedDevice:ImageFolder; the advisories are the setting TrustedDevice:Advisories. The keys the
// clients seal their measurements with (BIOS and ME) and the key that signs the ME answers are generated at start.

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CloudServices.Common;

namespace CloudServices.TrustedDevice
{
    public class TrustedDeviceState : IStandInState
    {
        /// <summary>A security advisory: the image ids it affects and the BIOS version that fixes it.</summary>
        public class Advisory
        {
            public string DsaId { get; set; }
            public string[] CveIds { get; set; } = [];
            public string[] ImageIds { get; set; } = [];
            public string FixedInVersion { get; set; }
        }

        /// <summary>A region of the flash, as an offset into the image file.</summary>
        public record Region(string Name, string SubName, long Offset, long Length);

        private readonly string _imageFolder;

        public TrustedDeviceState(IConfiguration configuration)
        {
            _imageFolder = configuration["TrustedDevice:ImageFolder"];
            Advisories = configuration.GetSection("TrustedDevice:Advisories").Get<Advisory[]>() ?? [];
            var signingKey = RSA.Create(2048);
            var request = new CertificateRequest("CN=ME Firmware Validation Stand-in", signingKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            SigningCertificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        }

        public Advisory[] Advisories { get; }

        /// <summary>Key the BIOS measurements are sealed with.</summary>
        public RSA BiosKey { get; } = RSA.Create(2048);

        /// <summary>Key the ME measurements are sealed with, and its id.</summary>
        public RSA MeKey { get; } = RSA.Create(2048);

        public string MeKeyId { get; } = Guid.NewGuid().ToString("N");

        /// <summary>Signs the ME validation answers (with its private key).</summary>
        public X509Certificate2 SigningCertificate { get; }

        /// <summary>The reference image of the platform and version, or null when there is none.</summary>
        public byte[] Image(string imageId, string biosVersion)
        {
            var path = ImagePath(imageId, biosVersion);
            return path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>The BIOS versions there are reference images of, oldest first.</summary>
        public List<string> Versions(string imageId)
        {
            if (string.IsNullOrEmpty(_imageFolder) || string.IsNullOrEmpty(imageId) || !Directory.Exists(_imageFolder))
                return [];
            var prefix = imageId + "_";
            return Directory.GetFiles(_imageFolder, prefix + "*.bin")
                .Select(f => Path.GetFileNameWithoutExtension(f)[prefix.Length..])
                .Where(v => Version.TryParse(v, out _))
                .OrderBy(Version.Parse)
                .ToList();
        }

        public bool KnowsPlatform(string imageId) => Versions(imageId).Count > 0;

        /// <summary>
        /// The BIOS layout: the upper half of the flash, memory-mapped below 4 GiB, measured as two regions.
        /// </summary>
        public static (ulong StartAddress, Region[] Regions) BiosLayout(long imageLength)
        {
            var half = imageLength / 2;
            var quarter = imageLength / 4;
            return (0x100000000UL - (ulong)half,
                [new Region("BIOS", "Lower", 0, quarter), new Region("BIOS", "Upper", quarter, half - quarter)]);
        }

        /// <summary>The BIOS regions as offsets into the image.</summary>
        public static Region[] BiosImageRegions(long imageLength) =>
            BiosLayout(imageLength).Regions.Select(r => r with { Offset = imageLength / 2 + r.Offset }).ToArray();

        /// <summary>The ME firmware (CSME): two partitions in the first quarter of the flash (SPI offsets).</summary>
        public static Region[] MeRegions(long imageLength)
        {
            var eighth = imageLength / 8;
            return [new Region("NFTPR", null, eighth, eighth), new Region("FTPR", null, 0, eighth)];
        }

        public const string MeFirmwareId = "CSME";

        /// <summary>SHA-256 of each region, in the order given.</summary>
        public static byte[] Hashes(byte[] image, IEnumerable<Region> regions) =>
            regions.SelectMany(r => SHA256.HashData(image.AsSpan((int)r.Offset, (int)r.Length))).ToArray();

        private string ImagePath(string imageId, string biosVersion) =>
            string.IsNullOrEmpty(_imageFolder) || string.IsNullOrEmpty(imageId) || string.IsNullOrEmpty(biosVersion) ||
            imageId.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || biosVersion.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                ? null
                : Path.Combine(_imageFolder, $"{imageId}_{biosVersion}.bin");

        /// <summary>
        /// Opens a sealed measurement: key||nonce RSA-encrypted (OAEP, SHA-1), hashes AES-GCM encrypted with the
        /// additional authenticated data. Null when it does not open (wrong key, data or authenticated data).
        /// </summary>
        public static byte[] Unseal(RSA key, byte[] wrappedKeyAndNonce, byte[] cipher, byte[] tag, byte[] aad, int keySize = 32)
        {
            try
            {
                var keyAndNonce = key.Decrypt(wrappedKeyAndNonce, RSAEncryptionPadding.OaepSHA1);
                if (keyAndNonce.Length <= keySize)
                    return null;
                using var gcm = new AesGcm(keyAndNonce[..keySize], tag.Length);
                var plain = new byte[cipher.Length];
                gcm.Decrypt(keyAndNonce[keySize..], cipher, tag, plain, aad);
                return plain;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
