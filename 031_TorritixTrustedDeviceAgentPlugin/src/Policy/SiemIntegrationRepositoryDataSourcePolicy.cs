/*
 * Holds one data source entry for a SIEM integration repository: a source name and a
 * space-separated list of severities. Both are stored as the raw text that JSON, XML attributes
 * and registry overrides read and write. Assigning either text property parses it at once into the
 * typed Source or Severities value; those typed properties have private setters, so only the text
 * setters replace them. Equality and hashing look only at the two raw strings, never at the parsed
 * values.
 */
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
    /// <summary>
    /// Data structure for SIEM Integration data source used for repository queries.
    /// </summary>
    [Serializable]
    [JsonObject]
    [RegistryOverrideGroupAttribute("SiemIntegrationPolicy")]
    public sealed class SiemIntegrationRepositoryDataSourcePolicy : IEquatable<SiemIntegrationRepositoryDataSourcePolicy>, IPolicyObject
    {
        /// <summary>
        /// Raw text as last assigned, possibly null; the getters return it unchanged, and Equals
        /// and GetHashCode compare it.
        /// </summary>
        private string _sourceString = string.Empty;
        private string _severitiesString = string.Empty;

        /// <summary>
        /// Stays Unknown until SourceString is first assigned, because this initializer does not go
        /// through the parsing setter.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public SiemIntegrationSource Source { get; private set; } = SiemIntegrationSource.Unknown;
        [JsonProperty(nameof(Source))]
        [XmlAttribute(nameof(Source))]
        [RegistryOverrideProperty("_{4B10AEE7-5C4E-4ABB-987A-DE38C61851AE}", RegistryValueKind.String)]
        public string SourceString
        {
            get
            {
                return _sourceString;
            }

            set
            {
                // The raw text is kept even when parsing fails, so serializing back out reproduces
                // what was read.
                _sourceString = value;
                try
                {
                    // Parsing ignores case and surrounding whitespace. Null becomes empty, which
                    // Enum.Parse rejects, so null, empty and unrecognised names all fall into the
                    // catch and give Unknown. Numeric text such as "7" is accepted by Enum.Parse
                    // and yields that value even if no member has it.
                    Source = (SiemIntegrationSource)Enum.Parse(
                        typeof(SiemIntegrationSource),
                        _sourceString?.Trim() ?? String.Empty,
                        true);
                }
                catch (Exception)
                {
                    Source = SiemIntegrationSource.Unknown;
                }
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public List<SiemIntegrationSeverity> Severities { get; private set; } = new List<SiemIntegrationSeverity>();
        [JsonProperty(nameof(Severities))]
        [XmlAttribute(nameof(Severities))]
        [RegistryOverrideProperty(nameof(Severities), RegistryValueKind.String)]
        public string SeveritiesString
        {
            get
            {
                return _severitiesString;
            }

            set
            {
                _severitiesString = value;

                // Parse space separated values...SEVERITIES="critical error"
                Severities = new List<SiemIntegrationSeverity>();
                // Splits on single spaces only, so "critical  error" yields an empty item between
                // the words, and tabs are not separators. A null string yields no items and an
                // empty Severities list.
                foreach (string item in _severitiesString?.Split(' ') ?? Array.Empty<string>())
                {
                    try
                    {
                        if (String.IsNullOrWhiteSpace(item))
                        {
                            // Empty string -> skip
                            continue;
                        }

                        // Each token is parsed on its own, case-insensitively, and duplicates are
                        // kept, so "error error" gives two entries.
                        SiemIntegrationSeverity newValue =
                            (SiemIntegrationSeverity)Enum.Parse(typeof(SiemIntegrationSeverity), item, true);
                        Severities.Add(newValue);
                    }
                    catch (Exception)
                    {
                        // A bad token does not stop the loop: "critical bogus" gives the critical
                        // value followed by Unknown.
                        Severities.Add(SiemIntegrationSeverity.Unknown);
                    }
                }
            }
        }

        /// <summary>
        /// Compare this SiemIntegration DataSource policy to the specified object (if possible)
        /// </summary>
        /// <param name="other">The SiemIntegration DataSource policy to compare to.</param>
        /// <returns></returns>
        public bool Equals(SiemIntegrationRepositoryDataSourcePolicy? other)
        {
            if (other == null)
            {
                return false;
            }

            // Comparison is ordinal and case-sensitive on the raw text, so "Critical" and
            // "critical" differ here even though they parse to the same Source; two nulls count as
            // equal.
            if (this.SourceString == null && other.SourceString != null)
            {
                return false;
            }
            if (this.SourceString != null && !this.SourceString.Equals(other.SourceString))
            {
                return false;
            }
            if (this.SeveritiesString == null && other.SeveritiesString != null)
            {
                return false;
            }
            if (this.SeveritiesString != null && !this.SeveritiesString.Equals(other.SeveritiesString))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Override the object version of the Equals method to call the specific implementation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object? obj)
        {
            return Equals(obj as SiemIntegrationRepositoryDataSourcePolicy);
        }

        /// <summary>
        /// Override the base implementation of the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        #pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
        public override int GetHashCode()
        {
            Int32 hashCode = 0;

            // XOR keeps equal objects hashing alike, but identical Source and Severities text
            // cancel each other to 0.
            hashCode ^= SourceString?.GetHashCode() ?? 0;
            hashCode ^= SeveritiesString?.GetHashCode() ?? 0;

            return hashCode;
        }
        #pragma warning restore CA1065
    }
}
