/*
 * Typed HTTP clients whose constructors do one thing: hand the injected HttpClient to
 * CustomizeHttpClient, with the client's own class and IZWClientCoreHttpClientBuilder as the type
 * arguments. No class declares a field, so after construction an instance holds neither the
 * HttpClient nor the service provider, and its only effect is whatever the builder applies to that
 * HttpClient. Every class follows the same pattern and differs only in the first type argument.
 */
using System;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZW.Client.Interfaces;

namespace ZW.Client
{
    // Typed clients that AddRENBETIXZwClients registers and that no caller uses beyond their creation: each
    // applies the registered builder to its HttpClient.

    public class AktionsetClient
    {
        /// <summary>
        /// The first type argument must be the enclosing class; a copied line that keeps another
        /// class name customizes the HttpClient as if for that other client.
        /// </summary>
        public AktionsetClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<AktionsetClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    /// <summary>
    /// Has no members besides the constructor, so an instance offers no operations of its own.
    /// </summary>
    public class LookupClient
    {
        public LookupClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<LookupClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class MitarbeiterWochenmodellClient
    {
        public MitarbeiterWochenmodellClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<MitarbeiterWochenmodellClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class ReportRequestClient
    {
        public ReportRequestClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ReportRequestClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class TagesmodellClient
    {
        public TagesmodellClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<TagesmodellClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class UnverarbeiteteBuchungenClient
    {
        public UnverarbeiteteBuchungenClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<UnverarbeiteteBuchungenClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class UrlaubsverwaltungClient
    {
        public UrlaubsverwaltungClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<UrlaubsverwaltungClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class WochenmodellClient
    {
        public WochenmodellClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<WochenmodellClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class ZeiterfassungsgeraeteClient
    {
        public ZeiterfassungsgeraeteClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZeiterfassungsgeraeteClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    /// <summary>
    /// Status and Sync clients are separate types from ZeiterfassungsgeraeteClient, so each makes
    /// its own CustomizeHttpClient call keyed by its own type.
    /// </summary>
    public class ZeiterfassungsgeraeteStatusClient
    {
        public ZeiterfassungsgeraeteStatusClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZeiterfassungsgeraeteStatusClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }

    public class ZeiterfassungsgeraeteSyncClient
    {
        public ZeiterfassungsgeraeteSyncClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZeiterfassungsgeraeteSyncClient, IZWClientCoreHttpClientBuilder>(httpClient);
    }
}
