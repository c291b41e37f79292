using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BIOSDriver.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSDriver
{
    public class BiosDriverLogic : IBiosDriverLogic
    {
        private readonly ILogHelper _logHelper;
        private readonly IDriver _biosMeasurement;
        private readonly IBiosAbstractLayer _biosAbstractLayer;
        private readonly object _driverSyncObject = new object();

        public BiosDriverLogic(ILogHelper logHelper, IDriver biosMeasurements, IBiosAbstractLayer biosAbstractLayer)
        {
            //Test for null reference and create our logger and driver classes
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            // All three dependencies are required. Every later call uses them without a null
            // check.
            _biosMeasurement = biosMeasurements ?? throw new ArgumentNullException(nameof(biosMeasurements));
            _biosAbstractLayer = biosAbstractLayer ?? throw new ArgumentNullException(nameof(biosAbstractLayer));
        }

        /// <summary>
        /// Method to get a BIOS measurement result list
        /// </summary>
        /// <param name="biosInfoRspList">Structure containing a list of BIOS regions to measure</param>
        /// <param name="imageId">String containing the unique image ID</param>
        /// <param name="biosVersion">String containing the BIOS version</param>
        /// <param name="serviceTag">String containing the service tag</param>
        /// <param name="hardwareId">String containing the hardware ID</param>
        /// <param name="additionalAuthData">String containing the additional authenticated data</param>
        /// <param name="pem">The string containing the Base64 DER encoded public key.</param>
        /// <param name="nonce">String containing value used ensure uniqueness of per-system BIOS measurement results</param>
        /// <returns>BiosResultsList object</returns>
        public BiosResultsList GetBiosResults(IBiosInformationResponseList biosInfoRspList, string imageId, string biosVersion,
            string serviceTag, string hardwareId, string additionalAuthData, string pem, string nonce)
        {
            // nonce is checked with IsNullOrEmpty, so an empty nonce is rejected with an
            // ArgumentNullException too. The other string arguments are passed through without any
            // check.
            if (biosInfoRspList == null)
            {
                throw new ArgumentNullException(nameof(biosInfoRspList));
            }
            if (string.IsNullOrEmpty(nonce))
            {
                throw new ArgumentNullException(nameof(nonce));
            }

            // This logs before the lock is taken, so the message can appear while another call
            // still holds the driver.
            _logHelper.LogInfo("Calling BIOS measurement service to obtain BIOS measurement");

            var resultsList = new BiosResultsList();

            //Ensure that the driver object is accessed from only one calling thread at a time
            lock (_driverSyncObject)
            {
                //Measure the BIOS.
                try
                {
                    //First open the driver
                    _biosMeasurement.Open();
                    _logHelper.LogDebug("Opened handle to BV driver for BIOS measurement");

                    //Get the API version
                    var apiVersion = _biosMeasurement.GetApiVersion();

                    //Get the timestamp for this measurement
                    var timeStamp = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);

                    //Retrieve the public key information
                    _biosAbstractLayer.RetrievePublicKeyInfo(pem, out var publicKeyHash, out var publicKeyRsa);

                    // An empty region list takes the multi-measurement path below, which can yield
                    // zero results and an empty list.
                    List<MeasureResult> measureResults;

                    //Remember whether or not this is a single or multi-measurement
                    if (biosInfoRspList.ParameterBiosInformation.Count == 1)
                    {
                        //Grab the one bios info
                        var biosInfoRsp = biosInfoRspList.ParameterBiosInformation[0];

                        //Use the abstraction layer to populate the additional authenticated data.
                        var populatedAdditionalAuthenticatedData = _biosAbstractLayer.GetPopulatedAdditionAuthData(
                            imageId, biosVersion, serviceTag, hardwareId, apiVersion, additionalAuthData, publicKeyHash, timeStamp,
                            biosInfoRsp.BiosId);

                        //Call the drivers implementation.
                        _biosMeasurement.MeasureBios(biosInfoRsp.BiosStartAddress, biosInfoRsp.BiosHashRegions, biosInfoRsp.HashType,
                            publicKeyRsa.Modulus, publicKeyRsa.Exponent, populatedAdditionalAuthenticatedData, out var hashSize, out var encryptedKeyAndNonce,
                            out var regionData, out var tag);

                        //Initialize our results list to just this one thing
                        measureResults = new List<MeasureResult>()
                        {
                            new MeasureResult()
                            {
                                // The hash size is stored as reported by the driver and cast to
                                // int for the result object.
                                hashSize = hashSize,
                                encryptedKeyAndNonce = encryptedKeyAndNonce,
                                regionData = regionData,
                                tag = tag
                            }
                        };
                    }
                    else
                    {
                        //Build the additional authenticated data list.
                        var additionalAuthenticatedData = new List<byte[]>();

                        // One populated data entry is built per region, in list order.
                        // MeasureBiosMultiple pairs them by position with the regions in
                        // biosInfoRspList.
                        foreach (var biosInformationResponse in biosInfoRspList.ParameterBiosInformation)
                        {
                            //Use the abstraction layer to populate the additional authenticated data.
                            var populatedAuthenticatedData = _biosAbstractLayer.GetPopulatedAdditionAuthData(
                                imageId, biosVersion, serviceTag, hardwareId, apiVersion, additionalAuthData, publicKeyHash, timeStamp,
                                biosInformationResponse.BiosId);
                            additionalAuthenticatedData.Add(populatedAuthenticatedData);
                        }

                        //Measure our list
                        measureResults = _biosMeasurement.MeasureBiosMultiple(biosInfoRspList, additionalAuthenticatedData,
                            publicKeyRsa.Modulus, publicKeyRsa.Exponent);
                    }

                    // Set global properties in the prototypical object
                    resultsList.ApiVersion = apiVersion;

                    // Save the hardware ID, service tag, and timestamp for the image
                    _biosAbstractLayer.ServiceTag = serviceTag;
                    // These values are stored on the shared abstraction layer and read back below.
                    // Because of this, a call only stays consistent while the lock is held.
                    // Another thread could overwrite them between steps if the lock were removed.
                    _biosAbstractLayer.HardwareId = hardwareId;
                    _biosAbstractLayer.TimeStamp = timeStamp;

                    //Loop through the results, create a BiosResults from them and add them into the list
                    var count = 0;
                    foreach (var result in measureResults)
                    {
                        // This relies on the driver returning results in the same order and number
                        // as ParameterBiosInformation. count indexes the request list, so more
                        // results than requests throws an ArgumentOutOfRangeException, which the
                        // catch below wraps in a DriverErrorException.
                        var results = new BiosResults()
                        {
                            ApiVersion = apiVersion,
                            BiosId = biosInfoRspList.ParameterBiosInformation[count].BiosId,
                            PublicKeyHash = publicKeyHash,
                            ImageId = imageId,
                            BiosVersion = biosVersion,
                            HashSizeInBytes = (int)result.hashSize,
                            RsaEncryptedKeySize = result.encryptedKeyAndNonce.Length,
                            RsaEncryptedKey = Convert.ToBase64String(result.encryptedKeyAndNonce),
                            EncryptedBiosDataSize = result.regionData.Length,
                            EncryptedBiosData = Convert.ToBase64String(result.regionData),
                            EncryptedTagDataSize = result.tag.Length,
                            EncryptedTagData = Convert.ToBase64String(result.tag),
                            TimeStamp = _biosAbstractLayer.TimeStamp,
                            Nonce = nonce,
                            EndpointIds = new List<EndpointIdentifier>
                            {
                                new EndpointIdentifier("serviceTag", _biosAbstractLayer.ServiceTag),
                                new EndpointIdentifier("hardwareId", _biosAbstractLayer.HardwareId)
                            }
                        };
                        resultsList.ResultsList.Add(results);
                        count++;
                    }
                }
                catch (Win32Exception e)
                {
                    // A Win32 error code from the driver is kept in the wrapped exception. Any
                    // other failure is wrapped with code 0, including argument errors raised
                    // inside the try. The plugin therefore sees only DriverErrorException from
                    // this block.
                    throw new DriverErrorException(e.ErrorCode, "Failed to obtain BIOS measurement", e);
                }
                catch (Exception e)
                {
                    throw new DriverErrorException(0, "Failed to obtain BIOS measurement", e);
                }
                finally
                {
                    //Close the driver
                    _logHelper.LogDebug("Close handle to BV driver for BIOS measurement");
                    // Close runs on every path, including when Open itself threw. Every call pairs
                    // one Open with one Close under the lock.
                    _biosMeasurement.Close();
                }
            }

            return resultsList;
        }

        /// <summary>
        /// Method to capture the BIOS range and delegate image capture to agent
        /// </summary>
        /// <param name="biosStartAddress">Value containing the starting address of BIOS memory</param>
        /// <param name="imageStore">The image store object to use to store the image</param>
        /// <param name="onImageCaptured">Delegate to be called on completion</param>
        /// <returns>The ImageCapturedArgs object of the captured image or null if there was an error</returns>
        public ImageCapturedArgs CaptureImage(UInt64 biosStartAddress, IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCaptured)
        {
            if (imageStore == null)
            {
                throw new ArgumentNullException(nameof(imageStore));
            }

            ImageCapturedArgs eventArgs = null;
            // Convert.ToUInt32 throws an OverflowException for a start address above 0xFFFFFFFF.
            // This happens before the lock and the driver open, so such a call fails without
            // touching the driver.
            var biosAddress = Convert.ToUInt32(biosStartAddress);

            //Ensure that the driver object is accessed from only one calling thread at a time
            lock (_driverSyncObject)
            {
                try
                {
                   _logHelper.LogInfo("Capturing BIOS image");

                    //First open the driver
                    _biosMeasurement.Open();
                    _logHelper.LogDebug("Opened handle to BV driver for BIOS image capture");


                    // The stream reads through the same driver object, so it must be created after
                    // Open and disposed before Close in the finally block.
                    using (var spiStream = new SpiStream(_biosMeasurement, false, biosStartAddress))
                    {
                        // The capture always runs from biosAddress up to the 4 GiB boundary
                        // (2^32). Example: start 0xFF000000 gives length 0x01000000, 16 MiB. A
                        // start of 0 would make the length 2^32, which Convert.ToUInt32 rejects
                        // with an OverflowException.
                        _logHelper.LogDebug($"Adding BIOS image capture range 0x{biosAddress:x} to 0x{4294967296:x} for a length of 0x{Convert.ToUInt32(4294967296 - biosAddress):x}"); //2^32 or the end of the 32 bit range
                        var streamRanges = new List<SpiStreamRangeDescriptor>()
                        {
                            new SpiStreamRangeDescriptor(biosAddress,Convert.ToUInt32(4294967296 - biosAddress) )
                        };
                        spiStream.AddRangeList(streamRanges);

                        _logHelper.LogDebug($"Add BIOS image capture to store");
                        var imageResult = imageStore.AddImageToStore(spiStream, StoredImageFormat.Compressed);

                        //Output the file path to the Agent Log file
                        _logHelper.LogInfo($"Measured BIOS image store result captured to \"{imageResult.Item2}\"");

                        //Build up our result
                        eventArgs = new ImageCapturedArgs(imageResult.Item2, imageResult.Item1, imageResult.Item3, imageResult.Item4, imageResult.Item5);

                        // Notify delegate caller that image has been captured
                        onImageCaptured?.Invoke(this, eventArgs);
                    }
                    // If AddImageToStore or the handler throws, this method has no catch, so the
                    // exception reaches the caller and eventArgs is never returned.
                    _logHelper.LogInfo("BIOS image capture processing queued");
                }
                finally
                {
                    //Close the driver
                    _logHelper.LogDebug("Closed handle to BV driver for image capture");
                    // No catch here, so unlike GetBiosResults the original exception type reaches
                    // the plugin unwrapped.
                    _biosMeasurement.Close();
                }
            }

            return eventArgs;
        }
    }

    /// <summary>
    /// Implements a plugin that interfaces with the BIOS Measurement driver used to measure the BIOS
    /// </summary>
    [PluginAttribute(PluginId, PluginName, Version = PluginVersion)]
    public class BiosDriverPlugin : TrustedDevicePluginBase, IBiosDriverPlugin, IDataProvider
    {
        #region Private Fields

        private IBiosDriverLogic _coreLogic;
        private IDriver _biosMeasurement;
        private IBiosAbstractLayer _biosAbstractLayer;

        #endregion

        #region Public Fields

        /// <summary>
        /// The name of this plugin
        /// </summary>
        public const string PluginName = "BIOS Driver Plugin";

        /// <summary>
        /// The version of this plugin
        /// </summary>
        public const string PluginVersion = "1.0";

        /// <summary>
        /// Unique GUID to identify this plugin type
        /// </summary>
        public const string PluginId = "31B5BCC0-9CC5-4C25-8451-BBCFB83DA8E1";

        /// <summary>
        /// Short string that identifies this plugin's logs
        /// </summary>
        public const string PluginLogId = "BIOSDRVR";

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the main plugin implementation
        /// </summary>
        /// <param name="agent">Framework agent proxy</param>
        public BiosDriverPlugin(IAgent agent) : base(agent, new Guid(PluginId), null, PluginLogId, null)
        {
            // The reported plugin version is taken from the assembly file version. The
            // PluginVersion constant is used as the API version instead.
            var frameworkVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = frameworkVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionBIOSDriver,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
        }


        /// <summary>
        /// Initializes a new instance of the main plugin implementation
        /// </summary>
        /// <param name="agent">Framework agent proxy</param>
        /// <param name="logHelper">ILogHelper implementation</param>
        /// <param name="coreLogic">IBiosDriverLogic implementation</param>
        /// <param name="biosMeasurement">IBiosMeasurement implementation</param>
        /// <param name="biosAbstractLayer">IBiosAbstractLayer implementation</param>
        public BiosDriverPlugin(IAgent agent, ILogHelper logHelper, IBiosDriverLogic coreLogic, IDriver biosMeasurement, IBiosAbstractLayer biosAbstractLayer) : this(agent)
        {
            //Set the logger
            LogHelper = logHelper;

            //Set the core logic
            _coreLogic = coreLogic;

            //Set the BIOS measurement driver
            _biosMeasurement = biosMeasurement;

            //Set the BIOS abstraction layer
            _biosAbstractLayer = biosAbstractLayer;
        }

        #endregion

        #region Init Plugin Method

        /// <summary>
        /// Intialize the plugin
        /// </summary>
        public override void InitializePlugin()
        {
            InvokeFunction(() =>
            {
                LogHelper.LogDebug("InitializePlugin - (begin)");

                // Dependencies passed to the injecting constructor are kept. Defaults are only
                // created for ones still null, so the injected test doubles survive
                // initialization.
                _biosMeasurement = _biosMeasurement ?? new Driver(LogHelper);

                _biosAbstractLayer = _biosAbstractLayer ?? new BiosAbstractLayer(LogHelper);

                // This is created last because it captures the driver and abstraction layer chosen
                // just above.
                _coreLogic = _coreLogic ?? new BiosDriverLogic(LogHelper, _biosMeasurement, _biosAbstractLayer);

                //Driver and WMI API does not use InTune, therefore we have it set to be always active
                SetManagerState(ManagerState.Active);

                LogHelper.LogDebug("InitializePlugin - (end)");

            });
        }
        #endregion

        #region IBiosDriverPlugin interface method implementations

        /// <summary>
        /// Implements the IBiosDriverPlugin.GetBiosResults
        /// </summary>
        /// <param name="biosInfoRspList">Return value containing list of BIOS regions that have been hashed.</param>
        /// <param name="imageId">String containing the unique image ID</param>
        /// <param name="biosVersion">String containing the BIOS version</param>
        /// <param name="serviceTag">String containing the service tag</param>
        /// <param name="hardwareId">String containing the hardware ID for this target machine</param>
        /// <param name="additionalAuthData">String CEA containing data that can be included as a part of the hash.</param>
        /// <param name="pem">The string containing the Base64 DER encoded public key.</param>
        /// <param name="nonce">String containing value used to make PUBLIC key encryption more secure/create different hash for each instance</param>
        /// <returns>BiosResultsList object</returns>
        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        [ExceptionHandling(ThrownException = typeof(DriverErrorException), UnitTestGeneratedException = typeof(DriverErrorException))]
        public BiosResultsList GetBiosResults(IBiosInformationResponseList biosInfoRspList, string imageId, string biosVersion, string serviceTag, string hardwareId, string additionalAuthData, string pem, string nonce)
        {
            // This stays null unless the core logic returns normally.
            BiosResultsList resultsList = null;

            try
            {
                ExceptionHandlerSetup();

                //Delegate to core logic
                resultsList = _coreLogic.GetBiosResults(biosInfoRspList, imageId, biosVersion, serviceTag, hardwareId, additionalAuthData, pem, nonce);
            }
            catch (ArgumentNullException argNullException)
            {
                // Argument and driver errors are reported and then rethrown to the caller.
                RaiseException(argNullException);
                throw;
            }
            catch (DriverErrorException drvErrException)
            {
                RaiseException(drvErrException);
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is reported but not rethrown, so the caller receives null.
                RaiseException("Caught unknown exception", ex);
            }

            return resultsList;
        }

        /// <summary>
        /// Implements the IBiosDriverPlugin.CaptureBios
        /// </summary>
        /// <param name="biosStartAddress">Value containing the starting address for capturing the BIOS image</param>
        /// <param name="imageStore">The image store object to use to store the image</param>
        /// <param name="onImageCaptured">Delegate function to be called upon completion of image capture</param>
        /// <returns>The ImageCapturedArgs object or null</returns>
        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        public ImageCapturedArgs CaptureImage(ulong biosStartAddress, IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCaptured)
        {
            ImageCapturedArgs eventArgs = null;

            try
            {
                ExceptionHandlerSetup();

                //Delegate to core logic
                eventArgs = _coreLogic.CaptureImage(biosStartAddress, imageStore, onImageCaptured);
            }
            catch (ArgumentNullException argNullException)
            {
                RaiseException(argNullException);
                throw;
            }
            catch (Exception ex)
            {
                // Here, errors other than a null argument are reported and swallowed, including an
                // overflowing start address and store failures, so the caller gets null.
                RaiseException("Caught unknown exception", ex);
            }

            return eventArgs;
        }

        #endregion
    }
}
