using Tpm2Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Torritix.Scv.Measurement {

    /// <summary>
    /// Tpm class.
    /// </summary>
    public class Tpm : IDisposable {

        /// <summary>
        /// EK RSA Persistent Handle.
        /// </summary>
        public const uint EkRsaHandle = 0x81010001;

        /// <summary>
        /// SRK Persistent Handle.
        /// </summary>
        public const uint SrkHandle = 0x81000001;

        /// <summary>
        /// PRK Persistent Handle.
        /// </summary>
        public const uint PrkHandle = 0x81800001;

        /// <summary>
        /// Obsolete PRK NV Persistent Handle.
        /// NOTE: This handle should not be used. It is only here for
        /// certificate updates to the handle can be used to determine
        /// if they were issued by an old Torritix root CA (using the old PRK).
        /// </summary>
        public const uint PrkNvHandle = 0x01400001;

        /// <summary>
        /// Obsolete DDID Persistent Handle.
        /// NOTE: This handle should not be used. It is only here for
        /// certificate updates to the handle can be used to determine
        /// if they were issued by an old Torritix root CA (using the old DDID).
        /// </summary>
        public const uint DdidHandle = 0x81800002;


        /// <summary>
        /// EK RSA Certificate NV Handle.
        /// </summary>
        public const uint EkRsaCertHandle = 0x01C00002;

        /// <summary>
        /// EK ECC NIST P256 Certificate NV Handle.
        /// </summary>
        public const uint EkEccCertHandleP256 = 0x01C0000A;

        /// <summary>
        /// EK ECC NIST P384 Certificate NV Handle.
        /// </summary>
        public const uint EkEccCertHandleP384 = 0x01C00016;

        /// <summary>
        /// Obsolete DDID Auth Policy NV Persistent Handle.
        /// NOTE: This handle should not be used. It is only here for
        /// certificate updates to the handle can be used to determine
        /// if they were issued by an old Torritix root CA (using the old DDID).
        /// </summary>
        public const uint DdidAuthPolicyHandle = 0x01400002;

        /// <summary>
        /// Obsolete DDID Software Policy NV Persistent Handle.
        /// NOTE: This handle should not be used. It is only here for
        /// certificate updates to the handle can be used to determine
        /// if they were issued by an old Torritix root CA (using the old DDID).
        /// </summary>
        public const uint DdidSoftwarePolicyHandle = 0x0140000A;

        /// <summary>
        /// A value indicating whether the dispose has been called.
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// Gets or sets the TPM 2.0 device.
        /// </summary>
        public Tpm2 Tpm2 { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tpm"/> class.
        /// </summary>
        /// <param name="tpmDevice">The TPM 2.0 device.</param>
        /// <exception cref="ArgumentNullException">TPM 2.0 device was null.</exception>
        public Tpm(Tpm2Device tpmDevice) {
            // The null check runs first, so a null device never reaches the Tpm2 wrapper.
            this.Tpm2 = new Tpm2(tpmDevice ?? throw new ArgumentNullException(nameof(tpmDevice)), Behavior.Strict);
        }

        /// <summary>
        /// Gets the TPM EK RSA certificate.
        /// </summary>
        /// <returns>The certificate. Null if the certificate wasn't found. </returns>
        public X509Certificate2 GetEkRsaCert() {
            var handle = new TpmHandle(Tpm.EkRsaCertHandle);
            return this.GetTpmCert(handle, "EK RSA");
        }

        /// <summary>
        /// Gets the TPM EK ECC NIST P256 certificate.
        /// </summary>
        /// <returns>The certificate. Null if the certificate wasn't found. </returns>
        public X509Certificate2 GetEkEccCertP256() {
            var handle = new TpmHandle(Tpm.EkEccCertHandleP256);
            return this.GetTpmCert(handle, "EK ECC P256");
        }

        /// <summary>
        /// Gets the TPM EK ECC NIST P384 certificate.
        /// </summary>
        /// <returns>The certificate. Null if the certificate wasn't found. </returns>
        public X509Certificate2 GetEkEccCertP384() {
            var handle = new TpmHandle(Tpm.EkEccCertHandleP384);
            return this.GetTpmCert(handle, "EK ECC P384");
        }

        /// <summary>
        /// Gets the TPM SRK public key.
        /// </summary>
        /// <param name="srkHandle">The SRK handle.</param>
        /// <returns>The TPM SRK public key. Null if the SRK wasn't found.</returns>
        public TpmPublic GetSrk(out TpmHandle srkHandle) {
            srkHandle = new TpmHandle(Tpm.SrkHandle);
            return this.GetTpmPublic(srkHandle, "SRK");
        }

        /// <summary>
        /// Gets the TPM PRK public key.
        /// </summary>
        /// <param name="prkHandle">The PRK handle.</param>
        /// <returns>The TPM PRK public key. Null if the PRK wasn't found.</returns>
        public TpmPublic GetPrk(out TpmHandle prkHandle) {
            prkHandle = new TpmHandle(Tpm.PrkHandle);
            return this.GetTpmPublic(prkHandle, "PRK");
        }

        /// <summary>
        /// Gets the TPM DDID public key.
        /// </summary>
        /// <param name="ddidHandle">The DDID handle.</param>
        /// <returns>The TPM DDID public key. Null if the DDID wasn't found.</returns>
        private TpmPublic GetDdidFromTpm(out TpmHandle ddidHandle) {
            ddidHandle = new TpmHandle(Tpm.DdidHandle);
            return this.GetTpmPublic(ddidHandle, "DDID");
        }

        /// <summary>
        /// Gets the TPM hardware DDID buffer.
        /// </summary>
        /// <returns>Hardware DDID buffer.  Empty TPM buffer on failure.</returns>
        /// <param name="allowGeneratedDdid">If true, will return a generated DDID if one was found or generated.</param>
        public byte[] GetDdid(bool allowGeneratedDdid = false) {
            // Both branches read the persistent DDID handle, because GetDdid(out) forwards to
            // GetDdidFromTpm.
            TpmPublic ddidPub = allowGeneratedDdid ? this.GetDdid(out TpmHandle ddidHandle) : this.GetDdidFromTpm(out ddidHandle);
            // A missing DDID yields an empty array, never null, so callers can test Length.
            return ddidPub?.GetTpm2BRepresentation() ?? Array.Empty<byte>();
        }

        /// <summary>
        /// Gets the TPM DDID public key.
        /// </summary>
        /// <param name="ddidHandle">The DDID handle.</param>
        /// <returns>The TPM DDID public key. Null if the DDID wasn't found.</returns>
        public TpmPublic GetDdid(out TpmHandle ddidHandle) {
            return this.GetDdidFromTpm(out ddidHandle);
        }

        /// <summary>
        /// Gets the digest of the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="validation">The validation.</param>
        /// <returns>The digest. Null if unable to get the digest.</returns>
        /// <exception cref="ArgumentNullException">Data was null.</exception>
        public byte[] GetDigest(byte[] data, out TkHashcheck validation) {
            // Empty data passes this check but never enters the loop, so SequenceComplete is not
            // called and the method returns null with a null ticket.
            if (data is null) {
                throw new ArgumentNullException(nameof(data));
            }

            byte[] hash = null;
            validation = null;
            try {
                AuthValue owner = this.Tpm2.OwnerAuth;
                TpmHandle seq = this.Tpm2.HashSequenceStart(owner, TpmAlgId.Sha256);
                int bufferSize = 1024; // hash this many bytes at a time
                // Example: 2500 bytes go as updates of 1024 bytes at offsets 0 and 1024, then
                // SequenceComplete gets the last 452 bytes from offset 2048.
                for (int start = 0;
                    start < data.Length;
                    start += bufferSize) {
                    // ToArray to create an array small enough to send as a single request. The array
                    // from Take may be too big and cause a parameter size error.
                    var buffer = data.Skip(start)
                        .Take(Math.Min(bufferSize, data.Length - start))
                        .ToArray();
                    // The strict less-than sends a final full chunk to SequenceComplete; with
                    // exactly 2048 bytes, the chunk at 1024 completes the sequence and no empty
                    // call follows.
                    if (start + bufferSize < data.Length) {
                        this.Tpm2.SequenceUpdate(seq, buffer);
                    }
                    else // End of data, finish up
                    {
                        // Completing under the owner hierarchy makes the TPM return a hashcheck
                        // ticket with the hash; Sign with a restricted key accepts a digest only
                        // with such a ticket.
                        hash = this.Tpm2.SequenceComplete(seq, buffer, TpmRh.Owner, out validation);
                    }
                }
            }
            catch (TpmException) { /* Ignore, fields are initialized to null and will return null */ }

            return hash;
        }

        /// <summary>
        /// Adds a nonce to the digest.
        /// </summary>
        /// <param name="digest">The digest.</param>
        /// <param name="nonce">The nonce.</param>
        /// <param name="validation">The validation.</param>
        /// <returns>A new digest with the nonce added. Null if unable to add nonce to digest.</returns>
        public byte[] AddNonce(byte[] digest, byte[] nonce, out TkHashcheck validation) {
            if (digest is null) {
                throw new ArgumentNullException(nameof(digest));
            }
            if (nonce is null) {
                throw new ArgumentNullException(nameof(nonce));
            }

            // The input is digest followed by nonce; a 32-byte digest and a 16-byte nonce give 48
            // bytes, one SequenceComplete call.
            byte[] data = new byte[digest.Length + nonce.Length];
            Buffer.BlockCopy(digest, 0, data, 0, digest.Length);
            Buffer.BlockCopy(nonce, 0, data, digest.Length, nonce.Length);

            return this.GetDigest(data, out validation);
        }

        /// <summary>
        /// Creates a signed digest.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="nonce">The nonce.</param>
        /// <returns>The signed digest. Null if unable to get sign the digest.</returns>
        /// <param name="digest">The created digest.</param>
        public byte[] CreateSignedDigest(byte[] data, byte[] nonce, out byte[] digest) {
            digest = null;

            if (data is null) {
                throw new ArgumentNullException(nameof(data));
            }
            if (nonce is null) {
                throw new ArgumentNullException(nameof(nonce));
            }

            // Only the handle is used; it is set even when no DDID exists, and signing then fails
            // inside SignDigest and returns null.
            this.GetDdid(out TpmHandle ddidHandle);

            // Create a policy session and sign with the DDID policy
            AuthSession authSession = this.HandleDdidPolicy();
            // A null policy session makes SignDigest use the key's default authorization instead
            // of the DDID policy.
            var signature = this.CreateSignedDigest(ddidHandle, authSession, data, nonce, out digest);

            // Don't need auth policy session anymore, so release resources 
            if (authSession != null) {
                // The session was consumed by the Sign call above; flushing frees its TPM slot.
                this.Tpm2.FlushContext(authSession);

                // Extend the DDID auth policy to prevent further use. We don't need the DDID anymore
                var handle = new TpmHandle(Tpm.DdidSoftwarePolicyHandle);
                // Extending the software policy index with random bytes changes its contents, so a
                // later HandleDdidPolicy call reads a different PolicyNV operand and builds a
                // different policy digest than this session met.
                this.Tpm2.NvExtend(handle, handle, Globs.GetRandomBytes(32));
            }

            return signature;
        }

        /// <summary>
        /// Creates the DDID auth policy session if there is a valid secure boot policy.
        /// </summary>
        /// <returns>The DDID auth policy session or null if DDID policy is invalid.</returns>
        private AuthSession HandleDdidPolicy() {
            // The order is fixed: read PCR 6, extend the software index, read it back, PolicyNV,
            // PolicyAuthorizeNV, PolicyOR. Each policy command updates the session digest the next
            // one checks.
            AuthSession authSession = null;
            try {
                var policyAuthHandle = new TpmHandle(Tpm.DdidAuthPolicyHandle);
                var softwarePolicyHandle = new TpmHandle(Tpm.DdidSoftwarePolicyHandle);

                // Reads PCR 6 selection where the secure boot state is extended
                PcrSelection[] tpmSelection = new PcrSelection[] { new PcrSelection(TpmAlgId.Sha256, new uint[] { 6 }) };
                // Only the SHA-256 bank of PCR 6 is requested, so pcrValues holds a single entry.
                this.Tpm2.PcrRead(tpmSelection, out PcrSelection[] pcrsRead, out Tpm2bDigest[] pcrValues);

                // Extend known static software PCR policy with current PCR state to see if this was a clean boot
                    byte[] pcrRead = pcrValues[0].buffer;
                TpmHash pcrPolicy = new TpmHash(TpmAlgId.Sha256, pcrRead);

                // Starts an auth policy session
                authSession = this.Tpm2.StartAuthSessionEx(TpmSe.Policy, TpmAlgId.Sha256);

                // Extend the auth session with the software
                this.Tpm2.NvExtend(softwarePolicyHandle, softwarePolicyHandle, pcrPolicy);

                // Read the NV value for the software policy digest to evaluate in the next step
                var swPolicyBufferSize = this.Tpm2.NvReadPublic(softwarePolicyHandle, out var _).dataSize;
                // The whole index is read from offset 0 using the size in its public area;
                // PolicyNV then compares at offset 0 with operation 0, the TPM equality test, so
                // the session records the value just read.
                byte[] swPolicyDigest = this.Tpm2.NvRead(softwarePolicyHandle, softwarePolicyHandle, swPolicyBufferSize, 0);

                // In the auth policy session, evaluate the static policy. In other words, enforce that the policy needs to remain constant for the session to commit.
                this.Tpm2.PolicyNV(softwarePolicyHandle, softwarePolicyHandle, authSession, swPolicyDigest, 0, 0);

                // Verify the policy digest against an initial policy by extending the auth session with the NVRAM index 
                this.Tpm2.PolicyAuthorizeNV(policyAuthHandle, policyAuthHandle, authSession);
                // PolicyAuthorizeNV succeeds only if the session digest so far equals the digest
                // stored in the auth policy index, then resets it; the digest is read afterwards
                // so the OR list holds the new value.
                var ddidAuthPolicyDigest = this.Tpm2.PolicyGetDigest(authSession.Handle);

                // this is the second allowed initial policy created from hash of all 0xFFs
                var allFFsPolicy = new byte[] {
                        0x8f, 0xcd, 0x21, 0x69, 0xab, 0x92, 0x69, 0x4e, 0x0c, 0x63, 0x3f, 0x1a, 0xb7, 0x72, 0x84, 0x2b,
                        0x82, 0x41, 0xbb, 0xc2, 0x02, 0x88, 0x98, 0x1f, 0xc7, 0xac, 0x1e, 0xdd, 0xc1, 0xfd, 0xdb, 0x0e
                };

                // Extend the auth session with the contextually valid initial authorized policies with OR condition to evaluate
                var listofAuthPolicies = new List<Tpm2bDigest> { new Tpm2bDigest(ddidAuthPolicyDigest), new Tpm2bDigest(allFFsPolicy) };
                // PolicyOR requires the current session digest to be in the list, which the first
                // entry guarantees; the combined digest must equal the signing key's auth policy
                // for Sign to succeed.
                this.Tpm2.PolicyOR(authSession.Handle, listofAuthPolicies.ToArray());
            }
            catch (TpmException) {
                // On any TPM failure the caller gets null and signs without a policy session.
                if (authSession != null) {
                    this.Tpm2.FlushContext(authSession);
                }
                authSession = null;
            }

            return authSession;
        }

        /// <summary>
        /// Creates a signed digest.
        /// </summary>
        /// <param name="signHandle">The TPM sign key handle.</param>
        /// <param name="authSession">The auth policy session.</param>
        /// <param name="data">The data.</param>
        /// <param name="nonce">The nonce.</param>
        /// <returns>The signed digest. Null if unable to get sign the digest.</returns>
        /// <remarks>The reason this is being broken into two different functions is for easier testing. The test method can 
        /// be sent a specific sign handle to use instead of reading the DDID handle each time. </remarks>
        private byte[] CreateSignedDigest(TpmHandle signHandle, AuthSession authSession, byte[] data, byte[] nonce, out byte[] digest) {
            // The ticket from hashing the raw data is discarded; only the ticket for the nonce
            // digest goes to Sign, because a ticket must cover the exact digest being signed.
            byte[] signature = null;

            // Hash the data
            digest = this.GetDigest(data, out TkHashcheck validation);

            // Add the nonce to the data; a failed hash leaves no digest to add it to
            TkHashcheck evidence = null;
            digest = digest is null ? null : this.AddNonce(digest, nonce, out evidence);
            // A null ticket means hashing the data or the nonce failed, so signing is skipped and
            // null returned.
            if (evidence != null) {
                // Sign the data digest with the nonce
                signature = this.SignDigest(signHandle, authSession, digest, evidence);
            }

            return signature;
        }

        /// <summary>
        /// Signs the digest.
        /// </summary>
        /// <param name="signHandle">The TPM sign key handle.</param>
        /// <param name="authSession">The auth policy session.</param>
        /// <param name="digest">The digest.</param>
        /// <param name="validation">The validation.</param>
        /// <returns>The signed digest signature. Null if unable to sign the digest.</returns>
        private byte[] SignDigest(TpmHandle signHandle, AuthSession authSession, byte[] digest, TkHashcheck validation) {
            SignatureRsassa sig = null;
            try {
                if (authSession != null) {
                    // Indexing Tpm2 with the session attaches it to this Sign command.
                    sig = this.Tpm2[authSession].Sign(signHandle, digest, new SchemeRsassa(TpmAlgId.Sha256), validation)
                        as SignatureRsassa;
                }
                else // Create DDID Sign
                {
                    // The scheme must agree with the key's RSASSA SHA-256 scheme; a signature of
                    // another type becomes null through the as cast.
                    sig = this.Tpm2.Sign(signHandle, digest, new SchemeRsassa(TpmAlgId.Sha256), validation)
                        as SignatureRsassa;
                }
            }
            catch (TpmException) { /* Ignore, fields are initialized to null and will return null */ }

            // Only the raw signature bytes are returned; VerifyDigestSignature rebuilds the RSASSA
            // SHA-256 wrapper around them.
            return sig?.sig;
        }

        /// <summary>
        /// Verifies the digest signature.
        /// </summary>
        /// <param name="tpmPublic">The public key.</param>
        /// <param name="digest">The digest.</param>
        /// <param name="signature">The digest signature.</param>
        /// <returns>True if signature is valid; false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Trusted key, data, or signature was null.</exception>
        public static bool VerifyDigestSignature(TpmPublic tpmPublic, byte[] digest, byte[] signature) {
            if (tpmPublic is null) {
                throw new ArgumentNullException(nameof(tpmPublic));
            }
            else if (digest is null) {
                throw new ArgumentNullException(nameof(digest));
            }
            else if (signature is null) {
                throw new ArgumentNullException(nameof(signature));
            }

            var valid = false;
            try {
                // The bytes are taken as RSASSA with SHA-256, matching SignDigest; only
                // TpmException becomes false.
                var dataSig = new SignatureRsassa(TpmAlgId.Sha256, signature);
                valid = tpmPublic.VerifySignatureOverHash(digest, dataSig);
            }
            catch (TpmException) { /* Ignore, fields are initialized to false and will return false */ }

            return valid;
        }

        /// <summary>
        /// Gets the TPM certificate.
        /// </summary>
        /// <param name="handle">The TPM certificate handle.</param>
        /// <param name="certType">Type of the certificate.</param>
        /// <returns>The certificate. Null if the certificate wasn't found. </returns>
        private X509Certificate2 GetTpmCert(TpmHandle handle, string certType) {
            X509Certificate2 cert = null;

            try {
                // NvBufferMax is the most bytes one NvRead may return, so the certificate is read
                // in chunks of that size.
                if (this.Tpm2.GetCapability(Cap.TpmProperties, (uint)Pt.NvBufferMax, 1, out ICapabilitiesUnion prop) == 1) {
                    var bufferSize = (ushort)(prop as TaggedTpmPropertyArray).tpmProperty[ 0 ].value;

                    // Read the cert from TPM
                    ushort totalBytesRemaining = this.Tpm2.NvReadPublic(handle, out byte[] _).dataSize;
                    ushort offset = 0;
                    var bytes = new List<byte>();
                    // Example: a 1400-byte certificate with a 1024-byte buffer is read as 1024
                    // bytes at offset 0, then 376 bytes at offset 1024.
                    while (totalBytesRemaining > 0) {
                        var bytesToRead = Math.Min(totalBytesRemaining, bufferSize);
                        byte[] data = this.Tpm2.NvRead(handle, handle, bytesToRead, offset);
                        // A null chunk still advances the offset, so those bytes are left out of
                        // the assembled blob.
                        if (data != null) {
                            bytes.AddRange(data);
                        }

                        // bytesToRead never exceeds totalBytesRemaining, so the unsigned
                        // subtraction reaches exactly zero and ends the loop.
                        totalBytesRemaining -= bytesToRead;
                        offset += bytesToRead;
                    }

                    // Don't use off the TPM cert object as it's already flushed at this point
                    if (bytes.Any()) {
                        // A blob that is not a valid certificate throws CryptographicException,
                        // which the TpmException handler does not catch.
                        cert = new X509Certificate2(bytes.ToArray());
                    }
                }
            }
            catch (TpmException) { /* Ignore, fields are initialized to null and will return null */ }

            return cert;
        }

        /// <summary>
        /// Gets the TPM public key.
        /// </summary>
        /// <param name="handle">The TPM public key handle.</param>
        /// <param name="keyType">Type of the public key. Primarty used for logging.</param>
        /// <returns>The TPM public key wrapped in <see cref="TpmPublic"/> object. Null if key wasn't found. </returns>
        private TpmPublic GetTpmPublic(TpmHandle handle, string keyType) {
            TpmPublic key = null;

            try {
                // A handle with no object behind it throws TpmException, which maps to null; the
                // name outputs are discarded.
                key = this.Tpm2.ReadPublic(handle, out byte[] _, out byte[] _);
            }
            catch (TpmException) { /* Ignore, fields are initialized to null and will return null */ }

            return key;
        }

        /// <summary>
        /// Dispose of the TPM.
        /// </summary>
        /// <param name="disposing">Dispose of managed resources.</param>
        protected virtual void Dispose(bool disposing) {
            // Calls after the first do nothing.
            if (!this._disposedValue) {
                if (disposing) {
                    // The Tpm2 wrapper is released only on the explicit Dispose path.
                    this.Tpm2.Dispose();
                }

                this._disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose of the TPM.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Gets the TPM EK public key.
        /// </summary>
        /// <param name="ekHandle">The EK handle.</param>
        /// <returns>The TPM EK public key. Null if the EK wasn't found.</returns>
        public TpmPublic GetEk(out TpmHandle ekHandle) {
            // Only the RSA EK persistent handle is read here.
            ekHandle = new TpmHandle(Tpm.EkRsaHandle);
            return this.GetTpmPublic(ekHandle, "EK");
        }

        /// <summary>
        /// Generates the registration key.
        /// </summary>
        /// <param name="publicKey">The generated public key.</param>
        /// <param name="privateKey">The generated private key.</param>
        /// <returns>The generated public key handle.</returns>
        public TpmHandle CreateRegistrationKey(out TpmPublic publicKey, out TpmPrivate privateKey) {
            // The registration key is loaded, and the caller owns the returned transient handle.
            this.CreateTpmKey(true, out TpmHandle registerHandle, out publicKey, out privateKey);
            return registerHandle;
        }

        /// <summary>
        /// Generates the encryption key.
        /// </summary>
        /// <param name="publicKey">The generated public key.</param>
        /// <param name="privateKey">The generated private key.</param>
        public void CreateEncryptionKey(out TpmPublic publicKey, out TpmPrivate privateKey) {
            // The encryption key is never loaded; callers get only its public and private blobs.
            this.CreateTpmKey(false, out _ , out publicKey, out privateKey);
        }

        private TpmHandle GetParentHandle(out TpmPublic publicKey) {
            // The PRK is preferred when its public area can be read; otherwise the SRK is used.
            publicKey = this.GetPrk(out TpmHandle parentHandle);
            if (parentHandle != null && publicKey != null) {
                return parentHandle;
            }

            // Root of trust key not present, use the storage root key
            publicKey = this.GetSrk(out parentHandle);

            // The SRK handle is returned even when its public area was not found, so a missing SRK
            // surfaces as a TpmException from Create.
            return parentHandle;
        }

        /// <summary>
        /// Creates and returns an authorized auth session.
        /// </summary>
        /// <param name="tpm">The TPM object.</param>
        /// <returns>An authorized auth session.</returns>
        public static AuthSession CreatePrkAuthSession(Tpm2 tpm) {
            AuthSession session;
            try {
                // The caller owns the returned session and must flush it; CreateTpmKey and LoadKey
                // do so in finally blocks.
                session = tpm.StartAuthSessionEx(TpmSe.Policy, TpmAlgId.Sha256);
            }
            catch (TpmException) {
                throw;
            }

            try {
                // Don't require owner to change owner auth value
                var tree = new PolicyTree(TpmAlgId.Sha256);
                // PolicyPassword lets the session carry the PRK's auth value as a plain password.
                tree.CreateNormalizedPolicy(new[] { new PolicyAce[] { new TpmPolicyPassword() } });
                session.RunPolicy(tpm, tree);
            }
            catch (TpmException) {
                tpm.FlushContext(session);
                throw;
            }

            try {
                var secureFuseStatePolicy = new Tpm2bDigest(new byte[] {
                        0x6f, 0xb5, 0xcf, 0xef, 0xfb, 0x7a, 0x0d, 0x16, 0xdd, 0x97, 0x86, 0xbb, 0x41, 0xb1, 0x14, 0xcd,
                        0x8c, 0x49, 0xff, 0x25, 0x1d, 0x22, 0x26, 0xd5, 0xeb, 0x3a, 0x29, 0x42, 0xd0, 0xe7, 0x82, 0xfc
                    }); // H(FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF)
                // These bytes are the same as allFFsPolicy in HandleDdidPolicy.
                var softwareStatePolicy = new Tpm2bDigest(new byte[] {
                        0x8f, 0xcd, 0x21, 0x69, 0xab, 0x92, 0x69, 0x4e, 0x0c, 0x63, 0x3f, 0x1a, 0xb7, 0x72, 0x84, 0x2b,
                        0x82, 0x41, 0xbb, 0xc2, 0x02, 0x88, 0x98, 0x1f, 0xc7, 0xac, 0x1e, 0xdd, 0xc1, 0xfd, 0xdb, 0x0e
                    }); // H(H(allzeros + H(FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF FF) + allzeros) + H(allzeros + H(allzeros))

                // OR of approved secure boot states
                var threshold = new Tpm2bDigest[] { secureFuseStatePolicy, softwareStatePolicy };
                // PolicyOR throws TpmException unless the session digest at this point equals one
                // of the two entries; the combined digest must match the PRK's auth policy.
                tpm.PolicyOR(session.Handle, threshold);
            }
            catch (TpmException) {
                tpm.FlushContext(session);
                throw;
            }

            return session;
        }

        /// <summary>
        /// This tree's digest becomes the key's auth policy; ProcessChallengeResponse rebuilds it
        /// with GetPolicy(true) and runs the "Activate" branch, so branch commands, names and order
        /// must stay in step with existing keys.
        /// </summary>
        private static PolicyTree GetPolicy(bool useRegistrationKey) {

            var tree = new PolicyTree(TpmAlgId.Sha256);
            var or = new TpmPolicyOr();
            tree.SetPolicyRoot(or);

            if (useRegistrationKey) {
                or.AddPolicyBranch(new TpmPolicyCommand(TpmCc.ActivateCredential, "Activate"));
                or.AddPolicyBranch(new TpmPolicyCommand(TpmCc.Sign, "Sign"));
            }
            else {
                or.AddPolicyBranch(new TpmPolicyCommand(TpmCc.RsaDecrypt, "RsaDecrypt"));
                or.AddPolicyBranch(new TpmPolicyCommand(TpmCc.RsaEncrypt, "RsaEncrypt"));
            }

            return tree;
        }

        private void CreateTpmKey(bool useRegistrationKey, out TpmHandle handle, out TpmPublic publicKey, out TpmPrivate privateKey) {
            handle = null;
            publicKey = null;
            privateKey = null;

            AuthSession session = null;
            try {
                TpmHandle parentHandle = this.GetParentHandle(out TpmPublic rootOfTrustKey);
                PolicyTree tree = Tpm.GetPolicy(useRegistrationKey);

                // FixedTPM and FixedParent bar duplication, NoDA exempts the key from
                // dictionary-attack lockout, and SensitiveDataOrigin makes the TPM generate the
                // private part.
                var attributes = ObjectAttr.FixedTPM | ObjectAttr.FixedParent | ObjectAttr.NoDA // Non-duplicatable
                    | ObjectAttr.SensitiveDataOrigin;
                IAsymSchemeUnion scheme;
                if (useRegistrationKey) {
                    // Without UserWithAuth every use needs the policy; Restricted with Sign means
                    // the TPM signs only digests backed by its own hashcheck ticket.
                    attributes |= ObjectAttr.AdminWithPolicy | ObjectAttr.Restricted | ObjectAttr.Sign;
                    scheme = new SchemeRsassa(TpmAlgId.Sha256);
                }
                else {
                    attributes |= ObjectAttr.UserWithAuth | ObjectAttr.Decrypt;
                    // A null scheme leaves the padding choice to each RsaEncrypt or RsaDecrypt
                    // call.
                    scheme = new NullAsymScheme();
                }

                // A 2048-bit key with exponent 0, which the TPM takes as the default 65537.
                var keyParms = new RsaParms(new SymDefObject(), scheme, 2048, 0);
                var pubKeyTemplate = new TpmPublic(TpmAlgId.Sha256, attributes, tree.GetPolicyDigest(), keyParms, new Tpm2bPublicKeyRsa());

                // Evaluate the policy session for the key
                if (parentHandle.handle == Tpm.PrkHandle) {
                    session = Tpm.CreatePrkAuthSession(this.Tpm2);

                    privateKey = this.Tpm2[session].Create(parentHandle, new SensitiveCreate(), pubKeyTemplate, null, Array.Empty<PcrSelection>(),
                        out publicKey, out _, out _, out _);
                }
                else {
                    privateKey = this.Tpm2.Create(parentHandle, new SensitiveCreate(), pubKeyTemplate, null, Array.Empty<PcrSelection>(),
                        out publicKey, out _, out _, out _);
                }

                // Only the registration key is loaded; the handle stays null for an encryption
                // key.
                if (useRegistrationKey) {
                    handle = this.LoadKey(parentHandle, publicKey, privateKey);
                }
            }
            finally {
                // The session is flushed whether Create or Load succeeded or threw; TPM errors
                // still propagate, since nothing catches them here.
                if (session != null) {
                    this.Tpm2.FlushContext(session);
                }
            }
        }

        private TpmHandle LoadKey(TpmHandle parentHandle, TpmPublic publicKey, TpmPrivate privateKey, bool throwException = true) {
            AuthSession session = null;
            try {
                Tpm2._Behavior.Strict = true;
                // This first Load carries no authorization and is expected to fail with
                // AuthMissing; the expected-error marker keeps that code from throwing.
                Tpm2._ExpectError(TpmRc.AuthMissing).Load(parentHandle, privateKey, publicKey);

                TpmHandle handle;
                // Loading under the PRK needs the policy session; under the SRK a default password
                // session is used.
                if (parentHandle.handle == Tpm.PrkHandle) {
                    session = Tpm.CreatePrkAuthSession(this.Tpm2);
                    handle = this.Tpm2[session].Load(parentHandle, privateKey, publicKey);
                }
                else {
                    handle = this.Tpm2[Auth.Session].Load(parentHandle, privateKey, publicKey);
                }
                Tpm2._Behavior.Strict = false;
                return handle;
            }
            catch (TpmException) {
                // With the default throwException of true, TPM errors propagate and the null
                // return is reached only when false is passed.
                if (throwException) {
                    throw;
                }
            }
            finally {
                if (session != null) {
                    this.Tpm2.FlushContext(session);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a credential for ActivateCredential in software: returns the plain 32-byte
        /// challenge to keep for comparison and sets the three encrypted outputs. Null keys give
        /// empty arrays everywhere.
        /// </summary>
        public static byte[] EncryptChallenge(TpmPublic ekPublic, TpmPublic rkPublic, out byte[] cipherChallenge, out byte[] cipherRandomSeed, out byte[] integrityHmac) {
            cipherChallenge = Array.Empty<byte>();
            cipherRandomSeed = Array.Empty<byte>();
            integrityHmac = Array.Empty<byte>();

            if(ekPublic == null || rkPublic == null) {
                return Array.Empty<byte>();
            }

            var challenge = Globs.GetRandomBytes(32);

            // The seed is as long as the EK name-algorithm digest, 32 bytes for SHA-256, and is
            // OAEP-encrypted to the EK.
            var encSecret = Globs.GetRandomBytes(CryptoLib.DigestSize(ekPublic.nameAlg));
            // The TPM 2.0 credential format requires the OAEP label "IDENTITY" with its
            // terminating zero byte.
            cipherRandomSeed = ekPublic.EncryptOaep(encSecret, Encoding.UTF8.GetBytes("IDENTITY\0"));

            // KDFa with "STORAGE"
            SymDefObject sym = (ekPublic.parameters as RsaParms).symmetric;
            // KDFa with label "STORAGE" and the RK name as context yields a key of the EK's
            // symmetric size, such as 128 bits for AES-128, which keys the cipher below.
            var hmacKey = KDF.KDFa(ekPublic.nameAlg, encSecret, "STORAGE", rkPublic.GetName(), Array.Empty<byte>(), (int)sym.KeyBits);

            var unencChallenge = new Tpm2bDigest(challenge);
            // The challenge is marshalled as a sized buffer, a 2-byte length plus 32 bytes,
            // because ActivateCredential removes that size after decrypting.
            var marsha = Marshaller.GetTpmRepresentation(unencChallenge);

            var localSymDef = sym.Copy();
            // The credential format uses CFB regardless of the EK's mode, so a copy is changed.
            localSymDef.Mode = TpmAlgId.Cfb;
            using (var c = SymCipher.Create(localSymDef, hmacKey, null)) {
                // An unsupported symmetric definition returns an empty challenge while
                // cipherRandomSeed is already set; only the return value signals this case.
                if (c == null) {
                    return Array.Empty<byte>();
                }
                cipherChallenge = c.Encrypt(marsha, null);
            }

            var hSize = CryptoLib.DigestSize(ekPublic.nameAlg);
            // The integrity key uses label "INTEGRITY", no context, and one digest length, 256
            // bits for SHA-256.
            var hmacArg = KDF.KDFa(ekPublic.nameAlg, encSecret, "INTEGRITY", Array.Empty<byte>(), Array.Empty<byte>(), hSize * 8);
            // The HMAC covers the encrypted credential followed by the RK name, so activation
            // succeeds only for that key.
            integrityHmac = CryptoLib.Hmac(ekPublic.nameAlg, hmacArg, Globs.Concatenate(cipherChallenge, rkPublic.GetName()));

            return challenge;
        }

        /// <summary>
        /// Any blank string, null key, bad Base64 or missing EK returns an empty array; otherwise
        /// the decrypted credential is returned.
        /// </summary>
        public byte[] ProcessChallengeResponse(TpmHandle rkHandle, TpmPublic rkPublic, string base64CipherChallenge, string base64CipherRandomSeed, string base64IntegrityHmac) {
            var clientCertificate = Array.Empty<byte>();

            if (string.IsNullOrWhiteSpace(base64CipherChallenge)
                || string.IsNullOrWhiteSpace(base64CipherRandomSeed)
                || string.IsNullOrWhiteSpace(base64IntegrityHmac)
                || rkHandle == null
                || rkPublic == null) {
                return clientCertificate;
            }

            // decode the base64 string
            byte[] cipherRandomSeedBytes, cipherChallengeBytes, integrityHmacBytes;
            try {
                cipherRandomSeedBytes = System.Convert.FromBase64String(base64CipherRandomSeed);
                cipherChallengeBytes = System.Convert.FromBase64String(base64CipherChallenge);
                integrityHmacBytes = System.Convert.FromBase64String(base64IntegrityHmac);
            }
            catch (Exception) {
                return clientCertificate;
            }

            TpmPublic ekPublic = this.GetEk(out TpmHandle ekHandle);
            if (ekPublic == null) {
                return clientCertificate;
            }

            AuthSession authSession = null;
            AuthSession authSessionEk = null;
            try {
                // IdObject takes the HMAC first, then the encrypted credential.
                var cred = new IdObject(integrityHmacBytes, cipherChallengeBytes);

                // Start an auth session with a policy
                var treeRk = Tpm.GetPolicy(true);
                authSession = this.Tpm2.StartAuthSessionEx(TpmSe.Policy, rkPublic.nameAlg);
                // Runs the "Activate" branch of the same tree the registration key was created
                // with.
                authSession.RunPolicy(this.Tpm2, treeRk, "Activate");

                var treeEk = new PolicyTree(ekPublic.nameAlg);
                // The EK's policy is met with PolicySecret on the endorsement hierarchy.
                treeEk.SetPolicyRoot(new TpmPolicySecret(TpmRh.Endorsement));

                // Session order matters below: the first authorizes the RK as activate handle, the
                // second the EK as key handle.
                authSessionEk = this.Tpm2.StartAuthSessionEx(TpmSe.Policy, ekPublic.nameAlg);
                authSessionEk.RunPolicy(this.Tpm2, treeEk, null);

                // Decrypt seed with endorsement key
                clientCertificate = this.Tpm2[authSession, authSessionEk].ActivateCredential(rkHandle, ekHandle, cred, cipherRandomSeedBytes);
            }
            catch (TpmException) {
                // Ignore
            }
            finally {
                if (authSession != null) {
                    this.Tpm2.FlushContext(authSession);
                }
                if (authSessionEk != null) {
                    this.Tpm2.FlushContext(authSessionEk);
                }
            }

            return clientCertificate;
        }
    }
}
