namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

/// <summary>
/// Represents a test that can be evaluated in templates
/// </summary>
internal interface ITest
{
    /// <summary>
    /// As called from TestNode, args[0] is the tested value and the remaining entries are the
    /// test's arguments. No keyword arguments are passed.
    /// </summary>
    bool Test(RenderContext context, object?[] args);
}
