using System.Collections;
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.Model.NomicEmbedText.Types;

/// <summary>
/// Common inputs for nomic-embed-text.
/// </summary>
/// <param name="Texts">List of texts to embed.</param>
/// <param name="Task">Task type.</param>
public record NomicEmbedTextInput(string[] Texts, NomicTask Task) : IInput
{
    /// <summary>
    /// Returns a dictionary representation of the NomicEmbedTextInput object.
    /// </summary>
    /// <returns>A dictionary containing the properties of the NomicEmbedTextInput object with their respective values.</returns>
    public Dictionary<string, object> ToDictionary() => new() {
            { nameof(Texts), Texts },
            { nameof(Task), Task },
        };

    /// <summary>
    /// Compares two inputs by the contents of their texts and their task.
    /// </summary>
    /// <param name="other">Input to compare with</param>
    /// <returns>True if both inputs hold the same texts and task</returns>
    public virtual bool Equals(NomicEmbedTextInput? other)
    {
        // Reference-only null check through object, bypassing the record's == operator.
        if ((object?)other == null)
        {
            return false;
        }
        // Texts match element by element, in order and by ordinal string comparison, so the same
        // texts swapped give unequal inputs. GetHashCode pairs the same structural hash with Task,
        // keeping equal inputs on equal hashes.
        return StructuralComparisons.StructuralEqualityComparer.Equals(Texts, other.Texts) && Task == other.Task;
    }

    /// <summary>
    /// Hash code based on the texts and the task.
    /// </summary>
    public override int GetHashCode() => (StructuralComparisons.StructuralEqualityComparer.GetHashCode(Texts), Task).GetHashCode();
}
