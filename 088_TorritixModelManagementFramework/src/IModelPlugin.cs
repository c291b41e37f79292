using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.Middleware;

/// <summary>
/// A model plug-in as its host and other agents see it: life cycle, jobs, description, constraint
/// values and its condition.
/// </summary>
public interface IModelPlugin : IModelPluginCommon, IFrameworkPluginConditionNotification;
