using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when unable to process backup database
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToProcessBackupDatabaseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToProcessBackupDatabaseException"/> class.
        /// </summary>
        public FailedToProcessBackupDatabaseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToProcessBackupDatabaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToProcessBackupDatabaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToProcessBackupDatabaseException"/> class.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToProcessBackupDatabaseException(string databaseName, Exception innerException) :
            base($"Failed to process backup database {databaseName}", innerException)
        {

        }

        /// <summary>
        /// Only the legacy formatter calls this, by reflection, when rebuilding a serialized
        /// instance; it is obsolete itself so the obsolete base call stays quiet. The (string,
        /// Exception) overload expects a database name: "Main" gives "Failed to process backup
        /// database Main".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToProcessBackupDatabaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
