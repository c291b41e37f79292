/*
 * Wraps a native OpenVINO GenAI speech-recognition model in the same way as the language-model
 * wrapper. The constructor registers info and error logging callbacks, loads the model and builds
 * a config object that shares the model handle. Config properties are exchanged with the native
 * side as invariant-culture text, and token lists and the language table go through native buffers
 * that are copied and then freed with their matching calls. Query sends a block of float audio
 * samples and returns the native text result, with cancellation forwarded to the native cancel
 * call. Dispose releases the model, the logger block and the callback handles.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

internal class OpenVinoWhisperModel : IOpenVinoWhisperModel, IDisposable
{
    /// <summary>
    /// Assigned once in the constructor from the shared implementation instance.
    /// </summary>
    private readonly IWhisperNativeMethods NativeMethods;
    private IntPtr _model;

    private nint _logger;
    private GCHandle _logInfoHandle;
    private GCHandle _logErrorHandle;
    /// <summary>
    /// The delegates are held in fields as well as behind the GCHandles, so the object itself also
    /// keeps them reachable.
    /// </summary>
    private readonly LogDelegate _logInfoDelegate;
    private readonly LogDelegate _logErrorDelegate;
    /// <summary>
    /// Managed copy of the struct that is written into the _logger block.
    /// </summary>
    private LoggingFunctions _loggingFunctions;

    private ILog _log;

    private readonly WhisperGenerationConfig _config;
    public IWhisperGenerationConfig Config => _config;

    /// <summary>
    /// Loads the model on the device, as the LLM model does.
    /// </summary>
    public OpenVinoWhisperModel(string modelPath, OpenVinoDevice device, ILog log)
    {
        NativeMethods = WhisperNativeMethodsImpl.Instance;
        _log = log;
        _logInfoDelegate = LogInfo;
        _logErrorDelegate = LogError;
        _logInfoHandle = GCHandle.Alloc(_logInfoDelegate);
        _logErrorHandle = GCHandle.Alloc(_logErrorDelegate);
        _loggingFunctions = new LoggingFunctions
        {
            LogInfo = Marshal.GetFunctionPointerForDelegate(_logInfoDelegate),
            LogError = Marshal.GetFunctionPointerForDelegate(_logErrorDelegate)
        };
        // The block is allocated and filled before InitializeModel, which receives its address.
        _logger = Marshal.AllocHGlobal(Marshal.SizeOf<LoggingFunctions>());
        Marshal.StructureToPtr(_loggingFunctions, _logger, false);
        NativeMethods.InitializeModel(modelPath, (int)device, out _model, _logger);
        // Captures the model handle after loading. Construction makes no native call.
        _config = new WhisperGenerationConfig(_model, NativeMethods, log);
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void LogDelegate(string message);

    [StructLayout(LayoutKind.Sequential)]
    private struct LoggingFunctions
    {
        public nint LogInfo;
        public nint LogError;
    }

    private enum OpenVINODevice
    {
        CPU,
        GPU,
        NPU
    }

    /// <summary>
    /// Each property makes a native get or set call and caches nothing.
    /// </summary>
    private class WhisperGenerationConfig : IWhisperGenerationConfig
    {
        private readonly nint _model;
        private readonly IWhisperNativeMethods NativeMethods;
        private readonly ILog _log;

        public WhisperGenerationConfig(nint model, IWhisperNativeMethods nativeMethods, ILog log)
        {
            _model = model;
            NativeMethods = nativeMethods;
            _log = log;
        }

        /// <summary>
        /// Unlike the language-model version, T has no struct constraint, so string properties such
        /// as Language and GenerationTask use this same path. Converting to string returns the text
        /// as read.
        /// </summary>
        private T Get<T>([SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")] string propertyName)
        {
            nint resultPtr = IntPtr.Zero;
            string? strResult = null;
            try
            {
                NativeMethods.GetConfigProperty(_model, propertyName, out resultPtr);
                strResult = Marshal.PtrToStringUTF8(resultPtr);
                return (T)Convert.ChangeType(strResult, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to parse the data {strResult ?? "(unk)"} for property {propertyName} as {typeof(T).Name}: {ex}");
                throw;
            }
            finally
            {
                if (resultPtr != IntPtr.Zero)
                {
                    NativeMethods.FreeConfigPropertyResult(resultPtr);
                }
            }
        }

        /// <summary>
        /// Values become invariant-culture text, so a bool is sent as "True" or "False".
        /// </summary>
        private void Set<T>(string propertyName, T propertyValue)
        {
            NativeMethods.SetConfigProperty(_model, propertyName, Convert.ToString(propertyValue, CultureInfo.InvariantCulture)!);
        }

        public ulong DecoderStartTokenId
        {
            get => Get<ulong>("decoder_start_token_id");
            set => Set("decoder_start_token_id", value);
        }

        public ulong PadTokenId
        {
            get => Get<ulong>("pad_token_id");
            set => Set("pad_token_id", value);
        }

        public ulong MaxLength
        {
            get => Get<ulong>("max_length");
            set => Set("max_length", value);
        }

        public ulong MaxNewTokens
        {
            get => Get<ulong>("max_new_tokens");
            set => Set("max_new_tokens", value);
        }

        public ulong TranslateTokenId
        {
            get => Get<ulong>("translate_token_id");
            set => Set("translate_token_id", value);
        }

        public ulong TranscribeTokenId
        {
            get => Get<ulong>("transcribe_token_id");
            set => Set("transcribe_token_id", value);
        }

        public ulong NoTimestampsTokenId
        {
            get => Get<ulong>("no_timestamps_token_id");
            set => Set("no_timestamps_token_id", value);
        }

        public ulong MaxInitialTimestampIndex
        {
            get => Get<ulong>("max_initial_timestamp_index");
            set => Set("max_initial_timestamp_index", value);
        }

        public bool IsMultilingual
        {
            get => Get<bool>("is_multilingual");
            set => Set("is_multilingual", value);
        }

        public string Language
        {
            get => Get<string>("language");
            set => Set("language", value);
        }

        public string GenerationTask
        {
            get => Get<string>("task");
            set => Set("task", value);
        }

        public bool ReturnTimestamps
        {
            get => Get<bool>("return_timestamps");
            set => Set("return_timestamps", value);
        }

        public ulong EosTokenId
        {
            get => Get<ulong>("eos_token_id");
            set => Set("eos_token_id", value);
        }

        /// <summary>
        /// The getter builds a new dictionary on each access. Changes to the returned dictionary
        /// reach the model only if it is assigned back through the setter.
        /// </summary>
        public Dictionary<string, long> LanguageToId
        {
            get => GetLanguageToId();
            set => SetLanguageToId(value);
        }

        /// <summary>
        /// Sends the array with its count. The getter returns a fresh copy each time.
        /// </summary>
        public long[] BeginSuppressTokens
        {
            get => GetBeginSuppressTokens();
            set => NativeMethods.SetBeginSuppressTokens(_model, value, value.Length);
        }

        public long[] SuppressTokens
        {
            get => GetSuppressTokens();
            set => NativeMethods.SetSuppressTokens(_model, value, value.Length);
        }

        // 8 + 8 = 16 bytes
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct KeyValuePair
        {
            /// <summary>
            /// With CharSet.Unicode, this string field is marshalled as a pointer to a UTF-16
            /// string, not as the UTF-8 text used elsewhere in this class.
            /// </summary>
            public string key;
            public long value;
        }

        /// <summary>
        /// The native side returns a table of length pointers, each pointing to one KeyValuePair.
        /// Each struct is read and the pairs are collected into a dictionary, which throws if a key
        /// repeats. An empty table returns an empty dictionary without freeing. A null pointer or
        /// negative length throws.
        /// </summary>
        private Dictionary<string, long> GetLanguageToId()
        {
            nint resultsPtr = IntPtr.Zero;
            // Starts at -1 so that, if the native call throws, the finally block skips the free.
            var length = -1;
            try
            {
                NativeMethods.GetLangToId(_model, out resultsPtr, out length);
                if (length == 0)
                {
                    return new Dictionary<string, long>();
                }
                if (resultsPtr == IntPtr.Zero || length < 0)
                {
                    throw new InvalidOperationException("Failed to retrieve stop strings");
                }
                var resultsPtrs = new nint[length];
                Marshal.Copy(resultsPtr, resultsPtrs, startIndex: 0, resultsPtrs.Length);
                return resultsPtrs.Select(p=>Marshal.PtrToStructure<KeyValuePair>(p)).Select(p=>(p.key, p.value)).ToDictionary(p=>p.key, p=>p.value);
            }
            finally
            {
                if (resultsPtr != IntPtr.Zero && length > 0)
                {
                    NativeMethods.FreeLangToId(resultsPtr);
                }
            }
        }

        /// <summary>
        /// The native buffer holds length token values. They are copied as 64-bit integers and the
        /// buffer is then freed.
        /// </summary>
        private long[] GetBeginSuppressTokens()
        {
            nint resultsPtr = IntPtr.Zero;
            int length = -1;
            try
            {
                NativeMethods.GetBeginSuppressTokens(_model, out resultsPtr, out length);
                if (length == 0)
                {
                    return [];
                }
                if (resultsPtr == IntPtr.Zero || length < 0)
                {
                    throw new InvalidOperationException("Failed to retrieve stop tokens");
                }
                var results = new long[length];
                Marshal.Copy(resultsPtr, results, startIndex: 0, results.Length);
                return results;
            }
            finally
            {
                if (resultsPtr != IntPtr.Zero && length > 0)
                {
                    NativeMethods.FreeBeginSuppressTokens(resultsPtr);
                }
            }
        }

        /// <summary>
        /// Same buffer contract as GetBeginSuppressTokens, but it uses the suppress-token get and
        /// free calls.
        /// </summary>
        private long[] GetSuppressTokens()
        {
            nint resultsPtr = IntPtr.Zero;
            int length = -1;
            try
            {
                NativeMethods.GetSuppressTokens(_model, out resultsPtr, out length);
                if (length == 0)
                {
                    return [];
                }
                if (resultsPtr == IntPtr.Zero || length < 0)
                {
                    throw new InvalidOperationException("Failed to retrieve stop tokens");
                }
                var results = new long[length];
                Marshal.Copy(resultsPtr, results, startIndex: 0, results.Length);
                return results;
            }
            finally
            {
                if (resultsPtr != IntPtr.Zero && length > 0)
                {
                    NativeMethods.FreeSuppressTokens(resultsPtr);
                }
            }
        }

        /// <summary>
        /// Packs the entries into one contiguous block of KeyValuePair structs. For example, 3
        /// entries of 16 bytes need 48 bytes and are written at offsets 0, 16 and 32. The block is
        /// freed once SetLangToId returns, so the native side cannot keep the pointer.
        /// </summary>
        private void SetLanguageToId(Dictionary<string, long> languageToId)
        {
            var size = Marshal.SizeOf(typeof(KeyValuePair));
            var resultsPtr = Marshal.AllocHGlobal(languageToId.Count * size);

            try
            {
                for (var i = 0; i < languageToId.Count; i++)
                {
                    var x = languageToId.ElementAt(i);
                    Marshal.StructureToPtr(new KeyValuePair { key = x.Key, value = x.Value }, resultsPtr + (i * size), fDeleteOld: false);
                }
                NativeMethods.SetLangToId(_model, resultsPtr, languageToId.Count);
            }
            finally
            {
                Marshal.FreeHGlobal(resultsPtr);
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~OpenVinoWhisperModel()
    {
        Dispose(false);
    }

    /// <summary>
    /// Dispose and the finalizer run the same steps. Zeroing the fields afterwards makes a repeat
    /// call skip ReleaseModel, and FreeHGlobal on a zero pointer does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_model != IntPtr.Zero)
        {
            NativeMethods.ReleaseModel(_model);
        }
        Marshal.FreeHGlobal(_logger);
        if (_logInfoHandle.IsAllocated)
        {
            _logInfoHandle.Free();
        }
        if (_logErrorHandle.IsAllocated)
        {
            _logErrorHandle.Free();
        }

        _model = IntPtr.Zero;
        _logger = IntPtr.Zero;
    }

    /// <summary>
    /// Sends the audio samples together with their count. A cancelled token throws after the native
    /// call returns, and the result string is freed in the finally block either way.
    /// </summary>
    public string Query(float[] audioInput, CancellationToken ct = default)
    {
        var output = IntPtr.Zero;
        try
        {
            ct.ThrowIfCancellationRequested();
            using var _ = ct.Register(() => NativeMethods.Cancel(_model));

            NativeMethods.QueryModel(_model, audioInput, audioInput.Length, out output);

            ct.ThrowIfCancellationRequested();

            return Marshal.PtrToStringUTF8(output)!;
        }
        finally
        {
            if (output != IntPtr.Zero)
            {
                NativeMethods.FreeQueryResult(output);
            }
        }
    }

    /// <summary>
    /// Target of the native info callback. It forwards the message to the ILog supplied at
    /// construction.
    /// </summary>
    private void LogInfo(string message)
    {
        _log.Info(message);
    }

    private void LogError(string message)
    {
        _log.Error(message);
    }
}
