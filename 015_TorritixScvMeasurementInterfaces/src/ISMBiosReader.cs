namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// These interfaces provide access for different platform to read raw measurements.
    /// </summary>
    public interface ISMBiosReader
    {
        /// <summary>
        /// Get all of the bytes that represent the physical memory table from the SCVs bios
        /// </summary>
        /// <returns>An array of raw bytes</returns>
        byte[] GetBytes();
    }
}
