// Stand-in for the maker's security library (DaldeLix.Security.ProcessSecurityHelper): elevation of a process,
// from the Windows token on Windows and from the process's effective user id elsewhere.
namespace DaldeLix.Security
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using DaldeLix.Security.Interfaces;

    public class ProcessSecurityHelper
    {
        public ProcessSecurityHelper(object logger)
        {
        }

        public bool IsCurrentProcessElevated()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }

            return EffectiveUserId("self") == 0;
        }

        public bool IsProcessElevated(Process process)
        {
            if (process == null)
            {
                throw new ArgumentNullException(nameof(process));
            }

            return process.Id == Process.GetCurrentProcess().Id ? IsCurrentProcessElevated() : EffectiveUserId(process.Id.ToString()) == 0;
        }

        public IntegrityLevel GetProcessIntegrityLevel(Process process)
        {
            return IsProcessElevated(process) ? IntegrityLevel.High : IntegrityLevel.Medium;
        }

        public bool IsProcessIntegrityValid(Process process, ValidIntegrityLevelOption validIntegrityLevelOptions)
        {
            var level = GetProcessIntegrityLevel(process);
            var option = (ValidIntegrityLevelOption)(1 << ((int)level - 1));
            return (validIntegrityLevelOptions & option) != 0;
        }

        /// <summary>
        /// The effective user id from /proc/{pid}/status ("Uid: real effective saved fs"); -1 when unknown.
        /// </summary>
        private static int EffectiveUserId(string pid)
        {
            try
            {
                var uidLine = File.ReadAllLines("/proc/" + pid + "/status").FirstOrDefault(l => l.StartsWith("Uid:"));
                var fields = uidLine?.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                return fields != null && fields.Length > 2 ? int.Parse(fields[2]) : -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
