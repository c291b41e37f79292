using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to finalize restore database from a backup
    /// </summary>
    /// <seealso cref="System.Exception" />
    //Suppressing this warning as we use the FailedToFinalizeRestoreDatabaseException naming convention.
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Following the FailedToRestoreDatabaseFromBackupException naming convention")]
    [Serializable]
    public sealed class FailedToFinalizeRestoreDatabaseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToFinalizeRestoreDatabaseException"/> class.
        /// </summary>
        public FailedToFinalizeRestoreDatabaseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToFinalizeRestoreDatabaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToFinalizeRestoreDatabaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToFinalizeRestoreDatabaseException"/> class.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToFinalizeRestoreDatabaseException(string databaseName, Exception innerException) :
            base($"Failed to process backup database {databaseName}", innerException)
        {

        }

        /// <summary>
        /// Reached by reflection when the legacy formatter restores a serialized instance; it is
        /// marked obsolete so the obsolete base constructor call stays warning-free. The (string,
        /// Exception) overload expects a database name and builds its own text around it. A custom
        /// message paired with an inner exception therefore cannot be passed through it.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToFinalizeRestoreDatabaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
