/*
 * Declares a disposable contract for running secured component verification, covering core start
 * and stop, policy assignment, and a verification call that returns IScvDataInfo.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Interfaces
{
    /// <summary>
    /// Interface used to abstract logic for running SCV
    /// </summary>
    public interface IScvLogic : IDisposable
    {
        void InitializeCore();
        void StopCore();
        void SetPolicy(IScvPolicy policy);
        /// <summary>
        /// Callers that omit registerAgain pass false.
        /// </summary>
        IScvDataInfo PerformSecuredComponentVerification(bool registerAgain = false);
    }
}
