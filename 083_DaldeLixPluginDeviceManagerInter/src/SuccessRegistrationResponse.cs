namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;

    /// <summary>
    /// Response to indicate the process to register a device succeeded.
    /// </summary>
    [Serializable]
    public class SuccessRegistrationResponse : ISuccessRegistrationResponse
    {
        /// <summary>
        /// Successful registration has took place and provides the agent ID, tenant ID, and server's URL.
        /// </summary>
        /// <param name="server">the server's URL.</param>
        /// <param name="agentId">the agent ID.</param>
        /// <param name="tenantUuid">the tenant UUID.</param>
        /// <param name="alreadyRegistered">whether already registered or not.</param>
        public SuccessRegistrationResponse(string server, Guid agentId, string tenantUuid, bool alreadyRegistered)
        {
            // The server must be non-blank.
            if (string.IsNullOrWhiteSpace(server))
            {
                throw new ArgumentNullException(nameof(server));
            }

            // An empty agent id throws ArgumentException. tenantUuid is not checked and may be
            // null.
            if (agentId == Guid.Empty)
            {
                throw new ArgumentException($"{nameof(agentId)} cannot equal {Guid.Empty}", nameof(agentId));
            }

            Server = server;
            AgentId = agentId;
            // SubError is not set by this constructor and stays 0.
            TenantUuid = tenantUuid;
            AlreadyRegistered = alreadyRegistered;
        }

        /// <inheritdoc />
        public string Server { get; set; }

        /// <inheritdoc />
        public Guid AgentId { get; set; }

        /// <inheritdoc />
        public string TenantUuid { get; set; }

        /// <inheritdoc />
        public long SubError { get; set; }

        /// <inheritdoc />
        public bool AlreadyRegistered { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Only Server and AgentId are printed. The tenant, SubError and AlreadyRegistered are
            // left out.
            return $"{nameof(Server)} - {Server}, {nameof(AgentId)} - {AgentId}";
        }
    }
}
