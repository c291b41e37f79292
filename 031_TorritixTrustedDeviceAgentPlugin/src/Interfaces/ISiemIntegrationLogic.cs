using System;
using System.Collections.Generic;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    /// <summary>
    /// Interface defining the task manager functionality. The task manager is called to manage the assessment process after it has been initiated.
    /// </summary>
    public interface ISiemIntegrationLogic : IDisposable
    {
        /// <summary>
        /// InitializeCore and StopCore start and stop the logic. Disposal comes from IDisposable.
        /// </summary>
        void InitializeCore();
        void StopCore();

        /// <summary>
        /// Method consumed to play a task to the Siem Integration Digest Avenger
        /// </summary>
        /// <returns>Operation result</returns>
        List<ISiemIntegrationDataPayload> ReportSiemDigests();

        /// <summary>
        /// Method consumed to play a task to the Siem Integration Telemetry Avenger
        /// </summary>
        void ReportSiemTelemetry();

        /// <summary>
        /// Updates the state of the Plugin logic in response to a policy change.
        /// </summary>
        /// <param name="siemIntegrationPolicy">An <see cref="ISiemIntegrationPolicy" /> object containing the updated policy.</param>
        void UpdatePolicy(ISiemIntegrationPolicy siemIntegrationPolicy);
    }
}
