/*
 * Forwards each call to the FileSystemSecurity method of the same name behind
 * IFileSystemSecurityWrapper, so callers depend on the interface rather than on the concrete
 * security type. Every call uses ?., so a null security object turns each setter into a no-op and
 * each getter into a null result.
 */
using Torritix.TrustedDevice.PathIntegrity.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Torritix.TrustedDevice.PathIntegrity.DataObjects
{
    /// <summary>
    /// Excluded from coverage measurement; each member only forwards a single call.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FileSystemSecurityWrapper : IFileSystemSecurityWrapper
    {
        /// <inheritdoc/>
        public IdentityReference GetOwner(FileSystemSecurity os, Type targetType)
        {
            // A null os yields null here, not an exception.
            return os?.GetOwner(targetType);
        }

        /// <inheritdoc/>
        public void SetOwner(FileSystemSecurity os, SecurityIdentifier identity)
        {
            os?.SetOwner(identity);
        }

        /// <inheritdoc/>
        public AuthorizationRuleCollection GetAccessRules(FileSystemSecurity os, bool includeExplicit, bool includeInherited, Type targetType)
        {
            return os?.GetAccessRules(includeExplicit, includeInherited, targetType);
        }

        /// <inheritdoc/>
        public void RemoveAccessRuleSpecific(FileSystemSecurity os, FileSystemAccessRule rule)
        {
            // RemoveAccessRuleSpecific removes only an exactly matching rule, whereas
            // RemoveAccessRule can strip rights from broader matching rules.
            os?.RemoveAccessRuleSpecific(rule);
        }

        /// <inheritdoc/>
        public void AddAccessRule(FileSystemSecurity os, FileSystemAccessRule rule)
        {
            os?.AddAccessRule(rule);
        }

        /// <inheritdoc/>
        public void SetAccessRuleProtection(FileSystemSecurity os, bool isProtected, bool preserveInheritance)
        {
            os?.SetAccessRuleProtection(isProtected, preserveInheritance);
        }
    }
}
