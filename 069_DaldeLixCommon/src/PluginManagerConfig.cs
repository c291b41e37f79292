using DaldeLix.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace DaldeLix.Common
{
    /// <summary>
    /// Defines a mechanism for the consumer to configure how plugin-manager resolves
    /// and validates plugins that are dynamically resolved at run-time.
    /// </summary>
    public class PluginManagerConfig : IPluginManagerConfig
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginManagerConfig"/> class.
        /// </summary>
        /// <param name="createPluginProc">Plugin factory method.</param>
        /// <param name="abortCallbackProc">Callback that is invoked when abort signal is received.</param>
        /// <param name="startPluginsProc">Plugins starting procedure.</param>
        /// <param name="startPluginProc">Plugin starting procedure.</param>
        /// <param name="stopPluginsProc">Plugins stopping procedure.</param>
        /// <param name="stopPluginProc">Plugin stopping procedure.</param>
        public PluginManagerConfig(
            CreatePlugin createPluginProc,
            AbortCallback abortCallbackProc = null,
            StartPlugins startPluginsProc = null,
            StartPlugin startPluginProc = null,
            StopPlugins stopPluginsProc = null,
            StopPlugin stopPluginProc = null)
        {
            // The factory is the only required delegate, so a config can never be built without
            // one; passing null throws here rather than later, when a plugin is first created.
            CreatePluginProc = createPluginProc ?? throw new ArgumentNullException(nameof(createPluginProc));

            // Null is allowed and stored as is, so callers of this property must check for null
            // before invoking it.
            AbortCallbackProc = abortCallbackProc;

            // Start and stop procedures are optional and each may be null independently; the batch
            // and single-plugin forms are kept separate, so supplying one does not fill in the
            // other.
            StartPluginsProc = startPluginsProc;
            StartPluginProc = startPluginProc;

            // These are assigned once in the constructor and exposed through get-only properties,
            // so the delegates cannot change after construction, unlike the settable validation
            // and isolation options.
            StopPluginsProc = stopPluginsProc;
            StopPluginProc = stopPluginProc;
        }

        /// <summary>
        /// Method that defines how <see cref="IPlugin"/> instances are started.
        /// </summary>
        public StartPlugins StartPluginsProc { get; }

        /// <summary>
        /// Method that defines how a single <see cref="IPlugin"/> instance is started.
        /// </summary>
        public StartPlugin StartPluginProc { get; }

        /// <summary>
        /// Method that defines how a single <see cref="IPlugin"/> instance is stopped.
        /// </summary>
        public StopPlugin StopPluginProc { get; }

        /// <summary>
        /// Method that defines how <see cref="IPlugin"/> instances are stopped.
        /// </summary>
        public StopPlugins StopPluginsProc { get; }

        /// <summary>
        /// Method that defines how <see cref="IPlugin"/> instances are created.
        /// </summary>
        public CreatePlugin CreatePluginProc { get; }

        /// <summary>
        /// Gets or sets additional certificate hashes to evaluate when validating plugin(s).
        /// </summary>
        public IEnumerable<byte[]> AdditionalTrustedCertificateHashes { get; set; }

        /// <summary>
        /// Method that can be called at any exception in the public/private plugin manager api
        /// methods.  This method should be written to determine if the abort signal has been
        /// received and stop processing.
        /// </summary>
        public AbortCallback AbortCallbackProc { get; }

        /// <summary>
        /// Gets or sets the plugin validation schema.
        /// </summary>
        public PluginValidationSchema ValidationSchema { get; set; }

        /// <summary>
        /// Gets or sets property used to specify one or more pre-defined certificate stores
        /// that can be search during certificate validation.
        /// </summary>
        public string[] CertificateStores { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether certain plugin
        /// resolution/loading mechanisms are explicitly enabled.
        /// </summary>
        /// <value>
        /// The enable dynamic plugin resolvers.
        /// </value>
        public bool EnableDynamicPluginResolvers { get; set; }

        /// <summary>
        /// Gets or sets the plugin isolation exclusions.
        /// </summary>
        public IEnumerable<string> PluginIsolationExclusions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow plugin isolation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow plugin isolation]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowPluginIsolation { get; set; }
    }
}
