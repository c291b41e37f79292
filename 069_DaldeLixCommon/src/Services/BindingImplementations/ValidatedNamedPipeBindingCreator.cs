namespace DaldeLix.Common.Services.BindingImplementations
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using DaldeLix.Common.Exceptions;

    /// <summary>
    /// Creates a new ValidatedBinding (using IPCLib) from a validated and trusted IPCLib assembly.
    /// </summary>
    internal sealed class ValidatedNamedPipeBindingCreator : DynamicObjectCreator
    {
        /// <summary>
        /// The validated NPB DLL name.
        /// </summary>
        private static string validatedNamedPipeBindingDllName = "IPCLib.dll";

        /// <summary>
        /// The validated NPB class name.
        /// </summary>
        private const string validatedNamedPipeBindingClassName = "IPCLib.ValidatedNamedPipeBinding";

        /// <summary>
        /// The name of the field of the binding that holds the Security property.
        /// </summary>
        private const string securityFieldName = "Security";

        /// <summary>
        /// The name of the field of the binding that holds the MaxBufferPoolSize property.
        /// </summary>
        private const string maxBufferPoolSizeName = "MaxBufferPoolSize";

        /// <summary>
        /// The name of the field of the binding that holds the MaxReceivedMessageSize property.
        /// </summary>
        private const string maxReceivedMessageSizeName = "MaxReceivedMessageSize";

        /// <summary>
        /// The name of the field of the binding that holds the MaxBufferSize property.
        /// </summary>
        private const string maxBufferSizeName = "MaxBufferSize";

        /// <summary>
        /// The name of the field of the binding that holds the received SignatureValidation properties.
        /// </summary>
        private const string endpointSignatureValidationHashesName = "ClientSignatureValidationHashes";

        /// <summary>
        /// Holds the loaded assembly.
        /// </summary>
        private Assembly ipclibAssembly;

        /// <summary>
        /// Holds the binding type the loaded assembly has.
        /// </summary>
        private Type bindingType;

        /// <summary>
        /// Creates a dynamic binding from the IPCLib used.
        /// </summary>
        /// <param name="bindingFactoryConfiguration">Configuration to use for dynamic binding.</param>
        /// <returns>A valid dynamic binding.</returns>
        public Binding CreateBinding(BindingFactoryConfiguration bindingFactoryConfiguration)
        {
            try
            {
                // Runs on every call, so each binding creation validates and loads the assembly
                // from disk again.
                this.SetupAssemblyAndType();

                // The as-cast yields null if the created object is not a Binding; the setters then
                // throw ArgumentNullException, which the last catch wraps in
                // DynamicBindingCreationException.
                var binding = Activator.CreateInstance(this.bindingType) as Binding;
                // The setters run in this order and each checks the binding first; the first
                // failure stops the rest, and no binding is returned.
                this.SetSecurityProperty(ref binding, bindingFactoryConfiguration.PipeSecurity);
                this.SetMaxBufferPoolSizeField(ref binding, bindingFactoryConfiguration.BufferPoolSize);
                this.SetMaxReceivedMessageSizeField(ref binding, bindingFactoryConfiguration.ReceivedMsgSize);
                this.SetMaxBufferSizeField(ref binding, bindingFactoryConfiguration.BufferSize);

                this.SetEndpointSignatureValidationHashesField(ref binding, bindingFactoryConfiguration.BindingHashCollection);

                return binding;
            }
            catch (TypeLoadException)
            {
                // TypeLoadException and PropertySetupException pass through unchanged so callers
                // can tell load failures and property failures from other errors, which are
                // wrapped below.
                throw;
            }
            catch (PropertySetupException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new DynamicBindingCreationException("The binding could not be created due to an exception.", e);
            }
        }

        /// <summary>
        /// Loads the assembly and finds the named pipe binding type.
        /// </summary>
        private void SetupAssemblyAndType()
        {
            var currentAssembly = Assembly.GetExecutingAssembly();
            // The DLL is looked up in the directory of the executing assembly's Location, not the
            // working directory.
            this.ipclibAssembly = ValidateAndLoadAssembly(Path.Combine(Path.GetDirectoryName(currentAssembly.Location), validatedNamedPipeBindingDllName));
            // The class name must be namespace-qualified; Assembly.GetType returns null for a name
            // it does not find rather than throwing.
            this.bindingType = this.ipclibAssembly.GetType(validatedNamedPipeBindingClassName);
        }

        /// <summary>
        /// Sets the Security property of a given NetNamedPipeBinding.
        /// </summary>
        /// <param name="binding">The binding instance to operate over.</param>
        /// <param name="security">The security object to use in the binding.</param>
        /// <exception cref="ArgumentNullException">Thrown when the binding is null.</exception>
        /// <exception cref="ArgumentNullException">Thrown when the value is null.</exception>
        /// <exception cref="PropertySetupException">Thrown if there is a problem setting up the value.</exception>
        private void SetSecurityProperty(ref Binding binding, NetNamedPipeSecurity security)
        {
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            // Security is required; a null value throws here, and CreateBinding wraps that in
            // DynamicBindingCreationException.
            if (security == null)
            {
                throw new ArgumentNullException("security");
            }
            
            try
            {
                // GetProperty returns null if the loaded type has no public instance property of
                // this name; the resulting NullReferenceException is reported as
                // PropertySetupException.
                var fld = this.bindingType.GetProperty(securityFieldName, BindingFlags.Public | BindingFlags.Instance);
                fld.SetValue(binding, security);
            }
            catch (Exception e)
            {
                throw new PropertySetupException("The property Security could not be setup", e);
            }
        }

        /// <summary>
        /// Sets the MaxBufferPoolSize property of a given NetNamedPipeBinding.
        /// </summary>
        /// <param name="binding">The binding instance to operate over.</param>
        /// <param name="maxBufferPoolSize">The value to set.</param>
        /// <exception cref="ArgumentNullException">Thrown when the binding is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the value is out of scope.</exception>
        /// <exception cref="PropertySetupException">Thrown if there is a problem setting up the binding.</exception>
        private void SetMaxBufferPoolSizeField(ref Binding binding, long maxBufferPoolSize)
        {
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            // Zero passes; only negative values are rejected.
            if (maxBufferPoolSize < 0)
            {
                throw new ArgumentException("maxBufferPoolSize must be positive.");
            }

            try
            {
                var fld = this.bindingType.GetProperty(maxBufferPoolSizeName, BindingFlags.Public | BindingFlags.Instance);
                fld.SetValue(binding, maxBufferPoolSize);
            }
            catch (Exception e)
            {
                throw new PropertySetupException("The property MaxBufferPoolSize could not be setup", e);
            }
        }

        /// <summary>
        /// Sets the Max Received Message Size property of a given NetNamedPipeBinding.
        /// </summary>
        /// <param name="binding">The binding instance to operate over.</param>
        /// <param name="maxReceivedMessageSize">The message size to set.</param>
        /// <exception cref="ArgumentNullException">Thrown when the binding is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the value is out of scope.</exception>
        /// <exception cref="PropertySetupException">Thrown when there is problems setting up the property.</exception>
        private void SetMaxReceivedMessageSizeField(ref Binding binding, long maxReceivedMessageSize)
        {
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            if (maxReceivedMessageSize < 0)
            {
                throw new ArgumentException("maxReceivedMessageSize must be positive.");
            }

            try
            {
                var fld = this.bindingType.GetProperty(maxReceivedMessageSizeName, BindingFlags.Public | BindingFlags.Instance);
                fld.SetValue(binding, maxReceivedMessageSize);
            }
            catch (Exception e)
            {
                throw new PropertySetupException("The property MaxReceivedMessageSize could not be setup", e);
            }
        }

        /// <summary>
        /// Sets the MaxBufferSize property of a given NetNamedPipeBinding.
        /// </summary>
        /// <param name="binding">The binding instance to operate over.</param>
        /// <param name="maxBufferSize">The buffer size to set.</param>
        private void SetMaxBufferSizeField(ref Binding binding, long maxBufferSize)
        {
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            try
            {
                var fld = this.bindingType.GetProperty(maxBufferSizeName, BindingFlags.Public | BindingFlags.Instance);
                // The configured size is a long but the property receives an int; Convert.ToInt32
                // throws OverflowException above int.MaxValue, for example at 3000000000, and that
                // surfaces as PropertySetupException. Negative values are not checked here.
                fld.SetValue(binding, Convert.ToInt32(maxBufferSize));
            }
            catch (Exception e)
            {
                throw new PropertySetupException("The property MaxBufferSize could not be setup", e);
            }
        }

        /// <summary>
        /// Sets the EndpointSignatureHash field. This is the property which will check signature hashes.
        /// </summary>
        /// <param name="binding">The binding instance to operate over.</param>
        /// <param name="endpointSignatureValidationHashes">The hashes to set.</param>
        /// <exception cref="ArgumentNullException">Thrown when the binding is null.</exception>
        /// <exception cref="PropertySetupException">Thrown when there is problems setting up the property.</exception>
        private void SetEndpointSignatureValidationHashesField(ref Binding binding, IEnumerable<string> endpointSignatureValidationHashes)
        {
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            // There are situations where no signature verification is required to be passed to the
            //  ValidatedBinding, in this cases the given enumerable is null and there is no property
            //  to setup at all.
            if (endpointSignatureValidationHashes == null)
            {
                // Returning leaves the property as the binding's constructor set it; an empty
                // sequence, unlike null, still sets an empty list.
                return;
            }

            // Enumerated outside the try, so an exception while enumerating is not a
            // PropertySetupException; CreateBinding wraps it in DynamicBindingCreationException.
            var signatureHashes = endpointSignatureValidationHashes.ToList();

            try
            {
                var fld = this.bindingType.GetProperty(endpointSignatureValidationHashesName, BindingFlags.Public | BindingFlags.Instance);
                // The property receives a List<string>, so its type must accept that list.
                fld.SetValue(binding, signatureHashes);
            }
            catch (Exception e)
            {
                throw new PropertySetupException("The property ClientSignatureValidationHashes could not be setup", e);
            }
        }
    }
}
