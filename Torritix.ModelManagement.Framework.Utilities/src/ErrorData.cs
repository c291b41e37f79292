using DaldeLix.Common;
using Newtonsoft.Json;
using Torritix.ModelManagement.Framework.Utilities.Interface;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;

namespace Torritix.ModelManagement.Framework.Utilities.Telemetry
{
    /// <summary>
    /// One kind of error a plug-in ran into: how often and when first and last.
    /// </summary>
    public class ErrorData
    {
        public enum ErrorType
        {
            System,
            User,
        }

        public string Source { get; set; }

        public string Version { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public ErrorType Type { get; set; }

        public int Count { get; set; }

        public DateTime FirstTime { get; set; }

        public DateTime LastTime { get; set; }
    }

    public enum PluginState
    {
        ModelStartError,
        ModelStopError,
        ModelInitializationError,
        ModelUninitializationError,
        ModelCompilationError,
    }

    /// <summary>
    /// The error states of a model plug-in with the text recorded for them.
    /// </summary>
    public static class PluginStateInfo
    {
        public record Entry(PluginState State, string Reason);

        public static readonly Entry ModelStartError = new(PluginState.ModelStartError, "The model plug-in failed to start");
        public static readonly Entry ModelStopError = new(PluginState.ModelStopError, "The model plug-in failed to stop");
        public static readonly Entry ModelInitializationError = new(PluginState.ModelInitializationError, "The model failed to initialize");
        public static readonly Entry ModelUninitializationError = new(PluginState.ModelUninitializationError, "The model failed to uninitialize");
        public static readonly Entry ModelCompilationError = new(PluginState.ModelCompilationError, "The model failed to compile");
    }
}

namespace Torritix.ModelManagement.Framework.Utilities.Interface
{
    /// <summary>
    /// Keeps the error records of the plug-ins, per source.
    /// </summary>
    public interface IErrorDataRepository
    {
        void PushErrorData(string source, ErrorData errorData);
    }
}

namespace Torritix.ModelManagement.Framework.Utilities.Repository
{
    /// <summary>
    /// Keeps the error records in a JSON file (by default ErrorData.json in the common application
    /// data folder, under Torritix/ModelManagement). A repeated error (same source, code and
    /// description) raises the count and the last time of its record. Failures to write are logged,
    /// never thrown, so that recording an error cannot fail a plug-in.
    /// </summary>
    public class ErrorDataJsonRepository(ILog log, string filePath = null) : IErrorDataRepository
    {
        private static readonly object _fileLock = new();

        private readonly string _filePath = filePath ?? Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix", "ModelManagement", "ErrorData.json");

        public void PushErrorData(string source, ErrorData errorData)
        {
            try
            {
                lock (_fileLock)
                {
                    var all = Load();
                    if (!all.TryGetValue(source, out var records))
                    {
                        all[source] = records = new List<ErrorData>();
                    }
                    var known = records.FirstOrDefault(r => r.Code == errorData.Code && r.Description == errorData.Description);
                    if (known == null)
                    {
                        records.Add(errorData);
                    }
                    else
                    {
                        known.Count += errorData.Count;
                        known.LastTime = errorData.LastTime;
                        known.Version = errorData.Version;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(_filePath)!);
                    File.WriteAllText(_filePath, JsonConvert.SerializeObject(all, Formatting.Indented));
                }
            }
            catch (Exception ex)
            {
                log?.Error(ex, $"Unable to record the error data of {source} in {_filePath}");
            }
        }

        private Dictionary<string, List<ErrorData>> Load() =>
            File.Exists(_filePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, List<ErrorData>>>(File.ReadAllText(_filePath)) ?? new()
                : new();
    }
}
