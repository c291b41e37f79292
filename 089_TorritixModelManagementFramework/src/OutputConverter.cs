/*
 * OutputConverter turns a handler's typed output back into a raw ModelOutput, asynchronously and
 * cancellably.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate ValueTask<ModelOutput> OutputConverter<TOut>(TOut modelOutput, CancellationToken ct)
    where TOut : class, IOutput;
