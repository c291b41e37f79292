/*
 * Serves ten system notification message IDs with one record class, each ID registered by its own
 * EventRecord attribute under component System. The message ID given at construction decides how
 * the untyped Data payload is read when StringData builds the display text. Rollover messages
 * carry a RolloverReason, decoded by UnderlyingEnumBitConverter from as many bytes as its
 * underlying type uses, in native byte order. Missing-file and kernel messages carry UTF-8 text,
 * and the other IDs ignore Data.
 */
using System;
using System.Text;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Common.DataElements;

/// <summary>
///     SystemAlert header
/// </summary>
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.NormalLogFileRollover)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.EventQueueCreated)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.LogFileRolloverDueToError)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.EventRecordSignatureFailure)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.MissingFileDetected)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.FsWatcherDeletedFile)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.FsWatcherRenamedFile)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.LogFileCreated)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.KernelLogMessage)]
[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.EventQueueCreatedUnexpectedly)]
public class SystemNotificationEventRecord : SecureEventRecord
{
    public SystemNotificationEventRecord()
    {
    }

    public SystemNotificationEventRecord(
        SystemNotificationEventRecordSystemMessageId msgId,
        byte[] data = null,
        EventSeverity? severity = null,
        DateTime? timeStamp = null) : base((ushort)msgId, severity, timeStamp)
    {
        // Data is stored as given and not checked against the message ID. Both the enum decoder
        // and UTF-8 decoding throw ArgumentNullException on null, so the four payload-bearing IDs
        // need non-null data before StringData is called.
        Data = data;
    }

    protected override string StringData()
    {
        // FsWatcherDeletedFile and FsWatcherRenamedFile have no arm here and reach the default,
        // which prints the ID in lowercase hex, e.g. 0xFF05 gives "Unknown message ID: ff05".
        var sData = (SystemNotificationEventRecordSystemMessageId)MessageId switch
        {
            SystemNotificationEventRecordSystemMessageId.EventQueueCreated => "Event Queue Created",
            SystemNotificationEventRecordSystemMessageId.EventQueueCreatedUnexpectedly => "Event Queue Created Unexpectedly",
            SystemNotificationEventRecordSystemMessageId.LogFileCreated => "Log File Created",
            SystemNotificationEventRecordSystemMessageId.EventRecordSignatureFailure => "Event Record Signature Failure",
            SystemNotificationEventRecordSystemMessageId.LogFileRolloverDueToError =>
                $"Log File Rollover Due To Error ({Utils.UnderlyingEnumBitConverter.FromBytes<RolloverReason>(Data)})",
            SystemNotificationEventRecordSystemMessageId.MissingFileDetected => "Missing File Detected: " + Encoding.UTF8.GetString(Data),
            SystemNotificationEventRecordSystemMessageId.NormalLogFileRollover =>
                $"Normal Log File Rollover ({Utils.UnderlyingEnumBitConverter.FromBytes<RolloverReason>(Data)})",
            SystemNotificationEventRecordSystemMessageId.KernelLogMessage => "Kernel message \"" + Encoding.UTF8.GetString(Data) + "\"",
            _ => $"Unknown message ID: {MessageId:x}"
        };

        return sData;
    }
}
