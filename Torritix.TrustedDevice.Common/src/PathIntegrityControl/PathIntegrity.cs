/*
 * Guards file-system writes against links. PathIntegrityImplementation walks a path from its full
 * form up to its root and rejects it when any existing step carries the reparse-point attribute;
 * its create methods run that check before touching the disk. PathIntegrityImplementationObject
 * hands out a new checker on each call, and a checker keeps no state but its logger.
 * WriteJsonBlobResult uses a checker to make the per-plug-in results folder and to check the
 * target file before writing a verification's JSON there. It records the written path only on
 * success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.PathIntegrityControl
{
    /// <summary>
    /// Hands out the path integrity implementation.
    /// </summary>
    public class PathIntegrityImplementationObject : IPathIntegrityImplementationObject
    {
        public IPathIntegrityImplementation GetPathIntegrityImplementationObject(ILogHelper logHelper)
        {
            return new PathIntegrityImplementation(logHelper);
        }
    }

    /// <summary>
    /// Creates the agent's directories and files and refuses paths that were redirected by a link: a path is
    /// sound when it and every existing parent below the agent's data folder is no link.
    /// </summary>
    public class PathIntegrityImplementation : IPathIntegrityImplementation
    {
        private readonly ILogHelper _logHelper;

        public PathIntegrityImplementation(ILogHelper logHelper)
        {
            _logHelper = logHelper;
        }

        /// <summary>
        /// Lists a single root, TrustedDevice under the agent's data folder, and builds the array
        /// anew on every read.
        /// </summary>
        public IEnumerable<string> TopLevelPathList => new[]
        {
            Path.Combine(SecureLogConfig.TorritixDataFolder, "TrustedDevice")
        };

        public DirectoryInfo CreateDirectoryWithDesiredAcls(string path)
        {
            // Directory.CreateDirectory also creates every missing parent, so the whole chain is
            // checked first; callers test for the null return as the refusal.
            if (!ValidateCorrectPathIntegrity(path, false))
            {
                _logHelper?.LogError($"Refusing to create {path}: a part of the path is a link");
                return null;
            }

            return Directory.CreateDirectory(path);
        }

        public FileStream CreateFileWithDesiredAcls(string path)
        {
            var directory = Path.GetDirectoryName(path);
            // The parent folder is made, and checked again, only after the file path has passed; a
            // parent that cannot be made refuses the file too. The directory is null when the path
            // is a root.
            if (!ValidateCorrectPathIntegrity(path, false) || (directory != null && !Directory.Exists(directory) && CreateDirectoryWithDesiredAcls(directory) == null))
            {
                _logHelper?.LogError($"Refusing to create {path}: a part of the path is a link");
                return null;
            }

            // CreateNew throws IOException when the file already exists, so an existing file is
            // never reused. The caller owns and must dispose the stream, and others may only read
            // the file while it is open.
            return new FileStream(path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.Read);
        }

        public bool PathExists(string path) => Directory.Exists(path) || File.Exists(path);

        public string GetPathDirectoryName(string path) => Path.GetDirectoryName(path);

        public bool ValidateCorrectPathIntegrity(string path, bool correct)
        {
            // GetFullPath resolves relative parts first, and GetDirectoryName returns null at the
            // root, which ends the loop. For example, C:\a\b checks C:\a\b, then C:\a, then C:\.
            // Steps that do not exist yet are skipped, so a path still to be created can pass.
            for (var current = Path.GetFullPath(path); !string.IsNullOrEmpty(current); current = Path.GetDirectoryName(current))
            {
                if (PathExists(current) && (File.GetAttributes(current) & FileAttributes.ReparsePoint) != 0)
                {
                    _logHelper?.LogWarning($"Path {current} is a link");
                    return false;
                }
            }

            return true;
        }

        public bool ValidateCorrectInstallerPathIntegrity(string path) => ValidateCorrectPathIntegrity(path, false);

        /// <summary>
        /// A null list counts as empty and missing paths are skipped; a link is only logged, and
        /// nothing is refused.
        /// </summary>
        public void CheckUnexpectedPath(IEnumerable<string> expectedPaths)
        {
            foreach (var path in expectedPaths ?? Enumerable.Empty<string>())
            {
                if (PathExists(path) && !ValidateCorrectPathIntegrity(path, false))
                {
                    _logHelper?.LogWarning($"Unexpected link at {path}");
                }
            }
        }
    }

    /// <summary>
    /// Writes a verification's server answer to a JSON file next to the agent's results, so the event log
    /// entry can point at it.
    /// </summary>
    public class WriteJsonBlobResult
    {
        private readonly ILogHelper _logHelper;
        private readonly IPathIntegrityImplementationObject _pathIntegrity;

        public WriteJsonBlobResult(ILogHelper logHelper, IPathIntegrityImplementationObject pathIntegrity)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _pathIntegrity = pathIntegrity ?? throw new ArgumentNullException(nameof(pathIntegrity));
        }

        /// <summary>
        /// The file written last; empty when none was written.
        /// </summary>
        public string JsonResultFilePath { get; private set; } = string.Empty;

        public static string ResultFolder => Path.Combine(SecureLogConfig.TorritixDataFolder, "TrustedDevice", "Results");

        /// <summary>
        /// Writes the JSON to Results\&lt;plugin guid&gt;\&lt;name&gt;.json (replacing the previous one).
        /// </summary>
        public void WriteJsonResult(string name, string json, string pluginGuid)
        {
            // Cleared first so that an early return or an exception leaves it empty rather than
            // naming an earlier file.
            JsonResultFilePath = string.Empty;
            try
            {
                // A null guid gives the Results folder itself.
                var directory = Path.Combine(ResultFolder, pluginGuid ?? string.Empty);
                var pathIntegrity = _pathIntegrity.GetPathIntegrityImplementationObject(_logHelper);
                // An existing folder is not checked here, because the full-path check below walks
                // through it.
                if (!Directory.Exists(directory) && pathIntegrity.CreateDirectoryWithDesiredAcls(directory) == null)
                {
                    return;
                }

                // Splitting on invalid characters and joining the parts drops those characters,
                // then spaces become underscores. On Windows, "ME result: v1" gives
                // "ME_result_v1.json", and a null name gives "Result.json".
                var fileName = string.Concat((name ?? "Result").Split(Path.GetInvalidFileNameChars())).Replace(' ', '_') + ".json";
                var path = Path.Combine(directory, fileName);
                if (!pathIntegrity.ValidateCorrectPathIntegrity(path, false))
                {
                    return;
                }

                // Replaces an existing file, and a null JSON writes an empty one.
                File.WriteAllText(path, json ?? string.Empty);
                JsonResultFilePath = path;
            }
            catch (Exception ex)
            {
                // The constructor refuses a null logger, so no null check is needed here.
                _logHelper.LogException($"Failed to write the {name} result", ex);
            }
        }
    }
}
