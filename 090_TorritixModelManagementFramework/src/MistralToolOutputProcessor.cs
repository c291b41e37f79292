/*
 * Splits a stream of model output tokens into content, think, code and tool-call pieces, delivered
 * as ProcessedOutput items. A builder collects start and stop conditions for each section and
 * fills in any that are missing. The processor passes each token through TryGetNextTrigger, which
 * picks a Stateless trigger from the current state and a shared text buffer, and through
 * HandleTokenAsync, which writes the token to a channel as output of its state's kind. Tool-call
 * tokens are held in the buffer instead, and are parsed with a regex when the ToolCall state is
 * left. Processing runs on a background task that writes into an unbounded channel while
 * ProcessStreamAsync reads from it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using Newtonsoft.Json;
using Stateless;
using Stateless.Reflection;
using System.Text.Json;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Instances are created only through Builder, since the constructor is private.
/// </summary>
public class MistralToolOutputProcessor : IOutputProcessor
{
    private const string LogHeader = "[MISTRAL_PROCESSOR] ";

    /// <summary>
    /// Each stream starts in Initial; its first token always moves the machine to another state, to
    /// Content when no start condition matches.
    /// </summary>
    public enum State
    {
        Initial = 1,
        Content,
        Think,
        ToolCall,
        Code
    }

    /// <summary>
    /// Start triggers are chosen only in Initial or Content and end triggers only inside their own
    /// section; Reset is fired when a stream finishes or fails.
    /// </summary>
    public enum Trigger
    {
        ContentStart = 1,
        ThinkStart,
        ThinkEnd,
        ToolCallStart,
        ToolCallEnd,
        CodeStart,
        CodeEnd,
        Reset
    }

    public interface IOutputProcessorBuilder
    {
        IOutputProcessorBuilder WithToolStartConditions(StartCondition startCondition);
        IOutputProcessorBuilder WithToolStartConditions(IEnumerable<StartCondition> startConditions);
        IOutputProcessorBuilder WithToolStopConditions(StopCondition stopCondition);
        IOutputProcessorBuilder WithToolStopConditions(IEnumerable<StopCondition> stopConditions);
        IOutputProcessorBuilder WithThinkStartConditions(StartCondition startCondition);
        IOutputProcessorBuilder WithThinkStartConditions(IEnumerable<StartCondition> startConditions);
        IOutputProcessorBuilder WithThinkStopConditions(StopCondition stopCondition);
        IOutputProcessorBuilder WithThinkStopConditions(IEnumerable<StopCondition> stopConditions);
        IOutputProcessorBuilder WithCodeStartConditions(StartCondition startCondition);
        IOutputProcessorBuilder WithCodeStartConditions(IEnumerable<StartCondition> startConditions);
        IOutputProcessorBuilder WithCodeStopConditions(StopCondition stopCondition);
        IOutputProcessorBuilder WithCodeStopConditions(IEnumerable<StopCondition> stopConditions);
        IOutputProcessorBuilder WithDefaultToolStartAndStopConditions();
        IOutputProcessorBuilder WithDefaultThinkStartAndStopConditions();
        IOutputProcessorBuilder WithDefaultCodeStartAndStopConditions();
        IOutputProcessorBuilder WithLog(ILog log);
        IOutputProcessor Build();
    }

    /// <summary>
    /// Conditions accumulate: each With... call appends rather than replaces, so calling the same
    /// method twice keeps both, and every condition in a list must hold at once for its trigger to
    /// fire.
    /// </summary>
    private class OutputProcessorBuilder : IOutputProcessorBuilder
    {
        private readonly List<StartCondition> _toolStartConditions = new();
        private readonly List<StopCondition> _toolStopConditions = new();
        private readonly List<StartCondition> _thinkStartConditions = new();
        private readonly List<StopCondition> _thinkStopConditions = new();
        private readonly List<StartCondition> _codeStartConditions = new();
        private readonly List<StopCondition> _codeStopConditions = new();
        
        /// <summary>
        /// Optional; when null, every Log... helper does nothing.
        /// </summary>
        private ILog? _log;

        public IOutputProcessorBuilder WithToolStartConditions(StartCondition startCondition)
        {
            _toolStartConditions.Add(startCondition);
            return this;
        }

        public IOutputProcessorBuilder WithToolStartConditions(IEnumerable<StartCondition> startConditions)
        {
            _toolStartConditions.AddRange(startConditions);
            return this;
        }

        public IOutputProcessorBuilder WithToolStopConditions(StopCondition stopCondition)
        {
            _toolStopConditions.Add(stopCondition);
            return this;
        }

        public IOutputProcessorBuilder WithToolStopConditions(IEnumerable<StopCondition> stopConditions)
        {
            _toolStopConditions.AddRange(stopConditions);
            return this;
        }

        public IOutputProcessorBuilder WithThinkStartConditions(StartCondition startCondition)
        {
            _thinkStartConditions.Add(startCondition);
            return this;
        }

        public IOutputProcessorBuilder WithThinkStartConditions(IEnumerable<StartCondition> startConditions)
        {
            _thinkStartConditions.AddRange(startConditions);
            return this;
        }

        public IOutputProcessorBuilder WithThinkStopConditions(StopCondition stopCondition)
        {
            _thinkStopConditions.Add(stopCondition);
            return this;
        }

        public IOutputProcessorBuilder WithThinkStopConditions(IEnumerable<StopCondition> stopConditions)
        {
            _thinkStopConditions.AddRange(stopConditions);
            return this;
        }

        public IOutputProcessorBuilder WithCodeStartConditions(StartCondition startCondition)
        {
            _codeStartConditions.Add(startCondition);
            return this;
        }

        public IOutputProcessorBuilder WithCodeStartConditions(IEnumerable<StartCondition> startConditions)
        {
            _codeStartConditions.AddRange(startConditions);
            return this;
        }

        public IOutputProcessorBuilder WithCodeStopConditions(StopCondition stopCondition)
        {
            _codeStopConditions.Add(stopCondition);
            return this;
        }

        public IOutputProcessorBuilder WithCodeStopConditions(IEnumerable<StopCondition> stopConditions)
        {
            _codeStopConditions.AddRange(stopConditions);
            return this;
        }

        /// <summary>
        /// Called on top of explicit tool conditions, this appends the defaults to them.
        /// </summary>
        public IOutputProcessorBuilder WithDefaultToolStartAndStopConditions()
        {
            _toolStartConditions.Add(StartCondition.Contains("[TOOL_CALLS]"));
            _toolStopConditions.Add(StopCondition.ValidJson(s=>s));
            return this;
        }

        public IOutputProcessorBuilder WithDefaultThinkStartAndStopConditions()
        {
            _thinkStartConditions.Add(StartCondition.Token("<think>", false));
            _thinkStopConditions.Add(StopCondition.Token("</think>", false));

            return this;
        }

        public IOutputProcessorBuilder WithDefaultCodeStartAndStopConditions()
        {
            // Start and stop share one fence token: the opening fence moves the state to Code
            // before any stop check runs on it, so only a later fence ends the block.
            _codeStartConditions.Add(StartCondition.Token("```", false));
            _codeStopConditions.Add(StopCondition.Token("```", false));

            return this;
        }

        public IOutputProcessorBuilder WithLog(ILog log)
        {
            _log = log;
            return this;
        }

        public IOutputProcessor Build()
        {
            // Tool defaults are added only when both lists are empty; supplying just one side
            // leaves the other list empty.
            if (  _toolStartConditions.Count == 0 && _toolStopConditions.Count == 0 )
            {
                WithDefaultToolStartAndStopConditions();
            }
            
            // Enumerable.All is true for an empty list, so an empty list would fire its trigger on
            // every token; the Never start and NeverStopConditionFixed stop keep unconfigured
            // think and code sections from ever starting or ending.
            if (_thinkStartConditions.Count == 0)
            {
                _thinkStartConditions.Add(StartCondition.Never());
            }

            if (_thinkStopConditions.Count == 0)
            {
                _thinkStopConditions.Add(new NeverStopConditionFixed());
            }
            
            if (_codeStartConditions.Count == 0)
            {
                _codeStartConditions.Add(StartCondition.Never());
            }

            if (_codeStopConditions.Count == 0)
            {
                _codeStopConditions.Add(new NeverStopConditionFixed());
            }
            
            return new MistralToolOutputProcessor(_thinkStartConditions, _thinkStopConditions, _toolStartConditions, _toolStopConditions, _codeStartConditions, _codeStopConditions, _log);
        }
    }

    /// <summary>
    /// Before fires the trigger first and handles the token in the new state, and is used for start
    /// triggers; After handles the token in the old state and then fires, and is used for end
    /// triggers, so opening and closing markers both land inside the section they delimit.
    /// </summary>
    private enum TriggerBehavior
    {
        Before,
        After
    }

    private record DetectedTrigger(Trigger Trigger, TriggerBehavior Behavior);
    /// <summary>
    /// Stop condition that never holds; it fills the think and code stop lists when none were
    /// configured.
    /// </summary>
    private record NeverStopConditionFixed : StopCondition
    {
        public override Condition.Result Satisfies(string value, string stateBuffer)
        {
            return Condition.Result.No;
        }
    }
    
    private readonly StartCondition[] _toolStartConditions;
    private readonly StopCondition[] _toolStopConditions;
    private readonly StartCondition[] _thinkStartConditions;
    private readonly StopCondition[] _thinkStopConditions;
    private readonly StartCondition[] _codeStartConditions;
    private readonly StopCondition[] _codeStopConditions;
    private readonly string _toolCallRegex;
    private readonly ILog? _log;
    /// <summary>
    /// The same machine is reused across streams and is brought back by firing Reset at the end of
    /// each stream or after a failure.
    /// </summary>
    private readonly StateMachine<State, Trigger> _stateMachine = new(State.Initial);
    /// <summary>
    /// Holds the text seen in the current section; TryGetNextTrigger passes it to the conditions,
    /// and in ToolCall it collects the call text that ToolCallExitAsync parses.
    /// </summary>
    private readonly StringBuilder _buffer = new();
    /// <summary>
    /// Replaced at the start of each ProcessStreamAsync call, so the state callbacks write to the
    /// current stream's channel; one instance therefore handles one stream at a time.
    /// </summary>
    private Channel<ProcessedOutput> _channel = Channel.CreateUnbounded<ProcessedOutput>();
    /// <summary>
    /// Each access returns a new builder.
    /// </summary>
    public static IOutputProcessorBuilder Builder => new OutputProcessorBuilder();

    private MistralToolOutputProcessor(
        IEnumerable<StartCondition> thinkStartConditions,
        IEnumerable<StopCondition> thinkStopConditions,
        IEnumerable<StartCondition> toolStartConditions,
        IEnumerable<StopCondition> toolStopConditions,
        IEnumerable<StartCondition> codeStartConditions,
        IEnumerable<StopCondition> codeStopConditions,
        ILog? log)
    {
        _log = log;

        _toolStartConditions = toolStartConditions.ToArray();
        _toolStopConditions = toolStopConditions.ToArray();
        _thinkStartConditions = thinkStartConditions.ToArray();
        _thinkStopConditions = thinkStopConditions.ToArray();
        _codeStartConditions = codeStartConditions.ToArray();
        _codeStopConditions = codeStopConditions.ToArray();
        
        LogInfo($"Created {nameof(MistralToolOutputProcessor)} with tool start/end {_toolStartConditions}{_toolStopConditions} and think start/end {_thinkStartConditions}{_thinkStopConditions}");

        // Matches [TOOL_CALLS], a name running up to the next '[', then [ARGS] and one JSON object
        // whose braces balance through the .NET balancing group open: each { pushes, each } pops,
        // and (?(open)(?!)) fails while any remain open. For
        // [TOOL_CALLS]get_weather[ARGS]{"a":{"b":1}} the name is get_weather and the arguments are
        // {"a":{"b":1}}.
        _toolCallRegex = """
                         \[TOOL_CALLS\]\s*(?<name>[^\[]+)\s*\[ARGS\]\s*(?<arguments>\{(?:[^{}]|(?<open>\{)|(?<-open>\}))+(?(open)(?!))\})
                         """;
        LogInfo("Tool call regex: " + _toolCallRegex);

        // Entering Initial, including reentry through Reset, clears the buffer; ContentStart is
        // permitted only from this state.
        _stateMachine.Configure(State.Initial)
            .OnEntry(EntryActivate)
            .Permit(Trigger.ContentStart, State.Content)
            .Permit(Trigger.ThinkStart, State.Think)
            .Permit(Trigger.ToolCallStart, State.ToolCall)
            .Permit(Trigger.CodeStart, State.Code)
            .PermitReentry(Trigger.Reset);

        // Content has no ContentStart, so ordinary content tokens fire nothing; each state other
        // than Initial takes its Reset handling from WithResetTransition.
        _stateMachine.Configure(State.Content)
            .Permit(Trigger.ThinkStart, State.Think)
            .Permit(Trigger.ToolCallStart, State.ToolCall)
            .Permit(Trigger.CodeStart, State.Code)
            .WithResetTransition();

        // Think and Code accept only their own end trigger, and TryGetNextTrigger checks no start
        // conditions there, so markers inside these blocks are not detected.
        _stateMachine.Configure(State.Think)
            .Permit(Trigger.ThinkEnd, State.Content)
            .WithResetTransition();
        
        // ToolCallExitAsync runs on every exit from ToolCall, whether by ToolCallEnd or by Reset;
        // because it is asynchronous, triggers must be fired with FireAsync.
        _stateMachine.Configure(State.ToolCall)
            .OnActivate(ToolCallActivate)
            .OnExitAsync(ToolCallExitAsync)
            .Permit(Trigger.ToolCallEnd, State.Content)
            .WithResetTransition();
        
        _stateMachine.Configure(State.Code)
            .Permit(Trigger.CodeEnd, State.Content)
            .WithResetTransition();
        
        _stateMachine.OnTransitioned(t => { LogTrace($"[STATEMACHINE] {t.Source} ---({t.Trigger})---> {t.Destination}"); });
        // Replaces Stateless's default exception for an unpermitted trigger with a warning, so
        // such a trigger leaves the state unchanged.
        _stateMachine.OnUnhandledTrigger((s, t) => { LogWarning($"[STATEMACHINE] Invalid trigger {t} in state {s}"); });
    }

    /// <summary>
    /// Chooses at most one trigger per token; the conditions receive the token and the buffer,
    /// which already contains it. In Initial and Content the think, tool and code starts are tried
    /// in that order, so a token satisfying several lists picks the earliest. In the other states
    /// only that section's stop list is tested. A null token yields no trigger.
    /// </summary>
    private bool TryGetNextTrigger(string token, State currentState, StringBuilder stateBuffer,
        [NotNullWhen(true)] out DetectedTrigger? trigger)
    {
        string buffer = stateBuffer.ToString();

        if (token == null)
        {
            trigger = null;
            return false;
        }

        switch (currentState)
        {
            case State.Content:
            case State.Initial:
            {
                if (_thinkStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                {
                    trigger = new DetectedTrigger(Trigger.ThinkStart, TriggerBehavior.Before);
                    break;
                }

                if (_toolStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                {
                    trigger = new DetectedTrigger(Trigger.ToolCallStart, TriggerBehavior.Before);
                    break;
                }
                
                if (_codeStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                {
                    trigger = new DetectedTrigger(Trigger.CodeStart, TriggerBehavior.Before);
                    break;
                }

                // Example: a first token "Hello" in Initial matches no start list and fires
                // ContentStart; the same token later in Content returns false and is simply
                // emitted.
                trigger = currentState == State.Initial
                    ? new DetectedTrigger(Trigger.ContentStart, TriggerBehavior.Before)
                    : null;
                break;
            }

        
            case State.ToolCall:
            {
                if (_toolStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                {
                    trigger = new DetectedTrigger(Trigger.ToolCallEnd, TriggerBehavior.After);
                    break;
                }

                trigger = null;
                break;
            }
        
            case State.Think:
            {
                if (_thinkStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                {
                    trigger = new DetectedTrigger(Trigger.ThinkEnd, TriggerBehavior.After);
                    break;
                }
            
                trigger = null;
                break;
            }
            
            case State.Code:
            {
                if (_codeStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                {
                    trigger = new DetectedTrigger(Trigger.CodeEnd, TriggerBehavior.After);
                    break;
                }
                else
                {
                    trigger = null;
                    break;
                }
            }

            default:
                trigger = null;
                break;
        }
        
        return trigger != null;
    }

    #region Trigger & State Callbacks

    /// <summary>
    /// Runs on entry to Initial and drops whatever the previous stream or section left in the
    /// buffer.
    /// </summary>
    private void EntryActivate()
    {
        LogDebug("EntryActivate");
        _buffer.Clear();
    }

    /// <summary>
    /// Registered with OnActivate; the clearing that goes with each new tool call is done in
    /// ProcessTokenAsync, which clears the buffer and re-adds the opening token after ToolCallStart
    /// fires.
    /// </summary>
    private void ToolCallActivate()
    {
        LogDebug("ToolCallActivate");
        _buffer.Clear();
    }

    /// <summary>
    /// Any exit other than ToolCallEnd, such as Reset, emits the raw buffer as content so the text
    /// is kept. On ToolCallEnd the buffer is matched against the tool-call regex and each match
    /// becomes a ToolCallOutput in order; if nothing matches, the whole buffer is emitted as
    /// content with a warning. Text between or around matches is not emitted.
    /// </summary>
    private async Task ToolCallExitAsync(StateMachine<State, Trigger>.Transition transition)
    {
        string buffer = _buffer.ToString();

        if (transition.Trigger != Trigger.ToolCallEnd)
        {
            if (!string.IsNullOrEmpty(buffer))
            {
                await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(buffer));
            }
            return;
        }
        
        LogDebug("ToolCallExitAsync");

        MatchCollection matches = Regex.Matches(buffer, _toolCallRegex, RegexOptions.Multiline | RegexOptions.Singleline);
        if (matches == null || matches.Count == 0)
        {
            LogWarning("No tool call matches after finishing a tool call section: " + buffer);
            await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(buffer));
            return;
        }
        
        LogTrace($"Found {matches.Count} tool calls");
        foreach (Match match in matches)
        {
            await _channel.Writer.WriteAsync(ExtractToolFromMatch(match));
        }
    }

    /// <summary>
    /// Both values are taken as matched: arguments stays raw JSON text, and name keeps any
    /// whitespace before [ARGS] because [^\[]+ is greedy and the following \s* may match nothing.
    /// </summary>
    private ProcessedOutput.ToolCallOutput ExtractToolFromMatch(Match m)
    {
        string toolName = m.Groups["name"].Value;
        string arguments = m.Groups["arguments"].Value;
        return new ProcessedOutput.ToolCallOutput(toolName, arguments);
    }
    #endregion

    #region Output Processor Implementation

    /// <summary>
    /// Collects the whole stream into a list; the task completes only after processing ends, and
    /// faults with the producer's exception.
    /// </summary>
    public async Task<List<ProcessedOutput>> ExtractPartitionsAsync(IEnumerable<string> tokenStream,
        CancellationToken ct)
    {
        return await ProcessStreamAsync(tokenStream, ct).ToListAsync(ct);
    }

    public async Task<List<ProcessedOutput>> ExtractPartitionsAsync(IAsyncEnumerable<string> tokenStream,
        CancellationToken ct)
    {
        return await ProcessStreamAsync(tokenStream, ct).ToListAsync(ct);
    }

    /// <summary>
    /// Starts the producer, then yields items as it writes them. If the producer fails, it
    /// completes the channel with the exception, so ReadAllAsync rethrows it here. The finally
    /// block awaits the producer, so disposing the enumerator early waits until the producer has
    /// run through the input or been cancelled.
    /// </summary>
    public async IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(
        IEnumerable<string> tokenStream,
        [EnumeratorCancellation] CancellationToken ct = default)
    {
        // Must run before HandleStreamAsync starts, so that the producer writes to the channel
        // read below.
        _channel = Channel.CreateUnbounded<ProcessedOutput>();
        var runTask = HandleStreamAsync(tokenStream, ct);

        try
        {
            await foreach (var output in _channel.Reader.ReadAllAsync(ct))
            {
                yield return output;
            }
        }
        finally
        {
            await runTask;
        }
    }

    public async IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(
        IAsyncEnumerable<string> tokenStream,
        [EnumeratorCancellation] CancellationToken ct)
    {
        _channel = Channel.CreateUnbounded<ProcessedOutput>();
        var runTask = HandleStreamAsync(tokenStream, ct);

        try
        {
            await foreach (var output in _channel.Reader.ReadAllAsync(ct))
            {
                yield return output;
            }
        }
        finally
        {
            await runTask;
        }
    }
    #endregion
    #region Processing Execution

    /// <summary>
    /// StartNew with an async lambda returns a Task&lt;Task&gt;, and Unwrap gives the task that
    /// ends when the lambda does. Tokens go through ProcessTokenAsync in order, and
    /// FinalizeProcessorAsync then completes the channel. On any exception, including cancellation,
    /// the error is logged, the machine is reset and the channel is completed with the exception,
    /// so the reader receives it.
    /// </summary>
    private Task HandleStreamAsync(IEnumerable<string> tokenStream, CancellationToken ct)
    => Task.Factory.StartNew(async () =>
    {
        try
        {
            foreach (string token in tokenStream)
            {
                await ProcessTokenAsync(token, ct);
            }
            await FinalizeProcessorAsync();
        }
        catch (Exception e)
        {
            LogError(e);
            await ResetAfterFailureAsync();
            _channel.Writer.Complete(e);
        }
    }, ct, TaskCreationOptions.LongRunning, TaskScheduler.Default).Unwrap();

    /// <summary>
    /// Same flow for async input; ct is not passed to the input enumeration, so cancellation is
    /// seen by the channel writes in HandleTokenAsync.
    /// </summary>
    private Task HandleStreamAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct)
        => Task.Factory.StartNew(async () =>
        {
            try
            {
                await foreach (string token in tokenStream)
                {
                    await ProcessTokenAsync(token, ct);
                }
                await FinalizeProcessorAsync();
            }
            catch (Exception e)
            {
                LogError(e);
                await ResetAfterFailureAsync();
                _channel.Writer.Complete(e);
            }
        }, ct, TaskCreationOptions.LongRunning, TaskScheduler.Default).Unwrap();

    /// <summary>
    /// The token is appended before detection, so conditions see it in the buffer. For a Before
    /// trigger the state changes, the buffer is cleared and the token is handled in the new state.
    /// For an After trigger the token is handled in the old state first; ToolCallExitAsync still
    /// sees the full buffer because the clear follows FireAsync. Example: "&lt;/think&gt;" with the
    /// default think stop is emitted as ThinkOutput, then the state becomes Content.
    /// </summary>
    private async Task ProcessTokenAsync(string token, CancellationToken ct)
    {
        _buffer.Append(token);
        if (TryGetNextTrigger(token, _stateMachine.State, _buffer, out DetectedTrigger? trigger))
        {
            LogDebug($"Trigger token (\"{token}\") encountered: leaving {_stateMachine.State} because of {trigger}");
            if (trigger.Behavior == TriggerBehavior.Before)
            {
                await _stateMachine.FireAsync(trigger.Trigger);
                _buffer.Clear();
                await HandleTokenAsync(token, _stateMachine.State, true, ct);
            }
            else
            {
                await HandleTokenAsync(token, _stateMachine.State, false, ct);
                await _stateMachine.FireAsync(trigger.Trigger);
                _buffer.Clear();
            }

            return;
        }

        // With no trigger the token stays in the current section; in ToolCall it is already in the
        // buffer from the append above.
        await HandleTokenAsync(token, _stateMachine.State, false, ct);
    }

    /// <summary>
    /// A tool call still open at the end of the input is closed with ToolCallEnd, so its buffer is
    /// parsed rather than flushed as content; Reset is then fired for the next stream, and
    /// completing the channel ends the reader's loop.
    /// </summary>
    private async Task FinalizeProcessorAsync()
    {
        if (_stateMachine.State == State.ToolCall && _buffer.Length > 0)
        {
            await _stateMachine.FireAsync(Trigger.ToolCallEnd);
        }
        
        await _stateMachine.FireAsync(Trigger.Reset);
        _channel.Writer.Complete();
    }

    /// <summary>
    /// ToolCall tokens are not emitted here but kept in the buffer for parsing. Initial is reached
    /// here only when the first token is null, which throws and fails the stream.
    /// </summary>
    private async Task HandleTokenAsync(string token, State currentState, bool isTransition, CancellationToken ct)
    {
        if (currentState == State.Content)
        {
            await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(token), ct);
            return;
        }

        if (currentState == State.Think)
        {
            await _channel.Writer.WriteAsync(new ProcessedOutput.ThinkOutput(token), ct);
            return;
        }

        if (currentState == State.ToolCall)
        {
            // Only the token that opened the tool call is appended here; later tool tokens were
            // already appended by ProcessTokenAsync.
            if (isTransition)
            {
                _buffer.Append(token);
            }

            return;
        }
        
        if (currentState == State.Code)
        {
            await _channel.Writer.WriteAsync(new ProcessedOutput.CodeOutput(token), ct);
            return;
        }

        throw new InvalidOperationException($"Invalid state {currentState}");
    }

    /// <summary>
    /// Returns to Initial after a failed stream, so the next stream does not start in its state.
    /// </summary>
    private async Task ResetAfterFailureAsync()
    {
        // Errors from the reset itself are only logged, so the caller can still complete the
        // channel with the original exception.
        try
        {
            await _stateMachine.FireAsync(Trigger.Reset);
        }
        catch (Exception resetError)
        {
            LogError(resetError);
        }
    }
    #endregion
    #region Logging Methods

    /// <summary>
    /// Each helper prefixes LogHeader and does nothing when no log was given; both LogError
    /// overloads write through the log's Warning method.
    /// </summary>
    private void LogInfo(string message) => _log?.Info($"{LogHeader}{message}");
    private void LogDebug(string message) => _log?.Debug($"{LogHeader}{message}");
    private void LogWarning(string message) => _log?.Warning($"{LogHeader}{message}");
    private void LogWarning(Exception ex, string? message = null) => _log?.Warning(ex, $"{LogHeader}{message}");
    private void LogError(string message) => _log?.Warning($"{LogHeader}{message}");
    private void LogError(Exception ex, string? message = null) => _log?.Warning(ex, $"{LogHeader}{message}");
    private void LogTrace(string message) => _log?.Trace($"{LogHeader}{message}");
    #endregion
}
