/*
 * Wraps a native OpenVINO GenAI language model behind a handle. The constructor registers two
 * logging callbacks with the native side and loads the model, and every later call passes that
 * handle back through the shared native-method table. The nested config class reads and writes
 * generation settings one property at a time as invariant-culture text, using the same handle.
 * Query and Stream run generation with the cancellation token wired to the native cancel call, and
 * the tokenizer view is this same object. Native buffers are copied into managed memory and then
 * handed to their matching free call, and Dispose releases the model, the logger block and the
 * callback handles.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

internal class OpenVinoLlmModel : IOpenVinoLlmModel, IDisposable, ITokenizer
{
    /// <summary>
    /// Native model handle filled by InitializeModel. Dispose checks it against zero before
    /// releasing and then resets it to zero.
    /// </summary>
    private nint _model;

    /// <summary>
    /// Unmanaged block holding the LoggingFunctions struct whose address is handed to the native
    /// side at load. Freed in Dispose.
    /// </summary>
    private nint _logger;
    /// <summary>
    /// These handles keep the two log delegates reachable while native code may still call them
    /// through their function pointers. Both are freed in Dispose.
    /// </summary>
    private GCHandle _logInfoHandle;
    private GCHandle _logErrorHandle;

    private ILog _log;

    /// <summary>
    /// One native-method table shared by all instances and by the static Compile, which runs
    /// without any loaded model.
    /// </summary>
    private static readonly ILlmNativeMethods NativeMethods = LlmNativeMethodsImpl.Instance;

    private readonly GenerationConfig _config;
    public ILlmGenerationConfig Config => _config;

    /// <summary>
    /// Sends the path as UTF-8 and the device as its integer enum value. It needs no instance and
    /// no model handle.
    /// </summary>
    public static void Compile(string modelPath, int contextLength, OpenVinoDevice device)
    {
        NativeMethods.Compile(modelPath.ToUtf8(), (int)device, contextLength);
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void LogDelegate(string message);

    /// <summary>
    /// Two function pointers, info first and error second. A C# struct is sequential by default, so
    /// the native side reads them in that order from the _logger block.
    /// </summary>
    public struct LoggingFunctions
    {
        public nint LogInfo;
        public nint LogError;
    }

    /// <summary>
    /// Loads the model on the device. The native side logs through the two callbacks, which the
    /// handles keep alive for the life of the model.
    /// </summary>
    public OpenVinoLlmModel(string modelPath, int contextLength, OpenVinoDevice device, ILog log)
    {
        _log = log;
        LogDelegate logInfo = LogInfo;
        LogDelegate logError = LogError;
        // The delegates are referenced only by locals, and a function pointer does not root its
        // delegate. Without these handles the garbage collector could reclaim the delegates while
        // the native side still holds their pointers.
        _logInfoHandle = GCHandle.Alloc(logInfo);
        _logErrorHandle = GCHandle.Alloc(logError);
        // The block is filled before InitializeModel because that call receives the block's
        // address.
        _logger = Marshal.AllocHGlobal(Marshal.SizeOf<LoggingFunctions>());
        Marshal.StructureToPtr(new LoggingFunctions
        {
            LogInfo = Marshal.GetFunctionPointerForDelegate(logInfo),
            LogError = Marshal.GetFunctionPointerForDelegate(logError)
        }, _logger, false);
        NativeMethods.InitializeModel(modelPath.ToUtf8(), (int)device, contextLength, out _model, _logger);
        // Built after loading because it captures the model handle by value. It reads nothing at
        // construction.
        _config = new GenerationConfig(_model, NativeMethods, log);
    }

    /// <summary>
    /// No property value is cached. Every getter and setter makes a native call, so each read
    /// reflects the model's current settings.
    /// </summary>
    private class GenerationConfig(nint model, ILlmNativeMethods nativeMethods, ILog log) : ILlmGenerationConfig
    {
        private readonly nint _model = model;
        private readonly ILlmNativeMethods NativeMethods = nativeMethods;
        private readonly ILog _log = log;

        /// <summary>
        /// Reads the property as a native UTF-8 string and converts it with the invariant culture,
        /// so the text "0.7" becomes 0.7f under any current culture. On a conversion failure it
        /// logs the raw text and rethrows. If a pointer was returned, the finally block frees it on
        /// success and on failure.
        /// </summary>
        private T Get<T>([SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")] string propertyName) where T : struct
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
        /// Follows the same path as Get but parses the text as a member of TEnum with Enum.Parse.
        /// That call is case-sensitive here and also accepts a numeric string.
        /// </summary>
        private TEnum GetEnum<TEnum>([SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")] string propertyName) where TEnum : struct, Enum
        {
            nint resultPtr = IntPtr.Zero;
            string? result = null;
            try
            {
                NativeMethods.GetConfigProperty(_model, propertyName, out resultPtr);
                result = Marshal.PtrToStringUTF8(resultPtr);
                return Enum.Parse<TEnum>(result);
            }
            catch (Exception ex)
            {
                _log.Error($"Failed to parse the data {result ?? "(unk)"} for property {propertyName} as {typeof(TEnum).Name}: {ex}");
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

        private void Set<T>(string propertyName, T propertyValue)
        {
            // Values are sent as invariant-culture text, so a bool goes as "True" or "False" and the
            // native side must accept that form.
            NativeMethods.SetConfigProperty(_model, propertyName, Convert.ToString(propertyValue, CultureInfo.InvariantCulture)!);
        }

        /// <summary>
        /// Sends the member's name, the same form GetEnum parses back.
        /// </summary>
        private void SetEnum<TEnum>(string propertyName, TEnum propertyValue) where TEnum : struct, Enum
        {
            NativeMethods.SetConfigProperty(_model, propertyName, Enum.GetName(propertyValue)!);
        }

        public float DiversityPenalty
        {
            get => Get<float>("diversity_penalty");
            set => Set("diversity_penalty", value);
        }

        public bool DoSample
        {
            get => Get<bool>("do_sample");
            set => Set("do_sample", value);
        }

        public ulong EosTokenId
        {
            get => Get<ulong>("eos_token_id");
            set => Set("eos_token_id", value);
        }

        public float FrequencyPenalty
        {
            get => Get<float>("frequency_penalty");
            set => Set("frequency_penalty", value);
        }

        public bool IgnoreEos
        {
            get => Get<bool>("ignore_eos");
            set => Set("ignore_eos", value);
        }

        public bool IncludeStopStrInOutput
        {
            get => Get<bool>("include_stop_str_in_output");
            set => Set("include_stop_str_in_output", value);
        }

        public float LengthPenalty
        {
            get => Get<float>("length_penalty");
            set => Set("length_penalty", value);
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

        public ulong MinNewTokens
        {
            get => Get<ulong>("min_new_tokens");
            set => Set("min_new_tokens", value);
        }

        public ulong NoRepeatNgramSize
        {
            get => Get<ulong>("no_repeat_ngram_size");
            set => Set("no_repeat_ngram_size", value);
        }

        public ulong NumBeams
        {
            get => Get<ulong>("num_beams");
            set => Set("num_beams", value);
        }

        public ulong NumBeamGroups
        {
            get => Get<ulong>("num_beam_groups");
            set => Set("num_beam_groups", value);
        }

        public ulong NumReturnSequences
        {
            get => Get<ulong>("num_return_sequences");
            set => Set("num_return_sequences", value);
        }

        public float PresencePenalty
        {
            get => Get<float>("presence_penalty");
            set => Set("presence_penalty", value);
        }

        public float RepetitionPenalty
        {
            get => Get<float>("repetition_penalty");
            set => Set("repetition_penalty", value);
        }

        public ulong RngSeed
        {
            get => Get<ulong>("rng_seed");
            set => Set("rng_seed", value);
        }

        public OpenVinoStopCriteria StopCriteria
        {
            get => GetEnum<OpenVinoStopCriteria>("stop_criteria");
            set => SetEnum("stop_criteria", value);
        }

        public float Temperature
        {
            get => Get<float>("temperature");
            set => Set("temperature", value);
        }

        public ulong TopK
        {
            get => Get<ulong>("top_k");
            set => Set("top_k", value);
        }

        public float TopP
        {
            get => Get<float>("top_p");
            set => Set("top_p", value);
        }

        /// <summary>
        /// The setter sends the whole array with its count. The getter fetches a new copy on every
        /// access, so editing the returned array does not change the model.
        /// </summary>
        public string[] StopStrings
        {
            get => GetStopStrings();
            set => NativeMethods.SetStopStrings(_model, value, value.Length);
        }

        public long[] StopTokens
        {
            get => GetStopTokens();
            set => NativeMethods.SetStopTokens(_model, value, value.Length);
        }

        /// <summary>
        /// The native side returns an array of length pointers to UTF-8 strings. The pointer table
        /// is copied, each entry is decoded, and then the native array is freed together with its
        /// length. A length of 0 returns an empty array without freeing. A null pointer or negative
        /// length throws, and a length of 2 yields two strings.
        /// </summary>
        private string[] GetStopStrings()
        {
            nint resultsPtr = IntPtr.Zero;
            // Starts at -1 so that if the native call throws before setting the length, the
            // finally block skips the free.
            var length = -1;
            try
            {
                NativeMethods.GetStopStrings(_model, out resultsPtr, out length);
                if (length == 0)
                {
                    return [];
                }
                if (resultsPtr == IntPtr.Zero || length < 0)
                {
                    throw new InvalidOperationException("Failed to retrieve stop strings");
                }
                var resultsPtrs = new nint[length];
                Marshal.Copy(resultsPtr, resultsPtrs, startIndex: 0, resultsPtrs.Length);
                return resultsPtrs.Select(p => Marshal.PtrToStringUTF8(p)!).ToArray();
            }
            finally
            {
                if (resultsPtr != IntPtr.Zero && length > 0)
                {
                    NativeMethods.FreeStopStrings(resultsPtr, length);
                }
            }
        }

        /// <summary>
        /// Same contract as GetStopStrings, except the native buffer holds the token values
        /// themselves. They are copied directly as 64-bit integers and the buffer is freed without
        /// a length.
        /// </summary>
        private long[] GetStopTokens()
        {
            nint resultsPtr = IntPtr.Zero;
            int length = -1;
            try
            {
                NativeMethods.GetStopTokens(_model, out resultsPtr, out length);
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
                    NativeMethods.FreeStopTokens(resultsPtr);
                }
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~OpenVinoLlmModel()
    {
        Dispose(false);
    }

    /// <summary>
    /// Dispose and the finalizer run the same steps. Zeroing the fields afterwards makes a second
    /// call skip ReleaseModel, and FreeHGlobal on a zero pointer does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_model != IntPtr.Zero)
        {
            // The model is released before the logger block and the callback handles, so the
            // callbacks are still valid while the model is torn down.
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
    /// Checks cancellation first, then registers a callback that asks the native side to cancel
    /// while QueryModel blocks. If the token was cancelled, the method throws after the call
    /// returns instead of returning the text. The result string is freed in the finally block
    /// either way.
    /// </summary>
    public string Query(string prompt, CancellationToken ct = default)
    {
        var output = IntPtr.Zero;
        try
        {
            ct.ThrowIfCancellationRequested();
            // This registration is disposed when the try block ends, before the finally block
            // frees the output.
            using var _ = ct.Register(() => NativeMethods.Cancel(_model));
            NativeMethods.QueryModel(_model, prompt.ToUtf8(), out output);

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
    /// Same cancellation pattern as Query, but output reaches the caller's callback instead of
    /// being returned as one string.
    /// </summary>
    public void Stream(string prompt, Func<string, bool> streamer, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        using var _ = ct.Register(() => NativeMethods.Cancel(_model));

        // Converts the caller's bool answer into the int the native streamer type expects: true
        // becomes 1 and false becomes 0.
        Streamer nativeStreamer = nativeResult =>
            streamer(nativeResult) ? 1 : 0;
        // Bound to a using declaration, so it lasts until StreamModel has returned and the method
        // exits.
        using var __ = DisposableHandle.Alloc(nativeStreamer);
        NativeMethods.StreamModel(_model, prompt.ToUtf8(), nativeStreamer);
        ct.ThrowIfCancellationRequested();
    }

    /// <summary>
    /// The tokenizer is this object, so it shares the model handle and the same lifetime.
    /// </summary>
    public ITokenizer GetTokenizer() => this;

    /// <summary>
    /// Follows the same buffer contract as the stop-token getter. Zero tokens gives an empty array,
    /// a null pointer or negative count throws, and otherwise the tokens are copied before the
    /// native buffer is freed.
    /// </summary>
    long[] ITokenizer.Tokenize(string prompt)
    {
        nint resultTokens = IntPtr.Zero;
        int numTokens = -1;
        try
        {
            NativeMethods.Tokenize(_model, prompt.ToUtf8(), out resultTokens, out numTokens);

            if (numTokens == 0)
            {
                return [];
            }

            if (resultTokens == IntPtr.Zero || numTokens < 0)
            {
                throw new InvalidOperationException("Unable to tokenize the prompt");
            }

            var tokens = new long[numTokens];
            Marshal.Copy(resultTokens, tokens, 0, numTokens);
            return tokens;
        }
        finally
        {
            if (resultTokens != IntPtr.Zero && numTokens > 0)
            {
                NativeMethods.FreeTokens(resultTokens);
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
