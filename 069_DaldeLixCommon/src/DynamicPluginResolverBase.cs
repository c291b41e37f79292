/*
 * Template for plugin resolvers: the public ResolvePluginAsync overloads check their argument and
 * then hand off to the abstract ResolvePluginInternalAsync overloads that subclasses implement.
 * One overload looks up a plugin type by id, and the other collects types by interface. Subclasses
 * report missing plugins through OnMissingDynamicPluginFound, which raises
 * MissingDynamicPluginFound.
 */
namespace DaldeLix.Common
{
    public abstract class DynamicPluginResolverBase : IDynamicPluginResolver
    {
        protected abstract Task<Type?> ResolvePluginInternalAsync(Guid pluginId);

        protected abstract Task<List<Type>> ResolvePluginInternalAsync(Type interfaceType);

        public event EventHandler<DynamicPluginFoundEventArgs>? MissingDynamicPluginFound;

        public Task<Type?> ResolvePluginAsync(Guid pluginId)
        {
            // The check throws synchronously instead of returning a faulted task, so the exception
            // surfaces at the call site before any await.
            if (pluginId.Equals(Guid.Empty))
            {
                throw new ArgumentException("Empty is not valid", nameof(pluginId));
            }

            return ResolvePluginInternalAsync(pluginId);
        }

        public Task<List<Type>> ResolvePluginAsync(Type interfaceType)
        {
            if (interfaceType == null)
            {
                throw new ArgumentException($"{nameof(interfaceType)} should not be null");
            }

            return ResolvePluginInternalAsync(interfaceType);
        }

        protected virtual void OnMissingDynamicPluginFound(DynamicPluginFoundEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            MissingDynamicPluginFound?.Invoke(this, e);
        }
    }
}
