using Torritix.TrustedDevice.PathIntegrity.Enums;
using Torritix.TrustedDevice.PathIntegrity.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Torritix.TrustedDevice.PathIntegrity.DataObjects;

namespace Torritix.TrustedDevice.PathIntegrity
{
    /// <summary>
    /// All methods and wrapper classes needed to monitor a mounted drive's access controls lists for tampering.
    /// </summary>
    public class PathAccessControl : IPathAccessControl
    {
        #region Accessors

        private readonly ILogPathIntegrityMessage _logPathIntegrityMessage;
        private readonly IFileSystemSecurityWrapper _fileSystemSecurityWrapper;
        private readonly ISafeNativeMethodsWrapper _safeNativeMethodsWrapper;

        #endregion

        #region Constructor

        public PathAccessControl(ILogPathIntegrityMessage logPathIntegrityMessage, IFileSystemSecurityWrapper fileSystemSecurityWrapper, ISafeNativeMethodsWrapper safeNativeMethodsWrapper)
        {
            _logPathIntegrityMessage = logPathIntegrityMessage ?? throw new ArgumentNullException(nameof(logPathIntegrityMessage));
            _fileSystemSecurityWrapper = fileSystemSecurityWrapper ?? throw new ArgumentNullException(nameof(fileSystemSecurityWrapper));
            _safeNativeMethodsWrapper = safeNativeMethodsWrapper ?? throw new ArgumentNullException(nameof(safeNativeMethodsWrapper));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Verifies the access control rules and owner supplied against the actual access control rules and owner for the path supplied.
        /// </summary>
        /// <param name="path">Path to verify.</param>
        /// <param name="rulesSet">Hash of <see cref="FileSystemAccessRule"/>'s which contain the rules this path should have.</param>
        /// <param name="owner"><see cref="SecurityIdentifier"/> representing the owner which this path should have.</param>
        /// <param name="existingRulesSet">Out Hash of <see cref="FileSystemAccessRule"/>'s which contain the existing rules for this path.</param>
        /// <param name="existingOwner">Out <see cref="SecurityIdentifier"/> representing the existing owner for the path.</param>
        /// <returns><see cref="PathAccessControlReturn"/> Indicating if the ACLs verified successfully or what isn't as it's suppose to be.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public PathAccessControlReturn VerifyAccessRules(string path,
            HashSet<FileSystemAccessRule> rulesSet, SecurityIdentifier owner, out HashSet<FileSystemAccessRule> existingRulesSet, 
            out SecurityIdentifier existingOwner)
        {
            // Failed stays the result when the path is neither a directory nor a file, or when an
            // exception is caught and logged below. So callers cannot tell a missing path from a
            // read error.
            PathAccessControlReturn returnStatus = PathAccessControlReturn.Failed;
            // The out values are set before any check, so a caller still receives an empty set and
            // a null owner when a parameter check throws inside the try.
            existingRulesSet = new HashSet<FileSystemAccessRule>();
            existingOwner = null;

            try
            {
                // These throws are caught by the handler below and logged, so callers get Failed
                // instead of an exception, even though ArgumentNullException is documented.
                if (string.IsNullOrEmpty(path))
                    throw new ArgumentNullException(nameof(path));

                if (rulesSet == null)
                    throw new ArgumentNullException(nameof(rulesSet));

                if (owner == null)
                    throw new ArgumentNullException(nameof(owner));

                // Directory is tested first because DirectoryInfo.Exists is false for files. The
                // file branch is reached only when no directory exists at the path.
                DirectoryInfo dirInfo = new DirectoryInfo(path);

                if (dirInfo.Exists)
                {
                    returnStatus = VerifyFileSystemRules(dirInfo.GetAccessControl(), rulesSet, owner, out existingRulesSet, out existingOwner, true);
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(path);

                    if (fileInfo.Exists)
                    {
                        // Creating a new hashset of rules to run the set equals against the one in use by this object.
                        // The rules in this hash carry no inheritance or propagation flags.
                        // For directories they matter when verifying access control but for files they don't.
                        HashSet<FileSystemAccessRule> fileRulesSet = new HashSet<FileSystemAccessRule>();
                        foreach (var rule in rulesSet)
                        {
                            // The copy keeps only identity, rights and type. Duplicates that
                            // differ only in inheritance or propagation flags collapse into one
                            // entry here.
                            fileRulesSet.Add(new FileSystemAccessRule(rule.IdentityReference, rule.FileSystemRights, rule.AccessControlType));
                        }

                        // The copied set uses the default equality of FileSystemAccessRule, while
                        // the existing set uses FileSystemAccessRuleComparer. SetEquals is called
                        // on the existing set, so its comparer decides the match.
                        returnStatus = VerifyFileSystemRules(fileInfo.GetAccessControl(), fileRulesSet, owner, out existingRulesSet, out existingOwner, false);
                    }
                }
            }
            catch (Exception ex)
            {
                _logPathIntegrityMessage.NotifyLogMessage($"VerifyAccessRules - Caught exception when trying to verify access control for: {path} ", LogMessageType.Exception, 
                    ValidationArea.AccessControl, ValidationCategory.Validation, path, ex,null, null);
            }

            return returnStatus;
        }

        /// <summary>
        /// Method replaces the access control lists, and optionally the owner for the path supplied to the suppled collection of owner and rules.
        /// </summary>
        /// <param name="path">Path to work on.</param>
        /// <param name="rulesSet">HashSet of <see cref="FileSystemAccessRule"/>'s for the path specified.</param>
        /// <param name="owner"><see cref="SecurityIdentifier"/> to owner rules.</param>
        /// <param name="isProtected">bool indicating whether or not the owner and ACL are isolated from inherited rules.</param>
        /// <param name="preserveInheritance">bool indicating if the DACL or SACL should be protected from inheritable rules, and what to do with existing inheritable rules.</param>
        /// <returns><see cref="PathAccessControlReturn"/> which indicates if the access control lists and owner were able to be set for the path supplied.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public PathAccessControlReturn ReplaceAccessRules(string path, 
            HashSet<FileSystemAccessRule> rulesSet, SecurityIdentifier owner, bool isProtected, bool preserveInheritance)
        {
            // Failed is returned when the path does not exist or when any step throws. Replaced is
            // set only after SetAccessControl returns without error.
            PathAccessControlReturn returnStatus = PathAccessControlReturn.Failed;

            try
            {
                if (string.IsNullOrEmpty(path))
                    throw new ArgumentNullException(nameof(path));

                if (rulesSet == null)
                    throw new ArgumentNullException(nameof(rulesSet));

                if (owner == null)
                    throw new ArgumentNullException(nameof(owner));

                DirectoryInfo dirInfo = new DirectoryInfo(path);

                if (dirInfo.Exists)
                {
                    DirectorySecurity directorySecurity = dirInfo.GetAccessControl();

                    // ReplaceFileSystemRules only edits the in-memory security object. Nothing
                    // reaches disk until SetAccessControl on the next line.
                    ReplaceFileSystemRules(path, directorySecurity, rulesSet, owner, isProtected, preserveInheritance, true);

                    dirInfo.SetAccessControl(directorySecurity);
                    returnStatus = PathAccessControlReturn.Replaced;
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(path);

                    if (fileInfo.Exists)
                    {
                        // Rules are stripped of inheritance and propagation flags for files,
                        // matching the set that VerifyAccessRules builds for files.
                        HashSet<FileSystemAccessRule> fileRulesSet = new HashSet<FileSystemAccessRule>();
                        foreach (var rule in rulesSet)
                        {
                            fileRulesSet.Add(new FileSystemAccessRule(rule.IdentityReference, rule.FileSystemRights, rule.AccessControlType));
                        }

                        FileSecurity fileSecurity = fileInfo.GetAccessControl();

                        ReplaceFileSystemRules(path, fileSecurity, fileRulesSet, owner, isProtected, preserveInheritance, false);

                        fileInfo.SetAccessControl(fileSecurity);
                        returnStatus = PathAccessControlReturn.Replaced;
                    }
                }
            }
            catch (Exception ex)
            {
                _logPathIntegrityMessage.NotifyLogMessage($"ReplaceAccessRules - Caught exception when trying to replace access control for: {path} ", LogMessageType.Exception,
                    ValidationArea.AccessControl, ValidationCategory.Correction, path, ex, null, null);
            }

            return returnStatus;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Handles setting owner and access control rules on the supplied path.
        /// </summary>
        /// <param name="path">Path to work on.</param>
        /// <param name="os">Filesystem security object.</param>
        /// <param name="rulesSet">HashSet of <see cref="FileSystemAccessRule"/>'s for the path specified.</param>
        /// <param name="owner"><see cref="SecurityIdentifier"/> to owner rules.</param>
        /// <param name="isProtected">bool indicating whether or not the owner and ACL are isolated from inherited rules.</param>
        /// <param name="preserveInheritance">bool indicating if the DACL or SACL should be protected from inheritable rules, and what to do with existing inheritable rules.</param>
        private void ReplaceFileSystemRules(string path,
            FileSystemSecurity os, HashSet<FileSystemAccessRule> rulesSet, SecurityIdentifier owner, 
            bool isProtected, bool preserveInheritance, bool isDirectory)
        {
            // A failure to enable the privilege is logged only as a trace, and the edit goes
            // ahead. Setting an owner other than the caller may then fail later at
            // SetAccessControl.
            if (!_safeNativeMethodsWrapper.EnableAccessPrivilege(out var error))
            {
                _logPathIntegrityMessage.NotifyLogMessage($"{nameof(ReplaceFileSystemRules)} - Unable to enable access token privilege for: {path} - error: {error} ", LogMessageType.Trace,
                    ValidationArea.AccessControl, ValidationCategory.Correction, path, null, null, null);
            }
            
            // First Set the owner.
            _fileSystemSecurityWrapper.SetOwner(os, owner);

            // Protection is changed only when isProtected is true. A false value leaves the
            // current inheritance setting as it is rather than turning protection off.
            if (isProtected)
            {
                _fileSystemSecurityWrapper.SetAccessRuleProtection(os, isProtected, preserveInheritance);
            }

            // Second iterate through the current ACL. If a rule isn't in supplied set remove it.
            // Get the access control for the path
            HashSet<FileSystemAccessRule> existingRulesSet;
            if (isDirectory)
            {
                // Inherited rules are included, so an inherited entry that is not in rulesSet
                // lands in the removal list below. RemoveAccessRuleSpecific removes only explicit
                // entries, so inherited ones can survive this pass.
                existingRulesSet = _fileSystemSecurityWrapper.GetAccessRules(os, true, true,
                    typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>().ToHashSet(new DirectoryAccessRuleComparer());
            }
            else
            {
                existingRulesSet = _fileSystemSecurityWrapper.GetAccessRules(os, true, true,
                    typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>().ToHashSet(new FileSystemAccessRuleComparer());
            }

            // Add any rules that don't already exist.
            foreach (var rule in rulesSet)
            {
                // Contains uses the comparer of existingRulesSet, so for files a rule matching on
                // identity, rights and type counts as present whatever its flags.
                if (!existingRulesSet.Contains(rule))
                {
                    _fileSystemSecurityWrapper.AddAccessRule(os, rule);
                }
            }

            // Remove rules the file isn't suppose to have.
            existingRulesSet.ExceptWith(rulesSet);
            foreach (FileSystemAccessRule rule in existingRulesSet)
            {
                _fileSystemSecurityWrapper.RemoveAccessRuleSpecific(os, rule);
            }
        }

        /// <summary>
        /// Handles verifying the access control rules across any file system object.
        /// </summary>
        /// <param name="os">File system ACL's</param>
        /// <param name="rulesSet">Expected rules set.</param>
        /// <param name="owner">Expected owner.</param>
        /// <param name="existingRulesSet">Out hash set of rules that are actually assigned to the file system object.</param>
        /// <param name="exisitingOwner">Out of the current owner of the file system object.</param>
        /// <returns></returns>
        private PathAccessControlReturn VerifyFileSystemRules(FileSystemSecurity os, HashSet<FileSystemAccessRule> rulesSet, SecurityIdentifier owner,
            out HashSet<FileSystemAccessRule> existingRulesSet, out SecurityIdentifier exisitingOwner, bool isDirectory)
        {
            PathAccessControlReturn returnStatus = PathAccessControlReturn.Valid;

            // The owner is read as a SecurityIdentifier. The cast and the Equals call assume the
            // wrapper returns non-null; a null here throws, and VerifyAccessRules catches it.
            exisitingOwner = (SecurityIdentifier)_fileSystemSecurityWrapper.GetOwner(os, typeof(SecurityIdentifier));

            // An owner mismatch does not stop the rule check. It is combined with the rule result
            // below.
            if (!exisitingOwner.Equals(owner))
                returnStatus = PathAccessControlReturn.InvalidOwner;

            // Get the access control for the path
            if (isDirectory)
            {
                existingRulesSet = _fileSystemSecurityWrapper.GetAccessRules(os, true, true,
                    typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>().ToHashSet(new DirectoryAccessRuleComparer());
            }
            else
            {
                existingRulesSet = _fileSystemSecurityWrapper.GetAccessRules(os, true, true,
                    typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>().ToHashSet(new FileSystemAccessRuleComparer());
            }
            
            // Compare the "existing rules" to the potential rules set.
            if (!existingRulesSet.SetEquals(rulesSet))
                returnStatus = returnStatus == PathAccessControlReturn.InvalidOwner ? PathAccessControlReturn.Failed : PathAccessControlReturn.InvalidRules;

            return returnStatus;
        }
        #endregion

    }
}
