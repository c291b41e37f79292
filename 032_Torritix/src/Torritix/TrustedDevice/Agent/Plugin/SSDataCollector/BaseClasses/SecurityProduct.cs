/*
 * Collects the status of security products of one provider kind from the Windows Security Center
 * COM API, then from the root\SecurityCenter2 WMI namespace, and merges both into one list.
 * CollectSecurityProductData drives this. It calls GetStatusFromSecurityCenter, which maps each
 * IWscProduct through GetStatus. If the COM service reports not initialized, it retries once after
 * an optional wait, and then it calls CollectSecurityProductDataWithWmi. The WMI step queries only
 * the classes chosen by GetSecurityCenter2Class and decodes productState bits in GetStatusFromWmi.
 * It skips GUIDs already collected. Both paths parse timestamps through ParseStringTimeStamp,
 * which falls back to the current time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses
{
    /// <summary>
    /// Helper for security product manipulation and collection
    /// See
    /// https://developer.microsoft.com/en-us/windows/desktop/api/wscapi/ne-wscapi-wsc_security_provider
    /// https://msdn.microsoft.com/en-us/library/jj960467.aspx
    /// https://www.bleepingcomputer.com/tutorials/how-to-use-the-managementobjectsearcher-wmi-class/
    /// </summary>
    public static class SecurityProduct
    {
        /// <summary>
        /// unchecked lets these HRESULTs, which exceed int.MaxValue as unsigned numbers, be stored
        /// as the negative ints that COMException.HResult and ErrorCode report.
        /// </summary>
        public const int ERROR_ALREADY_INITIALIZED = unchecked((int)0x800704DF);
        public const int ERROR_COM_NOT_INITIALIZED = unchecked((int)0x80070426);

        /// <summary>
        /// Values are cast to uint for IWSCProductList.Initialize. GetSecurityCenter2Class matches
        /// only the single Firewall or AntiVirus value.
        /// </summary>
        [Flags] // https://developer.microsoft.com/en-us/windows/desktop/api/wscapi/ne-wscapi-wsc_security_provider
        public enum WscSecurityProviders : uint
        {
            Firewall = 0x1,
            AntiVirus = 0x4,
            AntiSpyware = 0x8,
            InternetSettings = 0x10,
            UserAccountControl = 0x20,
            Service = 0x40
        }

        /// <summary>
        /// Returns the mapped products, a flag and the time the call finished. A null productList,
        /// as the factory returns when COM activation fails, yields an empty list with false.
        /// </summary>
        public static Tuple<List<IWscProductStatusData>, bool, DateTime> GetStatusFromSecurityCenter(
            WscSecurityProviders securityProvider,
            ILogHelper logHelper,
            wscapiimp.IWSCProductList productList)
        {
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            if (productList == null)
            {
                return new Tuple<List<IWscProductStatusData>, bool, DateTime>(new List<IWscProductStatusData>(), false, DateTime.Now);
            }

            bool failureEncountered = false;
            List<IWscProductStatusData> statusData = new List<IWscProductStatusData>();
            try
            {
                productList.Initialize((uint)securityProvider);
            }
            catch (COMException err)
            {
                // this call is global and can't be called multiple times on the same application instance
                if (err.HResult != ERROR_ALREADY_INITIALIZED)
                {
                    // Any other HRESULT escapes this method and is caught by
                    // CollectSecurityProductData, which chooses between a retry and WMI.
                    throw;
                }
            }

            logHelper.LogVerbose($"Security Center API returned {productList.Count} {securityProvider} products");
            // Each product that fails to map is logged and skipped, so the remaining indexes are
            // still read.
            for (uint index = 0; index < productList.Count; index++)
            {
                try
                {
                    WscProductStatusData status = GetStatus(productList[index], logHelper);
                    logHelper.LogVerbose($"Discovered {securityProvider} product (using Windows Security Center API): \"{status.ProductName}\" ({status.ProductGuid}) with product status \"{status.ReportedStatus}\" and signature status \"{status.SignatureStatus}\". Data last updated at {status.ReportedTimestamp}.");
                    statusData.Add(status);
                }
                // most likely no data found so we don't expect failure in most cases
                catch (SecurityProductCollectionException e)
                {
                    logHelper.LogException(e);
                    failureEncountered = true;
                }
                catch (Exception e)
                {
                    logHelper.LogError($"Failed to read an {securityProvider} product status due to COM exception");
                    logHelper.LogException(e);
                    failureEncountered = true;
                }
            }

            // The flag is true when any product was read or none failed. Examples: three products
            // with one failing gives true, a single failing product gives false, and zero products
            // gives true.
            return new Tuple<List<IWscProductStatusData>, bool, DateTime>(statusData, statusData.Count != 0 || !failureEncountered, DateTime.Now);
        }

        //WMI is only able to collect AV and FW
        public static string GetSecurityCenter2Class(WscSecurityProviders securityProvider)
        {
            // Matching is on the exact enum value. A combined flag such as Firewall|AntiVirus, or
            // any other provider, returns the empty string, which the WMI step treats as nothing
            // to query.
            string securityCenter2Class = string.Empty;
            switch (securityProvider)
            {
                case WscSecurityProviders.Firewall:
                    securityCenter2Class = @"FirewallProduct";
                    break;
                case WscSecurityProviders.AntiVirus:
                    securityCenter2Class = @"AntiVirusProduct";
                    break;
            }

            return securityCenter2Class;
        }

        /// <summary>
        /// Returns the products found, a flag that is true only when at least one instance was
        /// read, and the finish time. A null wrapper yields an empty list with false.
        /// </summary>
        public static Tuple<List<IWscProductStatusData>, bool, DateTime> GetStatusFromWmi(
            string securityClass,
            ILogHelper logHelper,
            IWmiHelperWrapper wmiHelperWrapper)
        {
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }
            if (wmiHelperWrapper == null)
            {
                return new Tuple<List<IWscProductStatusData>, bool, DateTime>(new List<IWscProductStatusData>(), false, DateTime.Now);
            }

            List<IWscProductStatusData> statusData = new List<IWscProductStatusData>();

            // A zero result is only logged as a warning and leaves the list empty. Any other value
            // means Collection holds the query results.
            int wmiRes = wmiHelperWrapper.ConnectAndQueryObjects(@"root\SecurityCenter2", securityClass, false);
            if (wmiRes != 0)
            {
                logHelper.LogVerbose($"Found Security Center {wmiHelperWrapper.ClassName} WMI classes (count: {wmiHelperWrapper.ObjectCount})");
                statusData = new List<IWscProductStatusData>();
                foreach (ManagementBaseObject mgtObject in wmiHelperWrapper.Collection)
                {
                    int stateVal = int.Parse(wmiHelperWrapper.GetProp(mgtObject, "productState"), CultureInfo.InvariantCulture);
                    // Trace with the sample productState in the comment below: 262160 is 0x40010.
                    // Bit 0x1000 is clear, so the product is Off. Bit 0x10 is set, so the
                    // signature is OutOfDate. With 0x1000 set, the status would be Expired when
                    // 0x10 is set, otherwise OnInvalidRealtimeSecurityAgent.
                    bool active = (stateVal & 0x1000) != 0;
                    SecurityProductStatus status = (stateVal & 0x10) != 0 ? SecurityProductStatus.Expired : SecurityProductStatus.OnInvalidRealtimeSecurityAgent;
                    SecurityProductStatus productStatus = active ? status : SecurityProductStatus.Off;

                    // C:\Windows\System32>wmic /namespace:\\root\SecurityCenter2 path AntiVirusProduct get displayName,productState,instanceGuid,pathToSignedProductExe,pathToSignedReportingExe,timestamp
                    // displayName                         instanceGuid                            pathToSignedProductExe                           pathToSignedReportingExe                         productState  timestamp
                    // Windows Defender                    {D68DDC3A-831F-4fae-9E44-DA132C1ACF46}  windowsdefender://                                 %ProgramFiles%\Windows Defender\MsMpeng.exe      262160        Thu, 28 Sep 2017 12:54:15 GMT
                    SecurityProductSignatureStatus signatureStatus = (stateVal & 0x10) != 0 ? SecurityProductSignatureStatus.OutOfDate : SecurityProductSignatureStatus.UpToDate;
                    logHelper.LogVerbose($"{wmiHelperWrapper.ClassName} WMI instance product state was \"{stateVal}\" interpretted as product status \"{productStatus}\" and signature status \"{signatureStatus}\"");

                    string rawTimestamp = wmiHelperWrapper.GetProp(mgtObject, "timestamp"); // 'timestamp' is encoded UTC, not local
                    DateTime timestamp = ParseStringTimeStamp(logHelper, rawTimestamp);

                    // The instanceGuid string stored here is what
                    // CollectSecurityProductDataWithWmi compares against COM GUIDs.
                    WscProductStatusData status_if_gotten_from_WMI = new WscProductStatusData
                    {
                        ProductName = wmiHelperWrapper.GetProp(mgtObject, "displayName"),
                        ReportedStatus = productStatus.ToString(),
                        ReportedTimestamp = timestamp,
                        ProductGuid = wmiHelperWrapper.GetProp(mgtObject, "instanceGuid"),
                        SignatureStatus = signatureStatus.ToString()
                    };

                    logHelper.LogVerbose($"Discovered {wmiHelperWrapper.ClassName} product (using WMI): \"{status_if_gotten_from_WMI.ProductName}\" ({status_if_gotten_from_WMI.ProductGuid}) with product status \"{status_if_gotten_from_WMI.ReportedStatus}\" and signature status \"{status_if_gotten_from_WMI.SignatureStatus}\". Data last updated at {status_if_gotten_from_WMI.ReportedTimestamp}.");
                    statusData.Add(status_if_gotten_from_WMI);
                }
            }
            else
            {
                logHelper.LogWarning("No Security Center " + securityClass + " WMI instances");
            }


            // failures are not currently considered errors
            return new Tuple<List<IWscProductStatusData>, bool, DateTime>(statusData, statusData.Count > 0, DateTime.Now);
        }

        private static DateTime ParseStringTimeStamp(ILogHelper logHelper, string rawTimestamp)
        {
            try
            {
                // Empty, whitespace, or the text NULL in any letter case gives the current local
                // time without parsing.
                return string.IsNullOrWhiteSpace(rawTimestamp) || string.Compare(rawTimestamp, "NULL", StringComparison.InvariantCultureIgnoreCase) == 0
                    ? DateTime.Now // assume now
                    : DateTime.Parse(rawTimestamp, CultureInfo.InvariantCulture);
            }
            catch (FormatException e)
            {
                logHelper.LogError("Failed to parse timestamp \"" + rawTimestamp + "\", using now");
                logHelper.LogException(e);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Fills productStatuses with the merged list and localCollectionTime with the last step's
        /// finish time. Returns the OR of the flag from the COM step and the flag from the WMI
        /// step. Only COMException from the COM step is caught here; other exceptions propagate.
        /// </summary>
        public static bool CollectSecurityProductData(
            WscSecurityProviders securityProvider,
            TimeSpan? serviceNotStartedDelay,
            ILogHelper logHelper,
            wscapiimp.IWSCProductList productList,
            IWmiHelperWrapper wmiHelperWrapper,
            out List<IWscProductStatusData> productStatuses,
            out DateTime localCollectionTime,
            CancellationToken? cancellationToken = null)
        {
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            productStatuses = new List<IWscProductStatusData>();

            bool failureEncountered = false;
            // These defaults remain when both COM attempts throw, so the WMI step starts from an
            // empty list and the current time.
            localCollectionTime = DateTime.Now;
            try
            {
                Tuple<List<IWscProductStatusData>, bool, DateTime> securityCenterStatuses = GetStatusFromSecurityCenter(securityProvider, logHelper, productList);

                productStatuses = securityCenterStatuses.Item1;
                failureEncountered = securityCenterStatuses.Item2;
                localCollectionTime = securityCenterStatuses.Item3;
            }
            catch (COMException comException)
            {
                // Only this HRESULT earns a second COM attempt; any other COMException goes
                // straight to WMI.
                if (comException.ErrorCode == ERROR_COM_NOT_INITIALIZED) // Windows Security Center service not running (e.g. Windows Server)
                {
                    if (serviceNotStartedDelay != null)
                    {
                        logHelper.LogWarning($"Failed to read {securityProvider} products due to a service not running, retrying in 30 seconds");
                        // The wait runs on the token's handle, so it ends early on cancellation.
                        // It is skipped entirely when no token is given. Without a delay value,
                        // the retry is immediate.
                        cancellationToken?.WaitHandle.WaitOne(serviceNotStartedDelay.Value);
                    }

                    // A cancelled token skips the retry; the WMI step checks the token again on
                    // its own.
                    if (!(cancellationToken?.IsCancellationRequested ?? false))
                    {
                        try
                        {
                            Tuple<List<IWscProductStatusData>, bool, DateTime> securityCenterStatuses = GetStatusFromSecurityCenter(securityProvider, logHelper, productList);

                            productStatuses = securityCenterStatuses.Item1;
                            failureEncountered = securityCenterStatuses.Item2;
                            localCollectionTime = securityCenterStatuses.Item3;
                        }
                        catch (COMException err)
                        {
                            // A second failure is only logged; productStatuses stays the empty
                            // default and WMI runs next.
                            logHelper.LogWarning($"Failed to read {securityProvider} products due to COM exception (error code: 0x{err.ErrorCode:X}), trying WMI");
                        }
                    }
                    else
                    {
                        logHelper.LogInfo($"Skipping retrying the collection of {securityProvider} products due to cancellation");
                    }
                }
                else
                {
                    logHelper.LogWarning($"Failed to read {securityProvider} products due to COM exception (error code: 0x{comException.ErrorCode:X}), this is expected on Windows Server, trying WMI");
                }
            }

            // Runs after every COM outcome that did not propagate an exception, adding WMI results
            // to the same list.
            bool wmiFailure = CollectSecurityProductDataWithWmi(securityProvider, logHelper, wmiHelperWrapper, ref productStatuses, ref localCollectionTime, cancellationToken);

            return failureEncountered || wmiFailure;
        }

        /// <summary>
        /// Collect security center data from WMI
        /// We can't use ISecurityProviderStatus because this class won't be accessible when we use the admin flow
        /// </summary>
        /// <param name="securityProvider"></param>
        /// <param name="logHelper"></param>
        /// <param name="wmiHelperWrapper"></param>
        /// <param name="productStatuses">Statuses returned to the caller</param>
        /// <returns>boolean indicating if a failure was encountered during collection</returns>
        private static bool CollectSecurityProductDataWithWmi(
            WscSecurityProviders securityProvider,
            ILogHelper logHelper,
            IWmiHelperWrapper wmiHelperWrapper,
            ref List<IWscProductStatusData> productStatuses,
            ref DateTime localCollectionTime,
            CancellationToken? cancellationToken)
        {
            logHelper.LogTrace("CollectSecurityProductDataWithWmi - begin");

            bool failureEncountered = false;
            // An empty class name skips WMI, returns false and leaves both ref values unchanged.
            string securityClass = GetSecurityCenter2Class(securityProvider);

            if (!string.IsNullOrWhiteSpace(securityClass))
            {
                if (!(cancellationToken?.IsCancellationRequested ?? false))
                {
                    Tuple<List<IWscProductStatusData>, bool, DateTime> statusFromWmi = GetStatusFromWmi(securityClass, logHelper, wmiHelperWrapper);

                    // The GUID check uses ordinal string equality, so GUIDs that differ only in
                    // letter case or braces are both kept. Because added items join
                    // productStatuses, a repeated GUID within the WMI results is also skipped.
                    foreach (IWscProductStatusData item in statusFromWmi.Item1)
                    {
                        // Don't add the same product twice, which can happen if a user registers with WSC and we also see that from WMI
                        if (productStatuses.Any(prod => prod.ProductGuid == item.ProductGuid))
                        {
                            logHelper.LogTrace($"item.ProductGuid: {item.ProductGuid}, item.ProductName: {item.ProductName}, item.ReportedStatus: {item.ReportedStatus}");
                            continue;
                        }

                        productStatuses.Add(item);
                    }

                    // The WMI finish time overwrites the caller's localCollectionTime even when
                    // the COM step produced products.
                    failureEncountered = statusFromWmi.Item2;
                    localCollectionTime = statusFromWmi.Item3;
                }
                else
                {
                    logHelper?.LogInfo($"Skipped collecting {securityProvider} products through WMI due to cancellation");
                }
            }
            else
            {
                logHelper?.LogInfo($"Skipped collecting {securityProvider} products through WMI due to invalid WMI class name");
            }

            logHelper.LogTrace("CollectSecurityProductDataWithWmi - end");
            return failureEncountered;
        }

        /// <summary>
        /// Maps the COM enums to SecurityProductStatus and SecurityProductSignatureStatus names. An
        /// unlisted value throws SecurityProductCollectionException, which the loop in
        /// GetStatusFromSecurityCenter logs before skipping that product.
        /// </summary>
        private static WscProductStatusData GetStatus(wscapiimp.IWscProduct product, ILogHelper logHelper)
        {
            SecurityProductStatus status;
            switch (product.ProductState)
            {
                case wscapiimp.WSC_SECURITY_PRODUCT_STATE.WSC_SECURITY_PRODUCT_STATE_ON:
                    status = SecurityProductStatus.OnInvalidRealtimeSecurityAgent;
                    break;
                case wscapiimp.WSC_SECURITY_PRODUCT_STATE.WSC_SECURITY_PRODUCT_STATE_OFF:
                    status = SecurityProductStatus.Off;
                    break;
                case wscapiimp.WSC_SECURITY_PRODUCT_STATE.WSC_SECURITY_PRODUCT_STATE_SNOOZED:
                    status = SecurityProductStatus.Snoozed;
                    break;
                case wscapiimp.WSC_SECURITY_PRODUCT_STATE.WSC_SECURITY_PRODUCT_STATE_EXPIRED:
                    status = SecurityProductStatus.Expired;
                    break;
                default:
                    logHelper.LogError($"Unknown {product.ProductName} product state {product.ProductState}");
                    throw new SecurityProductCollectionException($"Unknown {product} product state");
            }

            SecurityProductSignatureStatus signatureStatus;
            switch (product.SignatureStatus)
            {
                case wscapiimp._WSC_SECURITY_SIGNATURE_STATUS.WSC_SECURITY_PRODUCT_OUT_OF_DATE:
                    signatureStatus = SecurityProductSignatureStatus.OutOfDate;
                    break;
                case wscapiimp._WSC_SECURITY_SIGNATURE_STATUS.WSC_SECURITY_PRODUCT_UP_TO_DATE:
                    signatureStatus = SecurityProductSignatureStatus.UpToDate;
                    break;
                default:
                    logHelper.LogError($"Unknown {product.ProductName}  signature state {product.SignatureStatus}");
                    throw new SecurityProductCollectionException($"Unknown {product.ProductName}  signature state");
            }

            string rawTimestamp = product.ProductStateTimestamp; // 'timestamp' is encoded UTC, not local
            DateTime timestamp = ParseStringTimeStamp(logHelper, rawTimestamp);

            WscProductStatusData productStatus = new WscProductStatusData
            {
                ProductName = product.ProductName,
                ProductGuid = product.ProductGuid,
                ReportedStatus = status.ToString(),
                ReportedTimestamp = timestamp,
                SignatureStatus = signatureStatus.ToString()
            };

            return productStatus;
        }
    }
}
