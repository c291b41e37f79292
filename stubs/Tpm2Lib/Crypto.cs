// Stand-in for the Microsoft.TSS (Tpm2Lib) crypto helpers: random bytes, hashes, HMAC, KDFa (SP 800-108 counter
// mode), AES-CFB and RSA (OAEP with label, RSASSA-PKCS1) done with BouncyCastle, as the TPM 2.0 spec describes them.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

namespace Tpm2Lib
{
    public static class Globs
    {
        private static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();

        public static byte[] GetRandomBytes(int count)
        {
            var b = new byte[count];
            lock (Rng) Rng.GetBytes(b);
            return b;
        }

        public static byte[] Concatenate(params byte[][] parts) => parts.Where(p => p != null).SelectMany(p => p).ToArray();
    }

    public static class CryptoLib
    {
        public static int DigestSize(TpmAlgId alg)
        {
            switch (alg)
            {
                case TpmAlgId.Sha1: return 20;
                case TpmAlgId.Sha256: return 32;
                case TpmAlgId.Sha384: return 48;
                default: throw new TpmException(TpmRc.Value, "unsupported hash " + alg);
            }
        }

        public static byte[] HashData(TpmAlgId alg, params byte[][] data)
        {
            using (var h = CreateHash(alg))
            {
                var all = Globs.Concatenate(data);
                return h.ComputeHash(all);
            }
        }

        public static byte[] Hmac(TpmAlgId alg, byte[] key, byte[] data)
        {
            using (HMAC h = alg == TpmAlgId.Sha384 ? new HMACSHA384(key) : alg == TpmAlgId.Sha1 ? (HMAC)new HMACSHA1(key) : new HMACSHA256(key))
            {
                return h.ComputeHash(data);
            }
        }

        private static HashAlgorithm CreateHash(TpmAlgId alg)
        {
            switch (alg)
            {
                case TpmAlgId.Sha1: return SHA1.Create();
                case TpmAlgId.Sha256: return SHA256.Create();
                case TpmAlgId.Sha384: return SHA384.Create();
                default: throw new TpmException(TpmRc.Value, "unsupported hash " + alg);
            }
        }

        private static IDigest BcDigest(TpmAlgId alg) =>
            alg == TpmAlgId.Sha384 ? new Sha384Digest() : alg == TpmAlgId.Sha1 ? (IDigest)new Sha1Digest() : new Sha256Digest();

        internal static RsaKeyParameters PublicKey(TpmPublic pub)
        {
            var e = pub.Rsa.exponent == 0 ? 65537 : pub.Rsa.exponent;
            return new RsaKeyParameters(false, new BigInteger(1, pub.Modulus), BigInteger.ValueOf(e));
        }

        internal static RsaPrivateCrtKeyParameters GenerateRsa(int bits)
        {
            var gen = new RsaKeyPairGenerator();
            gen.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(65537), new SecureRandom(), bits, 80));
            return (RsaPrivateCrtKeyParameters)gen.GenerateKeyPair().Private;
        }

        internal static byte[] Unsigned(BigInteger v, int length)
        {
            var b = v.ToByteArrayUnsigned();
            if (b.Length >= length) return b;
            var padded = new byte[length];
            Buffer.BlockCopy(b, 0, padded, length - b.Length, b.Length);
            return padded;
        }

        internal static byte[] OaepEncrypt(TpmPublic pub, byte[] plain, byte[] label)
        {
            var oaep = new OaepEncoding(new RsaEngine(), BcDigest(pub.nameAlg), BcDigest(pub.nameAlg), label);
            oaep.Init(true, new ParametersWithRandom(PublicKey(pub), new SecureRandom()));
            return oaep.ProcessBlock(plain, 0, plain.Length);
        }

        internal static byte[] OaepDecrypt(RsaKeyParameters priv, TpmAlgId hash, byte[] cipher, byte[] label)
        {
            try
            {
                var oaep = new OaepEncoding(new RsaEngine(), BcDigest(hash), BcDigest(hash), label);
                oaep.Init(false, priv);
                return oaep.ProcessBlock(cipher, 0, cipher.Length);
            }
            catch (InvalidCipherTextException e)
            {
                throw new TpmException(TpmRc.Value, "OAEP decryption failed: " + e.Message);
            }
        }

        private static byte[] DigestInfo(TpmAlgId hash, byte[] digest)
        {
            byte[] prefix;
            switch (hash)
            {
                case TpmAlgId.Sha256: prefix = new byte[] { 0x30, 0x31, 0x30, 0x0d, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x01, 0x05, 0x00, 0x04, 0x20 }; break;
                case TpmAlgId.Sha384: prefix = new byte[] { 0x30, 0x41, 0x30, 0x0d, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x02, 0x05, 0x00, 0x04, 0x30 }; break;
                default: throw new TpmException(TpmRc.Scheme, "unsupported signature hash " + hash);
            }
            if (digest.Length != DigestSize(hash)) throw new TpmException(TpmRc.Size, "digest size does not match the scheme");
            return Globs.Concatenate(prefix, digest);
        }

        internal static byte[] SignRsassa(RsaKeyParameters priv, TpmAlgId hash, byte[] digest)
        {
            var pkcs1 = new Pkcs1Encoding(new RsaBlindedEngine());
            pkcs1.Init(true, priv);
            var info = DigestInfo(hash, digest);
            return Unsigned(new BigInteger(1, pkcs1.ProcessBlock(info, 0, info.Length)), (priv.Modulus.BitLength + 7) / 8);
        }

        internal static bool VerifyRsassa(TpmPublic pub, TpmAlgId hash, byte[] digest, byte[] sig)
        {
            try
            {
                var pkcs1 = new Pkcs1Encoding(new RsaEngine());
                pkcs1.Init(false, PublicKey(pub));
                var info = pkcs1.ProcessBlock(sig, 0, sig.Length);
                return info.SequenceEqual(DigestInfo(hash, digest));
            }
            catch (InvalidCipherTextException)
            {
                return false;
            }
        }
    }

    public static class KDF
    {
        /// <summary>KDFa: HMAC counter-mode key derivation of the TPM 2.0 spec (label with its terminating zero).</summary>
        public static byte[] KDFa(TpmAlgId hashAlg, byte[] key, string label, byte[] contextU, byte[] contextV, int numBitsRequired)
        {
            var labelBytes = Encoding.ASCII.GetBytes(label ?? string.Empty);
            if (labelBytes.Length == 0 || labelBytes[labelBytes.Length - 1] != 0) labelBytes = Globs.Concatenate(labelBytes, new byte[] { 0 });
            var bits = BigEndian((uint)numBitsRequired);
            var result = new byte[(numBitsRequired + 7) / 8];
            int done = 0;
            for (uint counter = 1; done < result.Length; counter++)
            {
                var block = CryptoLib.Hmac(hashAlg, key, Globs.Concatenate(BigEndian(counter), labelBytes, contextU, contextV, bits));
                int n = Math.Min(block.Length, result.Length - done);
                Buffer.BlockCopy(block, 0, result, done, n);
                done += n;
            }
            return result;
        }

        internal static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }

    /// <summary>AES in CFB-128 mode (the mode TPM credentials use); a null IV is all zeros.</summary>
    public class SymCipher : IDisposable
    {
        private readonly byte[] _key;

        private SymCipher(byte[] key) { _key = key; }

        public static SymCipher Create(SymDefObject symDef, byte[] key, byte[] iv)
        {
            if (symDef == null || symDef.Algorithm != TpmAlgId.Aes || symDef.Mode != TpmAlgId.Cfb || key == null || key.Length * 8 != symDef.KeyBits)
            {
                return null;
            }
            return new SymCipher(key);
        }

        public byte[] Encrypt(byte[] data, byte[] iv = null) => Run(true, data, iv);

        public byte[] Decrypt(byte[] data, byte[] iv = null) => Run(false, data, iv);

        private byte[] Run(bool encrypt, byte[] data, byte[] iv)
        {
            var cfb = new BufferedBlockCipher(new CfbBlockCipher(new AesEngine(), 128));
            cfb.Init(encrypt, new ParametersWithIV(new KeyParameter(_key), iv ?? new byte[16]));
            var padded = new byte[(data.Length + 15) / 16 * 16];
            Buffer.BlockCopy(data, 0, padded, 0, data.Length);
            var output = new byte[padded.Length];
            cfb.DoFinal(output, cfb.ProcessBytes(padded, 0, padded.Length, output, 0));
            Array.Resize(ref output, data.Length);
            return output;
        }

        public void Dispose() => Array.Clear(_key, 0, _key.Length);
    }
}
