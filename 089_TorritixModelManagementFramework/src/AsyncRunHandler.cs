/*
 * AsyncRunHandler is the shape of a request-response model call: it takes one typed input and a
 * cancellation token and produces one typed output asynchronously.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate Task<TOut> AsyncRunHandler<TIn, TOut>(TIn input, CancellationToken ct)
    where TIn : class, IInput
    where TOut : class, IOutput;
