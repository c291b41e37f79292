/*
 * Streaming counterpart of the run base class: a subclass implements StreamImplAsync, and the
 * constructor wraps it in an AsyncStreamHandler and registers it as the default stream handler for
 * TInterface.
 */
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.ModelManagement.Framework.PluginUtilities;
public abstract class BaseStreamModel<TInterface, TInput, TOutput>: BaseModel
  where TInterface : class, IStreamModel<TInput, TOutput>
  where TInput : class, IInput
  where TOutput : class, IOutput
{
    /// <summary>
    /// Outputs go through the Streamer callback instead of being returned, so the Task carries no
    /// result value.
    /// </summary>
    protected abstract Task StreamImplAsync(TInput inputs, Streamer<TOutput> callback, CancellationToken ct);

    protected BaseStreamModel(IAgent agent) : base(agent, null)
    {
        this.RegisterDefaultStreamHandler<TInterface, TInput, TOutput>(new AsyncStreamHandler<TInput, TOutput>(StreamImplAsync), null);
    }
}
