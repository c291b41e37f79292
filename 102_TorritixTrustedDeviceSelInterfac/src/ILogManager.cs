using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces;

using System.Linq;
using Constants;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SelCrypt.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

/// <summary>
/// Owns an event set's logs, its metadata file, its keys and its policy.
/// </summary>
public interface ILogManager : IDisposable
{
    /// <summary>
    /// Gets the configuration dictionary passed in from the consumer when the eventset was generated.
    /// </summary>
    Dictionary<string, object> ConfigData { get; }

    /// <summary>
    /// Gets the name of the metadata file that the manager uses to track all of the logs.
    /// </summary>
    string MetadataFileName { get; }

    /// <summary>
    /// Gets the hierarchy of where to find the events.
    /// </summary>
    string EventFolderHeirarchy { get; }

    /// <summary>
    /// Gets the secure storage object used by the manager to store the logging keys.
    /// </summary>
    ISecureStorage? SecureStorage { get; }

    /// <summary>
    /// Checks if the passed in log has been created within this event set.
    /// </summary>
    /// <param name="logName">The log to check the existance of.</param>
    /// <returns>True if the log exists, false otherwise.</returns>
    bool LogExists(String logName);

    /// <summary>
    /// Deletes a log from the event set.  All metadata entries as well as all backing files will be deleted.
    /// </summary>
    /// <param name="logName">The name of the log to remove.</param>
    void Delete(String logName);

    /// <summary>
    /// Creates a new log object to be added to the event set.
    /// </summary>
    /// <param name="logName">The name of the log to create.</param>
    /// <param name="properties">Dictionary of properties used to initialize the log.  See below.</param>
    ISecureLog Create(string logName, Dictionary<string, object> properties);

    /// <summary>
    /// Opens an existing log within the event set.
    /// </summary>
    /// <param name="logName">The name of the log to open.</param>
    /// <param name="properties">Dictionary of properties used to initialize the log.  See below.</param>
    ISecureLog Open(string logName, Dictionary<string, object> properties);

    /// <summary>
    /// Get the public half of the signing key associated with the events set
    /// </summary>
    byte[] PublicKey { get; }
    /// <summary>
    /// If this is set, all logging in this set is secured. 
    /// </summary>
    bool IsSecured { get; } 

    /// <summary>
    /// Log helper instance 
    /// </summary>
    ILogHelper LogHelper { get; }

    /// <summary>
    /// Secure Event Log Policy Object
    /// </summary>
    ISecureEventLogPolicy? Policy { get; }
}
