/*
 * Lists five named plugin loader kinds, numbered from zero.
 */
namespace DaldeLix.Common.Factories {
    public enum PluginLoaderType {
        LoadAllStartAll,
        LoadGroupStartGroupNoCoreFailure,
        LoadGroupStartGroup,
        LoadOnly,
        Custom
    }
}
