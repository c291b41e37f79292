using System;

namespace RENBETIX.Extensions.ZEProfil.XmlSchemas
{
    /// <summary>
    /// Formats and versions of the profile XML document.
    /// </summary>
    public static class Consts
    {
        /// <summary>Format of the times of day in a profile (ZeitVon, ZeitBis of the automatic modes).</summary>
        public const string TimeFormatString = "HH:mm:ss";

        /// <summary>The schema version of the profile documents that <see cref="Services.ProfilService"/> reads.</summary>
        public const string ZEProfilSchemaVersion = "1.0";

        /// <summary>
        /// The profile schema version a terminal firmware reads. Every firmware version reads the one
        /// schema of this library; text that is no version throws.
        /// </summary>
        public static string GetXsdZEProfilSchemaVersionForFirmwareVersion(string firmwareVersion)
        {
            if (!Version.TryParse(firmwareVersion, out _))
            {
                throw new ArgumentException($"Firmware version '{firmwareVersion}' is no version", nameof(firmwareVersion));
            }

            return ZEProfilSchemaVersion;
        }
    }
}
