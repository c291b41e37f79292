/*
 * AsyncStreamHandler is the shape of a streaming model call: it hands each result to a Streamer
 * callback rather than returning one, and completes as a plain Task.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate Task AsyncStreamHandler<TIn, TOut>(TIn input, Streamer<TOut> callback, CancellationToken ct)
    where TIn : class, IInput
    where TOut : class, IOutput;
