using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torritix.Model.Phi.Types
{
    /// <summary>
    /// Represents a chat message in a conversation with the Phi model.
    /// This class encapsulates both the message content and the role of the message sender.
    /// Phi models can emulate conversations between a user and an assistant, and can also accept a system prompt.
    /// This class supports the creation of messages for user and assistant roles, as well as system prompts.
    /// </summary>
    public record Chat
    {
        /// <summary>
        /// Gets the content of the chat message.
        /// This property contains the text of the message being sent or received in the chat.
        /// </summary>
        public string Message { get; private init; }

        /// <summary>
        /// Gets the role of the chat message sender.
        /// This property indicates whether the message is from the user or an assistant.
        /// </summary>
        public PhiRole Role { get; private init; }

        /// <summary>
        /// Newtonsoft.Json needs this attribute to call a private constructor, and it matches the
        /// "message" and "role" JSON properties to the parameters by name, ignoring case.
        /// </summary>
        [JsonConstructor()]
        private Chat(string message, PhiRole role)
        {
            // Outside code can create a Chat only through the three factories below or by
            // deserialization; the message is stored as given, even when null or empty.
            Message = message;
            Role = role;
        }

        /// <summary>
        /// Deconstructs the <see cref="Chat"/> object into its individual components.
        /// </summary>
        /// <param name="m">Returns the content of the chat message.</param>
        /// <param name="r">Returns the role of the chat message sender.</param>
        public void Deconstruct(out string m, out PhiRole r)
        {
            // Lets callers unpack a message as var (text, role) = chat, since a record without
            // positional parameters gets no Deconstruct of its own.
            m = Message;
            r = Role;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Chat"/> class representing a user message.
        /// This method simplifies the creation of user messages by allowing the caller to specify only the message content.
        /// </summary>
        /// <param name="message">The message content to be sent by the user.</param>
        /// <returns>A new instance of the <see cref="Chat"/> class with the specified message content and role set to User.</returns>
        public static Chat UserMessage(string message) => new(message, PhiRole.User);

        /// <summary>
        /// Creates a new instance of the <see cref="Chat"/> class representing an assistant message.
        /// This method simplifies the creation of assistant messages by allowing the caller to specify only the message content.
        /// </summary>
        /// <param name="message">The message content to be sent by the assistant.</param>
        /// <returns>A new instance of the <see cref="Chat"/> class with the specified message content and role set to Assistant.</returns>
        public static Chat AssistantMessage(string message) => new(message, PhiRole.Assistant);

        /// <summary>
        /// Creates a new instance of the <see cref="Chat"/> class representing a system prompt message.
        /// This method simplifies the creation of system prompts by allowing the caller to specify only the message content.
        /// </summary>
        /// <param name="prompt">Text of the message to be sent by the system.</param>
        /// <returns>A new instance of the <see cref="Chat"/> class with the specified message content and role set to System.</returns>
        public static Chat SystemPrompt(string prompt) => new(prompt, PhiRole.System);
    }
}
