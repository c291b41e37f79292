/*
 * Runs nomic-embed-text embedding jobs against one agent that the NomicHost fixture shares across
 * all tests of the class. The fixture writes the model files, starts the agent with the plug-in
 * published by id, and initializes the model once. Tests then submit RunJobs directly or go
 * through a proxy connected over the published pipe. Results are compared by dot product, which
 * for unit-length vectors equals cosine similarity. A last test drives the model proxy adapter
 * with a hand-built slow condition source.
 */
using DaldeLix.Common;
using System.IO.Pipes;
using System.Reflection;
using NomicModels;
using StreamJsonRpc;
using Torritix.Model.NomicEmbedText.Types;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.UnifiedAgent.Common;

namespace Security.Tests.ModelManagement;

/// <summary>
/// The Nomic embedding job: the agent hosts the nomic-embed-text plug-in on the ONNX Runtime CPU
/// provider; jobs reach it as RunJobs, or through a model proxy over StreamJsonRpc on the pipe on
/// which the agent publishes it.
/// </summary>
public class NomicEmbeddingTests : IClassFixture<NomicEmbeddingTests.NomicHost>
{
    public sealed class NomicHost : IAsyncLifetime
    {
        /// <summary>
        /// This id selects which plug-in the agent publishes. Together with the service name, it
        /// also gives the pipe name that the proxy test connects to.
        /// </summary>
        public static readonly Guid NomicPluginId = new("AD4DF020-A6C7-4AEE-9755-0C672442DF05");

        private AgentHost _host;

        public string ServiceName => _host.Agent.ServiceName;

        public IModelPlugin Model { get; private set; }

        public ILog Log { get; private set; }

        public async Task InitializeAsync()
        {
            // The model files are written under the output folder before the agent starts and the
            // model is initialized.
            NomicModelFiles.WriteTo(Path.Combine(AppContext.BaseDirectory, "models"));
            // The wildcards load the embedding plug-in and the ONNX Runtime CPU provider from the
            // output folder.
            _host = new AgentHost([NomicPluginId], "Torritix.Model.NomicEmbedText*.dll", "Torritix.ModelManagement.Framework.ORTCpuRuntimeProvider.dll");
            Model = _host.Plugin<IModelPlugin>();
            Log = _host.Agent.CreateLogger("NomicTests", typeof(NomicEmbeddingTests));
            // Initialization runs once for the whole class, so every test finds the model ready.
            await Model.InitializeAsync(CancellationToken.None);
        }

        public Task DisposeAsync()
        {
            // Only the agent is disposed here; the model files written at startup stay in the
            // output folder.
            _host.Dispose();
            return Task.CompletedTask;
        }
    }

    private readonly NomicHost _host;

    public NomicEmbeddingTests(NomicHost host) => _host = host;

    private async Task<float[][]> EmbedAsync(params string[] texts) => await EmbedAsync(new NomicEmbedTextInput(texts, NomicTask.Query));

    /// <summary>
    /// Submits a hot job, waits for it to finish and unpacks one float vector per input text, in
    /// input order.
    /// </summary>
    private async Task<float[][]> EmbedAsync(NomicEmbedTextInput input)
    {
        var job = RunJob.CreateJob(Details(), input);
        await _host.Model.RunJobAsync(job, CancellationToken.None);
        var output = await job.WaitForCompletionAsync(CancellationToken.None);
        return output.ToOutput<NomicEmbedTextOutput>().Embeddings.Select(e => e.Data).ToArray();
    }

    private static JobDetails Details()
    {
        var id = ModelIdentifier.FromInterface<INomicEmbedText>();
        // MatchExact ties the job to the version declared by INomicEmbedText. The constraint spec
        // is empty and the last argument is null.
        return new JobDetails(JobTemperature.Hot, id.ModelId, id.Version, VersionResolutionBehavior.MatchExact, ConstraintSpec.Empty(), null);
    }

    /// <summary>
    /// A plain dot product; Zip stops at the end of the shorter array.
    /// </summary>
    private static float Dot(float[] a, float[] b) => a.Zip(b, (x, y) => x * y).Sum();

    [Fact]
    public async Task SimilarTextsEmbedCloserThanUnrelatedOnes()
    {
        var embeddings = await EmbedAsync("The cat sat on the mat", "A cat sits on the mat", "Stock prices fell in the market");

        Assert.All(embeddings, e => Assert.Equal(768, e.Length));
        // Each vector has squared length 1 to three decimals, so the dot products compared below
        // are cosine similarities.
        Assert.All(embeddings, e => Assert.Equal(1f, Dot(e, e), 3));
        Assert.True(Dot(embeddings[0], embeddings[1]) > Dot(embeddings[0], embeddings[2]));
    }

    [Fact]
    public async Task TextsEmbeddedTogetherKeepTheirOrderAndEmbeddings()
    {
        // Seven texts of different lengths make two chunks on two model instances, padded to the
        // longest text of their chunk.
        string[] texts = ["cat", "the dog sat on the rug", "stock", "a mat", "prices fell", "the market", "dog"];

        var together = await EmbedAsync(texts);

        for (var i = 0; i < texts.Length; i++)
        {
            var alone = (await EmbedAsync(texts[i]))[0];
            // A dot product of 1 to four decimals between unit vectors means the batched embedding
            // matches the one made alone. So chunking and padding leave both the vectors and their
            // order unchanged.
            Assert.Equal(1f, Dot(together[i], alone), 4);
        }
    }

    [Fact]
    public async Task TheTaskPrefixShapesTheEmbeddingAndAnUnknownTaskIsRefused()
    {
        var query = await EmbedAsync(new NomicEmbedTextInput(["the cat"], NomicTask.Query));
        var document = await EmbedAsync(new NomicEmbedTextInput(["the cat"], NomicTask.Document));
        // The same text embedded as a query and as a document gives different vectors, so the task
        // changes what the model sees.
        Assert.True(Dot(query[0], document[0]) < 0.999f);

        var error = await Assert.ThrowsAsync<InvalidInputException>(() => EmbedAsync(new NomicEmbedTextInput(["the cat"], NomicTask.Unknown)));
        Assert.Contains("Unknown", error.Message);
    }

    [Fact]
    public async Task AnInputWithoutTextsFailsValidation()
    {
        var error = await Assert.ThrowsAsync<InvalidInputException>(() => EmbedAsync(new NomicEmbedTextInput([], NomicTask.Query)));
        Assert.Contains("Texts must be provided", error.Message);
    }

    [Fact]
    public async Task JobsRunAfterACancellationWhoseCallerHasGivenUp()
    {
        // The token is already cancelled. Any exception from the cancel call is captured and
        // ignored, because only the job submitted afterwards is checked.
        await Record.ExceptionAsync(async () => await _host.Model.CancelRunningJobsAsync(new CancellationToken(true)));

        // A job submitted after the cancellation must still complete with a full 768-value vector.
        Assert.Equal(768, (await EmbedAsync("cat"))[0].Length);
    }

    [Fact]
    public async Task AModelProxyRunsTheJobOverTheAgentsPipe()
    {
        // Connects to the pipe the agent opened for the published plug-in, waiting at most 5000
        // ms.
        using var pipe = new NamedPipeClientStream(".", PluginPublisher.PipeName(_host.ServiceName, NomicHost.NomicPluginId), PipeDirection.InOut, PipeOptions.Asynchronous);
        await pipe.ConnectAsync(5000);
        using var remoteModel = JsonRpc.Attach<IModel>(pipe);

        // The proxy talks to the remote model over JSON-RPC and takes condition notifications from
        // the plug-in loaded in this process.
        using var proxy = await RunModelProxy<NomicEmbedTextInput, NomicEmbedTextOutput>.CreateAsync<INomicEmbedText>(
            remoteModel, (IFrameworkPluginConditionNotification)_host.Model, _host.Log, CancellationToken.None);
        var output = await proxy.RunAsync(new NomicEmbedTextInput(["The cat sat on the mat"], NomicTask.Query), Guid.NewGuid().ToString(), CancellationToken.None);

        Assert.Equal(nameof(INomicEmbedText), proxy.ModelDescriptor.Name);
        // The vector that comes over the pipe must exactly equal the one from a direct job on the
        // same text.
        Assert.Equal((await EmbedAsync("The cat sat on the mat"))[0], output.Embeddings[0].Data);
    }

    /// <summary>
    /// A remote model plug-in whose condition subscription arrives only when released.
    /// </summary>
    public class SlowConditionSource : DispatchProxy
    {
        /// <summary>
        /// The test completes this to let the pending subscription return.
        /// </summary>
        public TaskCompletionSource Release { get; } = new();

        /// <summary>
        /// Completes when the subscription handed out is disposed.
        /// </summary>
        public TaskCompletionSource Unsubscribed { get; } = new();

        /// <summary>
        /// Every call on the proxied interface returns the pending subscription task, whichever
        /// method is called.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args) => SubscribeAsync();

        private async ValueTask<IDisposable> SubscribeAsync()
        {
            await Release.Task;
            // The subscription is created only after Release completes, so a handler can be
            // removed while it is still pending.
            return new Subscription(Unsubscribed);
        }

        private sealed class Subscription(TaskCompletionSource unsubscribed) : IDisposable
        {
            public void Dispose() => unsubscribed.TrySetResult();
        }
    }

    [Fact]
    public async Task AConditionHandlerRemovedBeforeItsSubscriptionArrivesEndsIt()
    {
        // The created object derives from SlowConditionSource, so the cast on the next line gives
        // access to its task sources.
        var modelProxy = DispatchProxy.Create<IModelProxy, SlowConditionSource>();
        var source = (SlowConditionSource)(object)modelProxy;
        var adapter = new ModelProxyAdapter(modelProxy);
        EventHandler handler = (_, _) => { };

        // As a model proxy does around each call on a condition source.
        adapter.PluginConditionChangeHandler += handler;
        // The handler is removed before Release, so the adapter has to dispose the subscription
        // when it arrives late.
        adapter.PluginConditionChangeHandler -= handler;
        source.Release.SetResult();

        // WhenAny returns the Unsubscribed task only if it finishes within 5 s; otherwise the
        // delay wins and the assertion fails.
        Assert.Same(source.Unsubscribed.Task, await Task.WhenAny(source.Unsubscribed.Task, Task.Delay(5000)));
    }
}
