/*
 * OptimizationTargetAttribute tags a class with an IOptimizationTarget instance, created when the
 * attribute is constructed. There are two ways to name it: the generic form needs a public
 * parameterless constructor at compile time.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class OptimizationTargetAttribute<T> : OptimizationTargetAttribute where T : IOptimizationTarget, new()
{
    public OptimizationTargetAttribute() : base(new T())
    {
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class OptimizationTargetAttribute : Attribute
{
    private protected OptimizationTargetAttribute(IOptimizationTarget optimizationTarget)
    {
        OptimizationTarget = optimizationTarget;
    }

    /// <summary>
    /// With a Type argument, Activator.CreateInstance fails at runtime if there is no public
    /// parameterless constructor. The cast then throws if the type does not implement
    /// IOptimizationTarget.
    /// </summary>
    public OptimizationTargetAttribute(Type optimizationTargetClass) : this(
        (IOptimizationTarget) Activator.CreateInstance(optimizationTargetClass))
    {
    }

    public IOptimizationTarget OptimizationTarget { get; private init; }
}
