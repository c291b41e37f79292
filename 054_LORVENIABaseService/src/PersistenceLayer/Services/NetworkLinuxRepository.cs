/*
 * Reads and rewrites one interface configuration file, netzwerk.conf under SystemConfigFilesPath,
 * in which each interface has a section that starts with "auto <id>" and continues with iface,
 * address, netmask, gateway, hostname and mtu lines. For DHCP interfaces it keeps a custom MTU in
 * a separate file per interface under an "mtu" subdirectory. Get finds the iface line and parses
 * the method from it. For static interfaces it then reads the following lines by position, and for
 * DHCP it reads the MTU file. Any MTU still missing is filled from the interface default supplied
 * by ISysScriptRepository. Edit validates the entry and rebuilds the whole file with the
 * interface's section replaced or appended, then rewrites the MTU file and, for default-MTU
 * entries, applies the default through the same repository. A static lock serializes the read,
 * write, copy and delete calls on the configuration file and its temp copy, while the existence
 * checks before them run outside it.
 */
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

using log4net;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class NetworkLinuxRepository : INetworkRepository
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Static, so every instance in the process shares it; it guards netzwerk.conf, its temp
        /// copy and FactoryReset, but not the per-interface MTU files read and written by
        /// UpdateMtuInterfaceFile and ReadMtuInterfaceFile.
        /// </summary>
        private static readonly object _FileLock = new object();

        /// <summary>
        /// Both names are combined with SystemConfigFilesPath; the temp copy sits next to the real
        /// file.
        /// </summary>
        private readonly string _NetworkFileName = "netzwerk.conf";
        private readonly string _NetworkTempFileName = "netzwerk.conf.temp";
        /// <summary>
        /// Line keywords; EditNetworkSettings matches them case-sensitively at the start of a
        /// trimmed line, while Get strips them ignoring case.
        /// </summary>
        private static readonly string _ifaceAutoValue = "auto";
        private static readonly string _ifaceIfaceValue = "iface";
        private static readonly string _ifaceAddressValue = "address";
        private static readonly string _ifaceNetmaskValue = "netmask";
        private static readonly string _ifaceGatewayValue = "gateway";
        private static readonly string _ifaceHostnameValue = "hostname";
        private static readonly string _ifaceMtuValue = "mtu";
        /// <summary>
        /// Fixed at construction, whereas FactoryReset and the temp-file methods combine
        /// SystemConfigFilesPath again on each call.
        /// </summary>
        private readonly string _NetworkConfPath;

        /// <summary>
        /// Each interface gets its own file named by the pattern, e.g. id "eth0" gives
        /// mtu/eth0.conf.
        /// </summary>
        private readonly string _MtuInterfaceDirectory = "mtu";                 // subdirectory
        private readonly string _MtuInterfaceFileNamePattern = "{0}.conf";      // file pattern for mtu interface name
        private readonly string _MtuInterfaceDirectoryPath;

        private readonly IModelConfiguration _ModelConfiguration;
        private readonly IHostnameService _HostnameService;

        private readonly ISysScriptRepository _SysScriptRepository;

        public NetworkLinuxRepository(IModelConfiguration configuration, IHostnameService hostnameService, ISysScriptRepository sysScriptRepository)
        {
            // Assigned first because the two path fields below are built from it.
            _ModelConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _NetworkConfPath = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _NetworkFileName);
            _MtuInterfaceDirectoryPath = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _MtuInterfaceDirectory);
            _HostnameService = hostnameService ?? throw new ArgumentNullException(nameof(hostnameService));
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
        }

        #region Implementation of  INetworkRepository

        /// <summary>
        /// Restores the shipped file from DefaultSystemConfigFilesPath over the current one and
        /// removes the whole MTU directory, so every DHCP interface falls back to its default MTU.
        /// Any exception is logged and yields false, even when the copy already succeeded and only
        /// the directory delete failed.
        /// </summary>
        public bool FactoryReset()
        {
            try
            {
                lock (_FileLock)
                {
                    File.Copy(Path.Combine(_ModelConfiguration.DefaultSystemConfigFilesPath, _NetworkFileName), Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _NetworkFileName), true);
                    if (Directory.Exists(_MtuInterfaceDirectoryPath))
                    {
                        Directory.Delete(_MtuInterfaceDirectoryPath, true);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while factory reset network file", ex);
            }

            return false;
        }

        /// <summary>
        /// A missing file yields an empty list rather than an exception, so Get returns null and
        /// IsDhcpEnabled returns false for every interface.
        /// </summary>
        private List<string> ReadNetworkInterfaceFile()
        {
            string[] conf;
            var result = new List<string>();

            if (!File.Exists(_NetworkConfPath))
            {
                _logger.LORVENIAWarn("ReadNetworkInterfaceFile File not found '{0}'", _NetworkConfPath);
                return result;
            }

            lock (_FileLock)
            {
                // Decoding as ASCII turns any non-ASCII byte into '?'.
                conf = File.ReadAllLines(_NetworkConfPath, Encoding.ASCII);
            }

            if (conf != null)
            {
                result.AddRange(conf);
            }

            return result;
        }

        /// <summary>
        /// Never creates the file; when it is missing this throws, and EditNetworkSettings catches
        /// that and reports false.
        /// </summary>
        private void WriteNetworkInterfaceFile(List<string> fileContent)
        {
            if (!File.Exists(_NetworkConfPath))
            {
                _logger.LORVENIAWarn("WriteNetworkInterfaceFile File not found '{0}'", _NetworkConfPath);
                throw new FileNotFoundException(_NetworkConfPath);
            }

            lock (_FileLock)
            {
                // Overwrites the file in place with the complete rebuilt content.
                File.WriteAllLines(_NetworkConfPath, fileContent, Encoding.ASCII);
            }
        }

        /// <summary>
        /// Returns the same object on success, with IdInterface trimmed by EditNetworkSettings, and
        /// null when writing failed; validation errors are thrown to the caller.
        /// </summary>
        public NetworkV4Entry Edit(NetworkV4Entry networkEntry)
        {
            if (networkEntry == null)
            {
                throw new ArgumentNullException(nameof(networkEntry));
            }

            return EditNetworkSettings(networkEntry) ? networkEntry : null;
        }

        /// <summary>
        /// True when the interface's iface line contains "dhcp" anywhere, ignoring case, e.g.
        /// "iface eth0 inet dhcp"; an interface with no iface line gives false.
        /// </summary>
        public bool IsDhcpEnabled(string networkInterfaceId)
        {
            if (string.IsNullOrWhiteSpace(networkInterfaceId))
            {
                throw new ArgumentNullException(nameof(networkInterfaceId));
            }

            var networkConfContent = ReadNetworkInterfaceFile();
            // The trailing blank gives the same word-boundary match as Get, so "iface eth0" at the
            // end of a line still matches "eth0".
            return networkConfContent.Exists(s => (s.Trim() + " ").StartsWith(_ifaceIfaceValue + " " + networkInterfaceId + " ")
                                                  && s.Contains(EnumNetworkIfaceValues.Dhcp.ToString().ToLower(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Snapshots the current file as netzwerk.conf.temp, replacing any earlier snapshot; throws
        /// if there is nothing to copy.
        /// </summary>
        public void CreateNetworkInterfaceTempFile()
        {
            if (!File.Exists(_NetworkConfPath))
            {
                _logger.LORVENIAWarn("CreateNetworkInterfaceTempFile File not found '{0}'", _NetworkConfPath);
                throw new FileNotFoundException(_NetworkConfPath);
            }

            var filePath = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _NetworkTempFileName);
            lock (_FileLock)
            {
                File.Copy(_NetworkConfPath, filePath, true);
            }

            _logger.LORVENIADebug("CreateNetworkInterfaceTempFile '{0}' created.", _NetworkTempFileName);
        }

        /// <summary>
        /// Does nothing when no snapshot exists.
        /// </summary>
        public void DeleteNetworkInterfaceTempFile()
        {
            var filePath = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _NetworkTempFileName);
            if (!File.Exists(filePath))
            {
                return;
            }
            lock (_FileLock)
            {
                File.Delete(filePath);
            }
            _logger.LORVENIADebug("DeleteNetworkInterfaceTempFile '{0}' deleted.", _NetworkTempFileName);
        }

        /// <summary>
        /// Null means the interface was not found, its section was too short or parsing threw; only
        /// an empty id is thrown to the caller.
        /// </summary>
        public NetworkV4Entry Get(string networkInterfaceId)
        {
            if (string.IsNullOrWhiteSpace(networkInterfaceId))
            {
                throw new ArgumentNullException(nameof(networkInterfaceId));
            }

            try
            {
                var networkConfContent = ReadNetworkInterfaceFile();
                // The id must end at a blank, so asking for "eth1" does not match an
                // "iface eth10 ..." line. It is case-sensitive, while
                // GetNetworkIfaceValue compares ignoring case.
                var idx = networkConfContent.FindIndex(s => (s.Trim() + " ").StartsWith(_ifaceIfaceValue + " " + networkInterfaceId + " "));
                if (idx < 0)
                {
                    _logger.LORVENIADebug("NetworkLinuxRepository.Get '{0}' InterfaceId not found", networkInterfaceId);
                    return null;
                }

                // Decides below whether address lines are read (Static) or the MTU file is read
                // (Dhcp); any other value only gets the default MTU.
                var networkInterfaceValue = GetNetworkIfaceValue(networkConfContent[idx], networkInterfaceId);
                var result = new NetworkV4Entry
                {
                    IdInterface = networkInterfaceId,
                    NetworkIfaceValue = networkInterfaceValue
                };

                // Values are taken by position, not looked up by keyword: the line after iface is
                // the address and the next is the netmask, whatever keyword they carry.
                if (networkInterfaceValue == EnumNetworkIfaceValues.Static)
                {
                    // Configuration file format:
                    //auto <device-name>
                    //iface <device-name> <protocol-family> <method>
                    //address <ipv4-address>
                    //netmask <netmask>
                    //gateway <gateway-address>
                    //hostname <hostname>

                    if (idx + 2 >= networkConfContent.Count)    // address and netmask (gateway is optional!) 
                    {
                        // Reached when the iface line is one of the last two lines, e.g. idx 5 in
                        // a 7-line file gives 5 + 2 = 7, past the last index 6.
                        _logger.LORVENIAError("NetworkLinuxRepository. EnumNetworkIfaceValues.Static Index not found");
                        return null;
                    }

                    // Advanced after each consumed line, so the gateway and mtu checks always look
                    // at the first line not yet used.
                    var idxCtrl = 1;
                    // Every occurrence of the keyword is removed ignoring case, then blanks are
                    // trimmed, e.g. "  address <ip>" becomes "<ip>".
                    var address = networkConfContent[idx + idxCtrl++].Replace(_ifaceAddressValue, String.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                    var netmask = networkConfContent[idx + idxCtrl++].Replace(_ifaceNetmaskValue, String.Empty, StringComparison.OrdinalIgnoreCase).Trim();

                    result.IpAdresse = address;
                    result.Netzmaske = netmask;

                    // The gateway is optional: if the next line does not contain "gateway",
                    // idxCtrl stays put and that same line is tested for mtu below.
                    if (idx + idxCtrl < networkConfContent.Count && networkConfContent[idx + idxCtrl].Contains(_ifaceGatewayValue, StringComparison.OrdinalIgnoreCase))
                    {
                        var gateway = networkConfContent[idx + idxCtrl++].Replace(_ifaceGatewayValue, String.Empty, StringComparison.OrdinalIgnoreCase).Trim();
                        result.Gateway = gateway;
                    }

                    // Stays true unless an mtu line directly follows and parses.
                    result.UseDefaultMtuSize = true;
                    if (idx+ idxCtrl < networkConfContent.Count)
                    {
                        // Trace for auto, iface, address, netmask, gateway, "mtu 1400": idxCtrl
                        // reaches 4 after the gateway, so idx + 4 is parsed to 1400 and
                        // UseDefaultMtuSize becomes false; without a gateway the mtu line is found
                        // at idx + 3.
                        if (networkConfContent[idx + idxCtrl].Contains(_ifaceMtuValue, StringComparison.OrdinalIgnoreCase))
                        {
                            _logger.LORVENIADebug("NetworkLinuxRepository.Get MtuSize found for InterfaceId '{0}' NetworkIfaceValue '{1}'", networkInterfaceId, result.NetworkIfaceValue.ToString());
                            if (Int32.TryParse(networkConfContent[idx + idxCtrl].Replace(_ifaceMtuValue, String.Empty, StringComparison.OrdinalIgnoreCase).Trim(), out var mtuSize))
                            {
                                result.MtuSize = mtuSize;
                                result.UseDefaultMtuSize = false;
                            }
                            else
                            {
                                // MtuSize stays unset here, so the default is filled in further
                                // down.
                                _logger.LORVENIAError("Error parse MtuSize from conf");
                            }
                        }
                    }
                }
                else if (networkInterfaceValue == EnumNetworkIfaceValues.Dhcp)
                {
                    // AddSection writes no mtu line for DHCP, so the size comes only from the file
                    // written by UpdateMtuInterfaceFile.
                    result.UseDefaultMtuSize = true;
                    // Null when the file is missing or unreadable; an id that would leave the MTU
                    // directory throws from GetMtuInterfaceFilePath and ends in the outer catch.
                    var mtuSizeFileContent = ReadMtuInterfaceFile(result);
                    if (!string.IsNullOrWhiteSpace(mtuSizeFileContent))
                    {
                        // Int32.TryParse allows surrounding whitespace, so a trailing newline in
                        // the file still parses.
                        if (Int32.TryParse(mtuSizeFileContent, out var mtuSize))
                        {
                            result.MtuSize = mtuSize;
                            result.UseDefaultMtuSize = false;
                            _logger.LORVENIADebug("NetworkLinuxRepository.Get MtuSize InterfaceId '{0}' NetworkIfaceValue '{1}' MtuSize from file", networkInterfaceId, result.NetworkIfaceValue.ToString(), mtuSize.ToString());
                        }
                        else
                        {
                            _logger.LORVENIAError("Error parse MtuSize from file");
                        }
                    }
                }

                // Also covers methods other than Static and Dhcp and failed parses; stays null
                // when the repository knows no default for this interface.
                if (!result.MtuSize.HasValue)
                {
                   result.MtuSize = GetDefaultMtuSizeValue(networkInterfaceId);
                }

                _logger.LORVENIADebug("NetworkLinuxRepository.Get InterfaceId '{0}' NetworkIfaceValue '{1}' IP '{2}' Netmask '{3}' Gateway '{4}' MtuSize '{5}'", networkInterfaceId, result.NetworkIfaceValue.ToString(), result.IpAdresse, result.Netzmaske, result.Gateway, result.MtuSize.HasValue ? result.MtuSize.Value.ToString() : null);
                return result;
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("NetworkLinuxRepository.Get '{0}'", exc, networkInterfaceId);
            }

            return null;
        }

        /// <summary>
        /// Reduces "iface &lt;id&gt; inet &lt;method&gt;" to the method and capitalizes its first
        /// letter, because Enum.TryParse is called without ignoreCase, e.g. "dhcp" becomes "Dhcp"
        /// and "static" becomes "Static"; the remaining letters are kept as written.
        /// </summary>
        private EnumNetworkIfaceValues GetNetworkIfaceValue(string content, string networkInterfaceId)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                throw new ArgumentNullException(nameof(content));
            }

            if (string.IsNullOrWhiteSpace(networkInterfaceId))
            {
                throw new ArgumentNullException(nameof(networkInterfaceId));
            }

            // Compares ignoring case, unlike the case-sensitive match in the callers, so a line
            // they matched always passes here.
            if (content.IndexOf(_ifaceIfaceValue + " " + networkInterfaceId, StringComparison.OrdinalIgnoreCase) < 0)
            {
                _logger.LORVENIAError("NetworkLinuxRepository NetworkInterface not found '{0}'", null, content);
                return EnumNetworkIfaceValues.None;
            }

            // Formatiert darstellen: eth0 inet dhcp statt: iface eth0 inet dhcp
            var strShortNetworkInterfaceValue = content.Replace(_ifaceIfaceValue + " " + networkInterfaceId + " inet", String.Empty, StringComparison.OrdinalIgnoreCase).Trim();
            // An iface line with no method after "inet" maps to None.
            if (strShortNetworkInterfaceValue.Length <= 0)
            {
                return EnumNetworkIfaceValues.None;
            }

            // In Enum umwandeln
            if (strShortNetworkInterfaceValue.Length == 1)
            {
                strShortNetworkInterfaceValue = char.ToUpper(strShortNetworkInterfaceValue[0]).ToString();
            }
            else
            {
                strShortNetworkInterfaceValue = char.ToUpper(strShortNetworkInterfaceValue[0]) + (strShortNetworkInterfaceValue.Substring(1)).ToString();
            }

            // enum parsen
            if (!Enum.TryParse(strShortNetworkInterfaceValue, out EnumNetworkIfaceValues networkInterfaceValue))
            {
                _logger.LORVENIAError("NetworkLinuxRepository Error parse NetworkInterfaceValue '{0}'", null, strShortNetworkInterfaceValue);
                return EnumNetworkIfaceValues.None;
            }

            return networkInterfaceValue;
        }

        /// <summary>
        /// All validation runs before the try block, so invalid input throws to the caller, while
        /// failures while reading or writing files are logged and returned as false.
        /// </summary>
        private bool EditNetworkSettings(NetworkV4Entry editNetworkV4Entry)
        {
            if (editNetworkV4Entry == null)
            {
                throw new ArgumentNullException(nameof(editNetworkV4Entry));
            }

            if (string.IsNullOrWhiteSpace(editNetworkV4Entry.IdInterface))
            {
                throw new ArgumentNullException(nameof(editNetworkV4Entry.IdInterface));
            }

            // Only enabled non-DHCP entries need an address and netmask; for others AddSection
            // simply leaves out the empty lines.
            if ((editNetworkV4Entry.NetworkIfaceValue != EnumNetworkIfaceValues.Dhcp) && editNetworkV4Entry.IsEnabled)
            {
                // IP Configuration not required if Iface adapter disabled.
                if (string.IsNullOrWhiteSpace(editNetworkV4Entry.IpAdresse))
                {
                    throw new ArgumentNullException(nameof(editNetworkV4Entry.IpAdresse));
                }
                if (string.IsNullOrWhiteSpace(editNetworkV4Entry.Netzmaske))
                {
                    throw new ArgumentNullException(nameof(editNetworkV4Entry.Netzmaske));
                }
            }

            // Each value is written as one line, so an embedded CR or LF would split it into extra
            // lines that the parsers would read as further entries.
            if (ContainsLineBreak(editNetworkV4Entry.IdInterface))
            {
                throw new ArgumentException("invalid value IdInterface", nameof(editNetworkV4Entry.IdInterface));
            }
            if (ContainsLineBreak(editNetworkV4Entry.IpAdresse))
            {
                throw new ArgumentException("invalid value IpAdresse", nameof(editNetworkV4Entry.IpAdresse));
            }
            if (ContainsLineBreak(editNetworkV4Entry.Netzmaske))
            {
                throw new ArgumentException("invalid value Netzmaske", nameof(editNetworkV4Entry.Netzmaske));
            }
            if (ContainsLineBreak(editNetworkV4Entry.Gateway))
            {
                throw new ArgumentException("invalid value Gateway", nameof(editNetworkV4Entry.Gateway));
            }

            // validates that the interface file stays inside the mtu directory
            GetMtuInterfaceFilePath(editNetworkV4Entry.IdInterface);

            // ValidateMtuSize throws on every failure itself, and this check turns any false
            // result into an exception as well.
            if (!ValidateMtuSize(editNetworkV4Entry))
            {
                throw new ArgumentException("invalid value MtuSize");
            }

            try
            {
                //get networkInterfaceId from parameter without any whitespaces
                editNetworkV4Entry.IdInterface = editNetworkV4Entry.IdInterface.Trim();

                var outputNetworkFileContent = new List<string>();
                var networkConfContent = ReadNetworkInterfaceFile();
                // sectionFound is true while the scan is inside this interface's section;
                // writeSection makes the new section appear only once.
                var sectionFound = false;
                var writeSection = false;

                foreach (var content in networkConfContent)
                {
                    // search for section in file
                    if ((content.Trim() + " ").StartsWith(CreateAutoEntry(editNetworkV4Entry) + " "))
                    {
                        sectionFound = true;
                    }
                    else if (sectionFound && content.TrimStart().StartsWith(_ifaceAutoValue))   // next section
                    {
                        sectionFound = false;
                    }

                    if (sectionFound)
                    {
                        // found
                        // -> add a new section with new entries
                        // -> remove old section data
                        if (!writeSection)
                        {
                            // The new section takes the place of the old auto line, which is
                            // skipped by the continue.
                            AddSection(editNetworkV4Entry, outputNetworkFileContent);
                            writeSection = true;
                            _logger.LORVENIADebug("EditNetworkSettings for Interface '{0}' auto-entry found. DHCPEnabled={1}",
                                editNetworkV4Entry.IdInterface, (editNetworkV4Entry.NetworkIfaceValue == EnumNetworkIfaceValues.Dhcp).ToString());
                            continue;
                        }
                        else
                        {
                            // remove old section
                            if (content.TrimStart().StartsWith(_ifaceIfaceValue) ||
                                content.TrimStart().StartsWith(_ifaceAddressValue) ||
                                content.TrimStart().StartsWith(_ifaceNetmaskValue) ||
                                content.TrimStart().StartsWith(_ifaceGatewayValue) ||
                                content.TrimStart().StartsWith(_ifaceHostnameValue) ||
                                content.TrimStart().StartsWith(_ifaceMtuValue))
                            {
                                _logger.LORVENIADebug("EditNetworkSettings for Interface '{0}' Section completed. RemoveEntry '{1}'.", editNetworkV4Entry.IdInterface, content);
                                continue; // this line will not be added -> removed
                            }
                        }
                    }

                    // currently not in section add read content
                    outputNetworkFileContent.Add(content);
                }

                // An interface without a section is appended at the end of the file.
                if (!writeSection)
                {
                    // if no auto-entry found -> add at the end
                    AddSection(editNetworkV4Entry, outputNetworkFileContent);
                    _logger.LORVENIADebug("EditNetworkSettings for Interface '{0}' auto-entry NOT found. auto-entry added. DHCPEnabled={1}",
                        editNetworkV4Entry.IdInterface, (editNetworkV4Entry.NetworkIfaceValue == EnumNetworkIfaceValues.Dhcp).ToString());
                }

                // Order: the configuration file first, then the MTU file, then the default MTU; if
                // a later step throws, the earlier files stay written, but the method still
                // returns false.
                WriteNetworkInterfaceFile(outputNetworkFileContent);
                UpdateMtuInterfaceFile(editNetworkV4Entry);

                // Throws when no default MTU is known; the catch below turns that into false.
                SetMtuSizeToDefaultIfRequired(editNetworkV4Entry);

                return true;
            }
            catch (Exception ex)
            {
                _logger.FatalFormat("Can´t write networksettings. {0}", ex);
            }

            return false;
        }

        /// <summary>
        /// Serves both as the search key in EditNetworkSettings and as the section's first line,
        /// e.g. "auto eth0".
        /// </summary>
        private string CreateAutoEntry(NetworkV4Entry editNetworkV4Entry)
        {
            return _ifaceAutoValue + " " + editNetworkV4Entry.IdInterface;
        }

        /// <summary>
        /// Lower-cases the enum name, e.g. Static gives "iface eth0 inet static", which
        /// GetNetworkIfaceValue turns back into Static.
        /// </summary>
        private string CreateIfaceV4Entry(NetworkV4Entry editNetworkV4Entry)
        {
            var strInterface = editNetworkV4Entry.NetworkIfaceValue.ToString().ToLower();
            return $"{_ifaceIfaceValue} {editNetworkV4Entry.IdInterface} inet {strInterface}";
        }

        private string CreateAddressEntry(NetworkV4Entry editNetworkV4Entry)
        {
            return _ifaceAddressValue + " " + editNetworkV4Entry.IpAdresse;
        }

        private string CreateNetmaskEntry(NetworkV4Entry editNetworkV4Entry)
        {
            return _ifaceNetmaskValue + " " + editNetworkV4Entry.Netzmaske;
        }

        private string CreateGatewayEntry(NetworkV4Entry editNetworkV4Entry)
        {
            return _ifaceGatewayValue + " " + editNetworkV4Entry.Gateway;
        }

        private string CreateHostnameEntry(string hostname)
        {
            return _ifaceHostnameValue + " " + hostname;
        }

        private string CreateMtuEntry(int mtuSize)
        {
            return $"{_ifaceMtuValue} {mtuSize}";
        }

        /// <summary>
        /// The line order matters to Get, which reads the address and netmask by position right
        /// after iface; a full static section is auto, iface, address, netmask, gateway, mtu.
        /// </summary>
        private void AddSection(NetworkV4Entry editNetworkV4Entry, List<string> outputNetworkFileContent)
        {
            outputNetworkFileContent.Add(CreateAutoEntry(editNetworkV4Entry));     //auto entry

            outputNetworkFileContent.Add(CreateIfaceV4Entry(editNetworkV4Entry));     //iface entry

            if (editNetworkV4Entry.NetworkIfaceValue != EnumNetworkIfaceValues.Dhcp)
            {
                if (!string.IsNullOrWhiteSpace(editNetworkV4Entry.IpAdresse))
                {
                    outputNetworkFileContent.Add(CreateAddressEntry(editNetworkV4Entry)); //ip address entry
                }

                if (!string.IsNullOrWhiteSpace(editNetworkV4Entry.Netzmaske))
                {
                    outputNetworkFileContent.Add(CreateNetmaskEntry(editNetworkV4Entry)); //netmask Entry
                }

                if (!string.IsNullOrWhiteSpace(editNetworkV4Entry.Gateway))
                {
                    outputNetworkFileContent.Add(CreateGatewayEntry(editNetworkV4Entry)); //gateway entry
                }

                if (!editNetworkV4Entry.UseDefaultMtuSize)
                {
                    // MtuSize has a value here because ValidateMtuSize throws when a non-default
                    // entry lacks one.
                    outputNetworkFileContent.Add(CreateMtuEntry(editNetworkV4Entry.MtuSize.Value));
                }

            }
            else
            {
                // Dhcp: hostname now in network.conf
                var hostname = editNetworkV4Entry.Hostname ?? _HostnameService.Get()?.Hostname;
                // The hostname is the entry's own or, if null, the one from the hostname service;
                // it is left out when both are empty.
                if (!string.IsNullOrWhiteSpace(hostname))
                {
                    outputNetworkFileContent.Add(CreateHostnameEntry(hostname));
                }
            }

        }

        /// <summary>
        /// Null counts as having no line break, so optional values such as Gateway pass.
        /// </summary>
        private static bool ContainsLineBreak(string value)
        {
            return value != null && value.IndexOfAny(new[] { '\r', '\n' }) >= 0;
        }

        /// <summary>
        /// Builds mtu/&lt;id&gt;.conf and rejects any id whose resolved file would not sit directly
        /// in the MTU directory, e.g. "eth0" passes, while "../x" resolves one level up and "a/b"
        /// resolves into mtu/a, so both throw.
        /// </summary>
        private string GetMtuInterfaceFilePath(string idInterface)
        {
            var mtuInterfaceFilePath = Path.Combine(_MtuInterfaceDirectoryPath, string.Format(_MtuInterfaceFileNamePattern, idInterface.Trim()));
            // Trimming the separator lets a configured path ending in a slash compare equal to
            // GetDirectoryName output, which has none.
            var baseDirectory = Path.TrimEndingDirectorySeparator(Path.GetFullPath(_MtuInterfaceDirectoryPath));
            var fileDirectory = Path.GetDirectoryName(Path.GetFullPath(mtuInterfaceFilePath));
            if (!string.Equals(fileDirectory, baseDirectory, StringComparison.Ordinal))
            {
                throw new ArgumentException("invalid value IdInterface", nameof(idInterface));
            }

            return mtuInterfaceFilePath;
        }

        /// <summary>
        /// Deletes the old file first, so switching to static or to the default MTU leaves no stale
        /// size behind; a failed delete is only logged.
        /// </summary>
        private void UpdateMtuInterfaceFile(NetworkV4Entry editNetworkV4Entry)
        {
            var mtuInterfaceFilePath = GetMtuInterfaceFilePath(editNetworkV4Entry.IdInterface);

            // always delete file
            try
            {
                if (File.Exists(mtuInterfaceFilePath))
                {
                    File.Delete(mtuInterfaceFilePath);
                    _logger.LORVENIATraceFormat("UpdateMtuInterfaceFile File '{0}' deleted", mtuInterfaceFilePath);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("UpdateMtuInterfaceFile Delete '{0}'", ex, mtuInterfaceFilePath);
            }

            // Only DHCP entries with a custom size get a file; static sizes live in the
            // configuration file's mtu line.
            if (editNetworkV4Entry.NetworkIfaceValue != EnumNetworkIfaceValues.Dhcp)
            {
                return;
            }

            if (editNetworkV4Entry.UseDefaultMtuSize)
            {
                return;
            }

            if (!Directory.Exists(_MtuInterfaceDirectoryPath))
            {
                Directory.CreateDirectory(_MtuInterfaceDirectoryPath);
            }

            _logger.LORVENIATraceFormat("UpdateMtuInterfaceFile write File '{0}' MtuSize '{1}' ...", mtuInterfaceFilePath, editNetworkV4Entry.MtuSize.Value.ToString());
            // Written as a bare number, e.g. "1400", which Get parses back with Int32.TryParse.
            File.WriteAllText(mtuInterfaceFilePath, editNetworkV4Entry.MtuSize.Value.ToString());
            _logger.LORVENIATraceFormat("UpdateMtuInterfaceFile File '{0}' written", mtuInterfaceFilePath);
        }

        /// <summary>
        /// Null for non-DHCP entries, a missing file or a read error; the path check runs outside
        /// the try, so an invalid id throws to the caller.
        /// </summary>
        private string ReadMtuInterfaceFile(NetworkV4Entry editNetworkV4Entry)
        {
            if (editNetworkV4Entry.NetworkIfaceValue != EnumNetworkIfaceValues.Dhcp)
            {
                return null;
            }

            var mtuInterfaceFilePath = GetMtuInterfaceFilePath(editNetworkV4Entry.IdInterface);

            try
            {
                if (!File.Exists(mtuInterfaceFilePath))
                {
                    _logger.LORVENIADebug("ReadMtuInterfaceFile File '{0}' not found", mtuInterfaceFilePath);
                    return null;
                }

                _logger.LORVENIATraceFormat("ReadMtuInterfaceFile File '{0}' ...", mtuInterfaceFilePath);
                var result = File.ReadAllText(mtuInterfaceFilePath);
                _logger.LORVENIATraceFormat("ReadMtuInterfaceFile '{0}' Content '{1}'", mtuInterfaceFilePath, result);
                return result;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("ReadMtuInterfaceFile  '{0}'", ex, mtuInterfaceFilePath);
            }
            return null;
        }

        /// <summary>
        /// The bounds are inclusive and come from the repository per interface, e.g. with
        /// MinimumMtuSize 1000 and MaximumMtuSize 2000, 2000 passes and 2001 throws; entries that
        /// use the default are not checked.
        /// </summary>
        private bool ValidateMtuSize(NetworkV4Entry editNetworkV4Entry)
        {
            if (editNetworkV4Entry.UseDefaultMtuSize)
            {
                return true;
            }

            if (!editNetworkV4Entry.MtuSize.HasValue)
            {
                throw new ArgumentNullException(nameof(editNetworkV4Entry.MtuSize));
            }

            var networkMtuDefinitionModel = _SysScriptRepository.GetNetworkDefaultMtu(editNetworkV4Entry.IdInterface);
            if (networkMtuDefinitionModel == null)
            {
                throw new ArgumentNullException(nameof(networkMtuDefinitionModel));
            }

            if ((editNetworkV4Entry.MtuSize.Value < networkMtuDefinitionModel.MinimumMtuSize) ||
                (editNetworkV4Entry.MtuSize.Value > networkMtuDefinitionModel.MaximumMtuSize))
            {
                throw new ArgumentOutOfRangeException($"Invalid MtuSize. Must be between {networkMtuDefinitionModel.MinimumMtuSize} and {networkMtuDefinitionModel.MaximumMtuSize}");
            }

            return true;
        }

        /// <summary>
        /// Null when the repository has no definition for the interface.
        /// </summary>
        private int? GetDefaultMtuSizeValue(string interfaceName)
        {
            var networkMtuDefinitionModel = _SysScriptRepository.GetNetworkDefaultMtu(interfaceName);
            return networkMtuDefinitionModel?.DefaultMtuSize;
        }

        /// <summary>
        /// Applies the interface default through the repository only for default-MTU entries; a
        /// custom size is applied only through the configuration file or the MTU file.
        /// </summary>
        private void SetMtuSizeToDefaultIfRequired(NetworkV4Entry editNetworkV4Entry)
        {
            _logger.LORVENIADebug("SetMtuSizeToDefaultIfRequired InterfaceId '{0}' UseDefaultMtuSize '{1}' ...", editNetworkV4Entry.IdInterface, editNetworkV4Entry.UseDefaultMtuSize.ToString());

            if (!editNetworkV4Entry.UseDefaultMtuSize)
            {
                return;
            }

            var defaultMtuSize = GetDefaultMtuSizeValue(editNetworkV4Entry.IdInterface);
            if (!defaultMtuSize.HasValue)
            {
                throw new ArgumentNullException(nameof(defaultMtuSize));
            }

            _logger.LORVENIADebug("SetMtuSizeToDefaultIfRequired InterfaceId '{0}' MtuSize '{1}' ...",
                editNetworkV4Entry.IdInterface, defaultMtuSize.Value.ToString());

            _SysScriptRepository.SetNetworkDefaultMtu(editNetworkV4Entry.IdInterface, defaultMtuSize.Value);

            _logger.LORVENIADebug("SetMtuSizeToDefaultIfRequired InterfaceId '{0}' MtuSize '{1}' succeeded",
                editNetworkV4Entry.IdInterface, defaultMtuSize.Value.ToString());

        }

        #endregion
    }
}
