/*
 * Runs each patch script of the patch directory until it succeeds, and records every success with
 * a marker file. The list of installed patches and the patch level are derived from those markers
 * alone. ExecuteSystemPatches writes the markers that GetAllSystemPatches and GetSystemPatchLevel
 * read, so the level rises only after a script has returned 0. The class also lists the
 * certificate files and reads the image description text.
 */
using System;
using System.IO;
using System.Linq;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// Information on the installed system image below the home directory: the patch scripts in
    /// 'systempatches' (a patch counts as installed once its "&lt;name&gt;.done" marker exists, and
    /// its name starts with the five-digit patch level), the certificates in 'certificates' and the
    /// image description in hw_data/system_image.txt.
    /// </summary>
    public class SystemImageLinuxRepository : ISystemImageRepository
    {
        private readonly IModelConfiguration _Configuration;
        private readonly IShellService _ShellService;
        private readonly string _PatchDirPath;

        public SystemImageLinuxRepository(IModelConfiguration configuration, IShellService shellService)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _ShellService = shellService ?? throw new ArgumentNullException(nameof(shellService));
            _PatchDirPath = Path.Combine(configuration.HomeDirPath, "systempatches");
        }

        [Obsolete("TX-Hardware only")]
        public string GetSystemVersion()
        {
            var filePath = Path.Combine(_Configuration.HomeDirPath, "hw_data", "system_image.txt");
            // A missing description file gives an empty string, not null.
            return File.Exists(filePath) ? File.ReadAllText(filePath).Trim() : string.Empty;
        }

        public bool ExecuteSystemPatches()
        {
            // A missing patch directory counts as success.
            if (!Directory.Exists(_PatchDirPath))
            {
                return true;
            }

            var result = true;
            // Scripts run in ordinal name order, so 00012_a.sh runs before 00013_b.sh. Those that
            // already have a marker are skipped, so a repeated call only tries the scripts that
            // have not yet succeeded.
            foreach (var script in Directory.GetFiles(_PatchDirPath, "*.sh").OrderBy(f => f, StringComparer.Ordinal))
            {
                var marker = Path.ChangeExtension(script, ".done");
                if (File.Exists(marker))
                {
                    continue;
                }

                // Each script runs with no arguments and 60000 as the last argument. Only a result
                // of 0 counts as success.
                if (_ShellService.ExecuteRENBETIXScriptFunctionWithResult(Array.Empty<string>(), script, 60000) == 0)
                {
                    // The marker holds the current time in round-trip format. Only the file's
                    // existence is ever checked, not its content.
                    File.WriteAllText(marker, DateTimeOffset.Now.ToString("O"));
                }
                else
                {
                    // A failure does not stop the loop, so later scripts still run. The failed
                    // script gets no marker and is tried again on the next call.
                    result = false;
                }
            }

            return result;
        }

        public string[] GetAllSystemPatches()
        {
            if (!Directory.Exists(_PatchDirPath))
            {
                return Array.Empty<string>();
            }

            // Returns the marker names without their .done extension, in ordinal order.
            return Directory.GetFiles(_PatchDirPath, "*.done")
                .Select(Path.GetFileNameWithoutExtension)
                .OrderBy(f => f, StringComparer.Ordinal)
                .ToArray();
        }

        public string GetSystemPatchLevel()
        {
            var last = GetAllSystemPatches().LastOrDefault();
            // The level is the first five characters of the last marker name in ordinal order. For
            // example, markers 00012_a and 00013_b give "00013". No markers, or a last name
            // shorter than five characters, give "00000".
            return last == null || last.Length < 5 ? "00000" : last.Substring(0, 5);
        }

        public string[] GetAllSystemCertificateNames()
        {
            var root = GetSystemCertificatesRootDirectory();
            // Lists every file below the certificates directory, including subdirectories, as
            // paths relative to it. A missing directory gives an empty array.
            return Directory.Exists(root)
                ? Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(root, f)).ToArray()
                : Array.Empty<string>();
        }

        public string GetSystemCertificatesRootDirectory() => Path.Combine(_Configuration.HomeDirPath, "certificates");
    }
}
