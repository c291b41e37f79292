namespace Torritix.ModelManagement.Framework.CapabilityContracts.TextToText
{
    public enum Role
    {
        System,
        User,
        Assistant,
    }

    /// <summary>One message of a chat history.</summary>
    public record Chat(Role Role, string Message);

    /// <summary>
    /// Generation settings of a chat model; null leaves the model's default.
    /// </summary>
    public record GenerationParams
    {
        public float? Temperature { get; init; }

        public float? TopP { get; init; }

        public int? TopK { get; init; }

        public int NumBeams { get; init; } = 1;

        public float EndOfSequenceImportance { get; init; } = 1;

        public int? MaxNewTokens { get; init; }
    }
}

namespace Torritix.ModelManagement.Framework.CapabilityContracts.TextToTextWithTools
{
    public enum Role
    {
        System,
        User,
        Assistant,
        Tool,
    }

    /// <summary>One message of a chat history; assistant and tool messages may be empty.</summary>
    public record Chat(Role Role, string Message);
}
