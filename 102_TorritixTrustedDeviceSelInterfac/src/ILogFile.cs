using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces;

/// <summary>
/// A single physical log file that can be enumerated as RawEventData records.
/// </summary>
public interface ILogFile: IControlledFile, IDisposable, IEnumerable<RawEventData>
{
    /// <summary>
    /// Gets and sets the name of the log file is set up for.
    /// </summary>
    string LogName { get; set; }

    /// <summary>
    /// Gets and sets a name used to reference the logfile when it's opened.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets and sets the physical length of the records that will be written or are found in the file.
    /// </summary>
    int RecordLength { get; set; }

    /// <summary>
    /// Gets and sets the end of the log file where data will be written to by default.
    /// </summary>
    long CurrentEof { get; }

    /// <summary>
    /// Used to write an event record to the end of the log file.
    /// </summary>
    /// <param name="data">A pre-serialized version of the event data to be written to the file.</param>
    void WriteEvent(byte[] data);

    /// <summary>
    /// Prepares the log to be read from the beginning.
    /// </summary>
    /// <param name="offset">The offset into the file that the read will start from.</param>
    void SetReadOffset(int offset = 0);

    /// <summary>
    /// Returns the current offset of the read offset.
    /// </summary>
    /// <returns>The current position of the read offset within the file.</returns>
    int GetReadOffset();

    /// <summary>
    /// Reads the next event from the current read offset.
    /// </summary>
    /// <returns>The full serialized log event data read from the file.</returns>
    byte[] ReadEvent();

    /// <summary>
    /// Refreshes the file's state from the underlying storage.
    /// </summary>
    void Refresh();

    /// <summary>
    /// Running hash chain value after the last write, kept beside InitialHash for the tamper check.
    /// </summary>
    byte[] CurrentHash { get; }
    /// <summary>
    /// Hash value the chain starts from for this file.
    /// </summary>
    byte[] InitialHash { get; }

    /// <summary>
    /// Reports whether the backing file is present.
    /// </summary>
    bool Exists();

    /// <summary>
    /// Current length of the backing file in bytes.
    /// </summary>
    long Length();

    /// <summary>
    /// Checks if event is present older than the retention period and
    /// call the event provider to rollover all the events
    /// </summary>

    void EvaluateRetentionPeriod();
}
