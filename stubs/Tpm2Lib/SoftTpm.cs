// Stand-in for a TPM 2.0 chip: the state of a TPM done in software. On first use it makes an endorsement key
// (RSA 2048, restricted decryption key with the PolicySecret(endorsement) policy) at 0x81010001, its X.509
// certificate issued by a software manufacturer CA in NV index 0x01C00002 (the CA's certificate is written beside
// the state as <state>.ca.cer, for a server that checks EK certificates), a storage root key at 0x81000001 and
// a proof value for tickets. Keys created under the SRK leave the TPM only wrapped (AES-CFB + HMAC with keys
// derived from the SRK seed). Transient objects, sessions and hash sequences live as long as the connection.
// For the secured component verification it also holds a platform signing key (DDID, restricted RSA signing key)
// at 0x81800002 and an ECC P-256 endorsement certificate in NV index 0x01C0000A (added to older state files, there
// issued by a CA of its own).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.X509;
using BigInteger = Org.BouncyCastle.Math.BigInteger;

namespace Tpm2Lib
{
    internal class SoftTpm
    {
        internal const uint EkHandle = 0x81010001, SrkHandle = 0x81000001, EkCertIndex = 0x01C00002;
        internal const uint DdidHandle = 0x81800002, EkEccCertIndex = 0x01C0000A;

        internal class TpmObject
        {
            public TpmHandle Handle;
            public TpmPublic Public;
            public RsaPrivateCrtKeyParameters Private;
            public byte[] Seed = Array.Empty<byte>();
        }

        internal class HashSequence
        {
            public TpmAlgId HashAlg;
            public MemoryStream Data = new MemoryStream();
        }

        private static readonly object FileLock = new object();
        private readonly string _path;
        private byte[] _proof;
        private readonly Dictionary<uint, TpmObject> _objects = new Dictionary<uint, TpmObject>();
        private readonly Dictionary<uint, byte[]> _nv = new Dictionary<uint, byte[]>();
        private readonly Dictionary<uint, AuthSession> _sessions = new Dictionary<uint, AuthSession>();
        private readonly Dictionary<uint, HashSequence> _sequences = new Dictionary<uint, HashSequence>();
        private uint _nextTransient = 0x80000000, _nextSession = 0x03000000;

        private SoftTpm(string path) { _path = path; }

        internal static SoftTpm Open(string path)
        {
            lock (FileLock)
            {
                var tpm = new SoftTpm(path);
                if (File.Exists(path))
                {
                    tpm.Read();
                    if (!tpm._objects.ContainsKey(DdidHandle))
                    {
                        tpm.ProvisionScv(CryptoLib.GenerateRsa(2048));
                        tpm.Write();
                    }
                }
                else
                {
                    tpm.Provision();
                    tpm.Write();
                }
                return tpm;
            }
        }

        internal TpmObject Object(TpmHandle h) =>
            h != null && _objects.TryGetValue(h.handle, out var o) ? o : throw new TpmException(TpmRc.Handle, "no object at " + h);

        internal byte[] Nv(TpmHandle h) =>
            h != null && _nv.TryGetValue(h.handle, out var d) ? d : throw new TpmException(TpmRc.Handle, "no NV index at " + h);

        internal void SetNv(TpmHandle h, byte[] data)
        {
            _nv[h.handle] = data;
            lock (FileLock) Write();
        }

        internal AuthSession Session(TpmHandle h) =>
            _sessions.TryGetValue(h.handle, out var s) ? s : throw new TpmException(TpmRc.Handle, "no session at " + h);

        internal HashSequence Sequence(TpmHandle h) =>
            _sequences.TryGetValue(h.handle, out var s) ? s : throw new TpmException(TpmRc.Handle, "no sequence at " + h);

        internal AuthSession StartSession(TpmAlgId hashAlg)
        {
            var s = new AuthSession(new TpmHandle(_nextSession++), hashAlg);
            _sessions[s.Handle.handle] = s;
            return s;
        }

        internal TpmHandle StartSequence(TpmAlgId hashAlg)
        {
            CryptoLib.DigestSize(hashAlg);
            var h = new TpmHandle(_nextTransient++);
            _sequences[h.handle] = new HashSequence { HashAlg = hashAlg };
            return h;
        }

        internal void Flush(TpmHandle h)
        {
            if (h.handle >= 0x81000000 || !(_sessions.Remove(h.handle) | _sequences.Remove(h.handle) | _objects.Remove(h.handle)))
            {
                throw new TpmException(TpmRc.Handle, "nothing to flush at " + h);
            }
        }

        /// <summary>The HMAC a hash-check ticket carries (TPM_ST_HASHCHECK, keyed with the proof value).</summary>
        internal byte[] Ticket(byte[] digest) => CryptoLib.Hmac(TpmAlgId.Sha256, _proof, Globs.Concatenate(new byte[] { 0x80, 0x24 }, digest));

        internal TpmPrivate CreateKey(TpmObject parent, TpmPublic template, out TpmPublic outPublic)
        {
            RequireStorageParent(parent);
            var rsa = template.parameters as RsaParms ?? throw new TpmException(TpmRc.Value, "only RSA keys");
            var priv = CryptoLib.GenerateRsa(rsa.keyBits);
            outPublic = new TpmPublic(template.nameAlg, template.objectAttributes, template.authPolicy, rsa,
                new Tpm2bPublicKeyRsa(CryptoLib.Unsigned(priv.Modulus, rsa.keyBits / 8)));
            var name = outPublic.GetName();
            var sensitive = WriteKey(priv);
            var enc = Protect(parent, name, sensitive, true);
            return new TpmPrivate(Globs.Concatenate(CryptoLib.Hmac(TpmAlgId.Sha256, IntegrityKey(parent), Globs.Concatenate(enc, name)), enc));
        }

        internal TpmHandle LoadKey(TpmObject parent, TpmPrivate inPrivate, TpmPublic inPublic)
        {
            RequireStorageParent(parent);
            var name = inPublic.GetName();
            var blob = inPrivate?.buffer ?? Array.Empty<byte>();
            if (blob.Length <= 32 || !blob.Take(32).SequenceEqual(CryptoLib.Hmac(TpmAlgId.Sha256, IntegrityKey(parent), Globs.Concatenate(blob.Skip(32).ToArray(), name))))
            {
                throw new TpmException(TpmRc.Integrity, "private area does not belong to this public area and parent");
            }
            var priv = ReadKey(new BinaryReader(new MemoryStream(Protect(parent, name, blob.Skip(32).ToArray(), false))));
            if (!CryptoLib.Unsigned(priv.Modulus, inPublic.Modulus.Length).SequenceEqual(inPublic.Modulus))
            {
                throw new TpmException(TpmRc.Integrity, "key does not match its public area");
            }
            var h = new TpmHandle(_nextTransient++);
            _objects[h.handle] = new TpmObject { Handle = h, Public = inPublic, Private = priv };
            return h;
        }

        private static void RequireStorageParent(TpmObject parent)
        {
            if ((parent.Public.objectAttributes & (ObjectAttr.Restricted | ObjectAttr.Decrypt)) != (ObjectAttr.Restricted | ObjectAttr.Decrypt) || parent.Seed.Length == 0)
            {
                throw new TpmException(TpmRc.Attributes, parent.Handle + " is not a storage parent");
            }
        }

        private static byte[] IntegrityKey(TpmObject parent) => KDF.KDFa(TpmAlgId.Sha256, parent.Seed, "INTEGRITY", null, null, 256);

        private static byte[] Protect(TpmObject parent, byte[] name, byte[] data, bool encrypt)
        {
            var sym = new SymDefObject(TpmAlgId.Aes, 128, TpmAlgId.Cfb);
            using (var c = SymCipher.Create(sym, KDF.KDFa(TpmAlgId.Sha256, parent.Seed, "STORAGE", name, null, 128), null))
            {
                return encrypt ? c.Encrypt(data) : c.Decrypt(data);
            }
        }

        private void Provision()
        {
            _proof = Globs.GetRandomBytes(32);
            var ekPolicy = new PolicyTree(TpmAlgId.Sha256);
            ekPolicy.SetPolicyRoot(new TpmPolicySecret(TpmRh.Endorsement));
            var ek = NewPrimary(EkHandle, ObjectAttr.FixedTPM | ObjectAttr.FixedParent | ObjectAttr.SensitiveDataOrigin | ObjectAttr.AdminWithPolicy
                | ObjectAttr.Restricted | ObjectAttr.Decrypt, ekPolicy.GetPolicyDigest());
            NewPrimary(SrkHandle, ObjectAttr.FixedTPM | ObjectAttr.FixedParent | ObjectAttr.SensitiveDataOrigin | ObjectAttr.UserWithAuth
                | ObjectAttr.NoDA | ObjectAttr.Restricted | ObjectAttr.Decrypt, Array.Empty<byte>());
            var ca = CryptoLib.GenerateRsa(2048);
            _nv[EkCertIndex] = IssueCertificate(ca, CryptoLib.PublicKey(ek.Public), "CN=Software TPM Endorsement Key");
            ProvisionScv(ca);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllBytes(_path + ".ca.cer", IssueCertificate(ca, new RsaKeyParameters(false, ca.Modulus, ca.PublicExponent), ManufacturerCa));
        }

        private void ProvisionScv(RsaPrivateCrtKeyParameters ca)
        {
            NewPrimary(DdidHandle, ObjectAttr.FixedTPM | ObjectAttr.FixedParent | ObjectAttr.SensitiveDataOrigin | ObjectAttr.UserWithAuth
                | ObjectAttr.Restricted | ObjectAttr.Sign, Array.Empty<byte>());
            var ecc = new Org.BouncyCastle.Crypto.Generators.ECKeyPairGenerator();
            ecc.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new Org.BouncyCastle.Security.SecureRandom(), 256));
            _nv[EkEccCertIndex] = IssueCertificate(ca, ecc.GenerateKeyPair().Public, "CN=Software TPM Endorsement Key ECC");
        }

        private TpmObject NewPrimary(uint handle, ObjectAttr attributes, byte[] policy)
        {
            var priv = CryptoLib.GenerateRsa(2048);
            var pub = new TpmPublic(TpmAlgId.Sha256, attributes, policy,
                new RsaParms(new SymDefObject(TpmAlgId.Aes, 128, TpmAlgId.Cfb), new NullAsymScheme(), 2048, 0),
                new Tpm2bPublicKeyRsa(CryptoLib.Unsigned(priv.Modulus, 256)));
            var obj = new TpmObject { Handle = new TpmHandle(handle), Public = pub, Private = priv, Seed = Globs.GetRandomBytes(32) };
            _objects[handle] = obj;
            return obj;
        }

        private const string ManufacturerCa = "CN=Software TPM Manufacturer CA,O=Tpm2Lib stand-in";

        /// <summary>A certificate issued by the manufacturer CA key; for the CA's own key, its self-signed CA certificate.</summary>
        private static byte[] IssueCertificate(RsaPrivateCrtKeyParameters ca, Org.BouncyCastle.Crypto.AsymmetricKeyParameter publicKey, string subject)
        {
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(new BigInteger(1, Globs.GetRandomBytes(8)));
            gen.SetIssuerDN(new X509Name(ManufacturerCa));
            gen.SetSubjectDN(new X509Name(subject));
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.AddYears(20));
            gen.SetPublicKey(publicKey);
            var isCa = subject == ManufacturerCa;
            if (isCa)
            {
                gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            }
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(isCa ? KeyUsage.KeyCertSign | KeyUsage.CrlSign : KeyUsage.KeyEncipherment));
            return gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", ca)).GetEncoded();
        }

        private static byte[] WriteKey(RsaPrivateCrtKeyParameters k)
        {
            using (var ms = new MemoryStream())
            {
                var w = new BinaryWriter(ms);
                foreach (var v in new[] { k.Modulus, k.PublicExponent, k.Exponent, k.P, k.Q, k.DP, k.DQ, k.QInv })
                {
                    var b = v.ToByteArrayUnsigned();
                    w.Write(b.Length);
                    w.Write(b);
                }
                w.Flush();
                return ms.ToArray();
            }
        }

        private static RsaPrivateCrtKeyParameters ReadKey(BinaryReader r)
        {
            var v = new BigInteger[8];
            for (int i = 0; i < 8; i++) v[i] = new BigInteger(1, r.ReadBytes(r.ReadInt32()));
            return new RsaPrivateCrtKeyParameters(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7]);
        }

        private void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            var tmp = _path + ".tmp";
            using (var w = new BinaryWriter(File.Create(tmp)))
            {
                w.Write(_proof.Length);
                w.Write(_proof);
                w.Write(_objects.Count(o => o.Key >= 0x81000000));
                foreach (var o in _objects.Values.Where(o => o.Handle.handle >= 0x81000000))
                {
                    w.Write(o.Handle.handle);
                    var pub = Marshaller.ToTpm2B(Marshaller.GetTpmRepresentation(o.Public));
                    w.Write(pub.Length); w.Write(pub);
                    var key = WriteKey(o.Private);
                    w.Write(key.Length); w.Write(key);
                    w.Write(o.Seed.Length); w.Write(o.Seed);
                }
                w.Write(_nv.Count);
                foreach (var nv in _nv)
                {
                    w.Write(nv.Key);
                    w.Write(nv.Value.Length); w.Write(nv.Value);
                }
            }
            if (File.Exists(_path)) File.Delete(_path);
            File.Move(tmp, _path);
        }

        private void Read()
        {
            using (var r = new BinaryReader(File.OpenRead(_path)))
            {
                _proof = r.ReadBytes(r.ReadInt32());
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    var h = r.ReadUInt32();
                    var pub = Marshaller.FromTpmRepresentation<TpmPublic>(r.ReadBytes(r.ReadInt32()));
                    var key = ReadKey(new BinaryReader(new MemoryStream(r.ReadBytes(r.ReadInt32()))));
                    _objects[h] = new TpmObject { Handle = new TpmHandle(h), Public = pub, Private = key, Seed = r.ReadBytes(r.ReadInt32()) };
                }
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    var h = r.ReadUInt32();
                    _nv[h] = r.ReadBytes(r.ReadInt32());
                }
            }
        }
    }
}
