/*
 * Describes a group of model plugins that lists the plugin ids of its proxies and hands out a
 * proxy for a given id, on top of its plugin-condition notification base.
 */
using DaldeLix.Common;
using DaldeLix.Common.PluginConditions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelPluginGroup : IFrameworkPluginConditionNotification
    {
        Task<List<PluginId>> GetModelProxyIdsAsync(CancellationToken ct);

        Task<IModelProxy> GetModelProxiesAsync(PluginId modelId, CancellationToken ct);
    }
}
