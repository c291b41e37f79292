using System;

namespace Torritix.TrustedDevice.PolicyManager.Interfaces
{
    /// <summary>
    /// Implementations supply fixed settings that take precedence over the base policy.
    /// </summary>
    public interface IStaticPolicyExtender
    {
        /// <summary>
        /// Retrieves extra, static ( unchanging ) configuration overrides to the main (base) policy.
        /// This allows us to give policies settings that always override the main base config.
        /// </summary>
        /// <param name="T">The Type of IPolicyObject to return.</param>
        /// <returns>A string policy object in the appropriate JSON format</returns>
        string GetExtendedPolicy(Type T);
    }
}
