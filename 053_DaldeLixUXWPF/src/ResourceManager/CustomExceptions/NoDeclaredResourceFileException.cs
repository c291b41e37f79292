/*
 * Declares a serializable Exception subclass with the standard parameterless, message and
 * message-plus-inner constructors and no extra state.
 */
namespace DaldeLix.UX.WPF.ResourceManager.CustomExceptions;

[Serializable]
#pragma warning disable S4055
public class NoDeclaredResourceFileException : Exception
#pragma warning restore S4055
{
    public NoDeclaredResourceFileException() { }
    public NoDeclaredResourceFileException(string message) : base(message) { }
    public NoDeclaredResourceFileException(string message, Exception inner) : base(message, inner) { }
    /// <summary>
    /// Used only by formatter deserialization, flagged obsolete by the attribute; callers should
    /// throw through the message constructors instead.
    /// </summary>
    [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
    protected NoDeclaredResourceFileException(
    System.Runtime.Serialization.SerializationInfo info,
    System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
    { }
}
