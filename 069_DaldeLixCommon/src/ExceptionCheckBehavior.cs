namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// Allows the user to configure the level of handling checks that SecurityFolder.ExceptionEvaluation does.
    /// </summary>
    [Flags]
    public enum ExceptionCheckBehavior
    {
        /// <summary>No special handling flags.</summary>
        Default = 0x0,

        /// <summary>
        /// The <see cref="IOException"/> will be rethrown as a <see cref="FolderOperationFailedException" />
        /// </summary>
        IgnoreIOException = 1 << 0
    }
}
