using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.CapabilityContracts.TextEmbedding;

/// <summary>
/// Text embedding: each text (carrying the prefix its model expects) in, one embedding out.
/// </summary>
[ModelInterface("{0F3C8A52-7E0B-4F4B-9E61-2B6C1C9D4A10}", "1.0")]
[CapabilityContract]
public interface ITextEmbedding : IRunModel<TextEmbeddingInput, TextEmbeddingOutput>;

/// <param name="Texts">The texts to embed.</param>
/// <param name="Language">The language of the texts, e.g. "en".</param>
public record TextEmbeddingInput(string[] Texts, string Language) : IInput
{
    public Dictionary<string, object> ToDictionary() => new() { { nameof(Texts), Texts }, { nameof(Language), Language } };
}

/// <param name="Embeddings">One embedding per input text, in input order.</param>
public record TextEmbeddingOutput(float[][] Embeddings) : IOutput
{
    public Dictionary<string, object> ToDictionary() => new() { { nameof(Embeddings), Embeddings } };
}
