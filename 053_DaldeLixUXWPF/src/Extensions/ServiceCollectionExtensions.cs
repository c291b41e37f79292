namespace DaldeLix.UX.WPF.Extensions
{
    using System;
    using System.Linq;
    using Microsoft.Extensions.DependencyInjection;

    /// <summary>
    /// Registers one singleton under its service type and under every interface that type (or its implementation)
    /// inherits, so that all of them resolve to the same instance: a plug-in loader is then also the plug-in
    /// manager, a log file writer also a log writer.
    /// </summary>
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSingletonAndSubTypes<TService, TImplementation>(this IServiceCollection services)
            where TService : class
            where TImplementation : class, TService
        {
            services.AddSingleton<TImplementation>();
            services.AddSingleton<TService>(provider => provider.GetRequiredService<TImplementation>());
            AddInterfaces(services, typeof(TImplementation), typeof(TService), provider => provider.GetRequiredService<TImplementation>());
            return services;
        }

        public static IServiceCollection AddSingletonAndSubTypes<TService>(this IServiceCollection services, Func<IServiceProvider, TService> factory)
            where TService : class
        {
            services.AddSingleton(factory);
            AddInterfaces(services, typeof(TService), typeof(TService), provider => provider.GetRequiredService<TService>());
            return services;
        }

        private static void AddInterfaces(IServiceCollection services, Type type, Type registered, Func<IServiceProvider, object> instance)
        {
            var interfaces = type.GetInterfaces();
            foreach (var subType in interfaces.Where(i => i != registered && i != typeof(IDisposable) && services.All(d => d.ServiceType != i)))
            {
                services.AddSingleton(subType, instance);
            }
        }
    }
}
