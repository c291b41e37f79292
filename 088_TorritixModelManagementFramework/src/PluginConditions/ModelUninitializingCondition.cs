/*
 * Adds no behavior: a PluginRunningCondition subtype that callers can only tell apart by its type.
 */
using DaldeLix.Common.PluginConditions;

namespace Torritix.ModelManagement.Framework.Middleware.PluginConditions;

public class ModelUninitializingCondition : PluginRunningCondition
{
    public ModelUninitializingCondition() : base()
    {
    }
}
