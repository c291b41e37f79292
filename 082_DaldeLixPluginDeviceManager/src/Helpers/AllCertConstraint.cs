/*
 * Combines several certificate constraints with logical AND. A validation info passes only if
 * every inner constraint accepts it, checked in the order given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaldeLix.Security;
using DaldeLix.Security.Interfaces;

namespace DaldeLix.Plugin.DeviceManager.Helpers
{
    public class AllCertConstraint : IConstraints
    {
        private readonly List<IConstraints> _certConstraints;

        public AllCertConstraint(IEnumerable<IConstraints> certConstraints)
        {
            // The sequence is copied into a list once, at construction, so later changes to the
            // source do not affect it; a null sequence throws.
            _certConstraints = certConstraints?.ToList() ?? throw new ArgumentNullException(nameof(certConstraints));
            // An empty list is rejected because the loop in Verify would otherwise accept
            // anything.
            if (!_certConstraints.Any())
            {
                throw new ArgumentOutOfRangeException(nameof(certConstraints));
            }
        }

        /// <summary>
        /// Verifies this instance.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns><c>true</c> if the cert chain satisfies all of the specified constraints. <c>False</c> otherwise</returns>
        public bool Verify(IValidationInfo info)
        {
            // Stops at the first failing constraint, so later constraints are not called.
            foreach (var constraint in _certConstraints)
            {
                if (!constraint.Verify(info))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
