/*
 * Defines a serializable exception type that adds nothing to Exception beyond the usual message
 * and inner-exception constructors.
 */
namespace DaldeLix.UX.WPF.ResourceManager.CustomExceptions;

[Serializable]
#pragma warning disable S4055
public class NoControlBaseStyleException : Exception
#pragma warning restore S4055
{
    public NoControlBaseStyleException() { }
    public NoControlBaseStyleException(string message) : base(message) { }
    public NoControlBaseStyleException(string message, Exception inner) : base(message, inner) { }
    /// <summary>
    /// Serves formatter-based deserialization only, which the Obsolete attribute warns against;
    /// create instances with the other constructors.
    /// </summary>
    [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
    protected NoControlBaseStyleException(
    System.Runtime.Serialization.SerializationInfo info,
    System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
    { }
}
