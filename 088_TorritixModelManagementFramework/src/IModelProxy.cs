/*
 * Describes a model plugin reachable over JSON-RPC that can also be watched for changes in its
 * PluginCondition.
 */
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using StreamJsonRpc;

namespace Torritix.ModelManagement.Framework.Middleware
{
    /// <summary>
    /// RpcMarshalable lets StreamJsonRpc pass an implementation across the connection as a remote
    /// proxy instead of serializing it; the library requires such interfaces to derive from
    /// IDisposable.
    /// </summary>
    [RpcMarshalable]
    public interface IModelProxy : IModelPluginCommon, IJobProcessor, IModelPluginDescription, IProvideConstraintValues, IDisposable
    {
        ValueTask<IDisposable> SubscribeAsync(IAsyncObserver<PluginCondition> observer);
        Task<PluginCondition> CurrentConditionAsync();
    }
}
