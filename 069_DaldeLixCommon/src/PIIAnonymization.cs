/*
 * Turns strings into hex text that does not show the original. OneWay gives a 32-digit hex guid
 * derived from the input. Protect encrypts the input with AES-256 in CBC mode, using a key and
 * init vector derived from the company and service names.
 */
using System.Text;
using System.Runtime.Versioning;
using DaldeLix.Common.Interfaces;
using DaldeLix.Security;
using static System.Security.Cryptography.CipherMode;
using static System.Security.Cryptography.PaddingMode;
using static DaldeLix.Common.DeterministicGuid;
using static DaldeLix.Security.CryptoHelper;

namespace DaldeLix.Common;

internal class PIIAnonymization : IPIIAnonymization
{
    public string OneWay(string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return string.Empty;
        }

        // Guid.Empty is the namespace passed to Create, so the result depends on data alone.
        Guid guid = Create(Guid.Empty, data);

        return guid.ToString("N");
    }

    public string Protect(string data, string companyName, string serviceName)
    {
        // On non-Windows every input yields an empty string before the name checks run, so no
        // ArgumentException is thrown there.
        if(!OperatingSystem.IsWindows())
        {
            return string.Empty;
        }
        if (string.IsNullOrEmpty(data))
        {
            return string.Empty;
        }

        if (string.IsNullOrEmpty(companyName))
        {
            throw new ArgumentException("companyName parameter cannot be null or empty.");
        }

        if (string.IsNullOrEmpty(serviceName))
        {
            throw new ArgumentException("serviceName parameter cannot be null or empty.");
        }

        Guid companyGuid = Create(Guid.Empty, companyName);
        Guid serviceGuid = Create(Guid.Empty, serviceName);
        // The guid named iv is seeded by companyGuid and supplies the key material, while
        // serviceGuid supplies the init vector.
        Guid iv = Create(companyGuid, serviceName);

        byte[] toEncrypt = Encoding.UTF8.GetBytes(data);

        // The "N" format gives 32 hex characters, so the key material is 32 UTF-8 bytes, matching
        // the 256-bit key size.
        byte[] toEncryptKey = Encoding.UTF8.GetBytes(iv.ToString("N"));

        PinnedArray<byte> encodedDataSecure = new(toEncrypt);

        SecureByteArray encodedKeyMaterialSecure = new(toEncryptKey);

        PinnedArray<byte> initVector = new(serviceGuid.ToByteArray());

        // With zero padding, trailing zero bytes in the plaintext cannot be told apart from
        // padding after decryption.
        var encryptMode = new FipsAes(256, CBC) { PadMode = Zeros };

        byte[] encryptedData = encryptMode.Encrypt(encodedDataSecure, ref encodedKeyMaterialSecure, ref initVector).Data;

        return ConvertToHexString(encryptedData);
    }
}
