using System;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Specifies how to handle specific exceptions that could be raised during the execution of <see cref="IPublicSecureDataStorageAsync"/>
    /// </summary>
    [Flags]
    public enum BatchExceptionHandling
    {
        /// <summary>
        /// Never catch exceptions, always raise them.
        /// </summary>
        AlwaysThrowOnExceptions = 0,

        /// <summary>
        /// Catches exceptions, when the new store already exists
        /// </summary>
        IgnoreTargetStoreAlreadyExist = 1,

        /// <summary>
        /// Catches exceptions, when the source store does not exist
        /// </summary>
        IgnoreSourceStoreDoesNotExist = 2,
    }
}
