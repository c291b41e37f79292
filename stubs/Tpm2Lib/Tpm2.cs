// Stand-in for the Microsoft.TSS (Tpm2Lib) command layer and devices: Tpm2 runs the TPM 2.0 commands the
// repository calls against a TPM done in software (SoftTpm). TbsDevice keeps that TPM's state (EK with its
// certificate, SRK, proof value, NV indices) in a file, so keys wrapped by the SRK load again in a later run:
// TPM2LIB_STATE names the file, else it lies under the local application data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Org.BouncyCastle.Crypto.Parameters;

namespace Tpm2Lib
{
    public abstract class Tpm2Device : IDisposable
    {
        internal SoftTpm Engine { get; set; }

        public abstract void Connect();

        public virtual void Close() => Engine = null;

        public void Dispose() => Close();
    }

    /// <summary>The TPM through the platform's TPM base services: here the software TPM.</summary>
    public class TbsDevice : Tpm2Device
    {
        public TbsDevice(bool hasRM = true) { }

        public override void Connect()
        {
            var path = Environment.GetEnvironmentVariable("TPM2LIB_STATE");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tpm2LibStandIn", "tpm.state");
            }
            Engine = SoftTpm.Open(path);
        }
    }

    public class Tpm2 : IDisposable
    {
        private const uint TpmGenerated = 0xFF544347;
        private readonly Tpm2Device _device;
        private SessionBase[] _sessions = Array.Empty<SessionBase>();
        private TpmRc? _expectedError;

        /// <summary>
        /// The behavior argument is ignored here; only _Behavior.Strict changes how commands run.
        /// </summary>
        public Tpm2(Tpm2Device device, Behavior behavior = Behavior.Default)
        {
            _device = device ?? throw new ArgumentNullException(nameof(device));
        }

        public BehaviorSettings _Behavior { get; } = new BehaviorSettings();

        public AuthValue OwnerAuth { get; } = new AuthValue();

        private SoftTpm Tpm => _device.Engine ?? throw new TpmException(TpmRc.Handle, "device not connected");

        /// <summary>Sessions for the next command, in handle order.</summary>
        public Tpm2 this[params SessionBase[] sessions]
        {
            get
            {
                _sessions = sessions ?? Array.Empty<SessionBase>();
                return this;
            }
        }

        /// <summary>The next command is expected to fail with this code, which then is not thrown.</summary>
        public Tpm2 _ExpectError(TpmRc rc)
        {
            _expectedError = rc;
            return this;
        }

        private T Run<T>(Func<SessionBase[], T> command)
        {
            var sessions = _sessions;
            var expected = _expectedError;
            _sessions = Array.Empty<SessionBase>();
            _expectedError = null;
            try
            {
                return command(sessions);
            }
            catch (TpmException e) when (expected == e.ErrorCode)
            {
                return default(T);
            }
        }

        private void Authorize(SessionBase[] sessions, int index, SoftTpm.TpmObject obj, TpmCc cc, bool adminRole)
        {
            var session = index < sessions.Length ? sessions[index] : (_Behavior.Strict ? null : Auth.Session);
            if (session == null)
            {
                throw new TpmException(TpmRc.AuthMissing, $"{cc} needs a session for {obj.Handle}");
            }
            if (session is AuthSession policy)
            {
                if (!policy.PolicyDigest.SequenceEqual(obj.Public.authPolicy) || (policy.CommandCode.HasValue && policy.CommandCode != cc))
                {
                    throw new TpmException(TpmRc.PolicyFail, $"policy session does not satisfy {obj.Handle} for {cc}");
                }
                return;
            }
            // A password session passes without any auth value being compared, whereas a real TPM
            // rejects a wrong password; here only the object's attributes decide.
            var passwordAllowed = adminRole
                ? (obj.Public.objectAttributes & ObjectAttr.AdminWithPolicy) == 0
                : (obj.Public.objectAttributes & ObjectAttr.UserWithAuth) != 0;
            if (!passwordAllowed)
            {
                throw new TpmException(TpmRc.PolicyFail, $"{obj.Handle} needs a policy session for {cc}");
            }
        }

        public TpmPublic ReadPublic(TpmHandle handle, out byte[] name, out byte[] qualifiedName)
        {
            var obj = Run(s => Tpm.Object(handle));
            name = obj?.Public.GetName();
            // The qualified name is just the name here; on a real TPM it is derived from the
            // parent's qualified name and this name.
            qualifiedName = name;
            return obj?.Public;
        }

        public byte GetCapability(Cap capability, uint property, uint propertyCount, out ICapabilitiesUnion capabilityData)
        {
            // A fixed table takes the place of asking the TPM, so the properties and values
            // returned never depend on the device.
            var all = new[] { (Pt.InputBuffer, 1024u), (Pt.NvIndexMax, 2048u), (Pt.NvBufferMax, 1024u), ((Pt)0x12E, 1024u) };
            var from = all.Where(p => (uint)p.Item1 >= property).ToArray();
            capabilityData = new TaggedTpmPropertyArray
            {
                tpmProperty = from.Take((int)propertyCount).Select(p => new TaggedProperty { property = p.Item1, value = p.Item2 }).ToArray()
            };
            return (byte)(from.Length > propertyCount ? 1 : 0);
        }

        public NvPublic NvReadPublic(TpmHandle nvIndex, out byte[] nvName)
        {
            var data = Run(s => Tpm.Nv(nvIndex));
            // The NV name here is the big-endian handle, not the hash of the index's public area
            // that a real TPM reports, and the NvPublic carries only the index and data size.
            nvName = KDF.BigEndian(nvIndex.handle);
            return data == null ? null : new NvPublic { nvIndex = nvIndex, dataSize = (ushort)data.Length };
        }

        /// <summary>
        /// authHandle and any sessions are ignored, so no authorization is checked before reading
        /// or extending, unlike a real TPM.
        /// </summary>
        public byte[] NvRead(TpmHandle authHandle, TpmHandle nvIndex, ushort size, ushort offset) => Run(s =>
        {
            var data = Tpm.Nv(nvIndex);
            if (offset + size > data.Length) throw new TpmException(TpmRc.NvRange, "read past the end of " + nvIndex);
            return data.Skip(offset).Take(size).ToArray();
        });

        public void NvExtend(TpmHandle authHandle, TpmHandle nvIndex, byte[] data) => Run(s =>
        {
            Tpm.SetNv(nvIndex, CryptoLib.HashData(TpmAlgId.Sha256, Tpm.Nv(nvIndex), data));
            return 0;
        });

        public uint PcrRead(PcrSelection[] pcrSelectionIn, out PcrSelection[] pcrSelectionOut, out Tpm2bDigest[] pcrValues)
        {
            pcrSelectionOut = pcrSelectionIn;
            // Every PCR reads as zeros of the bank's digest size, whereas a real TPM returns its
            // current values.
            pcrValues = pcrSelectionIn.SelectMany(sel => sel.pcrs.Select(p => new Tpm2bDigest(new byte[CryptoLib.DigestSize(sel.hash)]))).ToArray();
            return 0;
        }

        /// <summary>
        /// sessionType is ignored: a trial session here still has its policy assertions checked,
        /// while a real trial session only accumulates the digest.
        /// </summary>
        public AuthSession StartAuthSessionEx(TpmSe sessionType, TpmAlgId authHash) => Run(s => Tpm.StartSession(authHash));

        public void FlushContext(TpmHandle handle) => Run(s =>
        {
            Tpm.Flush(handle);
            return 0;
        });

        internal void PolicyCommandCode(AuthSession session, TpmCc cc)
        {
            var s = Tpm.Session(session.Handle);
            s.PolicyDigest = CryptoLib.HashData(s.HashAlg, s.PolicyDigest, PolicyAce.Cc(TpmCc.PolicyCommandCode), KDF.BigEndian((uint)cc));
            s.CommandCode = cc;
        }

        internal void PolicyAuthValue(AuthSession session)
        {
            var s = Tpm.Session(session.Handle);
            s.PolicyDigest = CryptoLib.HashData(s.HashAlg, s.PolicyDigest, PolicyAce.Cc(TpmCc.PolicyAuthValue));
        }

        /// <summary>PolicySecret on a hierarchy, whose authorization value is empty.</summary>
        internal void PolicySecret(TpmHandle authObject, AuthSession session)
        {
            var s = Tpm.Session(session.Handle);
            var d = CryptoLib.HashData(s.HashAlg, s.PolicyDigest, PolicyAce.Cc(TpmCc.PolicySecret), KDF.BigEndian(authObject.handle));
            s.PolicyDigest = CryptoLib.HashData(s.HashAlg, d);
        }

        public void PolicyOR(TpmHandle policySession, Tpm2bDigest[] pHashList) => Run(x =>
        {
            var s = Tpm.Session(policySession);
            if (!pHashList.Any(h => h.buffer.SequenceEqual(s.PolicyDigest)))
            {
                throw new TpmException(TpmRc.Value, "session digest is not in the OR list");
            }
            s.PolicyDigest = CryptoLib.HashData(s.HashAlg, new byte[s.PolicyDigest.Length], PolicyAce.Cc(TpmCc.PolicyOR),
                Globs.Concatenate(pHashList.Select(h => h.buffer).ToArray()));
            return 0;
        });

        public void PolicyNV(TpmHandle authHandle, TpmHandle nvIndex, TpmHandle policySession, byte[] operandB, ushort offset, Eo operation) => Run(x =>
        {
            var s = Tpm.Session(policySession);
            var value = Tpm.Nv(nvIndex).Skip(offset).Take(operandB.Length).ToArray();
            if (value.SequenceEqual(operandB) != (operation == Eo.Eq)) throw new TpmException(TpmRc.PolicyFail, "PolicyNV comparison failed");
            var args = CryptoLib.HashData(s.HashAlg, operandB, new[] { (byte)(offset >> 8), (byte)offset, (byte)((ushort)operation >> 8), (byte)operation });
            // The NV index enters the digest by its handle, not by the hash-based NV name a real
            // TPM uses, so these digests differ from a real TPM's.
            s.PolicyDigest = CryptoLib.HashData(s.HashAlg, s.PolicyDigest, PolicyAce.Cc(TpmCc.PolicyNV), args, KDF.BigEndian(nvIndex.handle));
            return 0;
        });

        public void PolicyAuthorizeNV(TpmHandle authHandle, TpmHandle nvIndex, TpmHandle policySession) => Run(x =>
        {
            var s = Tpm.Session(policySession);
            if (!Tpm.Nv(nvIndex).SequenceEqual(s.PolicyDigest)) throw new TpmException(TpmRc.Value, "policy digest differs from " + nvIndex);
            // As in PolicyNV, the handle takes the place of the NV name in the digest.
            s.PolicyDigest = CryptoLib.HashData(s.HashAlg, new byte[s.PolicyDigest.Length], PolicyAce.Cc(TpmCc.PolicyAuthorizeNV), KDF.BigEndian(nvIndex.handle));
            return 0;
        });

        public byte[] PolicyGetDigest(TpmHandle policySession) => Run(s => Tpm.Session(policySession).PolicyDigest.ToArray());

        public TpmHandle HashSequenceStart(AuthValue auth, TpmAlgId hashAlg) => Run(s => Tpm.StartSequence(hashAlg));

        public void SequenceUpdate(TpmHandle sequenceHandle, byte[] buffer) => Run(s =>
        {
            Tpm.Sequence(sequenceHandle).Data.Write(buffer, 0, buffer.Length);
            return 0;
        });

        /// <summary>Finishes a hash; a hierarchy other than Null gives a ticket, unless the data starts like TPM-made data.</summary>
        public byte[] SequenceComplete(TpmHandle sequenceHandle, byte[] buffer, TpmHandle hierarchy, out TkHashcheck validation)
        {
            TkHashcheck ticket = null;
            var digest = Run(s =>
            {
                var seq = Tpm.Sequence(sequenceHandle);
                seq.Data.Write(buffer, 0, buffer.Length);
                var data = seq.Data.ToArray();
                Tpm.Flush(sequenceHandle);
                var hash = CryptoLib.HashData(seq.HashAlg, data);
                var generated = data.Length >= 4 && ((uint)data[0] << 24 | (uint)data[1] << 16 | (uint)data[2] << 8 | data[3]) == TpmGenerated;
                ticket = hierarchy.handle == (uint)TpmRh.Null || generated
                    ? new TkHashcheck { hierarchy = TpmRh.Null, digest = Array.Empty<byte>() }
                    : new TkHashcheck { hierarchy = (TpmRh)hierarchy.handle, digest = Tpm.Ticket(hash) };
                return hash;
            });
            validation = ticket;
            return digest;
        }

        public TpmPrivate Create(TpmHandle parentHandle, SensitiveCreate inSensitive, TpmPublic inPublic, byte[] outsideInfo,
            PcrSelection[] creationPCR, out TpmPublic outPublic, out CreationData creationData, out byte[] creationHash, out TkCreation creationTicket)
        {
            TpmPublic created = null;
            var priv = Run(s =>
            {
                var parent = Tpm.Object(parentHandle);
                Authorize(s, 0, parent, TpmCc.Create, false);
                // inSensitive is ignored, so the new key gets no auth value from userAuth;
                // creationData, creationHash and creationTicket come back empty, unlike a real
                // TPM.
                return Tpm.CreateKey(parent, inPublic, out created);
            });
            outPublic = created;
            creationData = new CreationData();
            creationHash = Array.Empty<byte>();
            creationTicket = new TkCreation();
            return priv;
        }

        public TpmHandle Load(TpmHandle parentHandle, TpmPrivate inPrivate, TpmPublic inPublic) => Run(s =>
        {
            var parent = Tpm.Object(parentHandle);
            Authorize(s, 0, parent, TpmCc.Load, false);
            return Tpm.LoadKey(parent, inPrivate, inPublic);
        });

        public ISignatureUnion Sign(TpmHandle keyHandle, byte[] digest, ISigSchemeUnion inScheme, TkHashcheck validation) => Run(s =>
        {
            var key = Tpm.Object(keyHandle);
            Authorize(s, 0, key, TpmCc.Sign, false);
            if ((key.Public.objectAttributes & ObjectAttr.Sign) == 0) throw new TpmException(TpmRc.Attributes, "not a signing key");
            var scheme = inScheme as SchemeRsassa ?? key.Public.Rsa.scheme as SchemeRsassa ?? throw new TpmException(TpmRc.Scheme, "no RSASSA scheme");
            if ((key.Public.objectAttributes & ObjectAttr.Restricted) != 0 &&
                (validation == null || validation.hierarchy == TpmRh.Null || !validation.digest.SequenceEqual(Tpm.Ticket(digest))))
            {
                throw new TpmException(TpmRc.Ticket, "a restricted key signs only digests the TPM hashed");
            }
            return (ISignatureUnion)new SignatureRsassa(scheme.hashAlg, CryptoLib.SignRsassa(key.Private, scheme.hashAlg, digest));
        });

        public byte[] RsaDecrypt(TpmHandle keyHandle, byte[] cipherText, IAsymSchemeUnion inScheme, byte[] label) => Run(s =>
        {
            var key = Tpm.Object(keyHandle);
            Authorize(s, 0, key, TpmCc.RsaDecrypt, false);
            if ((key.Public.objectAttributes & (ObjectAttr.Decrypt | ObjectAttr.Restricted)) != ObjectAttr.Decrypt) throw new TpmException(TpmRc.Attributes, "not a decryption key");
            var scheme = inScheme as SchemeOaep ?? key.Public.Rsa.scheme as SchemeOaep ?? throw new TpmException(TpmRc.Scheme, "no OAEP scheme");
            return CryptoLib.OaepDecrypt(key.Private, scheme.hashAlg, cipherText, Globs.Concatenate(label, label != null && label.Length > 0 && label[label.Length - 1] != 0 ? new byte[] { 0 } : null));
        });

        /// <summary>Recovers a credential made for the key at activateHandle with the EK at keyHandle.</summary>
        public byte[] ActivateCredential(TpmHandle activateHandle, TpmHandle keyHandle, IdObject credentialBlob, byte[] secret) => Run(s =>
        {
            var activate = Tpm.Object(activateHandle);
            var ek = Tpm.Object(keyHandle);
            Authorize(s, 0, activate, TpmCc.ActivateCredential, true);
            Authorize(s, 1, ek, TpmCc.ActivateCredential, false);
            var alg = ek.Public.nameAlg;
            var seed = CryptoLib.OaepDecrypt(ek.Private, alg, secret, System.Text.Encoding.ASCII.GetBytes("IDENTITY\0"));
            var name = activate.Public.GetName();
            var hmacKey = KDF.KDFa(alg, seed, "INTEGRITY", Array.Empty<byte>(), Array.Empty<byte>(), CryptoLib.DigestSize(alg) * 8);
            if (!CryptoLib.Hmac(alg, hmacKey, Globs.Concatenate(credentialBlob.encIdentity, name)).SequenceEqual(credentialBlob.integrityHMAC))
            {
                throw new TpmException(TpmRc.Integrity, "credential integrity check failed");
            }
            var sym = ek.Public.Rsa.symmetric;
            var symKey = KDF.KDFa(alg, seed, "STORAGE", name, Array.Empty<byte>(), sym.KeyBits);
            using (var c = SymCipher.Create(sym, symKey, null))
            {
                return Marshaller.FromTpmRepresentation<Tpm2bDigest>(c.Decrypt(credentialBlob.encIdentity)).buffer;
            }
        });

        public void Dispose() => _device.Dispose();
    }
}
