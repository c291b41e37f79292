namespace Torritix.ModelManagement.Framework.PluginUtilities;

using System.Diagnostics.CodeAnalysis;
using Torritix.ModelManagement.Framework.Exceptions;

/// <summary>
/// Result object used when validation onboarding of models
/// </summary>
public record ValidationResult(
    [property: MemberNotNullWhen(false, "Error")] bool Success,
    Exception? Error
)
{
    /// <returns>A validation result with no errors</returns>
    public static ValidationResult FromSuccess()
        => new(Success: true, Error: null);

    /// <summary>
    /// Success is false here, so callers testing Success can read Error without a null check, as
    /// MemberNotNullWhen declares.
    /// </summary>
    public static ValidationResult FromError(Exception ex)
        => new(Success: false, Error: ex);

    /// <summary>
    /// The message is wrapped in an InvalidInputException so Error is still non-null on failure.
    /// </summary>
    [Obsolete("Use FromError taking an exception as an argument instead")]
    public static ValidationResult FromError(string msg)
        => new(Success: false, new InvalidInputException(msg));

    /// <returns>A validation result with an aggregate error from a collection</returns>
    public static ValidationResult FromAggregate(IEnumerable<Exception> exs)
        => new(Success: false, new AggregateException(exs.ToArray()));
}
