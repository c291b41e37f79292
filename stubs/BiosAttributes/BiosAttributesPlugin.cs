// Stand-in for the BIOS attributes agent plug-in (Torritix.TrustedDevice.Agent.Plugin.BiosAttributes): the BIOS
// tokens are the type-218 structures of the SMBIOS table file DALDELIX_SMBIOS_TABLE, read by the SMBIOS library
// (SMBiosTable, TorritixCommand); what the BIOS holds is the JSON settings file TORRITIX_BIOS_SETTINGS, read again on
// every call:
//   { "Tokens": { "<location>": <value> }, "ActiveBootList": 1, "AdminPassword": true,
//     "Pldm": [ { "Name": "SecureBoot", "Type": "Enumeration", "Values": [ "Enabled", "Disabled" ], "Current": "Enabled" },
//               { "Name": "AutoOnHr", "Type": "Integer", "Current": "7" }, { "Name": "Asset", "Type": "String", "Current": "A1" } ] }
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.SmbiosStrategy;
using Torritix.TrustedDevice.SMBiosTableLib.Tokens;
using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosAttributes
{
    /// <summary>A BIOS token the plug-in reports.</summary>
    public interface IAttributeTokenHandle
    {
        ushort Token { get; }
    }

    /// <summary>Values that are no token of the table.</summary>
    public enum CustomToken : ushort
    {
        AdminPassword = 0xEFF1,
        ActiveBootList = 0xEFF0
    }

    /// <summary>A BIOS value could not be read; Code is the BIOS result code when there is one.</summary>
    public class BiosGetAttributeValueException : Exception
    {
        public BiosGetAttributeValueException(string message, int? code = null, Exception innerException = null) : base(message, innerException)
        {
            Code = code;
        }

        public int? Code { get; }
    }

    /// <summary>The BIOS attributes: tokens and PLDM BIOS attributes.</summary>
    public interface IBiosAttributePlugin : IFrameworkPlugin
    {
        IEnumerable<IAttributeTokenHandle> GetSupportedTokens();

        IBiosAttributeData GetValue(IAttributeTokenHandle token);

        IBiosAttributeData GetValue(CustomToken token);

        IEnumerable<string> GetPldmAttributeNames(CancellationToken cancellationToken);

        PldmAttributeType GetPldmAttributeType(string attributeName);

        IPldmConsolidatedValue GetPldmAttributeValue(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attributeName);
    }

    [Plugin(PluginId, "BIOS Attributes", Version = "1.0")]
    public class BiosAttributesPlugin : BaseAgentPlugin, IBiosAttributePlugin
    {
        public const string PluginId = "9A8D9299-AAAB-4749-9B16-8CB91A00746D";

        private readonly object _sync = new object();
        private readonly BiosSettings _settings = new BiosSettings();
        private readonly TorritixCommand _command;

        public BiosAttributesPlugin(IAgent agent) : base(agent, "BIOSATTR")
        {
            _command = new TorritixCommand(new SMBiosTable(new SmBiosTableFile()), new SettingsRawCommand(_settings), new SettingsPldmTable(_settings));
        }

        public IEnumerable<IAttributeTokenHandle> GetSupportedTokens()
        {
            lock (_sync)
            {
                _command.RefreshAttributeTokens();
                return _command.GetSupportedTokens().Select(t => (IAttributeTokenHandle)new TokenHandle(t)).ToList();
            }
        }

        public IBiosAttributeData GetValue(IAttributeTokenHandle token)
        {
            lock (_sync)
            {
                var handle = token as TokenHandle ?? throw new BiosGetAttributeValueException($"Unknown token {token?.Token}");
                try
                {
                    return _command.GetCurrentValue(handle.Attribute);
                }
                catch (TorritixCommandException e)
                {
                    throw new BiosGetAttributeValueException(e.Message, null, e);
                }
            }
        }

        public IBiosAttributeData GetValue(CustomToken token)
        {
            lock (_sync)
            {
                switch (token)
                {
                    case CustomToken.AdminPassword:
                        return new BiosAttributeData(_command.IsAdminPasswordEnabled(), 0, 0, 1);
                    case CustomToken.ActiveBootList:
                        return new BiosAttributeData((ushort)_command.GetActiveBootList(), 0, 0, 1);
                    default:
                        throw new BiosGetAttributeValueException($"Unknown custom token {token}");
                }
            }
        }

        public IEnumerable<string> GetPldmAttributeNames(CancellationToken cancellationToken)
        {
            lock (_sync)
            {
                return _command.GetPldmAttributeNames(cancellationToken).ToList();
            }
        }

        public PldmAttributeType GetPldmAttributeType(string attributeName)
        {
            lock (_sync)
            {
                return _command.GetPldmAttributeType(attributeName);
            }
        }

        public IPldmConsolidatedValue GetPldmAttributeValue(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attributeName)
        {
            lock (_sync)
            {
                return _command.GetPldmAttributeValue(wmiHelper, wmiEnumerator, attributeName);
            }
        }

        private sealed class TokenHandle : IAttributeTokenHandle
        {
            public TokenHandle(IBiosAttributeToken attribute)
            {
                Attribute = attribute;
            }

            public IBiosAttributeToken Attribute { get; }

            public ushort Token => Attribute.Token;
        }
    }

    /// <summary>The SMBIOS table file the device registration reads too (DALDELIX_SMBIOS_TABLE).</summary>
    internal sealed class SmBiosTableFile : ISMBiosReader
    {
        public byte[] GetBytes()
        {
            var path = Environment.GetEnvironmentVariable("DALDELIX_SMBIOS_TABLE");
            return !string.IsNullOrEmpty(path) && File.Exists(path) ? File.ReadAllBytes(path) : throw new InvalidOperationException("No SMBIOS table");
        }
    }

    /// <summary>The settings file (TORRITIX_BIOS_SETTINGS).</summary>
    internal sealed class BiosSettings
    {
        public class PldmAttribute
        {
            public string Name { get; set; }
            public string Type { get; set; }
            public List<string> Values { get; set; } = new List<string>();
            public string Current { get; set; }
        }

        public class Content
        {
            public Dictionary<string, short> Tokens { get; set; } = new Dictionary<string, short>();
            public byte ActiveBootList { get; set; }
            public bool AdminPassword { get; set; }
            public List<PldmAttribute> Pldm { get; set; } = new List<PldmAttribute>();
        }

        public string Path => Environment.GetEnvironmentVariable("TORRITIX_BIOS_SETTINGS");

        public Content Read()
        {
            var path = Path;
            return !string.IsNullOrEmpty(path) && File.Exists(path) ? JsonConvert.DeserializeObject<Content>(File.ReadAllText(path)) ?? new Content() : new Content();
        }

        public void Write(Content content)
        {
            File.WriteAllText(Path ?? throw new InvalidOperationException("No BIOS settings file"), JsonConvert.SerializeObject(content, Formatting.Indented));
        }
    }

    /// <summary>The BIOS calling interface over the settings file: non-volatile storage by location.</summary>
    internal sealed class SettingsRawCommand : ITorritixRawCommand
    {
        private readonly BiosSettings _settings;

        public SettingsRawCommand(BiosSettings settings)
        {
            _settings = settings;
        }

        public void Initialize()
        {
        }

        public Tuple<short, short, short> ReadNonVolatileStorage(ushort location)
        {
            var content = _settings.Read();
            if (!content.Tokens.TryGetValue(location.ToString(System.Globalization.CultureInfo.InvariantCulture), out var value))
            {
                throw new TorritixCommandException($"Location {location} not supported");
            }

            return Tuple.Create(value, (short)0, short.MaxValue);
        }

        public Tuple<short, short, short> WriteNonVolatileStorage(ushort location, ushort value)
        {
            var content = _settings.Read();
            content.Tokens[location.ToString(System.Globalization.CultureInfo.InvariantCulture)] = (short)value;
            _settings.Write(content);
            return Tuple.Create((short)value, (short)0, short.MaxValue);
        }

        public void ExecuteABiosRequest(ushort cbClass, ushort cbSelect, ref BiosRequestResponseParameter ioParam1, ref BiosRequestResponseParameter ioParam2,
            ref BiosRequestResponseParameter ioParam3, ref BiosRequestResponseParameter ioParam4)
        {
            throw new NotSupportedException("Raw BIOS requests are not supported by the stand-in");
        }

        public BootListType GetActiveBootList() => (BootListType)_settings.Read().ActiveBootList;

        public bool SetActiveBootList(BootListType newBootListType)
        {
            var content = _settings.Read();
            content.ActiveBootList = (byte)newBootListType;
            _settings.Write(content);
            return true;
        }

        public bool IsAdminPasswordEnabled() => _settings.Read().AdminPassword;

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The PLDM BIOS tables of the settings file: the attributes in order (handle = position), their names and
    /// possible values in the string table, their current values as value table records.
    /// </summary>
    internal sealed class SettingsPldmTable : IPldmAttributeTable
    {
        private readonly BiosSettings _settings;
        private readonly List<string> _strings = new List<string>();
        private readonly List<Tuple<string, ICaciAttributeTableRecord>> _attributes = new List<Tuple<string, ICaciAttributeTableRecord>>();
        private readonly List<Tuple<string, ICaciValueTableRecord>> _values = new List<Tuple<string, ICaciValueTableRecord>>();

        public SettingsPldmTable(BiosSettings settings)
        {
            _settings = settings;
        }

        public void LoadPldmTables(bool bReloadValues, CancellationToken cancellationToken)
        {
            ResetPldmTables();
            ushort handle = 0;
            foreach (var attribute in _settings.Read().Pldm)
            {
                var nameHandle = StringHandle(attribute.Name);
                ICaciAttributeTableRecord record;
                ICaciValueTableRecord value;
                var offset = 0;
                switch (attribute.Type)
                {
                    case "Enumeration":
                        var possible = attribute.Values.Select(StringHandle).ToList();
                        var table = new List<byte> { (byte)possible.Count };
                        possible.ForEach(h => table.AddRange(BitConverter.GetBytes(h)));
                        table.AddRange(new byte[] { 1, 0 });
                        record = new CaciAttributeBiosEnumeration(handle, (byte)PldmAttributeType.BiosEnumeration, nameHandle, table.ToArray(), ref offset);
                        offset = 0;
                        value = new CaciValueBiosEnumeration(handle, (byte)PldmAttributeType.BiosEnumeration,
                            new byte[] { 1, (byte)Math.Max(0, attribute.Values.IndexOf(attribute.Current)) }, ref offset);
                        break;
                    case "Integer":
                        record = new CaciAttributeTableRecord(handle, (byte)PldmAttributeType.BiosInteger, nameHandle);
                        value = new CaciValueBiosInteger(handle, (byte)PldmAttributeType.BiosInteger, BitConverter.GetBytes(ulong.Parse(attribute.Current ?? "0")), ref offset);
                        break;
                    default:
                        var text = Encoding.ASCII.GetBytes(attribute.Current ?? string.Empty);
                        record = new CaciAttributeTableRecord(handle, (byte)PldmAttributeType.BiosString, nameHandle);
                        value = new CaciValueBiosString(handle, (byte)PldmAttributeType.BiosString, BitConverter.GetBytes((ushort)text.Length).Concat(text).ToArray(), ref offset);
                        break;
                }

                _attributes.Add(Tuple.Create(attribute.Name, record));
                _values.Add(Tuple.Create(attribute.Name, value));
                handle++;
            }
        }

        public void ResetPldmTables()
        {
            _strings.Clear();
            _attributes.Clear();
            _values.Clear();
        }

        public IEnumerable<Tuple<string, ICaciAttributeTableRecord>> GetAttributes() => _attributes;

        public IEnumerable<Tuple<string, ICaciValueTableRecord>> GetValues() => _values;

        public string GetStringForHandle(ushort stringHandle) => stringHandle < _strings.Count ? _strings[stringHandle] : null;

        public string GetNameForAttribute(ushort attributeHandle) => attributeHandle < _attributes.Count ? _attributes[attributeHandle].Item1 : null;

        public ICaciAttributeTableRecord GetAttribute(string attributeName) => _attributes.FirstOrDefault(a => a.Item1 == attributeName)?.Item2;

        public ICaciAttributeTableRecord GetAttribute(ushort attributeHandle) => attributeHandle < _attributes.Count ? _attributes[attributeHandle].Item2 : null;

        public ICaciValueTableRecord GetValue(string attributeName)
        {
            if (_values.Count == 0)
            {
                LoadPldmTables(true, CancellationToken.None);
            }

            return _values.FirstOrDefault(v => v.Item1 == attributeName)?.Item2;
        }

        public ICaciValueTableRecord GetValue(ushort attributeHandle) => attributeHandle < _values.Count ? _values[attributeHandle].Item2 : null;

        public string GetDisplayStringForHandle(string languageCode, ushort stringHandle) => GetStringForHandle(stringHandle);

        public string GetHelpStringForHandle(string languageCode, ushort stringHandle) => GetStringForHandle(stringHandle);

        private ushort StringHandle(string text)
        {
            var index = _strings.IndexOf(text);
            if (index < 0)
            {
                _strings.Add(text);
                index = _strings.Count - 1;
            }

            return (ushort)index;
        }
    }
}
