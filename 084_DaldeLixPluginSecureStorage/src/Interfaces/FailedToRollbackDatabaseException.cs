using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to rollback db
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToRollbackDatabaseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToRollbackDatabaseException"/> class.
        /// </summary>
        public FailedToRollbackDatabaseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToRollbackDatabaseException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToRollbackDatabaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToRollbackDatabaseException"/> class.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToRollbackDatabaseException(string databaseName, Exception innerException) :
            base($"Failed to process backup database {databaseName}", innerException)
        {

        }

        /// <summary>
        /// Reached by reflection when the legacy formatter restores a serialized instance; it is
        /// marked obsolete so the obsolete base constructor call stays warning-free. The (string,
        /// Exception) overload expects a database name and builds its own text. A custom message
        /// with an inner exception cannot be passed through it.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToRollbackDatabaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
