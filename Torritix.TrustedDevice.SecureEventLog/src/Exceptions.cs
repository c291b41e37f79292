using System;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// A secure event log operation failed.
    /// </summary>
    public class SecureEventLogGeneralException : Exception
    {
        public SecureEventLogGeneralException(string message) : base(message) { }

        public SecureEventLogGeneralException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// An event queue of this name or id exists already.
    /// </summary>
    public class SecureEventLogQueueExistsException : Exception
    {
        public SecureEventLogQueueExistsException(string queueName) : base($"Event queue '{queueName}' exists already")
        {
            QueueName = queueName;
        }

        public string QueueName { get; }
    }

    /// <summary>
    /// No event queue of this name or id exists.
    /// </summary>
    public class SecureEventLogQueueNotFoundException : Exception
    {
        public SecureEventLogQueueNotFoundException(string queueName) : base($"Event queue '{queueName}' not found")
        {
            QueueName = queueName;
        }

        public string QueueName { get; }
    }

    /// <summary>
    /// An option (algorithm, padding, queue type) the secure event log does not support.
    /// </summary>
    public class SecureEventLogUnsupportedOptionException : Exception
    {
        public SecureEventLogUnsupportedOptionException(string option, string value) : base($"Unsupported {option}: {value}")
        {
            Option = option;
            Value = value;
        }

        public string Option { get; }

        public string Value { get; }
    }

    /// <summary>
    /// A component the secure event log needs (such as its driver service) is missing or not running.
    /// </summary>
    public class MissingComponentException : Exception
    {
        public MissingComponentException(string message) : base(message) { }
    }
}
