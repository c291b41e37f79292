using DaldeLix.Interfaces;
using Microsoft.ML.OnnxRuntime;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.RuntimeProvider.OrtHelpers.Implementations;

namespace Torritix.ModelManagement.Framework.RuntimeProvider.OrtHelpers
{
    /// <summary>
    /// A runtime provider plug-in that opens ONNX models as ONNX Runtime sessions.
    /// </summary>
    public interface IOnnxRuntimeProvider : IRuntimeProvider, IAgentPlugin
    {
        /// <summary>
        /// The caller owns the session and disposes it.
        /// </summary>
        InferenceSession InitializeModel(string modelPath, SessionOptions options);
    }

    /// <summary>
    /// A read-only dictionary that disposes its values with itself (ONNX values hold native memory).
    /// </summary>
    public interface IDisposableReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>, IDisposable;

    /// <summary>
    /// One ONNX model file: the session is opened through the runtime provider on Initialize and
    /// closed on Uninitialize; Run feeds named inputs and returns all outputs by name.
    /// </summary>
    public class OnnxModel(string modelPath, SessionOptions options, Func<IOnnxRuntimeProvider> runtimeProvider)
    {
        private InferenceSession? _session;

        /// <summary>
        /// A new builder for the inputs of one run.
        /// </summary>
        public InputBuilder InputBuilder => new();

        public void Initialize()
        {
            _session ??= runtimeProvider().InitializeModel(modelPath, options);
        }

        public void Uninitialize()
        {
            _session?.Dispose();
            _session = null;
        }

        /// <summary>
        /// Runs the model; cancelling the token stops a run in progress.
        /// </summary>
        public IDisposableReadOnlyDictionary<string, OrtValue> Run(IReadOnlyDictionary<string, OrtValue> inputs, CancellationToken ct = default)
        {
            var session = _session ?? throw new InvalidOperationException($"The model {modelPath} is not initialized");
            ct.ThrowIfCancellationRequested();
            using var runOptions = new RunOptions();
            using var registration = ct.Register(() => runOptions.Terminate = true);
            var outputNames = session.OutputNames;
            var outputs = session.Run(runOptions, inputs.Keys.ToArray(), inputs.Values.ToArray(), outputNames);
            ct.ThrowIfCancellationRequested();
            return new DisposableReadOnlyDictionary<string, OrtValue>(outputNames.Zip(outputs).ToDictionary(p => p.First, p => p.Second));
        }
    }

    /// <summary>
    /// Collects the named input values of one run.
    /// </summary>
    public class InputBuilder
    {
        private readonly Dictionary<string, OrtValue> _values = new();

        public InputBuilder AddValue(string name, OrtValue value)
        {
            _values.Add(name, value);
            return this;
        }

        public IDisposableReadOnlyDictionary<string, OrtValue> Build() => new DisposableReadOnlyDictionary<string, OrtValue>(_values);
    }
}

namespace Torritix.ModelManagement.Framework.RuntimeProvider.OrtHelpers.Implementations
{
    public sealed class DisposableReadOnlyDictionary<TKey, TValue>(Dictionary<TKey, TValue> values)
        : IDisposableReadOnlyDictionary<TKey, TValue> where TKey : notnull
    {
        public TValue this[TKey key] => values[key];

        public IEnumerable<TKey> Keys => values.Keys;

        public IEnumerable<TValue> Values => values.Values;

        public int Count => values.Count;

        public bool ContainsKey(TKey key) => values.ContainsKey(key);

        public bool TryGetValue(TKey key, out TValue value) => values.TryGetValue(key, out value!);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => values.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            foreach (var value in values.Values.OfType<IDisposable>())
            {
                value.Dispose();
            }
            values.Clear();
        }
    }
}
