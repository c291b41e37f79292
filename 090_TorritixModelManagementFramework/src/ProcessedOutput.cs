namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Represents the processed output of the Mistral model.
/// </summary>
public abstract record ProcessedOutput
{
    /// <summary>
    /// The thought of the model.
    /// </summary>
    public record ThinkOutput(string Chunk) : ProcessedOutput;

    /// <summary>
    /// The content of the model.
    /// </summary>
    public record ContentOutput(string Chunk) : ProcessedOutput;

    /// <summary>
    /// A request to use a tool of the model.
    /// </summary>
    public record ToolCallOutput(string Name, string Arguments) : ProcessedOutput;

    /// <summary>
    /// Code emitted by the model.
    /// </summary>
    public record CodeOutput(string Chunk) : ProcessedOutput;

    /// <summary>
    /// A message header emitted by the model.
    /// </summary>
    public record HeaderOutput(string Role, string Channel, string Recipient, string Constraint, string RawHeader) : ProcessedOutput;
}
