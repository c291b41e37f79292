using System.Collections.Generic;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces
{
    /// <summary>
    ///     Defines the core logic interactions for the Security Score Data Publisher plugin.
    /// </summary>
    public interface ISecurityScoreDataPublisherLogic
    {
        /// <summary>
        ///     Interface to the most recent security score assessment.
        /// </summary>
        ISecurityScoreAssessmentEvent SecurityScoreAssessment { get; }

        /// <summary>
        ///     Initializes the core. This function should be called once, at the startup of the plugin.
        /// </summary>
        /// <exception cref="TpmException">Unable to access TPM.</exception>
        void InitializeCore();

        /// <summary>
        ///     Frees up resources used by the core and prepares it for shutdown.
        /// </summary>
        void StopCore();

        /// <summary>
        ///     Gets the current security score.
        /// </summary>
        /// <returns>Returns the current security score as a string.</returns>
        string GetSecurityScore();

        /// <summary>
        /// Sets the policy for security score.
        /// </summary>
        /// <param name="policy">Policy object to use for configuration.</param>
        void SetPolicy(ISecurityScorePolicy policy);

        /// <summary>
        ///     Event handler for the SourceDataAggregator's SourceDataAvailable event.
        /// </summary>
        /// <param name="eventArgs">
        ///     The event information. Contains the SourceDataReference of the source that has completed and a list of
        ///     the classes that have defined them.
        /// </param>
        /// <param name="data">Most recent data the passed in SourceDataReference has provided.</param>
        void RetrieveData(SourceDataAvailableEventArgs eventArgs, object data);

        /// <summary>
        ///     Perform a security score assessment and stores the results.
        /// </summary>
        /// <exception cref="InvalidSecurityScoreSourceDataException">
        ///     Thrown on invalid SecurityScore source data, which could mean
        ///     there is a defect in the design and/or implementation.
        /// </exception>
        void PerformSecurityScoreAssessment();

        /// <summary>
        ///     Retrieves the latest measurements regarding one of the security components.
        /// </summary>
        /// <param name="component">Target component to get measurements for.</param>
        /// <returns>An IEnumerable containing the data of interest (as type object -- you'll need to cast it).</returns>
        IEnumerable<object> GetComponentData(SecurityScoreComponent component);

        /// <summary>
        ///     Retrieve the policy setting for SecurityScoreEnabled and returns it.
        /// </summary>
        /// <returns>True if policy is enabled, false otherwise.</returns>
        bool IsSecurityScoreEnabled();

        /// <summary>
        ///     Uploads the assessment to dataX.
        /// </summary>
        /// <returns>False if the calculated score was null (upload skipped).</returns>
        /// <exception cref="InvalidSecurityScoreSourceDataException">Source data contained invalid data that does not conform to SCP schema.</exception>
        /// <exception cref="TpmException">Something went wrong while attempting to sign or seal.</exception>
        /// <remarks>Must wrap in try-catch of @SecurityScoreNetworkException.</remarks>
        bool UploadAssessment();
    }
}
