/*
 * Binds the native LLM API to managed code through a single exported function, GetLlmApiBase,
 * which returns the address of a table of function pointers. The constructor copies that table
 * into the Api struct and wraps each entry in a delegate of matching signature. Each public method
 * forwards its arguments to its delegate and passes the int status through VerifySuccess, which
 * throws on any nonzero value. Calls that hand back native memory (query results, config values,
 * stop strings, stop tokens, tokens) pair with a Free call that returns it, and one shared
 * instance is exposed through Instance.
 */
using Torritix.ModelManagement.Framework.NativeLibraryGenerator;
using System.Buffers;
using System.Runtime.InteropServices;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

/// <summary>
/// Contains P/Invoke methods for interacting with the Torritix.ModelManagement.Framework.OpenVINOBindings library.
/// </summary>
[GeneratedLibrary(
    "Torritix.ModelManagement.Framework.OpenVINOBindings",
    "GetLlmApiBase",
    "LlmNativeMethodsImpl"
)]
public interface ILlmNativeMethods
{
    /// <summary>
    /// Initializes the LLM model.
    /// </summary>
    /// <param name="modelPath"></param>
    /// <param name="device"></param>
    /// <param name="contextLength"></param>
    /// <param name="modelHandle"></param>
    /// <param name="loggingFunctions"></param>
    /// <returns></returns>
    int InitializeModel(byte[] modelPath, int device, int contextLength, out nint modelHandle, nint loggingFunctions);

    /// <summary>
    /// Releases the LLM model.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <returns></returns>
    int ReleaseModel(nint modelHandle);

    /// <summary>
    /// Generates a response to a given prompt.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="prompt"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    int QueryModel(IntPtr modelHandle, byte[] prompt, out IntPtr result);

    /// <summary>
    /// Streams a response to a given prompt.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="prompt"></param>
    /// <param name="streamer"></param>
    /// <returns></returns>
    int StreamModel(nint modelHandle, byte[] prompt, Streamer streamer);

    /// <summary>
    /// Frees the result of a query.
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    int FreeQueryResult(nint result);

    /// <summary>
    /// Sets a property on the config file.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="propertyName"></param>
    /// <param name="propertyValue"></param>
    /// <returns></returns>
    int SetConfigProperty(nint modelHandle, string propertyName, string propertyValue);

    /// <summary>
    /// Gets a property from the config file.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="propertyName"></param>
    /// <param name="propertyValue"></param>
    /// <returns></returns>
    int GetConfigProperty(nint modelHandle, string propertyName, out nint propertyValue);

    /// <summary>
    /// Frees the result of a config property.
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    int FreeConfigPropertyResult(nint result);

    /// <summary>
    /// Sets the stop strings.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="stopStrings"></param>
    /// <param name="numStrings"></param>
    /// <returns></returns>
    int SetStopStrings(nint modelHandle, string[] stopStrings, int numStrings);

    /// <summary>
    /// Gets the stop strings.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="stopStrings"></param>
    /// <param name="numStrings"></param>
    /// <returns></returns>
    int GetStopStrings(nint modelHandle, out nint stopStrings, out int numStrings);

    /// <summary>
    /// Frees the stop strings.
    /// </summary>
    /// <param name="result"></param>
    /// <param name="numStrings"></param>
    /// <returns></returns>
    int FreeStopStrings(IntPtr result, int numStrings);

    /// <summary>
    /// Sets the stop tokens.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int SetStopTokens(nint modelHandle, long[] tokens, int numTokens);

    /// <summary>
    /// Gets the stop tokens.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int GetStopTokens(nint modelHandle, out nint tokens, out int numTokens);
   
    /// <summary>
    /// Frees the stop tokens.
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    int FreeStopTokens(IntPtr result);

    /// <summary>
    /// Tokenizes a prompt.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="prompt"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int Tokenize(nint modelHandle, byte[] prompt, out nint tokens, out int numTokens);
    
    /// <summary>
    /// Frees the tokens.
    /// </summary>
    /// <param name="tokens"></param>
    /// <returns></returns>
    int FreeTokens(nint tokens);
    
    /// <summary>
    /// Cancels the current operation.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <returns></returns>
    int Cancel(nint modelHandle);
    /// <summary>
    /// Compiles the LLM model.
    /// </summary>
    /// <param name="modelPath"></param>
    /// <param name="device"></param>
    /// <param name="contextLength"></param>
    /// <returns></returns>
    int Compile(byte[] modelPath, int device, int contextLength);
}

/// <summary>
/// Internal, so code outside this assembly reaches it only through the ILlmNativeMethods returned
/// by Instance.
/// </summary>
internal class LlmNativeMethodsImpl : ILlmNativeMethods
{
    /// <summary>
    /// Required pointers that must be present in the GetLlmApiBase function
    /// </summary>
    private struct Api
    {
        /// <summary>
        /// Fields are read by position from the native table, so their order and count must match
        /// its layout exactly; inserting, removing or reordering one shifts every later pointer and
        /// binds the wrong native function.
        /// </summary>
        public IntPtr InitializeModel;
        public IntPtr ReleaseModel;
        public IntPtr QueryModel;
        public IntPtr StreamModel;
        public IntPtr FreeQueryResult;
        public IntPtr SetConfigProperty;
        public IntPtr GetConfigProperty;
        public IntPtr FreeConfigPropertyResult;
        public IntPtr SetStopStrings;
        public IntPtr GetStopStrings;
        public IntPtr FreeStopStrings;
        public IntPtr SetStopTokens;
        public IntPtr GetStopTokens;
        public IntPtr FreeStopTokens;
        public IntPtr Tokenize;
        public IntPtr FreeTokens;
        public IntPtr Cancel;
        public IntPtr Compile;
    }

    /// <summary>
    /// Each delegate must match the signature of its native function; byte[] parameters carry text
    /// the caller has already encoded, while string parameters use the runtime's default delegate
    /// string marshalling.
    /// </summary>
    private delegate int DInitializeModel(byte[] modelPath, int device, int contextLength, out nint modelHandle, nint loggingFunctions);
    private delegate int DReleaseModel(nint modelHandle);
    private delegate int DQueryModel(nint modelHandle, byte[] prompt, out nint result);
    private delegate int DStreamModel(nint modelHandle, byte[] prompt, Streamer streamer);
    private delegate int DFreeQueryResult(nint result);
    private delegate int DSetConfigProperty(nint modelHandle, string propertyName, string propertyValue);
    private delegate int DGetConfigProperty(nint modelHandle, string propertyName, out nint propertyValue);
    private delegate int DFreeConfigPropertyResult(nint result);
    private delegate int DSetStopStrings(nint modelHandle, string[] stopStrings, int numStrings);
    private delegate int DGetStopStrings(nint modelHandle, out nint stopStrings, out int numStrings);
    private delegate int DFreeStopStrings(nint result, int numStrings);
    private delegate int DSetStopTokens(nint modelHandle, long[] tokens, int numTokens);
    private delegate int DGetStopTokens(nint modelHandle, out nint tokens, out int numTokens);
    private delegate int DFreeStopTokens(nint result);
    private delegate int DTokenize(nint modelHandle, byte[] prompt, out nint tokens, out int numTokens);
    private delegate int DFreeTokens(nint tokens);
    private delegate int DCancel(nint modelHandle);
    private delegate int DCompile(byte[] modelPath, int device, int contextLength);

    /// <summary>
    /// Holds the raw pointer table; the delegate fields below are built from it once in the
    /// constructor and never replaced.
    /// </summary>
    private readonly Api _api;
    private readonly DInitializeModel _InitializeModel;
    private readonly DReleaseModel _ReleaseModel;
    private readonly DQueryModel _QueryModel;
    private readonly DStreamModel _StreamModel;
    private readonly DFreeQueryResult _FreeQueryResult;
    private readonly DSetConfigProperty _SetConfigProperty;
    private readonly DGetConfigProperty _GetConfigProperty;
    private readonly DFreeConfigPropertyResult _FreeConfigPropertyResult;
    private readonly DSetStopStrings _SetStopStrings;
    private readonly DGetStopStrings _GetStopStrings;
    private readonly DFreeStopStrings _FreeStopStrings;
    private readonly DSetStopTokens _SetStopTokens;
    private readonly DGetStopTokens _GetStopTokens;
    private readonly DFreeStopTokens _FreeStopTokens;
    private readonly DTokenize _Tokenize;
    private readonly DFreeTokens _FreeTokens;
    private readonly DCancel _Cancel;
    private readonly DCompile _Compile;

    /// <summary>
    /// The only entry point bound by DllImport; every other native function is reached through the
    /// table this returns.
    /// </summary>
    [DllImport("Torritix.ModelManagement.Framework.OpenVINOBindings", EntryPoint = "GetLlmApiBase")]
    // The plug-in's own folder is named too: outside Windows the safe directories leave it out.
    [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory | DllImportSearchPath.SafeDirectories | DllImportSearchPath.UseDllDirectoryForDependencies)]
    private static extern nint GetLlmApiBase();

    /// <summary>
    /// Built by the type's static initialization before Instance is first read, so the native
    /// library loads then; an exception in the constructor surfaces as TypeInitializationException
    /// and the type stays unusable for the rest of the process.
    /// </summary>
    private static readonly ILlmNativeMethods _instance = new LlmNativeMethodsImpl();
    public static ILlmNativeMethods Instance => _instance;

    /// <summary>
    /// Private, so the static field holds the only instance.
    /// </summary>
    private LlmNativeMethodsImpl()
    {
        // Address of the native function table that the next line copies into _api.
        nint loggingDllHandle = GetLlmApiBase();
        // PtrToStructure makes a managed copy of the table, so later changes the native side makes
        // to its own table are not seen here.
        _api = Marshal.PtrToStructure<Api>(loggingDllHandle);
        // Each entry becomes a delegate typed to its signature; GetDelegateForFunctionPointer
        // throws on a zero pointer, which would abort construction.
        _InitializeModel = Marshal.GetDelegateForFunctionPointer<DInitializeModel>(_api.InitializeModel);
        _ReleaseModel = Marshal.GetDelegateForFunctionPointer<DReleaseModel>(_api.ReleaseModel);
        _QueryModel = Marshal.GetDelegateForFunctionPointer<DQueryModel>(_api.QueryModel);
        _StreamModel = Marshal.GetDelegateForFunctionPointer<DStreamModel>(_api.StreamModel);
        _FreeQueryResult = Marshal.GetDelegateForFunctionPointer<DFreeQueryResult>(_api.FreeQueryResult);
        _SetConfigProperty = Marshal.GetDelegateForFunctionPointer<DSetConfigProperty>(_api.SetConfigProperty);
        _GetConfigProperty = Marshal.GetDelegateForFunctionPointer<DGetConfigProperty>(_api.GetConfigProperty);
        _FreeConfigPropertyResult = Marshal.GetDelegateForFunctionPointer<DFreeConfigPropertyResult>(_api.FreeConfigPropertyResult);
        _SetStopStrings = Marshal.GetDelegateForFunctionPointer<DSetStopStrings>(_api.SetStopStrings);
        _GetStopStrings = Marshal.GetDelegateForFunctionPointer<DGetStopStrings>(_api.GetStopStrings);
        _FreeStopStrings = Marshal.GetDelegateForFunctionPointer<DFreeStopStrings>(_api.FreeStopStrings);
        _SetStopTokens = Marshal.GetDelegateForFunctionPointer<DSetStopTokens>(_api.SetStopTokens);
        _GetStopTokens = Marshal.GetDelegateForFunctionPointer<DGetStopTokens>(_api.GetStopTokens);
        _FreeStopTokens = Marshal.GetDelegateForFunctionPointer<DFreeStopTokens>(_api.FreeStopTokens);
        _Tokenize = Marshal.GetDelegateForFunctionPointer<DTokenize>(_api.Tokenize);
        _FreeTokens = Marshal.GetDelegateForFunctionPointer<DFreeTokens>(_api.FreeTokens);
        _Cancel = Marshal.GetDelegateForFunctionPointer<DCancel>(_api.Cancel);
        _Compile = Marshal.GetDelegateForFunctionPointer<DCompile>(_api.Compile);
    }

    /// <summary>
    /// The path arrives as bytes, so the caller chooses its text encoding; on success modelHandle
    /// receives the handle that every per-model call takes and that ReleaseModel finally gives
    /// back.
    /// </summary>
    public int InitializeModel(byte[] modelPath, int device, int contextLength, out nint modelHandle, nint loggingFunctions)
        => VerifySuccess(_InitializeModel.Invoke(modelPath, device, contextLength, out modelHandle, loggingFunctions), "An error occurred while calling InitializeModel");

    public int ReleaseModel(nint modelHandle)
        => VerifySuccess(_ReleaseModel.Invoke(modelHandle), "An error occurred while calling ReleaseModel");

    /// <summary>
    /// result receives a native pointer that stays owned by the native side until FreeQueryResult
    /// returns it, so the text must be read out before that call.
    /// </summary>
    public int QueryModel(nint modelHandle, byte[] prompt, out nint result)
        => VerifySuccess(_QueryModel.Invoke(modelHandle, prompt, out result), "An error occurred while calling QueryModel");

    /// <summary>
    /// The streamer is marshalled to a native callback: native code calls it with a string and
    /// reads back an int, and the marshalled pointer stays valid for the duration of this call.
    /// </summary>
    public int StreamModel(nint modelHandle, byte[] prompt, Streamer streamer)
        => VerifySuccess(_StreamModel.Invoke(modelHandle, prompt, streamer), "An error occurred while calling StreamModel");

    public int FreeQueryResult(nint result)
        => VerifySuccess(_FreeQueryResult.Invoke(result), "An error occurred while calling FreeQueryResult");

    /// <summary>
    /// Setting values travel as a name and a string, so numeric and boolean settings are sent as
    /// text.
    /// </summary>
    public int SetConfigProperty(nint modelHandle, string propertyName, string propertyValue)
        => VerifySuccess(_SetConfigProperty.Invoke(modelHandle, propertyName, propertyValue), "An error occurred while calling SetConfigProperty");

    /// <summary>
    /// propertyValue points at native memory to be returned with FreeConfigPropertyResult once
    /// read.
    /// </summary>
    public int GetConfigProperty(nint modelHandle, string propertyName, out IntPtr propertyValue)
        => VerifySuccess(_GetConfigProperty.Invoke(modelHandle, propertyName, out propertyValue), "An error occurred while calling GetConfigProperty");

    public int FreeConfigPropertyResult(nint result)
        => VerifySuccess(_FreeConfigPropertyResult.Invoke(result), "An error occurred while calling FreeConfigPropertyResult");

    /// <summary>
    /// Native code receives only the array and this count, so the count bounds what it reads; for
    /// two stop strings numStrings is 2.
    /// </summary>
    public int SetStopStrings(nint modelHandle, string[] stopStrings, int numStrings)
        => VerifySuccess(_SetStopStrings.Invoke(modelHandle, stopStrings, numStrings), "An error occurred while calling SetStopStrings");

    /// <summary>
    /// Gives back a native array pointer and its count; FreeStopStrings takes the same count again,
    /// so both must be kept until freeing.
    /// </summary>
    public int GetStopStrings(nint modelHandle, out nint stopStrings, out int numStrings)
        => VerifySuccess(_GetStopStrings.Invoke(modelHandle, out stopStrings, out numStrings), "An error occurred while calling GetStopStrings");

    public int FreeStopStrings(nint result, int numStrings)
        => VerifySuccess(_FreeStopStrings.Invoke(result, numStrings), "An error occurred while calling FreeStopStrings");

    /// <summary>
    /// Tokens are longs, the element type ITokenizer.Tokenize returns, so tokenized output can be
    /// passed here with its Length as numTokens.
    /// </summary>
    public int SetStopTokens(nint modelHandle, long[] tokens, int numTokens)
        => VerifySuccess(_SetStopTokens.Invoke(modelHandle, tokens, numTokens), "An error occurred while calling SetStopTokens");

    /// <summary>
    /// tokens points at numTokens native values; unlike FreeStopStrings, the matching
    /// FreeStopTokens takes only the pointer.
    /// </summary>
    public int GetStopTokens(nint modelHandle, out nint tokens, out int numTokens)
        => VerifySuccess(_GetStopTokens.Invoke(modelHandle, out tokens, out numTokens), "An error occurred while calling GetStopTokens");

    public int FreeStopTokens(nint result)
        => VerifySuccess(_FreeStopTokens.Invoke(result), "An error occurred while calling FreeStopTokens");

    /// <summary>
    /// The prompt is pre-encoded bytes, as in QueryModel; the numTokens values behind tokens must
    /// be copied into managed memory before FreeTokens releases them.
    /// </summary>
    public int Tokenize(nint modelHandle, byte[] prompt, out nint tokens, out int numTokens)
        => VerifySuccess(_Tokenize.Invoke(modelHandle, prompt, out tokens, out numTokens), "An error occurred while calling Tokenize");

    public int FreeTokens(nint tokens)
        => VerifySuccess(_FreeTokens.Invoke(tokens), "An error occurred while calling FreeTokens");

    /// <summary>
    /// Identified by the model handle alone; QueryModel and StreamModel block their calling thread,
    /// so a cancel for them has to come from another thread.
    /// </summary>
    public int Cancel(nint modelHandle)
        => VerifySuccess(_Cancel.Invoke(modelHandle), "An error occurred while calling Cancel");

    /// <summary>
    /// Takes the same path bytes, device and context length as InitializeModel but returns no
    /// handle, so nothing from this call needs releasing.
    /// </summary>
    public int Compile(byte[] modelPath, int device, int contextLength)
        => VerifySuccess(_Compile.Invoke(modelPath, device, contextLength), "An error occurred while calling Compile");

    /// <summary>
    /// Treats 0 as success and any other status as failure, so every wrapper that returns at all
    /// returns 0; callers learn of failure only through the exception.
    /// </summary>
    private static int VerifySuccess(int result, string message)
    {
        if (result != 0)
        {
            // The message joins the wrapper's text with the raw status: status 3 from QueryModel
            // gives "An error occurred while calling QueryModel: 3", and a negative status is
            // shown with its sign.
            throw new InvalidOperationException($"{message}: {result}");
        }

        return result;
    }
}
