using System;
using DaldeLix.Common;

namespace DaldeLix.Common.Annotations
{
    /// <summary>
    /// Management Mode
    /// </summary>
    /// <remarks>
    /// Management mode defines functions can be exposed locally or remotely
    /// </remarks>
    public enum ManagementMode
    {
        /// <summary>
        /// The function can be called locally by a user.
        /// </summary>
        Device = 0,

        /// <summary>
        /// The function can be remotely called by an IT administrator.
        /// </summary>
        User = 1
    }

    /// <summary>
    /// Management Scope
    /// </summary>
    /// <remarks>
    /// Management scope defines setting can be applied for current user or across users
    /// </remarks>    
    [Flags()]
    public enum ManagementScope
    {
        /// <summary>
        /// The setting applies to all users.
        /// </summary>
        Common = 1,
        /// <summary>
        /// The setting applies only to the current user.
        /// </summary>
        Specific = Common << 1
    }

    /// <summary>
    /// UI View Filter
    /// </summary>
    /// <remarks>
    /// UI view filter defines control can be added onto basic level or advanced level.
    /// </remarks>    
    public enum ViewFilter
    {
        /// <summary>
        /// The field applies to basic level.
        /// </summary>
        Basic,
        /// <summary>
        /// The field applies to advanced level.
        /// </summary>
        Advanced
    }

    /// <summary>
    /// Plugin Order Group Type
    /// </summary>
    /// <remarks>
    /// PluginOrderGroupType defines plugin execution order among the plugins. Lower values are executed first.
    /// </remarks>   
    public enum PluginOrderGroupType : uint
    {
        /// <summary>
        /// Exected first. Used for Core plugin implementations.
        /// </summary>
        Core = 0,
        /// <summary>
        /// Executed After Core. Reccommended for most plugin implemenations.
        /// </summary>
        Default = Normal,
        /// <summary>
        /// Normal is 100, and Default takes the same value even though it is declared before
        /// Normal. The gap from 1 to 99 leaves room for groups that run after Core but before
        /// Normal. Because lower values run first, Core plugins always precede Default ones, and
        /// two names that share 100 order identically.
        /// </summary>
        Normal = Core + 100,

        /// <summary>No particular group: the default one.</summary>
        None = Default,
    }
}
