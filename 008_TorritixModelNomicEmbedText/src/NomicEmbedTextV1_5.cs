using System.Diagnostics;
using System.Numerics.Tensors;
using System.Runtime.InteropServices;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.Model.NomicEmbedText.Types;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.PluginUtilities;
using Torritix.ModelManagement.Framework.RuntimeProvider.OrtHelpers;
using Torritix.ModelManagement.Framework.Utilities;
using Microsoft.ML.OnnxRuntime;
using Microsoft.ML.OnnxRuntime.Tensors;
using Torritix.ModelManagement.Framework.CapabilityContracts.TextEmbedding;
using Torritix.ModelManagement.Framework.Middleware;

namespace Torritix.Model.NomicEmbedText;

[Plugin("{AD4DF020-A6C7-4AEE-9755-0C672442DF05}", "NomicEmbedTextV1_5", Version = "1.0.0.0",
    Description = "nomic-embed-text-v1.5 embedding run model plugin")]
[PublishedInterface(typeof(IModelPlugin))]
[OptimizationTarget<CpuOptimizationTarget>]
[Model<INomicEmbedText>]
public class NomicEmbedTextV1_5 : BaseModel
{
    #region Private Constants

    private const string NomicEmbedTextPluginId = "{AD4DF020-A6C7-4AEE-9755-0C672442DF05}";
    private const string PluginName = "NomicEmbedTextV1_5";
    private const string NomicEmbedTextPluginVersion = "1.0.0.0";
    private const string PluginDescription = "nomic-embed-text-v1.5 embedding run model plugin";
    private const string LogId = "NomicET1.5";

    /// <summary>
    /// The dimensionality of a single embedding, in floats
    /// </summary>
    private const int EmbeddingSize = 768;

    /// <summary>
    /// The number of input texts that will be provided to a model per run
    /// </summary>
    internal const int ChunkSize = 5;

    /// <summary>
    /// The maximum number of model instances that will be created if we need to increase parallelism
    /// </summary>
    private const int MaxNumModels = 5;

    #endregion
    #region Private Fields

    private readonly IAgent _agent;
    private readonly List<OnnxModel> _embeddingModels;
    private readonly OnnxModel _tokenizerModel;
    private readonly ILog _log;

    #endregion
    #region Internal Constants

    internal const string OrtCpuRuntimeProviderGuid = "{F37B06BA-61E9-4810-A69D-CCB4B9B2790E}";

    #endregion
    #region Internal Properties

    internal int InitCount { get; private set; } = -1;

    #endregion
    #region Constructors

    /// <summary>
    /// Constructor for NomicEmbedTextV1_5Model.
    /// Registers methodsthat will execute tasks for this model.
    /// </summary>
    /// <param name="agent">The IAgent instance.</param>
    public NomicEmbedTextV1_5(IAgent agent) : base(agent)
    {
        _agent = agent;
        _log = _agent.CreateLogger(LogId, typeof(NomicEmbedTextV1_5));
        var embeddingModelPath = Path.Join(ModelsPath, "model_int8.onnx");
        var tokenizerModelPath = Path.Join(ModelsPath, "tokenizer.onnx");

        RegisterDefaultRunHandler<INomicEmbedText, NomicEmbedTextInput, NomicEmbedTextOutput>(
            RunImplAsync);
        RegisterDefaultRunHandler<ITextEmbedding, TextEmbeddingInput, TextEmbeddingOutput>(
            RunImplAsync);

        // Create MaxNumModels instances of the same embedding model file
        _embeddingModels = Enumerable.Range(0, MaxNumModels).Select(_ =>
            new OnnxModel(embeddingModelPath,
                GetEmbeddingsSessionOptions(),
                () => FindRuntimeProvider(agent))).ToList();
        _tokenizerModel = new OnnxModel(tokenizerModelPath, GetTokenizerSessionOptions(),
            () => FindRuntimeProvider(agent));

        // Set to -1 before this point and to 0 once construction finishes. It counts the
        // initialized embedding instances.
        InitCount = 0;
    }

    #endregion
    #region InputValidationMethods

    /// <summary>
    /// Performs input validation on the model inputs
    /// </summary>
    /// <param name="input">The object on which validation needs to be performed.</param>
    /// <returns>The Validationresult class object.</returns>
    [InputValidationMethod<INomicEmbedText>(ModelKind.ONNX)]
    public static async ValueTask<ValidationResult> ValidateNomicEmbedTextInputAsync(NomicEmbedTextInput input)
    {
        if (input.Texts == null ||
            input.Texts.Length == 0)
        {
            return await Task.FromResult(ValidationResult.FromError(new InvalidInputException("Texts must be provided.")));
        }

        // Rejects numeric values that were cast into NomicTask but are not defined members of the
        // enum.
        if (Enum.GetValues<NomicTask>().Contains(input.Task) == false)
        {
            return await Task.FromResult(ValidationResult.FromError(new InvalidInputException("Invalid task.")));
        }

        return await Task.FromResult(ValidationResult.FromSuccess());
    }

    /// <summary>
    /// Performs input validation on the model inputs
    /// </summary>
    /// <param name="output">The object on which validation needs to be performed.</param>
    /// <returns>The ValidationResult class object.</returns>
    [OutputValidationMethod<INomicEmbedText>(ModelKind.ONNX)]
    public static async ValueTask<ValidationResult> ValidateNomicEmbedTextOutputAsync(NomicEmbedTextOutput output)
    {
        if (output.Embeddings == null ||
            output.Embeddings.Length == 0)
        {
            return await Task.FromResult(ValidationResult.FromError(new InvalidOutputException("Embeddings must be provided.")));
        }

        foreach (var embedding in output.Embeddings)
        {
            if (embedding.Data == null ||
                embedding.Data.Length != EmbeddingSize)
            {
                return await Task.FromResult(ValidationResult.FromError(
                    new InvalidOutputException($"Each embedding must have a data array of size {EmbeddingSize}.")));
            }
        }

        return await Task.FromResult(ValidationResult.FromSuccess());
    }

    /// <summary>
    /// Performs input validation on the model inputs
    /// </summary>
    /// <param name="input">The object on which validation needs to be performed.</param>
    /// <returns>The Validationresult class object.</returns>
    [InputValidationMethod<ITextEmbedding>(ModelKind.ONNX)]
    public static async ValueTask<ValidationResult> ValidateTextEmbeddingInputAsync(TextEmbeddingInput input)
    {
        if (input.Texts == null ||
            input.Texts.Length == 0)
        {
            return await Task.FromResult(ValidationResult.FromError(new InvalidInputException("Texts must be provided.")));
        }

        // The match is exact and case-sensitive, so "EN" or "English" is rejected.
        if (input.Language is not "en" and not "english")
        {
            return await Task.FromResult(ValidationResult.FromError(new InvalidInputException("Language must be 'en' or 'english'.")));
        }

        return await Task.FromResult(ValidationResult.FromSuccess());
    }

    /// <summary>
    /// Performs input validation on the model inputs
    /// </summary>
    /// <param name="output">The object on which validation needs to be performed.</param>
    /// <returns>The ValidationResult class object.</returns>
    [OutputValidationMethod<ITextEmbedding>(ModelKind.ONNX)]
    public static async ValueTask<ValidationResult> ValidateTextEmbeddingOutputAsync(TextEmbeddingOutput output)
    {
        if (output.Embeddings == null ||
            !output.Embeddings.Any())
        {
            return await Task.FromResult(ValidationResult.FromError(new InvalidOutputException("Embeddings must be provided.")));
        }

        foreach (var embedding in output.Embeddings)
        {
            if (embedding.Length != EmbeddingSize)
            {
                return await Task.FromResult(ValidationResult.FromError(new InvalidOutputException($"Each embedding must have a size of {EmbeddingSize}.")));
            }
        }

        return await Task.FromResult(ValidationResult.FromSuccess());
    }

    #endregion
    #region Init/Uninit

    protected override async Task InitializeImplAsync(CancellationToken ct)
    {
        await Task.CompletedTask;

        // Initialize all the models here, synchronously
        _tokenizerModel.Initialize();
        // Only the first embedding instance is started here. Further instances are initialized on
        // demand in ScaleModels.
        lock (_embeddingModels)
        {
            _embeddingModels[0].Initialize();
            InitCount = 1;
        }
    }

    private SessionOptions GetEmbeddingsSessionOptions()
    {
        var so = new SessionOptions();
        so.AppendExecutionProvider_CPU();
        // The ONNX Runtime Extensions custom operators are registered for both sessions.
        so.RegisterOrtExtensions();
        // Passes a session config entry to ONNX Runtime. It applies only to the embedding sessions
        // and not to the tokenizer.
        so.AddSessionConfigEntry("session.dynamic_block_base", "4");
        return so;
    }

    private SessionOptions GetTokenizerSessionOptions()
    {
        var so = new SessionOptions();
        so.AppendExecutionProvider_CPU();
        so.RegisterOrtExtensions();
        return so;
    }

    #endregion
    #region Interop

    private static IDisposableReadOnlyDictionary<string, OrtValue> PreInputsToOnnx(OnnxModel model, string text)
    {
        return model.InputBuilder
            // Input is always batch size 1.
            .AddValue("text", OrtValue.CreateFromStringTensor(new DenseTensor<string>(new []{text}, [1])))
            .Build();
    }

    private static NomicEmbedTextTokenizerOutputs PreOutputsFromOnnx(IDisposableReadOnlyDictionary<string, OrtValue> outputs)
    {
        // ToArray copies the data out of the tokenizer's OrtValue, so the arrays stay valid after
        // the outputs are disposed.
        var inputIds = outputs["input_ids"].GetTensorMutableDataAsSpan<long>().ToArray();
        var tokenTypeIds = outputs["token_type_ids"].GetTensorMutableDataAsSpan<long>().ToArray();
        var attentionMask = outputs["attention_mask"].GetTensorMutableDataAsSpan<long>().ToArray();
        return new NomicEmbedTextTokenizerOutputs(inputIds, tokenTypeIds, attentionMask);
    }

    private static IDisposableReadOnlyDictionary<string, OrtValue> InputsToOnnx(
        OnnxModel model,
        long[][] inputIds,
        long[][] tokenTypeIds,
        long[][] attentionMasks)
    {
        // Flattens the jagged arrays row by row into a [batch, seqLen] tensor. The second
        // dimension is taken from row 0, so every row must already have the same length, and an
        // empty batch would throw at inputIds[0].
        return model.InputBuilder
            .AddValue("input_ids", OrtValue.CreateTensorValueFromMemory(inputIds.SelectMany(x => x).ToArray(), [inputIds.Length, inputIds[0].Length]))
            .AddValue("token_type_ids", OrtValue.CreateTensorValueFromMemory(tokenTypeIds.SelectMany(x => x).ToArray(), [tokenTypeIds.Length, tokenTypeIds[0].Length]))
            .AddValue("attention_mask",  OrtValue.CreateTensorValueFromMemory(attentionMasks.SelectMany(x => x).ToArray(), [attentionMasks.Length, attentionMasks[0].Length]))
            .Build();
    }

    /// <summary>
    /// Mean-pool the hidden state vectors corresponding to tokens in the input sequence.
    ///
    /// Mean pooling is applied on the hidden state tensor produced by the NomicEmbedText model like:
    ///
    /// last_hidden_states.shape: [batch_size, seq_len, hidden_state]
    /// </summary>
    /// <param name="value">OrtValue corresponding to last_hidden_state</param>
    /// <param name="shape">Result of value.GetTensorTypeAndShape().Shape</param>
    /// <param name="index">Index of the vector within the batch</param>
    /// <param name="attentionMask">Attention mask of that vector; padded positions (0) are left out</param>
    private static float[] MeanPool(OrtValue value, long[] shape, int index, long[] attentionMask)
    {
        var batchSize = (int)shape[0];
        var seqLen = (int)shape[1];
        var hiddenStateSize = (int)shape[2];

        // An index equal to batchSize is not rejected by this check.
        if (index > batchSize)
        {
            throw new ArgumentOutOfRangeException($"Attempting to mean pool a vector index {index} outside of the range [0, {batchSize})");
        }

        // Accumulate the sum in `acc`
        Span<float> acc = new float[hiddenStateSize];
        acc.Clear();
        for (int i = 0; i < seqLen; i++)
        {
            if (attentionMask[i] == 0)
            {
                continue;
            }

            // Strides depend only on shape, so they are identical on every iteration of this loop.
            var strides = ShapeUtils.GetStrides(shape);
            var startIndex = (int)ShapeUtils.GetIndex(strides, [index, i, 0]);
            var slice = value.GetTensorMutableDataAsSpan<float>()[startIndex..(startIndex + hiddenStateSize)];
            var currTotal = new float[hiddenStateSize];
            acc.CopyTo(currTotal);
            // Computes acc = slice * (1/seqLen) + previous acc over the token positions; padded
            // positions are skipped above. currTotal is a copy of acc, so the addend does not
            // alias the destination.
            TensorPrimitives.MultiplyAdd(slice, 1.0f / seqLen, currTotal, acc);
        }

        // After normalization the vector has unit length, so the 1/seqLen scaling above has no
        // effect on the final direction.
        return Normalize(acc);
    }

    private static Embedding[] OutputsFromOnnx(IDisposableReadOnlyDictionary<string, OrtValue> outputs, long[][] attentionMask)
    {
        var lastHiddenState = outputs["last_hidden_state"];
        var shape = lastHiddenState.GetTensorTypeAndShape().Shape;
        var outputArray = new float[shape[0]][];
        for (var i = 0; i < shape[0]; i++)
        {
            // Pull out individual hidden state vector from the batch (hence "index" param) and mean pool it
            outputArray[i] = MeanPool(lastHiddenState, shape, i, attentionMask[i]);
        }

        return Embedding.From(outputArray);
    }

    private static float[] Normalize(Span<float> data)
    {
        var normalized = new float[data.Length];
        // Despite its name, this holds the reciprocal of the L2 norm, not of the squared norm. An
        // all-zero vector would give an infinite factor.
        var normSquared = 1.0f / TensorPrimitives.Norm(data);
        TensorPrimitives.Multiply(data, normSquared, normalized);
        return normalized;
    }

    private record Chunk(string[] Texts, int ModelId, int Index);

    private record NomicEmbedTextTokenizerOutputs(long[] InputIds, long[] TokenTypeIds, long[] AttentionMask);

    private async Task<NomicEmbedTextOutput> RunImplAsync(NomicEmbedTextInput inputs, CancellationToken ct)
    {
        var taskPrefix = GetTaskPrefix(inputs.Task);

        ScaleModels(ComputeNumModels(inputs.Texts.Length));

        // Each chunk is assigned model i % InitCount, so chunks cycle across the initialized
        // instances. With 12 texts and 3 models, chunks 0,1,2 map to models 0,1,2. With 40 texts
        // and 5 models, chunk 5 goes back to model 0. ScaleModels must run first so that InitCount
        // is nonzero and matches the number of chunks.
        var chunks = inputs.Texts
            .Select(t => $"{taskPrefix}{t}")
            .Chunk(ChunkSize)
            .Select((c, i) => new Chunk(c, i % InitCount, i));
        var results = await EmbedParallelAsync(chunks, ct);

        // We need to always return the embeddings in the same order as the inputs
        var indexed = new List<Embedding>();
        foreach (var embedding in results.Select(e => e.Data))
        {
            indexed.Add(embedding);
        }

        return new NomicEmbedTextOutput([..indexed]);
    }

    private async Task<TextEmbeddingOutput> RunImplAsync(TextEmbeddingInput inputs, CancellationToken ct)
    {
        // Every task prefix but the empty Custom one is accepted. The texts must already carry
        // one, because this path adds only the empty Custom prefix.
        var allowedPrefixes = _nomicTaskPrefix
            .Where(kvp => kvp.Key != NomicTask.Custom)
            .Select(kvp => kvp.Value)
            .ToArray();

        // StartsWith with no comparison argument uses culture-sensitive comparison.
        var hasRequiredPrefix = inputs.Texts.All(t => allowedPrefixes.Any(p => t.StartsWith(p)));
        if (!hasRequiredPrefix)
        {
            throw new InvalidInputException($"The NomicEmbedTextV1_5 plugin requires the texts to start with one of {string.Join(", ", allowedPrefixes)}");
        }

        var taskPrefix = GetTaskPrefix(NomicTask.Custom);

        ScaleModels(ComputeNumModels(inputs.Texts.Length));

        // Chunk ids are assigned as i % InitCount, so the ScaleModels call above must come first.
        // The prefix for NomicTask.Custom is empty, so these texts pass through unchanged apart
        // from the prefix check.
        var chunks = inputs.Texts
            .Select(t => $"{taskPrefix}{t}")
            .Chunk(ChunkSize)
            .Select((c, i) => new Chunk(c, i % InitCount, i));

        var results = await EmbedParallelAsync(chunks, ct);
        var output = new TextEmbeddingOutput(results.Select(e => e.Data).ToArray());

        return output;
    }

    #endregion
    #region Model

    private static readonly Dictionary<NomicTask, string> _nomicTaskPrefix = new()
    {
        {NomicTask.Query, "search_query: "},
        {NomicTask.Document, "search_document: "},
        {NomicTask.Clustering, "clustering: "},
        {NomicTask.Classification, "classification: "},
        {NomicTask.Custom, ""}
    };

    private string GetTaskPrefix(NomicTask task)
    {
        if (_nomicTaskPrefix.TryGetValue(task, out var prefix))
        {
            return prefix;
        }

        throw new InvalidInputException($"{nameof(NomicTask)} {task} is invalid");
    }

    private async Task<Embedding[]> EmbedParallelAsync(IEnumerable<Chunk> chunks, CancellationToken ct)
    {
        using var sem = new KeyedSemaphore<int>();
        var results = new Dictionary<int, Embedding[]>();
        var sw = new Stopwatch();

        var totalItems = chunks.Sum(c => c.Texts.Length);
        // Picks the longest text across all chunks only for the log line. If there are no chunks
        // the value is null and is logged as -1.
        var maxItem = chunks.Select(x => x.Texts.MaxBy(t => t.Length)).MaxBy(x => x?.Length)?.Length;
        _log.Info($"Received {totalItems} text inputs with maximum text length {maxItem ?? -1}");
        sw.Start();

        // Chunks that share a model id are serialized by the keyed semaphore, because one model
        // instance runs only one chunk at a time. Chunks on different models run concurrently.
        await Parallel.ForEachAsync(chunks, async (chunk, ct) =>
        {
            var (texts, modelId, idx) = chunk;
            using var l = await sem.AcquireAsync(modelId, ct);

            _log.Info($"Begin processing chunk {idx} with {texts.Length} items");

            // Inputs are padded with zeros to the maximum token count within the chunk.
            var tokenized = texts
                .Select(x =>
                {
                    using var preInputs = PreInputsToOnnx(_tokenizerModel, x);
                    using var preOutputs = _tokenizerModel.Run(preInputs, ct);
                    return PreOutputsFromOnnx(preOutputs);
                })
                .ToArray();
            // The tokenizer runs one text at a time, so sequence lengths can differ within a
            // chunk. Every row is padded to the longest one so the batch forms a rectangular
            // [rows, maxLength] tensor, e.g. lengths 7, 12 and 9 become three rows of 12.
            var maxLength = tokenized.MaxBy(x => x.InputIds.Length)!.InputIds.Length;
            _log.Info($"Tokenized inputs with maximum token count {maxLength}");
            var inputIds = tokenized
                .Select(x => x.InputIds.Length == maxLength
                    ? x.InputIds
                    : [..x.InputIds, ..Enumerable.Range(0, maxLength - x.InputIds.Length).Select(_ => 0L)]).ToArray();
            var tokenTypeIds = tokenized
                .Select(x => x.TokenTypeIds.Length == maxLength
                    ? x.TokenTypeIds
                    : [..x.TokenTypeIds, ..Enumerable.Range(0, maxLength - x.TokenTypeIds.Length).Select(_ => 0L)]).ToArray();
            // Padding the attention mask with 0 marks the padded positions as non-tokens for the
            // model. All three arrays must get the same padding length, or the tensor shapes will
            // not match.
            var attentionMask = tokenized
                .Select(x => x.AttentionMask.Length == maxLength
                    ? x.AttentionMask
                    : [..x.AttentionMask, ..Enumerable.Range(0, maxLength - x.AttentionMask.Length).Select(_ => 0L)]).ToArray();

            var model = _embeddingModels[modelId];
            var nomicSw = new Stopwatch();
            nomicSw.Start();
            using var inputs = InputsToOnnx(model, inputIds, tokenTypeIds, attentionMask);
            using var output = model.Run(inputs, ct);
            var embeddings = OutputsFromOnnx(output, attentionMask);
            nomicSw.Stop();
            _log.Info($"Embedded {texts.Length} texts in {nomicSw.Elapsed.TotalSeconds} seconds");
            // The dictionary is not thread-safe, and the parallel bodies write to it concurrently.
            lock (results)
            {
                results[idx] = embeddings;
            }
        });

        sw.Stop();
        _log.Info($"Embedded {totalItems} texts in {sw.Elapsed.TotalSeconds} seconds");

        // Return results in sorted-by-original-order
        return FlattenResults(results);
    }

    /// <summary>
    /// Walks the keys 0,1,2,... and stops at the first missing key, which restores the input order
    /// no matter in which order the chunks finished. The result relies on the chunk indices being
    /// contiguous from 0.
    /// </summary>
    internal static Embedding[] FlattenResults(Dictionary<int, Embedding[]> results)
    {
        var index = 0;
        var flattened = new List<Embedding>();
        while (results.TryGetValue(index++, out var chunkEmbeddings))
        {
            flattened.AddRange(chunkEmbeddings);
        }

        return flattened.ToArray();
    }

    protected override async Task UninitializeImplAsync(CancellationToken ct)
    {
        await Task.CompletedTask;

        lock (_embeddingModels)
        {
            // Releases the instances in reverse order of initialization, and only those below
            // InitCount.
            for (int i = InitCount-1; i >= 0; --i)
            {
                _embeddingModels[i].Uninitialize();
            }
            InitCount = 0;
        }
        _tokenizerModel.Uninitialize();
    }

    private static int ComputeNumModels(int textCount)
    {
        // Rounds up so a partial chunk still gets a model, e.g. 12 texts with ChunkSize 5 is
        // ceil(2.4) = 3 models. The result is capped at MaxNumModels, so 40 texts asks for 8 but
        // gets 5.
        var requestedNumModels = (int)Math.Ceiling(textCount / (double)ChunkSize);
        var numModels = Math.Clamp(requestedNumModels, 0, MaxNumModels);
        return numModels;
    }

    /// <summary>
    /// Holding the lock keeps InitCount consistent with which instances are initialized. Growing
    /// initializes from index InitCount upward, and shrinking releases from the top down, so
    /// instances 0..InitCount-1 are always the live ones.
    /// </summary>
    private void ScaleModels(int modelCount)
    {
        lock (_embeddingModels)
        {
            if (modelCount == InitCount)
            {
                return;
            }

            _log.Info($"Scaling from {InitCount} models to {modelCount} models");

            if (modelCount > InitCount)
            {
                // InitCount is incremented only after each Initialize succeeds. If initialization
                // throws partway through, InitCount still counts only the models that were brought
                // up.
                for (var i = InitCount; i < modelCount; ++i)
                {
                    _embeddingModels[i].Initialize();
                    InitCount++;
                }

                return;
            }

            if (modelCount < InitCount)
            {
                for (var i = InitCount-1; i >= modelCount; --i)
                {
                    _embeddingModels[i].Uninitialize();
                    InitCount--;
                }
            }
        }
    }

    /// <summary>
    /// Unique id used to describe the Nomic embed text model group constraint
    /// </summary>
    [ConstraintValue("{613118A3-5E1A-4095-A1F6-7D425DBEEBC5}", true)]
    public string ModelGroupNameConstraintId => "nomic-embed-text-v1.5";

    private IOnnxRuntimeProvider FindRuntimeProvider(IAgent agent)
    {
        return agent.PluginManager.FindPluginByType<IOnnxRuntimeProvider>(PluginResolution.PreferInstalled);
    }

    #endregion
}
