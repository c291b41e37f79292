/*
 * Fixed byte lengths: a 12-byte GCM nonce, a 16-byte GCM tag, 32-byte AES-256 keys, and RSA moduli
 * of 128, 256 and 512 bytes.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public static class Constants
{
    public const uint GcmIvLength = 12;
    public const uint AesKeyLength256 = 32;
    public const uint Rsa4096KeyLength = 512;
    public const uint Rsa2048KeyLength = 256;
    public const uint Rsa1024KeyLength = 128;
    public const uint GcmMaxTagLength = 16;
}
