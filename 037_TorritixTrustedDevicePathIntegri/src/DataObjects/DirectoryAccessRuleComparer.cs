/*
 * Defines two equality comparers for FileSystemAccessRule, so that sets of rules can be built and
 * compared by their content rather than by reference. The first matches identity, rights, allow or
 * deny type, inheritance flags and propagation flags, and the second drops both kinds of flag.
 * Both treat two nulls as equal and a single null as unequal. Each hash code combines exactly the
 * fields that its Equals checks, so rules it calls equal always hash alike.
 */
using Torritix.TrustedDevice.PathIntegrity.Interfaces;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Torritix.TrustedDevice.PathIntegrity.DataObjects
{
    /// <summary>
    /// Class that defines the comparison between two <see cref="FileSystemAccessRule"/>'s and uses all the properties in the object.
    /// </summary>
    public class DirectoryAccessRuleComparer : IEqualityComparer<FileSystemAccessRule>
    {
        /// <inheritdoc/>
        public bool Equals(FileSystemAccessRule x, FileSystemAccessRule y)
        {
            if (x is null && y is null)
                return true;

            if (x is null || y is null)
                return false;

            // IdentityReference overloads ==, so this compares the identities' values, not object
            // references.
            return x.IdentityReference == y.IdentityReference &&
                x.FileSystemRights == y.FileSystemRights &&
                x.AccessControlType == y.AccessControlType &&
                x.InheritanceFlags == y.InheritanceFlags &&
                x.PropagationFlags == y.PropagationFlags;
        }

        /// <inheritdoc/>
        public int GetHashCode(FileSystemAccessRule obj)
        {
            // The leading 0 changes nothing, and XOR over the same five fields keeps equal rules
            // in the same hash bucket.
            return 0 ^
                obj.IdentityReference.GetHashCode() ^
                obj.FileSystemRights.GetHashCode() ^
                obj.AccessControlType.GetHashCode() ^
                obj.InheritanceFlags.GetHashCode() ^
                obj.PropagationFlags.GetHashCode();
        }
    }

    /// <summary>
    /// Ignores inheritance and propagation flags, so a rule differing only in those still matches;
    /// PathAccessControl uses this comparer for files.
    /// </summary>
    public class FileSystemAccessRuleComparer : IEqualityComparer<FileSystemAccessRule>
    {
        /// <inheritdoc/>
        public bool Equals(FileSystemAccessRule x, FileSystemAccessRule y)
        {
            if (x is null && y is null)
                return true;

            if (x is null || y is null)
                return false;

            return x.IdentityReference == y.IdentityReference &&
                x.FileSystemRights == y.FileSystemRights &&
                x.AccessControlType == y.AccessControlType;
        }

        /// <inheritdoc/>
        public int GetHashCode(FileSystemAccessRule obj)
        {
            return 0 ^
                obj.IdentityReference.GetHashCode() ^
                obj.FileSystemRights.GetHashCode() ^
                obj.AccessControlType.GetHashCode();
        }
    }
}
