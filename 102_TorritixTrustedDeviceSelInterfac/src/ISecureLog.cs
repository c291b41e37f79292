using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace Torritix.TrustedDevice.Sel.Interfaces;

using Torritix.TrustedDevice.Sel.Interfaces.Constants;

/// <summary>
/// Logical secure log made of one or more signed, hashed files that roll over.
/// </summary>
public interface ISecureLog : IDisposable
{
    /// <summary>
    /// Open an exiting secure log file
    /// </summary>
    /// <param name="logName">The name of the new secure log, should allways be the literal "secure1"</param>
    /// <param name="manager">The LogManger object to use to move this file open// create, this is aggregated in the secure file objects in the future, but rolling the log, for now, this will get pushed down to that</param>
    /// <param name="properties">The configuration properties for this log.  This is pushed down to the ISecureFile interface implementers  In the future this function will be removed.</param>
    void Open(ILogManager manager, string logName, Dictionary<string, object> properties);

    /// <summary>
    /// Create a new secure log file.  
    /// </summary>
    /// <param name="logName">The name of the new secure log, should allways be the literal "secure1"</param>
    /// <param name="manager">The LogManger object to use to move this file open// create, this is aggregated in the secure file objects in the future, but rolling the log, for now, this will get pushed down to that</param>
    /// <param name="properties">The configuration properties for this log.  This is pushed down to the ISecureFile interface implementers  In the future this function will be removed.</param>
    void Create(ILogManager manager, string logName, Dictionary<string, object> properties);

    /// <summary>
    /// Create a new log file
    /// </summary>
    void NewLogFile(string logName);

    /// <summary>
    /// Close the secure log handle
    /// </summary>
    void Close();

    /// <summary>
    /// Open an existing log within the secure log file
    /// </summary>
    /// <param name="logName">The name of the log.  In V 8.0, this is always "secure."</param>
    ILogFile OpenLogFile(string logName);

    /// <summary>
    /// From the metadata object, find the log and open it
    /// </summary>
    /// <param name="logFileInfo">The metadata object for this log</param>
    ILogFile OpenLogFile(IMetadataLogFileInfo logFileInfo);

    /// <summary>
    /// Name of the log (unused other than logging currently)
    /// </summary>
    string Name { get; }

    /// <summary>
    /// The current interface version for this backing store, in the event of format changes, this can be upversioned so that older NuGets won't
    /// crash when newer formats are written.
    /// </summary>
    uint ContentVersion { get; }

    /// <summary>
    /// The length of a module event record, compared for sanity checking reading from disk, and in the future, 
    /// to allow variable length records to be read from disk.
    /// </summary>
    uint RecordLength { get; }

    /// <summary>
    /// Enumeration describing the digital signing algorithm to be used.
    /// </summary>
    DtdselAlgorithm SigningAlgorithm { get; }

    /// <summary>
    /// Enumeration describing the hashing algorithm to be used.
    /// </summary>
    DtdselHash HashAlgorithm { get; }

    /// <summary>
    /// A list of log files in this log.
    /// </summary>
    ObservableCollection<IMetadataLogFileInfo> Logs { get; set; }


    /// <summary>
    /// A list of currently open editable events..  The key is the control key for source string controlled events, the
    /// value the current event record with all updated data
    /// </summary>
    Dictionary<string, RawEventData> Events { get; }

    /// <summary>
    /// Rollover the backing file, close it and sign it, then open a new after signing it.   This isn't used in your
    /// application, the event provider actually does the rollover after notifying the provider via the event handler.
    /// </summary>
    void Rollover(RolloverReason reason = RolloverReason.Unknown, string? fileName = null, long offset = 0);

    /// <summary>
    /// Write a single event to the end of the backing file. 
    /// </summary>
    /// <param name="data">A populated event record.  This letter twe are writing to disk.</param>
    void WriteEvent(RawEventData data);

    /// <summary>
    /// Read all events from the in the log into the log events array.
    /// </summary>
    void ReadEvents();

    /// <summary>
    /// Return a readonly list to prevent the event set from changing.  A snapshot of 
    /// the events associated with this event set.  Only valid when called in the readonly
    /// object, and only events read ;
    /// </summary>
    public IEnumerable<RawEventData> GetEventEnumerator();
}
