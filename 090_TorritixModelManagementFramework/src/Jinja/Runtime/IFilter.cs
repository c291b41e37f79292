using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

/// <summary>
/// Represents a filter that can be applied to values in templates
/// </summary>
internal interface IFilter
{
    /// <summary>
    /// Positional and keyword arguments are passed separately, as for global functions.
    /// </summary>
    object? Apply(RenderContext context, object?[] args, Dictionary<string, object?> kwargs);
    bool IsSafe { get; }
    bool PreservesSafety { get; }
}
