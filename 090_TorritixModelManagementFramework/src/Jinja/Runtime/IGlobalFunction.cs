using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

/// <summary>
/// Represents a global function that can be called from templates
/// </summary>
internal interface IGlobalFunction
{
    /// <summary>
    /// Positional arguments arrive in call order. Keyword arguments are keyed by name.
    /// </summary>
    object? Call(RenderContext context, object?[] args, Dictionary<string, object?> kwargs);
}
