/*
 * InputConverter turns a raw ModelInput into the typed input a handler expects, asynchronously and
 * cancellably.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate ValueTask<TIn> InputConverter<TIn>(ModelInput modelInput, CancellationToken ct)
    where TIn : class, IInput;
