namespace Torritix.TrustedDevice.SMBiosTableLib.SmbiosStrategy
{
    public class BiosRequestResponseParameter
    {
        /// <summary>
        /// Bios Result Code
        /// </summary>
        public int ResultCode { get; set; }

        /// <summary>
        /// Result Flags
        /// </summary>
        public uint Flags { get; set; }

        /// <summary>
        /// Result Buffer
        /// </summary>
        public byte[] Buffer { get; set; }

        /// <summary>
        /// Set up an instance of BiosRequestResponseParameter
        /// </summary>
        /// <param name="flags">result flags</param>
        /// <param name="buffer">result bytes buffer</param>
        public BiosRequestResponseParameter(uint flags = 0, byte[] buffer = null)
        {
            // ResultCode is not set by this constructor and remains 0 until it is assigned.
            Flags = flags;
            // The array is stored by reference, not copied, so later changes to the caller's array
            // show through Buffer.
            Buffer = buffer;
        }
    }
}
