using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{

	/// <summary>Model class for IPV4 network configurations.</summary>
	[MetadataTypeRENBETIX(typeof(NetworkV4Model_MetaData))]
	public class NetworkV4Model
	{

		/// <summary>Is active and connected</summary>
		public bool IsActive { get; set; }

		/// <summary>Is a dhcp</summary>
		public bool IsDhcp { get; set; }

		/// <summary>Gateways</summary>
		[JsonIgnore]
		public IPAddress[] Gateways { get; set; }

		/// <summary>IP Addresses</summary>
		[JsonIgnore]
		public NetworkV4IPAddressInformationModel[] IPAddressInformations { get; set; }

		/// <summary>DNS Servers</summary>
		[JsonIgnore]
		public IPAddress[] DnsServers { get; set; }

		/// <summary>HardwareAddress</summary>
		public PhysicalAddress PhysicalAddress { get; set; }

		/// <summary>Networkcard interface name</summary>
		public string InterfaceName { get; set; }

		/// <summary>OperationalStatus</summary>
		public OperationalStatus OperationalStatus { get; set; }

		/// <summary>read only property based on system information</summary>
		public bool IsReadonly { get; set; }

		/// <summary>Enable Network Card</summary>
		public bool IsEnabled { get; set; }

		/// <summary>Is always enabled (Wired, DisplayLAN etc)</summary>
		public bool IsAlwaysEnabled { get; set; }

		/// <summary>Returns the MAC address formatted as '00:00:00:00:00:00' as string</summary>
		public string FormattedMacAddress
		{
			get
			{
				// Without a hardware address the property yields an empty string rather than null,
				// so callers can bind it directly.
				if (PhysicalAddress == null) { return String.Empty; }

				// PhysicalAddress.ToString() gives the bare hex digits, e.g. "001122AABBCC", which
				// ToMacFormat turns into "00:11:22:AA:BB:CC".
				return NetworkV4Model.ToMacFormat(PhysicalAddress.ToString());
			}
		}

		/// <summary>
		///  Returns the gateways as formatted IPv4 ip adresses as string. Sample "192.168.0.1;172.16.0.1"
		/// </summary>
		public string FormattedGateways
		{
			get
			{
				if (Gateways == null) { return String.Empty; }

				// Gateways are joined with ';' in array order; an empty array yields an empty
				// string.
				return String.Join(';', Gateways.Select(ip => ip.ToString()).ToArray());
			}
		}

		/// <summary>
		///  Returns the dns server as formatted IPv4 ip adresses as string. Sample "192.168.0.1;172.16.0.1"
		/// </summary>
		public string FormattedDnsServers
		{
			get
			{
				if (DnsServers == null) { return String.Empty; }

				return String.Join(';', DnsServers.Select(ip => ip.ToString()).ToArray());
			}
		}

		/// <summary>Returns the first IP address information if available.</summary>
		public string FirstIpAddress
		{
			get
			{
				// When addresses exist but none has an IpAddress, the result is null rather than
				// an empty string.
				if (IPAddressInformations != null && IPAddressInformations.Count() > 0)
				{
					return IPAddressInformations.FirstOrDefault(ip => ip.IpAddress != null)?.IpAddress.ToString();
				}

				return string.Empty;
			}
		}

		/// <summary>Returns the first ip subnet information if available.</summary>
		public string FirstSubnet
		{
			get
			{
				if (IPAddressInformations != null && IPAddressInformations.Count() > 0)
				{
					// Picks the first entry that has a netmask, which need not be the entry
					// FirstIpAddress returned.
					return IPAddressInformations.FirstOrDefault(n => n.Netmask != null)?.Netmask.ToString();
				}

				return string.Empty;
			}
		}

		/// <summary>Returns the first ip gateway server if available.</summary>
		public string FirstGateway
		{
			get
			{
				if (Gateways != null && Gateways.Count() > 0)
				{
					// Addresses whose text is blank are skipped; if every entry is skipped,
					// FirstOrDefault yields null and ToString throws.
					return Gateways.Where(g => String.IsNullOrWhiteSpace(g.ToString()) == false).FirstOrDefault().ToString();
				}

				return string.Empty;
			}
		}

		/// <summary>Returns the first ip dns server if available.</summary>
		public string FirstDnsServer
		{
			get
			{
				if (DnsServers != null && DnsServers.Count() > 0)
				{
					// Same selection rule as FirstGateway, with the same throw when no entry has
					// non-blank text.
					return DnsServers.Where(g => String.IsNullOrWhiteSpace(g.ToString()) == false).FirstOrDefault().ToString();
				}

				return string.Empty;
			}
		}

		/// <summary>Ip Adresse</summary>
		public string IpAdresse { get; set; }

		/// <summary>Netzmaske</summary>
		public string Netzmaske { get; set; }

		/// <summary>Gateway</summary>
		public string Gateway { get; set; }

		/// <summary>DNS-Server</summary>
		public string DnsServer { get; set; }

		/// <summary>
		///  Parse the mac address to a readable format
		/// </summary>
		public static string ToMacFormat(String mac)
		{
			// Blank or null input returns null here, unlike the getters above, which return an
			// empty string.
			if (String.IsNullOrWhiteSpace(mac)) { return null; }

			// Each group takes any two characters, so input must be at least twelve characters;
			// shorter input comes back unchanged.
			string regexValue = "(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})";
			string regexReplaceValue = "$1:$2:$3:$4:$5:$6";

			// Every further run of twelve characters is also rewritten, so longer input gets
			// colons inserted repeatedly.
			return Regex.Replace(mac.ToString(), regexValue, regexReplaceValue);
		}

		/// <summary>
		///  required for wireless network connections
		/// </summary>
		public WpaSupplicantModel WpaSupplicantModel { get; set; }


		/// <summary>
		///  MTU-Größe der Schnittstelle
		/// </summary>
		public int? MtuSize { get; set; }

		/// <summary>
		///  Freitext Beschreibung. Sofern vorhanden aus der Datenbank.
		/// </summary>
		public string Description { get; set; } = string.Empty;

		/// <summary>Use the default mtu size of the system</summary>
		public bool UseDefaultMtuSize { get; set; } = true;

	}
}
