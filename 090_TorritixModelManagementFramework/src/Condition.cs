namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Base of the start and stop conditions the output processors test each streamed token against.
/// </summary>
public abstract record Condition
{
    /// <summary>
    /// The outcome of one test: <see cref="Yes"/> when the condition is met.
    /// </summary>
    public sealed class Result
    {
        public static Result Yes { get; } = new(true);

        public static Result No { get; } = new(false);

        private readonly bool _satisfied;

        private Result(bool satisfied) => _satisfied = satisfied;

        public bool IsSatisfied() => _satisfied;
    }

    /// <summary>
    /// Tests the latest token <paramref name="value"/>; <paramref name="stateBuffer"/> holds all
    /// text of the response so far.
    /// </summary>
    public abstract Result Satisfies(string value, string stateBuffer);
}
