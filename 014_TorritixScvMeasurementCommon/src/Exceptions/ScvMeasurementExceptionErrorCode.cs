namespace Torritix.Scv.Measurement.Common.Exceptions
{
    /// <summary>
    /// Integer constants for ScvMeasurementException.ErrorCode; zero means no specific cause.
    /// </summary>
    public static class ScvMeasurementExceptionErrorCode
    {
        public const int Unknown = 0;
        public const int TPMFailureEkEccCertificate = 1;
        public const int TPMFailureEkRsaCertificate = 2;

        public const int ProcessFailureEkEccCertificate = 1;
        public const int ProcessFailureEkRsaCertificate = 2;
    }

    /// <summary>
    /// The error codes of the measurement steps under the names the component inspector uses.
    /// </summary>
    public enum MeasurementErrorCode
    {
        Unknown = ScvMeasurementExceptionErrorCode.Unknown,
        ErrEkCertTpmQueryFailed = ScvMeasurementExceptionErrorCode.TPMFailureEkEccCertificate,
        ErrEkCertTpmIsEmpty = ScvMeasurementExceptionErrorCode.TPMFailureEkRsaCertificate,
    }
}
