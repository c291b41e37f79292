/*
 * Adds no behavior: a ModelErrorCondition subtype that callers can only tell apart by type.
 */
namespace Torritix.ModelManagement.Framework.Middleware.PluginConditions;

public class ModelUninitializationErrorCondition : ModelErrorCondition
{
    public ModelUninitializationErrorCondition() : base()
    {
    }
}
