/*
 * Splits a stream of model output tokens into content, think, code and tool call pieces and
 * publishes them as ProcessedOutput items on a channel. ProcessStreamAsync starts a background
 * task that feeds each token to ProcessTokenAsync. That method asks TryGetNextTrigger whether the
 * start or stop conditions for the current state hold, fires the matching trigger on a Stateless
 * state machine, and lets HandleTokenAsync write the token as the output kind of the current
 * state. Tool call text is gathered in _buffer and turned into name and arguments pairs by a regex
 * when the ToolCall state exits. Two optional builder modes hold back text that may begin a marker
 * split across tokens, and recognise bare JSON tool call objects. The buffers, the state machine
 * and the channel are instance fields, so one instance handles one stream at a time, and
 * FinalizeProcessorAsync must run last to flush held text, reset to Initial and complete the
 * channel.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using Stateless;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Instances can only be created through Builder, because the constructor is private.
/// </summary>
public class JsonToolOutputProcessor : IOutputProcessor
{
    /// <summary>
    /// Fluent configuration surface in which every method returns the builder so calls can be
    /// chained before Build. Each With...Conditions call replaces the list set earlier for that
    /// section instead of adding to it.
    /// </summary>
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

        IOutputProcessorBuilder WithNameKeyPattern(Regex pattern);
        IOutputProcessorBuilder WithArgumentsKeyPattern(Regex pattern);

        IOutputProcessorBuilder WithDefaultNameKeyPattern();
        IOutputProcessorBuilder WithDefaultArgumentsKeyPattern();
        IOutputProcessorBuilder WithLog(ILog log);

        /// <summary>
        /// Enable or disable multi-token condition matching.
        /// When enabled, accumulates tokens across multiple calls to match tag patterns like "&lt;thinking&gt;" that may be split across tokens.
        /// This is optional and can be disabled for better performance when not needed.
        /// </summary>
        IOutputProcessorBuilder WithMultiTokenConditions(bool enable = true);

        /// <summary>
        /// Enable or disable pure JSON tool call detection.
        /// When enabled, detects tool calls that consist only of JSON structure without explicit tool call tags.
        /// This is optional and can be disabled for better performance when not needed.
        /// </summary>
        IOutputProcessorBuilder WithPureJsonToolCalls(bool enable = true);

        IOutputProcessor Build();
    }

    /// <summary>
    /// Holds the chosen settings in mutable properties. Build hands the lists to the constructor,
    /// which copies them into arrays, so changing the builder afterwards does not affect processors
    /// already built.
    /// </summary>
    private class OutputProcessorBuilder : IOutputProcessorBuilder
    {
        /// <summary>
        /// Marker texts used by the WithDefault...Conditions methods. The tool and think markers
        /// become Token conditions, while the code fence becomes Contains conditions.
        /// </summary>
        public const string DefaultToolStartToken = "<tool_call>";
        public const string DefaultToolStopToken = "</tool_call>";

        public const string DefaultThinkStartToken = "<think>";
        public const string DefaultThinkStopToken = "</think>";

        public const string DefaultCodeStartToken = "```";
        public const string DefaultCodeStopToken = "```";

        /// <summary>
        /// All condition lists start empty. A start list left empty never opens its section,
        /// because TryGetNextTrigger requires at least one start condition before testing a group.
        /// </summary>
        public List<StartCondition> ToolStartConditions { get; private set; } = new();
        public List<StopCondition> ToolStopConditions { get; private set; } = new();

        public List<StartCondition> ThinkStartConditions { get; private set; } = new();
        public List<StopCondition> ThinkStopConditions { get; private set; } = new();

        public List<StartCondition> CodeStartConditions { get; private set; } = new();
        public List<StopCondition> CodeStopConditions { get; private set; } = new();

        public const string DefaultNameKeyPattern = "name";
        public const string DefaultArgumentsKeyPattern = "arguments";

        /// <summary>
        /// Both stay null unless a With...KeyPattern method sets them; the constructor splices them
        /// as they are into the tool call regex.
        /// </summary>
        public string? NameKeyPattern { get; private set; } = null;
        public string? ArgumentsKeyPattern { get; private set; } = null;

        /// <summary>
        /// Both optional modes are off unless enabled through WithMultiTokenConditions or
        /// WithPureJsonToolCalls.
        /// </summary>
        public bool UseMultiTokenConditions { get; private set; } = false;
        public bool UsePureJsonToolCalls { get; private set; } = false;

        public ILog? Log { get; private set; } = null;

        /// <summary>
        /// Passes the think lists first and the tool lists second, which matches the constructor's
        /// parameter order rather than the order of the properties above.
        /// </summary>
        public IOutputProcessor Build()
        {
            return new JsonToolOutputProcessor(
                ThinkStartConditions,
                ThinkStopConditions,
                ToolStartConditions,
                ToolStopConditions,
                CodeStartConditions,
                CodeStopConditions,

                NameKeyPattern,
                ArgumentsKeyPattern,
                UseMultiTokenConditions,
                UsePureJsonToolCalls,
                Log
            );
        }

        /// <summary>
        /// Replaces any think conditions with a single pair of Token conditions built from the
        /// default think markers.
        /// </summary>
        public IOutputProcessorBuilder WithDefaultThinkStartAndStopConditions()
        {
            ThinkStartConditions =
            [
                StartCondition.Token(
                    DefaultThinkStartToken,
                    false
                )
            ];

            ThinkStopConditions =
            [
                StopCondition.Token(
                    DefaultThinkStopToken,
                    false
                )
            ];

            return this;
        }

        public IOutputProcessorBuilder WithDefaultToolStartAndStopConditions()
        {
            ToolStartConditions =
            [
                StartCondition.Token(
                    DefaultToolStartToken,
                    false
                )
            ];

            ToolStopConditions =
            [
                StopCondition.Token(
                    DefaultToolStopToken,
                    false
                )
            ];

            return this;
        }

        /// <summary>
        /// Code fences use Contains conditions rather than Token conditions. In multi-token mode,
        /// GetTriggerToken still reads their Value to find and split off the fence text.
        /// </summary>
        public IOutputProcessorBuilder WithDefaultCodeStartAndStopConditions()
        {
            CodeStartConditions =
            [
                StartCondition.Contains(DefaultCodeStartToken)
            ];

            CodeStopConditions =
            [
                StopCondition.Contains(DefaultCodeStartToken)
            ];

            return this;
        }

        public IOutputProcessorBuilder WithLog(ILog log)
        {
            Log = log;
            return this;
        }

        /// <summary>
        /// Each single-condition overload wraps its argument in a new one-element list, discarding
        /// whatever list was set before.
        /// </summary>
        public IOutputProcessorBuilder WithThinkStopConditions(StopCondition stopCondition)
        {
            ThinkStopConditions = [stopCondition];
            return this;
        }

        public IOutputProcessorBuilder WithThinkStartConditions(StartCondition startCondition)
        {
            ThinkStartConditions = [startCondition];
            return this;
        }

        public IOutputProcessorBuilder WithToolStopConditions(StopCondition stopCondition)
        {
            ToolStopConditions = [stopCondition];
            return this;
        }

        public IOutputProcessorBuilder WithToolStartConditions(StartCondition startCondition)
        {
            ToolStartConditions = [startCondition];
            return this;
        }
        
        /// <summary>
        /// ToList materialises the sequence at this call, so a lazy enumerable is enumerated here
        /// once and not again at Build.
        /// </summary>
        public IOutputProcessorBuilder WithToolStartConditions(IEnumerable<StartCondition> startConditions)
        {
            ToolStartConditions = startConditions.ToList();
            return this;
        }
        
        public IOutputProcessorBuilder WithToolStopConditions(IEnumerable<StopCondition> stopConditions)
        {
            ToolStopConditions = stopConditions.ToList();
            return this;
        }

        public IOutputProcessorBuilder WithThinkStartConditions(IEnumerable<StartCondition> startConditions)
        {
            ThinkStartConditions = startConditions.ToList();
            return this;
        }

        public IOutputProcessorBuilder WithThinkStopConditions(IEnumerable<StopCondition> stopConditions)
        {
            ThinkStopConditions = stopConditions.ToList();
            return this;
        }

        public IOutputProcessorBuilder WithCodeStartConditions(StartCondition startCondition)
        {
            CodeStartConditions = [startCondition];
            return this;
        }

        public IOutputProcessorBuilder WithCodeStartConditions(IEnumerable<StartCondition> startConditions)
        {
            CodeStartConditions = startConditions.ToList();
            return this;
        }

        public IOutputProcessorBuilder WithCodeStopConditions(StopCondition stopConditions)
        {
            CodeStopConditions = [stopConditions];
            return this;
        }

        public IOutputProcessorBuilder WithCodeStopConditions(IEnumerable<StopCondition> stopConditions)
        {
            CodeStopConditions = stopConditions.ToList();
            return this;
        }

        /// <summary>
        /// Only the regex's pattern text is kept, and it is later inserted unescaped into the tool
        /// call regex. Regex syntax in it therefore keeps its meaning, and any RegexOptions on the
        /// passed object are dropped.
        /// </summary>
        public IOutputProcessorBuilder WithNameKeyPattern(Regex pattern)
        {
            NameKeyPattern = pattern.ToString();
            return this;
        }

        public IOutputProcessorBuilder WithArgumentsKeyPattern(Regex pattern)
        {
            ArgumentsKeyPattern = pattern.ToString();
            return this;
        }

        /// <summary>
        /// Sets the plain key names for the default layout, an object with a "name" string followed
        /// by an "arguments" object.
        /// </summary>
        public IOutputProcessorBuilder WithDefaultNameKeyPattern()
        {
            NameKeyPattern = DefaultNameKeyPattern;
            return this;
        }

        public IOutputProcessorBuilder WithDefaultArgumentsKeyPattern()
        {
            ArgumentsKeyPattern = DefaultArgumentsKeyPattern;
            return this;
        }

        public IOutputProcessorBuilder WithMultiTokenConditions(bool enable = true)
        {
            UseMultiTokenConditions = enable;
            return this;
        }

        public IOutputProcessorBuilder WithPureJsonToolCalls(bool enable = true)
        {
            UsePureJsonToolCalls = enable;
            return this;
        }
    }

    /// <summary>
    /// Sections of the output. Initial only covers the time before the first text and after a
    /// Reset. Content, Think and Code each map to one ProcessedOutput kind, while ToolCall text is
    /// buffered and parsed on exit.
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
    /// ContentStart is only fired while in Initial, since Content does not permit it; every call
    /// site checks for State.Initial first.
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

    /// <summary>
    /// Before moves to the new state first, so an opening marker is handled by the section it
    /// opens. After handles the marker in the old section and then leaves it, so a closing marker
    /// stays with the section it closes.
    /// </summary>
    private enum TriggerBehavior
    {
        Before,
        After
    }

    /// <summary>
    /// Result of TryGetNextTrigger: which trigger to fire and on which side of the marker to fire
    /// it.
    /// </summary>
    private record DetectedTrigger
    (
        Trigger Trigger,
        TriggerBehavior Behavior,
        int? FoundStartIndex = null
    );

    /// <summary>
    /// Key names spliced into _toolCallRegex.
    /// </summary>
    private readonly string _namePattern;
    private readonly string _argumentsPattern;

    private const string LogHeader = $"[PROCESSOR] ";

    private readonly StartCondition[] _toolStartConditions;
    private readonly StopCondition[] _toolStopConditions;

    private readonly StartCondition[] _thinkStartConditions;
    private readonly StopCondition[] _thinkStopConditions;

    private readonly StartCondition[] _codeStartConditions;
    private readonly StopCondition[] _codeStopConditions;

    /// <summary>
    /// Pattern text built once in the constructor and shared by IsPureJsonToolCall and
    /// ToolCallExitAsync.
    /// </summary>
    private readonly string _toolCallRegex;

    private readonly ILog? _log;

    public static IOutputProcessorBuilder Builder => new OutputProcessorBuilder();

    /// <summary>
    /// Starts in Initial. Every transition goes through FireAsync, because ToolCall has an
    /// asynchronous exit action.
    /// </summary>
    private readonly StateMachine<State, Trigger> _stateMachine = new(State.Initial);
    /// <summary>
    /// Collects the text of the current section. It is passed to conditions as context, it is what
    /// ToolCallExitAsync parses, and it is cleared at each section change.
    /// </summary>
    private readonly StringBuilder _buffer = new();
    /// <summary>
    /// Only used when _useMultiTokenConditions is set; text stays here until it can no longer be
    /// the beginning of a marker.
    /// </summary>
    private readonly StringBuilder _multiTokenBuffer = new(); // Accumulates tokens across multiple calls
    private readonly bool _useMultiTokenConditions;
    private readonly bool _usePureJsonToolCalls;
    /// <summary>
    /// Holds leading text in Initial or Content while it may still become a JSON object; the
    /// 4096-character check in ProcessTokenAsync limits its growth.
    /// </summary>
    private readonly StringBuilder _jsonBuffer = new(); // For pure JSON tool call detection
    

    /// <summary>
    /// Replaced at the start of each ProcessStreamAsync call. The background task and the state
    /// machine actions write to whatever this field holds at that moment, so stream calls on one
    /// instance must not overlap.
    /// </summary>
    private Channel<ProcessedOutput> _channel = Channel.CreateUnbounded<ProcessedOutput>();

    private JsonToolOutputProcessor(
        IEnumerable<StartCondition> thinkStartConditions,
        IEnumerable<StopCondition> thinkStopConditions,
        IEnumerable<StartCondition> toolStartConditions,
        IEnumerable<StopCondition> toolStopConditions,
        IEnumerable<StartCondition> codeStartConditions,
        IEnumerable<StopCondition> codeStopConditions,

        string namePattern,
        string argumentsPattern,
        bool useMultiTokenConditions,
        bool usePureJsonToolCalls,
        ILog? log
    )
    {
        _log = log;
        _useMultiTokenConditions = useMultiTokenConditions;
        _usePureJsonToolCalls = usePureJsonToolCalls;

        // Each list is copied into an array, so later edits to the builder's lists do not reach
        // this instance.
        _toolStartConditions = toolStartConditions.ToArray();
        _toolStopConditions = toolStopConditions.ToArray();
        _thinkStartConditions = thinkStartConditions.ToArray();
        _thinkStopConditions = thinkStopConditions.ToArray();
        _codeStartConditions = codeStartConditions.ToArray();
        _codeStopConditions = codeStopConditions.ToArray();
        
        _namePattern = namePattern;
        _argumentsPattern = argumentsPattern;

        LogInfo($"Created {nameof(JsonToolOutputProcessor)} with tool start/end {_toolStartConditions}{_toolStopConditions} and think start/end {_thinkStartConditions}{_thinkStopConditions} (multi-token mode: {_useMultiTokenConditions}, pure JSON mode: {_usePureJsonToolCalls})");

        // With the default keys, the pattern matches an object whose first key is name with a
        // string value and whose second key is arguments with an object value. For example,
        // {"name": "get_weather", "arguments": {"city": "Oslo"}} gives name get_weather and
        // arguments {"city": "Oslo"}. The arguments group allows no braces inside it, and the keys
        // must come in this order.
        _toolCallRegex = @$"\{{\s*""{_namePattern}""\s*:\s*""(?<name>[^""]+)""\s*,\s*""{_argumentsPattern}""\s*:\s*(?<arguments>\{{[^{{}}]*\}})\s*\}}";
        LogInfo("Tool call regex: " + _toolCallRegex);

        // Initial can open any section. Reset re-enters Initial, so EntryActivate runs and clears
        // the buffers even when the machine is already there.
        _stateMachine.Configure(State.Initial)
            .OnEntry(EntryActivate)
            .Permit(Trigger.ContentStart, State.Content)
            .Permit(Trigger.ThinkStart, State.Think)
            .Permit(Trigger.ToolCallStart, State.ToolCall)
            .Permit(Trigger.CodeStart, State.Code)
            .PermitReentry(Trigger.Reset);

        // ContentStart is not permitted here, which is why every place that fires it first checks
        // for State.Initial.
        _stateMachine.Configure(State.Content)
            .Permit(Trigger.ThinkStart, State.Think)
            .Permit(Trigger.ToolCallStart, State.ToolCall)
            .Permit(Trigger.CodeStart, State.Code)
            .WithResetTransition();


        // Think and Code accept only their own end trigger; in these states TryGetNextTrigger only
        // checks closing conditions, so markers of other sections inside them are passed through
        // as text.
        _stateMachine.Configure(State.Think)
            .Permit(Trigger.ThinkEnd, State.Content)
            .WithResetTransition();

        // The exit action parses the gathered tool call text whenever this state is left, before
        // the machine enters its next state.
        _stateMachine.Configure(State.ToolCall)
            .OnActivate(ToolCallActivate)
            .OnExitAsync(ToolCallExitAsync)
            .Permit(Trigger.ToolCallEnd, State.Content)
            .WithResetTransition();

        _stateMachine.Configure(State.Code)
            .Permit(Trigger.CodeEnd, State.Content)
            .WithResetTransition();
        
        _stateMachine.OnTransitioned(t => LogTrace($"[STATEMACHINE] {t.Source} ---({t.Trigger})---> {t.Destination}"));
        // Logs triggers the current state does not permit, instead of letting Stateless throw its
        // default exception.
        _stateMachine.OnUnhandledTrigger((s, t) => LogWarning($"[STATEMACHINE] Invalid trigger {t} in state {s}"));
        
        
    }

    /// <summary>
    /// Collects the whole stream into a list; nothing is returned until the token stream ends and
    /// the channel is completed.
    /// </summary>
    public async Task<List<ProcessedOutput>> ExtractPartitionsAsync(IEnumerable<string> tokenStream, CancellationToken ct)
    {
        return await ProcessStreamAsync(tokenStream, ct).ToListAsync(ct);
    }

    public async Task<List<ProcessedOutput>> ExtractPartitionsAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct)
    {
        return await ProcessStreamAsync(tokenStream, ct).ToListAsync(ct);
    }

    /// <summary>
    /// Replaces the channel, starts the background producer and then yields items as they are
    /// written. The loop ends when the producer completes the channel, either in
    /// FinalizeProcessorAsync or with the exception from a failed token.
    /// </summary>
    public async IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(
        IEnumerable<string> tokenStream, [EnumeratorCancellation] CancellationToken ct = default)
    {
        _channel = Channel.CreateUnbounded<ProcessedOutput>();
        
        var processingTask = HandleStreamAsync(tokenStream, ct);

        await foreach (var output in _channel.Reader.ReadAllAsync(ct))
        {
            yield return output;
        }

        await processingTask;
    }

    /// <summary>
    /// Same flow as the overload above, for an asynchronously produced token stream.
    /// </summary>
    public async IAsyncEnumerable<ProcessedOutput> ProcessStreamAsync(
        IAsyncEnumerable<string> tokenStream, [EnumeratorCancellation] CancellationToken ct)
    {
        _channel = Channel.CreateUnbounded<ProcessedOutput>();
        
        var processingTask = HandleStreamAsync(tokenStream, ct);

        await foreach (var output in _channel.Reader.ReadAllAsync(ct))
        {
            yield return output;
        }

        await processingTask;
    }

    /// <summary>
    /// Runs token processing on a long-running thread, so the caller can read from the channel
    /// while tokens are still being handled. The unbounded channel means writes never wait for the
    /// reader.
    /// </summary>
    private Task HandleStreamAsync(IEnumerable<string> tokenStream, CancellationToken ct)
    {
        return Task.Factory.StartNew(async () =>
        {
            try
            {
                // Tokens are processed one at a time and in order, since each call may change the
                // state and buffers that the next call uses.
                foreach (var token in tokenStream)
                {
                    await ProcessTokenAsync(token, ct);
                }

                // Only reached when every token was handled without an exception.
                await FinalizeProcessorAsync();
            }
            catch (Exception ex)
            {
                LogError(ex);
                // The reset happens before the channel is completed with the error. This puts the
                // instance back in Initial for its next stream, and any text the reset writes
                // still enters the channel before it closes. The caller's read loop then fails
                // with ex.
                await ResetAfterFailureAsync();
                _channel.Writer.Complete(ex);
            }
        }, ct, TaskCreationOptions.LongRunning, TaskScheduler.Default);
    }

    private Task HandleStreamAsync(IAsyncEnumerable<string> tokenStream, CancellationToken ct)
    {
        return Task.Factory.StartNew(async () =>
        {
            try
            {
                await foreach (var token in tokenStream)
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
    /// Handles one token in up to three stages. First, pure JSON collection may consume the token
    /// and return early. Then either multi-token marker matching with held-back text runs, or
    /// single-token matching does. Every token is appended to _buffer first, whichever stage
    /// handles it, so conditions and the tool call parser see the full section text.
    /// </summary>
    private async Task ProcessTokenAsync(string token, CancellationToken ct)
    {
        _buffer.Append(token);

        // Handle pure JSON tool call detection if enabled, but not while a possible marker is held
        // back in multi-token mode, so that held text keeps its place
        if (_usePureJsonToolCalls && _multiTokenBuffer.Length == 0 && (_stateMachine.State == State.Initial || _stateMachine.State == State.Content))
        {
            // Accumulate tokens for JSON detection
            _jsonBuffer.Append(token);
            // The scan below runs over all held text on every token, not just the new token.
            var jsonString = _jsonBuffer.ToString();
            
            // Only attempt detection when we have enough content to parse
            // and only when we're seeing the start of a potential JSON object
            var trimmedJson = jsonString.Trim();
            
            // Early rejection: Only process if we're seeing what could be the start of JSON
            // and not each individual space or partial character
            if (trimmedJson.Length == 0 || 
                (trimmedJson[0] == '{') || 
                jsonString.TrimStart().Length == 0)
            {
                // Count braces to see if we have a complete JSON object
                int braceCount = 0;
                // Tracks whether the scan is inside a JSON string, so that braces within string
                // values are not counted.
                bool inString = false;
                bool escapeNext = false;
                
                foreach (char c in jsonString)
                {
                    // A backslash skips the next character, so an escaped quote does not end the
                    // string.
                    if (escapeNext)
                    {
                        escapeNext = false;
                        continue;
                    }
                    
                    // Example: for {"a": "}"} the brace inside the string is skipped, so the count
                    // goes to 1 and back to 0, and the object counts as complete.
                    if (c == '"' && !inString) inString = true;
                    else if (c == '"' && inString) inString = false;
                    else if (c == '{' && !inString) braceCount++;
                    else if (c == '}' && !inString) braceCount--;
                    else if (c == '\\') escapeNext = true;
                }
                
                // If we have a complete JSON object (brace count == 0 and we're not empty)
                if (braceCount == 0 && trimmedJson.Length > 0 && trimmedJson[0] == '{')
                {
                    // Don't print during this stage - the API doesn't need to display this output
                        
                    // Now check if this is a tool call
                    if (IsPureJsonToolCall(jsonString, out var name, out var arguments))
                    {
                        LogDebug($"Pure JSON tool call detected: {name}");
                        
                        // Clear the JSON buffer
                        _jsonBuffer.Clear();
                        
                        // Write the tool call directly
                        await _channel.Writer.WriteAsync(new ProcessedOutput.ToolCallOutput(name, arguments), ct);
                        // Returns without firing any trigger, so a pure JSON tool call never
                        // passes through the ToolCall state or its exit action, and the state
                        // stays Initial or Content.
                        return;
                    }
                    
                    // If it's not a tool call but valid JSON, we should emit it immediately to prevent infinite loops
                    if (_stateMachine.State == State.Initial)
                        await _stateMachine.FireAsync(Trigger.ContentStart);
                        
                    // A balanced object that does not fit the tool call layout, such as {"x": 1},
                    // is emitted whole as content as soon as its braces balance.
                    await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(jsonString), ct);
                    _jsonBuffer.Clear();
                    return;
                }
                else if (braceCount > 0)
                {
                    // We have an incomplete JSON object, keep accumulating
                    return;
                }
            }
            
            // Safety valve to prevent unbounded accumulation
            if (jsonString.Length > 4096 || (trimmedJson.Length > 0 && trimmedJson[0] != '{'))
            {
                // This is definitely not JSON: output the text held before this token and clear
                // the buffer; the token itself goes on to the marker handling below
                var heldText = jsonString.Substring(0, jsonString.Length - token.Length);
                // Example: whitespace-only tokens are held, because no branch above emits them. If
                // "  " is held and the token "Hi" arrives, heldText is "  ", which goes out as
                // content, and "Hi" continues to the marker handling.
                _jsonBuffer.Clear();
                if (heldText.Length > 0)
                {
                    if (_stateMachine.State == State.Initial)
                        await _stateMachine.FireAsync(Trigger.ContentStart);

                    await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(heldText), ct);
                }
            }
            else
            {
                // Reached for held text that is blank or still starts with '{' and is under 4096
                // characters, for instance a leading run of whitespace.
                return; // Skip regular processing while collecting JSON
            }
        }

        // Handle multi-token condition matching if enabled
        if (_useMultiTokenConditions)
        {
            // The token joins the held text, so a marker split into "<thi" and "nk>" is found once
            // both parts are present.
            _multiTokenBuffer.Append(token);
            
            // Check for condition matches using multi-token buffer
            if (TryGetNextTrigger(token, _stateMachine.State, _buffer, out var multiTokenTrigger))
            {
                LogDebug($"Trigger found in multi-token mode: leaving {_stateMachine.State} because of {multiTokenTrigger}");
                
                // When we find a trigger in multi-token mode, we need to:
                // 1. Output any content that was already buffered (before the trigger)
                // 2. Handle the trigger token based on the trigger type
                // 3. Clear buffers and start fresh from after the trigger
                
                // Get the trigger token for this condition
                var triggerToken = GetTriggerToken(multiTokenTrigger.Trigger);
                // A trigger whose conditions carry no Token or Contains value has no text to split
                // on. The held text stays in _multiTokenBuffer and is checked again with the next
                // token.
                if (triggerToken == null)
                {
                    LogDebug($"Could not get trigger token for {multiTokenTrigger.Trigger}");
                    return;
                }
                
                // Find the trigger token in the multi-token buffer
                var triggerStartIndex = _multiTokenBuffer.ToString().IndexOf(triggerToken, StringComparison.InvariantCulture);
                // IndexOf finds the first occurrence of the marker. Example: with held text "ok
                // <think>hm" and the default think markers, the index is 3, beforeTrigger is "ok "
                // and afterTrigger is "hm".
                if (triggerStartIndex >= 0)
                {
                    // Split the multi-token buffer at the trigger
                    var beforeTrigger = triggerStartIndex > 0 ? _multiTokenBuffer.ToString().Substring(0, triggerStartIndex) : "";
                    var afterTrigger = triggerStartIndex + triggerToken.Length < _multiTokenBuffer.ToString().Length 
                        ? _multiTokenBuffer.ToString().Substring(triggerStartIndex + triggerToken.Length) : "";
                    
                    // For start markers, the text before the marker goes out in the old state.
                    // Then the state changes and the marker is handled in the new state with
                    // isTransition set; in ToolCall, this makes the marker the first text in the
                    // freshly cleared _buffer.
                    if (multiTokenTrigger.Behavior == TriggerBehavior.Before)
                    {
                        // For start triggers, output any buffered content first, then switch state
                        if (!string.IsNullOrEmpty(beforeTrigger))
                        {
                            if (_stateMachine.State == State.Initial)
                                await _stateMachine.FireAsync(Trigger.ContentStart);
                            await HandleTokenAsync(beforeTrigger, _stateMachine.State, false, ct);
                        }
                        
                        await _stateMachine.FireAsync(multiTokenTrigger.Trigger);
                        
                        // Clear the buffers since we've dealt with the trigger
                        _buffer.Clear();
                        _multiTokenBuffer.Clear();
                        
                        // Output the trigger token with the new state
                        await HandleTokenAsync(triggerToken, _stateMachine.State, true, ct);
                        
                        // Process any remaining content after the trigger
                        if (!string.IsNullOrEmpty(afterTrigger))
                        {
                            _buffer.Clear();
                            _multiTokenBuffer.Clear();
                            // Text after the marker is fed back through ProcessTokenAsync as if it
                            // were a new token, so a further marker in the same token is also
                            // handled.
                            await ProcessTokenAsync(afterTrigger, ct);
                        }
                    }
                    else
                    {
                        // For stop triggers, handle current state first
                        if (!string.IsNullOrEmpty(beforeTrigger))
                        {
                            await HandleTokenAsync(beforeTrigger, _stateMachine.State, false, ct);
                        }
                        
                        // Then output the trigger token with the current state
                        await HandleTokenAsync(triggerToken, _stateMachine.State, false, ct);
                        
                        // Then transition the state
                        await _stateMachine.FireAsync(multiTokenTrigger.Trigger);
                        
                        // Clear the buffers since we've dealt with the trigger
                        _buffer.Clear();
                        // The buffers are cleared only after FireAsync, because leaving ToolCall
                        // makes ToolCallExitAsync read _buffer during the transition.
                        _multiTokenBuffer.Clear();
                        
                        // Process any remaining content after the trigger
                        if (!string.IsNullOrEmpty(afterTrigger))
                        {
                            _buffer.Clear();
                            _multiTokenBuffer.Clear();
                            await ProcessTokenAsync(afterTrigger, ct);
                        }
                    }
                }
                else
                {
                    // Nothing is emitted for this token, and the held text is kept for later
                    // tokens.
                    LogDebug($"Trigger token '{triggerToken}' not found in buffer '{_multiTokenBuffer.ToString()}'");
                }
                return;
            }
            
            // If we have accumulated multi-token content, check if it might be the start of a condition
            var bufferString = _multiTokenBuffer.ToString();
            // Held text that is a prefix of a relevant marker, such as "<th" for "<think>", is
            // kept back entirely.
            if (CouldBeStartOfCondition(bufferString, _stateMachine.State))
            {
                // If the current multi-token buffer could potentially match a future condition,
                // don't output anything yet - continue accumulating
                return;
            }
            
            // If this is the first token and we're in Initial state, start with Content state
            if (_stateMachine.State == State.Initial && bufferString.Length > 0)
            {
                // In multi-token mode, TryGetNextTrigger never returns ContentStart, so the first
                // plain text opens Content here.
                await _stateMachine.FireAsync(Trigger.ContentStart);
                _buffer.Clear(); // Clear the single-token buffer
            }

            // Otherwise, output one token's worth of content and keep the rest for next iteration
            // Find the longest suffix that could potentially match a future condition
            int outputLength = bufferString.Length;
            // Finds the earliest position from which the rest could begin a marker. Example, in
            // Content with the default tool markers: for "Hi <to", the suffixes "i <to" and " <to"
            // fail and "<to" matches at 3, so "Hi " is emitted and "<to" is kept. With no matching
            // suffix, the whole text is emitted.
            for (int i = 1; i < bufferString.Length; i++)
            {
                var suffix = bufferString.Substring(i);
                if (CouldBeStartOfCondition(suffix, _stateMachine.State))
                {
                    outputLength = i;
                    break;
                }
            }
            
            if (outputLength > 0)
            {                
                var contentToOutput = bufferString.Substring(0, outputLength);


                await HandleTokenAsync(contentToOutput, _stateMachine.State, false, ct);
                
                // Keep the remainder in multi-token buffer
                _multiTokenBuffer.Clear();
                // Only the part that may still become a marker is carried over to the next token.
                if (outputLength < bufferString.Length)
                {
                    _multiTokenBuffer.Append(bufferString.Substring(outputLength));
                }
            }
        }
        else
        {
            // Original single-token processing
            if (TryGetNextTrigger(token, _stateMachine.State, _buffer, out var trigger))
            {
                LogDebug($"Trigger token (\"{token}\") encountered: leaving {_stateMachine.State} because of {trigger}");

                // With Before, the trigger fires first, so the marker is handled by the new
                // section; for ToolCall it is stored as the first text of the cleared _buffer.
                // With After, the marker is handled in the closing section, then the transition
                // runs while _buffer still holds the section text for ToolCallExitAsync.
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

            // With no marker, the token is emitted under the current state. In ToolCall it is kept
            // only through the append at the top of this method.
            await HandleTokenAsync(token, _stateMachine.State, false, ct);
        }
    }

    /// <summary>
    /// Flushes held text, fires Reset and completes the channel, in that order. Writes made during
    /// Reset, such as leftover tool call text from ToolCallExitAsync, must happen before Complete
    /// closes the channel.
    /// </summary>
    private async Task FinalizeProcessorAsync()
    {
        
        // Flush any remaining content in multi-token buffer
        if (_useMultiTokenConditions && _multiTokenBuffer.Length > 0)
        {
            // Held partial marker text, for example a trailing "<th", is emitted as ordinary
            // output of the current section.
            var remainingContent = _multiTokenBuffer.ToString();
            if (!string.IsNullOrEmpty(remainingContent))
            {
                // If this is the first output and we're still in Initial state, transition to Content
                if (_stateMachine.State == State.Initial)
                {
                    await _stateMachine.FireAsync(Trigger.ContentStart);
                }
                
                // CancellationToken.None is used for the final writes, so flushing does not depend
                // on the stream's token.
                await HandleTokenAsync(remainingContent, _stateMachine.State, false, CancellationToken.None);
            }
        }

        // Unfinished JSON, such as {"name": "x" without its closing brace, fails the tool call
        // check and is emitted as content. Whitespace-only leftovers are dropped.
        if (_usePureJsonToolCalls && _jsonBuffer.Length > 0)
        {
            // Check for any pending JSON in the buffer when we're finishing
            var remainingJson = _jsonBuffer.ToString();
            
            // First, check if it's a valid JSON tool call
            if (IsPureJsonToolCall(remainingJson, out var name, out var arguments))
            {
                await _channel.Writer.WriteAsync(new ProcessedOutput.ToolCallOutput(name, arguments), CancellationToken.None);
            }
            // Otherwise, if it's not empty, output it as content
            else if (!string.IsNullOrWhiteSpace(remainingJson))
            {
                if (_stateMachine.State == State.Initial)
                    await _stateMachine.FireAsync(Trigger.ContentStart);
                    
                await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(remainingJson), CancellationToken.None);
            }
        }

        // Reset brings the machine back to Initial for the next stream; on that entry,
        // EntryActivate clears the buffers.
        await _stateMachine.FireAsync(Trigger.Reset);
        // Ends the caller's ReadAllAsync loop.
        _channel.Writer.Complete();
    }

    /// <summary>
    /// Maps the current state to an output kind. In ToolCall nothing is written, except that a
    /// start marker passed with isTransition true is added to _buffer, which was just cleared.
    /// Initial has no output kind and throws, which is why callers fire ContentStart before
    /// emitting anything from Initial.
    /// </summary>
    private async Task HandleTokenAsync(string token, State currentState, bool isTransition, CancellationToken ct)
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
            throw new InvalidOperationException($"Invalid state {currentState}");
        }
    }

    /// <summary>
    /// Checks only the conditions that matter for currentState: all three start groups in Initial
    /// and Content, and only the open section's stop group otherwise. In multi-token mode the held
    /// text is tested through CheckMultiTokenCondition; otherwise each Satisfies call gets the
    /// token and the section text.
    /// </summary>
    private bool TryGetNextTrigger(string token, State currentState, StringBuilder stateBuffer, [NotNullWhen(true)] out DetectedTrigger? trigger)
    {
        // Use multi-token buffer if multi-token conditions are enabled, otherwise use single token
        var buffer = stateBuffer.ToString();
        
        if (_useMultiTokenConditions)
        {
            var multiTokenBuffer = _multiTokenBuffer.ToString();
            
            switch (currentState)
            {
                // Unlike the single-token branch below, no match here yields no trigger even in
                // Initial; ProcessTokenAsync opens Content itself.
                case State.Initial:
                case State.Content when multiTokenBuffer != null:
                    // Each group must be fully satisfied (All); an empty group never matches. When
                    // several groups match, think is checked first, then tool, then code.
                    if (_thinkStartConditions.Length > 0 && _thinkStartConditions.All(c => CheckMultiTokenCondition(c, multiTokenBuffer)))
                        trigger = new DetectedTrigger(Trigger.ThinkStart, TriggerBehavior.Before);
                    else if (_toolStartConditions.Length > 0 && _toolStartConditions.All(c => CheckMultiTokenCondition(c, multiTokenBuffer)))
                        trigger = new DetectedTrigger(Trigger.ToolCallStart, TriggerBehavior.Before);
                    else if (_codeStartConditions.Length > 0 && _codeStartConditions.All(c => CheckMultiTokenCondition(c, multiTokenBuffer)))
                        trigger = new DetectedTrigger(Trigger.CodeStart, TriggerBehavior.Before);
                    else
                        goto default;
                    break;

                case State.ToolCall when multiTokenBuffer != null:
                    // Closing requires every stop condition of the open section to hold for the
                    // held text.
                    if (_toolStopConditions.All(c => CheckMultiTokenCondition(c, multiTokenBuffer)))
                        trigger = new DetectedTrigger(Trigger.ToolCallEnd, TriggerBehavior.After);
                    else
                        goto default;
                    break;

                case State.Think when multiTokenBuffer != null:
                    if (_thinkStopConditions.All(c => CheckMultiTokenCondition(c, multiTokenBuffer)))
                        trigger = new DetectedTrigger(Trigger.ThinkEnd, TriggerBehavior.After);
                    else
                        goto default;
                    break;

                case State.Code when multiTokenBuffer != null:
                    if (_codeStopConditions.All(c => CheckMultiTokenCondition(c, multiTokenBuffer)))
                        trigger = new DetectedTrigger(Trigger.CodeEnd, TriggerBehavior.After);
                    else
                        goto default;
                    break;

                default:
                    trigger = null;
                    break;
            }
        }
        else
        {
            // Original single-token logic
            switch (currentState)
            {
                // In Initial, a token that opens no section yields ContentStart, so the first
                // plain token moves the machine to Content. In Content, the same case yields no
                // trigger.
                case State.Initial when token != null:
                case State.Content when token != null:
                    if (_thinkStartConditions.Length > 0 && _thinkStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                        trigger = new DetectedTrigger(Trigger.ThinkStart, TriggerBehavior.Before);
                    else if (_toolStartConditions.Length > 0 && _toolStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                        trigger = new DetectedTrigger(Trigger.ToolCallStart, TriggerBehavior.Before);
                    else if (_codeStartConditions.Length > 0 && _codeStartConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                        trigger = new DetectedTrigger(Trigger.CodeStart, TriggerBehavior.Before);
                    else
                        trigger = currentState == State.Initial ? new DetectedTrigger(Trigger.ContentStart, TriggerBehavior.Before) : null;
                    break;

                case State.ToolCall when token != null:
                    if (_toolStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                        trigger = new DetectedTrigger(Trigger.ToolCallEnd, TriggerBehavior.After);
                    else
                        goto default;
                    break;

                case State.Think when token != null:
                    if (_thinkStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                        trigger = new DetectedTrigger(Trigger.ThinkEnd, TriggerBehavior.After);
                    else
                        goto default;
                    break;

                case State.Code when token != null:
                    if (_codeStopConditions.All(c => c.Satisfies(token, buffer).IsSatisfied()))
                        trigger = new DetectedTrigger(Trigger.CodeEnd, TriggerBehavior.After);
                    else
                        goto default;
                    break;

                default:
                    trigger = null;
                    break;
            }
        }

        return trigger != null;
    }
    
    /// <summary>
    /// Token conditions are relaxed to a substring search over the held text, so a marker matches
    /// anywhere in it, even after ordinary text. Other condition types get the held text as both
    /// token and buffer.
    /// </summary>
    private bool CheckMultiTokenCondition(Condition condition, string multiTokenString)
    {
        // Check if condition would be satisfied with multi-token content
        // We need to check the multi-token string directly, not comparing it to the last token
        if (condition is StartCondition.TokenStartCondition tokenStart)
        {
            return multiTokenString.Contains(tokenStart.Value, StringComparison.InvariantCulture);
        }
        else if (condition is StopCondition.TokenStopCondition tokenStop)
        {
            return multiTokenString.Contains(tokenStop.Value, StringComparison.InvariantCulture);
        }
        else
        {
            // For other condition types, fall back to the original logic but with multi-token string as the token
            return condition.Satisfies(multiTokenString, multiTokenString).IsSatisfied();
        }
    }

    /// <summary>
    /// Detects if the current text is a complete JSON tool call
    /// </summary>
    private bool IsPureJsonToolCall(string text, out string name, out string arguments)
    {
        // Both outputs are null whenever false is returned.
        name = null;
        arguments = null;

        if (string.IsNullOrWhiteSpace(text))
            return false;

        try
        {
            // Check if the text looks like a JSON object
            var trimmed = text.Trim();
            // Cheap shape check before the regex; leading text before the object, for example,
            // makes it fail.
            if (!trimmed.StartsWith('{') || !trimmed.EndsWith('}'))
                return false;

            // Basic check for tool call structure
            var match = Regex.Match(trimmed, _toolCallRegex, RegexOptions.Singleline);
            if (match.Success)
            {
                name = match.Groups["name"].Value;
                arguments = match.Groups["arguments"].Value;
                return true;
            }
            
            return false;
        }
        catch
        {
            // If any error occurs during detection, return false
            return false;
        }
    }

    /// <summary>
    /// Returns true when the held text is a prefix of a marker value that applies to currentState,
    /// for example "&lt;too" against "&lt;tool_call&gt;" in Content. Only Token and Contains
    /// conditions take part, so other condition types never cause text to be held back.
    /// </summary>
    private bool CouldBeStartOfCondition(string multiTokenString, State currentState)
    {
        // Get all conditions that could apply to the current state
        IEnumerable<Condition> conditions = currentState switch
        {
            State.Initial or State.Content => 
                _thinkStartConditions.Cast<Condition>()
                    .Concat(_toolStartConditions)
                    .Concat(_codeStartConditions),
            State.Think => _thinkStopConditions.Cast<Condition>(),
            State.ToolCall => _toolStopConditions.Cast<Condition>(),
            State.Code => _codeStopConditions.Cast<Condition>(),
            _ => Enumerable.Empty<Condition>()
        };

        // Check if the current buffer could be the start of any condition
        foreach (var condition in conditions)
        {
            if (condition is StartCondition.TokenStartCondition tokenStart)
            {
                if (tokenStart.Value.StartsWith(multiTokenString, StringComparison.InvariantCulture))
                    return true;
            }
            else if (condition is StopCondition.TokenStopCondition tokenStop)
            {
                if (tokenStop.Value.StartsWith(multiTokenString, StringComparison.InvariantCulture))
                    return true;
            }
            else if (condition is StartCondition.ContainsStartCondition containsStart)
            {
                // For contains conditions, also check if the current string could contain partial match
                if (containsStart.Value.StartsWith(multiTokenString, StringComparison.InvariantCulture))
                    return true;
            }
            else if (condition is StopCondition.ContainsStopCondition containsStop)
            {
                if (containsStop.Value.StartsWith(multiTokenString, StringComparison.InvariantCulture))
                    return true;
            }
        }

        return false;
    }

    
    /// <summary>
    /// Returns the Value of the first Token or Contains condition in the trigger's list, which
    /// ProcessTokenAsync uses to split the held text. It returns null for ContentStart, Reset, or
    /// lists without such conditions.
    /// </summary>
    private string GetTriggerToken(Trigger trigger)
    {
        return trigger switch
        {
            Trigger.ThinkStart => GetStartTokenFromConditions(_thinkStartConditions),
            Trigger.ThinkEnd => GetStopTokenFromConditions(_thinkStopConditions),
            Trigger.ToolCallStart => GetStartTokenFromConditions(_toolStartConditions),
            Trigger.ToolCallEnd => GetStopTokenFromConditions(_toolStopConditions),
            Trigger.CodeStart => GetStartTokenFromConditions(_codeStartConditions),
            Trigger.CodeEnd => GetStopTokenFromConditions(_codeStopConditions),
            _ => null
        };
    }
    
    /// <summary>
    /// Scans in list order and stops at the first condition that carries a text value.
    /// </summary>
    private string GetStartTokenFromConditions(StartCondition[] conditions)
    {
        foreach (var condition in conditions)
        {
            if (condition is StartCondition.TokenStartCondition tokenStart)
                return tokenStart.Value;
            if (condition is StartCondition.ContainsStartCondition containsStart)
                return containsStart.Value;
        }
        return null;
    }
    
    private string GetStopTokenFromConditions(StopCondition[] conditions)
    {
        foreach (var condition in conditions)
        {
            if (condition is StopCondition.TokenStopCondition tokenStop)
                return tokenStop.Value;
            if (condition is StopCondition.ContainsStopCondition containsStop)
                return containsStop.Value;
        }
        return null;
    }


    #region Initial

    /// <summary>
    /// Runs on entry into Initial, including the re-entry that Reset causes from Initial. It clears
    /// the section buffers so no text carries over into the next stream.
    /// </summary>
    private void EntryActivate()
    {
        LogDebug("EntryActivate");

        _buffer.Clear();

        if (_useMultiTokenConditions)
        {
            _multiTokenBuffer.Clear();
        }
        
        if (_usePureJsonToolCalls)
        {
            _jsonBuffer.Clear();
        }
    }

    #endregion

    #region ToolCall

    /// <summary>
    /// Clearing _buffer here discards any text gathered before the tool call section became active.
    /// </summary>
    private void ToolCallActivate()
    {
        LogDebug("ToolCallActivate");
        _buffer.Clear();
    }

    /// <summary>
    /// Runs on every exit from ToolCall. On ToolCallEnd, the section text, markers included, is
    /// scanned for every match of _toolCallRegex, and each match becomes a ToolCallOutput in order;
    /// for example, "&lt;tool_call&gt;{"name": "a", "arguments": {}}&lt;/tool_call&gt;" gives one
    /// call, a, with arguments {}. With no match the raw text goes out as content. On any other
    /// trigger, non-empty leftover text goes out as content.
    /// </summary>
    private async Task ToolCallExitAsync(StateMachine<State, Trigger>.Transition transition)
    {
        var matchedString = _buffer.ToString();

        if (transition.Trigger == Trigger.ToolCallEnd)
        {
            LogDebug("ToolCallExitAsync");
            // Multiline only changes the meaning of ^ and $, which the pattern does not use.
            var matches = Regex.Matches(matchedString, _toolCallRegex, RegexOptions.Multiline | RegexOptions.Singleline);

            if (matches == null || matches.Count == 0)
            {
                LogWarning("No tool call matches after finishing a tool call section: " + matchedString);
                await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(matchedString));
                return;
            }

            LogTrace($"Found {matches.Count} tool calls");

            foreach (Match match in matches)
                await _channel.Writer.WriteAsync(ExtractToolFromMatch(match));
        }
        else
        {
            if (!string.IsNullOrEmpty(matchedString))
                await _channel.Writer.WriteAsync(new ProcessedOutput.ContentOutput(matchedString));
        }
    }

    /// <summary>
    /// Reads the named groups defined in _toolCallRegex; the arguments stay as raw JSON text and
    /// are not parsed.
    /// </summary>
    private ProcessedOutput.ToolCallOutput ExtractToolFromMatch(Match m)
    {
        var name = m.Groups["name"].Value;
        var args = m.Groups["arguments"].Value;
        return new ProcessedOutput.ToolCallOutput(name, args);
    }

    #endregion

    #region Logging 

    /// <summary>
    /// Each logging helper adds LogHeader and does nothing when no log was given to the builder.
    /// </summary>
    private void LogInfo(string message)
    {
        _log?.Info(LogHeader + message);
    }

    private void LogDebug(string message)
    {
        _log?.Debug(LogHeader + message);
    }

    private void LogWarning(string message)
    {
        _log?.Warning(LogHeader + message);
    }

    private void LogWarning(Exception ex, string message = null)
    {
        _log?.Warning(ex, LogHeader + message);
    }

    /// <summary>
    /// Returns to Initial after a failed stream, so the next stream does not start in its state.
    /// </summary>
    private async Task ResetAfterFailureAsync()
    {
        // A failure inside the reset, such as one from the ToolCall exit action, is only logged,
        // so the caller can still complete the channel with the original error.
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
    /// Both LogError overloads write through the log's Warning method.
    /// </summary>
    private void LogError(string message)
    {
        _log?.Warning(LogHeader + message);
    }

    private void LogError(Exception ex, string message = null)
    {
        _log?.Warning(ex, LogHeader + message);
    }

    private void LogTrace(string message)
    {
        _log?.Trace(LogHeader + message);
    }

    #endregion
}
