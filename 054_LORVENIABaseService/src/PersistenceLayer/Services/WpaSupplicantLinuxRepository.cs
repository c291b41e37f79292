/*
 * Keeps the Wi-Fi network settings in wpa_supplicant.conf, found in the model's system config
 * directory, and treats the file as a list of lines. Edit checks the requested SSID, key and
 * authentication mode. It then patches the key=value lines in place, inserting missing ones after
 * the first network= line and removing lines that belong only to the other mode or to cipher
 * choice. Edit writes the list back and returns what Get parses from the result. Get scans every
 * line for the SSID, the key (psk or sae_password) and key_mgmt, and throws when any of them is
 * missing. FactoryReset copies the default file over the live one, and a static lock guards each
 * separate file access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using log4net;
using log4net.Core;


namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class WpaSupplicantLinuxRepository : IWpaSupplicantLinuxRepository
    {
        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// Static, so one lock serves every repository instance in the process; it is taken
        /// separately around each read, each write and the factory-reset copy.
        /// </summary>
        private static readonly object _FileLock = new object();
        private readonly string _WpaSupplicantConfFilePath;
        private readonly IModelConfiguration _ModelConfiguration;
        /// <summary>
        /// In Edit, keys are matched as prefixes of trimmed lines, so each constant includes its
        /// '=' to avoid matching longer keys that merely begin with the same letters.
        /// </summary>
        private static readonly string _networkStartKey = "network=";
        private static readonly string _ifaceSsidKey = "ssid=";
        private static readonly string _ifaceKeyMgmtKey = "key_mgmt=";
        private static readonly string _ifaceProtoKey = "proto=";
        private static readonly string _ifacePairwiseKey = "pairwise=";
        private static readonly string _ifaceGroupKey = "group=";
        private static readonly string _ifacePskKey = "psk=";
        private static readonly string _KeyMgmtValueWPAPSK = "WPA-PSK";
        private static readonly string _ifaceSaeKey = "sae_password=";
        /// <summary>
        /// Holds the whole line, key and value together, so Edit only finds an ieee80211w line when
        /// its value is exactly 2.
        /// </summary>
        private static readonly string _ifaceieee80211wValue = "ieee80211w=2";
        private static readonly string _KeyMgmtValueSAE = "SAE";
        private readonly string _WpaSupplicantFileName = "wpa_supplicant.conf";

        #endregion

        #region C'Tor

        public WpaSupplicantLinuxRepository(IModelConfiguration configuration)
        {
            _ModelConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));

            // Resolved once here; FactoryReset builds its target from the same directory and file
            // name.
            _WpaSupplicantConfFilePath = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _WpaSupplicantFileName);
        }
        #endregion

        #region IWpaSupplicantLinuxRepository Member

        public bool FactoryReset()
        {
            try
            {
                lock (_FileLock)
                {
                    // Overwrites the live file with the default one; any exception, such as a
                    // missing default file, is logged and turned into false.
                    File.Copy(
                        Path.Combine(_ModelConfiguration.DefaultSystemConfigFilesPath, _WpaSupplicantFileName),
                        Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _WpaSupplicantFileName),
                        true);

                    return true;
                }
            }
            catch (Exception exception)
            {
                _logger.LORVENIAError("Error while factory reset '" + _WpaSupplicantFileName + "' file", exception);
                return false;
            }
        }

        /// <summary>
        /// Sets the Werte in wpa_supplicant. All other entries remain unchanged.
        /// If an Entry not exists it will be added.
        /// </summary>
        /// <param name="editWpaSupplicantEntry"></param>
        /// <returns></returns>
        public WpaSupplicantEntry Edit(WpaSupplicantEntry editWpaSupplicantEntry)
        {
            // All checks run before the file is read, so invalid input never changes the file.
            if (editWpaSupplicantEntry == null)
            {
                throw new ArgumentNullException(nameof(editWpaSupplicantEntry));
            }
            if (string.IsNullOrWhiteSpace(editWpaSupplicantEntry.Ssid))
            {
                throw new ArgumentNullException(nameof(editWpaSupplicantEntry.Ssid));
            }
            if (!Enum.IsDefined(typeof(WirelessLanAuthenticationmodeEnum), editWpaSupplicantEntry.AuthenticationMode))
            {
                throw new ArgumentOutOfRangeException(nameof(editWpaSupplicantEntry.AuthenticationMode));
            }
            if (string.IsNullOrWhiteSpace(editWpaSupplicantEntry.PreSharedKey))
            {
                throw new ArgumentNullException(nameof(editWpaSupplicantEntry.PreSharedKey));
            }
            // Rejecting control characters such as line breaks keeps each value on the single
            // quoted line it is written to, so a value cannot add further lines to the file.
            if (ContainsControlCharacter(editWpaSupplicantEntry.Ssid))
            {
                throw new ArgumentException("Value contains control characters.", nameof(editWpaSupplicantEntry.Ssid));
            }
            if (ContainsControlCharacter(editWpaSupplicantEntry.PreSharedKey))
            {
                throw new ArgumentException("Value contains control characters.", nameof(editWpaSupplicantEntry.PreSharedKey));
            }

            // A missing file yields an empty list, which then fails the network= check below with
            // a BusinessLayerException.
            var wpaSupplicantFileContent = ReadWpaSupplicantConfFile();

            // Only the first network= line counts, matched case-insensitively after trimming; the
            // key lookups below search the whole file, not just that block.
            int networkstartIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_networkStartKey, StringComparison.OrdinalIgnoreCase));
            if (networkstartIndex < 0)
            {
                throw new BusinessLayerException($"Invalid WpaSupplicant. '{_networkStartKey}' not found");
            }

            // Every missing key is inserted at this same position, so later inserts land above
            // earlier ones. Example: for WPA2-PSK on a network block that holds none of the keys,
            // the lines end up as network=..., key_mgmt=WPA-PSK, psk="...", ssid="...".
            int firstEntrySearchIndex = networkstartIndex + 1;
            int ifaceSsidIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceSsidKey, StringComparison.OrdinalIgnoreCase));
            if (ifaceSsidIndex < 0)
            {
                wpaSupplicantFileContent.Insert(firstEntrySearchIndex, _ifaceSsidKey + "\"" + editWpaSupplicantEntry.Ssid + "\"");
            }
            else
            {
                // Only the first matching line is replaced; the value is wrapped in double quotes
                // without escaping.
                wpaSupplicantFileContent[ifaceSsidIndex] = _ifaceSsidKey + "\"" + editWpaSupplicantEntry.Ssid + "\"";
            }

            // Edit first... 
            // new mode settings can leave the configuration in invalid state (key_mgmt=WPA3-SAE & psk=...)
            // and this Athentication Algorithmus edit was not accepted by module...
            if (editWpaSupplicantEntry.AuthenticationMode == WirelessLanAuthenticationmodeEnum.WPA2_PSK)
            {
                // WPA2-PSK needs psk and key_mgmt=WPA-PSK; the SAE password and the ieee80211w=2
                // line are dropped so no WPA3 settings remain.
                int ifacePskIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifacePskKey, StringComparison.OrdinalIgnoreCase));
                if (ifacePskIndex < 0)
                {
                    wpaSupplicantFileContent.Insert(firstEntrySearchIndex, _ifacePskKey + "\"" + editWpaSupplicantEntry.PreSharedKey + "\"");
                }
                else
                {
                    wpaSupplicantFileContent[ifacePskIndex] = _ifacePskKey + "\"" + editWpaSupplicantEntry.PreSharedKey + "\"";
                }

                // Each lookup runs FindIndex again after the previous insert or removal, so
                // shifted positions never leave a stale index.
                int ifaceKeyMgmtIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceKeyMgmtKey, StringComparison.OrdinalIgnoreCase));
                if (ifaceKeyMgmtIndex < 0)
                {
                    wpaSupplicantFileContent.Insert(firstEntrySearchIndex, _ifaceKeyMgmtKey + _KeyMgmtValueWPAPSK);
                }
                else
                {
                    wpaSupplicantFileContent[ifaceKeyMgmtIndex] = _ifaceKeyMgmtKey + _KeyMgmtValueWPAPSK;
                }

                // RemoveAt deletes only the first match; any further sae_password lines stay.
                int ifaceSaeIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceSaeKey, StringComparison.OrdinalIgnoreCase));
                if (ifaceSaeIndex >= 0)
                {
                    wpaSupplicantFileContent.RemoveAt(ifaceSaeIndex);
                }

                int ifaceieee80211wIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceieee80211wValue, StringComparison.OrdinalIgnoreCase));
                if (ifaceieee80211wIndex >= 0)
                {
                    wpaSupplicantFileContent.RemoveAt(ifaceieee80211wIndex);
                }
            }
            else if (editWpaSupplicantEntry.AuthenticationMode == WirelessLanAuthenticationmodeEnum.WPA3_SAE)
            {
                // WPA3-SAE writes the key as sae_password, sets key_mgmt=SAE and ieee80211w=2, and
                // removes the psk line.
                int ifaceSaeIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceSaeKey, StringComparison.OrdinalIgnoreCase));
                if (ifaceSaeIndex < 0)
                {
                    wpaSupplicantFileContent.Insert(firstEntrySearchIndex, _ifaceSaeKey + "\"" + editWpaSupplicantEntry.PreSharedKey + "\"");
                }
                else
                {
                    wpaSupplicantFileContent[ifaceSaeIndex] = _ifaceSaeKey + "\"" + editWpaSupplicantEntry.PreSharedKey + "\"";
                }

                int ifaceKeyMgmtIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceKeyMgmtKey, StringComparison.OrdinalIgnoreCase));
                if (ifaceKeyMgmtIndex < 0)
                {
                    wpaSupplicantFileContent.Insert(firstEntrySearchIndex, _ifaceKeyMgmtKey + _KeyMgmtValueSAE);
                }
                else
                {
                    wpaSupplicantFileContent[ifaceKeyMgmtIndex] = _ifaceKeyMgmtKey + _KeyMgmtValueSAE;
                }

                int ifaceieee80211wIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceieee80211wValue, StringComparison.OrdinalIgnoreCase));
                if (ifaceieee80211wIndex < 0)
                {
                    wpaSupplicantFileContent.Insert(firstEntrySearchIndex, _ifaceieee80211wValue ?? "");
                }
                else
                {
                    wpaSupplicantFileContent[ifaceieee80211wIndex] = _ifaceieee80211wValue ?? "";
                }

                int ifacePskIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifacePskKey, StringComparison.OrdinalIgnoreCase));
                if (ifacePskIndex >= 0)
                {
                    wpaSupplicantFileContent.RemoveAt(ifacePskIndex);
                }
            }
            else
            {
                // Reached by any defined mode other than WPA2-PSK and WPA3-SAE; nothing has been
                // written yet, so the file stays unchanged.
                throw new BusinessLayerException(string.Format(Resources.ModelTextBaseService.WpaSupplicantRepository_AuthenticationMode_NotSupported, editWpaSupplicantEntry.AuthenticationMode));
            }

            // The first proto, pairwise and group lines are removed whichever mode was chosen.
            int ifaceProtoIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceProtoKey, StringComparison.OrdinalIgnoreCase));
            if (ifaceProtoIndex >= 0)
            {
                wpaSupplicantFileContent.RemoveAt(ifaceProtoIndex);
            }

            int ifacePairwiseIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifacePairwiseKey, StringComparison.OrdinalIgnoreCase));
            if (ifacePairwiseIndex >= 0)
            {
                wpaSupplicantFileContent.RemoveAt(ifacePairwiseIndex);
            }

            int ifaceGroupIndex = wpaSupplicantFileContent.FindIndex(w => w.Trim().StartsWith(_ifaceGroupKey, StringComparison.OrdinalIgnoreCase));
            if (ifaceGroupIndex >= 0)
            {
                wpaSupplicantFileContent.RemoveAt(ifaceGroupIndex);
            }

            LogDebugWpaFilecontent(wpaSupplicantFileContent);

            // The whole list replaces the file, so comments and unrelated lines read earlier are
            // written back unchanged.
            WriteWpaSupplicantFile(wpaSupplicantFileContent);

            // Returns what Get parses from the file just written, so Get's InvalidDataException,
            // for example from an unknown key_mgmt value on another line, can surface here after
            // the file has already been changed.
            return this.Get();
        }

        private static bool ContainsControlCharacter(string value)
        {
            // char.IsControl covers line feed, carriage return, tab and the other Unicode control
            // characters.
            return value.Any(char.IsControl);
        }

        private void WriteWpaSupplicantFile(List<string> fileContent)
        {
            // Writing never creates the file: a missing file logs a warning and throws
            // FileNotFoundException.
            if (File.Exists(_WpaSupplicantConfFilePath) == false)
            {
                _logger.LORVENIAWarn("WriteWpaSupplicantFile File not found '{0}'", this._WpaSupplicantConfFilePath);
                throw new FileNotFoundException(this._WpaSupplicantConfFilePath);
            }
            lock (_FileLock)
            {
                // Written as UTF-8 without a byte order mark, so non-ASCII characters in the SSID
                // or key are kept.
                File.WriteAllLines(this._WpaSupplicantConfFilePath, fileContent, new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// Parses the current file into an entry; any missing or unrecognised required setting
        /// throws InvalidDataException instead of returning a partial entry.
        /// </summary>
        public WpaSupplicantEntry Get()
        {
            List<string> wpaSupplicantFileContent = this.ReadWpaSupplicantConfFile();
            WpaSupplicantEntry entry = new WpaSupplicantEntry();

            bool ssidPresent = false;
            bool pskPresent = false;
            bool keyMgmtPresent = false;

            // Unlike Edit, this matching is substring-based (except "ssid=", which must start the
            // trimmed line) and case-sensitive. A comment line
            // containing "psk=" would also match, and the last match wins. Because of the else-if
            // order, "ssid=" is checked before "psk=".
            foreach (string line in wpaSupplicantFileContent)
            {
                if (line.Trim().StartsWith(_ifaceSsidKey, StringComparison.Ordinal))
                {
                    // Example: the line '  ssid="Home"' is trimmed, cut after 'ssid=' and stripped
                    // of its surrounding quotes, giving Home.
                    entry.Ssid = line.Substring(line.IndexOf(_ifaceSsidKey) + _ifaceSsidKey.Length).Trim().Trim('"');
                    ssidPresent = true;
                }
                else if (line.IndexOf(_ifacePskKey) >= 0)
                {
                    // psk and sae_password both fill PreSharedKey and both count as the key being
                    // present, so either mode's key satisfies the check below.
                    entry.PreSharedKey = line.Substring(line.IndexOf(_ifacePskKey) + _ifacePskKey.Length).Trim().Trim('"');
                    pskPresent = true;
                }
                else if (line.IndexOf(_ifaceSaeKey) >= 0)
                {
                    entry.PreSharedKey = line.Substring(line.IndexOf(_ifaceSaeKey) + _ifaceSaeKey.Length).Trim().Trim('"');
                    pskPresent = true;
                }
                else if (line.IndexOf(_ifaceKeyMgmtKey) >= 0)
                {
                    // Matched case-insensitively: SAE gives WPA3_SAE and WPA-PSK gives WPA2_PSK;
                    // an empty value or any other value, such as a list of several methods,
                    // throws.
                    string keyMgmtValue = line.Substring(line.IndexOf(_ifaceKeyMgmtKey) + _ifaceKeyMgmtKey.Length).Trim().Trim('"');
                    if (string.IsNullOrWhiteSpace(keyMgmtValue))
                    {
                        throw new InvalidDataException("wpa_supplicant.conf invalid. Value for '" + _ifaceKeyMgmtKey + "' is null or empty");
                    }
                    if (keyMgmtValue.Equals(_KeyMgmtValueSAE, StringComparison.OrdinalIgnoreCase))
                    {
                        entry.AuthenticationMode = WirelessLanAuthenticationmodeEnum.WPA3_SAE;
                    }
                    else if (keyMgmtValue.Equals(_KeyMgmtValueWPAPSK, StringComparison.OrdinalIgnoreCase))
                    {
                        entry.AuthenticationMode = WirelessLanAuthenticationmodeEnum.WPA2_PSK;
                    }
                    else
                    {
                        throw new InvalidDataException($"wpa_supplicant.conf invalid. unknown value '{keyMgmtValue}' for '{_ifaceKeyMgmtKey}'");
                    }

                    keyMgmtPresent = true;
                }
            }

            // All three must appear somewhere; a missing or empty file fails here, as does a file
            // without a key_mgmt line, even though AuthenticationMode has a default.
            if (ssidPresent == false || pskPresent == false || keyMgmtPresent == false)
            {
                throw new InvalidDataException("wpa_supplicant.conf is invalid.");
            }

            return entry;
        }

        /// <summary>
        /// A missing file is logged and returned as an empty list rather than as an exception,
        /// which leaves rejection to the callers.
        /// </summary>
        private List<string> ReadWpaSupplicantConfFile()
        {
            var wpaSupplicantFileContent = new List<string>();

            if (File.Exists(_WpaSupplicantConfFilePath) == false)
            {
                _logger.LORVENIAWarn("ReadWpaSupplicantConfFile File not found '{0}'", this._WpaSupplicantConfFilePath);
                return wpaSupplicantFileContent;
            }

            string[] fileContent;
            lock (_FileLock)
            {
                // Read under the shared lock so it cannot interleave with a write from another
                // thread of this process.
                fileContent = File.ReadAllLines(this._WpaSupplicantConfFilePath, new UTF8Encoding(false));
            }

            if (fileContent != null)
            {
                wpaSupplicantFileContent.AddRange(fileContent);
            }

            return wpaSupplicantFileContent;
        }
        private void LogDebugWpaFilecontent(IEnumerable<string> wpaSupplicantFileContent)
        {
            // Count() enumerates the sequence; a null or empty list logs nothing.
            if (wpaSupplicantFileContent != null && wpaSupplicantFileContent.Count() > 0)
            {
                // The text is built only when trace logging is enabled, so the joining and masking
                // cost nothing otherwise.
                if (_logger.Logger.IsEnabledFor(Level.Trace))
                {
                    var content = string.Join(Environment.NewLine, wpaSupplicantFileContent.Select(MaskSecretLine));
                    _logger.LORVENIATraceFormat("{0}: {1}", _WpaSupplicantFileName, content);
                }
            }
        }

        /// <summary>
        /// Example: '  psk="secret"' becomes 'psk=***'; masked lines lose their indentation, while
        /// every other line, including null, is returned as given.
        /// </summary>
        private static string MaskSecretLine(string line)
        {
            var trimmed = line?.Trim() ?? string.Empty;
            if (trimmed.StartsWith(_ifacePskKey, StringComparison.OrdinalIgnoreCase) || trimmed.StartsWith(_ifaceSaeKey, StringComparison.OrdinalIgnoreCase))
            {
                return trimmed.Substring(0, trimmed.IndexOf('=') + 1) + "***";
            }
            return line;
        }

        #endregion
    }
}
