using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Text;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security.AccessControl;
using System.IO;
using System.Linq;
using Torritix.TrustedDevice.PathIntegrity.DataObjects;
using Torritix.TrustedDevice.PathIntegrity.Enums;
using Torritix.TrustedDevice.PathIntegrity.Interfaces;

namespace Torritix.TrustedDevice.PathIntegrity
{
    /// <summary>
    /// Detects symbolic links and junction points by reading reparse data, and removes or rebuilds
    /// them.
    /// </summary>
    public class SymlinkJunctionPoint : ISymlinkJunctionPoint
    {
        #region Constants
        /// <summary>
        /// Extra bytes added to the output buffer beyond the struct size, for the reparse header.
        /// </summary>
        private const int ReparseHeaderSize = 8;

        // Needed P/Invoke constants
        public const uint GenericRead = 0x80000000;
        public const uint FileFlagBackupSemantics = 0x02000000;
        public const uint FileFlagOpenReparsePoint = 0x00200000;
        public const uint IoReparseTagMountPoint = 0xA0000003;
        public const uint IoReparseTagSymlink = 0xA000000C;
        public const uint ErrorNotReparsePoint = 4390;

        // These are used to implement the Win32 implementation of DeviceIoControl since .Net doesn't expose it natively.
        private const int FsctlGetReparsePoint = 0x900a8;

        // Byte offset of the path buffer within the reparse data: symbolic link data carries an extra 4-byte flags field before it.
        private const int MountPointPathBufferOffset = 16;
        private const int SymlinkPathBufferOffset = 20;
        #endregion

        #region Accessors
        private readonly ISafeNativeMethodsWrapper _safeNativeMethodsWrapper;
        private readonly ILogPathIntegrityMessage _logPathIntegrityMessage;
        private readonly IPathWrapper _pathWrapper;
        #endregion

        #region Constructor
        public SymlinkJunctionPoint(ISafeNativeMethodsWrapper safeNativeMethodsWrapper, ILogPathIntegrityMessage logPathIntegrityMessage, IPathWrapper pathWrapper)
        {
            _safeNativeMethodsWrapper = safeNativeMethodsWrapper ?? throw new ArgumentNullException(nameof(safeNativeMethodsWrapper));
            _logPathIntegrityMessage = logPathIntegrityMessage ?? throw new ArgumentNullException(nameof(logPathIntegrityMessage));
            _pathWrapper = pathWrapper ?? throw new ArgumentNullException(nameof(pathWrapper));
        }
        #endregion

        /// <summary>
        /// Use P/Invoke and a custom structure defined to get the underlying file path of a symlink or junction point.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public PathSymlinkJunctionReturn IsPathSymlinkJunctionPoint(string filePath, ref string targetPath)
        {
            PathSymlinkJunctionReturn pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.SymLinkJunctionFailed;

            // This should be a well formed absolute path with a drive letter should come into this method and thus should have four characters stripped 
            // from the beginning of targetPath.
            var prefixIndex = 4;

            string logMessage;
            try
            {
                if (string.IsNullOrEmpty(filePath))
                    return pathSymlinkJunctionReturn;

                // Get a handle on the file.
                using (SafeFileHandle fileHandle = _safeNativeMethodsWrapper.CreateFileWrapper(filePath, GenericRead, FileShare.Read | FileShare.Write, IntPtr.Zero, FileMode.Open, FileFlagBackupSemantics | FileFlagOpenReparsePoint, IntPtr.Zero, out var ioError))
                {
                    // A null handle is treated as a normal path, not as a failure.
                    if (fileHandle == null)
                        return PathSymlinkJunctionReturn.PathNormal;

                    // An invalid handle is logged, and the result stays SymLinkJunctionFailed.
                    if (fileHandle.IsInvalid)
                    {
                        logMessage = $"{nameof(IsPathSymlinkJunctionPoint)} - Received an invalid handle for path: {filePath} - error: {ioError}";
                        _logPathIntegrityMessage.NotifyLogMessage(logMessage, LogMessageType.Error,
                            ValidationArea.SymlinkJunction, ValidationCategory.Validation,
                            filePath, null, null, null);
                    }
                    else
                    {
                        // Unmanaged memory for the output from DeviceIoControl
                        int outBufferSize = Marshal.SizeOf(typeof(SafeNativeMethodsWrapper.ReparseDataBuffer)) + ReparseHeaderSize;
                        IntPtr outBuffer = Marshal.AllocHGlobal(outBufferSize);

                        try
                        {
                            // Send the IOCTL
                            if (_safeNativeMethodsWrapper.DeviceIoControlWrapper(fileHandle, FsctlGetReparsePoint, IntPtr.Zero, 0, outBuffer, (uint)outBufferSize, out var bytesReturned, IntPtr.Zero, out var error))
                            {
                                pathSymlinkJunctionReturn = ProcessDeviceIoControlWrapperSuccessfulReturn(filePath, ref targetPath, outBuffer, prefixIndex);
                            }
                            else
                            {
                                // ERROR_NOT_A_REPARSE_POINT will be returned for a regular file, we can safely swallow this error.
                                if (error == ErrorNotReparsePoint)
                                {
                                    pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.PathNormal;
                                    // The return inside try still runs the finally block, so the
                                    // buffer is freed.
                                    return pathSymlinkJunctionReturn;
                                }

                                logMessage = $"{nameof(IsPathSymlinkJunctionPoint)} - While checking if path {filePath} is a symbolic link or junction point, DeviceIoControl raised error: {error}";
                                _logPathIntegrityMessage.NotifyLogMessage(logMessage, LogMessageType.Error,
                                                        ValidationArea.SymlinkJunction, ValidationCategory.Validation,
                                                        filePath, null, null, null);
                            }
                        }
                        // In the event of an exception ensure the allocated memory is freed.
                        finally
                        {
                            Marshal.FreeHGlobal(outBuffer);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logMessage = $"{nameof(IsPathSymlinkJunctionPoint)} - Exception occured while determining if the following path is a symbolic link or a junction point: {filePath}";
                _logPathIntegrityMessage.NotifyLogMessage(logMessage, LogMessageType.Exception,
                                        ValidationArea.SymlinkJunction, ValidationCategory.Validation,
                                        filePath, e, null, null);
            }

            return pathSymlinkJunctionReturn;
        }

        /// <summary>
        /// Tests a path for each path leading up to it.
        /// </summary>
        /// <param name="filePath">Path of a file to test along with all of it's parents.</param>
        /// <returns>A list of strings that contains each path leading up to the file in question <see cref="string"/>, and the path it links to <see cref="string"/>.</returns>
        public List<Tuple<string, string>> IsParentPathSymlinkJunction(string filePath)
        {
            List<Tuple<string,string>> links = new List<Tuple<string, string>>();

            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentNullException(nameof(filePath));

            try
            {
                StringBuilder pathAgg = new StringBuilder();
                DirectoryInfo dir = new DirectoryInfo(filePath);

                var driveSplit = new List<Tuple<string, bool>>();
                // SplitPath fills the list from the root down, and only the root entry is flagged
                // true. For C:\a\b this gives ("C:\", true), ("a", false), ("b", false).
                SplitPath(dir, ref driveSplit);

                foreach (Tuple<string,bool> path in driveSplit)
                {
                    var targetPath = string.Empty;

                    pathAgg.Append(path.Item1);

                    // Prefixes are built one component at a time, so each ancestor is tested on
                    // its own. For C:\a\b the tests are C:\, C:\a and C:\a\b.
                    if (IsPathSymlinkJunctionPoint(pathAgg.ToString(), ref targetPath) == PathSymlinkJunctionReturn.PathSymlinkJunction)
                    {
                        // The list does not need to contain the last entry since that would be the file we are testing, and thus needs no link target.
                        if (!path.Equals(driveSplit.Last()))
                            links.Add(new Tuple<string, string>(pathAgg.ToString(), targetPath));
                    }

                    // Don't append the directory separator after the root piece, it already ends with one.
                    if (!path.Item2)
                        pathAgg.Append(Path.DirectorySeparatorChar);
                }
            }
            catch (Exception ex)
            {
                var logMessage = $"{nameof(IsParentPathSymlinkJunction)} - Exception occurred while processing the following path for symbolic links or junction points: {filePath}";
                _logPathIntegrityMessage.NotifyLogMessage(logMessage, LogMessageType.Exception,
                                        ValidationArea.SymlinkJunction, ValidationCategory.Validation,
                                        filePath, ex, null, null);
                // The exception is logged and then rethrown, unlike the other public methods here,
                // which return a status.
                throw;
            }

            return links;
        }

        /// <summary>
        /// Deletes the file or directory leaving just the path, and recreates the path with the provided ACL and owner if the path was a directory.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns><see cref="PathSymlinkJunctionReturn"/> enum determining if correction succeeded or failed.</returns>
        public PathSymlinkJunctionReturn ReplaceSymlinkJunction(string filePath, SecurityIdentifier owner, HashSet<FileSystemAccessRule> rulesSet, 
                            bool isProtected, bool PreserveInheritance)
        {
            PathSymlinkJunctionReturn pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.SymLinkJunctionFailed;

            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentNullException(nameof(filePath));

            // The rule and owner arguments are required only on the directory path. Deleting a
            // file needs neither, and a path that is neither a file nor a directory returns
            // SymLinkJunctionFailed.
            if (_pathWrapper.DirectoryExists(filePath))
            {
                if (rulesSet == null)
                    throw new ArgumentNullException(nameof(rulesSet));

                if (owner == null)
                    throw new ArgumentNullException(nameof(owner));

                pathSymlinkJunctionReturn = ReplaceDirectorySymlinkJunction(filePath, owner, rulesSet, isProtected, PreserveInheritance);
                
            }
            else if (_pathWrapper.FileExists(filePath))
            {
                pathSymlinkJunctionReturn = ReplaceFileSymlinkJunction(filePath);
            }

            return pathSymlinkJunctionReturn;
        }

        /// <summary>
        /// Deletes the file that is the symlink or junction.
        /// </summary>
        /// <param name="filePath">Path to the file to delete.</param>
        /// <returns><see cref="PathSymlinkJunctionReturn"/> enum determining if correction succeeded or failed.</returns>
        private PathSymlinkJunctionReturn ReplaceFileSymlinkJunction(string filePath)
        {
            PathSymlinkJunctionReturn pathSymlinkJunctionReturn;

            try
            {
                // Success here reports PathNormal because nothing remains at the path; files are
                // not recreated.
                _pathWrapper.FileDelete(filePath);
                pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.PathNormal;
            }
            catch (Exception ex)
            {
                pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.SymLinkJunctionFailed;
                _logPathIntegrityMessage.NotifyLogMessage($"{nameof(ReplaceFileSymlinkJunction)} - Exception occurred while processing path: {filePath}", LogMessageType.Exception,
                    ValidationArea.SymlinkJunction, ValidationCategory.Correction, filePath, ex, null, null);
            }

            return pathSymlinkJunctionReturn;
        }

        /// <summary>
        /// Deletes the file that is the symlink or junction and, recreates the path with the provided ACL and owner if the path was a directory.
        /// </summary>
        /// <param name="filePath">Path to delete, and recreate.</param>
        /// <param name="owner"><see cref="SecurityIdentifier"/> containing the owner for the path.</param>
        /// <param name="rulesSet"><see cref="HashSet{T}"/> where T is <see cref="FileSystemAccessRule"/> containing the access control rules to apply to the path.</param>
        /// <param name="isProtected">bool indicating whether or not the owner and ACL are isolated from inherited rules.</param>
        /// <param name="PreserveInheritance">bool indicating if the DACL or SACL should be protected from inheritable rules, and what to do with existing inheritable rules.</param>
        /// <returns><see cref="PathSymlinkJunctionReturn"/> enum determining if correction succeeded or failed.</returns>
        private PathSymlinkJunctionReturn ReplaceDirectorySymlinkJunction(string filePath, SecurityIdentifier owner, HashSet<FileSystemAccessRule> rulesSet,
            bool isProtected, bool PreserveInheritance)
        {
            PathSymlinkJunctionReturn pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.SymLinkJunctionFailed;

            try
            {
                // The deletion is recursive; the wrapper decides whether it follows the link or
                // removes only the link.
                _pathWrapper.DirectoryDeleteRecursive(filePath, true);
                
                // There is an errant I/O handle staying open somewhere that causes directory delete to return before it's done deleting,
                // in this case just move on and handle it when it happens again next run.
                if (!_pathWrapper.DirectoryExists(filePath))
                {
                    // DirectorySecurity specifically because only directories are bring processed through this code path.
                    DirectorySecurity directorySecurity = new DirectorySecurity();

                    // First Set the owner.
                    directorySecurity.SetOwner(owner);

                    // Add the access control rules
                    foreach (FileSystemAccessRule rule in rulesSet)
                    {
                        directorySecurity.AddAccessRule(rule);
                    }
                    // Protection is set after the rules are added. With isProtected false, the new
                    // directory takes inherited entries from its parent as well.
                    if (isProtected)
                    {
                        directorySecurity.SetAccessRuleProtection(isProtected, PreserveInheritance);
                    }

                    _pathWrapper.CreateDirectoryWithSecurity(filePath, directorySecurity);

                    pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.PathNormal;
                }
                
            }
            catch (Exception ex)
            {
                _logPathIntegrityMessage.NotifyLogMessage($"{nameof(ReplaceDirectorySymlinkJunction)} - exception occurred while processing path: {filePath}"
                                        , LogMessageType.Exception, ValidationArea.SymlinkJunction, ValidationCategory.Correction, filePath, ex, null, null);
            }

            return pathSymlinkJunctionReturn;
        }

        /// <summary>
        /// Processes the reparse data returned from DeviceIoControlWrapper.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="targetPath"></param>
        /// <param name="outPtr"></param>
        /// <param name="prefixIndex"></param>
        /// <returns></returns>
        private PathSymlinkJunctionReturn ProcessDeviceIoControlWrapperSuccessfulReturn(string filePath, ref string targetPath, IntPtr outPtr, int prefixIndex)
        {
            PathSymlinkJunctionReturn pathSymlinkJunctionReturn;

            SafeNativeMethodsWrapper.ReparseDataBuffer reparseDataBuffer = new SafeNativeMethodsWrapper.ReparseDataBuffer();

            // PtrToStructure reads the struct layout from the start of the buffer. The offset and
            // length fields are byte counts into the path buffer, whose start depends on the tag.
            reparseDataBuffer = (SafeNativeMethodsWrapper.ReparseDataBuffer)Marshal.PtrToStructure(outPtr, reparseDataBuffer.GetType());

            if (reparseDataBuffer.ReparseTag == IoReparseTagSymlink || reparseDataBuffer.ReparseTag == IoReparseTagMountPoint)
            {
                pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.PathSymlinkJunction;
                int pathBufferOffset = reparseDataBuffer.ReparseTag == IoReparseTagSymlink ? SymlinkPathBufferOffset : MountPointPathBufferOffset;
                targetPath = Marshal.PtrToStringUni(IntPtr.Add(outPtr, pathBufferOffset + (int)reparseDataBuffer.SubstituteNameOffset), (int)reparseDataBuffer.SubstituteNameLength / 2);

                // Trim the \??\ from the beginning of the file path
                if (targetPath.StartsWith(@"\??\", StringComparison.Ordinal))
                    targetPath = targetPath.Remove(0, prefixIndex);

                var logMessage = reparseDataBuffer.ReparseTag == IoReparseTagSymlink ? $"{nameof(IsPathSymlinkJunctionPoint)} - File: {filePath} is a symbolic, actual path: {targetPath}" 
                    : $"{nameof(IsPathSymlinkJunctionPoint)} - File: {filePath} is a junction, actual path: {targetPath}";
                _logPathIntegrityMessage.NotifyLogMessage(logMessage, LogMessageType.Trace,
                                        ValidationArea.SymlinkJunction, ValidationCategory.Validation,
                                        filePath, null, null, null);
            }
            else
            {
                // Other reparse tags are reported as normal paths, not as links.
                pathSymlinkJunctionReturn = PathSymlinkJunctionReturn.PathNormal;
            }

            return pathSymlinkJunctionReturn;
        }

        /// <summary>
        /// Helper method to build a list of paths each directory.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="myList"></param>
        private void SplitPath(DirectoryInfo path, ref List<Tuple<string,bool>> myList)
        {
            bool isDirectoryRoot = false;

            if (path == null)
                return;

            // Recursion runs on the parent first, so the list ends up ordered from the root to the
            // leaf. Depth equals the number of path components.
            SplitPath(path.Parent, ref myList);
            // Only the root has no parent. Its Name, such as C:\, already ends with a separator,
            // and the caller relies on that flag to avoid doubling it.
            if (path.Parent == null)
            {
                isDirectoryRoot = true;
            }
            
           myList.Add(new Tuple<string, bool>(path.Name, isDirectoryRoot));

        }
    }
}
