using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.Model.NomicEmbedText.Types;

/// <summary>
/// The nomic-embed-text model: texts in, one normalised embedding per text out.
/// </summary>
[ModelInterface("{5C0E3A5B-86E4-4C43-9C4B-1F5D0E2A7B61}", "1.0")]
public interface INomicEmbedText : IRunModel<NomicEmbedTextInput, NomicEmbedTextOutput>;
