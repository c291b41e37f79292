using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft;
using Microsoft.Extensions.DependencyInjection;
using DaldeLix.Common;

namespace DaldeLix.UX.WPF
{
    /// <summary>
    /// This is the base class for the FormBuilder class
    /// </summary>
    public abstract class FormBuilderBase : IFormBuilderBase, IDisposable
    {
        private bool disposedValue;

        /// <summary>
        /// This can be FormApplication service provider or the WPFApplication service
        /// provider as a derivative from the FormApplication class. The building process
        /// is realized by the derivate classes.
        /// </summary>
        protected ServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// Collection
        /// </summary>
        protected IServiceCollection Collection { get; } = new ServiceCollection();

        protected List<Type> _lockedTypes = new List<Type>();

        /// <summary>
        /// Add singleton service, this is supported only before the service provider was created
        /// </summary>
        /// <typeparam name="TService">TService is interface the system can get</typeparam>
        /// <typeparam name="TImplementation">TInterface is implementation class</typeparam>
        /// <returns>FormBuilder, has to be because of the Fluent interface</returns> 
        public IFormBuilderBase AddService<TService, TImplementation>() where TService : class
                                                                                 where TImplementation : class, TService
        {
            // Adding is allowed only before Build, because the provider is immutable once created.
            Verify.Operation(ServiceProvider == null, "ServiceProvider is already built, cannot add the service");
            // Locked core types cannot be added a second time; a later registration would
            // otherwise win on resolve.
            Verify.Operation(!_lockedTypes.Contains(typeof(TService)), $"Type {typeof(TService).FullName} is not allowed to be added to system.");

            // AddService appends without removing anything, so an earlier registration of TService
            // stays in the collection and a single-service resolve returns the last one added.
            Collection.AddSingleton(typeof(TService), typeof(TImplementation));

            return this;
        }

        /// <summary>
        /// Add singleton service, this is supported only before the service provider was created
        /// </summary>
        /// <typeparam name="TService">TService is interface the system can get</typeparam>      
        /// <returns>FormBuilder, has to be because of the Fluent interface</returns> 
        public IFormBuilderBase AddService<TService>(TService implementationInstance) where TService: class
        {
            Verify.Operation(ServiceProvider == null, "ServiceProvider is already built, cannot add the service");
            Requires.NotNull(implementationInstance, $" {nameof(implementationInstance)} value cannot be null.");
            Verify.Operation(!_lockedTypes.Contains(typeof(TService)), $"Type {typeof(TService).FullName} is not allowed to be added to system.");

            Collection.AddSingleton(typeof(TService), implementationInstance);

            return this;
        }

        /// <summary>
        /// The class and interface checks run before the lock check, and the interface check only
        /// matches interfaces, so TService must be an interface and not a base class.
        /// </summary>
        public IFormBuilderBase AddService<TService>(Type type) where TService : class
        {
            Verify.Operation(ServiceProvider == null, "ServiceProvider is already built, cannot add the service");
            Verify.Operation(type.IsClass, $"type is not a class");
            Verify.Operation(type.GetInterfaces().Contains(typeof(TService)), $"{nameof(type)} does not implement {typeof(TService)}");
            Verify.Operation(!_lockedTypes.Contains(typeof(TService)), $"Type {typeof(TService).FullName} is not allowed to be added to system.");

            Collection.AddSingleton(typeof(TService), type);

            return this;
        }

        /// <summary>
        /// Replace singleton service, this is supported only before the service provider was created 
        /// and for services added using the AddService<> function. 
        /// Singleton services added using the SingleonServiceAdd() function cannot be replaced 
        /// for practical reasons.
        /// </summary>
        /// <typeparam name="TService">TService is interface the system can get</typeparam>
        /// <typeparam name="TImplementation">TInterface is implementation class</typeparam>
        /// <returns>FormBuilder, has to be because of the Fluent interface</returns> 
        public IFormBuilderBase ReplaceService<TService, TImplementation>() where TService : class
                                                                                  where TImplementation : class, TService
        {
            Verify.Operation(ServiceProvider == null, "ServiceProvider is already built, cannot replace the service");
            Verify.Operation(!_lockedTypes.Contains(typeof(TService)), $"Type {typeof(TService).FullName} is not allowed to be replaced in system.");

            // Only the first descriptor for TService is removed; if there are duplicates, the
            // others remain alongside the new one.
            var descriptor = Collection.FirstOrDefault(descriptor => descriptor.ServiceType == typeof(TService));
            if (descriptor != null)
            {
                Collection.Remove(descriptor);
            }

            Collection.AddSingleton(typeof(TService), typeof(TImplementation));

            return this;
        }

        /// <summary>
        /// Replace singleton service, this is supported only before the service provider was created 
        /// and for services added using the AddService<> function. 
        /// Singleton services added using the SingleonServiceAdd() function cannot be replaced 
        /// for practical reasons.
        /// </summary>
        /// <typeparam name="TService">TService is interface the system can get</typeparam>
        /// <returns>FormBuilder, has to be because of the Fluent interface</returns> 
        public IFormBuilderBase ReplaceService<TService>(TService implementationInstance) where TService : class
        {
            Verify.Operation(ServiceProvider == null, "ServiceProvider is already built, cannot replace the service");
            Requires.NotNull(implementationInstance, $" {nameof(implementationInstance)} value cannot be null.");
            Verify.Operation(!_lockedTypes.Contains(typeof(TService)), $"Type {typeof(TService).FullName} is not allowed to be replaced in system.");

            var descriptor = Collection.FirstOrDefault(descriptor => descriptor.ServiceType == typeof(TService));
            if (descriptor != null)
            {
                Collection.Remove(descriptor);
            }

            Collection.AddSingleton(typeof(TService), implementationInstance);

            return this;
        }

        /// <summary>
        /// Creates service provider from the service collection
        /// </summary>
        /// <returns>This must return same object for the fluent API to work</returns>
        public IFormBuilderBase Build()
        {
            // Build may run only once, and it freezes every later add or replace.
            Verify.Operation(ServiceProvider == null, "ServiceProvider is already built, cannot Build again");

            // Set option for the Validation. Default values we need is validation on Build
            var serviceProviderOption = new ServiceProviderOptions { ValidateOnBuild = true, ValidateScopes = false };

            // Finally build the service provider
            ServiceProvider = Collection.BuildServiceProvider(serviceProviderOption);

            return this;

        }

        /// <summary>
        /// This method returns subsystem implementing possibility to get services from the service provider
        /// Since there are two service providers (the FormApplication and the WPFApplication service provider
        /// we just get teh service must be present in any
        /// </summary>
        /// <typeparam name="TService">This is service interface we are trying to get</typeparam>
        /// <returns>null if teh service has not been registered or null is teh service is available</returns>
        public TService GetSubsystem<TService>() where TService : class
        {
            Verify.Operation(ServiceProvider != null, "Call Build() before getting a subsystem!");
            // Returns null when TService is not registered, instead of throwing.
            return ServiceProvider.GetService(typeof(TService)) as TService;
        }


        /// <summary>
        /// Plugin creation needs a built provider, so this must only be called after Build.
        /// </summary>
        protected IFrameworkPlugin CreatePluginWithIoC(Type type)
        {
            Requires.NotNull(type, $" {nameof(type)} value cannot be null.");
            Verify.Operation(ServiceProvider != null, $"ServiceProvider not available during plugin creation!!");
            IDispatcherWrapper? wrapper = ServiceProvider.GetService<IDispatcherWrapper>();

            object? newPlugin = null;
            // Static plugins are constructed through the dispatcher wrapper, so their constructors
            // run on the UI thread; plugins from dynamic assemblies or calls with no wrapper are
            // created on the calling thread.
            if (wrapper != null && !type.Assembly.IsDynamic)
            {
                wrapper.Invoke(() =>
                {
                    newPlugin = ActivatorUtilities.CreateInstance(ServiceProvider, type);
                });
            }
            else
            {
                newPlugin = ActivatorUtilities.CreateInstance(ServiceProvider, type);
            }
            Verify.Operation(newPlugin != null, "Failed to create a plugin of type: " + type.FullName);
            // The type must implement IConsolePlugin, although the result is returned as
            // IFrameworkPlugin.
            Verify.Operation(newPlugin is IConsolePlugin, "Type " + type.FullName + " is not an IConsolePlugin");

            return (IFrameworkPlugin)newPlugin;
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are no-ops; the provider is disposed only once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposing the provider also disposes the disposable singletons it created.
                    ServiceProvider?.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
