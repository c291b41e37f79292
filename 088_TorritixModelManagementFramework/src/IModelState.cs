/*
 * Exposes a model's current state and an event carrying a new ModelState.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelState
    {
        ModelState CurrentState { get; }
        event EventHandler<ModelState>? StateChangedEvent;
    }
}
