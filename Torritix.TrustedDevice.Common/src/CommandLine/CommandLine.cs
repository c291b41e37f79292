/*
 * Defines the numeric results of a BIOS verification with their texts, where the verification
 * keeps its registry settings and logs, and the settings of one run.
 * CommandLineParser.PopulateConfigFromCommandLineArgs starts from a new BiosAgentConfig, whose
 * constructor already holds a fresh random nonce. It then overwrites that config's defaults
 * argument by argument and returns a BiosReturnCodes value, which ReturnValue.DescriptiveMeaning
 * turns into text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Security.Cryptography;

namespace Torritix.TrustedDevice.Common.CommandLine
{
    /// <summary>
    /// Return codes of a BIOS verification.
    /// </summary>
    public static class BiosReturnCodes
    {
        /// <summary>
        /// Zero means success; every other code is a failure, and each one has a text in
        /// ReturnValue.
        /// </summary>
        public const int BIOS_RETURN_CODE_SUCCESS = 0;
        public const int BIOS_RETURN_CODE_VERIFICATION_FAILED = 1;
        public const int BIOS_RETURN_CODE_PROCESSING_ERROR = 2;
        public const int BIOS_RETURN_CODE_DRIVER_COM_ERROR = 3;
        public const int BIOS_RETURN_CODE_INVALID_DATA = 4;
        public const int BIOS_RETURN_CODE_NETWORK_COMM_ERROR = 5;
        public const int BIOS_RETURN_CODE_ERROR_RESPONSE = 6;
        public const int BIOS_RETURN_CODE_STAGE3_ERROR = 7;
        public const int BIOS_RETURN_CODE_UNSUPPORTED_PLATFORM = 8;
        public const int BIOS_RETURN_CODE_UNSUPPORTED_VERSION = 9;
        public const int BIOS_RETURN_CODE_PLATFORM_UNKNOWN_ID = 10;
        public const int BIOS_RETURN_CODE_ERROR_PLUGINS = 11;
        public const int BIOS_RETURN_CODE_CANCELLATION = 12;
        public const int BIOS_RETURN_CODE_INVALID_ARGUMENT = 13;
    }

    /// <summary>
    /// Text of the BIOS return codes.
    /// </summary>
    public static class ReturnValue
    {
        /// <summary>
        /// Holds one entry for each of the fourteen codes above; a duplicate key here would make
        /// the initializer throw when the class is first used.
        /// </summary>
        private static readonly Dictionary<int, string> Meanings = new Dictionary<int, string>
        {
            { BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS, "BIOS verification passed" },
            { BiosReturnCodes.BIOS_RETURN_CODE_VERIFICATION_FAILED, "BIOS verification failed" },
            { BiosReturnCodes.BIOS_RETURN_CODE_PROCESSING_ERROR, "Processing error" },
            { BiosReturnCodes.BIOS_RETURN_CODE_DRIVER_COM_ERROR, "Driver communication error" },
            { BiosReturnCodes.BIOS_RETURN_CODE_INVALID_DATA, "Invalid BIOS data" },
            { BiosReturnCodes.BIOS_RETURN_CODE_NETWORK_COMM_ERROR, "Network communication error" },
            { BiosReturnCodes.BIOS_RETURN_CODE_ERROR_RESPONSE, "Server error response" },
            { BiosReturnCodes.BIOS_RETURN_CODE_STAGE3_ERROR, "Server response could not be validated" },
            { BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_PLATFORM, "Platform not supported" },
            { BiosReturnCodes.BIOS_RETURN_CODE_UNSUPPORTED_VERSION, "BIOS version not supported" },
            { BiosReturnCodes.BIOS_RETURN_CODE_PLATFORM_UNKNOWN_ID, "Unknown platform id" },
            { BiosReturnCodes.BIOS_RETURN_CODE_ERROR_PLUGINS, "Required plugins are missing" },
            { BiosReturnCodes.BIOS_RETURN_CODE_CANCELLATION, "Cancelled" },
            { BiosReturnCodes.BIOS_RETURN_CODE_INVALID_ARGUMENT, "Invalid argument" }
        };

        public static string DescriptiveMeaning(int returnCode)
        {
            // Falls back to generated text rather than null, so for example 42 gives "Unknown
            // return code 42".
            return Meanings.TryGetValue(returnCode, out var meaning) ? meaning : $"Unknown return code {returnCode}";
        }
    }

    /// <summary>
    /// Where the BIOS verification keeps its result.
    /// </summary>
    public static class BiosAppConsts
    {
        public const string ApplicationRegistryPath = AgentConfiguration.ConfigRegistryKey + @"\BIOSVerification";

        /// <summary>
        /// Computed on each read, so it follows TORRITIX_DATA if that variable changes while the
        /// process runs.
        /// </summary>
        public static string ApplicationLogPath => Path.Combine(SecureLogConfig.TorritixDataFolder, "TrustedDevice", "BIOSVerification");
    }

    /// <summary>
    /// Settings of a BIOS verification run.
    /// </summary>
    public class BiosAgentConfig : IBiosAgentConfig
    {
        /// <summary>
        /// Thirty-two random bytes encode to a 44-character Base64 string ending in one '=' padding
        /// character.
        /// </summary>
        public const int NonceLength = 32;

        public BiosAgentConfig()
        {
            var bytes = new byte[NonceLength];
            // The bytes come from the cryptographic random generator, which is disposed as soon as
            // they are filled.
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            // The constructor always sets a nonce, so Validate passes unless a caller later sets
            // NonceString to null or empty.
            NonceString = Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Both flags default to true, so an empty argument list means a headless run.
        /// </summary>
        public bool Run { get; set; } = true;

        public bool Headless { get; set; } = true;

        /// <summary>
        /// Fresh for every configuration; the server echoes it in its answer.
        /// </summary>
        public string NonceString { get; set; }

        /// <summary>
        /// A run needs a nonce for the server to echo.
        /// </summary>
        public bool Validate() => !string.IsNullOrEmpty(NonceString);
    }

    /// <summary>
    /// Reads the BIOS verification settings from command-line style arguments:
    /// -run / -norun, -headless / -ui, -nonce:&lt;value&gt;.
    /// </summary>
    public static class CommandLineParser
    {
        /// <summary>
        /// Config is set even on failure and holds every recognized argument applied in order, so
        /// with "-run -norun" the later one wins and Run is false. A null args array counts as
        /// empty and gives success.
        /// </summary>
        public static int PopulateConfigFromCommandLineArgs(string[] args, ILogHelper logHelper, out IBiosAgentConfig config, out List<string> unknownArgs)
        {
            var result = new BiosAgentConfig();
            unknownArgs = new List<string>();
            foreach (var arg in args ?? Array.Empty<string>())
            {
                // Strips every leading '-' and '/', so "-run", "--run" and "/run" are the same
                // switch.
                var name = arg.TrimStart('-', '/');
                var value = string.Empty;
                // Only the first ':' or '=' splits, so "-nonce:abc=" gives name "nonce" and value
                // "abc=", keeping the Base64 padding intact.
                var separator = name.IndexOfAny(new[] { ':', '=' });
                if (separator >= 0)
                {
                    value = name.Substring(separator + 1);
                    name = name.Substring(0, separator);
                }

                // Names match without regard to case; the value keeps its case, which a Base64
                // nonce needs.
                switch (name.ToLowerInvariant())
                {
                    case "run":
                        result.Run = true;
                        break;
                    case "norun":
                        result.Run = false;
                        break;
                    case "headless":
                        result.Headless = true;
                        break;
                    case "ui":
                        result.Headless = false;
                        break;
                    // A nonce with no value or only blank text falls through to default, so it
                    // counts as unknown and the generated nonce stays.
                    case "nonce" when !string.IsNullOrWhiteSpace(value):
                        result.NonceString = value;
                        break;
                    default:
                        unknownArgs.Add(arg);
                        break;
                }
            }

            config = result;
            // A single unknown argument fails the whole call, though the recognized ones were
            // still applied to config.
            if (unknownArgs.Any())
            {
                logHelper?.LogWarning($"Unknown arguments: {string.Join(" ", unknownArgs)}");
                return BiosReturnCodes.BIOS_RETURN_CODE_INVALID_ARGUMENT;
            }

            return BiosReturnCodes.BIOS_RETURN_CODE_SUCCESS;
        }
    }
}
