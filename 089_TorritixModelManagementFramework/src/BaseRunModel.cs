/*
 * Lets a model subclass supply only RunImplAsync: the constructor wraps that method in an
 * AsyncRunHandler and registers it as the default run handler for TInterface.
 */
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.ModelManagement.Framework.PluginUtilities;
public abstract class BaseRunModel<TInterface,TInput,TOutput>: BaseModel
  where TInterface : class, IRunModel<TInput,TOutput>
  where TInput : class, IInput
  where TOutput : class, IOutput
{
    /// <summary>
    /// Subclasses implement this to turn one input into one output, honouring the cancellation
    /// token.
    /// </summary>
    protected abstract Task<TOutput> RunImplAsync(TInput inputs, CancellationToken ct);

    protected BaseRunModel(IAgent agent) : base(agent, null)
    {
        this.RegisterDefaultRunHandler<TInterface, TInput, TOutput>(new AsyncRunHandler<TInput, TOutput>(RunImplAsync), null);
    }
}
