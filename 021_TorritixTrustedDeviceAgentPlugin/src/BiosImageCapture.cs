namespace Torritix.TrustedDevice.Agent.Plugin.ImageCapture
{
    using DaldeLix.Common.Annotations;
    using DaldeLix.Interfaces;
    using Torritix.TrustedDevice.Agent.Plugin.ImageCapture.Interfaces;
    using Torritix.TrustedDevice.Agent.Plugin.ImageStore;
    using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Constants;
    using Torritix.TrustedDevice.Common.Events;
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.TorritixBVInterface;
    using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
    using Torritix.TrustedDevice.IPC;
    using Torritix.TrustedDevice.Sel.Interfaces;
    using Torritix.TrustedDevice.PolicyManager.Interfaces;
    using Torritix.TrustedDevice.SecureEventLog;
    using Torritix.TrustedDevice.SecureEventLog.Interfaces;
    using Torritix.TrustedDevice.SelCrypt;
    using Torritix.TrustedDevice.SelCrypt.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using Torritix.TrustedDevice.Common.DataObjects;

    /// <summary>
    /// Bios image capture, also has API Service
    /// </summary>
    [Plugin("58864B0B-F455-40A1-B71F-209FC8346C0E", "BIOS Image Capture", Version = "1.0")]
    public class BiosImageCapture : TrustedDevicePluginBase, IBiosImageCapture
    {
        private const string PluginName = "BIOS Image Capture";
        private const string PluginId = "58864B0B-F455-40A1-B71F-209FC8346C0E";
        private const string PluginDescription = "Image Capture Plugin";
        private const string PluginVersion = "1.0";

        public const string PluginLogId = "BIOSIMGC";

        private readonly string _apiVersion = "1.0";
        private ImageCapturePolicy _imageCapturePolicy;
        private IImageStoreFactory ImageStoreFactory;
        private IImageStore ImageStore;
        /// <summary>
        /// Defaults to scanning the disk for images. A constructor can replace it with another
        /// source.
        /// </summary>
        private readonly Func<List<IBootBlockImageFile>> _getCorruptBiosImages = CorruptBiosImageStorage.GetCorruptBiosImages;
        private IWindowsEventLogger _windowsEventLogger;
        private IEventQueueController EventQueueManager;
        private ICancellableTaskWrapper _delayedStartTask;
        private EventWaitHandle ImageStoreLoadWaitHandle = new(false, EventResetMode.ManualReset);
        private readonly string eventLogKeyStorageFile = Path.Combine(Torritix.TrustedDevice.Common.Constants.SecureLogConfig.TorritixDataFolder, "TrustedDevice", "ImageCapture", "private.xml");
        private readonly object _syncObject = new object();

        // PLEAS NOTE: this event log (based on _eventQueueLegacy) is depracated. Please use EventQueue instead
#pragma warning disable CS0618 // Type or member is obsolete
        private IEventQueue _eventQueueLegacy;
        private readonly Guid _eventQueueIdLegacy = new("{EDEE94C0-C033-430E-8FB9-B59C49D80B7D}");
        private const string EventQueueKeyNameLegacy = "ImageCaptureKey";
        private const int EventQueueKeyLengthLegacy = 1024;
        private const string EventQueueNameLegacy = "Image Captures";
        private const int EventQueueRecordLengthLegacy = 4096;
#pragma warning restore CS0618 // Type or member is obsolete

        private IEventQueue _eventQueue;
        private readonly Guid _eventQueueId = new("{2F745901-11C2-4932-8C38-CAAFA59CF62A}");
        private const string EventQueueKeyName = "ImageCaptureKey2";
        private const int EventQueueKeyLength = 4096;
        private const string EventQueueName = "Image Captures2";
        private const int EventQueueRecordLength = 4096;

        private readonly IAgent _agent;

        private const string EventProviderName = "ImageCapture";

        private IDriver _driver;
        private IKernelEtwEventWrapper _kernelEtwEventWrapper;

        /// <summary>
        /// Constructor of IAgent parameter
        /// </summary>
        /// <param name="agent">IAgent object</param>
        public BiosImageCapture(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId, null)
        {
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            _agent = agent;
            PluginInfo = new DaldeLix.Common.AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = new Guid(PluginId),
                PluginVersion = version,
                PluginApiVersion = _apiVersion,
                PluginDescription = PluginDescription,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true,
            };
        }

        /// <summary>
        /// Constructor for BiosImageCapture which takes both an agent and an event logger. The event logger is used rather than the default plugin logger for this class.
        /// </summary>
        /// <param name="agent">IAgent which the plugin is running as part of.</param>
        /// <param name="windowsEventLogger">An event logger to use instead of the rather than the plugin default event logger.</param>
        public BiosImageCapture(IAgent agent, IWindowsEventLogger windowsEventLogger) : this (agent) 
        {
            _windowsEventLogger = windowsEventLogger;
        }

        // PLEAS NOTE: this event log (based on _eventQueueLegacy) is depracated. Please use EventQueue instead
#pragma warning disable CS0618 // Type or member is obsolete
        /// <summary>
        /// Constructor for BiosImageCapture which takes both an agent and a collection of corrupt bios images. The collection of corrupt bios images is used to create a BIOS image store.
        /// </summary>
        /// <param name="agent">IAgent which the plugin is running as part of.</param>
        /// <param name="getCorruptBiosImages">Delegate that returns a list of corrupt bios images.</param>
        public BiosImageCapture(IAgent agent, Func<List<IBootBlockImageFile>> getCorruptBiosImages) : this(agent)
        {
            _getCorruptBiosImages = getCorruptBiosImages;
        }

        /// <summary>
        /// Constructor for BiosImageCapture which is used in testing so that the plugin does not use the shared event queue.
        /// </summary>
        /// <param name="agent">IAgent which the plugin is running as part of.</param>
        /// <param name="eventQueue">An event queue to use instead of the rather than the plugin framework provided event queue.</param>
        public BiosImageCapture(IAgent agent, IEventQueue eventQueue) : this(agent)
        {
            _eventQueue = eventQueue;
            // With an injected current queue, the legacy queue starts out null. DelayedPluginStart
            // still reassigns both queues if it runs.
            _eventQueueLegacy = null;
            _agent = agent;
        }
#pragma warning restore CS0618 // Type or member is obsolete

        protected static void OnPluginProcess()
        {
        }

        public void CaptureImage(IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCapture)
        {
            InvokeFunction(() =>
            {
                List<IBootBlockImageFile> corruptBiosImages = _getCorruptBiosImages();
                CaptureImage(imageStore, onImageCapture, corruptBiosImages);
            });
        }

        [ExceptionHandling(UnitTestGeneratedException = typeof(ImageWriteException))]
        [ExceptionHandling(UnitTestGeneratedException = typeof(ImageReadException))]
        [ExceptionHandling]
        public CaptureImageResult CaptureImage(CaptureImageParameters args)
        {
            CaptureImageResult result = new CaptureImageResult()
            {
                ReturnCode = ImageCaptureReturnCodes.FAILED_OTHER_REASON
            };
            try
            {
                ExceptionHandlerSetup();
                if (args == null)
                {
                    throw new ArgumentNullException(nameof(args));
                }

                IBiosImageCapture baseInterface = this;

                if (ImageStoreFactory != null)
                {
                    IImageStore imageStore = GetImageStore();
                    if (imageStore != null)
                    {
                        // The results handler is used to store the ImageCaptureResult returned by the event queue.
                        ImageCaptureResultsHandler resultsHandler = new(_windowsEventLogger);

                        // Called through the interface reference. It returns null only when the
                        // index is out of range.
                        Tuple<ImageCapturedArgs, int>? captureImageResults = baseInterface.CaptureImageAtIndex(imageStore, resultsHandler.OnImageCapture, args.IndexOfImageToCapture);

                        if (captureImageResults != null)
                        {
                            result.ReturnCode = ImageCaptureReturnCodes.SUCCESS;
                            result.CapturedImageFilePath = captureImageResults.Item1?.FilePath;
                            result.CapturedImageIsNew = captureImageResults.Item1?.IsNewCapture ?? false;
                            // Produces the hash as uppercase hex pairs joined by dashes, for
                            // example "AB-01-FF".
                            result.Sha256HashHex = BitConverter.ToString(captureImageResults.Item1?.Sha256Hash.ToArray());
                            result.IndexOfNextImageToCapture = captureImageResults.Item2;
                        }
                        else
                        {
                            // provided index out of range.
                            result.ReturnCode = ImageCaptureReturnCodes.INDEX_OUT_OF_RANGE;
                        }
                    }
                    else
                    {
                        LogHelper?.LogError("Failed to open image store");
                        result.ReturnCode = ImageCaptureReturnCodes.FAILED_OTHER_REASON;
                    }
                }
                else
                {
                    LogHelper?.LogError($"Image store factory plugin not yet available");
                    result.ReturnCode = ImageCaptureReturnCodes.IMAGE_STORE_FACTORY_NOT_AVAILABLE;
                }
            }
            catch (ImageWriteException ex)
            {
                RaiseException(ex);
                result.ReturnCode = ImageCaptureReturnCodes.FAILED_WRITING_IMAGE_TO_STORE;
            }
            catch (ImageReadException ex)
            {
                RaiseException(ex);
                result.ReturnCode = ImageCaptureReturnCodes.FAILED_READING_IMAGE;
            }
            catch (Exception ex)
            {
                RaiseException(ex);
            }

            return result;
        }

        public string GetProviderName()
        {
            return InvokeFunction(() => EventProviderName);
        }

        [ExceptionHandling(IgnoreExceptionTesting = true)]
        public IImageStore GetImageStore()
        {
            // Blocks until either the plugin is shutting down or the delayed start has finished
            // trying to open the store. The handle is manual-reset, so once set every later call
            // returns at once. On shutdown, or when the open failed, this returns null.
            WaitHandle.WaitAny(new WaitHandle[] { PluginShutdownCancelToken.WaitHandle, ImageStoreLoadWaitHandle });
            return ImageStore;
        }

        /// <summary>
        /// Actually performs an image capture into the image store.
        /// </summary>
        /// <param name="imageStore"> An image store instance.</param>
        /// <param name="onImageCapture"> An action that is performed after the image is captured.</param>
        /// <param name="biosImageFiles"> The bios images to capture.</param>
        /// <returns>List of captured images</returns>
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException), UnitTestGeneratedException = typeof(ArgumentNullException))]
        [ExceptionHandling(ThrownException = typeof(ImageReadException), UnitTestGeneratedException = typeof(ImageReadException))]
        [ExceptionHandling(ThrownException = typeof(ImageWriteException), UnitTestGeneratedException = typeof(ImageWriteException))]
        [ExceptionHandling(ThrownException = typeof(ImageWriteException))]
        public List<ImageCapturedArgs> CaptureImage(IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCapture, List<IBootBlockImageFile> biosImageFiles)
        {
            List<ImageCapturedArgs> result = new();
            try
            {
                ExceptionHandlerSetup();
                if (imageStore == null)
                {
                    // This can't be set up properly, generate an error so that it gets picked up by the monitoring
                    throw new ArgumentNullException(nameof(biosImageFiles), "Could not capture images because no imagestore was provided");
                }
                if (biosImageFiles == null || biosImageFiles.Count == 0)
                {
                    // This is a corner case that should never really happen - again, it needs to generate an error so it can be picked up by monitoring
                    throw new ArgumentNullException(nameof(biosImageFiles), "Could not capture images because no images were requested to be captured");
                }

                // Images are added in list order. The handler runs after each image is stored, so
                // an exception partway through leaves the earlier images already stored.
                foreach (IBootBlockImageFile corruptBiosImage in biosImageFiles)
                {
                    var addImageToStoreResults = imageStore.AddImageToStore(corruptBiosImage, StoredImageFormat.BIN);

                    ImageCapturedArgs imageCapturedEventArgs = new(addImageToStoreResults.Item2, addImageToStoreResults.Item1, addImageToStoreResults.Item3, addImageToStoreResults.Item4, addImageToStoreResults.Item5);
                    result.Add(imageCapturedEventArgs);
                    onImageCapture?.Invoke(this, imageCapturedEventArgs);
                }
            }
            catch (Exception ex)
            {
                RaiseException(ex);
                // Argument and image exceptions are rethrown unchanged so that callers can tell
                // them apart. Anything else is wrapped as an ImageWriteException.
                if (ex is ImageReadException || ex is ImageWriteException || ex is ArgumentNullException)
                {
                    throw;
                }
                else
                {
                    throw new ImageWriteException(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Captures a single image from the provided imagestore and returns it along with the the index of the next image which should be captured from the provided store.
        /// In the case that no image could be captured, or no more corrupt images remain, a null/0 tuple is returned instead.
        /// </summary>
        /// <param name="imageStore"> An image store instance.</param>
        /// <param name="onImageCapture"> An action that is performed after the image is captured.</param>
        /// <param name="imageIndex"> The index of the image to capture in the list of candidate bios images.</param>
        /// <returns>Tuple of the captured image and the index of the next image to capture (or null and 0 if no image could be captured)</returns>
        [ExceptionHandling(IgnoreExceptionTesting = true)]
        public Tuple<ImageCapturedArgs, int>? CaptureImageAtIndex(IImageStore imageStore, EventHandler<ImageCapturedArgs> onImageCapture, int imageIndex)
        {
            // this method is intended to be an abstraction
            // around the image capture process, with the index allowing imagestore
            // clients to select the specific image captured.
            // this was extended for use with the TD API.

            List<IBootBlockImageFile> corruptBiosImages = _getCorruptBiosImages();
            // Any index outside the list returns null, and an empty list always does. The caller
            // reports null as INDEX_OUT_OF_RANGE.
            if (imageIndex < 0 || imageIndex >= corruptBiosImages.Count)
            {
                return null;
            }

            // The image list is rebuilt by a fresh disk scan on every call, so an index is only
            // meaningful against the list as it stood when it was handed out.
            List<ImageCapturedArgs> results = CaptureImage(imageStore, onImageCapture, corruptBiosImages.GetRange(imageIndex, 1));
            // The next index wraps to 0 after the last image. For example, with 3 images, index 2
            // gives 0 and index 1 gives 2.
            int indexOfNextImage = corruptBiosImages.Count > (imageIndex + 1) ? imageIndex + 1 : 0;  // wrap around if we are at the end of the list.
            ImageCapturedArgs? firstResult = results.FirstOrDefault();

            return new Tuple<ImageCapturedArgs?, int>(firstResult, indexOfNextImage);
        }

        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper?.LogDebug($"BIOS Image Capture - InitializePlugin called!");
                    EventQueueManager = (IEventQueueController)Agent.FindPluginByType(typeof(IEventQueueController));
                    // The agent starts the secure event log alongside this plug-in: its queues open once it has
                    // initialized.
                    WaitForPluginInitialization(EventQueueManager);
                    var policyProxy = AcquireInterfaceFromPlugin<ITrustedDevicePolicyProxy>("9B01AAD3-86AD-436A-831D-1417850CF421");

                    if (policyProxy == null)
                    {
                        LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                        SetManagerState(Torritix.TrustedDevice.Common.Enums.ManagerState.Failed);
                        return;
                    }

                    _imageCapturePolicy = policyProxy.GetPolicy<ImageCapturePolicy>("ImageCapturePolicy");
                    if (_imageCapturePolicy == null)
                    {
                        LogHelper?.LogError($"BIOS Image Capture - InitializePlugin failed to load Image Capture policy");
                        SetManagerState(Torritix.TrustedDevice.Common.Enums.ManagerState.Failed);
                        return;
                    }

                    if (_windowsEventLogger == null)
                    {
                        // _windowsEventLogger is not set by the unit tests, so a real event logger is set up for use by the application.
                        _driver ??= new Driver(LogHelper);
                        _kernelEtwEventWrapper ??= new KernelEtwEventWrapper(_driver);
                        _windowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
                    }

                    // The queues and the image store are opened on a long-running background task.
                    // Because of this, the plugin reports Active before the image store exists.
                    _delayedStartTask = TaskFactory.StartTask(DelayedPluginStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, PluginShutdownCancelToken);
                    SetManagerState(Torritix.TrustedDevice.Common.Enums.ManagerState.Active);
                });
            }
        }

        private IImageStoreFactory? FindImageStoreFactoryPlugin(IAgent agent)
        {
            IImageStoreFactory? imageStoreFactory = null;
            // Only the first factory found is used. Any extra factories are logged as an error and
            // ignored.
            foreach (var plugin in agent.FindPluginsByType(typeof(IImageStoreFactory)))
            {
                if (plugin is IImageStoreFactory factory)
                {
                    if (imageStoreFactory == null)
                    {
                        imageStoreFactory = factory;
                    }
                    else
                    {
                        LogHelper?.LogError("There is more than one image store factory running, behavior may be inconsistent");
                    }
                }
            }

            return imageStoreFactory;
        }

        private static IImageStore? OpenImageStore(IImageStoreFactory factory, string imageStorePath, IEventQueue eventQueue, string eventProvName, LegacyImageCopyStoreSignatureHelper legacySigHelper, ILogHelper? logHelper)
        {
            IImageStore imageStore = factory.GetSecureImageStore(imageStorePath, eventQueue, eventProvName, legacySigHelper, logHelper);
            if (imageStore != null)
            {
                logHelper?.LogVerbose($"Loaded image store for image capture");
                var images = imageStore.GetStoredImages();
                if (images != null)
                {
                    foreach (var image in images)
                    {
                        // The preferred hash type can be null, and then the hash is left out of
                        // the log line, because the cast to HashEnum needs a value.
                        if (image.GetPreferredHashType() != null)
                        {
                            logHelper?.LogDebug($"Stored image {image.GetFileName()} captured at {image.ImageCaptureTime} with {image.GetPreferredHashType()} hash {image.GetHash((HashEnum)image.GetPreferredHashType())}");
                        }
                        else
                        {
                            logHelper?.LogDebug($"Stored image {image.GetFileName()} captured at {image.ImageCaptureTime}");
                        }
                    }
                }
                else
                {
                    logHelper?.LogDebug($"No images in image store");
                }
            }
            return imageStore;
        }

        private void DelayedPluginStart(CancellationToken token)
        {
            SecureStorage? secureStorage = null;
            try
            {
                ExceptionHandlerSetup();
                // Holds the same lock as InitializePlugin and StopPlugin, so a stop cannot close
                // the queues while they are still being created here.
                lock (_syncObject)
                {
                    LogHelper?.LogVerbose("Setting up image capture plugin");
                    secureStorage = new SecureStorage(_agent, LogHelper?.Instance, false);

                    IDataStorage storageType = new XmlDataStorage();
                    var storageParameters = new Dictionary<string, object>
                    {
                        [secureStorage.StorageParameterName] = storageType,
                        [secureStorage.StorageOpenString] = eventLogKeyStorageFile
                    };

                    try
                    {
                        secureStorage.Initialize(storageParameters);
                    }
                    catch (Exception ex)
                    {
                        LogHelper?.LogException("Could not initialize secure storage", ex);
                    }

                    EventQueueHelper eventQueueHelper = new(_windowsEventLogger);
                    // Both the key length and the record length get EventQueueRecordLength here.
                    // The two constants are both 4096, so the value is the same as passing
                    // EventQueueKeyLength.
                    _eventQueue = eventQueueHelper.OpenOrCreateEventQueue(EventQueueManager as ISecureEventLogPlugin, PrimaryAction, secureStorage, LogHelper, true, EventQueueRecordLength, EventQueueKeyName, EventQueueRecordLength, _eventQueueId, EventQueueName, _imageCapturePolicy.ImageCapturesLogRetentionPeriodInDays);
#pragma warning disable CS0618 // Type or member is obsolete
                    // The legacy queue is still opened beside the current one, with the boolean
                    // flag given the opposite value. The image store only ever receives the
                    // current queue.
                    _eventQueueLegacy = eventQueueHelper.OpenOrCreateEventQueue(EventQueueManager as ISecureEventLogPlugin, PrimaryAction, secureStorage, LogHelper, false, EventQueueKeyLengthLegacy, EventQueueKeyNameLegacy, EventQueueRecordLength, _eventQueueIdLegacy, EventQueueNameLegacy, _imageCapturePolicy.ImageCapturesLogRetentionPeriodInDays);
#pragma warning restore CS0618 // Type or member is obsolete
                    ImageStoreFactory = FindImageStoreFactoryPlugin(Agent);
                    if (ImageStoreFactory != null)
                    {
                        ImageStore = OpenImageStore(ImageStoreFactory, AgentConfiguration.ImageCaptureStoragePath, _eventQueue, EventProviderName, new LegacyImageCopyStoreSignatureHelper(), LogHelper);
                        // Set only after ImageStore is assigned, so a woken waiter always sees the
                        // final value. When no factory is found the handle stays unset, but
                        // CaptureImage checks ImageStoreFactory first and never waits in that
                        // case.
                        ImageStoreLoadWaitHandle.Set();
                    }
                    else
                    {
                        LogHelper?.LogError($"Failed to open secure image store because the factory was not available");
                    }
                }
            }
            catch (Exception ex)
            {
                // The handle is also set on failure so that callers blocked in GetImageStore wake
                // up and get a null store rather than waiting until shutdown.
                ImageStoreLoadWaitHandle.Set();
                RaiseException(ex);
                return;
            }
            finally
            {
                // The secure storage holds the event log keys. It is disposed whether setup
                // succeeds or fails, so the queues are expected to need it only while they are
                // being opened.
                secureStorage?.Dispose();
            }
        }

        public override void StopPlugin()
        {
            // Cancels the start task and waits for it to finish before the queues are
            // closed, so they are not closed while setup may still be using them. The wait
            // happens outside the lock because the start task takes the same lock.
            InvokeFunction(() =>
            {
                _delayedStartTask?.Cancel();
                _delayedStartTask?.Wait();
            });
            lock (_syncObject)
            {
                InvokeFunction(
                    () =>
                {
                    LogHelper?.LogDebug($"BIOS Image Capture - StopPlugin called.");
                    SetManagerState(Torritix.TrustedDevice.Common.Enums.ManagerState.Deactivated);
                    _eventQueue?.Close();
                    LogHelper?.LogInfo($"BIOS Image Capture - Event queue has been closed in StopPlugin");
                    _eventQueue?.Dispose();
                    _eventQueue = null;
#pragma warning disable CS0618 // Type or member is obsolete
                    _eventQueueLegacy?.Close();
                    LogHelper?.LogInfo($"BIOS Image Capture - Legacy event queue has been closed in StopPlugin");
                    _eventQueueLegacy?.Dispose();
                    _eventQueueLegacy = null;
#pragma warning restore CS0618 // Type or member is obsolete
                },
                () =>
                {
                    SetManagerState(Torritix.TrustedDevice.Common.Enums.ManagerState.Stopped);
                });
            }
        }

        private bool _disposedValue;

        protected override void Dispose(bool disposing)
        {
            try
            {
                ExceptionHandlerSetup();
                if (!_disposedValue)
                {
                    lock (_syncObject)
                    {
                        // Queues are released only on explicit disposal. The driver is released on
                        // either path.
                        if (disposing && (_eventQueue != null))
                        {
                            _eventQueue.Close();
                            LogHelper?.LogInfo($"BIOS Image Capture - Event queue has been closed in Dispose");
                            _eventQueue.Dispose();
                            _eventQueue = null;
                        }
#pragma warning disable CS0618 // Type or member is obsolete
                        if (disposing && (_eventQueueLegacy != null))
                        {
                            _eventQueueLegacy.Close();
                            LogHelper?.LogInfo($"BIOS Image Capture - Legacy event queue has been closed in Dispose");
                            _eventQueueLegacy.Dispose();
                            _eventQueueLegacy = null;
                        }
#pragma warning restore CS0618 // Type or member is obsolete

                        if (disposing && (ImageStoreLoadWaitHandle != null))
                        {
                            ImageStoreLoadWaitHandle.Dispose();
                            ImageStoreLoadWaitHandle = null;
                        }

                        _driver?.Dispose();
                        _driver = null;
                    }

                    _disposedValue = true;

                    base.Dispose(disposing);
                }
            }
            catch (Exception ex)
            {
                RaiseException(ex);
                throw;
            }
        }
    }
}
