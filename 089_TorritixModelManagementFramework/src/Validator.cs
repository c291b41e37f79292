/*
 * Validator checks a value asynchronously under a cancellation token and returns no result.
 */
namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate ValueTask Validator<T>(T value, CancellationToken ct);
