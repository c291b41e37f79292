/*
 * Declares a serializable Exception subclass carrying no data of its own, only the standard
 * message and inner-exception constructors inherited from Exception's pattern.
 */
namespace DaldeLix.UX.WPF.ResourceManager.CustomExceptions;

[Serializable]
#pragma warning disable S4055
public class ResourceDictionaryNotRemovedFromMergedDictionariesException : Exception
#pragma warning restore S4055
{
    public ResourceDictionaryNotRemovedFromMergedDictionariesException() { }
    public ResourceDictionaryNotRemovedFromMergedDictionariesException(string message) : base(message) { }
    public ResourceDictionaryNotRemovedFromMergedDictionariesException(string message, Exception inner) : base(message, inner) { }
    /// <summary>
    /// Supports legacy formatter deserialization only, and the attribute marks that path obsolete;
    /// construct instances with the other constructors.
    /// </summary>
    [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
    protected ResourceDictionaryNotRemovedFromMergedDictionariesException(
    System.Runtime.Serialization.SerializationInfo info,
    System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
    { }
}
