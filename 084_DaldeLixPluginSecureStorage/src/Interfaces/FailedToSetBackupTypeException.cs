using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when unable to set backup type
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToSetBackupTypeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToSetBackupTypeException"/> class.
        /// </summary>
        public FailedToSetBackupTypeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToSetBackupTypeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToSetBackupTypeException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToSetBackupTypeException"/> class.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToSetBackupTypeException(string databaseName, Exception innerException) :
            base($"Failed to set backup type {databaseName}", innerException)
        {

        }

        /// <summary>
        /// Reached only by reflection from the legacy formatter; the obsolete marking keeps the
        /// obsolete base call from warning. The (string, Exception) overload formats its first
        /// argument into fixed text, so it takes a name rather than a full message.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToSetBackupTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
