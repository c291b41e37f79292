// Stand-in for the maker's security library (DaldeLix.Security.PathHelper): checks a program path before the
// platform starts it.
namespace DaldeLix.Security
{
    using System;
    using System.IO;
    using DaldeLix.Security.Interfaces;

    public enum PathCheckErrorCodes
    {
        NoError,
        InvalidPath,
        NotRooted,
        FileNotFound
    }

    public enum PathRedirectionReturn
    {
        NoError,
        InvalidPath,
        RedirectionDetected
    }

    public static class PathHelper
    {
        /// <summary>
        /// The path must be a full path without invalid characters and name an existing file.
        /// </summary>
        public static PathCheckErrorCodes ValidateFilePath(string filePath, PathCheckOption option)
        {
            if (string.IsNullOrWhiteSpace(filePath) || filePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return PathCheckErrorCodes.InvalidPath;
            }

            if (!Path.IsPathRooted(filePath))
            {
                return PathCheckErrorCodes.NotRooted;
            }

            return File.Exists(filePath) ? PathCheckErrorCodes.NoError : PathCheckErrorCodes.FileNotFound;
        }

        /// <summary>
        /// The path must be a full folder path without invalid characters (with DoNotAllowSpecialCharactersInPath
        /// also without wildcards, quotes or '|'); the folder need not exist yet.
        /// </summary>
        public static PathCheckErrorCodes ValidateDirectoryPath(string directoryPath, PathCheckOption option)
        {
            if (string.IsNullOrWhiteSpace(directoryPath) || directoryPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0 ||
                ((option & PathCheckOption.DoNotAllowSpecialCharactersInPath) != 0 && directoryPath.IndexOfAny(new[] { '*', '?', '"', '<', '>', '|' }) >= 0))
            {
                return PathCheckErrorCodes.InvalidPath;
            }

            return Path.IsPathRooted(directoryPath) ? PathCheckErrorCodes.NoError : PathCheckErrorCodes.NotRooted;
        }

        /// <summary>
        /// Reports a path whose file or one of whose folders is a link (reparse point) to somewhere else.
        /// </summary>
        public static PathRedirectionReturn CheckPathRedirection(string filePath)
        {
            try
            {
                for (var info = new FileInfo(filePath) as FileSystemInfo; info != null; info = Parent(info))
                {
                    if (info.Exists && (info.Attributes & FileAttributes.ReparsePoint) != 0)
                    {
                        return PathRedirectionReturn.RedirectionDetected;
                    }
                }

                return PathRedirectionReturn.NoError;
            }
            catch (Exception)
            {
                return PathRedirectionReturn.InvalidPath;
            }
        }

        private static FileSystemInfo Parent(FileSystemInfo info) =>
            info is FileInfo file ? file.Directory : ((DirectoryInfo)info).Parent;
    }
}
