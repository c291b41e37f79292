/*
 * Declares one class per ZK service area, each holding only a constructor that passes its
 * HttpClient to the CustomizeHttpClient extension of the service provider. The class itself is the
 * first type argument and IZKClientCoreHttpClientBuilder, an IBaseHttpClientBuilder, is the
 * second. No class keeps the HttpClient or the provider, so an instance has no fields and nothing
 * to call after construction. ZKClient opens its own constructor with the same call, under its own
 * type, before it wraps the HttpClient in ZKApiClient.
 */
using System;
using System.Net.Http;
using RENBETIX.Extensions.ClientCore.Extensions;
using ZK.Client.Interfaces;

namespace ZK.Client
{
    // Typed clients that AddRENBETIXZkClients registers and that no caller uses beyond their creation: each
    // applies the registered builder to its HttpClient.

    public class EinganggruppeClient
    {
        /// <summary>
        /// The first type argument must be the enclosing class. A constructor copied from another
        /// client that keeps the other class's name would customize this HttpClient under that
        /// other client type.
        /// </summary>
        public EinganggruppeClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<EinganggruppeClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class GeraeteSyncClient
    {
        /// <summary>
        /// The constructor sets nothing on the HttpClient itself, so any base address or header the
        /// client carries comes from outside this class.
        /// </summary>
        public GeraeteSyncClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<GeraeteSyncClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class KalenderClient
    {
        public KalenderClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<KalenderClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class KreuzschliessplanClient
    {
        public KreuzschliessplanClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<KreuzschliessplanClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class PersonZKClient
    {
        public PersonZKClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<PersonZKClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class PersonZKZutrittsprofilClient
    {
        public PersonZKZutrittsprofilClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<PersonZKZutrittsprofilClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class PersonengruppeZKClient
    {
        public PersonengruppeZKClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<PersonengruppeZKClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class RsaKeyVerwaltungClient
    {
        public RsaKeyVerwaltungClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<RsaKeyVerwaltungClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class SondertagClient
    {
        public SondertagClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<SondertagClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class TuercontrollerBerechtigungprofilHistoryClient
    {
        public TuercontrollerBerechtigungprofilHistoryClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<TuercontrollerBerechtigungprofilHistoryClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    /// <summary>
    /// The three Tuercontroller clients differ only in that first type argument, so each gets a
    /// customization call of its own.
    /// </summary>
    public class TuercontrollerClient
    {
        public TuercontrollerClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<TuercontrollerClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class TuercontrollerStatusClient
    {
        public TuercontrollerStatusClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<TuercontrollerStatusClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class TuercontrollerTypCategorieClient
    {
        public TuercontrollerTypCategorieClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<TuercontrollerTypCategorieClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class VerwaltungsbereichClient
    {
        public VerwaltungsbereichClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<VerwaltungsbereichClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class VerwaltungsbereichEingangClient
    {
        public VerwaltungsbereichEingangClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<VerwaltungsbereichEingangClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class ZeitlinieClient
    {
        public ZeitlinieClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZeitlinieClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class ZeitzoneClient
    {
        public ZeitzoneClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZeitzoneClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class ZkMandantClient
    {
        public ZkMandantClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZkMandantClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }

    public class ZutrittBerechtigungClient
    {
        /// <summary>
        /// Adding a client means repeating this one-line constructor with the new class as the
        /// first type argument and the same builder interface as the second.
        /// </summary>
        public ZutrittBerechtigungClient(HttpClient httpClient, IServiceProvider serviceProvider) => serviceProvider.CustomizeHttpClient<ZutrittBerechtigungClient, IZKClientCoreHttpClientBuilder>(httpClient);
    }
}
