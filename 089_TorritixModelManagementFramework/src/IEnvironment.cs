/*
 * IEnvironment is for a type that exposes the PluginEnvironment it runs in through a read-only
 * Environment property.
 */
namespace Torritix.ModelManagement.Framework.PluginUtilities;

public interface IEnvironment
{
    PluginEnvironment Environment { get; }
}
