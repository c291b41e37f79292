namespace Torritix.Scv.Measurement.Common.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The scv measurement exception.
    /// </summary>
    [Serializable]
    public class ScvMeasurementException : Exception
    {
        /// <summary>
        /// Defaults to 0, which matches ScvMeasurementExceptionErrorCode.Unknown, whenever a
        /// constructor without an errorCode argument is used.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScvMeasurementException" /> class.
        /// </summary>
        public ScvMeasurementException()
        {
        }

        public ScvMeasurementException(string message) : base(message)
        {
        }

        /// <summary>
        /// Takes a value from ScvMeasurementExceptionErrorCode; the code is stored as given, with
        /// no range check.
        /// </summary>
        public ScvMeasurementException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ScvMeasurementException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Keeps innerException as the cause while also attaching the code.
        /// </summary>
        public ScvMeasurementException(string message, Exception innerException, int errorCode) : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScvMeasurementException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected ScvMeasurementException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
