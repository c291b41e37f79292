using System.Collections.Generic;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// This is the main interface for the component inspector.
    /// </summary>
    public interface IComponentInspector
    {
        /// <summary>
        /// Get raw measurements from the SCV
        /// </summary>
        /// <returns>A collection of raw data measurements from the SCV</returns>
        IDictionary<string, string> GetRawMeasurements();

        /// <summary>
        /// Process and validate raw measurements from the SCV
        /// </summary>
        /// <param name="rawMeasurements">Raw measurements from <see cref="GetRawMeasurements"/></param>
        /// <returns>A MeasuredComponents containing processed hardware information</returns>
        MeasuredComponents ProcessRawMeasurements(IDictionary<string, string> rawMeasurements);

        /// <summary>
        /// Generate a csr based on processed/measured data on the SCV
        /// </summary>
        /// <param name="processedMeasurements">Result of <see cref="ProcessRawMeasurements(IDictionary{string, string})"/></param>
        /// <returns>A Certificate Signing Request string</returns>
        string GenerateCsr(MeasuredComponents processedMeasurements);

        /// <summary>
        /// Try to process the data string from IMA measurements
        /// and create a SHA256 sha-1 digest hash from it.
        /// Additionally, if data is populated, sign the digest
        /// </summary>
        /// <param name="data">IMA data string of the form, "data1|data2|data3";
        /// or string version of a sha-1 value.</param>
        /// <param name="nonce">A nonce</param>
        /// <param name="digest">
        /// The resulting SHA-256 digest, or null
        /// if <param name="data"/> cannot be successfully
        /// parsed.
        /// </param>
        /// <returns>A signature created with the private key</returns>
        byte[] CreateSignedDigest(byte[] data, byte[] nonce, out byte[] digest);
    }
}
