using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
	/// <summary>
	/// Represents a policy object containing configurable values for a plugin
	/// </summary>
	[Serializable]
	[JsonObject]
	[XmlRoot(PolicyName)]
	[RegistryOverrideGroup(PolicyName)]
	public sealed class SiemIntegrationPolicy : ISiemIntegrationPolicy, IEquatable<ISiemIntegrationPolicy>, IPolicyObject
	{
		/// <summary>
		/// Name of the policy
		/// </summary>
		public const string PolicyName = "SiemIntegrationPolicy";

		/// <summary>
		/// Default value for the DelayedStartupInMinutes setting in minutes
		/// </summary>
		public const int DefaultDelayedStartupInMinutes = 20;

		/// <summary>
		/// Default value for the RefreshIntervalInMinutes setting in minutes
		/// </summary>
		public const int DefaultRefreshIntervalInMinutes = 1440;

		/// <summary>
		/// Minimum allowed value for various timing adjustments in minutes
		/// </summary>
		private const int MinimumDelayInMinutes = 0;

		/// <summary>
		/// Minimum allowed value for various timing adjustments in minutes
		/// </summary>
		private const int MinimumIntervalInMinutes = 1;

		/// <summary>
		/// Gets or sets the delayed startup time in minutes
		/// </summary>
		[JsonProperty(nameof(DelayedStartupInMinutes))]
		[XmlElement(nameof(DelayedStartupInMinutes))]
		public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartupInMinutes;

		/// <summary>
		/// Gets or sets the refresh interval in minutes
		/// </summary>
		[JsonProperty(nameof(RefreshIntervalInMinutes))]
		[XmlElement(nameof(RefreshIntervalInMinutes))]
		public int RefreshIntervalInMinutes { get; set; } = DefaultRefreshIntervalInMinutes;

		/// <summary>
		/// Gets or sets the repositories in the policy.
		/// </summary>
		[JsonProperty(nameof(Repositories))]
		[XmlArray(nameof(Repositories))]
		[XmlArrayItem("Repository")]
		[RegistryOverrideArrayProperty(nameof(Repositories), Microsoft.Win32.RegistryValueKind.None)]
		public List<SiemIntegrationRepositoryPolicy> Repositories { get; set; } = new List<SiemIntegrationRepositoryPolicy>();

		/// <summary>
		/// Logs the policy values to the logger
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		public void LogPolicyValues(ILogHelper logHelper)
		{
			// Throwing here keeps a missing logger from passing silently, since every later step
			// logs through it.
			if (logHelper == null)
			{
				throw new ArgumentNullException(nameof(logHelper));
			}

			// Serializes the whole policy, every repository included, into a single log line.
			// RootCertificateList is marked JsonIgnore, so only the raw RootCertificate text
			// appears.
			string policyValue = JsonConvert.SerializeObject(this);
			logHelper.LogInfo($"{nameof(SiemIntegrationPolicy)}: {policyValue}");
		}

		/// <summary>
		/// Returns false when any repository has an error. Out-of-range timing values are not
		/// errors: they are reset in place to defaults. Because of that, callers should read the
		/// timings only after this runs.
		/// </summary>
		public bool Validate(ILogHelper logHelper)
		{
			bool result = true;
			if (logHelper == null)
			{
				throw new ArgumentNullException(nameof(logHelper));
			}

			// Plugin timings are corrected first and never affect the result.
			ValidatePluginPolicy(logHelper);

			// Counts are collected here and reported after the loop, so each duplicate name is
			// reported once by name. The dictionary uses the default string comparer, so "Main"
			// and "main" count as different names.
			Dictionary<string, int> repoNameInstanceCounts = new Dictionary<string, int>();
			foreach (SiemIntegrationRepositoryPolicy repo in Repositories)
			{
				string repositoryNameText = "Unnamed";

				// An unnamed repository is still validated below, under the label "Unnamed", so
				// its other errors are logged too.
				if (string.IsNullOrWhiteSpace(repo.Name))
				{
					logHelper.LogError("All repositories must have unique Names");
					result = false;
				}
				else
				{
					// TryGetValue leaves countValue at 0 for a new name, so the first occurrence
					// stores 1.
					repoNameInstanceCounts.TryGetValue(repo.Name, out int countValue);
					countValue++;
					repoNameInstanceCounts[repo.Name] = countValue;

					repositoryNameText = repo.Name;
				}

				// `&=` always evaluates its right side, so every validator runs and logs even
				// after result has become false.
				result &= ValidateConnectionPolicy(logHelper, repositoryNameText, repo.Connection);
				result &= ValidateRegistrationPolicy(logHelper, repositoryNameText, repo.Registration);
				// Retry settings are only corrected in place, so they never make validation fail.
				ValidateRetryPolicy(logHelper, repositoryNameText, repo.Retry);
				result &= ValidateEventsPolicy(logHelper, repositoryNameText, repo.Events);
				result &= ValidateDigestPolicy(logHelper, repositoryNameText, repo.Digest);

			}

			// Report by name rather than index
			foreach (KeyValuePair<string, int> item in repoNameInstanceCounts)
			{
				// Three repositories named "A" produce one error, not two.
				if (item.Value > 1)
				{
					logHelper.LogError($"All repositories must have unique Names, found more than one named {item.Key}");
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Validates all plugin level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		private void ValidatePluginPolicy(ILogHelper logHelper)
		{
			// A delay of 0 is allowed. Only negative values fall back to 20 minutes.
			if (DelayedStartupInMinutes < MinimumDelayInMinutes)
			{
				logHelper.LogInfo($"Configured delayed startup ({DelayedStartupInMinutes})" +
					$" is below policy minimum ({MinimumDelayInMinutes}). Using default.");
				DelayedStartupInMinutes = DefaultDelayedStartupInMinutes;
			}

			// An interval of 0 or less falls back to 1440 minutes, which is one day.
			if (RefreshIntervalInMinutes < MinimumIntervalInMinutes)
			{
				logHelper.LogInfo($"Configured refresh interval ({RefreshIntervalInMinutes})" +
					$" is below policy minimum ({MinimumIntervalInMinutes}). Using default.");
				RefreshIntervalInMinutes = DefaultRefreshIntervalInMinutes;
			}
		}

		/// <summary>
		/// Validates all connection level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		/// <param name="repository">Repository name for use in log messages</param>
		/// <param name="policy">Connection policy in which to validate</param>
		/// <returns>True if valid, false if invalid</returns>
		private static bool ValidateConnectionPolicy(ILogHelper logHelper, string repository, SiemIntegrationRepositoryConnectionPolicy policy)
		{
			bool result = true;

			try
			{
				// A null Uri throws ArgumentNullException. Relative or malformed text throws
				// UriFormatException. Both are caught below.
				Uri uri = new Uri(policy.Uri);

				if (uri.Scheme != Uri.UriSchemeHttps)
				{
					logHelper.LogError($"{repository} repository is not configured with a secure Connection Uri");
					result = false;
				}
			}
			catch (ArgumentNullException)
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Connection Uri");
				result = false;
			}
			catch (UriFormatException)
			{
				logHelper.LogError($"{repository} repository is configured with an invalid Connection Uri ({policy.Uri})");
				result = false;
			}

			// Each access re-parses RootCertificate. An empty parse result gets a different
			// message from a list that ValidateList rejects.
			if (policy.RootCertificateList.Length == 0)
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Connection Root Certificate hash");
				result = false;
			}
			else if (!Data.RootCertificateHelper.ValidateList(policy.RootCertificateList))
			{
				logHelper.LogError($"{repository} repository is configured with an invalid Connection Root Certificate hash");
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Validates all registration level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		/// <param name="repository">Repository name for use in log messages</param>
		/// <param name="policy">Registration policy in which to validate</param>
		/// <returns>True if valid, false if invalid</returns>
		private static bool ValidateRegistrationPolicy(ILogHelper logHelper, string repository, SiemIntegrationRepositoryRegistrationPolicy policy)
		{
			bool result = true;

			try
			{
				// The same URI rules as the connection check apply here, but with Registration
				// wording in the log messages.
				Uri uri = new Uri(policy.Uri);

				if (uri.Scheme != Uri.UriSchemeHttps)
				{
					logHelper.LogError($"{repository} repository is not configured with a secure Registration Uri");
					result = false;
				}
			}
			catch (ArgumentNullException)
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration Uri");
				result = false;
			}
			catch (UriFormatException)
			{
				logHelper.LogError($"{repository} repository is configured with an invalid Registration Uri ({policy.Uri})");
				result = false;
			}

			if (policy.RootCertificateList.Length == 0)
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration Root Certificate hash");
				result = false;
			}
			else if (!Data.RootCertificateHelper.ValidateList(policy.RootCertificateList))
			{
				logHelper.LogError($"{repository} repository is configured with an invalid Registration Root Certificate hash");
				result = false;
			}

			if (string.IsNullOrWhiteSpace(policy.Tenant))
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration Tenant");
				result = false;
			}

			if (string.IsNullOrWhiteSpace(policy.TenantApiKey))
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration TenantApiKey");
				result = false;
			}

			if (string.IsNullOrWhiteSpace(policy.TenantId))
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration TenantId");
				result = false;
			}

			// List.Contains is case-sensitive, so "rs256" is rejected.
			List<string> validJwtTokenSignatureAlgorithms = new List<string>
			{
				"PS256",
				"RS256"
			};
			// Null and whitespace are rejected together with unlisted values, and all of them get
			// one message.
			if (string.IsNullOrWhiteSpace(policy.JwtTokenSignatureAlgorithm)
				|| !validJwtTokenSignatureAlgorithms.Contains(policy.JwtTokenSignatureAlgorithm))
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration JwtTokenSignatureAlgorithm");
				result = false;
			}

			List<string> validJwtTokenAuthenticationSource = new List<string>
			{
				"x5c",
				"x5t#S256"
			};
			// Only the exact strings "x5c" and "x5t#S256" are accepted.
			if (string.IsNullOrWhiteSpace(policy.JwtTokenAuthenticationSource)
				|| !validJwtTokenAuthenticationSource.Contains(policy.JwtTokenAuthenticationSource))
			{
				logHelper.LogError($"{repository} repository is not configured with a valid Registration JwtTokenAuthenticationSource");
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Validates all retry level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		/// <param name="repository">Repository name for use in log messages</param>
		/// <param name="policy">Retry policy in which to validate</param>
		private static void ValidateRetryPolicy(ILogHelper logHelper, string repository, SiemIntegrationRepositoryRetryPolicy policy)
		{
			if (policy.TransientRetryIntervalInMinutes < MinimumIntervalInMinutes)
			{
				logHelper.LogInfo($"{repository} repository is configured with a transient retry interval" +
					$" ({policy.TransientRetryIntervalInMinutes}) below policy minimum ({MinimumIntervalInMinutes}). Using default.");
				policy.TransientRetryIntervalInMinutes = SiemIntegrationRepositoryRetryPolicy.DefaultTransientRetryIntervalInMinutes;
			}

			if (policy.RetryIntervalInMinutes < MinimumIntervalInMinutes)
			{
				logHelper.LogInfo($"{repository} repository is configured with a retry interval" +
					$" ({policy.RetryIntervalInMinutes}) below policy minimum ({MinimumIntervalInMinutes}). Using default.");
				policy.RetryIntervalInMinutes = SiemIntegrationRepositoryRetryPolicy.DefaultRetryIntervalInMinutes;
			}
		}

		/// <summary>
		/// Validates all events level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		/// <param name="repository">Repository name for use in log messages</param>
		/// <param name="policy">Events policy in which to validate</param>
		/// <returns>True if valid, false if invalid</returns>
		private static bool ValidateEventsPolicy(ILogHelper logHelper, string repository, SiemIntegrationRepositoryEventsPolicy policy)
		{
			return ValidateDataSources(logHelper, repository, "event", policy.DataSources);
		}

		/// <summary>
		/// Validates all digest level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		/// <param name="repository">Repository name for use in log messages</param>
		/// <param name="policy">Digest policy in which to validate</param>
		/// <returns>True if valid, false if invalid</returns>
		private static bool ValidateDigestPolicy(ILogHelper logHelper, string repository, SiemIntegrationRepositoryDigestPolicy policy)
		{
			// The fallback is the plugin default of 1440, not the policy's current
			// RefreshIntervalInMinutes.
			if (policy.DigestRefreshIntervalInMinutes < MinimumIntervalInMinutes)
			{
				logHelper.LogInfo($"{repository} repository is configured with a digest refresh interval" +
					$" ({policy.DigestRefreshIntervalInMinutes}) below policy minimum ({MinimumIntervalInMinutes}). Using default.");
				policy.DigestRefreshIntervalInMinutes = DefaultRefreshIntervalInMinutes;
			}

			// Digest sources go through the same checks as event sources. Only the label in the
			// log differs.
			return ValidateDataSources(logHelper, repository, "digest", policy.DataSources);
		}

		/// <summary>
		/// Validates all data source level settings
		/// </summary>
		/// <param name="logHelper">Instance of an ILogHelper to log to</param>
		/// <param name="repository">Repository name for use in log messages</param>
		/// <param name="policyType">Whether this is an event or digest policy</param>
		/// <param name="dataSources">Array data source policies in which to validate</param>
		/// <returns>True if valid, false if invalid</returns>
		private static bool ValidateDataSources(ILogHelper logHelper, string repository, string policyType, List<SiemIntegrationRepositoryDataSourcePolicy> dataSources)
		{
			bool result = true;

			// An empty list passes.
			foreach (SiemIntegrationRepositoryDataSourcePolicy source in dataSources)
			{
				if (source.Source == Enums.SiemIntegrationSource.Unknown)
				{
					// The raw SourceString is logged so the configured text can be seen alongside
					// the Unknown value.
					logHelper.LogError($"{repository} repository is configured with an invalid" +
						$" {policyType} data source ({source.SourceString})");
					result = false;
				}

				// One Unknown entry among otherwise valid severities is enough to fail the source.
				if (source.Severities.Contains(Enums.SiemIntegrationSeverity.Unknown))
				{
					logHelper.LogError($"{repository} repository is configured with invalid" +
						$" {policyType} data severities in source {source.Source} ({source.SeveritiesString})");
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Checks if the policy is equal to another policy object
		/// </summary>
		/// <param name="other">Policy object to compare</param>
		/// <returns>True if policy objects are equal, false if not equal</returns>
		public bool Equals(ISiemIntegrationPolicy other)
		{
			if (other == null)
			{
				return false;
			}

			if (DelayedStartupInMinutes != other.DelayedStartupInMinutes)
			{
				return false;
			}

			if (RefreshIntervalInMinutes != other.RefreshIntervalInMinutes)
			{
				return false;
			}

			// The comparison is by index, so the same repositories in a different order are not
			// equal.
			if (this.Repositories.Count != other.Repositories.Count)
			{
				return false;
			}
			else
			{
				for (int index = 0; index < this.Repositories.Count; index++)
				{
					// Two nulls at the same index count as equal.
					if (this.Repositories[index] == null && other.Repositories[index] != null)
					{
						return false;
					}

					if (this.Repositories[index] != null && !this.Repositories[index].Equals(other.Repositories[index]))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Checks if the policy is equal to another object
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>True if objects are equal, false if not equal</returns>
		public override bool Equals(object obj)
		{
			// An object that is not an ISiemIntegrationPolicy becomes null here and compares as
			// unequal.
			return Equals(obj as ISiemIntegrationPolicy);
		}

		/// <summary>
		/// Returns a hash code based upon the parameter values
		/// </summary>
		/// <returns>int hash of policy values</returns>
		public override int GetHashCode()
		{
			// The return result type of int is sufficient as a hash
			int hash = 0;
			// XOR ignores repository order. Equals is order-sensitive and stricter, so equal
			// policies still get equal hashes.
			hash ^= DelayedStartupInMinutes.GetHashCode();
			hash ^= RefreshIntervalInMinutes.GetHashCode();
			foreach (SiemIntegrationRepositoryPolicy repo in Repositories)
			{
				hash ^= repo != null ? repo.GetHashCode() : 0;
			}

			return hash;
		}
	}
}
