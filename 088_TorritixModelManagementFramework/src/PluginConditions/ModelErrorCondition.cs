/*
 * Adds no behavior: a PluginErrorCondition subtype from which the model compilation,
 * initialization and uninitialization error conditions derive.
 */
using DaldeLix.Common.PluginConditions;

namespace Torritix.ModelManagement.Framework.Middleware.PluginConditions;

public class ModelErrorCondition : PluginErrorCondition
{
    public ModelErrorCondition() : base()
    {
    }
}
