/*
 * Declares the component and message identifiers that the system notification records name in
 * their EventRecord attributes.
 */
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Common.DataElements;

[ComponentId("{00000000-0000-0000-0000-000000000000}")]
public enum SystemNotificationEventRecordComponentId : ushort
{
    System = 0
}

[MessageId("{00000000-0000-0000-0000-000000000000}", 0)]
public enum SystemNotificationEventRecordSystemMessageId : ushort
{
    /// <summary>
    /// Later members count up from here, e.g. CorruptedRecordDetected is 0xFF07, so inserting or
    /// reordering a member shifts every value after it.
    /// </summary>
    NormalLogFileRollover = 0xFF00,
    LogFileRolloverDueToError,
    EventQueueCreated,
    MissingFileDetected,
    EventRecordSignatureFailure,
    FsWatcherDeletedFile,
    FsWatcherRenamedFile,
    CorruptedRecordDetected,
    LogFileCreated,
    KernelLogMessage,
    EventQueueCreatedUnexpectedly
}
