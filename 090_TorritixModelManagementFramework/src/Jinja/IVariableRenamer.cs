using Torritix.ModelManagement.Framework.PromptTemplating;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// Interface for renaming template variables during rendering.
/// Used to transform variable names to match different application contexts.
/// </summary>
internal interface IVariableRenamer
{
    /// <summary>
    /// Renames a variable from one domain to another.
    /// </summary>
    /// <param name="name">The original variable name (e.g., "input_variable")</param>
    /// <returns>The renamed variable (e.g., "app_specific_variable")</returns>
    string Rename(string name);
}
