/*
 * Registers the client library in a dependency injection container. The public entry point adds
 * this assembly to the caller's AutoMapper assembly list and registers the caller's builder type
 * as a scoped IZKClientCoreHttpClientBuilder. It then registers each API client as an HTTP client
 * through AddHttpClientWithBuilder, so every client depends on that builder registration.
 */
using System.Collections.Generic;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using ZK.Client.Interfaces;

namespace ZK.Client.Extensions
{
    public static class IServiceCollectionExtensions
    {

        /// <summary>
        /// Call this once per container. A second call appends this assembly to the list again and
        /// repeats every registration. A null automapperAssemblies throws NullReferenceException on
        /// the first line.
        /// </summary>
        public static IServiceCollection AddRENBETIXZkClients<THttpClientBuilder, THttpClientHandler>(this IServiceCollection services, List<System.Reflection.Assembly> automapperAssemblies)
            where THttpClientBuilder : class, IZKClientCoreHttpClientBuilder
            where THttpClientHandler : HttpClientHandler
        {
            // Changes the caller's list in place, so mapping configuration built from that list
            // afterwards also covers this assembly, including the mappings ApplicationApiClient
            // uses.
            automapperAssemblies.Add(typeof(IServiceCollectionExtensions).Assembly);

            // Scoped, so each scope gets one builder instance. ApplicationApiClient asks for this
            // interface type by name when it customizes its HttpClient.
            services.AddScoped<IZKClientCoreHttpClientBuilder, THttpClientBuilder>();

            // Passes the interface IZKClientCoreHttpClientBuilder, not the caller's concrete type,
            // so the clients resolve the builder through the scoped registration above.
            AddClients<IZKClientCoreHttpClientBuilder, THttpClientHandler>(services);
            return services;
        }

        /// <summary>
        /// Every line pairs a service type with its implementation and uses the same builder and
        /// handler type arguments, so adding a client means adding one more line in the same
        /// pattern.
        /// </summary>
        private static void AddClients<THttpClientBuilder, THttpClientHandler>(IServiceCollection services)
            where THttpClientBuilder : class, IZKClientCoreHttpClientBuilder
            where THttpClientHandler : HttpClientHandler

        {
            services.AddHttpClientWithBuilder<AnwesenheitClient, AnwesenheitClient, THttpClientBuilder, THttpClientHandler>();
            // This is the only registration whose service type, the interface, differs from its
            // implementation, the internal ApplicationApiClient. Consumers must therefore request
            // IApplicationApiClient, not the class.
            services.AddHttpClientWithBuilder<Interfaces.Clients.IApplicationApiClient, ApiClients.ApplicationApiClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<AnwesenheitsbereichClient, AnwesenheitsbereichClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<BetriebsmodusClient, BetriebsmodusClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<EingangClient, EingangClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<EingangEingangruppeClient, EingangEingangruppeClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<EinganggruppeClient, EinganggruppeClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZKEreignisClient, ZKEreignisClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<GeraeteSyncClient, GeraeteSyncClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<KalenderClient, KalenderClient, THttpClientBuilder, THttpClientHandler>();
            // Qualified with TService, unlike the other clients, so it names the type in that
            // namespace.
            services.AddHttpClientWithBuilder<TService.KFSPUBLICAusweisInfoClient, TService.KFSPUBLICAusweisInfoClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<KreuzschliessplanClient, KreuzschliessplanClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<PersonZKClient, PersonZKClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<PersonZKZutrittsprofilClient, PersonZKZutrittsprofilClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<RsaKeyVerwaltungClient, RsaKeyVerwaltungClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<SondertagClient, SondertagClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<TuercontrollerBerechtigungprofilHistoryClient, TuercontrollerBerechtigungprofilHistoryClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<TuercontrollerClient, TuercontrollerClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<TuercontrollerStatusClient, TuercontrollerStatusClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<TuercontrollerTypCategorieClient, TuercontrollerTypCategorieClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<VerwaltungsbereichClient, VerwaltungsbereichClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<VerwaltungsbereichEingangClient, VerwaltungsbereichEingangClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZeitlinieClient, ZeitlinieClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZeitzoneClient, ZeitzoneClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZKClient, ZKClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZkMandantClient, ZkMandantClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZutrittBerechtigungClient, ZutrittBerechtigungClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZutrittsprofilClient, ZutrittsprofilClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<ZutrittsprofilEingangZeitzoneClient, ZutrittsprofilEingangZeitzoneClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<PersonengruppeZKClient, PersonengruppeZKClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<AnlageneinstellungClient, AnlageneinstellungClient, THttpClientBuilder, THttpClientHandler>();
            services.AddHttpClientWithBuilder<BesuchClient, BesuchClient, THttpClientBuilder, THttpClientHandler>();
        }
    }
}
