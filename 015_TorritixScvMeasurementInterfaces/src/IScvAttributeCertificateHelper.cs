namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// An interface defined for helpers that are capable of creating and generating certificates used between a client and server
    /// CSRs represent certificate requests where the device is typically the client and is requesting some kind of access to the management server
    /// </summary>
    public interface IScvAttributeCertificateHelper
    {
        /// <summary>
        /// Build a signing request based on valid measured components
        /// </summary>
        /// <param name="components">Measured components</param>
        /// <returns>A base64 encoded string</returns>
        string BuildCsr(MeasuredComponents components, byte[] scvPublicKey);

        /// <summary>
        /// Extract measurement information and append to the components.
        /// This should be done after ExtractTpmCsrMeasurements for best results.
        /// </summary>
        /// <param name="components">The measured components to update</param>
        /// <remarks>
        /// Not all SCVs have discoverable/measurable Tpm Certificate Refs/Links. Devices
        /// that do support Tpm Certificate Measurements will have Tpm Certificates.
        /// </remarks>
        void ExtractTpmCertMeasurements(MeasuredComponents components);

        /// <summary>
        /// Extract measurements from the csr
        /// </summary>
        /// <param name="csr">The string contents of a CSR</param>
        /// <returns>A valid <see cref="MeasuredComponents"/> or an empty <see cref="MeasuredComponents"/> instance.</returns>
        MeasuredComponents ExtractCsrMeasurements(string csr);

        /// <summary>
        /// Extract measurements from the cert
        /// </summary>
        /// <param name="cert">The string contents of a cert</param>
        /// <returns>A valid <see cref="MeasuredComponents"/> or an empty <see cref="MeasuredComponents"/> instance.</returns>
        MeasuredComponents ExtractCertMeasurements(string cert);
    }
}
