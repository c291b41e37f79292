/*
 * Turns the Console's startup arguments into a dictionary keyed by StartingPlugin,
 * StartingPluginParameter and StartingPluginPriority. Arguments in key=value form are used when
 * any key contains "StartingPlugin"; otherwise the first non-blank argument is treated as a
 * protocol string and parsed by ProtocolStringParser. ExtractPluginParameter unwraps a parameter
 * from two JSON layers and is also used by ConsoleWindow to check and extract WM_COPYDATA
 * parameters. Malformed JSON yields empty results rather than thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using DaldeLix.Common;

namespace DaldeLix.UX.WPF.Console
{
    internal static class PluginParameterParser
    {
        // Check how the arguments are sent for StartingConsole plugin encoded or un encoded
        private static ParamTypes GetParamType(string[] startupArgs)
        {
            if(startupArgs == null)
            { 
                return ParamTypes.InValid;
            }

            // Null entries are removed, and an array of only nulls counts as invalid.
            startupArgs = startupArgs.Where(c => c != null).ToArray();
            if (startupArgs == null || startupArgs.Length <= 0)
            { 
                return ParamTypes.InValid;
            }

            foreach (string arg in startupArgs)
            {
                // For example "--StartingPlugin=abc" is trimmed, loses its leading dashes and is
                // split at the first '=', giving the key "StartingPlugin". Contains also matches
                // longer keys such as StartingPluginParameter. Arguments with no such key are
                // treated as encoded.
                string[] line = arg.Trim().TrimStart('-').Split(new char[] { '=' }, 2);
                if (line[0].Contains("StartingPlugin"))
                    return ParamTypes.UnEncoded;
            }
            
            return ParamTypes.Encoded;
        }

        // Extracts the StartingPlugin arguments values in string format key = pair value
        internal static Dictionary<string, string> ParsePluginArguments(string[] startupArgs, ILog log)
        {
            // An invalid argument set returns an empty dictionary, never null.
            log?.Trace("ParsePluginArguments- Enter");

            Dictionary<string, string> pairs =  new Dictionary<string, string>();
            
            ParamTypes paramType = GetParamType(startupArgs);
            if (paramType == ParamTypes.Encoded)
            {
                pairs = ParseEncodedArguments(startupArgs, log);
            }
            else if (paramType == ParamTypes.UnEncoded)
            {
                pairs = ParseUnEncodedArguments(startupArgs, log);
            }

            return pairs;
        }


        private static Dictionary<string, string> ParseEncodedArguments(string[] startupArgs, ILog log)
        {
            log?.Trace("ParsePluginArguments- Enter");

            var pairs = new Dictionary<string, string>();
            ShowPluginCommand showPluginCommand = null;

            // Only the first non-blank argument is parsed, and any later arguments are ignored.
            startupArgs = startupArgs.Where(c => !string.IsNullOrWhiteSpace(c)).ToArray();
            if (startupArgs.Length != 0 && !string.IsNullOrEmpty(startupArgs[0]))
            {
                showPluginCommand = ProtocolStringParser.ParseShowPluginCommand(startupArgs[0], log);
            }

            if (showPluginCommand != null)
            {
                // All three keys are written when the command parses. The parameter is stored as
                // the command gives it, without going through ExtractPluginParameter.
                pairs[ConsoleWindowConstants.StartingPlugin] = showPluginCommand.PluginId.ToString();
                pairs[ConsoleWindowConstants.StartingPluginParameter] = showPluginCommand.PluginParameter;
                // A missing priority becomes an empty string, which ConsoleWindow replaces with
                // the configured default.
                pairs[ConsoleWindowConstants.StartingPluginPriority] = showPluginCommand.PluginPriority != null ? showPluginCommand.PluginPriority.Value.ToString() : string.Empty;
            }

            return pairs;
        }

        private static Dictionary<string, string> ParseUnEncodedArguments(string[] startupArgs, ILog log)
        {
            log?.Trace("ParseUnEncodedArguments- Enter");


            var pairs = ReadUnEncodedPluginArguments(startupArgs, log);

            if (!pairs.ContainsKey(ConsoleWindowConstants.StartingPluginParameter))
            {
                return pairs;
            }

            // The JSON-wrapped parameter is replaced by its unwrapped value; if unwrapping fails,
            // the key stays with an empty string.
            pairs[ConsoleWindowConstants.StartingPluginParameter] = ExtractPluginParameter(pairs[ConsoleWindowConstants.StartingPluginParameter], log);
            

            return pairs;
        }

        // Pasrase the unencoded arguments
        private static Dictionary<string, string> ReadUnEncodedPluginArguments(string[] startupArgs, ILog log)
        {
            log?.Trace("ReadUnEncodedPluginArguments- Enter");

            var pairs = new Dictionary<string, string>();
           
            startupArgs = startupArgs.Where(c => !string.IsNullOrWhiteSpace(c)).ToArray();
            if (startupArgs == null || startupArgs.Length <= 0)
            { 
                return pairs;
            }

            foreach (string arg in startupArgs)
            {
                // Splitting with a limit of 2 keeps any '=' inside the value. Arguments without
                // '=' are skipped, a repeated key overwrites the earlier one, and keys are matched
                // case-sensitively.
                string[] line = arg.Trim().TrimStart('-').Split(new char[] { '=' }, 2);
                if (line.Length < 2)
                {
                    continue;
                }

                pairs[line[0].Trim()] = line[1].Trim();
            }

            var kvps = pairs.Select((kvp) => kvp.Key + " = " + kvp.Value);

            log?.Trace("ParseUnEncodedArguments: plugin parameters:: " + string.Join(" ", kvps));

            return pairs;
        }

        // Extracts the plugin parameter from the encoded or unencoded parameters
        internal static string ExtractPluginParameter(string pluginParam, ILog log)
        {
            log?.Trace("ExtractPluginParameter- Enter");

            // An empty string is returned when the input is blank, is not JSON of the expected
            // shape, has a model version other than 1, or has no inner model JSON. The worked
            // layers below show the expected nesting.
            string startingPluginParameter = string.Empty;

            // Plugin parameter arrived in non-native format
            // 1st level: "{\"ReadMe\": \"This is a Starting Plugin Parameter - JSON, but not natively passed - need to Serialize to strip down all escape characters.\", \"StartingPluginParameter\": \"{\\\"ParameterModelVersion\\\":1,\\\"ParameterModelJson\\\":\\\"{\\\\\\\"ParameterData\\\\\\\":\\\\\\\"Hello, I am a parsed model!\\\\\\\"}\\\"}\"}";
            // 2nd level: {\"ParameterModelVersion\":1,\"ParameterModelJson\":\"{\\\"ParameterData\\\":\\\"Hello, I am a parsed model!\\\"}\"}
            // 3rd level: {"ParameterData":"Hello, I am a parsed model!"}
            StartingPluginParameterModel startingPluginModel = GetStartingParamModelFromRoot(pluginParam, log);
            if (startingPluginModel != null)
            {
                ParameterModel modelFromRoot = GetParameterModel(startingPluginModel, log);
                if (modelFromRoot != null)
                {
                    startingPluginParameter = modelFromRoot.ParameterData;
                }
            }

            log?.Trace("ExtractPluginParameter:: plugin parameter =" + startingPluginParameter);

            return startingPluginParameter;
        }

        private static StartingPluginParameterModel GetStartingParamModelFromRoot(string pluginParam, ILog log)
        {
            log?.Trace("GetStartingParamModelFromRoot- Enter");

            try
            {
                if (string.IsNullOrWhiteSpace(pluginParam))
                {
                    return null;
                }

                // Only version 1 with non-null ParameterModelJson is accepted, and the JSON
                // literal null produces no model. Only the three exception types caught below are
                // turned into a null result.
                object obj = JsonSerializer.Deserialize(pluginParam, typeof(StartingPluginParameterModel));
                if (obj is StartingPluginParameterModel model &&
                    model.ParameterModelVersion == ConsoleWindowConstants.StartingPluginParameterModelVersion1 &&
                    model.ParameterModelJson != null)
                {
                    return model;
                }
            }
            catch (JsonException ex)
            {
                log?.Error(ex, $"{nameof(GetStartingParamModelFromRoot)} - {nameof(JsonException)}");
            }
            catch (NotSupportedException ex)
            {
                log?.Error(ex, $"{nameof(GetStartingParamModelFromRoot)} - {nameof(NotSupportedException)}");
            }
            catch (ArgumentNullException ex)
            {
                log?.Error(ex, $"{nameof(GetStartingParamModelFromRoot)} - {nameof(ArgumentNullException)}");
            }

            return null;
        }

        private static ParameterModel GetParameterModel(StartingPluginParameterModel staringPluginModel, ILog log)
        {
            log?.Trace("GetParameterModel- Enter");

            try
            {
                if (staringPluginModel?.ParameterModelJson == null)
                {
                    return null;
                }

                // The second layer is the ParameterModel whose ParameterData is the value handed
                // to the plug-in.
                object obj = JsonSerializer.Deserialize(staringPluginModel.ParameterModelJson, typeof(ParameterModel));
                if (obj is ParameterModel model)
                {
                    return model;
                }
            }
            catch (JsonException ex)
            {
                log?.Error(ex, $"{nameof(GetParameterModel)} - {nameof(JsonException)}");
            }
            catch (NotSupportedException ex)
            {
                log?.Error(ex, $"{nameof(GetParameterModel)} - {nameof(NotSupportedException)}");
            }
            catch (ArgumentNullException ex)
            {
                log?.Error(ex, $"{nameof(GetParameterModel)} - {nameof(ArgumentNullException)}");
            }

            return null;
        }
    }
}
