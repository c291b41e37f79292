/*
 * Lets a type expose its plugin manager through one read-only property.
 */
using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    public interface IPluginManagerExposer
    {
        IPluginManager PluginManager { get; }
    }
}
