using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using Torritix.TrustedDevice.PathIntegrity.Enums;

namespace Torritix.TrustedDevice.PathIntegrity.Interfaces
{
    public interface IPathAccessControl
    {
        PathAccessControlReturn VerifyAccessRules(string path, HashSet<FileSystemAccessRule> rulesSet, SecurityIdentifier owner,
            out HashSet<FileSystemAccessRule> existingRulesSet, out SecurityIdentifier existingOwner);

        PathAccessControlReturn ReplaceAccessRules(string path, HashSet<FileSystemAccessRule> rulesSet, SecurityIdentifier owner, bool isProtected, bool preserveInheritance);
    }

    public interface ISymlinkJunctionPoint
    {
        PathSymlinkJunctionReturn IsPathSymlinkJunctionPoint(string filePath, ref string targetPath);

        List<Tuple<string, string>> IsParentPathSymlinkJunction(string filePath);

        PathSymlinkJunctionReturn ReplaceSymlinkJunction(string filePath, SecurityIdentifier owner, HashSet<FileSystemAccessRule> rulesSet, bool isProtected, bool PreserveInheritance);
    }

    /// <summary>
    /// Receives the messages of the path checks and corrections (the owner writes them to its log).
    /// </summary>
    public interface ILogPathIntegrityMessage
    {
        void NotifyLogMessage(string message, LogMessageType messageType, ValidationArea area, ValidationCategory category, string path, Exception exception,
            string expectedValue, string actualValue);
    }

    /// <summary>
    /// The security-object calls of the path checks, so they can be replaced in tests.
    /// </summary>
    public interface IFileSystemSecurityWrapper
    {
        IdentityReference GetOwner(FileSystemSecurity os, Type targetType);

        void SetOwner(FileSystemSecurity os, SecurityIdentifier identity);

        AuthorizationRuleCollection GetAccessRules(FileSystemSecurity os, bool includeExplicit, bool includeInherited, Type targetType);

        void RemoveAccessRuleSpecific(FileSystemSecurity os, FileSystemAccessRule rule);

        void AddAccessRule(FileSystemSecurity os, FileSystemAccessRule rule);

        void SetAccessRuleProtection(FileSystemSecurity os, bool isProtected, bool preserveInheritance);
    }

    /// <summary>
    /// The native calls of the path checks: opening a path without following its reparse point, reading the
    /// reparse point and enabling the privileges that setting an owner needs.
    /// </summary>
    public interface ISafeNativeMethodsWrapper
    {
        SafeFileHandle CreateFileWrapper(string fileName, uint desiredAccess, FileShare shareMode, IntPtr securityAttributes, FileMode creationDisposition,
            uint flagsAndAttributes, IntPtr templateFile, out int error);

        bool DeviceIoControlWrapper(SafeFileHandle handle, int ioControlCode, IntPtr inBuffer, uint inBufferSize, IntPtr outBuffer, uint outBufferSize,
            out uint bytesReturned, IntPtr overlapped, out int error);

        bool EnableAccessPrivilege(out int error);
    }

    /// <summary>
    /// The file system calls of the path corrections.
    /// </summary>
    public interface IPathWrapper
    {
        bool DirectoryExists(string path);

        bool FileExists(string path);

        void FileDelete(string path);

        void DirectoryDeleteRecursive(string path, bool recursive);

        void CreateDirectoryWithSecurity(string path, DirectorySecurity directorySecurity);
    }
}
