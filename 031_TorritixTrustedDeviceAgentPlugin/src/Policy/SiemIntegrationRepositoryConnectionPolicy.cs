using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
	/// <summary>
	/// Group policy for a SIEM integration repository connection
	/// </summary>
	[Serializable]
	[JsonObject]
	[RegistryOverrideGroup(SiemIntegrationPolicy.PolicyName)]
	public sealed class SiemIntegrationRepositoryConnectionPolicy : IEquatable<SiemIntegrationRepositoryConnectionPolicy>, IPolicyObject
	{
		/// <summary>
		/// Gets or sets the SIEM repository URI
		/// </summary>
		[JsonProperty(nameof(Uri))]
		[XmlElement(nameof(Uri))]
		[RegistryOverrideProperty(nameof(Uri), Microsoft.Win32.RegistryValueKind.String)]
		public string Uri { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the certificates for the SIEM repository in PEM format
		/// </summary>
		[JsonProperty(nameof(RootCertificate))]
		[XmlElement(nameof(RootCertificate))]
		[RegistryOverrideProperty(nameof(RootCertificate), Microsoft.Win32.RegistryValueKind.String)]
		public string RootCertificate { get; set; } = string.Empty;

		/// <summary>
		/// Maximum number of root certificates allowed
		/// </summary>
		public const int MaximumRootCertificates = 50;

		/// <summary>
		/// Gets the list of certificates to use
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public string[] RootCertificateList
		{
			// This is re-parsed on every access, with the list limit passed in as
			// MaximumRootCertificates.
			get { return RootCertificateHelper.ParseList(RootCertificate, MaximumRootCertificates); }
		}

		/// <summary>
		/// Checks if two connection policy objects are equal
		/// </summary>
		/// <param name="other">Object to compare</param>
		/// <returns>True if objects are equal, false if not equal</returns>
		public bool Equals(SiemIntegrationRepositoryConnectionPolicy other)
		{
			// Both fields follow the same rule: null equals only null, and other values are
			// compared with string.Equals, which is ordinal and case-sensitive.
			if (other == null)
			{
				return false;
			}

			if (Uri == null && other.Uri != null)
			{
				return false;
			}

			if (Uri != null && !Uri.Equals(other.Uri))
			{
				return false;
			}

			// The raw certificate text is compared, not the parsed list, so whitespace or ordering
			// differences make two policies unequal.
			if (RootCertificate == null && other.RootCertificate != null)
			{
				return false;
			}

			if (RootCertificate != null && !RootCertificate.Equals(other.RootCertificate))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks if the connection policy is equal to another object
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>True if objects are equal, false if not equal</returns>
		public override bool Equals(object obj)
		{
			// Any other type becomes null here, and the typed Equals returns false for null.
			return Equals(obj as SiemIntegrationRepositoryConnectionPolicy);
		}

		/// <summary>
		/// Returns a hash code based upon the connection parameter values
		/// </summary>
		/// <returns>int hash of connection policy values</returns>
		public override int GetHashCode()
		{
			// The return result type of int is sufficient as a hash
			return 0 ^ (Uri?.GetHashCode() ?? 0) ^ (RootCertificate?.GetHashCode() ?? 0);
		}
	}
}
