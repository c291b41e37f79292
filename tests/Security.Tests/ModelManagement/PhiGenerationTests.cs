/*
 * Exercises Phi text generation through the OpenVINO GenAI NPU provider plug-in loaded in a test
 * agent. xUnit builds a new instance for each test, so every test gets its own agent, empty model
 * folder and loaded model, and config changes never carry over between tests. Prompts are rendered
 * from the phi-4 chat template in the output folder.
 */
using Torritix.Model.Phi.Types;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;
using Torritix.ModelManagement.Framework.PromptTemplating;

namespace Security.Tests.ModelManagement;

/// <summary>
/// Phi chat generation as the Phi sub-agent hosts it: the OpenVINO GenAI NPU provider plug-in
/// loads the model through the native binding (here its stand-in, see stubs/OpenVinoGenAI) and
/// generates from a prompt formatted with the model's chat template. The stand-in answers with the
/// words of the last message in reverse order.
/// </summary>
public class PhiGenerationTests : IDisposable
{
    private readonly AgentHost _host = new("Torritix.ModelManagement.Framework.IntelOpenVINOGenAINpuRuntimeProvider.dll");
    private readonly DirectoryInfo _modelFolder = Directory.CreateTempSubdirectory("phi-model");
    private readonly IOpenVinoLlmModel _model;

    public PhiGenerationTests()
    {
        _model = _host.Plugin<IIntelOpenVinoGenAINpuRuntimeProvider>().InitializeLlmModel(_modelFolder.FullName, 4096);
    }

    public void Dispose()
    {
        // Disposes in reverse order of creation: first the model, then the agent, then the
        // temporary folder with its contents.
        _model.Dispose();
        _host.Dispose();
        _modelFolder.Delete(true);
    }

    private static string Prompt(params Chat[] history)
    {
        // The template file is read again on every call.
        var formatter = PromptFormatter.FromFile<DefaultPromptContext>(Path.Combine(AppContext.BaseDirectory, "ModelManagement", "Templates", "phi-4.jinja")).Build();
        // Each role goes to the template as its name in lower case.
        var messages = history.Select(c => new DefaultPromptContext.Message(c.Role.ToString().ToLowerInvariant(), c.Message)).ToList();
        return formatter.Format(new DefaultPromptContext(messages, EosToken: "<|endoftext|>"));
    }

    [Fact]
    public void AnAnswerStreamsTokenByTokenAndStopsAtAStopString()
    {
        // Reversed, the answer starts with five, four, three; then two matches the stop string, so
        // that word is never delivered.
        var prompt = Prompt(Chat.SystemPrompt("You are a helpful assistant."), Chat.UserMessage("one two three four five"));
        _model.Config.StopStrings = ["two"];
        var pieces = new List<string>();

        _model.Stream(prompt, piece =>
        {
            pieces.Add(piece);
            // Returning false lets the stream go on, so here only the stop string ends it.
            return false;
        });

        Assert.Equal(["five", " four", " three"], pieces);
        // Streaming leaves the configured stop strings as they were set.
        Assert.Equal(["two"], _model.Config.StopStrings);
    }

    [Fact]
    public void CancellingTheTokenStopsTheStream()
    {
        using var cts = new CancellationTokenSource();
        var pieces = new List<string>();

        // Cancelling inside the first callback ends the stream after one piece and surfaces as
        // OperationCanceledException.
        Assert.Throws<OperationCanceledException>(() => _model.Stream(Prompt(Chat.UserMessage("a b c d e")), piece =>
        {
            pieces.Add(piece);
            cts.Cancel();
            return false;
        }, cts.Token));

        // Reversing a b c d e yields e first, so that is the only piece recorded.
        Assert.Equal(["e"], pieces);
    }

    [Fact]
    public void AQueryReturnsAtMostMaxNewTokens()
    {
        _model.Config.MaxNewTokens = 2;

        // Of the five reversed words, only the first two are produced.
        Assert.Equal("five four", _model.Query(Prompt(Chat.UserMessage("one two three four five"))));
        // MaxNewTokens is an unsigned 64-bit value, and it stays at 2 after the query.
        Assert.Equal(2UL, _model.Config.MaxNewTokens);
    }

    [Fact]
    public void APhiInputCrossesToTheModelWithItsGenerationSettings()
    {
        var config = GenerationConfig.Builder()
            .WithSamplingConfig(s => s.WithStopCriteria(StopCriteria.Never).WithStopSequences(["two"]))
            .Build();
        var input = new PhiInputs([Chat.UserMessage("one two three")], config);

        // Packs the input into a ModelInput and reads it back, as happens when it crosses to the
        // model.
        var received = ModelInput.FromInput(input).ToInput<PhiInputs>();

        // The never-stop criterion survives the crossing, and the whole input compares equal.
        Assert.Equal(StopCriteria.Never, received.Config!.SamplingConfig.StopCriteria);
        Assert.Equal(input, received);
    }

    [Fact]
    public void AModelThatCannotBeLoadedFails()
    {
        var provider = _host.Plugin<IIntelOpenVinoGenAINpuRuntimeProvider>();

        // A folder that does not exist inside the temporary model folder makes loading fail with
        // InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => provider.InitializeLlmModel(Path.Combine(_modelFolder.FullName, "missing"), 4096));
    }
}
