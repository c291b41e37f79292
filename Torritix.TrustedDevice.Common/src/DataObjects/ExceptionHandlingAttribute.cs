using System;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Lists an exception a method handles (ThrownException: passed on to the caller) and the exception unit
    /// tests inject to exercise that path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = true)]
    public class ExceptionHandlingAttribute : Attribute
    {
        public Type ThrownException { get; set; }

        public Type UnitTestGeneratedException { get; set; }

        public bool IgnoreExceptionTesting { get; set; }

        /// <summary>
        /// False when the method passes on the exceptions it does not list instead of handling them.
        /// </summary>
        public bool HasDefaultExceptionHandler { get; set; } = true;
    }
}
