namespace DaldeLix.Common.Services.BindingImplementations
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Base class for dynamically creating objects from assemblies.
    /// </summary>
    public abstract class DynamicObjectCreator
    {
        /// <summary>
        /// Validates and loads an assembly.
        /// Validation takes into account trusted.
        /// </summary>
        /// <param name="assemblyPath">The path to the assembly.</param>
        /// <returns>A valid assembly, or null if the assembly is not signed and trusted.</returns>
        /// <exception cref="TypeLoadException">Assembly could not be validated and/or loaded.</exception>
        /// <exception cref="ArgumentNullException">The assemblyPath supplied is null or empty.</exception>
        public virtual Assembly ValidateAndLoadAssembly(string assemblyPath)
        {
            // Checked before the try, so a blank path surfaces as ArgumentNullException rather
            // than being wrapped in TypeLoadException.
            if (string.IsNullOrWhiteSpace(assemblyPath))
            {
                throw new ArgumentNullException("assemblyPath");
            }

            try
            {
                var pluginManager = new PluginManager(null, PluginValidationSchema.HashAndTrustedCert);
                // The trust check and the load both run inside this FileLock scope; keep them
                // together.
                using (new FileLock(assemblyPath, true, null))
                {
                    if (pluginManager.IsAssemblySignedAndTrusted(assemblyPath, true))
                    {
                        return Assembly.LoadFile(assemblyPath);
                    }
                }
            }
            catch (Exception e)
            {
                throw new TypeLoadException("Error validating and loading assembly " + assemblyPath, e);
            }

            // Reached only when the trust check returns false, so callers get null rather than an
            // exception.
            return null;
        }
    }
}
