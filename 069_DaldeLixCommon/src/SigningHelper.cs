using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices.ComTypes;

namespace DaldeLix.Common
{
    /// <summary>
    /// Helpers for analyzing a file's digital signature.
    /// </summary>
    /// <example><![CDATA[
    /// string dllName = "Foo.dll";
    ///
    /// List&lt;SigningInfo&gt; signingInfo = SigningHelper.GetSigningInfo(dllName);
    /// foreach (SigningInfo info in signingInfo)
    /// {
    ///     X509Certificate2 cert = info.Certificate;
    ///
    ///     Console.WriteLine("Friendly Name: {0} CN: {1}, CA: {2} Serial: {3} Valid From {4} Valid To {5}, Sig Alg: {6} Thumbprint: {7} Issuer Name {8} ",
    ///                       cert.FriendlyName, cert.Subject, cert.IssuerName.Name,
    ///                       cert.SerialNumber, cert.NotBefore, cert.NotAfter,
    ///                       cert.SignatureAlgorithm.FriendlyName, cert.Thumbprint, cert.Issuer);
    ///
    ///     if (info.TimeStamp != DateTime.MinValue)
    ///         Console.WriteLine("Timestamp: {0}", info.TimeStamp.ToString());
    /// }
    /// ]]></example>
    public sealed class SigningHelper
    {
        const string WINTRUST_ACTION_GENERIC_VERIFY_V2 = "{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}";

        // The needed wintrust.h / wincrypt.h definitions are declared manually below.

        const int SGNR_TYPE_TIMESTAMP = 0x00000010;

        const int WTD_UI_NONE = 2;
        const int WTD_CHOICE_FILE = 1;
        const int WTD_REVOKE_NONE = 0;
        const int WTD_REVOKE_WHOLECHAIN = 1;

        const int WTD_STATEACTION_IGNORE = 0x00000000;
        const int WTD_STATEACTION_VERIFY = 0x00000001;
        const int WTD_STATEACTION_CLOSE = 0x00000002;

        const int WTD_REVOCATION_CHECK_NONE = 0x00000010;
        const int WTD_REVOCATION_CHECK_CHAIN = 0x00000040;

        const int WTD_UICONTEXT_EXECUTE = 0;

        const int WSS_VERIFY_SPECIFIC = 0x00000001;
        const int WSS_GET_SECONDARY_SIG_COUNT = 0x00000002;

        public static List<SigningInfo> GetSigningInfo(string dllName, bool noWinVerify=false)
        {
            // Use WINTRUST.DLL to find digital signature if on Windows
            if (Platform.Instance.Family == Platform.Family.Windows && !noWinVerify)
            {
                return GetSigningInfoWinVerifyTrust(dllName);
            }
            else
            {
                // On non-windows use CreateFromSignedFile
                List<SigningInfo> signingInfo = new List<SigningInfo>();

                try
                {
#if NET
                    // WinVerifyTrust stand-in: the signer of a file that still matches its signature
                    // (CreateFromSignedFile does not read Authenticode signatures on .NET off Windows)
                    X509Certificate certificate = WinTrust.WinVerifyTrust.GetSignerCertificate(dllName);
                    if (certificate == null)
                    {
                        return signingInfo;
                    }
#else
                    // WinVerifyTrust stand-in: the file must still match its signature
                    if (!WinTrust.WinVerifyTrust.IsFileIntact(dllName))
                    {
                        return signingInfo;
                    }

                    X509Certificate certificate = X509Certificate.CreateFromSignedFile(dllName);
#endif

                    var info = new SigningInfo { Certificate = new X509Certificate2(certificate) };
                    signingInfo.Add(info);
                }
                catch (Exception)
                { }

                return signingInfo;
            }
        }

        static List<SigningInfo> GetSigningInfoWinVerifyTrust(string dllName)
        {
            List<SigningInfo> signingInfo = new List<SigningInfo>();

            IntPtr pFilePath = IntPtr.Zero;
            IntPtr pWFI = IntPtr.Zero;
            IntPtr pSS = IntPtr.Zero;
            IntPtr pGUID = IntPtr.Zero;
            IntPtr pWVT = IntPtr.Zero;

            try
            {
                pFilePath = Marshal.StringToHGlobalAuto(dllName);
                WINTRUST_FILE_INFO WFI = new WINTRUST_FILE_INFO();
                WFI.cbStruct = Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
                WFI.pcwszFilePath = pFilePath;
                WFI.hFile = IntPtr.Zero;
                WFI.pgKnownSubject = IntPtr.Zero;

                pWFI = Marshal.AllocHGlobal(WFI.cbStruct);
                Marshal.StructureToPtr<WINTRUST_FILE_INFO>(WFI, pWFI, false);


                WINTRUST_DATA WVT_data = new WINTRUST_DATA();
                WVT_data.cbStruct = Marshal.SizeOf(typeof(WINTRUST_DATA));
                WVT_data.pPolicyCallbackData = IntPtr.Zero;
                WVT_data.pSIPClientData = IntPtr.Zero;
                WVT_data.dwUIChoice = WTD_UI_NONE;
                WVT_data.fdwRevocationChecks = WTD_REVOKE_NONE;
                WVT_data.dwUnionChoice = WTD_CHOICE_FILE;
                WVT_data.pFile = pWFI;
                WVT_data.dwStateAction = WTD_STATEACTION_IGNORE;
                WVT_data.hWVTStateData = IntPtr.Zero;
                WVT_data.pwszURLReference = IntPtr.Zero;
                WVT_data.dwProvFlags = WTD_REVOCATION_CHECK_NONE;
                WVT_data.dwUIContext = WTD_UICONTEXT_EXECUTE;
                WVT_data.pSignatureSettings = IntPtr.Zero;


                WINTRUST_SIGNATURE_SETTINGS sigSettings = new WINTRUST_SIGNATURE_SETTINGS();
                sigSettings.cbStruct = Marshal.SizeOf(typeof(WINTRUST_SIGNATURE_SETTINGS));

                if (Environment.OSVersion.Version > new Version(6, 2, 0, 0))
                {
                    sigSettings.dwIndex = 0;
                    sigSettings.dwFlags = WSS_GET_SECONDARY_SIG_COUNT;
                    sigSettings.cSecondarySigs = 0;
                    sigSettings.dwVerifiedSigIndex = 0;
                    sigSettings.pCryptoPolicy = IntPtr.Zero;

                    pSS = Marshal.AllocHGlobal(sigSettings.cbStruct);
                }

                if (pSS != IntPtr.Zero)
                {
                    Marshal.StructureToPtr<WINTRUST_SIGNATURE_SETTINGS>(sigSettings, pSS, false);
                    WVT_data.pSignatureSettings = pSS;
                }

                Guid guidAction = new Guid(WINTRUST_ACTION_GENERIC_VERIFY_V2);
                Byte[] actionId = guidAction.ToByteArray();
                pGUID = Marshal.AllocHGlobal(actionId.Length);
                Marshal.Copy(actionId, 0, pGUID, actionId.Length); // Fill girPtr with GUID data

                pWVT = Marshal.AllocHGlobal(WVT_data.cbStruct);
                Marshal.StructureToPtr<WINTRUST_DATA>(WVT_data, pWVT, false);

                IntPtr pGIPV = new IntPtr(-1);

                int lStatus = SafeNativeMethods.WinVerifyTrust(pGIPV, pGUID, pWVT);
                if (lStatus != 0)
                {
                    throw new Exception(String.Format("WinVerifyTrust returned 0x{0:x8}", lStatus));
                }

                if (pSS != IntPtr.Zero)
                {
                    sigSettings = (WINTRUST_SIGNATURE_SETTINGS)Marshal.PtrToStructure(pSS, typeof(WINTRUST_SIGNATURE_SETTINGS));
                }

                int sigCount = sigSettings.cSecondarySigs + 1;

                for (int i = 0; i < sigCount; ++i)
                {
                    if (pSS != IntPtr.Zero)
                    {
                        sigSettings.dwIndex = i;
                        sigSettings.dwFlags = WSS_VERIFY_SPECIFIC;
                        Marshal.StructureToPtr<WINTRUST_SIGNATURE_SETTINGS>(sigSettings, pSS, false);
                    }

                    WVT_data.dwStateAction = WTD_STATEACTION_VERIFY;
                    WVT_data.hWVTStateData = IntPtr.Zero;
                    Marshal.StructureToPtr<WINTRUST_DATA>(WVT_data, pWVT, false);

                    lStatus = SafeNativeMethods.WinVerifyTrust(pGIPV, pGUID, pWVT);
                    try
                    {
                        if (lStatus != 0)
                        {
                            throw new Exception(String.Format("WinVerifyTrust returned 0x{0:x8} for signature index {1}", lStatus, i));
                        }
                        WVT_data = (WINTRUST_DATA)Marshal.PtrToStructure(pWVT, typeof(WINTRUST_DATA));
                        IntPtr data = SafeNativeMethods.WTHelperProvDataFromStateData(WVT_data.hWVTStateData);

                        CRYPT_PROVIDER_DATA provData = (CRYPT_PROVIDER_DATA)Marshal.PtrToStructure(data, typeof(CRYPT_PROVIDER_DATA));

                        for (int x = 0; x < provData.csSigners; x++)
                        {
                            SigningInfo info = new SigningInfo();

                            IntPtr provSigner = SafeNativeMethods.WTHelperGetProvSignerFromChain(data, x, false, 0);
                            CRYPT_PROVIDER_SGNR sgnr = (CRYPT_PROVIDER_SGNR)Marshal.PtrToStructure(provSigner, typeof(CRYPT_PROVIDER_SGNR));

                            CMSG_SIGNER_INFO signerInfo = (CMSG_SIGNER_INFO)Marshal.PtrToStructure(sgnr.psSigner, typeof(CMSG_SIGNER_INFO));

                            if (signerInfo.HashAlgorithm.pszObjId != IntPtr.Zero)
                            {
                                string oidValue = Marshal.PtrToStringAnsi(signerInfo.HashAlgorithm.pszObjId);

                                if (oidValue != null)
                                {
                                    Oid oidDigsAlg = new Oid(oidValue);
                                    info.HashAlgorithm = oidDigsAlg.FriendlyName;
                                }
                            }

                            if (sgnr.sftVerifyAsOf.dwHighDateTime != provData.sftSystemTime.dwHighDateTime &&
                                sgnr.sftVerifyAsOf.dwLowDateTime != provData.sftSystemTime.dwLowDateTime)
                            {
                                info.TimeStamp = DateTime.FromFileTime(((long)sgnr.sftVerifyAsOf.dwHighDateTime << 32) | (uint)sgnr.sftVerifyAsOf.dwLowDateTime);
                            }

                            IntPtr provCert = SafeNativeMethods.WTHelperGetProvCertFromChain(provSigner, 0);
                            CRYPT_PROVIDER_CERT cert = (CRYPT_PROVIDER_CERT)Marshal.PtrToStructure(provCert, typeof(CRYPT_PROVIDER_CERT));
                            if (cert.cbStruct > 0)
                            {
                                info.Certificate = new X509Certificate2(cert.pCert);
                                signingInfo.Add(info);
                            }
                        }
                    }
                    finally
                    {
                        WVT_data.dwStateAction = WTD_STATEACTION_CLOSE;
                        Marshal.StructureToPtr<WINTRUST_DATA>(WVT_data, pWVT, false);

                        SafeNativeMethods.WinVerifyTrust(pGIPV, pGUID, pWVT);
                    }
                }
            }
            finally
            {
                if (pWVT != IntPtr.Zero) Marshal.FreeHGlobal(pWVT);
                if (pGUID != IntPtr.Zero) Marshal.FreeHGlobal(pGUID);
                if (pSS != IntPtr.Zero) Marshal.FreeHGlobal(pSS);
                if (pWFI != IntPtr.Zero) Marshal.FreeHGlobal(pWFI);
                if (pFilePath != IntPtr.Zero) Marshal.FreeHGlobal(pFilePath);
            }

            return signingInfo;
        }

        #region SafeNativeMethods

        /// <summary>
        /// PInvoke signatures for wintrust.dll which is used to get signing information on Windows
        /// </summary>
        static class SafeNativeMethods
        {
            [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
            internal static extern int WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWVTData);

            [DllImport("wintrust.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr WTHelperProvDataFromStateData(IntPtr hStateData);

            [DllImport("wintrust.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr WTHelperGetProvSignerFromChain(IntPtr pProvData, int idxSigner, bool fCounterSigner, int idxCounterSigner);

            [DllImport("wintrust.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr WTHelperGetProvCertFromChain(IntPtr pSgnr, int idxCert);
        }

        #endregion

        #region struct

        [StructLayout(LayoutKind.Sequential)]
        struct WINTRUST_FILE_INFO
        {
            internal Int32 cbStruct;
            internal IntPtr pcwszFilePath;
            internal IntPtr hFile;
            internal IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct WINTRUST_DATA
        {
            internal int cbStruct;
            internal IntPtr pPolicyCallbackData;
            internal IntPtr pSIPClientData;
            internal int dwUIChoice;
            internal int fdwRevocationChecks;
            internal int dwUnionChoice;
            internal IntPtr pFile;
            internal int dwStateAction;
            internal IntPtr hWVTStateData;
            internal IntPtr pwszURLReference;
            internal int dwProvFlags;
            internal int dwUIContext;
            internal IntPtr pSignatureSettings;
        };

        [StructLayout(LayoutKind.Sequential)]
        struct WINTRUST_SIGNATURE_SETTINGS
        {
            internal int cbStruct;
            internal int dwIndex;
            internal int dwFlags;
            internal int cSecondarySigs;
            internal int dwVerifiedSigIndex;
            internal IntPtr pCryptoPolicy;
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CRYPT_PROVIDER_CERT
        {
            internal int cbStruct;
            internal IntPtr pCert;
            internal bool fCommercial;
            internal bool fTrustedRoot;
            internal bool fSelfSigned;
            internal bool fTestCert;
            internal int dwRevokedReason;
            internal int dwConfidence;
            internal int dwError;
            internal IntPtr pTrustListContext;
            internal bool fTrustListSignerCert;
            internal IntPtr pCtlContext;
            internal int dwCtlError;
            internal bool fIsCyclic;
            internal IntPtr pChainElement;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CRYPT_PROVIDER_DATA
        {
            internal Int32 cbStruct;
            internal IntPtr pWintrustData;
            internal bool fOpenedFile;
            internal IntPtr hWndParent;
            internal IntPtr pgActionID;
            internal IntPtr hProv;
            internal Int32 dwError;
            internal Int32 dwRegSecuritySettings;
            internal Int32 dwRegPolicySettings;
            internal IntPtr psPfns; //PCRYPT_PROVIDER_FUNCTIONS
            internal Int32 cdwTrustStepErrors;
            internal IntPtr padwTrustStepErrors;
            internal Int32 chStores;
            internal IntPtr pahStores;
            internal Int32 dwEncoding;
            internal IntPtr hMsg;
            internal Int32 csSigners;
            internal IntPtr pasSigners; //PCRYPT_PROVIDER_SGNR
            internal Int32 csProvPrivData;
            internal IntPtr pasProvPrivData; //PCRYPT_PROVIDER_PRIVDATA
            internal Int32 dwSubjectChoice;
            internal IntPtr pPDSip;
            internal IntPtr pszUsageOID;
            internal bool fRecallWithState;
            internal System.Runtime.InteropServices.ComTypes.FILETIME sftSystemTime;
            internal IntPtr pszCTLSignerUsageOID;
            internal Int32 dwProvFlags;
            internal Int32 dwFinalError;
            internal IntPtr pRequestUsage;
            internal Int32 dwTrustPubSettings;
            internal Int32 dwUIStateFlags;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CRYPT_PROVIDER_SGNR
        {
            internal Int32 cbStruct;
            internal System.Runtime.InteropServices.ComTypes.FILETIME sftVerifyAsOf;
            internal Int32 csCertChain;
            internal IntPtr pasCertChain; //PCRYPT_PROVIDER_CERT 
            internal Int32 dwSignerType;
            internal IntPtr psSigner; //PCMSG_SIGNER_INFO
            internal Int32 dwError;
            internal Int32 csCounterSigners;
            internal IntPtr pasCounterSigners; //PCRYPT_PROVIDER_SGNR
            internal IntPtr pChainContext; //PCCERT_CHAIN_CONTEXT
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CMSG_SIGNER_INFO
        {
            internal int dwVersion;
            internal CRYPT_INTEGER_BLOB Issuer;
            internal CRYPT_INTEGER_BLOB SerialNumber;
            internal CRYPT_ALGORITHM_IDENTIFIER HashAlgorithm;
            internal CRYPT_ALGORITHM_IDENTIFIER HashEncryptionAlgorithm;
            internal CRYPT_INTEGER_BLOB EncryptedHash;
            internal CRYPT_ATTRIBUTES AuthAttrs;
            internal CRYPT_ATTRIBUTES UnauthAttrs;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CRYPT_INTEGER_BLOB
        {
            internal int cbData;
            internal IntPtr pbData;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CRYPT_ALGORITHM_IDENTIFIER
        {
            internal IntPtr pszObjId;
            internal CRYPT_INTEGER_BLOB Parameters;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct CRYPT_ATTRIBUTES
        {
            internal int cAttr;
            internal IntPtr rgAttr; //PCRYPT_ATTRIBUTE
        }

        #endregion
    }
}
