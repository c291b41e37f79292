/*
 * A serializable verification policy that compares, hashes and validates itself over the same set
 * of fields: the network retry settings, handled through ServerCommunicationConstants helpers,
 * plus delayed startup and the refresh interval with its minimum and maximum. Equals and
 * GetHashCode read exactly these fields, so two instances that differ in any other member still
 * count as equal and hash alike. Validate gathers every failure instead of stopping at the first.
 */
using Torritix.TrustedDevice.Agent.Plugin.MEVerification.Interfaces;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Policy
{
    /// <summary>
    /// Defines the policy for Verification checks
    /// </summary>
    [Serializable]
    [RegistryOverrideGroup(PolicyName)]
    [XmlRoot(ElementName = PolicyName)]
    public sealed class MEVerificationPolicy : VerificationPolicy, IMEVerificationPolicy, IEquatable<MEVerificationPolicy>, IValidatableObject
    {
        /// <summary>
        /// Policy Name for MEVerification
        /// </summary>
        public const string PolicyName = "MEVerificationPolicy";

        #region IEquatable<MEVerificationPolicy> Members

        /// <summary>
        /// Returns false on null, on differing retry settings, or on any differing interval; the
        /// retry check runs first and short-circuits the numeric comparisons.
        /// </summary>
        public bool Equals(MEVerificationPolicy other)
        {
            if (other == null ||
                !ServerCommunicationConstants.EquivalentNetworkRetryPolicy(this, other) ||
                DelayedStartupInMinutes != other.DelayedStartupInMinutes ||
                RefreshIntervalInHours != other.RefreshIntervalInHours ||
                MinimumRefreshIntervalInHours != other.MinimumRefreshIntervalInHours ||
                MaximumRefreshIntervalInHours != other.MaximumRefreshIntervalInHours)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            // The as cast turns an object of any other type into null, which the typed overload
            // treats as not equal.
            return Equals(obj as MEVerificationPolicy);
        }

        /// <summary>
        /// Used with the Equals overrides
        /// </summary>
        /// <returns>HashCode generated from specific members of MEVerificationPolicy</returns>
        public override int GetHashCode()
        {
            // XOR ignores field order, and equal hash codes cancel, so equal Minimum and Maximum
            // values contribute nothing to the result.
            var hash = 0;

            hash ^= ServerCommunicationConstants.GetHashCodeNetworkRetryPolicy(this);
            hash ^= DelayedStartupInMinutes.GetHashCode();
            hash ^= RefreshIntervalInHours.GetHashCode();
            hash ^= MinimumRefreshIntervalInHours.GetHashCode();
            hash ^= MaximumRefreshIntervalInHours.GetHashCode();

            return hash;
        }

        #endregion

        #region IValidatableObject Implementation

        /// <summary>
        /// Implementation of IValidatableObject
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var failures = new List<ValidationResult>();
            // Retry-policy failures are listed ahead of the interval checks.
            failures.AddRange(ServerCommunicationConstants.ValidateNetworkRetryPolicy(this));

            // RefreshIntervalInHours is only required to be positive; it is not checked against
            // the minimum or maximum.
            if (RefreshIntervalInHours <= 0)
            {
                failures.Add(new ValidationResult("RefreshIntervalInHours must be greater than zero", new[] { "RefreshIntervalInHours" }));
            }

            // Zero is allowed here, unlike the interval fields, meaning no startup delay.
            if (DelayedStartupInMinutes < 0)
            {
                failures.Add(new ValidationResult("DelayedStartupInMinutes must be greater than or equal to zero", new[] { "DelayedStartupInMinutes" }));
            }

            if (MinimumRefreshIntervalInHours <= 0)
            {
                failures.Add(
                    new ValidationResult(
                        "MinimumRefreshIntervalInHours must be greater than zero",
                        new[] { "MinimumRefreshIntervalInHours" }));
            }

            if (MaximumRefreshIntervalInHours <= 0)
            {
                failures.Add(
                    new ValidationResult(
                        "MaximumRefreshIntervalInHours must be greater than zero",
                        new[] { "MaximumRefreshIntervalInHours" }));
            }

            // Runs even when a bound has already failed, so Minimum 0 with Maximum -1 yields three
            // failures: both positivity checks plus this ordering check.
            if (MaximumRefreshIntervalInHours < MinimumRefreshIntervalInHours)
            {
                failures.Add(
                    new ValidationResult(
                        "MaximumRefreshIntervalInHours must be greater than or equal to MinimumRefreshIntervalInHours",
                        new[] { "MaximumRefreshIntervalInHours", "MinimumRefreshIntervalInHours" }));
            }

            // An empty list means the policy passed every check.
            return failures;
        }

        #endregion
    }
}
