using static Torritix.ModelManagement.Framework.PromptTemplating.MistralToolOutputProcessor;

namespace Torritix.ModelManagement.Framework.PromptTemplating;
/// <summary>
/// Extension methods for MistralStateMachine.
/// </summary>
internal static class MistralStateMachineExtensions
{
    /// <summary>
    /// Adds a transition that resets the state machine to the initial state.
    /// </summary>
    /// <param name="state">The state to add the transition to.</param>
    /// <returns>The state configuration with the added transition.</returns>
    public static Stateless.StateMachine<State, Trigger>.StateConfiguration WithResetTransition(this Stateless.StateMachine<State, Trigger>.StateConfiguration state)
        => state.Permit(Trigger.Reset, State.Initial);
}
