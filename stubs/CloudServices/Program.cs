// Stand-in for the cloud services (IdentityManagement, Authentication, DataHub, ZK, ZW) that the device clients
// call: one ASP.NET Core host on 127.0.0.1, the port from the setting "Port" (cloudservices.json, or --Port=N;
// 0 picks a free port). Every controller of this assembly is served (route api/{Client}/{Operation}, see
// StandInController); every class that implements IStandInState is one in-memory singleton. A service added
// later goes into its own folder with its controllers and its state class, nothing else to register.

using System.Reflection;
using CloudServices.Common;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.Extensions.Configuration.EnvironmentVariables;
using Microsoft.Extensions.Configuration.Json;
using Microsoft.Extensions.FileProviders;
using Newtonsoft.Json.Serialization;

namespace CloudServices
{
    public static class CloudServicesHost
    {
        public static async Task Main(string[] args)
        {
            var app = Build(args);
            await app.RunAsync();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ContentRootPath = AppContext.BaseDirectory
            });
            // Its own settings file (not appsettings.json, which a program it runs beside may bring), read before the
            // environment and the command line, which override it.
            var sources = builder.Configuration.Sources;
            var position = sources.TakeWhile(s => s is not EnvironmentVariablesConfigurationSource).Count();
            sources.Insert(position, new JsonConfigurationSource
            {
                Path = "cloudservices.json",
                FileProvider = new PhysicalFileProvider(AppContext.BaseDirectory)
            });
            builder.WebHost.UseUrls($"http://127.0.0.1:{builder.Configuration.GetValue("Port", 5080)}");

            var states = typeof(CloudServicesHost).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IStandInState).IsAssignableFrom(t)).ToArray();
            foreach (var type in states)
                builder.Services.AddSingleton(type);

            // Strings are answered as JSON too, as the generated clients read every answer.
            builder.Services.AddControllers(o => o.OutputFormatters.RemoveType<StringOutputFormatter>())
                .AddApplicationPart(typeof(CloudServicesHost).Assembly)
                .AddNewtonsoftJson(o => o.SerializerSettings.ContractResolver = new DefaultContractResolver());

            var app = builder.Build();
            // The states (and their seeds, e.g. the MAT secrets) exist from the start, not from their first use.
            foreach (var type in states)
                app.Services.GetRequiredService(type);
            app.MapControllers();
            return app;
        }

        /// <summary>The address the host listens on, once started (e.g. http://127.0.0.1:5080/).</summary>
        public static string BaseAddress(this WebApplication app)
        {
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return address.TrimEnd('/') + "/";
        }
    }
}
