/*
 * Copies a directory's files into another directory, optionally recursing into subdirectories, and
 * returns how many files were copied across all levels. DirectoryCopy calls itself once per
 * subdirectory and adds each call's count to its own.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RENBETIX.Core.BusinessLayer
{
    public static class DirectoryCopyHelper
    {
        public static int DirectoryCopy(
            string sourceDirectoryPath, string destDirectoryPath, bool copySubDirs, bool keepDirectoryStructure = true, bool overwriteExisting = true)
        {
            if (string.IsNullOrWhiteSpace(sourceDirectoryPath))
            {
                throw new ArgumentNullException(nameof(sourceDirectoryPath));
            }

            if (string.IsNullOrWhiteSpace(destDirectoryPath))
            {
                throw new ArgumentNullException(nameof(destDirectoryPath));
            }

            var _copiedCount = 0;
            var sourceDir = new DirectoryInfo(sourceDirectoryPath);
            // A missing source is not an error: the method returns 0 and does not create the
            // destination.
            if (!sourceDir.Exists)
            {
                return _copiedCount;
            }

            Directory.CreateDirectory(destDirectoryPath);

            DirectoryInfo[] subDirs = sourceDir.GetDirectories();

            foreach (FileInfo _File in sourceDir.GetFiles())
            {
                string _TempPath = Path.Combine(destDirectoryPath, _File.Name);
                _File.CopyTo(_TempPath, overwriteExisting);
                _copiedCount++;
            }

            if (copySubDirs)
            {

                string _TempPath = destDirectoryPath;
                foreach (DirectoryInfo _SubDir in subDirs)
                {
                    // Without keepDirectoryStructure the target stays destDirectoryPath, so every
                    // level's files land in one folder. Two files with the same name then
                    // overwrite each other, or CopyTo throws if overwriteExisting is false.
                    if (keepDirectoryStructure)
                    { 
                        _TempPath = Path.Combine(destDirectoryPath, _SubDir.Name);
                    }
                    _copiedCount += DirectoryCopy(_SubDir.FullName, _TempPath, copySubDirs, keepDirectoryStructure, overwriteExisting);
                }
            }

            return _copiedCount;
        }
    }
}
