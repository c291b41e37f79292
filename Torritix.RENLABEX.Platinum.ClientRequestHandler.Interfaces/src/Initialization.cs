using System;

namespace Torritix.RENLABEX.Platinum.ClientRequestHandler.Interfaces
{
    /// <summary>
    /// Where the initialization of a client app with the Platinum client stands.
    /// </summary>
    public enum InitializationState
    {
        NotInitialized,
        Initializing,
        Initialized,
        Failed
    }

    /// <summary>
    /// The initialization state of the Platinum client changed.
    /// </summary>
    public class InitializationStateEventArgs : EventArgs
    {
        public InitializationStateEventArgs(InitializationState state)
        {
            State = state;
        }

        public InitializationState State { get; }
    }

    /// <summary>
    /// How a client app is initialized with the Platinum client.
    /// </summary>
    public class InitializationOptions
    {
        /// <summary>
        /// Data is transmitted only while the unified (system-wide) telemetry consent is given.
        /// </summary>
        public bool EnforceUnifiedConsent { get; set; }
    }
}
