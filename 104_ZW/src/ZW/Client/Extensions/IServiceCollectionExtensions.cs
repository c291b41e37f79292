/*
 * Registers the time-management ("Zeitwirtschaft") HTTP client classes with dependency injection.
 * The public entry point first maps the builder interface to the caller's concrete builder as a
 * scoped service. It then hands that interface, not the concrete type, to the private helper. The
 * helper registers every client class through AddHttpClientWithBuilder with the same builder and
 * handler type arguments.
 */
using RENBETIX.Extensions.ClientCore.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;
using ZW.Client.Interfaces;
using ZW.Client.Models;

namespace ZW.Client.Extensions;

public static class IServiceCollectionExtensions
{
    /// <summary>
    /// Registriert die Zeitwirtschaft Clients in der Dependency Injection
    /// </summary>
    public static IServiceCollection AddRENBETIXZwClients<THttpClientBuilder, THttpClientHandler>(this IServiceCollection services)
        where THttpClientBuilder : class, IZWClientCoreHttpClientBuilder
        where THttpClientHandler : HttpClientHandler
    {
        // Scoped lifetime gives one builder instance per DI scope. ZwMandantClient's injectable
        // constructor passes this same interface type to CustomizeHttpClient, so this mapping is
        // what connects that call to THttpClientBuilder.
        services.AddScoped<IZWClientCoreHttpClientBuilder, THttpClientBuilder>();

        // The interface is passed as the builder type argument, so every client registration
        // refers to IZWClientCoreHttpClientBuilder and depends on the mapping registered above.
        // This call must come after that mapping is added.
        AddClients<IZWClientCoreHttpClientBuilder, THttpClientHandler>(services);

        // Returns the same collection so callers can chain further registrations.
        return services;
    }

    /// <summary>
    /// The class constraint accepts the interface type passed from the public method, because
    /// interfaces are reference types.
    /// </summary>
    private static void AddClients<THttpClientBuilder, THttpClientHandler>(IServiceCollection services)
        where THttpClientBuilder : class, IZWClientCoreHttpClientBuilder
        where THttpClientHandler : HttpClientHandler
    {
        // Each registration names the client class as both service and implementation, so
        // consumers inject the concrete client directly rather than an interface.
        services.AddHttpClientWithBuilder<AktionsetClient, AktionsetClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<BuchungaktionClient, BuchungaktionClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<DatenhaltungClient, DatenhaltungClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<EingabeschrittClient, EingabeschrittClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<EingabefeldClient, EingabefeldClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<EreignisIntervallClient, EreignisIntervallClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<FehlzeitArtClient, FehlzeitArtClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<JournalClient, JournalClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<ZwKalenderClient, ZwKalenderClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<KalenderEintragClient, KalenderEintragClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<KontoinformationClient, KontoinformationClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<KorrekturbedarfClient, KorrekturbedarfClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<LookupClient, LookupClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<MitarbeiterClient, MitarbeiterClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<MitarbeiterWochenmodellClient, MitarbeiterWochenmodellClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<TagesmodellClient, TagesmodellClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<UnverarbeiteteBuchungenClient, UnverarbeiteteBuchungenClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<UrlaubsverwaltungClient, UrlaubsverwaltungClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<WochenmodellClient, WochenmodellClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<ZeiterfassungsgeraeteClient, ZeiterfassungsgeraeteClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<ZeiterfassungsgeraeteStatusClient, ZeiterfassungsgeraeteStatusClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<ZeiterfassungsgeraeteSyncClient, ZeiterfassungsgeraeteSyncClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<ZeitkontoClient, ZeitkontoClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<ZeitwirtschaftManagementClient, ZeitwirtschaftManagementClient, THttpClientBuilder, THttpClientHandler>();
        // ZwMandantClient has two public constructors. Its [ActivatorUtilitiesConstructor] one,
        // taking HttpClient and IServiceProvider, is the one that builds its MandantApiClient from
        // httpClient.BaseAddress. That constructor throws ArgumentNullException if either argument
        // is null.
        services.AddHttpClientWithBuilder<ZwMandantClient, ZwMandantClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<KalenderExportClient, KalenderExportClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<MitarbeiterkategorieClient, MitarbeiterkategorieClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<BusinessLogClient, BusinessLogClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<MitarbeiterkalenderClient, MitarbeiterkalenderClient, THttpClientBuilder, THttpClientHandler>();
        services.AddHttpClientWithBuilder<MitarbeiterkalenderAbrechnungsbedarfClient, MitarbeiterkalenderAbrechnungsbedarfClient, THttpClientBuilder, THttpClientHandler>();
        // A new client class is only available through this registration path if a matching line
        // is added to this list.
        services.AddHttpClientWithBuilder<ReportRequestClient, ReportRequestClient, THttpClientBuilder, THttpClientHandler>();
    }
}
