using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver.Policy
{
    /// <inheritdoc />
    /// <summary>
    /// ME Driver Policy
    /// </summary>
    [Serializable]
    [XmlRoot("MEDriverPolicy")]
    public class MEDriverPolicy : IMEDriverPolicy
    {
        #region Public Fields

        /// <summary>
        /// Must match the name under which the policy proxy stores this policy.
        /// </summary>
        public const string PolicyName = "MEDriverPolicy";

        #endregion Public Fields

        #region Public Methods

        /// <summary>
        /// Logs all the values of the policy for debugging purposes
        /// </summary>
        /// <param name="logHelper"></param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            // The null check is the only work done; the policy currently has no values to log.
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }
        }

        #endregion Public Methods
    }
}
