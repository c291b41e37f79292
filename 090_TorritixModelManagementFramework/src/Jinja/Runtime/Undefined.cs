using System.Collections;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

/// <summary>
/// The value of a name or member that does not exist. It renders as an empty string, is false in
/// tests and iterates as an empty sequence, as in Jinja.
/// </summary>
public sealed class Undefined : IEnumerable
{
    public static Undefined Instance { get; } = new();

    private Undefined()
    {
    }

    public IEnumerator GetEnumerator() => Array.Empty<object>().GetEnumerator();

    public override string ToString() => "";
}
