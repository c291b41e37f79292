/*
 * Defines two exception types for the secure event log. SecureEventLogIOCTLException keeps an
 * integer error code in OpenError and formats it into its message as "IOCTL Failed:" followed by
 * the code and any text. SecureEventLogTamperException puts a fixed prefix before every message.
 */
using System;
namespace Torritix.TrustedDevice.Sel.Common.Utils
{
    public class SecureEventLogIOCTLException : Exception
    {
        public SecureEventLogIOCTLException() : base() { }

        public SecureEventLogIOCTLException(string message) : base(message) { }

        public SecureEventLogIOCTLException(string message, Exception innerException) : base(message, innerException) { }

        public SecureEventLogIOCTLException(int error) : base(string.Format("IOCTL Failed: {0}", error))
        {
            _openError = error;
        }

        public SecureEventLogIOCTLException(int error, string message) : base(string.Format("IOCTL Failed: {0} {1}", error, message))
        {
            _openError = error;

        }

        public SecureEventLogIOCTLException(int error, string message, Exception innerException) : base(string.Format("IOCTL Failed: {0} {1}", error, message), innerException)
        {
            _openError = error;
        }

        /// <summary>
        /// Stays 0 when a constructor without an error code is used.
        /// </summary>
        private readonly int _openError;

        public int OpenError { get { return _openError; } }
    }

    public class SecureEventLogTamperException : Exception
    {
        public SecureEventLogTamperException() : base("SecureEventLog error") { }

        /// <summary>
        /// The prefix and the message are joined with one space, so a null message gives just the
        /// prefix followed by a trailing space.
        /// </summary>
        public SecureEventLogTamperException(string message) : base("SecureEventLog error " + message) { }

        public SecureEventLogTamperException(string message, Exception innerException) : base("SecureEventLog error " + message, innerException) { }
    }
}
