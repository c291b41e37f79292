/*
 * Reads a file's Authenticode signatures through WinVerifyTrust and returns each signer's leaf
 * certificate, hash algorithm name and verification time. GetSigningInfo builds
 * WINTRUST_FILE_INFO, WINTRUST_DATA and, on newer systems, WINTRUST_SIGNATURE_SETTINGS in
 * unmanaged memory. It makes one call to learn how many signatures exist, then for each index
 * makes a verify call that keeps state, walks that state's signers and closes it. Managed copies
 * of the structs are kept beside the native buffers: they must be written with
 * Marshal.StructureToPtr before each native call and read back afterwards to see what the call
 * filled in. FreeMemory releases the buffers in a finally block.
 */
using Torritix.TrustedDevice.Console.Security.Interfaces;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Torritix.TrustedDevice.Console.Security
{
    public static class SigningHelper
    {
        #region WinTrust.PInvokes
        /// <summary>
        /// Parsed into a Guid in PerformGenericAthenticodeSignatureTrustValidation and copied to
        /// native memory as the action ID passed to every WinVerifyTrust call.
        /// </summary>
        private const string WINTRUST_ACTION_GENERIC_VERIFY_V2 = "{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}";
        private const int SGNR_TYPE_TIMESTAMP = 0x00000010;
        private const int WTD_UI_NONE = 2;
        private const int WTD_CHOICE_FILE = 1;
        private const int WTD_REVOKE_NONE = 0;
        private const int WTD_REVOKE_WHOLECHAIN = 1;

        /// <summary>
        /// VERIFY makes WinVerifyTrust keep provider state in hWVTStateData until a later call with
        /// CLOSE releases it. IGNORE keeps no state, which suits the first, counting call.
        /// </summary>
        private const int WTD_STATEACTION_IGNORE = 0x00000000;
        private const int WTD_STATEACTION_VERIFY = 0x00000001;
        private const int WTD_STATEACTION_CLOSE = 0x00000002;

        private const int WTD_REVOCATION_CHECK_NONE = 0x00000010;
        private const int WTD_REVOCATION_CHECK_CHAIN = 0x00000040;

        private const int WTD_UICONTEXT_EXECUTE = 0;

        /// <summary>
        /// VERIFY_SPECIFIC selects the signature at dwIndex. GET_SECONDARY_SIG_COUNT asks
        /// WinVerifyTrust to report the count in cSecondarySigs.
        /// </summary>
        private const int WSS_VERIFY_SPECIFIC = 0x00000001;
        private const int WSS_GET_SECONDARY_SIG_COUNT = 0x00000002;

        private static string ConvertIntPtrToBase64String(IntPtr ptr, int length)
        {
            var binaryArray = new byte[length];
            Marshal.Copy(ptr, binaryArray, 0, binaryArray.Length);

            return Convert.ToBase64String(binaryArray);
        }

        /// <summary>
        /// Result row for one signer. Because it is a value type, the Set helpers take a copy and
        /// return the changed copy, which callers must assign back. TimeStamp stays
        /// default(DateTime) and HashAlgorithm stays null when those helpers find nothing.
        /// </summary>
        public struct SigningInfo
        {
            public X509Certificate2 Certificate { get; set; }
            public DateTime TimeStamp { get; set; }
            public string HashAlgorithm { get; set; }
        }

        /// <summary>
        /// The sequential structs below mirror native WinTrust and CryptoAPI layouts field by
        /// field. PtrToStructure and StructureToPtr rely on each field's order and size, so
        /// reordering or retyping a field shifts every later one. Their bool fields marshal as
        /// 4-byte Win32 BOOL by default.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CERT_CONTEXT
        {
            public int dwCertEncodingType;
            /// <summary>
            /// pbCertEncoded and cbCertEncoded give the encoded certificate bytes that
            /// SetCertIntoSigningInfo copies out.
            /// </summary>
            public IntPtr pbCertEncoded;
            public int cbCertEncoded;
            public IntPtr pCertInfo;
            public IntPtr hCertStore;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CMSG_SIGNER_INFO
        {
            public int dwVersion;
            public CRYPT_INTEGER_BLOB Issuer;
            public CRYPT_INTEGER_BLOB SerialNumber;
            /// <summary>
            /// HashAlgorithm.pszObjId points to the ANSI OID string that
            /// SetHashAlgorithmNameIntoSigningInfo reads.
            /// </summary>
            public CRYPT_ALGORITHM_IDENTIFIER HashAlgorithm;
            public CRYPT_ALGORITHM_IDENTIFIER HashEncryptionAlgorithm;
            public CRYPT_INTEGER_BLOB EncryptedHash;
            public CRYPT_ATTRIBUTES AuthAttrs;
            public CRYPT_ATTRIBUTES UnauthAttrs;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_ALGORITHM_IDENTIFIER
        {
            public IntPtr pszObjId;
            public CRYPT_INTEGER_BLOB Parameters;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_ATTRIBUTES
        {
            public int cAttr;
            public IntPtr rgAttr;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_INTEGER_BLOB
        {
            public int cbData;
            public IntPtr pbData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_PROVIDER_CERT
        {
            public int cbStruct;                    // = sizeof(CRYPT_PROVIDER_CERT)
            public IntPtr pCert;                        // CERT_CONTEXT * 
            public bool fCommercial;
            public bool fTrustedRoot;
            public bool fSelfSigned;
            public bool fTestCert;
            public int dwRevokedReason;
            public int dwConfidence;
            public int dwError;
            public IntPtr pTrustListContext;         // CTL_CONTEXT*
            public bool fTrustListSignerCert;
            public IntPtr pCtlContext;               // CTL_CONTEXT*
            public int dwCtlError;
            public bool fIsCyclic;
            public IntPtr pChainElement;             // CERT_CHAIN_ELEMENT*
        }

        /// <summary>
        /// GetSigningInfo and its helpers read only csSigners and sftSystemTime from this struct.
        /// The full layout is still needed so those two fields are read at the right offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_PROVIDER_DATA
        {
            public int cbStruct;                    // = sizeof(CRYPT_PROVIDER_DATA)
            public IntPtr pWintrustData;             // WINTRUST_DATA*
            public bool fOpenedFile;
            public IntPtr hWndParent;
            public IntPtr pgActionID;                // GUID *
            public IntPtr hProv;
            public int dwError;
            public int dwRegSecuritySettings;       // = WTPF_*
            public int dwRegPolicySettings;         // = WTPF_*
            public IntPtr psPfns;                    // WINTRUST_PROVIDER_FUNCTIONS*
            public int cdwTrustStepErrors;
            public IntPtr padwTrustStepErrors;
            public int chStores;
            public IntPtr pahStores;                 // HCERTSTORE*
            public int dwEncoding;                  // = WTPF_*
            public IntPtr hMsg;                      // HCRYPTMSG
            public int csSigners;
            public IntPtr pasSigners;                // CRYPT_PROVIDER_SGNR *
            public int csProvPrivData;
            public IntPtr pasProvPrivData;           // CRYPT_PROVIDER_PRIVDATA *
            public int dwSubjectChoice;             // = WTD_CHOICE_*

            public IntPtr pPDSip;                    // SIP_DISPATCH_INFO*
            public IntPtr pszUsageOID;               // LPSTR         - OID requested
            public bool fRecallWithState;

            /// <summary>
            /// system time that the caller wants for verification purposes.
            /// </summary>
            public System.Runtime.InteropServices.ComTypes.FILETIME sftSystemTime;  // optional

            public IntPtr pszCTLSignerUsageOID;       // LPSTR - OID to verify as an explicit usage of the CTL signer.
            public int dwProvFlags;                 // = WTD_PROV_FLAGS_MASK & WTHelperGetProvFlags()
            public int dwFinalError;                // final TRUST_E_ status
            public IntPtr pRequestUsage;             // CERT_USAGE_MATCH (count and usage array) along with the selectors used to determine the usage.
            public int dwTrustPubSettings;          // update of WTD_TRUST_PUB_CONFIG_MASK
            public int dwUIStateFlags;              // WTD_UISTATE_ flags.
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CRYPT_PROVIDER_SGNR
        {
            public int cbStruct;                    // = sizeof(CRYPT_PROVIDER_SGNR )

            /// <summary>
            /// System time of verification. If not specified in the WINTRUST_DATA, then the
            /// verification is done up to most recent, wherein this value equals the value in the CRYPT_PROVIDER_DATA.
            /// </summary>
            public System.Runtime.InteropServices.ComTypes.FILETIME sftVerifyAsOf;                  // system time

            public int csCertChain;                 // # of certs in chain, including the end1 cert, but not the root.
            public IntPtr pasCertChain;              // CRYPT_PROVIDER_CERT* - pasCertChain[0] is the end cert.
            public int dwSignerType;                // = SGNR_TYPE_TIMESTAMP if this was a timestamp signer
            public IntPtr psSigner;                  // CMSG_SIGNER_INFO*
            public int dwError;
            public int csCounterSigners;            // The # of counter signer infos, not the # of counter signer certs.
            public IntPtr pasCounterSigners;         // CRYPT_PROVIDER_SGNR*, counter sigs are SGNR_TYPE_TIMESTAMP
            public IntPtr pChainContext;             // CERT_CHAIN_CONTEXT * only valid from calls to SGNR Aux callbacks
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINTRUST_DATA
        {
            /// <summary>
            /// Filled from Marshal.SizeOf and also used to size the native buffer in
            /// PerformGenericAthenticodeSignatureTrustValidation, so the buffer and the struct
            /// always agree in size.
            /// </summary>
            public int cbStruct;            // = sizeof(WINTRUST_DATA)
            public IntPtr pPolicyCallbackData;   // optional: used to pass data between the app and policy
            public IntPtr pSIPClientData;        // optional: used to pass data between the app and SIP.
            public int dwUIChoice;          // required: UI choice.  WTD_UI_ flags
            public int fdwRevocationChecks; // required: certificate revocation check options.
            public int dwUnionChoice;       // required: which structure is being passed in?
            public IntPtr pFile;                 // WINTRUST_FILE_INFO*
            public int dwStateAction;       // optional
            public IntPtr hWVTStateData;         // optional
            public IntPtr pwszURLReference;      // optional: is not used.

            public int dwProvFlags;         // optional: administrator's specified flags for provider.

            public int dwUIContext;         // optional: which UI to be used: WTD_UICONTEXT_EXECUTE or WTD_UICONTEXT_INSTALL
            public IntPtr pSignatureSettings;    // optional: store and signature identification information to be used when verifying signed files that support multiple signatures.
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINTRUST_FILE_INFO
        {
            public int cbStruct;            // = sizeof(WINTRUST_FILE_INFO)
            public IntPtr pcwszFilePath;         // required, file name to be verified.
            public IntPtr hFile;                 // optional, open handle to FilePath
            public IntPtr pgKnownSubject;        // optional: fill in if the subject type is known.
        }

        /// <summary>
        /// A native copy exists only when GetWinTrustSignatureSettings allocates one on a newer
        /// system. Otherwise the zeroed managed value is used and its pointer stays zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WINTRUST_SIGNATURE_SETTINGS
        {
            public int cbStruct;                    // = sizeof(WINTRUST_SIGNATURE_SETTINGS)
            public int dwIndex;
            public int dwFlags;
            public int cSecondarySigs;              // Number of available secondary signatures, including a primary.
            public int dwVerifiedSigIndex;
            public IntPtr pCryptoPolicy;                 // CERT_STRONG_SIGN_PARA
        }

        #endregion

        /// <summary>
        /// Throws ArgumentNullException for a null wrapNativeMethods and throws Exception when any
        /// WinVerifyTrust verify call returns nonzero. One failing signature index therefore aborts
        /// the whole call rather than being skipped. A signature with several signers adds several
        /// rows.
        /// </summary>
        public static List<SigningInfo> GetSigningInfo(IWrapNativeMethods wrapNativeMethods, string fileName)
        {
            List<SigningInfo> list = [];

            // Every native pointer starts at IntPtr.Zero and is declared before the try. If a
            // later step throws, the outer finally can still free whatever was allocated, because
            // FreeMemory skips zero pointers.
            var ptrFilePath = IntPtr.Zero;
            var ptrFile = IntPtr.Zero;
            var ptrSignatureSettings = IntPtr.Zero;
            var pgActionID = IntPtr.Zero;
            var pWVTData = IntPtr.Zero;
            var ptrProvData = IntPtr.Zero;

            ArgumentNullException.ThrowIfNull(wrapNativeMethods, nameof(wrapNativeMethods));

            try
            {
                // StringToHGlobalAuto yields a wide string on Windows, as pcwszFilePath expects.
                // WINTRUST_FILE_INFO stores only the address, so this buffer must live until the
                // last WinVerifyTrust call.
                ptrFilePath = Marshal.StringToHGlobalAuto(fileName);

                ptrFile = GetWinTrusFilePointer(ptrFilePath);

                var _WVTData = GetWinTrustDataForFile(ptrFile);

                // Passed by ref so the helper can allocate the native settings buffer; on older
                // systems it stays zero.
                var signatureSettings = GetWinTrustSignatureSettings(ref ptrSignatureSettings);

                // The settings must already sit in native memory, because WINTRUST_DATA carries
                // only their address.
                _WVTData = SetSignatureSettingsIntoWinTrustData(ptrSignatureSettings, _WVTData, signatureSettings);

                // This first call runs with WTD_STATEACTION_IGNORE and, when settings exist,
                // WSS_GET_SECONDARY_SIG_COUNT. It verifies the file and reports the secondary
                // count without leaving state to close.
                PerformGenericAthenticodeSignatureTrustValidation(wrapNativeMethods, out pgActionID, out pWVTData, _WVTData, out var hWnd, out var hResult);

                if (hResult != 0)
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "WinVerifyTrust returned 0x{0:x8}", hResult));
                }

                // WinVerifyTrust writes cSecondarySigs into the native buffer, not into the
                // managed copy, so the value is read back here.
                if (ptrSignatureSettings != IntPtr.Zero)
                {
                    signatureSettings = Marshal.PtrToStructure<WINTRUST_SIGNATURE_SETTINGS>(ptrSignatureSettings);
                }

                // Example: with a primary and two further signatures, cSecondarySigs is 2, giving
                // three passes for indexes 0, 1 and 2. Without settings the count stays 0 and the
                // loop runs once.
                var numberOfSignatures = signatureSettings.cSecondarySigs + 1;
                for (int i = 0; i < numberOfSignatures; ++i)
                {
                    // Writes dwIndex and VERIFY_SPECIFIC into the native settings so this pass
                    // checks signature i only. The call does nothing when settings are absent.
                    signatureSettings = SetSignatureIndexToVerifySpecific(ptrSignatureSettings, signatureSettings, i);

                    // VerifySignatureIndex clears hWVTStateData, so each pass opens fresh state
                    // instead of passing the previous pass's closed handle.
                    hResult = VerifySignatureIndex(wrapNativeMethods, pgActionID, pWVTData, ref _WVTData, hWnd);

                    try
                    {
                        if (hResult != 0)
                        {
                            throw new Exception(string.Format(CultureInfo.InvariantCulture, "WinVerifyTrust returned 0x{0:x8} for signature index {1}", hResult, i));
                        }

                        // Reading WINTRUST_DATA back replaces _WVTData with the copy that holds
                        // the state handle WinVerifyTrust just stored. The finally block needs
                        // that handle to close the state.
                        GetCryptoProviderData(wrapNativeMethods, pWVTData, out ptrProvData, out _WVTData, out CRYPT_PROVIDER_DATA provData);

                        for (var idxSigner = 0; idxSigner < provData.csSigners; idxSigner++)
                        {
                            var signingInfo = new SigningInfo();

                            // Passing false and 0 selects the signer itself, not one of its
                            // countersigners.
                            var ptrProvSigner = wrapNativeMethods.WTHelperGetProvSignerFromChain(ptrProvData, idxSigner,
                                false, 0);
                            var ProvSigner = Marshal.PtrToStructure<CRYPT_PROVIDER_SGNR>(ptrProvSigner);
                            // psSigner leads to the CMSG_SIGNER_INFO that carries the hash
                            // algorithm OID.
                            var Signer = Marshal.PtrToStructure<CMSG_SIGNER_INFO>(ProvSigner.psSigner);

                            signingInfo = SetHashAlgorithmNameIntoSigningInfo(signingInfo, Signer);

                            signingInfo = SetHashAlgorithmVerificationDateTimeInfoSigningInfo(provData, signingInfo, ProvSigner);

                            // Appends the row only when the signer yields a leaf certificate;
                            // otherwise this signer adds no entry.
                            SetCertIntoSigningInfo(wrapNativeMethods, list, signingInfo, ptrProvSigner);


                        }
                    }
                    finally
                    {
                        // Runs even when this pass throws, so state opened by the VERIFY call is
                        // released with CLOSE before the exception leaves the loop. The close
                        // result is discarded.
                        _WVTData.dwStateAction = WTD_STATEACTION_CLOSE;
                        Marshal.StructureToPtr(_WVTData, pWVTData, false);
                        _ = wrapNativeMethods.WinVerifyTrust(hWnd, pgActionID, pWVTData);
                    }
                }
            }
            finally
            {
                // Runs after the last WinVerifyTrust call, because the native WINTRUST_DATA and
                // WINTRUST_FILE_INFO point into these buffers until then.
                FreeMemory(ptrFilePath, ptrFile, ptrSignatureSettings, pgActionID, pWVTData, ptrProvData);
            }
            
            return list;

        }

        /// <summary>
        /// Index 0 asks WTHelperGetProvCertFromChain for the end certificate of the signer's chain,
        /// and a cbStruct of zero is treated as no certificate. The encoded bytes are copied into a
        /// managed array before loading, so the resulting X509Certificate2 is built from managed
        /// bytes rather than native memory.
        /// </summary>
        private static void SetCertIntoSigningInfo(IWrapNativeMethods wrapNativeMethods, List<SigningInfo> list, SigningInfo info, IntPtr ptrProvSigner)
        {
            var ProvCert = Marshal.PtrToStructure<CRYPT_PROVIDER_CERT>(wrapNativeMethods.WTHelperGetProvCertFromChain(ptrProvSigner, 0));

            if (ProvCert.cbStruct > 0)
            {
                var cert = Marshal.PtrToStructure<CERT_CONTEXT>(ProvCert.pCert);
                var rawCert = new byte[cert.cbCertEncoded];
                Marshal.Copy(cert.pbCertEncoded, rawCert, 0, cert.cbCertEncoded);
                info.Certificate = X509CertificateLoader.LoadCertificate(rawCert);
                list.Add(info);
            }
        }

        /// <summary>
        /// Sets TimeStamp only when both the high and the low half of the signer's sftVerifyAsOf
        /// differ from the provider's sftSystemTime. Otherwise TimeStamp keeps its default.
        /// </summary>
        private static SigningInfo SetHashAlgorithmVerificationDateTimeInfoSigningInfo(CRYPT_PROVIDER_DATA provData, SigningInfo info, CRYPT_PROVIDER_SGNR ProvSigner)
        {
            if (ProvSigner.sftVerifyAsOf.dwHighDateTime != provData.sftSystemTime.dwHighDateTime &&
                ProvSigner.sftVerifyAsOf.dwLowDateTime != provData.sftSystemTime.dwLowDateTime)
            {
                // Example: high 1 and low -1 (0xFFFFFFFF) give (1 << 32) + 4294967295 = 8589934591
                // ticks of 100 ns. The uint cast stops a low half with its top bit set from being
                // sign-extended and subtracted. FromFileTime returns local time.
                info.TimeStamp = DateTime.FromFileTime(((long)ProvSigner.sftVerifyAsOf.dwHighDateTime << 32) + (uint)ProvSigner.sftVerifyAsOf.dwLowDateTime);
            }

            return info;
        }

        /// <summary>
        /// Maps the signer's ANSI OID string to a friendly name through Oid.FromOidValue and falls
        /// back to "sha256" when that name is null. When the OID pointer is zero, HashAlgorithm
        /// stays null.
        /// </summary>
        private static SigningInfo SetHashAlgorithmNameIntoSigningInfo(SigningInfo info, CMSG_SIGNER_INFO Signer)
        {
            if (Signer.HashAlgorithm.pszObjId != IntPtr.Zero)
            {
                var objId = Marshal.PtrToStringAnsi(Signer.HashAlgorithm.pszObjId);
                if (objId != null)
                {
                    info.HashAlgorithm = Oid.FromOidValue(objId, OidGroup.All).FriendlyName ?? "sha256";
                }
            }

            return info;
        }

        /// <summary>
        /// Releases each non-zero buffer with FreeHGlobal, which matches the AllocHGlobal and
        /// StringToHGlobalAuto calls that created them. Zero pointers are skipped, so a run that
        /// failed partway frees only what it allocated.
        /// </summary>
        private static void FreeMemory(IntPtr pcwszFilePath, IntPtr ptrFile, IntPtr pSignatureSettings, IntPtr pgActionID, IntPtr pWVTData, IntPtr ptrProvData)
        {
            if (pWVTData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pWVTData);
            }

            if (pgActionID != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pgActionID);
            }

            if (pSignatureSettings != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pSignatureSettings);
            }

            if (ptrFile != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrFile);
            }

            if (pcwszFilePath != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pcwszFilePath);
            }
        }

        /// <summary>
        /// Reads the native WINTRUST_DATA back to obtain the hWVTStateData set by the VERIFY call.
        /// That handle becomes a provider data pointer through WTHelperProvDataFromStateData, and
        /// the struct it points to is copied.
        /// </summary>
        private static void GetCryptoProviderData(IWrapNativeMethods wrapNativeMethods, IntPtr pWVTData, out IntPtr ptrProvData, out WINTRUST_DATA WVTData, out CRYPT_PROVIDER_DATA provData)
        {
            WVTData = Marshal.PtrToStructure<WINTRUST_DATA>(pWVTData);

            ptrProvData = wrapNativeMethods.WTHelperProvDataFromStateData(WVTData.hWVTStateData);

            provData = Marshal.PtrToStructure<CRYPT_PROVIDER_DATA>(ptrProvData);
        }

        /// <summary>
        /// Sets VERIFY and clears the state handle in the managed copy, then writes it to native
        /// memory before calling. Without the write, WinVerifyTrust would still see the previous
        /// action and handle.
        /// </summary>
        private static int VerifySignatureIndex(IWrapNativeMethods wrapNativeMethods, IntPtr pgActionID, IntPtr pWVTData, ref WINTRUST_DATA WVTData, IntPtr hWnd)
        {
            WVTData.dwStateAction = WTD_STATEACTION_VERIFY;
            WVTData.hWVTStateData = IntPtr.Zero;
            Marshal.StructureToPtr(WVTData, pWVTData, false);

            return wrapNativeMethods.WinVerifyTrust(hWnd, pgActionID, pWVTData);
        }

        /// <summary>
        /// Updates both the managed copy and the native buffer, and returns the copy so the
        /// caller's value stays in step with what WinVerifyTrust reads.
        /// </summary>
        private static WINTRUST_SIGNATURE_SETTINGS SetSignatureIndexToVerifySpecific(IntPtr pSignatureSettings, WINTRUST_SIGNATURE_SETTINGS signatureSettings, int idx)
        {
            if (pSignatureSettings != IntPtr.Zero)
            {
                signatureSettings.dwIndex = idx;
                signatureSettings.dwFlags = WSS_VERIFY_SPECIFIC;
                Marshal.StructureToPtr(signatureSettings, pSignatureSettings, false);
            }

            return signatureSettings;
        }

        /// <summary>
        /// Allocates native buffers for the 16-byte action GUID and for WINTRUST_DATA and hands
        /// them out, so later calls reuse them and FreeMemory frees them. The window handle -1
        /// tells WinVerifyTrust there is no interactive user, matching WTD_UI_NONE.
        /// </summary>
        private static void PerformGenericAthenticodeSignatureTrustValidation(IWrapNativeMethods wrapNativeMethods, out IntPtr pgActionID, out IntPtr pWVTData, WINTRUST_DATA WVTData, out IntPtr hWnd, out int hResult)
        {
            byte[] actionID = new Guid(WINTRUST_ACTION_GENERIC_VERIFY_V2).ToByteArray();
            pgActionID = Marshal.AllocHGlobal(actionID.Length);
            Marshal.Copy(actionID, 0, pgActionID, actionID.Length);

            pWVTData = Marshal.AllocHGlobal(WVTData.cbStruct);
            // fDeleteOld is false here and in every StructureToPtr call in this class. These
            // structs hold only ints and IntPtrs, so the old native contents hold nothing that
            // needs releasing.
            Marshal.StructureToPtr(WVTData, pWVTData, false);

            hWnd = new IntPtr(-1);

            hResult = wrapNativeMethods.WinVerifyTrust(hWnd, pgActionID, pWVTData);
        }

        private static WINTRUST_DATA SetSignatureSettingsIntoWinTrustData(IntPtr pSignatureSettings, WINTRUST_DATA WVTData, WINTRUST_SIGNATURE_SETTINGS signatureSettings)
        {
            if (pSignatureSettings != IntPtr.Zero)
            {
                Marshal.StructureToPtr(signatureSettings, pSignatureSettings, false);
                WVTData.pSignatureSettings = pSignatureSettings;
            }

            return WVTData;
        }

        /// <summary>
        /// Builds the request for a file path with no UI and no revocation checking. The state
        /// action starts as IGNORE for the counting call, and VerifySignatureIndex changes it
        /// later.
        /// </summary>
        private static WINTRUST_DATA GetWinTrustDataForFile(IntPtr ptrFile)
        {
            return new WINTRUST_DATA
            {
                cbStruct = Marshal.SizeOf<WINTRUST_DATA>(),
                pPolicyCallbackData = IntPtr.Zero,
                pSIPClientData = IntPtr.Zero,
                dwUIChoice = WTD_UI_NONE,
                fdwRevocationChecks = WTD_REVOKE_NONE,
                dwUnionChoice = WTD_CHOICE_FILE,
                pFile = ptrFile,
                dwStateAction = WTD_STATEACTION_IGNORE,
                hWVTStateData = IntPtr.Zero,
                pwszURLReference = IntPtr.Zero,
                dwProvFlags = WTD_REVOCATION_CHECK_NONE,
                dwUIContext = WTD_UICONTEXT_EXECUTE,
                pSignatureSettings = IntPtr.Zero
            };
        }

        private static WINTRUST_SIGNATURE_SETTINGS GetWinTrustSignatureSettings(ref IntPtr pSignatureSettings)
        {
            WINTRUST_SIGNATURE_SETTINGS signatureSettings = new();

            // Signature settings are used only when the OS version is above 6.2.0.0. Otherwise the
            // zeroed struct, with cbStruct 0, is returned and the pointer stays zero, so only one
            // signature is examined.
            if (Environment.OSVersion.Version > new Version(6, 2, 0, 0))
            {
                signatureSettings = new WINTRUST_SIGNATURE_SETTINGS
                {
                    cbStruct = Marshal.SizeOf<WINTRUST_SIGNATURE_SETTINGS>(),
                    dwIndex = 0,
                    dwFlags = WSS_GET_SECONDARY_SIG_COUNT,
                    cSecondarySigs = 0,
                    dwVerifiedSigIndex = 0,
                    pCryptoPolicy = IntPtr.Zero
                };

                // The buffer is left unfilled here; SetSignatureSettingsIntoWinTrustData copies
                // the struct into it.
                pSignatureSettings = Marshal.AllocHGlobal(signatureSettings.cbStruct);
            }

            return signatureSettings;
        }

        /// <summary>
        /// Wraps the path buffer in a WINTRUST_FILE_INFO without a file handle and copies it into a
        /// new native buffer. The caller owns that buffer and frees it.
        /// </summary>
        private static IntPtr GetWinTrusFilePointer(IntPtr pcwszFilePath)
        {
            var fileInfo = new WINTRUST_FILE_INFO
            {
                cbStruct = Marshal.SizeOf<WINTRUST_FILE_INFO>(),
                pcwszFilePath = pcwszFilePath,
                hFile = IntPtr.Zero,
                pgKnownSubject = IntPtr.Zero
            };

            var ptrFile = Marshal.AllocHGlobal(fileInfo.cbStruct);
            Marshal.StructureToPtr(fileInfo, ptrFile, false);

            return ptrFile;
        }
    }
}
