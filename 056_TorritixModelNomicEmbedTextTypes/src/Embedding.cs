using System.Collections;

namespace Torritix.Model.NomicEmbedText.Types;

/// <summary>
/// One embedding vector for one specific input
/// </summary>
/// <param name="Data">Embedding of the text data encoded with the given model</param>
public record Embedding(float[] Data)
{
    /// <summary>
    /// Implicit conversion from an <see cref="Embedding"/> class object to its contained float[] array
    /// </summary>
    /// <param name="self"><see cref="Embedding"/> class object</param>
    public static implicit operator float[](Embedding self) => self.Data;

    /// <summary>
    /// Implicit conversion from a raw float[] array to an <see cref="Embedding"/> class object
    /// </summary>
    /// <param name="self">Raw float[] array</param>
    public static implicit operator Embedding(float[] self) => new(self);

    /// <summary>
    /// Converts each element in a two-dimensional float array into an Embedding object.
    /// </summary>
    /// <param name="data">A jagged float array where each sub-array (float[]) represents individual embedding data to be converted into an Embedding.</param>
    /// <returns>An array of Embedding objects where each Embedding is constructed from the corresponding float array in the input.</returns>
    public static Embedding[] From(float[][] data) => data.Select(i => new Embedding(i)).ToArray();

    /// <summary>
    /// Compares two embeddings by the contents of their vectors.
    /// </summary>
    /// <param name="other">Embedding to compare with</param>
    /// <returns>True if both vectors hold the same values</returns>
    public virtual bool Equals(Embedding? other)
    {
        // Casting to object makes this a plain reference check that skips the record's generated
        // == operator, which itself calls Equals.
        if ((object?)other == null)
        {
            return false;
        }
        // Default record equality would compare the arrays by reference. This compares element by
        // element, so vectors match only with the same length and values in the same order.
        // GetHashCode uses the same comparer, so equal vectors hash alike.
        return StructuralComparisons.StructuralEqualityComparer.Equals(Data, other.Data);
    }

    /// <summary>
    /// Hash code based on the contents of the vector.
    /// </summary>
    public override int GetHashCode() => StructuralComparisons.StructuralEqualityComparer.GetHashCode(Data);
}
