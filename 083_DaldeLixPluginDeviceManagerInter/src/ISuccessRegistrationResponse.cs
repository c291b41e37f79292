namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;

    /// <summary>
    /// Response to indicate the process to register a device succeeded.
    /// </summary>
    public interface ISuccessRegistrationResponse : IRegistrationResponse
    {
        /// <summary>
        /// Gets the agent ID.
        /// </summary>
        Guid AgentId { get; }

        /// <summary>
        /// Gets the tenant UUID.
        /// </summary>
        string TenantUuid { get; }

        /// <summary>
        /// Gets the registration store subError.
        /// </summary>
        long SubError { get; }

        /// <summary>
        /// Gets a value indicating whether the device was already registered or not.
        /// </summary>
        bool AlreadyRegistered { get; }
    }
}
