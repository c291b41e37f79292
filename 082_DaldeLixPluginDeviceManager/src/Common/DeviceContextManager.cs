using DaldeLix.Plugin.DeviceManager.Interfaces;
using System;
using System.Collections.Generic;
using DaldeLix.Security;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary>
    /// Manages device context property
    /// </summary>
    /// <seealso cref="IDeviceContextManager" />
    public class DeviceContextManager : IDeviceContextManager
    {
        /// <summary>
        /// The registration whose event is subscribed and the last response it raised; the response
        /// is reset whenever the registration changes.
        /// </summary>
        private IDeviceRegistration _registration;
        private IRegistrationResponse _response;

        /// <summary>
        /// Gets or sets the device telemetry.
        /// </summary>
        /// <value>
        /// The device telemetry.
        /// </value>
        public IDeviceProperties DeviceProperties { get; set; }

        /// <summary>
        /// Gets or sets the device registration object.
        /// </summary>
        /// <value>
        /// The device registration object.
        /// </value>
        public IDeviceRegistration DeviceRegistration
        {
            get => _registration;
            set
            {
                // Unsubscribing from the old registration keeps its late responses from changing
                // this context's state.
                if (_registration != null)
                {
                    _registration.RegistrationResponse -= OnRegistrationResponse;
                }
                _registration = value;
                if (_registration != null)
                {
                    _registration.RegistrationResponse += OnRegistrationResponse;
                    // The lifetime is pushed only when a registration is assigned, so changing
                    // TokenLifetime afterwards does not reach the current registration.
                    _registration.TokenLifetime = TokenLifetime;
                }
                // A new or null registration clears any earlier response, so IsRegistered and
                // AgentId reset until the new registration responds.
                _response = null;
            }
        }

        private void OnRegistrationResponse(object sender, ResponseEventArgs e)
        {
            // The latest response wins, so a later failure response clears a previous successful
            // registration.
            _response = e.Response;
        }

        /// <summary>
        /// Returns true if this context has been registered with the server
        /// </summary>
        /// <value>
        /// <c>true</c> if this context has been registered with the server; otherwise, <c>false</c>.
        /// </value>
        public bool IsRegistered => _response?.GetType().GetInterface(nameof(ISuccessRegistrationResponse)) != null;

        /// <summary>
        /// Gets or sets the server public key.
        /// </summary>
        /// <value>
        /// The server public key.
        /// </value>
        public PinnedArray<byte> ServerPublicKey { get; set; }

        /// <summary>
        /// Gets the agent guid if it has been registered with a server
        /// </summary>
        /// <value>
        /// The agent ID.
        /// </value>
        public Guid AgentId
        {
            get
            {
                if (_response is ISuccessRegistrationResponse registered)
                {
                    return registered.AgentId;
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the pii obfuscation seed.
        /// </summary>
        /// <value>
        /// The pii obfuscation seed.
        /// </value>
        public PinnedArray<byte> PiiObfuscationSeed { get; set; }

        /// <summary>
        /// sets the JWT parameters that determine how the device context will communicate with the backend endpoint
        /// </summary>
        /// <param name="signatureAlgorithm">The signature algorithm.</param>
        /// <param name="authenticationSource">The authentication source.</param>
        public void SetJwtParameters(string signatureAlgorithm, string authenticationSource)
        {
            // Throws NullReferenceException if no registration has been assigned yet.
            _registration.AuthenticationSource = authenticationSource;
            _registration.SignatureAlgorithm = signatureAlgorithm;
        }

        /// <summary>
        /// Gets the device claim jwt.
        /// </summary>
        /// <param name="extraClaims">The extra claims.</param>
        /// <returns></returns>
        public string GetDeviceClaimJwt(IDictionary<string, string> extraClaims = null)
        {
            // Throws NullReferenceException if no registration has been assigned yet.
            return _registration.GetAuthorizationHeader(extraClaims);
        }

        /// <summary>
        /// Gets or sets for how long the JWT token is valid from the time it is generated.
        /// </summary>
        /// <value>
        /// The token lifetime.
        /// </value>
        public TimeSpan TokenLifetime { get; set; } = DeviceRegistrationBase.DefaultTokenLifetime;
    }
}
