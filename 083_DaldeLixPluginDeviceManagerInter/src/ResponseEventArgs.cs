namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;

    /// <summary>
    /// EventArg containing the response event for the device registration.
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the response for the device registration.
        /// </summary>
        public IRegistrationResponse Response { get; set; }
    }
}
