/*
 * Simulates the WLAN hardware library: instead of querying a device, each public method returns
 * fixed JSON text and deserializes it into the same model types a real library would return. Every
 * method takes the same path: take the shared static lock, get a canned JSON string from a private
 * producer, log it at trace level, deserialize it with the inherited `_JsonSettings`, check the
 * result and return it. Exceptions raised inside the try blocks are logged as fatal and turned
 * into null, or into an empty string for the version query. Nothing is stored between calls, so
 * repeated calls yield data with identical content.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Libraries;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Base.Service.Extensions;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Simulator.Libraries
{
    /// <summary>
    /// Works with `_logger` and `_JsonSettings` inherited from `HardwareLibraryBase`, so logging
    /// and JSON behaviour follow whatever the base class configures.
    /// </summary>
    public class HardwareWLanSimulatorLibrary : HardwareLibraryBase, IHardwareWLanLibrary
    {

        /// <summary>
        /// Static, so one lock is shared by all three query methods and by every instance of this
        /// class; at most one canned JSON string is produced at a time process-wide.
        /// </summary>
        private static readonly object _LockScanWlanSSID = new object();

        #region Public functions
        /// <summary>
        /// Returns the access points from the canned scan, or null if deserialization fails, if no
        /// access point list is bound, or if an exception occurs. The adapter name is neither
        /// trimmed nor passed on here; the scan text is the same for any name.
        /// </summary>
        public WirelessLanAccesspointInformationModel[] ScanWlan(string pc_WlanDev)
        {
            try
            {
                _logger.LORVENIADebug("HardwareWLanSimulatorLibrary.ScanWlanV2 Adapter ... ");

                string out_json;

                // Only fetching the JSON text is done under the lock; deserialization and logging
                // run outside it, so concurrent callers wait only for the string.
                lock (_LockScanWlanSSID)
                {
                    out_json = GetScanWlanJsonDummy();
                }

                _logger.LORVENIATraceFormat("HardwareWLanLibrary.ScanWlanV2 json '{0}'", out_json);

                // Unlike the other two queries, there is no whitespace check before this call, so
                // a blank string goes straight to Json.NET.
                WirelessLanScanSummaryModel l_model = JsonConvert.DeserializeObject<WirelessLanScanSummaryModel>(out_json, _JsonSettings);

                if (l_model == null)
                {
                    _logger.LORVENIAError("HardwareWLanSimulatorLibrary.ScanWlanV2 SummaryModel null after deserialize");
                    return null;
                }

                // The list sits under the key "AP-List" in the JSON; `AccessPoints` is filled only
                // if the model maps that key. Otherwise it stays null and the caller gets null
                // rather than an empty array.
                if (l_model.AccessPoints == null)
                {
                    _logger.LORVENIAWarn("HardwareWLanSimulatorLibrary.ScanWlanV2 AccessPoints null after deserialize");
                    return null;
                }

                _logger.LORVENIADebug("HardwareWLanSimulatorLibrary.ScanWlanV2 completed. {0} AccessPoints found.", l_model.AccessPoints?.Length.ToString());

                // On the canned data, a successful mapping yields seven entries, all reporting
                // frequency 5280.
                return l_model.AccessPoints;
            }
            catch (Exception e)
            {
                // Swallowing the exception here means a thrown error and an empty result look the
                // same to the caller: both come back as null.
                _logger.LORVENIAFatal("HardwareWLanSimulatorLibrary.ScanWlan", e);
            }
            return null;
        }

        /// <summary>
        /// Returns the adapter description (bands, channels, supported ciphers) from canned JSON,
        /// or null on blank text, a failed deserialization or an exception.
        /// </summary>
        public WirelessLanAdapterInformationModel GetWlanProperties(string pc_WlanDev)
        {
            try
            {
                // A null name becomes an empty string and surrounding whitespace is dropped, e.g.
                // " wlan0 " becomes "wlan0", so neither the log nor the producer ever receives
                // null.
                var l_WlanDev = pc_WlanDev?.Trim() ?? string.Empty;

                _logger.LORVENIADebug("HardwareWLanLibrary.GetWlanProperties Adapter '{0}' ... ", l_WlanDev);

                string out_json;

                lock (_LockScanWlanSSID)
                {
                    out_json = GetWlanPropertiesJsonDummy(l_WlanDev);
                }

                // This guard is what turns a blank producer result into null; on the canned text
                // it always passes.
                if (string.IsNullOrWhiteSpace(out_json))
                {
                    _logger.LORVENIAError("HardwareWLanSimulatorLibrary.GetWlanProperties json-string null or empty");
                    return null;
                }

                _logger.LORVENIATraceFormat("HardwareWLanSimulatorLibrary.GetWlanProperties json '{0}'", out_json);

                // Json.NET fills only the members the model maps. Keys the model does not know are
                // ignored unless `_JsonSettings` says otherwise.
                var l_model = JsonConvert.DeserializeObject<WirelessLanAdapterInformationModel>(out_json, _JsonSettings);

                if (l_model == null)
                {
                    _logger.LORVENIAError("HardwareWLanSimulatorLibrary.GetWlanProperties adapterModel null after deserialize");
                    return null;
                }

                _logger.LORVENIADebug("HardwareWLanSimulatorLibrary.GetWlanProperties completed.");

                return l_model;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("HardwareWLanSimulatorLibrary.GetWlanProperties", e);
            }
            return null;
        }

        /// <summary>
        /// Returns the current connection status of the adapter from canned JSON. Null results
        /// follow the same rules as `GetWlanProperties`.
        /// </summary>
        public WirelessLanAdapterConnectionModel GetWlanConnectionState(string pc_WlanDev)
        {
            try
            {
                // Same normalisation as in `GetWlanProperties`: null becomes empty and the name is
                // trimmed before logging and lookup.
                var l_WlanDev = pc_WlanDev?.Trim() ?? string.Empty;

                _logger.LORVENIADebug("HardwareWLanSimulatorLibrary.GetWlanConnectionState Adapter '{0}' ... ", l_WlanDev);

                string out_json;

                lock (_LockScanWlanSSID)
                {
                    out_json = GetWlanConnectionStateJsonDummy(l_WlanDev);
                }

                // Checked before deserializing so a blank string is reported as an error instead
                // of being handed to Json.NET.
                if (string.IsNullOrWhiteSpace(out_json))
                {
                    _logger.LORVENIAError("HardwareWLanSimulatorLibrary.GetWlanConnectionState json-string null or empty");
                    return null;
                }

                _logger.LORVENIATraceFormat("HardwareWLanSimulatorLibrary.GetWlanConnectionState json '{0}'", out_json);

                // The status values in the canned text are all JSON strings, including numeric
                // ones such as "5280" or "-61 ", so the model has to accept text for them.
                WirelessLanAdapterConnectionModel l_model = JsonConvert.DeserializeObject<WirelessLanAdapterConnectionModel>(out_json, _JsonSettings);

                if (l_model == null)
                {
                    _logger.LORVENIAError("HardwareWLanSimulatorLibrary.GetWlanConnectionState connectionStateModel null after deserialize");
                    return null;
                }

                _logger.LORVENIADebug("HardwareWLanSimulatorLibrary.GetWlanConnectionState completed.");

                return l_model;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("HardwareWLanSimulatorLibrary.GetWlanConnectionState", e);
            }
            return null;
        }


        /// <summary>
        /// Reports the version of the assembly that contains this class, not of any device driver.
        /// It returns an empty string instead of throwing when anything fails.
        /// </summary>
        public string GetWlanHardwareLibraryVersion()
        {
            try
            {
                _logger.LORVENIATraceFormat("HardwareWLanSimulatorLibrary.GetWlanHardwareLibraryVersion ...");

                string l_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // A thrown exception here is caught by the handler below, so this path also ends
                // in a logged fatal entry and an empty string.
                if (string.IsNullOrWhiteSpace(l_version))
                {
                    throw new Exception("HardwareWLanSimulatorLibrary.GetWlanHardwareLibraryVersion: _GetLibVersion returned null or empty");
                }

                _logger.LORVENIATraceFormat("HardwareWLanSimulatorLibrary.GetWlanHardwareLibraryVersion '{0}'", l_version);

                return l_version;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("HardwareWLanSimulatorLibrary.GetWlanHardwareLibraryVersion", e);
            }

            // Reached only after an exception. Callers must treat an empty string as "version
            // unknown".
            return string.Empty;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Produces the fixed scan result that `ScanWlan` deserializes. It takes no input, so every
        /// scan returns the same seven access points.
        /// </summary>
        private string GetScanWlanJsonDummy()
        {
           // In these entries, AuthMode 0 comes with empty Auth and cipher lists, 1 with PSK only,
           // 2 with SAE only, and 3 with both. A less negative Signal goes with a higher Quality,
           // e.g. -57 with 63 and -74 with 46. The verbatim string doubles each quote, so "" in
           // source is one quote in the JSON.
           return @"{""AP-List"": [
		            {
			            ""Auth"": [
				            ""(2) PSK"",
				            ""(8) SAE/SHA-256""
			            ],
			            ""AuthMode"": 3,
			            ""Capabilities"": [
				            ""16-PTKSA-RC"",
				            ""1-GTKSA-RC"",
				            ""MFP-capable"",
				            ""(0x008c)""
			            ],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [
				            ""CCMP""
			            ],
			            ""GroupMgmtCipher"": [],
			            ""MAC"": ""d8:32:14:83:da:7e"",
			            ""PairCipher"": [
				            ""CCMP""
			            ],
			            ""Quality"": 59,
			            ""RSN_Version"": 1,
			            ""SSID"": ""Tenda_83DA79_5G"",
			            ""Signal"": -61
		            },
		            {
			            ""Auth"": [
				            ""(2) PSK""
			            ],
			            ""AuthMode"": 1,
			            ""Capabilities"": [
				            ""4-PTKSA-RC"",
				            ""4-GTKSA-RC"",
				            ""MFP-capable"",
				            ""(0x00a8)""
			            ],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [
				            ""CCMP""
			            ],
			            ""GroupMgmtCipher"": [
				            ""AES-128-CMAC""
			            ],
			            ""MAC"": ""5c:5a:c7:dd:d7:ef"",
			            ""PairCipher"": [
				            ""CCMP""
			            ],
			            ""Quality"": 46,
			            ""RSN_Version"": 1,
			            ""SSID"": ""Guest-belreren-MX"",
			            ""Signal"": -74
		            },
		            {
			            ""Auth"": [
				            ""(2) PSK""
			            ],
			            ""AuthMode"": 1,
			            ""Capabilities"": [
				            ""4-PTKSA-RC"",
				            ""4-GTKSA-RC"",
				            ""MFP-capable"",
				            ""(0x00a8)""
			            ],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [
				            ""CCMP""
			            ],
			            ""GroupMgmtCipher"": [
				            ""AES-128-CMAC""
			            ],
			            ""MAC"": ""5c:5a:c7:dd:d7:ee"",
			            ""PairCipher"": [
				            ""CCMP""
			            ],
			            ""Quality"": 47,
			            ""RSN_Version"": 1,
			            ""SSID"": ""Template-II"",
			            ""Signal"": -73
		            },
		            {
			            ""Auth"": [
				            ""(2) PSK""
			            ],
			            ""AuthMode"": 1,
			            ""Capabilities"": [
				            ""4-PTKSA-RC"",
				            ""4-GTKSA-RC"",
				            ""(0x0028)""
			            ],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [
				            ""CCMP""
			            ],
			            ""GroupMgmtCipher"": [],
			            ""MAC"": ""5c:5a:c7:dd:d7:ed"",
			            ""PairCipher"": [
				            ""CCMP""
			            ],
			            ""Quality"": 46,
			            ""RSN_Version"": 1,
			            ""SSID"": ""Corporate-MX"",
			            ""Signal"": -74
		            },
		            {
			            ""Auth"": [],
			            ""AuthMode"": 0,
			            ""Capabilities"": [],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [],
			            ""GroupMgmtCipher"": [],
			            ""MAC"": ""d8:32:14:83:da:7c"",
			            ""PairCipher"": [],
			            ""Quality"": 63,
			            ""RSN_Version"": 11823,
			            ""SSID"": ""Tenda_83DA70-5G"",
			            ""Signal"": -57
		            },
		            {
			            ""Auth"": [
				            ""(8) SAE/SHA-256""
			            ],
			            ""AuthMode"": 2,
			            ""Capabilities"": [
				            ""16-PTKSA-RC"",
				            ""1-GTKSA-RC"",
				            ""MFP-required"",
				            ""MFP-capable"",
				            ""(0x00cc)""
			            ],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [
				            ""CCMP""
			            ],
			            ""GroupMgmtCipher"": [],
			            ""MAC"": ""d8:32:14:83:da:7d"",
			            ""PairCipher"": [
				            ""CCMP""
			            ],
			            ""Quality"": 63,
			            ""RSN_Version"": 1,
			            ""SSID"": ""Tenda_83DA78_5G"",
			            ""Signal"": -57
		            },
		            {
			            ""Auth"": [],
			            ""AuthMode"": 0,
			            ""Capabilities"": [],
			            ""Frequency"": 5280,
			            ""GroupCipher"": [],
			            ""GroupMgmtCipher"": [],
			            ""MAC"": ""d8:32:14:83:da:7f"",
			            ""PairCipher"": [],
			            ""Quality"": 63,
			            ""RSN_Version"": 60420,
			            ""SSID"": ""Tenda_83DA7A_5G"",
			            ""Signal"": -57
		            }
	            ]
            }";
        }


        /// <summary>
        /// Produces the fixed adapter description for `GetWlanProperties`. The parameter is
        /// accepted for the call shape, and the returned text is identical for every adapter name.
        /// </summary>
        private string GetWlanPropertiesJsonDummy(string parameters)
        {
            // Band 1 (base 2) lists channels 1 to 13 at 2407 + 5 × channel MHz, e.g. channel 6
            // gives 2437. Band 2 (base 5) lists channels 36 to 165 at 5000 + 5 × channel MHz, e.g.
            // 36 gives 5180 and 149 gives 5745. The 5280 used in the scan list is channel 56.
            // Ciphers holds eleven entries, each with its suite selector in parentheses.
            return @"{
					""Adapter"": ""wlan0"",
					""AuthMode"": 3,
					""BandList"": [
						{
							""Band"": 1,
							""BaseFrequenz"": 2,
							""ListChannel"": [
								{
									""ChannelNumber"": 1,
									""Frequenz"": 2412
								},
								{
									""ChannelNumber"": 2,
									""Frequenz"": 2417
								},
								{
									""ChannelNumber"": 3,
									""Frequenz"": 2422
								},
								{
									""ChannelNumber"": 4,
									""Frequenz"": 2427
								},
								{
									""ChannelNumber"": 5,
									""Frequenz"": 2432
								},
								{
									""ChannelNumber"": 6,
									""Frequenz"": 2437
								},
								{
									""ChannelNumber"": 7,
									""Frequenz"": 2442
								},
								{
									""ChannelNumber"": 8,
									""Frequenz"": 2447
								},
								{
									""ChannelNumber"": 9,
									""Frequenz"": 2452
								},
								{
									""ChannelNumber"": 10,
									""Frequenz"": 2457
								},
								{
									""ChannelNumber"": 11,
									""Frequenz"": 2462
								},
								{
									""ChannelNumber"": 12,
									""Frequenz"": 2467
								},
								{
									""ChannelNumber"": 13,
									""Frequenz"": 2472
								}
							]
						},
						{
							""Band"": 2,
							""BaseFrequenz"": 5,
							""ListChannel"": [
								{
									""ChannelNumber"": 36,
									""Frequenz"": 5180
								},
								{
									""ChannelNumber"": 40,
									""Frequenz"": 5200
								},
								{
									""ChannelNumber"": 44,
									""Frequenz"": 5220
								},
								{
									""ChannelNumber"": 48,
									""Frequenz"": 5240
								},
								{
									""ChannelNumber"": 52,
									""Frequenz"": 5260
								},
								{
									""ChannelNumber"": 56,
									""Frequenz"": 5280
								},
								{
									""ChannelNumber"": 60,
									""Frequenz"": 5300
								},
								{
									""ChannelNumber"": 64,
									""Frequenz"": 5320
								},
								{
									""ChannelNumber"": 100,
									""Frequenz"": 5500
								},
								{
									""ChannelNumber"": 104,
									""Frequenz"": 5520
								},
								{
									""ChannelNumber"": 108,
									""Frequenz"": 5540
								},
								{
									""ChannelNumber"": 112,
									""Frequenz"": 5560
								},
								{
									""ChannelNumber"": 116,
									""Frequenz"": 5580
								},
								{
									""ChannelNumber"": 120,
									""Frequenz"": 5600
								},
								{
									""ChannelNumber"": 124,
									""Frequenz"": 5620
								},
								{
									""ChannelNumber"": 128,
									""Frequenz"": 5640
								},
								{
									""ChannelNumber"": 132,
									""Frequenz"": 5660
								},
								{
									""ChannelNumber"": 136,
									""Frequenz"": 5680
								},
								{
									""ChannelNumber"": 140,
									""Frequenz"": 5700
								},
								{
									""ChannelNumber"": 149,
									""Frequenz"": 5745
								},
								{
									""ChannelNumber"": 153,
									""Frequenz"": 5765
								},
								{
									""ChannelNumber"": 157,
									""Frequenz"": 5785
								},
								{
									""ChannelNumber"": 161,
									""Frequenz"": 5805
								},
								{
									""ChannelNumber"": 165,
									""Frequenz"": 5825
								}
							]
						}
					],
					""Ciphers"": [
						""WEP40 (00-0f-ac:1))"",
						""WEP104 (00-0f-ac:5)"",
						""TKIP (00-0f-ac:2)"",
						""CCMP-128 (00-0f-ac:4)"",
						""CMAC (00-0f-ac:6)"",
						""GCMP-128 (00-0f-ac:8)"",
						""GCMP-256 (00-0f-ac:9)"",
						""CCMP-256 (00-0f-ac:10)"",
						""GMAC-128 (00-0f-ac:11)"",
						""GMAC-256 (00-0f-ac:12)"",
						""CMAC-256 (00-0f-ac:13)""
					],
					""Hardware"": ""phy0""
				}";
        }


        /// <summary>
        /// Produces the fixed connection status for `GetWlanConnectionState`. As with the
        /// properties producer, the parameter does not change the returned text.
        /// </summary>
        private string GetWlanConnectionStateJsonDummy(string parameters)
        {
            // The connected network's ssid, frequency, quality and signal match the first entry of
            // the scan list, so simulated scan and status agree. Some values keep trailing spaces,
            // e.g. "-61 " and "867.0 ", so code that parses them must trim first.
            return @"{
					""Adapter"": ""wlan0"",
					""Status"": {
						""address"": ""f0:b4:d2:b1:4c:c3"",
						""bssid"": ""d8:32:14:83:da:7e"",
						""freq"": ""5280"",
						""group_cipher"": ""CCMP"",
						""id"": ""0"",
						""ieee80211ac"": ""1"",
						""ip_address"": ""192.168.2.100"",
						""key_mgmt"": ""SAE"",
						""mgmt_group_cipher"": ""BIP"",
						""mode"": ""station"",
						""pairwise_cipher"": ""CCMP"",
						""pmf"": ""1"",
						""quality"": ""59"",
						""signal"": ""-61 "",
						""ssid"": ""Tenda_83DA79_5G"",
						""tx_bitrate"": ""867.0 "",
						""uuid"": ""9145d69b-956c-5401-8bf4-3abdc7ed5528"",
						""wifi_generation"": ""5"",
						""wpa_state"": ""COMPLETED""
					}
				}";
        }

        #endregion
    }
}
