// Example client of the Nomic embedding sub-agent (065): connects to the pipe on which the running agent publishes
// the nomic-embed-text plug-in, embeds the texts given on the command line as search queries and prints the size of
// each vector and the similarity of the first two (their dot product: the vectors are normalised). Without texts it
// sends an empty input, which the plug-in refuses.
using System.IO.Pipes;
using StreamJsonRpc;
using Torritix.Model.NomicEmbedText.Types;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.UnifiedAgent.Common;

var pipeName = PluginPublisher.PipeName("Torritix.Model.NomicEmbedText.Subagent", new Guid("AD4DF020-A6C7-4AEE-9755-0C672442DF05"));
using var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
await pipe.ConnectAsync(5000);
using var model = JsonRpc.Attach<IModel>(pipe);
await model.LoadModelAsync(ConstraintSpec.Empty(), CancellationToken.None);
try
{
    var output = await model.RunAsync(ModelInput.FromInput(new NomicEmbedTextInput(args, NomicTask.Query)), ConstraintSpec.Empty());
    var vectors = output.ToOutput<NomicEmbedTextOutput>().Embeddings.Select(e => e.Data).ToArray();
    for (var i = 0; i < vectors.Length; i++)
    {
        Console.WriteLine($"\"{args[i]}\": {vectors[i].Length} values");
    }

    if (vectors.Length > 1)
    {
        Console.WriteLine($"similarity: {vectors[0].Zip(vectors[1], (a, b) => a * b).Sum():F4}");
    }
}
catch (RemoteInvocationException e)
{
    Console.WriteLine("refused: " + e.Message);
    return 1;
}

return 0;
