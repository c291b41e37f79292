using Torritix.ModelManagement.Framework.NativeLibraryGenerator;
using System.Runtime.InteropServices;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

/// <summary>
/// Contains P/Invoke methods for interacting with the Torritix.ModelManagement.Framework.OpenVINOBindings library.
/// </summary>
[GeneratedLibrary(
    "Torritix.ModelManagement.Framework.OpenVINOBindings",
    "GetWhisperApiBase",
    "WhisperNativeMethodsImpl"
)]
public interface IWhisperNativeMethods
{
    /// <summary>
    /// Initializes the Whisper model.
    /// </summary>
    /// <param name="modelPath"></param>
    /// <param name="device"></param>
    /// <param name="modelHandle"></param>
    /// <param name="loggingFunctions"></param>
    /// <returns></returns>
    int InitializeModel(string modelPath, int device, out nint modelHandle, nint loggingFunctions);

    /// <summary>
    /// Releases the Whisper model.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <returns></returns>
    int ReleaseModel(nint modelHandle);

    /// <summary>
    /// Generates a response to a given audio input.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="audioInput"></param>
    /// <param name="inputSize"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    int QueryModel(IntPtr modelHandle, float[] audioInput, int inputSize, out IntPtr result);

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
    /// Gets the LangToId map.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="langToId"></param>
    /// <param name="numPairs"></param>
    /// <returns></returns>
    int GetLangToId(nint modelHandle, out nint langToId, out int numPairs);

    /// <summary>
    /// Sets the LangToId map.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="langToId"></param>
    int SetLangToId(nint modelHandle, nint langToId, int numPairs);

    /// <summary>
    /// Frees the LangToId map.
    /// </summary>
    /// <param name="result"></param>
    int FreeLangToId(nint result);

    /// <summary>
    /// Gets the BeginSuppressTokens.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int GetBeginSuppressTokens(nint modelHandle, out IntPtr tokens, out int numTokens);

    /// <summary>
    /// Sets the BeginSuppressTokens.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int SetBeginSuppressTokens(nint modelHandle, long[] tokens, int numTokens);

    /// <summary>
    /// Frees the BeginSuppressTokens.
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    int FreeBeginSuppressTokens(nint result);

    /// <summary>
    /// Gets the SuppressTokens.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int GetSuppressTokens(nint modelHandle, out nint tokens, out int numTokens);

    /// <summary>
    /// Sets the SuppressTokens.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <param name="tokens"></param>
    /// <param name="numTokens"></param>
    /// <returns></returns>
    int SetSuppressTokens(nint modelHandle, long[] tokens, int numTokens);

    /// <summary>
    /// Frees the SuppressTokens.
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    int FreeSuppressTokens(nint result);

    /// <summary>
    /// Cancels the current operation.
    /// </summary>
    /// <param name="modelHandle"></param>
    /// <returns></returns>
    int Cancel(nint modelHandle);
}

/// <summary>
/// Singleton binding to the native Whisper function table. It follows the same load, copy and
/// verify pattern as the LLM binding.
/// </summary>
internal class WhisperNativeMethodsImpl : IWhisperNativeMethods
{
    /// <summary>
    /// Required pointers that must be present in the GetWhisperApiBase function
    /// </summary>
    struct Api
    {
        public IntPtr InitializeModel;
        public IntPtr ReleaseModel;
        public IntPtr QueryModel;
        public IntPtr FreeQueryResult;
        public IntPtr SetConfigProperty;
        public IntPtr GetConfigProperty;
        public IntPtr FreeConfigPropertyResult;
        public IntPtr GetLangToId;
        public IntPtr SetLangToId;
        public IntPtr FreeLangToId;
        public IntPtr GetBeginSuppressTokens;
        public IntPtr SetBeginSuppressTokens;
        public IntPtr FreeBeginSuppressTokens;
        public IntPtr GetSuppressTokens;
        public IntPtr SetSuppressTokens;
        public IntPtr FreeSuppressTokens;
        public IntPtr Cancel;
    }

    /// <summary>
    /// Unlike the LLM binding, modelPath is passed as a string and marshalled by the runtime rather
    /// than as bytes chosen by the caller.
    /// </summary>
    private delegate int DInitializeModel(string modelPath, int device, out nint modelHandle, nint loggingFunctions);
    private delegate int DReleaseModel(nint modelHandle);
    /// <summary>
    /// inputSize is the number of float samples read from audioInput and should not exceed its
    /// length.
    /// </summary>
    private delegate int DQueryModel(nint modelHandle, float[] audioInput, int inputSize, out nint result);
    private delegate int DFreeQueryResult(nint result);
    private delegate int DSetConfigProperty(nint modelHandle, string propertyName, string propertyValue);
    private delegate int DGetConfigProperty(nint modelHandle, string propertyName, out nint propertyValue);
    private delegate int DFreeConfigPropertyResult(nint result);
    /// <summary>
    /// langToId points to numPairs native entries that must be released with FreeLangToId.
    /// </summary>
    private delegate int DGetLangToId(nint modelHandle, out nint langToId, out int numPairs);
    /// <summary>
    /// langToId is a native pointer built by the caller, holding numPairs entries in the layout the
    /// native side expects.
    /// </summary>
    private delegate int DSetLangToId(nint modelHandle, nint langToId, int numPairs);
    private delegate int DFreeLangToId(nint result);
    /// <summary>
    /// The token buffer returned here is released with FreeBeginSuppressTokens.
    /// </summary>
    private delegate int DGetBeginSuppressTokens(nint modelHandle, out nint tokens, out int numTokens);
    private delegate int DSetBeginSuppressTokens(nint modelHandle, long[] tokens, int numTokens);
    private delegate int DFreeBeginSuppressTokens(nint result);
    /// <summary>
    /// The native side hands back its own buffer and count as out parameters; FreeSuppressTokens
    /// releases the buffer.
    /// </summary>
    private delegate int DGetSuppressTokens(nint modelHandle, out nint tokens, out int numTokens);
    private delegate int DSetSuppressTokens(nint modelHandle, long[] tokens, int numTokens);
    private delegate int DFreeSuppressTokens(nint result);
    private delegate int DCancel(nint modelHandle);

    /// <summary>
    /// Raw pointers copied from the table. Calls use only the delegates built from them.
    /// </summary>
    private readonly Api _api;
    private readonly DInitializeModel _InitializeModel;
    private readonly DReleaseModel _ReleaseModel;
    private readonly DQueryModel _QueryModel;
    private readonly DFreeQueryResult _FreeQueryResult;
    private readonly DSetConfigProperty _SetConfigProperty;
    private readonly DGetConfigProperty _GetConfigProperty;
    private readonly DFreeConfigPropertyResult _FreeConfigPropertyResult;
    private readonly DGetLangToId _GetLangToId;
    private readonly DSetLangToId _SetLangToId;
    private readonly DFreeLangToId _FreeLangToId;
    private readonly DGetBeginSuppressTokens _GetBeginSuppressTokens;
    private readonly DSetBeginSuppressTokens _SetBeginSuppressTokens;
    private readonly DFreeBeginSuppressTokens _FreeBeginSuppressTokens;
    private readonly DGetSuppressTokens _GetSuppressTokens;
    private readonly DSetSuppressTokens _SetSuppressTokens;
    private readonly DFreeSuppressTokens _FreeSuppressTokens;
    private readonly DCancel _Cancel;

    /// <summary>
    /// Resolved on first use. If loading fails, the exception surfaces from Instance as a
    /// TypeInitializationException.
    /// </summary>
    [DllImport("Torritix.ModelManagement.Framework.OpenVINOBindings", EntryPoint = "GetWhisperApiBase")]
    // The plug-in's own folder is named too: outside Windows the safe directories leave it out.
    [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory | DllImportSearchPath.SafeDirectories | DllImportSearchPath.UseDllDirectoryForDependencies)]
    private static extern nint GetWhisperApiBase();

    /// <summary>
    /// A single shared instance per process, built during static initialization.
    /// </summary>
    private static readonly IWhisperNativeMethods _instance = new WhisperNativeMethodsImpl();
    public static IWhisperNativeMethods Instance => _instance;

    private WhisperNativeMethodsImpl()
    {
        // This is the address of the native Whisper function table. It has to stay valid for as
        // long as the delegates are used.
        nint loggingDllHandle = GetWhisperApiBase();
        _api = Marshal.PtrToStructure<Api>(loggingDllHandle);
        _InitializeModel = Marshal.GetDelegateForFunctionPointer<DInitializeModel>(_api.InitializeModel);
        _ReleaseModel = Marshal.GetDelegateForFunctionPointer<DReleaseModel>(_api.ReleaseModel);
        _QueryModel = Marshal.GetDelegateForFunctionPointer<DQueryModel>(_api.QueryModel);
        _FreeQueryResult = Marshal.GetDelegateForFunctionPointer<DFreeQueryResult>(_api.FreeQueryResult);
        _SetConfigProperty = Marshal.GetDelegateForFunctionPointer<DSetConfigProperty>(_api.SetConfigProperty);
        _GetConfigProperty = Marshal.GetDelegateForFunctionPointer<DGetConfigProperty>(_api.GetConfigProperty);
        _FreeConfigPropertyResult = Marshal.GetDelegateForFunctionPointer<DFreeConfigPropertyResult>(_api.FreeConfigPropertyResult);
        _GetLangToId = Marshal.GetDelegateForFunctionPointer<DGetLangToId>(_api.GetLangToId);
        _SetLangToId = Marshal.GetDelegateForFunctionPointer<DSetLangToId>(_api.SetLangToId);
        _FreeLangToId = Marshal.GetDelegateForFunctionPointer<DFreeLangToId>(_api.FreeLangToId);
        _GetBeginSuppressTokens = Marshal.GetDelegateForFunctionPointer<DGetBeginSuppressTokens>(_api.GetBeginSuppressTokens);
        _SetBeginSuppressTokens = Marshal.GetDelegateForFunctionPointer<DSetBeginSuppressTokens>(_api.SetBeginSuppressTokens);
        _FreeBeginSuppressTokens = Marshal.GetDelegateForFunctionPointer<DFreeBeginSuppressTokens>(_api.FreeBeginSuppressTokens);
        _GetSuppressTokens = Marshal.GetDelegateForFunctionPointer<DGetSuppressTokens>(_api.GetSuppressTokens);
        _SetSuppressTokens = Marshal.GetDelegateForFunctionPointer<DSetSuppressTokens>(_api.SetSuppressTokens);
        _FreeSuppressTokens = Marshal.GetDelegateForFunctionPointer<DFreeSuppressTokens>(_api.FreeSuppressTokens);
        _Cancel = Marshal.GetDelegateForFunctionPointer<DCancel>(_api.Cancel);
    }

    /// <summary>
    /// The handle returned here is owned by the caller and must be passed to ReleaseModel exactly
    /// once.
    /// </summary>
    public int InitializeModel(string modelPath, int device, out nint modelHandle, nint loggingFunctions)
        => VerifySuccess(_InitializeModel.Invoke(modelPath, device, out modelHandle, loggingFunctions), "An error occurred while calling InitializeModel");

    public int ReleaseModel(nint modelHandle)
        => VerifySuccess(_ReleaseModel.Invoke(modelHandle), "An error occurred while calling ReleaseModel");

    /// <summary>
    /// On success, result must be freed with FreeQueryResult.
    /// </summary>
    public int QueryModel(nint modelHandle, float[] audioInput, int inputSize, out nint result)
        => VerifySuccess(_QueryModel.Invoke(modelHandle, audioInput, inputSize, out result), "An error occurred while calling QueryModel");

    public int FreeQueryResult(nint result)
        => VerifySuccess(_FreeQueryResult.Invoke(result), "An error occurred while calling FreeQueryResult");

    public int SetConfigProperty(nint modelHandle, string propertyName, string propertyValue)
        => VerifySuccess(_SetConfigProperty.Invoke(modelHandle, propertyName, propertyValue), "An error occurred while calling SetConfigProperty");

    /// <summary>
    /// The property value must be released with FreeConfigPropertyResult.
    /// </summary>
    public int GetConfigProperty(nint modelHandle, string propertyName, out nint propertyValue)
        => VerifySuccess(_GetConfigProperty.Invoke(modelHandle, propertyName, out propertyValue), "An error occurred while calling GetConfigProperty");

    public int FreeConfigPropertyResult(nint result)
        => VerifySuccess(_FreeConfigPropertyResult.Invoke(result), "An error occurred while calling FreeConfigPropertyResult");

    /// <summary>
    /// A nonzero code throws, so langToId only needs to be freed when this call returns normally.
    /// </summary>
    public int GetLangToId(nint modelHandle, out nint langToId, out int numPairs)
        => VerifySuccess(_GetLangToId.Invoke(modelHandle, out langToId, out numPairs), "An error occurred while calling GetLangToId");

    public int SetLangToId(nint modelHandle, nint langToId, int numPairs)
        => VerifySuccess(_SetLangToId.Invoke(modelHandle, langToId, numPairs), "An error occurred while calling SetLangToId");

    public int FreeLangToId(nint result)
        => VerifySuccess(_FreeLangToId.Invoke(result), "An error occurred while calling FreeLangToId");

    public int GetBeginSuppressTokens(nint modelHandle, out nint tokens, out int numTokens)
        => VerifySuccess(_GetBeginSuppressTokens.Invoke(modelHandle, out tokens, out numTokens), "An error occurred while calling GetBeginSuppressTokens");

    public int SetBeginSuppressTokens(nint modelHandle, long[] tokens, int numTokens)
        => VerifySuccess(_SetBeginSuppressTokens.Invoke(modelHandle, tokens, numTokens), "An error occurred while calling SetBeginSuppressTokens");

    public int FreeBeginSuppressTokens(nint result)
        => VerifySuccess(_FreeBeginSuppressTokens.Invoke(result), "An error occurred while calling FreeBeginSuppressTokens");

    /// <summary>
    /// tokens receives native memory holding numTokens values, released by FreeSuppressTokens.
    /// </summary>
    public int GetSuppressTokens(nint modelHandle, out nint tokens, out int numTokens)
        => VerifySuccess(_GetSuppressTokens.Invoke(modelHandle, out tokens, out numTokens), "An error occurred while calling GetSuppressTokens");

    public int SetSuppressTokens(nint modelHandle, long[] tokens, int numTokens)
        => VerifySuccess(_SetSuppressTokens.Invoke(modelHandle, tokens, numTokens), "An error occurred while calling SetSuppressTokens");

    public int FreeSuppressTokens(nint result)
        => VerifySuccess(_FreeSuppressTokens.Invoke(result), "An error occurred while calling FreeSuppressTokens");

    /// <summary>
    /// Intended to interrupt a QueryModel call that is running on another thread for the same
    /// handle.
    /// </summary>
    public int Cancel(nint modelHandle)
        => VerifySuccess(_Cancel.Invoke(modelHandle), "An error occurred while calling Cancel");

    /// <summary>
    /// A nonzero native code becomes an InvalidOperationException, so a value returned from here is
    /// always 0.
    /// </summary>
    private static int VerifySuccess(int result, string message)
    {
        if (result != 0)
        {
            throw new InvalidOperationException($"{message}: {result}");
        }

        return result;
    }
}
