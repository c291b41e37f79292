using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using Torritix.ModelManagement.Framework.Utilities.Telemetry;
using System.IO;
using System.Reflection;
using Torritix.ModelManagement.Framework.Exceptions;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel
{
    protected string ModelsPath { get; private init; }
    
    /// <summary>
    /// Returns the absolute path corresponding to the given set of paths as accessed from the framework root
    /// </summary>
    /// <returns></returns>
    protected string GetResultingPathFromRoot(params string[] paths)
    {
        // The root is the directory of the concrete plugin's assembly. For example, ("models",
        // "a.bin") gives that directory joined with models/a.bin.
        var rootPath = Path.GetDirectoryName(GetType().Assembly.Location);
        var modelsPath = Path.Combine(rootPath!, Path.Combine(paths));
        return modelsPath;
    }
}
