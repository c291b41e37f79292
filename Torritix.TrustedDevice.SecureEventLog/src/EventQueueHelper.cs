/*
 * Opens a secure event log queue by id. If no queue has that id, it takes an RSA key from secure
 * storage, builds RSA/PKCS1/SHA-256 signing parameters with it, and opens the queue by name. The
 * queue is created only when allowCreate is set. A missing key or missing queue without permission
 * to create gives null and an info log. Every other exception is logged, reported through
 * primaryAction and the Windows event log, and also gives null.
 */
using System;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Sel.Common.Cryptography;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.SelCrypt.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// Opens a plug-in's event queue, creating it (with its signing key in the plug-in's secure storage) when
    /// it does not exist yet and creation is allowed.
    /// </summary>
    public class EventQueueHelper
    {
        private readonly IWindowsEventLogger _windowsEventLogger;

        public EventQueueHelper(IWindowsEventLogger windowsEventLogger)
        {
            _windowsEventLogger = windowsEventLogger;
        }

        /// <summary>
        /// The queue, or null when it does not exist and may not be created, or could not be opened.
        /// </summary>
        /// <param name="keyLength">Length of the queue's RSA signing key in bits.</param>
        public IEventQueue OpenOrCreateEventQueue(ISecureEventLogPlugin eventLogManager, IPrimaryAction primaryAction, ISecureStorage secureStorage, ILogHelper logHelper,
            bool allowCreate, int keyLength, string keyName, int recordLength, Guid queueId, string queueName, uint retentionPeriodInDays)
        {
            if (eventLogManager == null)
            {
                throw new ArgumentNullException(nameof(eventLogManager));
            }

            try
            {
                // An existing queue is returned at once, and the signing key is never touched.
                var queue = eventLogManager.OpenQueue(queueId) as IEventQueue;
                if (queue != null)
                {
                    return queue;
                }

                // The key is disposed when this block ends, after its bytes have been copied into
                // the signing parameters.
                using (var signingKey = new RsaSigningKey(keyLength))
                {
                    if (allowCreate)
                    {
                        // When creation is allowed, the key comes from Create. Otherwise it must
                        // already exist under keyName in secure storage.
                        signingKey.Create(secureStorage, keyName);
                    }
                    else
                    {
                        try
                        {
                            // A missing key surfaces as KeyNotFoundException. It is swallowed here
                            // so that the PrivateKey check below makes the decision.
                            signingKey.Open(secureStorage, keyName);
                        }
                        catch (System.Collections.Generic.KeyNotFoundException)
                        {
                        }

                        // Without a private key nothing can be signed, so null is returned and
                        // only an info message is logged.
                        if (signingKey.PrivateKey == null)
                        {
                            logHelper?.LogInfo($"Event queue '{queueName}' has no signing key and is not created");
                            return null;
                        }
                    }

                    // The key length in bytes is the modulus length. For example, a 2048-bit key
                    // gives 256.
                    var signingParameters = new EventQueueSigningParameters
                    {
                        SigningAlgorithm = SecureEventLogSigningAlgorithm.Rsa,
                        SignaturePadding = SecureEventLogSignaturePaddingAlgorithm.PKCS1,
                        HashAlgorithm = SecureEventLogHashAlgorithm.Sha256,
                        SigningKey = signingKey.GetBytes(),
                        SigningKeyLengthInBytes = signingKey.PrivateKey.Modulus.Length
                    };
                    var metadata = new EventQueueMetadata
                    {
                        QueueType = EventQueueType.Circular,
                        RecordLength = (uint)recordLength,
                        RetentionPeriodInDays = retentionPeriodInDays
                    };

                    try
                    {
                        // With false the queue is only opened, not created. A missing queue throws
                        // SecureEventLogQueueNotFoundException.
                        queue = eventLogManager.OpenQueue(false, queueId, queueName, signingParameters, metadata);
                    }
                    catch (SecureEventLogQueueNotFoundException)
                    {
                        if (!allowCreate)
                        {
                            logHelper?.LogInfo($"Event queue '{queueName}' does not exist and is not created");
                            return null;
                        }

                        // This is the same call with true, made only after the not-found case and
                        // with creation allowed.
                        queue = eventLogManager.OpenQueue(true, queueId, queueName, signingParameters, metadata);
                        // A new queue's first record is an EventQueueCreated notification. The
                        // null-conditional skips it if OpenQueue returned null.
                        queue?.Post(new SystemNotificationEventRecord(SystemNotificationEventRecordSystemMessageId.EventQueueCreated));
                    }
                }

                return queue;
            }
            catch (Exception e)
            {
                // Errors from key creation or from the second OpenQueue land here too. Callers
                // must treat null as failure.
                logHelper?.LogException($"Could not open event queue '{queueName}'", e);
                primaryAction?.LogAndReportException($"Could not open event queue '{queueName}'", e);
                _windowsEventLogger?.WriteEventLog(EventLogSource.TrustedDevice, EventId.ERROR, logHelper, null, $"Could not open event queue '{queueName}': {e.Message}");
                return null;
            }
        }
    }
}
