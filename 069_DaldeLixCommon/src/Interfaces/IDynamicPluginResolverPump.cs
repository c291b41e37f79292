/*
 * An internal disposable contract that switches a pump and two plugin resolution modes, by GUID
 * and by type, on and off.
 */
using System;
using DaldeLix.Common.Interfaces;

namespace DaldeLix.Common.Interfaces
{
    internal interface IDynamicPluginResolverPump : IDisposable
    {
        /// <summary>
        /// Each read-only flag reports the state of the matching Enable and Disable pair below.
        /// </summary>
        bool IsPumpEnabled { get; }
        bool IsResolvePluginByGuidEnabled { get; }
        bool IsResolvePluginByTypeEnabled { get; }

        void EnablePump();

        void DisablePump();

        void EnableResolvePluginByGuid();

        void DisableResolvePluginByGuid();

        void EnableResolvePluginByType();

        void DisableResolvePluginByType();
    }
}
