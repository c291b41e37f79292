/*
 * Streamer is the callback that receives each StreamResult a streaming handler emits.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate ValueTask Streamer<T>(StreamResult<T> output) where T : class, IOutput;
