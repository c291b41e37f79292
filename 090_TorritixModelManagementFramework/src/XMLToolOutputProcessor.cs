/*
 * Splits a stream of model output tokens into typed partitions (plain content, thinking, code and
 * parsed tool calls) by running each token through a Stateless state machine. The builder gathers
 * start and stop condition groups, and the processor tests them against the current token and the
 * text buffered since the last transition to pick a trigger. A background task writes results into
 * an unbounded channel while ProcessStreamAsync yields them to the caller. Tool-call text is held
 * in the buffer and parsed into a function name and JSON arguments only when that state exits. The
 * state machine, buffer and channel are instance fields, so each instance handles one stream at a
 * time and is reset to Initial when a stream ends or fails.
 */
namespace Torritix.ModelManagement.Framework.PromptTemplating;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using DaldeLix.Common;
using Stateless;

/// <summary>
/// Processes streams from XML-style tool output models. This takes a variety of trigger definitions
/// for each supported behavior state (e.g. tool calls, code output, thinking), such as `<think>`-style tokens.
/// </summary>
public class XMLToolOutputProcessor : IOutputProcessor
{
    const string LogHeader = "[XML_PROCESSOR] ";

    /// <summary>
    /// Initial is the state before the first token; any non-null first token leaves it, since
    /// TryGetNextTrigger falls back to ContentStart there.
    /// </summary>
    public enum State
    {
        Initial = 1,
        Content = 2,
        Think = 3,
        ToolCall = 4,
        Code = 5,
    }

    public enum Trigger
    {
        ContentStart = 1,
        ThinkStart = 2,
        ThinkEnd = 3,
        ToolCallStart = 4,
        ToolCallEnd = 5,
        CodeStart = 6,
        CodeEnd = 7,
        Reset = 8
    }

    /// <summary>
    /// Before fires the transition ahead of handling the token, so a start marker is emitted in, or
    /// buffered for, the new state; After handles the token in the old state first, so an end
    /// marker stays with the section it closes.
    /// </summary>
    enum TriggerBehavior
    {
        Before,
        After
    }

    record DetectedTrigger(Trigger Trigger, TriggerBehavior Behavior);

    /// <summary>
    /// Starts in Initial and is advanced by every token, so it carries state from one
    /// ProcessTokenAsync call to the next.
    /// </summary>
    readonly StateMachine<State, Trigger> _stateMachine = new(State.Initial);
    readonly StartCondition[] _toolStartConditions;
    readonly StopCondition[] _toolStopConditions;
    readonly StartCondition[] _thinkStartConditions;
    readonly StopCondition[] _thinkStopConditions;
    readonly StartCondition[] _codeStartConditions;
    readonly StopCondition[] _codeStopConditions;
    /// <summary>
    /// Accumulates every token since the last transition and is passed to the conditions; in
    /// ToolCall it holds the whole raw section that ToolCallExitAsync parses.
    /// </summary>
    readonly StringBuilder _buffer = new();
    /// <summary>
    /// Replaced at the start of each ProcessStreamAsync call; the producer task writes to and
    /// completes it, and the consumer reads it.
    /// </summary>
    Channel<ProcessedOutput> _channel = Channel.CreateUnbounded<ProcessedOutput>();
    /// <summary>
    /// The tool-call pattern matches the literal tool_call tags whatever tool conditions the
    /// builder was given; the function and parameter patterns read the function=name and
    /// parameter=name elements inside it.
    /// </summary>
    readonly string _toolCallRegex;
    readonly string _functionRegex;
    readonly string _parameterRegex;
    readonly ILog _log;


    /// <summary>
    /// Private, so instances come from Builder; each condition sequence is copied into an array
    /// once here.
    /// </summary>
    XMLToolOutputProcessor(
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
        LogInfo($"Created {nameof(XMLToolOutputProcessor)} with tool start/end {_toolStartConditions}{_toolStopConditions} and think start/end {_thinkStartConditions}{_thinkStopConditions}");
        _toolCallRegex = $@"<tool_call>(.*?)</tool_call>";
        _functionRegex = @"<function=(?<name>.*?)>(?<parameters>.*?)</function>";
        _parameterRegex = @"<parameter=(?<name>.*?)>(?<value>.*?)</parameter>";
        LogInfo($"Tool call regex: {_toolCallRegex}");

        // Initial clears the buffer on entry, including on Reset through PermitReentry, and
        // accepts every start trigger.
        _stateMachine.Configure(State.Initial)
            .OnEntry(EntryActivate)
            .Permit(Trigger.ContentStart, State.Content)
            .Permit(Trigger.ThinkStart, State.Think)
            .Permit(Trigger.ToolCallStart, State.ToolCall)
            .Permit(Trigger.CodeStart, State.Code)
            .PermitReentry(Trigger.Reset);
        // Content can open any section; a token that matches no start group raises no trigger and
        // is written here as content.
        _stateMachine.Configure(State.Content)
            .Permit(Trigger.ThinkStart, State.Think)
            .Permit(Trigger.ToolCallStart, State.ToolCall)
            .Permit(Trigger.CodeStart, State.Code)
            .WithResetTransition();
        // Think and Code are left through their own end trigger, which leads back to Content, or
        // through the reset transition.
        _stateMachine.Configure(State.Think)
            .Permit(Trigger.ThinkEnd, State.Content)
            .WithResetTransition();
        // Tool-call output is written only from the exit hook, so the buffered section is handled
        // whichever trigger leaves this state.
        _stateMachine.Configure(State.ToolCall)
            .OnActivate(ToolCallActivate)
            .OnExitAsync(ToolCallExitAsync)
            .Permit(Trigger.ToolCallEnd, State.Content)
            .WithResetTransition();
        _stateMachine.Configure(State.Code)
            .Permit(Trigger.CodeEnd, State.Content)
            .WithResetTransition();

        // Installing an unhandled-trigger callback makes triggers that are not permitted in the
        // current state log a warning instead of throwing.
        _stateMachine.OnTransitioned(t => LogTrace($"[STATEMACHINE] {t.Source} ---({t.Trigger})---> {t.Destination}"));
        _stateMachine.OnUnhandledTrigger((s, t) => LogWarning($"[STATEMACHINE] Invalid trigger {t} in state {s}"));
    }

    /// <summary>
    /// Each access returns a fresh builder preloaded with the default tag conditions.
    /// </summary>
    public static IOutputProcessorBuilder Builder => new OutputProcessorBuilder();

    /// <summary>
    /// Extracts the partitions from a stream of tokens. This buffers the entire stream in memory and is a singular operation.
    /// This method will return a list of ProcessedOutput objects that represent the partitions of the stream.
    /// </summary>
    public async Task<List<ProcessedOutput>> ExtractPartitionsAsync(IEnumerable<string> tokenStream, CancellationToken ct)
    {
        // Drains the async sequence into a list, so nothing is returned until the whole stream and
        // the final reset are done.
        return await ProcessStreamAsync(tokenStream, ct).ToListAsync(ct);
    }

    /// <summary>
    /// Extracts the partitions from a stream of tokens. This buffers the entire stream in memory and is a singular operation.
    /// This method will return a list of ProcessedOutput objects that represent the partitions of the stream.
    /// </summary>
    public async Task<List<ProcessedOutput>> ExtractPartitionsAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct)
    {
        return await ProcessStreamAsync(tokenStream, ct).ToListAsync(ct);
    }

    public async IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(
        IEnumerable<string> tokenStream,
        [EnumeratorCancellation] CancellationToken ct = default)
    {
        // A new channel for each call, because the previous stream completed the old one.
        _channel = Channel.CreateUnbounded<ProcessedOutput>();
        // Starts the producer before reading so tokens are processed while earlier outputs are
        // yielded; the read loop ends when the producer completes the channel, normally or with
        // the caught exception.
        var processTask = HandleStreamAsync(tokenStream, ct);

        await foreach (var output in _channel.Reader.ReadAllAsync(ct))
        {
            yield return output;
        }

        // Awaited after the channel drains so the producer task is observed before the sequence
        // ends.
        await processTask;
    }

    public async IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(
        IAsyncEnumerable<string> tokenStream,
        [EnumeratorCancellation] CancellationToken ct)
    {
        _channel = Channel.CreateUnbounded<ProcessedOutput>();
        var processTask = HandleStreamAsync(tokenStream, ct);

        await foreach (var output in _channel.Reader.ReadAllAsync(ct))
        {
            yield return output;
        }

        await processTask;
    }

    /// <summary>
    /// Runs tokens through ProcessTokenAsync on a long-running task; on any exception it logs,
    /// resets the machine and completes the channel with that exception so the reader's loop ends
    /// with it instead of waiting.
    /// </summary>
    Task HandleStreamAsync(IEnumerable<string> tokenStream, CancellationToken ct)
    {
        return Task.Factory.StartNew(async () =>
        {
            try
            {
                foreach (string token in tokenStream)
                {
                    await ProcessTokenAsync(token, ct);
                }

                // Reached only after every token, so the reset flush of a partial tool call and
                // the channel completion come last.
                await FinalizeProcessorAsync();
            }
            catch (Exception ex)
            {
                LogError(ex);
                // The reset runs before Complete so any write from the ToolCall exit hook still
                // goes to an open channel.
                await ResetAfterFailureAsync();
                _channel.Writer.Complete(ex);
            }
        }, ct, TaskCreationOptions.LongRunning, TaskScheduler.Default);
    }

    /// <summary>
    /// Same as the synchronous overload, with tokens pulled through await foreach.
    /// </summary>
    Task HandleStreamAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct)
    {
        return Task.Factory.StartNew(async () =>
        {
            try
            {
                await foreach (string token in tokenStream)
                {
                    await ProcessTokenAsync(token, ct);
                }

                await FinalizeProcessorAsync();
            }
            catch (Exception ex)
            {
                LogError(ex);
                await ResetAfterFailureAsync();
                _channel.Writer.Complete(ex);
            }
        }, ct, TaskCreationOptions.LongRunning, TaskScheduler.Default);
    }

    /// <summary>
    /// Appends first so the conditions see the buffer including the current token. Example with
    /// defaults: in Content, token "&lt;think&gt;" matches ThinkStart (Before), the machine moves
    /// to Think, the buffer is cleared and "&lt;think&gt;" is written as ThinkOutput. Later
    /// "&lt;/think&gt;" matches ThinkEnd (After): it is written as ThinkOutput in Think, then the
    /// machine moves to Content and the buffer is cleared.
    /// </summary>
    async Task ProcessTokenAsync(string token, CancellationToken ct)
    {
        _buffer.Append(token);

        if(TryGetNextTrigger(token, _stateMachine.State, _buffer, out var trigger))
        {
            LogDebug($"Trigger token (\"{token}\") encountered: leaving {_stateMachine.State} because of {trigger}");
            if (trigger.Behavior == TriggerBehavior.Before)
            {
                await _stateMachine.FireAsync(trigger.Trigger);
                // Cleared after the transition so the new state's buffer starts fresh;
                // HandleTokenAsync adds the marker token back when the new state is ToolCall.
                _buffer.Clear();
                await HandleTokenAsync(token, _stateMachine.State, true, ct);
            }
            else
            {
                // For ToolCallEnd the closing token is already in the buffer from the top of this
                // method, so the exit hook fired next sees the complete section.
                await HandleTokenAsync(token, _stateMachine.State, false, ct);
                await _stateMachine.FireAsync(trigger.Trigger);
                _buffer.Clear();
            }
        }
        else
        {
            await HandleTokenAsync(token, _stateMachine.State, false, ct);
        }
    }

    /// <summary>
    /// Fires Reset so a half-open tool call is flushed by its exit hook, then completes the writer;
    /// the order matters because writes after Complete are rejected.
    /// </summary>
    async Task FinalizeProcessorAsync()
    {
        await _stateMachine.FireAsync(Trigger.Reset);
        _channel.Writer.Complete();
    }

    /// <summary>
    /// Routes one token to the output type of the given state. In ToolCall nothing is written per
    /// token: only the marker token on a transition is added to the buffer, because later tokens
    /// were already appended by ProcessTokenAsync.
    /// </summary>
    async Task HandleTokenAsync(string token, State currentState, bool isTransition, CancellationToken ct)
    {
        if (currentState == State.Content)
        {
            await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(token), ct);
        }
        else if (currentState == State.Think)
        {
            await _channel.Writer.WriteAsync(new ProcessedOutput.ThinkOutput(token), ct);
        }
        else if (currentState == State.ToolCall)
        {
            // no need to write anything here. we write the full tool call when the state exits
            if (isTransition)
            {
                _buffer.Append(token);
            }
        }
        else if (currentState == State.Code)
        {
            await _channel.Writer.WriteAsync(new ProcessedOutput.CodeOutput(token), ct);
        }
        else
        {
            // Reached for a null token in Initial, the one case where no trigger moves the machine
            // out of Initial first.
            throw new InvalidOperationException($"Invalid state {currentState}");
        }
    }

    /// <summary>
    /// Picks at most one trigger for the token, testing each group with All so every condition in
    /// it must hold. In Initial and Content the order is think, then tool, then code, and the first
    /// satisfied group wins.
    /// </summary>
    bool TryGetNextTrigger(
        string token,
        State currentState,
        StringBuilder stateBuffer,
        [NotNullWhen(true)]out DetectedTrigger? trigger)
    {
        string buffer = stateBuffer.ToString();
        // The think and code start groups are guarded by Length > 0 because All on an empty array
        // is true; the tool start group relies on Build requiring tool conditions. Stop groups
        // have no guard, so an empty stop group ends its section on the first token after the
        // start marker.
        trigger = currentState switch
        {
            _ when token is null => null,
            State.Initial when _thinkStartConditions.Length > 0 && _thinkStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.ThinkStart, TriggerBehavior.Before),
            State.Initial when _toolStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.ToolCallStart, TriggerBehavior.Before),
            State.Initial when _codeStartConditions.Length > 0 && _codeStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.CodeStart, TriggerBehavior.Before),
            State.Initial => new DetectedTrigger(Trigger.ContentStart, TriggerBehavior.Before),
            State.Content when _thinkStartConditions.Length > 0 && _thinkStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.ThinkStart, TriggerBehavior.Before),
            State.Content when _toolStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.ToolCallStart, TriggerBehavior.Before),
            State.Content when _codeStartConditions.Length > 0 && _codeStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.CodeStart, TriggerBehavior.Before),
            State.ToolCall when _toolStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.ToolCallEnd, TriggerBehavior.After),
            State.Think when _thinkStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.ThinkEnd, TriggerBehavior.After),
            State.Code when _codeStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()) =>
                new DetectedTrigger(Trigger.CodeEnd, TriggerBehavior.After),
            _ => null
        };

        return trigger is not null;
    }

    /// <summary>
    /// Entry hook of Initial; empties the buffer whenever Initial is entered or re-entered by
    /// Reset.
    /// </summary>
    void EntryActivate()
    {
        LogDebug("EntryActivate");
        _buffer.Clear();
    }

    /// <summary>
    /// Registered with OnActivate, so it runs on Stateless activation of ToolCall; clearing on each
    /// transition into ToolCall is done in ProcessTokenAsync.
    /// </summary>
    void ToolCallActivate()
    {
        LogDebug("ToolCallActivate");
        _buffer.Clear();
    }


    /// <summary>
    /// Exit hook of ToolCall: the buffer holds the raw section from the opening marker on, and what
    /// is written depends on which trigger leaves the state.
    /// </summary>
    async Task ToolCallExitAsync(StateMachine<State, Trigger>.Transition transition)
    {
        string toolCallStr = _buffer.ToString();
        if (transition.Trigger != Trigger.ToolCallEnd)
        {
            // We transitioned away from a partial tool call; the buffered text is emitted as plain content
            if (!string.IsNullOrEmpty(toolCallStr))
            {
                await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(toolCallStr));
            }

            return;
        }

        LogDebug("ToolCallExitAsync");
        // Singleline lets the dot span newlines, and the lazy group makes each tool_call pair its
        // own match, so one section can yield several ToolCallOutput items.
        var matches = Regex.Matches(toolCallStr, _toolCallRegex, RegexOptions.Singleline);
        if(matches == null || matches.Count == 0)
        {
            LogWarning($"No tool call matches after finishing a tool call section: {toolCallStr}");
            // A section with no complete tool_call pair is passed on as content rather than
            // dropped.
            await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(toolCallStr));
            return;
        }

        LogTrace($"Found {matches.Count} tool calls");
        // One ToolCallOutput is written per match, in the order the pairs appear in the section.
        foreach (Match match in matches)
        {
            string toolCallContentStr = match.Groups[1].Value;  // Extract content between tags
            await _channel.Writer.WriteAsync(ExtractToolFromXML(toolCallContentStr));
        }
    }

    ProcessedOutput.ToolCallOutput ExtractToolFromXML(string toolCallContent)
    {
        var functionMatch = Regex.Match(toolCallContent, _functionRegex, RegexOptions.Singleline);
        if (!functionMatch.Success)
        {
            LogWarning($"No function match found in tool call: {toolCallContent}");
            // A call without a function element still produces an output, named "unknown" with
            // null arguments, so each tool_call pair gives exactly one output.
            return new ProcessedOutput.ToolCallOutput("unknown", null);
        }

        string functionName = functionMatch.Groups["name"].Value;
        var parameterMatches = Regex.Matches(functionMatch.Groups["parameters"].Value, _parameterRegex, RegexOptions.Singleline);
        var parameters = new Dictionary<string, string>();
        foreach (Match parameterMatch in parameterMatches)
        {
            string parameterName = parameterMatch.Groups["name"].Value;
            // Trim removes surrounding whitespace, including the newlines that wrap a value
            // written on its own lines.
            string parameterValue = parameterMatch.Groups["value"].Value.Trim();
            if(parameterValue.StartsWith("\n"))
            {
                parameterValue = parameterValue[1..];
            }
            if(parameterValue.EndsWith("\n"))
            {
                parameterValue = parameterValue[..^1];
            }
            // Indexer assignment means a repeated parameter name keeps its last value.
            parameters[parameterName] = parameterValue;
        }

        // Every value is serialized as a JSON string, so numbers and booleans arrive quoted; a
        // call with no parameters gives {}.
        string parametersJson = JsonSerializer.Serialize(parameters);
        return new ProcessedOutput.ToolCallOutput(functionName, parametersJson);
    }

    /// <summary>
    /// The log helpers prefix every message with LogHeader and do nothing when no logger was
    /// supplied.
    /// </summary>
    void LogInfo(string message)
    {
        _log?.Info($"{LogHeader}{message}");
    }

    void LogDebug(string message)
    {
        _log?.Debug($"{LogHeader}{message}");
    }

    void LogWarning(string message)
    {
        _log?.Warning($"{LogHeader}{message}");
    }

    void LogWarning(Exception ex, string? message = null)
    {
        _log?.Warning(ex, $"{LogHeader}{message}");
    }

    /// <summary>
    /// Returns to Initial after a failed stream, so the next stream does not start in its state.
    /// </summary>
    private async Task ResetAfterFailureAsync()
    {
        // Errors from the reset are logged and swallowed so the caller can still complete the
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

    /// <summary>
    /// Error messages are written at warning level through the same logger.
    /// </summary>
    void LogError(string message)
    {
        _log?.Warning($"{LogHeader}{message}");
    }

    void LogError(Exception ex, string? message = null)
    {
        _log?.Warning(ex, $"{LogHeader}{message}");
    }

    void LogTrace(string message)
    {
        _log?.Trace($"{LogHeader}{message}");
    }

    /// <summary>
    /// Fluent configuration for the processor; each With method adds to the existing groups rather
    /// than replacing them.
    /// </summary>
    public interface IOutputProcessorBuilder
    {
        IOutputProcessorBuilder WithThinkConditions(StartCondition startCondition, StopCondition stopCondition);
        IOutputProcessorBuilder WithThinkConditions(IEnumerable<StartCondition> startConditions, IEnumerable<StopCondition> stopConditions);
        IOutputProcessorBuilder WithToolConditions(StartCondition startCondition, StopCondition stopCondition);
        IOutputProcessorBuilder WithToolConditions(IEnumerable<StartCondition> startConditions, IEnumerable<StopCondition> stopConditions);
        IOutputProcessorBuilder WithCodeConditions(StartCondition startCondition, StopCondition stopCondition);
        IOutputProcessorBuilder WithCodeConditions(IEnumerable<StartCondition> startConditions, IEnumerable<StopCondition> stopConditions);
        IOutputProcessorBuilder WithLogger(ILog log);
        IOutputProcessorBuilder ClearToolConditions();
        IOutputProcessorBuilder ClearThinkConditions();
        IOutputProcessorBuilder ClearCodeConditions();
        IOutputProcessor Build();
    }

    private class OutputProcessorBuilder : IOutputProcessorBuilder
    {
        ILog? _log;
        readonly List<StartCondition> _thinkStartConditions = new();
        readonly List<StopCondition> _thinkStopConditions = new();
        readonly List<StartCondition> _toolStartConditions = new();
        readonly List<StopCondition> _toolStopConditions = new();
        readonly List<StartCondition> _codeStartConditions = new();
        readonly List<StopCondition> _codeStopConditions = new();

        /// <summary>
        /// Preloads the default markers, so With calls add to these. Because each group is combined
        /// with All, an added condition narrows when a section starts or stops instead of offering
        /// an alternative marker; call the matching Clear method first to replace a default.
        /// </summary>
        public OutputProcessorBuilder()
        {
            _toolStartConditions.Add(StartCondition.Token("<tool_call>"));
            _toolStopConditions.Add(StopCondition.Token("</tool_call>"));
            _thinkStartConditions.Add(StartCondition.Token("<think>"));
            _thinkStopConditions.Add(StopCondition.Token("</think>"));
            _codeStartConditions.Add(StartCondition.Token("```"));
            _codeStopConditions.Add(StopCondition.Token("```"));
        }

        /// <summary>
        /// Start and stop conditions are added as a pair, so both groups of a kind grow together.
        /// </summary>
        public IOutputProcessorBuilder WithThinkConditions(StartCondition startCondition, StopCondition stopCondition)
        {
            _thinkStartConditions.Add(startCondition);
            _thinkStopConditions.Add(stopCondition);
            return this;
        }

        public IOutputProcessorBuilder WithThinkConditions(IEnumerable<StartCondition> startConditions, IEnumerable<StopCondition> stopConditions)
        {
            _thinkStartConditions.AddRange(startConditions);
            _thinkStopConditions.AddRange(stopConditions);
            return this;
        }

        public IOutputProcessorBuilder WithToolConditions(StartCondition startCondition, StopCondition stopCondition)
        {
            _toolStartConditions.Add(startCondition);
            _toolStopConditions.Add(stopCondition);
            return this;
        }

        public IOutputProcessorBuilder WithToolConditions(IEnumerable<StartCondition> startConditions, IEnumerable<StopCondition> stopConditions)
        {
            _toolStartConditions.AddRange(startConditions);
            _toolStopConditions.AddRange(stopConditions);
            return this;
        }

        public IOutputProcessorBuilder WithCodeConditions(StartCondition startCondition, StopCondition stopCondition)
        {
            _codeStartConditions.Add(startCondition);
            _codeStopConditions.Add(stopCondition);
            return this;
        }

        public IOutputProcessorBuilder WithCodeConditions(IEnumerable<StartCondition> startConditions, IEnumerable<StopCondition> stopConditions)
        {
            _codeStartConditions.AddRange(startConditions);
            _codeStopConditions.AddRange(stopConditions);
            return this;
        }

        public IOutputProcessorBuilder WithLogger(ILog log)
        {
            _log = log;
            return this;
        }

        /// <summary>
        /// Clearing tool conditions makes Build throw until new tool conditions are added.
        /// </summary>
        public IOutputProcessorBuilder ClearToolConditions()
        {
            _toolStartConditions.Clear();
            _toolStopConditions.Clear();
            return this;
        }

        public IOutputProcessorBuilder ClearThinkConditions()
        {
            _thinkStartConditions.Clear();
            _thinkStopConditions.Clear();
            return this;
        }

        public IOutputProcessorBuilder ClearCodeConditions()
        {
            _codeStartConditions.Clear();
            _codeStopConditions.Clear();
            return this;
        }

        public IOutputProcessor Build()
        {
            // Only tool conditions are required. Empty think or code groups are skipped during
            // detection, as All on an empty set is true.
            if (_toolStartConditions.Count == 0 || _toolStopConditions.Count == 0)
            {
                throw new InvalidOperationException("Tool start and stop conditions must be specified");
            }
            // The builder's lists are passed directly, and the constructor copies them into
            // arrays, so later builder calls do not change a processor that was already built.
            return new XMLToolOutputProcessor(
                _thinkStartConditions,
                _thinkStopConditions,
                _toolStartConditions,
                _toolStopConditions,
                _codeStartConditions,
                _codeStopConditions,
                _log);
        }
    }
}
