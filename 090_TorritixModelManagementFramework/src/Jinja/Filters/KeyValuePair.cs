namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Filters;

/// <summary>
/// One (key, value) item of items(): a two-element list, so `for k, v in d.items()` unpacks it.
/// </summary>
internal class KeyValuePair : List<object?>
{
    public KeyValuePair(string key, object? value) : base([key, value])
    {
    }

    public string Key => (string)this[0]!;

    public object? Value => this[1];

    /// <summary>
    /// Key and value joined by the separator, as the join filter writes a pair.
    /// </summary>
    public string Join(string separator) => $"{Key}{separator}{Value}";

    public override string ToString() => $"({Key}, {Value})";
}
