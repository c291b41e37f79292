using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to restore db from a backup
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToRestoreDatabaseFromBackupException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToRestoreDatabaseFromBackupException"/> class.
        /// </summary>
        public FailedToRestoreDatabaseFromBackupException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToRestoreDatabaseFromBackupException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToRestoreDatabaseFromBackupException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToRestoreDatabaseFromBackupException"/> class.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToRestoreDatabaseFromBackupException(string databaseName, Exception innerException) :
            base($"Failed to restore database {databaseName}", innerException)
        {

        }

        /// <summary>
        /// Reached by reflection when the legacy formatter restores a serialized instance; it is
        /// marked obsolete so the obsolete base constructor call stays warning-free. The (string,
        /// Exception) overload takes a database name, not a message: "Main" gives "Failed to
        /// restore database Main".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToRestoreDatabaseFromBackupException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
