/*
 * StreamerDisposable wraps another IDisposable and forwards Dispose to it. Each call is forwarded,
 * so repeat calls reach the wrapped object each time.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

internal class StreamerDisposable<TOutput> : IDisposable where TOutput : class, IOutput
{
    private readonly IDisposable _streamer;

    public StreamerDisposable(IDisposable streamer)
    {
        _streamer = streamer;
    }

    public void Dispose()
    {
        _streamer.Dispose();
    }
}
