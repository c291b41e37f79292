namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// The variables a chat template reads: messages, add_generation_prompt and the special tokens
/// (the property names reach the template in snake_case).
/// </summary>
public record DefaultPromptContext(IReadOnlyList<DefaultPromptContext.Message> Messages, bool AddGenerationPrompt = true,
    string BosToken = "", string EosToken = "")
{
    /// <summary>One chat message: role ("system", "user", "assistant") and content.</summary>
    public record Message(string Role, string Content);
}

/// <summary>
/// An input that knows how to turn itself into the context of a prompt template.
/// </summary>
public interface IPromptFormattable<TContext>
{
    TContext Convert();
}
