using Torritix.RENLABEX.Common;
using Torritix.RENLABEX.Platinum.ClientRequestHandler.Interfaces;
using Torritix.GalveVex.Common;
using Torritix.GalveVex.Common.PluginInterfaces.Transmission;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.RENLABEX.Client.Platinum
{
    /// <summary>
    /// Represents the Platinum Client SDK interface providing both unique and shared operations of RENLABEX, TSR and SCP.
    /// </summary>
    public interface IPlatinumClientSdk
    {
        #region Initialization


        /// <summary>
        /// Occurs when the initialization state changes.
        /// </summary>
        event System.EventHandler<InitializationStateEventArgs> InitializationStateNotification;

        /// <summary>
        /// Gets the current initialization state of the Platinum Client.
        /// </summary>
        /// <returns>
        /// A task that represents the asynchronous operation, the result containing the current initialization state of the Platinum Client.
        /// </returns>
        Task<InitializationState> GetCurrentInitializationStateAsync();

        /// <summary>
        /// Initializes the Platinum Client SDK asynchronously with the default initialization options.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="appId"/> is null.</exception>
        Task InitializeAsync(ClientAppId appId, CancellationToken ct = default);

        /// <summary>
        /// Initializes the Platinum Client SDK asynchronously with the specified initialization options.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="initializationOptions">The initialization options.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="appId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="initializationOptions"/> is null.</exception>
        Task InitializeAsync(ClientAppId appId, InitializationOptions initializationOptions, CancellationToken ct = default);

        #endregion

        #region RENLABEX

        #region Text Logging

        /// <summary>
        /// Log an event without a value.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        Task<TransmissionId> LogEventAsync(string eventTag, DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Logs an event without a value.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        Task<TransmissionId> LogEventAsync(string eventTag, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct);

        /// <summary>
        /// Log a string event.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the evenTag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventValue">The string representing the event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="eventValue"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, string eventValue, DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Logs a string event.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventValue">The string representing the event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="eventValue"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, string eventValue, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct);

        /// <summary>
        /// Log a dictionary of event metadata with a timestamp.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventValue">The dictionary that represents metadata for an event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="eventValue"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, IEnumerable<KeyValuePair<string, string>> eventValue, DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Logs a dictionary of event metadata with a timestamp.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventValue">The dictionary that represents metadata for an event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="eventValue"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, IEnumerable<KeyValuePair<string, string>> eventValue, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct);

        /// <summary>
        /// Log a boolean event.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventState">The boolean state of an event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, bool eventState, DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Logs a boolean event.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventState">The boolean state of an event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, bool eventState, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct);

        /// <summary>
        /// Log a double event.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventValue">The double value representing the event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, double eventValue, DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Logs a double event.
        /// </summary>
        /// <param name="eventTag">The name or unique id of the event tag as defined in the RENLABEX solution design spreadsheet.</param>
        /// <param name="eventValue">The double value representing the event.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="eventTag"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> LogEventAsync(string eventTag, double eventValue, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct);

        #endregion

        #region Monitoring

        /// <summary>
        /// Sends a one time ping notification to the RENLABEX Cloud.
        /// </summary>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> OneTimePingAsync(DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Sends a one time ping notification to the RENLABEX Cloud.
        /// </summary>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> OneTimePingAsync(DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct = default);

        /// <summary>
        /// Sends a secure RENLABEX heartbeat message to the RENLABEX Cloud.
        /// </summary>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> HeartbeatAsync(DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Sends a secure RENLABEX heartbeat message to the RENLABEX Cloud.
        /// </summary>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> HeartbeatAsync(DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct = default);

        #endregion

        #region File Upload

        /// <summary>
        /// Uploads a local text log file to the RENLABEX Cloud. Uses RENLABEX 4.0 Business and Technical Zip standard.
        /// </summary>
        /// <param name="logFilePath">The local path to the log file.</param>
        /// <param name="customMetadata">An optional collection of custom event-specific metadata key/value pairs to include with the log.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="logFilePath"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        Task<TransmissionId> UploadTextLogFileAsync(string logFilePath, IEnumerable<KeyValuePair<string, string>> customMetadata, DataClassificationId dataClassificationId, CancellationToken ct = default);

        /// <summary>
        /// Uploads a local text log file to the RENLABEX Cloud. Uses RENLABEX 4.0 Business and Technical Zip standard.
        /// </summary>
        /// <param name="logFilePath">The local path to the log file.</param>
        /// <param name="customMetadata">An optional collection of custom event-specific metadata key/value pairs to include with the log.</param>
        /// <param name="dataClassificationId">The data classification identifier.</param>
        /// <param name="transmissionOption">The transmission option.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>A unique TransmissionId for tracking.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="logFilePath"/> is null, empty, or whitespace.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="dataClassificationId"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="transmissionOption"/> is null.</exception>
        Task<TransmissionId> UploadTextLogFileAsync(string logFilePath, IEnumerable<KeyValuePair<string, string>> customMetadata, DataClassificationId dataClassificationId, TransmissionOptions transmissionOption, CancellationToken ct = default);

        #endregion

        #endregion

        #region Transmission

        /// <summary>
        /// Gets the status of a transmission based on the transmission ID.
        /// </summary>
        /// <param name="transmissionId">
        /// The unique identifier for the transmission, obtained at the time of submission for asynchronous transmissions.
        /// </param>
        /// <param name="ct">
        /// An optional <see cref="CancellationToken"/> to observe while waiting for the task to complete.
        /// </param>
        /// <returns>
        /// A task that represents the asynchronous operation, the result containing the status of the transmission.
        /// </returns>
        Task<TransmissionStatus> GetTransmissionStatusAsync(TransmissionId transmissionId, CancellationToken ct = default);

        /// <summary>
        /// Event handler that fires when a subscription updates with new transmission status.
        /// </summary>
        event System.EventHandler<TransmissionUpdatedEventArgs> TransmissionStatusUpdated;

        /// <summary>
        /// Subscribes to notifications for the status of a transmission identified by the transmission ID.
        /// </summary>
        /// <param name="transmissionId">
        /// The unique identifier for the transmission, obtained at the time of submission for asynchronous transmissions.
        /// </param>
        /// <param name="ct">
        /// An optional <see cref="CancellationToken"/> to observe while waiting for the task to complete.
        /// </param>
        /// <returns>
        /// A task that represents the asynchronous operation.
        /// </returns>
        Task SubscribeToTransmissionUpdatesAsync(TransmissionId transmissionId, CancellationToken ct = default);

        /// <summary>
        /// Unsubscribes from updates for a specific transmission identified by the transmission ID.
        /// </summary>
        /// <param name="transmissionId">
        /// The unique identifier for the transmission, obtained at the time of submission for asynchronous transmissions.
        /// </param>
        /// <param name="ct">
        /// An optional <see cref="CancellationToken"/> to observe while waiting for the task to complete.
        /// </param>
        /// <returns>
        /// A task that represents the asynchronous operation.
        /// </returns>
        Task UnsubscribeFromTransmissionUpdatesAsync(TransmissionId transmissionId, CancellationToken ct = default);

        #endregion

        #region Proxy

        /// <summary>
        /// Applies the specified network proxy settings.
        /// </summary>
        /// <param name="proxySettings">The network proxy settings to apply.</param>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>
        /// A task that represents the asynchronous operation.
        /// </returns>
        Task ApplyProxySettingsAsync(NetworkProxySettings proxySettings, CancellationToken ct = default);

        /// <summary>
        /// Resets the network proxy settings.
        /// </summary>
        /// <param name="ct">A token for cancelling the operation.</param>
        /// <returns>
        /// A task that represents the asynchronous operation.
        /// </returns>
        Task ResetProxySettingsAsync(CancellationToken ct = default);

        #endregion
    }
}
