/*
 * Defines the attribute that marks a property as a model dependency, to be filled with a proxy
 * during initialization.
 */
using System;
using Torritix.ModelManagement.Framework.Exceptions;
using DaldeLix.Common;
using DaldeLix.Interfaces;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using ModelId = Torritix.ModelManagement.Framework.Interfaces.StrongTypes.ModelId;

namespace Torritix.ModelManagement.Framework.PluginUtilities
{
    public abstract partial class BaseModel
    {
        [AttributeUsage(AttributeTargets.Property)]
        protected class DependencyAttribute : Attribute
        {
            /// <param name="version">The dependency model's version, e.g. 1.0.* for any minor version greater than 1.0, or 1.0 for exactly 1.0</param>
            public DependencyAttribute(string version)
            {
                // The version string is parsed here, so a malformed one fails when reflection
                // reads the attribute, which happens during model construction.
                ModelVersion = InterfaceVersion.Parse(version);
            }

            public InterfaceVersion ModelVersion { get; }
        }
    }
}
