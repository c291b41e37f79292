using System;
using System.ServiceModel.Channels;
using DaldeLix.Common.Services.BindingImplementations;

namespace DaldeLix.Common.Services
{
    public static class BindingFactory
    {
        /// <summary>
        /// Creates an instance of Binding object according to the desired type provided in BindingFactoryConfiguration
        /// </summary>
        /// <param name="bindingFactoryConfiguration">Configuration object for fine-tuning the binding.</param>
        /// <returns>Binding instance, or a default NetNamedPipeBinding if we encountered an error while trying to create the binding
        /// and OnErrorAllowFallbackToDefault is set to true</returns>
        public static Binding CreateBinding(BindingFactoryConfiguration bindingFactoryConfiguration)
        {
            // A null configuration is rejected before the try block, so the fallback path never
            // sees null.
            if (bindingFactoryConfiguration == null)
            {
                throw new ArgumentNullException(nameof(bindingFactoryConfiguration));
            }

            try
            {
                var wcfBindingType = bindingFactoryConfiguration.DesiredBindingType;
                // Unknown enum values take the default branch, so any value that is not
                // ValidatedNamedPipeBinding yields a plain NetNamedPipeBinding.
                switch (wcfBindingType)
                {
                    case BindingTypeRequested.ValidatedNamedPipeBinding:
                        var validatedNamedPipeBindingCreator = new ValidatedNamedPipeBindingCreator();
                        return validatedNamedPipeBindingCreator.CreateBinding(bindingFactoryConfiguration);

                    case BindingTypeRequested.NetNamedPipeBinding:
                    default:
                        return CreateNetNamedPipeBinding(bindingFactoryConfiguration);
                }
            }
            catch (Exception)
            {
                // The fallback is the same builder used by the default branch. If that builder is
                // what threw, it throws again here and that exception propagates instead.
                if (bindingFactoryConfiguration.OnErrorAllowFallbackToDefault)
                {
                    return CreateNetNamedPipeBinding(bindingFactoryConfiguration);
                }

                throw;
            }
        }

        private static Binding CreateNetNamedPipeBinding(BindingFactoryConfiguration bindingFactoryConfiguration)
        {
            var namedPipeBinding = new System.ServiceModel.NetNamedPipeBinding
            {
                MaxReceivedMessageSize = bindingFactoryConfiguration.ReceivedMsgSize,
                MaxBufferPoolSize = bindingFactoryConfiguration.BufferPoolSize,
                Security = bindingFactoryConfiguration.PipeSecurity,
                MaxBufferSize = bindingFactoryConfiguration.BufferSize
            };

            return namedPipeBinding;
        }
    }
}
