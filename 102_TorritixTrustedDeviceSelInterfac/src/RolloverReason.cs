using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Reason why rollover occurred for logs
    /// </summary>
    public enum RolloverReason : UInt32
    {
        /// <summary>
        /// No rollover is needed
        /// </summary>
        NoRolloverNeeded = 0,

        /// <summary>
        /// Rollover forced by back-end processing
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// File not exists
        /// </summary>
        MissingFile,

        /// <summary>
        /// Invalid file size
        /// </summary>
        InvalidFileSize,

        /// <summary>
        /// Maximum file size exceeded
        /// </summary>
        MaximumFileSizeExceeded,

        /// <summary>
        /// Maximum age exceeded
        /// </summary>
        MaximumAgeExceeded,

        /// <summary>
        /// Last record read failed.
        /// </summary>
        ErrorReadingLastRecord,

        /// <summary>
        /// Writing LSS buffer failed
        /// </summary>
        WriteIoctlFailed,

        /// <summary>
        /// Exist record is corrupted
        /// </summary>
        CorruptedRecord
    }
}
