using Stateless;
using static Stateless.StateMachine<Torritix.ModelManagement.Framework.PromptTemplating.JsonToolOutputProcessor.State, Torritix.ModelManagement.Framework.PromptTemplating.JsonToolOutputProcessor.Trigger>;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Works only on the JsonToolOutputProcessor state machine's StateConfiguration.
/// </summary>
internal static class StateMachineExtensions
{
    /// <summary>
    /// Configures a state to transition back to the Initial state when the Reset trigger is activated
    /// </summary>
    public static StateConfiguration WithResetTransition(this StateConfiguration state) {
		// Permit throws if this state already has a transition for Reset, so call this at most
		// once per state and don't also permit Reset elsewhere.
		return state.Permit(JsonToolOutputProcessor.Trigger.Reset, JsonToolOutputProcessor.State.Initial);
    }
}
