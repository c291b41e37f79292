/*
 * Gives a merged view of the device's network interfaces and applies edits to them. Live values
 * such as status, addresses and gateways come from System.Net.NetworkInformation. Where stored
 * settings exist, the repository entry, the nameserver service and the WPA supplicant file
 * override those live values. Edits are validated, written to those stores and then applied by
 * restarting the interface through the system script repository. The static interface names decide
 * which interfaces are read-only, which is always enabled, and the LAN/WLAN/cellular priority for
 * the active connection.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using AutoMapper;
using RENBETIX.Core.BusinessLayer.Validation;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// The network interfaces of the device: their state as the system reports it, their settings in
    /// the network configuration file, the DNS servers, the host name and the internet check.
    /// </summary>
    public class NetworkService : INetworkService
    {
        /// <summary>
        /// These names are compared case-sensitively in CreateModel but case-insensitively in
        /// GetByName.
        /// </summary>
        public static readonly string MainInterfaceName = "eth0";
        public static readonly string WlanInterfaceName = "wlan0";
        public static readonly string VpnTunnelInterfaceName = "tun0";
        public static readonly string MobileInterfaceName = "ppp0";
        /// <summary>
        /// Name of the pseudo interface the network monitor shows for the internet connection.
        /// </summary>
        public static readonly string InternetInterfaceName = "Internet";

        /// <summary>
        /// The address the main interface falls back to when DHCP gives none.
        /// </summary>
        public static readonly string FallbackIpAddress = "192.168.100.100";
        public static readonly string FallbackNetmask = "255.255.255.0";

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private readonly INetworkRepository _NetworkRepository;
        private readonly INameserverService _NameserverService;
        private readonly IWpaSupplicantLinuxRepository _WpaSupplicantRepository;
        private readonly ISysScriptRepository _SysScriptRepository;
        private readonly IWirelessLanHardwareService _WirelessLanHardwareService;
        private readonly IMobilfunkHardwareService _MobilfunkHardwareService;
        private readonly IMapper _Mapper;

        /// <summary>
        /// The rules of NetworkV4Model_MetaData: a static interface needs an address in IPv4 form and a netmask.
        /// </summary>
        private readonly BusinessLayerValidation _Validation = new BusinessLayerValidation
        {
            OnIsRequiredRENBETIX = (pi, ra, m) => !((NetworkV4Model)m).IsDhcp && string.IsNullOrWhiteSpace((string)pi.GetValue(m)),
            OnCheckFormatRENBETIX = (pi, fa, m) => ((NetworkV4Model)m).IsDhcp
                || (IPAddress.TryParse((string)pi.GetValue(m), out var ip) && ip.AddressFamily == AddressFamily.InterNetwork && ip.ToString() == (string)pi.GetValue(m)),
        };

        public NetworkService(INetworkRepository networkRepository, INameserverService nameserverService,
            IWpaSupplicantLinuxRepository wpaSupplicantRepository, ISysScriptRepository sysScriptRepository,
            IWirelessLanHardwareService wirelessLanHardwareService, IMobilfunkHardwareService mobilfunkHardwareService, IMapper mapper)
        {
            _NetworkRepository = networkRepository ?? throw new ArgumentNullException(nameof(networkRepository));
            _NameserverService = nameserverService ?? throw new ArgumentNullException(nameof(nameserverService));
            _WpaSupplicantRepository = wpaSupplicantRepository ?? throw new ArgumentNullException(nameof(wpaSupplicantRepository));
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
            _WirelessLanHardwareService = wirelessLanHardwareService ?? throw new ArgumentNullException(nameof(wirelessLanHardwareService));
            _MobilfunkHardwareService = mobilfunkHardwareService ?? throw new ArgumentNullException(nameof(mobilfunkHardwareService));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public bool FactoryResetNameserverSettings() => _NameserverService.FactoryReset();

        public bool FactoryResetNetworkSettings() => _NetworkRepository.FactoryReset();

        public bool FactoryResetWpaSupplicantSettings() => _WpaSupplicantRepository.FactoryReset();

        /// <summary>
        /// A null or blank name restarts all interfaces; otherwise only the named one.
        /// </summary>
        public bool Restart(string? interfaceName = null)
        {
            _logger.LORVENIAInfo("NetworkService.Restart Interface '{0}' ...", interfaceName ?? "all");
            return string.IsNullOrWhiteSpace(interfaceName) ? _SysScriptRepository.RestartNetworkAll() : _SysScriptRepository.RestartNetwork(interfaceName);
        }

        /// <summary>
        /// Every non-loopback interface the OS reports is included, whether or not it has a stored
        /// entry.
        /// </summary>
        public NetworkV4Model[] GetAll()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(CreateModel)
                .ToArray();
        }

        /// <summary>
        /// Matches names ignoring case and returns the first hit, or null when the OS has no such
        /// interface.
        /// </summary>
        public NetworkV4Model GetByName(string interfaceName)
        {
            if (string.IsNullOrWhiteSpace(interfaceName)) throw new ArgumentNullException(nameof(interfaceName));

            var networkInterface = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.Name.Equals(interfaceName, StringComparison.OrdinalIgnoreCase));
            return networkInterface == null ? null : CreateModel(networkInterface);
        }

        /// <summary>
        /// The first interface that is up, in the order LAN, WLAN, cellular.
        /// </summary>
        public NetworkV4Model GetActiveNetworkV4Model()
        {
            // Select is lazy, so lookup stops at the first interface that is up. For example, with
            // eth0 down and wlan0 up, wlan0 is returned even if ppp0 is also up. The result is
            // null when none is up.
            return new[] { MainInterfaceName, WlanInterfaceName, MobileInterfaceName }
                .Select(GetByName)
                .FirstOrDefault(n => n != null && n.OperationalStatus == OperationalStatus.Up);
        }

        /// <summary>
        /// Hardware availability and whether the connection is switched on are queried separately,
        /// so hardware can be present but inactive.
        /// </summary>
        public NetworkInfoModel GetNetworkInfo()
        {
            return new NetworkInfoModel
            {
                IsWlanHwAvailable = _WirelessLanHardwareService.IsHardwareAvailable(),
                IsMobileHwAvailable = _MobilfunkHardwareService.IsHardwareAvailable(),
                IsWlanActive = _WirelessLanHardwareService.IsConnectionEnabled(),
                IsMobileActive = _MobilfunkHardwareService.IsConnectionEnabled(),
            };
        }

        /// <summary>
        /// Writes the interface's settings, its WLAN and its DNS server and restarts the interface.
        /// </summary>
        public bool EditNetworkSettings(NetworkV4Model networkV4Model)
        {
            // A null model or a blank interface name throws here, naming the model.
            if (string.IsNullOrWhiteSpace(networkV4Model?.InterfaceName)) throw new ArgumentNullException(nameof(networkV4Model));
            // The rules above run before anything is written; with IsDhcp set, the address fields
            // pass unchecked.
            _Validation.ValidateModel(networkV4Model);
            // The WLAN settings are written first and stay written even when the entry edit below
            // returns null.
            if (networkV4Model.WpaSupplicantModel != null)
            {
                _WpaSupplicantRepository.Edit(_Mapper.Map<WpaSupplicantEntry>(networkV4Model.WpaSupplicantModel));
            }

            // IsAlwaysEnabled forces the interface on, so eth0 cannot be stored disabled. DHCP
            // clears the static address, netmask and gateway to null so no stale static values
            // remain in the entry.
            var entry = new NetworkV4Entry
            {
                IdInterface = networkV4Model.InterfaceName,
                IsEnabled = networkV4Model.IsEnabled || networkV4Model.IsAlwaysEnabled,
                NetworkIfaceValue = networkV4Model.IsDhcp ? EnumNetworkIfaceValues.Dhcp : EnumNetworkIfaceValues.Static,
                IpAdresse = networkV4Model.IsDhcp ? null : networkV4Model.IpAdresse,
                Netzmaske = networkV4Model.IsDhcp ? null : networkV4Model.Netzmaske,
                Gateway = networkV4Model.IsDhcp ? null : networkV4Model.Gateway,
                MtuSize = networkV4Model.MtuSize,
                UseDefaultMtuSize = networkV4Model.UseDefaultMtuSize,
            };

            // A null result from Edit means the write failed; DNS and restart are then skipped.
            if (_NetworkRepository.Edit(entry) == null)
            {
                return false;
            }

            // The interface's DNS entries are always cleared first. Only a static setup with a DNS
            // server gets one new entry, at position 0, so switching to DHCP removes the stored
            // server.
            _NameserverService.DeleteAll(networkV4Model.InterfaceName);
            if (!networkV4Model.IsDhcp && !string.IsNullOrWhiteSpace(networkV4Model.DnsServer))
            {
                _NameserverService.Add(new NameserverModel { NameServer = networkV4Model.DnsServer, Position = 0, Description = networkV4Model.InterfaceName });
            }

            // The method's result is the restart's result once the writes succeed.
            return Restart(networkV4Model.InterfaceName);
        }

        /// <summary>
        /// Writes a static eth0 entry with no gateway or MTU. The interface is not restarted, so
        /// the change applies on the next restart.
        /// </summary>
        public bool SetLanSettingsToFallbackIpAddress()
        {
            _logger.LORVENIAWarn("NetworkService: '{0}' falls back to '{1}'", MainInterfaceName, FallbackIpAddress);
            var entry = new NetworkV4Entry
            {
                IdInterface = MainInterfaceName,
                IsEnabled = true,
                NetworkIfaceValue = EnumNetworkIfaceValues.Static,
                IpAdresse = FallbackIpAddress,
                Netzmaske = FallbackNetmask,
            };
            return _NetworkRepository.Edit(entry) != null;
        }

        /// <summary>
        /// Resolves the host (by default the one of the AppSettings 'DefaultIdmServiceUrl') and pings it.
        /// </summary>
        public NetworkCheckModel CheckInternetConnection(string? hostname = null, bool executePing = true)
        {
            var result = new NetworkCheckModel();
            // Only null triggers the configured default; an explicit blank string reaches the
            // check below and returns "No host to check".
            hostname ??= GetDefaultCheckHostname();
            if (string.IsNullOrWhiteSpace(hostname))
            {
                result.Message = "No host to check";
                return result;
            }

            try
            {
                var addresses = Dns.GetHostAddresses(hostname);
                // DNS counts as working when at least one address resolves; only the first
                // resolved address is pinged below.
                result.IsDnsResolveOk = addresses.Length > 0;
                if (executePing && result.IsDnsResolveOk)
                {
                    using var ping = new Ping();
                    // The ping waits up to 3000 ms; any status other than Success counts as
                    // failed.
                    result.IsPingOk = ping.Send(addresses[0], 3000).Status == IPStatus.Success;
                }
                // For example, "host: DNS ok, Ping failed"; the ping part is left out when
                // executePing is false.
                result.Message = $"{hostname}: DNS {(result.IsDnsResolveOk ? "ok" : "failed")}" + (executePing ? $", Ping {(result.IsPingOk ? "ok" : "failed")}" : string.Empty);
            }
            catch (Exception ex) when (ex is SocketException || ex is PingException || ex is ArgumentException)
            {
                // Only socket, ping and argument exceptions become a message here; any other
                // exception propagates.
                result.Message = $"{hostname}: {ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// Rewrites the main interface's entry, which carries the host name, and restarts it.
        /// </summary>
        public bool UpdateHostname(string hostname)
        {
            // The host name lives in eth0's stored entry, so without that entry nothing is written
            // and false is returned.
            if (string.IsNullOrWhiteSpace(hostname)) throw new ArgumentNullException(nameof(hostname));

            var entry = _NetworkRepository.Get(MainInterfaceName);
            if (entry == null)
            {
                return false;
            }

            entry.IsEnabled = true;
            entry.Hostname = hostname;
            // The restart runs only when the edit succeeded, because && stops at the first false.
            return _NetworkRepository.Edit(entry) != null && Restart(MainInterfaceName);
        }

        /// <summary>
        /// Builds the model from live OS values, keeping only IPv4 addresses. tun0 and ppp0 are
        /// marked read-only and eth0 is marked always enabled. Stored settings then override the
        /// live values where they exist.
        /// </summary>
        private NetworkV4Model CreateModel(NetworkInterface networkInterface)
        {
            var properties = networkInterface.GetIPProperties();
            var name = networkInterface.Name;
            var model = new NetworkV4Model
            {
                InterfaceName = name,
                OperationalStatus = networkInterface.OperationalStatus,
                IsActive = networkInterface.OperationalStatus == OperationalStatus.Up,
                PhysicalAddress = networkInterface.GetPhysicalAddress(),
                Gateways = properties.GatewayAddresses.Select(g => g.Address).Where(a => a.AddressFamily == AddressFamily.InterNetwork).ToArray(),
                DnsServers = properties.DnsAddresses.Where(a => a.AddressFamily == AddressFamily.InterNetwork).ToArray(),
                IPAddressInformations = properties.UnicastAddresses
                    .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => new NetworkV4IPAddressInformationModel { IpAddress = a.Address, Netmask = a.IPv4Mask })
                    .ToArray(),
                IsReadonly = name == VpnTunnelInterfaceName || name == MobileInterfaceName,
                IsAlwaysEnabled = name == MainInterfaceName,
            };

            NetworkV4Entry entry = null;
            try
            {
                // Repository or WPA read failures are logged and leave entry null, so the model
                // falls back to live values instead of failing.
                entry = _NetworkRepository.Get(name);
                if (name == WlanInterfaceName) model.WpaSupplicantModel = _Mapper.Map<WpaSupplicantModel>(_WpaSupplicantRepository.Get());
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("NetworkService.CreateModel '{0}'", ex, name);
            }

            // With no stored entry, enabled means currently up and IsDhcp is false.
            model.IsEnabled = entry?.IsEnabled ?? model.IsActive;
            model.IsDhcp = entry?.NetworkIfaceValue == EnumNetworkIfaceValues.Dhcp;
            model.IpAdresse = entry?.IpAdresse ?? model.FirstIpAddress;
            model.Netzmaske = entry?.Netzmaske ?? model.FirstSubnet;
            model.Gateway = entry?.Gateway ?? model.FirstGateway;
            // This nameserver lookup is outside the try, so its exceptions reach the caller;
            // without a stored server, the first live IPv4 DNS server is used.
            model.DnsServer = _NameserverService.GetFirst(name)?.NameServer ?? model.FirstDnsServer;
            model.MtuSize = entry?.MtuSize;
            // With no entry, MtuSize is null and the default MTU is assumed.
            model.UseDefaultMtuSize = entry?.UseDefaultMtuSize ?? true;
            return model;
        }

        private static string? GetDefaultCheckHostname()
        {
            var url = ConfigHelper.GetConfigValue("DefaultIdmServiceUrl", "AppSettings");
            // Only the host part of an absolute URL is used; a missing or relative value gives
            // null, which leads to "No host to check".
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host : null;
        }
    }
}
