using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using DaldeLix.Common;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary>Names of the records a device registration keeps, derived from server and tenant.</summary>
    public static class CommonFunctionality
    {
        /// <summary>A GUID (as text) that stands for one server and tenant pair.</summary>
        public static string UniqueRecordName(Uri serverUrl, string tenantUUID) =>
            NameGuid(serverUrl.GetLeftPart(UriPartial.Authority).ToLowerInvariant() + "|" + tenantUUID).ToString();

        /// <summary>The name a value is stored under for one server and tenant pair.</summary>
        public static string UniqueValueName(Uri serverUri, string tenantId, string valueName) =>
            UniqueRecordName(serverUri, tenantId) + "_" + valueName;

        /// <summary>A name-based GUID (SHA-1, version 5 layout).</summary>
        internal static Guid NameGuid(string name)
        {
            byte[] hash;
            using (var sha = SHA1.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(name));
            }
            var bytes = new byte[16];
            Array.Copy(hash, bytes, 16);
            bytes[6] = (byte)((bytes[6] & 0x0F) | 0x50);
            bytes[8] = (byte)((bytes[8] & 0x3F) | 0x80);
            return new Guid(bytes);
        }
    }
}

namespace DaldeLix.Plugin.DeviceManager.Common.Discovery
{
    /// <summary>BIOS facts: the system serial number from the SMBIOS table.</summary>
    public class WmiBiosInfo
    {
        public string SerialNumber { get; private set; }

        public static WmiBiosInfo Discover() => new WmiBiosInfo { SerialNumber = new SmBiosServiceTag(new SmBiosReader()).GetServiceTag(null) ?? string.Empty };
    }

    /// <summary>Operating system name and version.</summary>
    public class WmiOpSysInfo
    {
        public string Name { get; private set; }

        public string Version { get; private set; }

        public static WmiOpSysInfo Discover() => new WmiOpSysInfo { Name = Environment.OSVersion.Platform.ToString(), Version = Environment.OSVersion.Version.ToString() };
    }

    /// <summary>
    /// A device identifier that stays the same across runs: a name-based GUID over the machine id and the
    /// system serial number.
    /// </summary>
    public class DeterministicUniqueIdentifier
    {
        private const string MachineIdFile = "/etc/machine-id";
        private readonly Guid _id;

        public DeterministicUniqueIdentifier(ILog log)
        {
            var machineId = File.Exists(MachineIdFile) ? File.ReadAllText(MachineIdFile).Trim() : Environment.MachineName;
            _id = CommonFunctionality.NameGuid(machineId + "|" + WmiBiosInfo.Discover().SerialNumber);
        }

        public string InputCriteria() => "machine-id|smbios-serial";

        public override string ToString() => _id.ToString();
    }
}
