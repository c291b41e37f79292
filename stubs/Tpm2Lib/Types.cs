// Stand-in for the Microsoft.TSS (Tpm2Lib) data types: the enums, structures and unions the repository
// names, with the TPM 2.0 constant values and a byte layout of this stand-in's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tpm2Lib
{
    public enum TpmAlgId : ushort
    {
        Rsa = 0x0001, Sha1 = 0x0004, Hmac = 0x0005, Aes = 0x0006, KeyedHash = 0x0008, Sha256 = 0x000B,
        Sha384 = 0x000C, Null = 0x0010, Rsassa = 0x0014, Oaep = 0x0017, Cfb = 0x0043
    }

    public enum TpmCc : uint
    {
        PolicyNV = 0x149, PolicySecret = 0x151, Create = 0x153, Load = 0x157, RsaDecrypt = 0x159, Sign = 0x15D,
        ActivateCredential = 0x147, PolicyAuthValue = 0x16B, PolicyCommandCode = 0x16C, PolicyOR = 0x171,
        RsaEncrypt = 0x174, PolicyAuthorizeNV = 0x192
    }

    public enum TpmRh : uint { Owner = 0x40000001, Null = 0x40000007, Endorsement = 0x4000000B }

    public enum TpmRc : uint
    {
        Success = 0, Attributes = 0x082, Value = 0x084, Handle = 0x08B, Size = 0x095, PolicyFail = 0x099,
        Integrity = 0x09F, Scheme = 0x092, Ticket = 0x0C0, AuthMissing = 0x125, CommandCode = 0x143, NvRange = 0x146
    }

    public enum TpmSe : byte { Hmac = 0, Policy = 1, Trial = 3 }

    /// <summary>Comparison of PolicyNV (0 is equality).</summary>
    public enum Eo : ushort { Eq = 0, Neq = 1 }

    public enum Cap : uint { TpmProperties = 6 }

    public enum Pt : uint { NvBufferMax = 0x12C, NvIndexMax = 0x117, InputBuffer = 0x10D }

    [Flags]
    public enum ObjectAttr : uint
    {
        FixedTPM = 0x2, FixedParent = 0x10, SensitiveDataOrigin = 0x20, UserWithAuth = 0x40, AdminWithPolicy = 0x80,
        NoDA = 0x400, Restricted = 0x10000, Decrypt = 0x20000, Sign = 0x40000
    }

    /// <summary>How the command layer behaves; kept for the constructor only.</summary>
    public enum Behavior { Default = 0, Strict = 1 }

    /// <summary>Settings changed at run time through <see cref="Tpm2._Behavior"/>.</summary>
    public class BehaviorSettings
    {
        /// <summary>When true, no password session is added to a command that was given none.</summary>
        public bool Strict { get; set; }
    }

    public class TpmException : Exception
    {
        public TpmException(TpmRc rc, string message) : base($"TPM error {rc}: {message}") { ErrorCode = rc; }
        public TpmRc ErrorCode { get; }
    }

    public class TpmHandle
    {
        public uint handle;
        public TpmHandle(uint h) { handle = h; }
        public static implicit operator TpmHandle(TpmRh rh) => new TpmHandle((uint)rh);
        public override string ToString() => "0x" + handle.ToString("X8");
    }

    public class AuthValue
    {
        public byte[] AuthVal = Array.Empty<byte>();
    }

    public class Tpm2bDigest
    {
        public byte[] buffer;
        public Tpm2bDigest(byte[] b) { buffer = b ?? Array.Empty<byte>(); }
    }

    public class TpmHash
    {
        public TpmAlgId HashAlg;
        public byte[] HashData;
        public TpmHash(TpmAlgId alg, byte[] digest) { HashAlg = alg; HashData = digest; }
        public static implicit operator byte[](TpmHash h) => h.HashData;
    }

    public class PcrSelection
    {
        public TpmAlgId hash;
        public uint[] pcrs;
        public PcrSelection(TpmAlgId alg, uint[] selected) { hash = alg; pcrs = selected; }
    }

    public class NvPublic
    {
        public TpmHandle nvIndex;
        public ushort dataSize;
    }

    public interface ICapabilitiesUnion { }

    public class TaggedProperty
    {
        public Pt property;
        public uint value;
    }

    public class TaggedTpmPropertyArray : ICapabilitiesUnion
    {
        public TaggedProperty[] tpmProperty;
    }

    public class TkHashcheck
    {
        public TpmRh hierarchy;
        public byte[] digest;
    }

    /// <summary>
    /// Empty here, while the real creation ticket and creation data carry fields the TPM fills in.
    /// </summary>
    public class TkCreation { }

    public class CreationData { }

    public class SensitiveCreate
    {
        public byte[] userAuth = Array.Empty<byte>();
    }

    public interface IAsymSchemeUnion { TpmAlgId GetUnionSelector(); }

    public interface ISigSchemeUnion : IAsymSchemeUnion { }

    public class SchemeRsassa : ISigSchemeUnion
    {
        public TpmAlgId hashAlg;
        public SchemeRsassa(TpmAlgId hash) { hashAlg = hash; }
        public TpmAlgId GetUnionSelector() => TpmAlgId.Rsassa;
    }

    public class SchemeOaep : IAsymSchemeUnion
    {
        public TpmAlgId hashAlg;
        public SchemeOaep(TpmAlgId hash) { hashAlg = hash; }
        public TpmAlgId GetUnionSelector() => TpmAlgId.Oaep;
    }

    public class NullAsymScheme : ISigSchemeUnion
    {
        public TpmAlgId GetUnionSelector() => TpmAlgId.Null;
    }

    public interface ISignatureUnion { }

    public class SignatureRsassa : ISignatureUnion
    {
        public TpmAlgId hash;
        public byte[] sig;
        public SignatureRsassa(TpmAlgId hashAlg, byte[] signature) { hash = hashAlg; sig = signature; }
    }

    public class SymDefObject
    {
        public TpmAlgId Algorithm = TpmAlgId.Null;
        public ushort KeyBits;
        public TpmAlgId Mode = TpmAlgId.Null;
        public SymDefObject() { }
        public SymDefObject(TpmAlgId alg, ushort keyBits, TpmAlgId mode) { Algorithm = alg; KeyBits = keyBits; Mode = mode; }
        public SymDefObject Copy() => new SymDefObject(Algorithm, KeyBits, Mode);
    }

    public interface IPublicParmsUnion { }

    public class RsaParms : IPublicParmsUnion
    {
        public SymDefObject symmetric;
        public IAsymSchemeUnion scheme;
        public ushort keyBits;
        public uint exponent;
        public RsaParms(SymDefObject sym, IAsymSchemeUnion scheme, ushort keyBits, uint exponent)
        {
            symmetric = sym ?? new SymDefObject();
            this.scheme = scheme ?? new NullAsymScheme();
            this.keyBits = keyBits;
            this.exponent = exponent;
        }
    }

    public interface IPublicIdUnion { }

    public class Tpm2bPublicKeyRsa : IPublicIdUnion
    {
        public byte[] buffer = Array.Empty<byte>();
        public Tpm2bPublicKeyRsa() { }
        public Tpm2bPublicKeyRsa(byte[] modulus) { buffer = modulus; }
    }

    /// <summary>The public area of a key.</summary>
    public class TpmPublic
    {
        public TpmAlgId nameAlg;
        public ObjectAttr objectAttributes;
        public byte[] authPolicy;
        public IPublicParmsUnion parameters;
        public IPublicIdUnion unique;

        public TpmPublic(TpmAlgId nameAlg, ObjectAttr attributes, byte[] authPolicy, IPublicParmsUnion parms, IPublicIdUnion unique)
        {
            this.nameAlg = nameAlg;
            objectAttributes = attributes;
            this.authPolicy = authPolicy ?? Array.Empty<byte>();
            parameters = parms;
            this.unique = unique ?? new Tpm2bPublicKeyRsa();
        }

        internal RsaParms Rsa => (RsaParms)parameters;

        internal byte[] Modulus => ((Tpm2bPublicKeyRsa)unique).buffer;

        /// <summary>Name: the name algorithm followed by the digest of the marshalled public area.</summary>
        public byte[] GetName()
        {
            var alg = new[] { (byte)((ushort)nameAlg >> 8), (byte)nameAlg };
            // Symmetric and scheme fields are marshalled in full even when their algorithm is
            // Null, where the real layout writes only the algorithm, so names of such keys differ
            // from a real TPM's.
            return Globs.Concatenate(alg, CryptoLib.HashData(nameAlg, Marshaller.GetTpmRepresentation(this)));
        }

        /// <summary>The marshalled public area with its 2-byte size in front.</summary>
        public byte[] GetTpm2BRepresentation() => Marshaller.ToTpm2B(Marshaller.GetTpmRepresentation(this));

        /// <summary>RSA-OAEP encryption to this key with the name algorithm as the OAEP hash.</summary>
        public byte[] EncryptOaep(byte[] plain, byte[] label) => CryptoLib.OaepEncrypt(this, plain, label);

        /// <summary>Checks an RSASSA signature over a digest against this key.</summary>
        public bool VerifySignatureOverHash(byte[] digest, ISignatureUnion signature)
        {
            // Only RSASSA signatures are checked here; any other signature type gives false, while
            // the real method also handles other schemes.
            return signature is SignatureRsassa rsassa && CryptoLib.VerifyRsassa(this, rsassa.hash, digest, rsassa.sig);
        }
    }

    /// <summary>The private area of a key, wrapped by its parent (opaque outside the TPM).</summary>
    public class TpmPrivate
    {
        public byte[] buffer;
        public TpmPrivate(byte[] b) { buffer = b; }
    }

    /// <summary>A credential made for ActivateCredential: the integrity HMAC and the encrypted credential.</summary>
    public class IdObject
    {
        public byte[] integrityHMAC;
        public byte[] encIdentity;
        public IdObject(byte[] integrityHmac, byte[] encIdentity) { integrityHMAC = integrityHmac; this.encIdentity = encIdentity; }
    }

    /// <summary>Byte layout of the structures that travel (big-endian, sizes in front).</summary>
    public static class Marshaller
    {
        public static byte[] GetTpmRepresentation(object o)
        {
            using (var ms = new MemoryStream())
            {
                var w = new BinaryWriter(ms);
                switch (o)
                {
                    case Tpm2bDigest d:
                        WriteSized(w, d.buffer);
                        break;
                    case TpmPublic p:
                        var rsa = p.Rsa;
                        // Only RSA public areas can be written: Rsa casts parameters to RsaParms,
                        // so other parameters throw InvalidCastException here, whereas the real
                        // marshaller handles ECC and keyed-hash areas too.
                        W16(w, (ushort)TpmAlgId.Rsa); W16(w, (ushort)p.nameAlg); W32(w, (uint)p.objectAttributes);
                        WriteSized(w, p.authPolicy);
                        W16(w, (ushort)rsa.symmetric.Algorithm); W16(w, rsa.symmetric.KeyBits); W16(w, (ushort)rsa.symmetric.Mode);
                        W16(w, (ushort)rsa.scheme.GetUnionSelector());
                        W16(w, (ushort)((rsa.scheme as SchemeRsassa)?.hashAlg ?? (rsa.scheme as SchemeOaep)?.hashAlg ?? TpmAlgId.Null));
                        W16(w, rsa.keyBits); W32(w, rsa.exponent);
                        WriteSized(w, p.Modulus);
                        break;
                    default:
                        throw new ArgumentException("Cannot marshal " + o?.GetType().Name);
                }
                w.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>Reads a structure back: a TPM2B_PUBLIC (size in front) or a TPM2B_DIGEST.</summary>
        public static T FromTpmRepresentation<T>(byte[] data) where T : class
        {
            var r = new BinaryReader(new MemoryStream(data));
            object result;
            if (typeof(T) == typeof(Tpm2bDigest))
            {
                result = new Tpm2bDigest(ReadSized(r));
            }
            else if (typeof(T) == typeof(TpmPublic))
            {
                r = new BinaryReader(new MemoryStream(ReadSized(r)));
                // A public area of any type but RSA is rejected here with TpmRc.Value.
                if (R16(r) != (ushort)TpmAlgId.Rsa) throw new TpmException(TpmRc.Value, "only RSA keys");
                var nameAlg = (TpmAlgId)R16(r);
                var attrs = (ObjectAttr)R32(r);
                var policy = ReadSized(r);
                var sym = new SymDefObject((TpmAlgId)R16(r), R16(r), (TpmAlgId)R16(r));
                var schemeAlg = (TpmAlgId)R16(r);
                var schemeHash = (TpmAlgId)R16(r);
                IAsymSchemeUnion scheme = schemeAlg == TpmAlgId.Rsassa ? new SchemeRsassa(schemeHash)
                    : schemeAlg == TpmAlgId.Oaep ? new SchemeOaep(schemeHash) : (IAsymSchemeUnion)new NullAsymScheme();
                var parms = new RsaParms(sym, scheme, R16(r), R32(r));
                result = new TpmPublic(nameAlg, attrs, policy, parms, new Tpm2bPublicKeyRsa(ReadSized(r)));
            }
            else
            {
                throw new ArgumentException("Cannot unmarshal " + typeof(T).Name);
            }
            return (T)result;
        }

        internal static byte[] ToTpm2B(byte[] b)
        {
            using (var ms = new MemoryStream())
            {
                var w = new BinaryWriter(ms);
                WriteSized(w, b);
                w.Flush();
                return ms.ToArray();
            }
        }

        internal static void W16(BinaryWriter w, ushort v) { w.Write((byte)(v >> 8)); w.Write((byte)v); }
        internal static void W32(BinaryWriter w, uint v) { W16(w, (ushort)(v >> 16)); W16(w, (ushort)v); }
        internal static ushort R16(BinaryReader r) => (ushort)((r.ReadByte() << 8) | r.ReadByte());
        internal static uint R32(BinaryReader r) => ((uint)R16(r) << 16) | R16(r);

        internal static void WriteSized(BinaryWriter w, byte[] b)
        {
            b = b ?? Array.Empty<byte>();
            W16(w, (ushort)b.Length);
            w.Write(b);
        }

        internal static byte[] ReadSized(BinaryReader r)
        {
            int n = R16(r);
            var b = r.ReadBytes(n);
            if (b.Length != n) throw new TpmException(TpmRc.Size, "truncated structure");
            return b;
        }
    }
}
