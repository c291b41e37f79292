/*
 * Builds a separate copy of a file security descriptor that holds the explicit and inherited
 * access rules and the owner, all expressed by SID.
 */
using System.Security.AccessControl;
using System.Runtime.Versioning;
using System.Security.Principal;

namespace DaldeLix.Common
{
    [SupportedOSPlatform("windows")]
    public static class FileSecurityExtension
    {
        public static FileSecurity Clone(this FileSecurity fileSecurity)
        {
            if (fileSecurity == null)
                throw new ArgumentNullException(nameof(fileSecurity), $"{nameof(fileSecurity)} cannot be null");

            FileSecurity newFileSecurity = new FileSecurity();
            // Protecting the copy from inheritance without keeping inherited rules makes it start
            // empty; formerly inherited rules are added back below as explicit ones.
            newFileSecurity.SetAccessRuleProtection(true, false);

            var accessRules = fileSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier));
            foreach (FileSystemAccessRule accessRule in accessRules)
            {
                newFileSecurity.AddAccessRule(new FileSystemAccessRule(accessRule.IdentityReference,
                      accessRule.FileSystemRights,
                      accessRule.InheritanceFlags,
                      accessRule.PropagationFlags,
                      accessRule.AccessControlType));
            }

            // Audit rules and the group are not copied.
            newFileSecurity.SetOwner(fileSecurity.GetOwner(typeof(SecurityIdentifier)));
            return newFileSecurity;
        }
    }
}
