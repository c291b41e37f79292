/*
 * Turns a crypto description and a list of firmware entries into sealed measurement results from
 * the driver. It resolves the SPI device id, opens the driver and locks that device, and generates
 * one random nonce shared by all entries. It then builds one AAD blob and one region descriptor
 * set per entry and calls the driver's multi-measurement once with the wrapping key's modulus and
 * exponent. Responses are paired with firmware entries by position and Base64-encoded into
 * validation requests. Invalid input, a missing device id or cancellation return an empty list,
 * and once the try is entered the driver is closed on every path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.SelCrypt.Cryptography;

namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver
{
    /// <inheritdoc />
    /// <summary>
    /// Encapsulates the core and most-used logic of the plugin.
    /// </summary>
    public class MEDriverLogic : IMEDriverLogic
    {
        #region Fields

        private readonly ILogHelper _logHelper;
        /// <summary>
        /// Opened and closed inside each RequestMeasurement call, within its try and finally.
        /// </summary>
        private readonly IDriver _biosMeasurement;
        private readonly ITorritixSpiDeviceManagement _spiDeviceMgmt;
        private readonly IMECryptoHelper _cryptoHelper;

        #endregion Fields

        #region Constructors
        /// <inheritdoc />
        /// <summary>
        /// Creates a new core logic class.
        /// </summary>
        /// <param name="logHelper"></param>
        /// <param name="biosMeasurement"></param>
        /// <param name="cryptoHelper"></param>
        /// <param name="spiDeviceMgmt"></param>
        public MEDriverLogic(
            ILogHelper logHelper,
            IDriver biosMeasurement,
            IMECryptoHelper cryptoHelper,
            ITorritixSpiDeviceManagement spiDeviceMgmt)
        {
            // All four dependencies are required, so a null one fails construction instead of a
            // later call.
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _biosMeasurement = biosMeasurement ?? throw new ArgumentNullException(nameof(biosMeasurement));
            _cryptoHelper = cryptoHelper ?? throw new ArgumentNullException(nameof(cryptoHelper));
            _spiDeviceMgmt = spiDeviceMgmt ?? throw new ArgumentNullException(nameof(spiDeviceMgmt)); ;
        }
        #endregion Constructors

        #region Private Methods
        /// <summary>
        /// Comparison for List.Sort that orders regions by Name using ordinal comparison that
        /// ignores case, so "BOOT" and "boot" tie. Ties are then broken by SubName under the same
        /// rules.
        /// </summary>
        private static int CompareRegionNames(MERegionInfo a, MERegionInfo b)
        {
            int cmp = string.Compare(a.Name, b.Name, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase);

            // First compared the names.
            // Not equal? return the comparison.
            // Equal? Then compare the subnames.
            // This is here as a convenience it makes the code more deterministic - if region names are identical those with a
            // subname will always be measured first.
            if (cmp == 0)
            {
                cmp = string.Compare(a.SubName, b.SubName, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase);
            }

            return cmp;
        }

        /// <summary>
        /// This is the shared exit for every cancellation check: it logs, then returns the same
        /// empty result used for invalid input.
        /// </summary>
        private List<MEValidationRequest> SetCancellationResult()
        {
            _logHelper.LogDebug("RequestMeasurement : Cancellation token has been set");

            return new List<MEValidationRequest>();
        }
        #endregion Private Methods

        #region Interface Methods

        /// <inheritdoc/>
        public List<MEValidationRequest> RequestMeasurement(MECryptoInfo meCryptoInfo, List<MEFirmwareInfo> meFirmwareInfoList, CancellationToken _cancellationToken)
        {
            // Checked before any work, so a cancelled call never queries the SPI device or opens
            // the driver.
            if (_cancellationToken.IsCancellationRequested) // The task was cancelled
            {
                return SetCancellationResult();
            }

            if (meCryptoInfo == null)
            {
                _logHelper.LogError("Measurements requested with invalid cryptographic information");
                return new List<MEValidationRequest>();
            }

            // A null or empty firmware list leaves nothing to measure.
            if (meFirmwareInfoList == null || !meFirmwareInfoList.Any())
            {
                _logHelper.LogError("Measurements requested with invalid range information");
                return new List<MEValidationRequest>();
            }

            string deviceIdExplanation = string.Empty;
            // The explanation is filled by reference and is logged whether or not an id is found.
            string deviceId = _spiDeviceMgmt.FindSpiDeviceId(ref deviceIdExplanation);

            if (string.IsNullOrWhiteSpace(deviceId))
            {
                _logHelper.LogError($"Unable to acquire SPI Device ID, Explanation=\"{deviceIdExplanation}\"");
                return new List<MEValidationRequest>();
            }

            _logHelper.LogInfo($"SPI Device ID acquired, Explanation=\"{deviceIdExplanation}\"");

            try
            {
                // From here on every return passes through the finally block, so Close runs even
                // when Open has not been called yet.
                if (_cancellationToken.IsCancellationRequested) // The task was cancelled
                {
                    return SetCancellationResult();
                }

                _biosMeasurement.Open();
                // The device is locked with the resolved id right after Open and before any
                // measurement is requested.
                _biosMeasurement.IoctlEncrypted(TorritixBVIoctlCode.TORRITIX_BV_LOCK_TARGET_DEVICE, deviceId, null);

                _logHelper.LogDebug($"Requesting sealed measurement sets for {meFirmwareInfoList.Count} firmware entries...");

                // Generate nonce.
                string nonce = string.Empty;
                TorritixRandomNumberGenerator prng = new TorritixRandomNumberGenerator();
                byte[] prngBytes = new byte[MEDriverConstants.MaximumClientNonceLength];
                prng.GetBytes(prngBytes);
                // 32 random bytes encode to 44 Base64 characters. Keeping the first 32 gives a
                // 32-character nonce with no '=' padding, which GetMePopulatedAdditionAuthData
                // then leaves untruncated.
                nonce = Convert.ToBase64String(prngBytes).Substring(0, MEDriverConstants.MaximumClientNonceLength);

                if (_cancellationToken.IsCancellationRequested) // The task was cancelled
                {
                    return SetCancellationResult();
                }

                // The wrapping key is parsed once, and its modulus and exponent are passed to the
                // driver for all entries together.
                RSAParameters wrappingKey = _cryptoHelper.RetrieveRsaParamsFromPublicKey(meCryptoInfo.WrappingKeyValue);

                // pre-create all var-length data structures for parameterBiosInformation and the list of AAD field structures.
                List<byte[]> AADStore = new List<byte[]>();
                List<BiosInformationResponse> parameterBiosInfo = new List<BiosInformationResponse>();

                // BIOS ids start at 1 and rise by one per firmware entry in list order, so the
                // third entry gets id 3.
                int bios_id = 1;

                foreach (var fw_info in meFirmwareInfoList)
                {
                    if (_cancellationToken.IsCancellationRequested) // The task was cancelled
                    {
                        return SetCancellationResult();
                    }
                    // Construct AAD
                    byte[] AAD = _cryptoHelper.GetMePopulatedAdditionAuthData(
                        meCryptoInfo.ServiceTag, 
                        meCryptoInfo.BiosImageId, 
                        meCryptoInfo.BiosImageVersion,
                        meCryptoInfo.WrappingKeyId,
                        fw_info.FirmwareId,
                        nonce);

                    // Index i in AADStore matches index i in parameterBiosInfo, because both lists
                    // are appended to once per entry in the same iteration.
                    AADStore.Add(AAD);

                    // now support more than one interval
                    fw_info.RegionInfoList.Sort(CompareRegionNames);

                    // make biosRegionDescriptor list for this fw_entry, part of the entries in BiosInformationResponseList
                    List<BiosRegionDescriptor> biosRegionDescriptorList = new List<BiosRegionDescriptor>();
                    // Descriptors follow the order just sorted, and that sort reorders the
                    // caller's RegionInfoList in place. Each region's StartAddress and Size become
                    // its offset and length.
                    foreach (var r in fw_info.RegionInfoList)
                    {
                        biosRegionDescriptorList.Add(new BiosRegionDescriptor { AddressOffset = r.StartAddress, RegionLength = r.Size });
                    }

                    //create parameterBiosInformation array entry
                    BiosInformationResponse biosInfoStruct = new BiosInformationResponse
                    {
                        BiosId = bios_id++,
                        BiosStartAddress = 0,
                        HashType = MapHashType.MapSha256,
                        SingleHash = false,
                        BiosHashRegions = biosRegionDescriptorList
                    };

                    parameterBiosInfo.Add(biosInfoStruct);
                }

                // now set everything together in IBiosInformationResponseList
                BiosInformationResponseList biosInfoResponseList = new BiosInformationResponseList
                {
                    ParameterBiosInformation = parameterBiosInfo
                };

                // This is the last cancellation check; none follows the driver call.
                if (_cancellationToken.IsCancellationRequested) // The task was cancelled
                {
                    return SetCancellationResult();
                }

                // request MeasureMeMultiple only once.
                var meDriverResponseList = _biosMeasurement.MeasureMeMultiple(biosInfoResponseList, AADStore, wrappingKey.Modulus, wrappingKey.Exponent);

                // convert response structures into MEValidationRequests.
                List<MEValidationRequest> mevrList = new List<MEValidationRequest>();

                // Response i is paired with firmware entry i, so the pairing relies on the
                // responses arriving in request order. An extra response would make
                // meFirmwareInfoList[i] throw ArgumentOutOfRangeException.
                int i = 0;
                foreach (var msr in meDriverResponseList)
                {
                    // ClientNonce holds the raw 32-character nonce, while the AAD holds its Base64
                    // re-encoding; the binary response fields are Base64-encoded here.
                    MEValidationRequest mevr = new MEValidationRequest
                    {
                        ClientNonce = nonce,
                        WrappingKeyId = meCryptoInfo.WrappingKeyId,
                        FirmwareId = meFirmwareInfoList[i].FirmwareId,
                        HashInfo = new MEValidationHashInfo
                        {
                            SymmetricKeyAndNonce = Convert.ToBase64String(msr.encryptedKeyAndNonce),
                            SymmetricKeySize = (int)msr.symmetricKeySize,
                            SymmetricIvSize = (int)msr.symmetricIvSize,
                            Hashes = Convert.ToBase64String(msr.regionData),
                            GcmTag = Convert.ToBase64String(msr.tag)
                        }
                    };
                    mevrList.Add(mevr);
                    i++;
                }

                
                _logHelper.LogDebug($"Driver returned {mevrList.Count} sealed measurement requests");


                return mevrList;
            }
            finally
            {
                // Runs on a normal return, on a cancellation return and on exceptions from the
                // driver or crypto helper, so the driver is closed after every call that reached
                // the try.
                _biosMeasurement.Close();
            }
        }
        #endregion Interface Methods
    }
}
