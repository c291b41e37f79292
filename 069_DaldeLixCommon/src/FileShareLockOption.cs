namespace DaldeLix.Common
{
    using System.IO;

    /// <summary>
    /// Locking mechanism for FILE sharing.
    /// </summary>
    public enum FileShareLockOption
    {
        /// <summary>
        /// Exclusive lock.
        /// </summary>
        None = 0,

        /// <summary>
        /// Share only on read.
        /// </summary>
        ReadOnly = FileShare.Read,
    }
}
