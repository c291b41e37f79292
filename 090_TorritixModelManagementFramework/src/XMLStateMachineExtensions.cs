using Stateless;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Extension methods for XMLToolOutputProcessor.StateMachine
/// </summary>
/// <remarks>
/// This provides the definition for the reset transition that every state has
/// </remarks>
static class XMLStateMachineExtensions
{
    /// <summary>
    /// Configures a reset transition for a state machine
    /// </summary>
    /// <remarks>
    /// This provides the reset transition that every state has.
    /// This state machine cannot be perfectly deterministic because it is impossible to know
    /// if a state transition in the state machine corresponds to the end of a token in the input token stream
    /// without seeing if the next token matches the state machine. This is a tradeoff to keep this as simple as possible.
    ///
    /// This means that `Reset` is called for every token that does not match any branch in the state machine.
    /// Furthermore, the internal state of the state machine are also reset to default values.
    /// </remarks>
    /// <param name="state">The state to configure</param>
    /// <returns>The configured state</returns>
    public static StateMachine<XMLToolOutputProcessor.State, XMLToolOutputProcessor.Trigger>.StateConfiguration
      WithResetTransition(this StateMachine<XMLToolOutputProcessor.State, XMLToolOutputProcessor.Trigger>.
        StateConfiguration state)
    {
        // Every state configured with this returns to Initial on Reset. Stateless rejects Permit
        // when the destination equals the source, so Initial itself cannot take this helper.
        return state.Permit(XMLToolOutputProcessor.Trigger.Reset, XMLToolOutputProcessor.State.Initial);
    }
}
