using System.Collections;
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.Model.NomicEmbedText.Types;

/// <summary>
/// Common output for nomic-embed-text.
/// </summary>
/// <param name="Embeddings">List of embeddings, one for each input text.</param>
public record NomicEmbedTextOutput(Embedding[] Embeddings) : IOutput
{
    /// <summary>
    /// Returns a dictionary representation of the NomicEmbedTextOutput object.
    /// </summary>
    /// <returns>A dictionary containing the properties of the NomicEmbedTextOutput object with their respective values.</returns>
    public Dictionary<string, object> ToDictionary() => new() { { nameof(Embeddings), Embeddings } };

    /// <summary>
    /// Compares two outputs by the contents of their embeddings.
    /// </summary>
    /// <param name="other">Output to compare with</param>
    /// <returns>True if both outputs hold the same embeddings</returns>
    public virtual bool Equals(NomicEmbedTextOutput? other)
    {
        // Reference-only null check through object, bypassing the record's == operator.
        if ((object?)other == null)
        {
            return false;
        }
        // Each element pair is compared through Embedding.Equals, so the inner vectors are
        // compared by content too. Order matters, since position links each embedding to its input
        // text.
        return StructuralComparisons.StructuralEqualityComparer.Equals(Embeddings, other.Embeddings);
    }

    /// <summary>
    /// Hash code based on the contained embeddings.
    /// </summary>
    public override int GetHashCode() => StructuralComparisons.StructuralEqualityComparer.GetHashCode(Embeddings);
}
