namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Indicates the event queue type
    /// </summary>
    public enum EventQueueType
    {
        /// <summary>
        /// Supports event integrity and confidentiality 
        /// </summary>
        Secure = 0,

        /// <summary>
        /// JSON event log
        /// </summary>
        Insecure,

        /// <summary>
        /// Secure queue whose log files roll over and are removed after the retention period
        /// </summary>
        Circular,
    }
}
