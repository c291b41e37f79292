/*
 * Runs the device registration plug-ins end to end against a registration server process on this
 * machine. The fixture starts that server once for the test class and reads its CA and TLS key
 * pin. Each test then builds a fresh data folder, SMBIOS table and agent, pointing the plug-ins at
 * them through process-wide environment variables. The software TPM's state file is shared with
 * the server, so its endorsement key certificate chains to a CA the server trusts. Tests call the
 * legacy or TPM device manager and check results with the stored identity certificate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Agent;
using DaldeLix.Common;
using DaldeLix.Common.Factories;
using DaldeLix.Common.PluginConditions;
using DaldeLix.Common.PluginSource;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.Communication.Rest;
using DaldeLix.Plugin.DeviceManager.Common.Helpers;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security;
using Newtonsoft.Json.Linq;
using RestSharp;
using Tpm2Lib;

namespace Security.Tests.Net48.DeviceRegistration
{
    /// <summary>
    /// The registration server of stubs/CloudServices, run as a process: HTTPS on localhost with its own CA,
    /// trusting the EK certificates of the software TPM whose state lies at <see cref="TpmState"/>.
    /// </summary>
    public sealed class RegistrationServerFixture : IDisposable
    {
        /// <summary>
        /// The server process; it is started in the constructor and killed in Dispose.
        /// </summary>
        private readonly Process _server;

        public RegistrationServerFixture()
        {
            // A unique folder per fixture, so parallel runs never share TPM state or server files.
            Folder = Path.Combine(Path.GetTempPath(), "devreg-server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            TpmState = Path.Combine(Folder, "tpm.state");
            // The plain HTTP port serves the certificate download below; the HTTPS port is the one
            // the plug-ins register against.
            int http = FreePort(), https = FreePort();
            // The server is told to trust the CA certificate found beside the TPM state file, at
            // the state path plus ".ca.cer", which ties its EK trust to this fixture's software
            // TPM.
            _server = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{CloudServicesAssembly()}\" --Port={http} --DeviceRegistration:HttpsPort={https} " +
                $"--DeviceRegistration:EkCaCertificates:0=\"{TpmState}.ca.cer\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Both redirected streams are read and discarded; without readers, a full pipe buffer
            // could block the server's writes.
            _server.OutputDataReceived += (s, e) => { };
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();
            // Blocks until the HTTPS port accepts connections, so the URL below is usable once the
            // constructor returns.
            WaitForPort(https);
            Url = $"https://localhost:{https}";
            using (var client = new WebClient())
            {
                // The JSON carries base64 DER certificates under "ca" and "server"; the CA is kept
                // to check issued identities, and the server certificate is reduced to its key
                // pin.
                var certificates = JObject.Parse(client.DownloadString($"http://127.0.0.1:{http}/devreg/api/standin/certificates"));
                Ca = new X509Certificate2(Convert.FromBase64String((string)certificates["ca"]));
                ServerPin = SubjectPublicKeyInfoHashes.Hash(new X509Certificate2(Convert.FromBase64String((string)certificates["server"])));
            }
        }

        public string Folder { get; }

        public string TpmState { get; }

        public string Url { get; }

        public X509Certificate2 Ca { get; }

        /// <summary>The pin of the server's TLS key (base64 SHA-256 of its SubjectPublicKeyInfo).</summary>
        public string ServerPin { get; }

        public void Dispose()
        {
            try
            {
                // Kill throws InvalidOperationException when the process has already exited, and
                // that case is ignored.
                _server.Kill();
            }
            catch (InvalidOperationException)
            {
            }

            try
            {
                // Deleting can fail with IOException while files are still held open; the leftover
                // temp folder is then left behind.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick an unused loopback port, which is read back and
        /// released for the caller to use.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Polls a TCP connect every 250 ms for up to 90 seconds, failing at once if the server has
        /// exited so a crash reports its exit code rather than a timeout.
        /// </summary>
        private void WaitForPort(int port)
        {
            for (var deadline = DateTime.UtcNow.AddSeconds(90); DateTime.UtcNow < deadline; Thread.Sleep(250))
            {
                if (_server.HasExited)
                {
                    throw new InvalidOperationException($"The registration server exited with {_server.ExitCode}");
                }

                try
                {
                    using (var client = new TcpClient())
                    {
                        // A refused connection throws SocketException, which is swallowed so the
                        // loop sleeps and retries.
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                }
            }

            throw new TimeoutException("The registration server did not start");
        }

        /// <summary>stubs/CloudServices/bin/&lt;configuration&gt;/net10.0/CloudServices.dll of this repository.</summary>
        private static string CloudServicesAssembly()
        {
            // The test's base directory sits under the build configuration folder, so its parent's
            // name is taken as the configuration; if there is no parent, "Debug" is used.
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            var configuration = folder.Parent?.Name ?? "Debug";
            // Walks up until a folder holding Security.sln is found; if none is, the path is built
            // relative to the current directory.
            while (folder != null && !File.Exists(Path.Combine(folder.FullName, "Security.sln")))
            {
                folder = folder.Parent;
            }

            return Path.Combine(folder?.FullName ?? ".", "stubs", "CloudServices", "bin", configuration, "net10.0", "CloudServices.dll");
        }
    }

    /// <summary>
    /// The device registration plug-ins as the agent loads them, with the TPM, SMBIOS table, secure storage and
    /// certificate store pointed at temporary folders, registering with the stand-in registration server.
    /// </summary>
    public sealed class DeviceRegistrationTests : IDisposable, IClassFixture<RegistrationServerFixture>
    {
        private const string ServiceTag = "TAG-0042";
        /// <summary>
        /// Each test instance gets its own data folder, so stored registrations do not carry over
        /// between tests.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "devreg-" + Guid.NewGuid().ToString("N"));
        private readonly RegistrationServerFixture _server;
        private readonly Agent _agent;
        /// <summary>
        /// The endpoint paths passed to every TPM device manager call; the same paths are used for
        /// registering and for the later lookups.
        /// </summary>
        private readonly EnhancedRegistrationResourcePaths _paths = new EnhancedRegistrationResourcePaths
        {
            Challenge = "devicesvc/api/v1/challenge",
            Register = "devicesvc/api/v2/register"
        };

        public DeviceRegistrationTests(RegistrationServerFixture server)
        {
            // Environment variables are process-wide, so each constructor overwrites what the
            // previous test set; they are set before the agent starts.
            _server = server;
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("DALDELIX_DATA", _folder);
            // The TPM state path is the fixture's, so this agent's software TPM has an EK the
            // server trusts.
            Environment.SetEnvironmentVariable("TPM2LIB_STATE", server.TpmState);
            Environment.SetEnvironmentVariable("DALDELIX_SMBIOS_TABLE", WriteSmBiosTable(ServiceTag));
            _agent = StartAgent();
        }

        /// <summary>
        /// An agent with the device registration plug-ins on this test's device (its storage and TPM). Each plug-in
        /// starts on a thread of its own, so the agent's start returns before they run, and the device manager takes in
        /// the secure storage's condition when it starts (a later change reaches it through an event handled on the
        /// thread pool): the plug-ins are started one by one, the storage first, each once the one before reports it.
        /// </summary>
        private Agent StartAgent()
        {
            var agent = new Agent(new AgentConfig("Tests", Guid.NewGuid(), Guid.NewGuid())
            {
                ProductName = "DeviceRegistration",
                AgentDataDirectory = _folder,
                AllowUnelevatedExecution = true,
                AgentPluginLoaderType = PluginLoaderType.LoadOnly,
                // The test runner copies the agent assembly elsewhere: the plug-ins are taken from the test folder.
                AutoLoadPlugins = false,
                AllowRegistryPluginLoading = false,
                CustomPluginSources = new PluginSourcesBuilder<DaldeLix.Interfaces.IAgentPlugin>(null)
                    .AddDirectory(AppDomain.CurrentDomain.BaseDirectory, new[] { "DaldeLix.Plugin.*.dll" }).Build().Cast<IPluginSource>().ToList(),
                PluginValidationSchema = PluginValidationSchema.AllowInvalid
            });
            // Start only loads the plug-ins, so each one is started and awaited below in
            // dependency order.
            agent.Start();
            StartPlugin<PluginRunningCondition>(agent, agent.FindPluginByType<IPublicSecureDataStorageAsync>());
            StartPlugin<PluginStartedCondition>(agent, agent.FindPluginByType<IEnhancedDeviceManagerCustom>());
            StartPlugin<PluginStartedCondition>(agent, agent.FindPluginByType<IDeviceManagerPluginLegacy>());
            return agent;
        }

        /// <summary>Starts the plug-in and waits until it reports the condition.</summary>
        private static void StartPlugin<TCondition>(Agent agent, object plugin) where TCondition : PluginCondition
        {
            // Every plug-in passed in must implement the condition notification and agent plug-in
            // interfaces; the casts throw otherwise.
            var notification = (IFrameworkPluginConditionNotification)plugin;
            var reached = new TaskCompletionSource<bool>();
            // The handler asks for the current condition on each change and completes once it has
            // the wanted type; TrySetResult lets later changes fire without throwing.
            EventHandler changed = (s, e) =>
            {
                if (notification.CurrentConditionAsync().Result is TCondition)
                {
                    reached.TrySetResult(true);
                }
            };
            // Subscribing before starting means a condition reached during the start is not
            // missed.
            notification.PluginConditionChangeHandler += changed;
            Assert.True(agent.StartPlugin((DaldeLix.Interfaces.IAgentPlugin)plugin));
            // Fails the test after two minutes, naming the plug-in and the condition it never
            // reported.
            Assert.True(reached.Task.Wait(TimeSpan.FromMinutes(2)), plugin + " did not report " + typeof(TCondition).Name);
            // Unsubscribing keeps this handler from blocking on the plug-in's condition during
            // later tests.
            notification.PluginConditionChangeHandler -= changed;
        }

        /// <summary>
        /// A new list on each read, holding only the server's TLS key pin.
        /// </summary>
        private List<string> Pins => new List<string> { _server.ServerPin };

        /// <summary>An SMBIOS table with one System Information structure whose serial number is the tag.</summary>
        private string WriteSmBiosTable(string serviceTag)
        {
            var type1 = new byte[] { 1, 8, 0, 1, 1, 2, 3, 4 };
            // SMBIOS strings are NUL-terminated and the set ends with an extra NUL, so the tag is
            // the last string before the double NUL.
            var strings = Encoding.ASCII.GetBytes("Vendor\0Model\0Version\0" + serviceTag + "\0\0");
            var end = new byte[] { 127, 4, 0, 0, 0, 0 };
            var path = Path.Combine(_folder, "smbios.bin");
            // The header, its strings and the end structure are written as one file whose path
            // goes into the environment.
            File.WriteAllBytes(path, type1.Concat(strings).Concat(end).ToArray());
            return path;
        }

        /// <summary>The registration the device manager stored for the server and tenant.</summary>
        private SecureStorageHelper Storage() =>
            new SecureStorageHelper(_agent.FindPluginByType<IPublicSecureDataStorageAsync>(), _agent.CreateLogger("Tests", GetType()),
                CertificateStoreFactory.Create(new CertificateStoreSettings("DeviceManager")));

        /// <summary>
        /// Checks the JWT's signature (RS256) with the stored identity certificate, which the header carries and
        /// the server's CA issued; returns its claims.
        /// </summary>
        private JObject VerifyJwt(string jwt, string tenant)
        {
            // A compact JWT is header, payload and signature, dot-separated and base64url-encoded.
            var parts = jwt.Split('.');
            Assert.Equal(3, parts.Length);
            var stored = Storage().LoadIdentityCertificate(new Uri(_server.Url), tenant).Result;
            // The identity was issued by the server's CA, which the fixture downloaded when it
            // started.
            Assert.Equal(_server.Ca.Subject, stored.Issuer);
            var header = JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(parts[0])));
            // The header's first x5c entry must be the stored certificate's DER in standard
            // base64, so the token names the same key it is checked with.
            Assert.Equal(Convert.ToBase64String(stored.RawData), (string)header["x5c"][0]);
            using (var key = stored.GetRSAPublicKey())
            {
                // The signature covers the ASCII text of the first two segments joined by a dot,
                // exactly as they appear in the token.
                Assert.True(key.VerifyData(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]), FromBase64Url(parts[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }

            var claims = JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(parts[1])));
            // The st claim must equal the serial number from the SMBIOS table written for this
            // test.
            Assert.Equal(ServiceTag, (string)claims["st"]);
            return claims;
        }

        private static byte[] FromBase64Url(string text)
        {
            // Base64url uses '-' and '_' and drops padding, so both are mapped back before
            // decoding.
            var base64 = text.Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of four: a 22-character segment gets (4 - 22 % 4) % 4 = 2 '='
            // signs, while a 24-character one gets (4 - 0) % 4 = 0.
            return Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }

        [Fact]
        public void AgentLoadsBothDeviceManagersAndTheSecureStorage()
        {
            Assert.NotNull(_agent.FindPluginByType<IDeviceManagerPluginLegacy>());
            Assert.NotNull(_agent.FindPluginByType<IEnhancedDeviceManagerCustom>());
            Assert.NotNull(_agent.FindPluginByType<IPublicSecureDataStorageAsync>());
        }

        [Fact]
        public void LegacyRegistrationStoresTheIdentityAndSignsTheDeviceJwt()
        {
            var plugin = _agent.FindPluginByType<IDeviceManagerPluginLegacy>();
            // Trusts only the server's key pin, so the TLS check passes for this server's key.
            var verifier = new SslCertVerifier { TrustedRootCerts = new SubjectPublicKeyInfoHashes() };
            verifier.TrustedRootCerts.Add(_server.ServerPin);
            var tenant = new DeviceManagerTenantInfo("tenant-a");
            var context = plugin.StartContext(new DeviceManagerCommunicationProvider(new ServerInfo { ServerUrl = _server.Url }, verifier), tenant);
            var registration = ((IDeviceManagerBase)plugin).GetDeviceRegistration(context);

            // The first call registers and stores the identity; the second finds it valid and
            // returns NotNeeded.
            Assert.Equal(ReregisterStatus.Success, registration.RegisterEndpoint(tenant, false));
            // A valid identity is stored: the next registration is not needed
            Assert.Equal(ReregisterStatus.NotNeeded, registration.RegisterEndpoint(tenant, false));

            var claims = VerifyJwt(plugin.GetDeviceClaimJwt(context), "tenant-a");
            // The sub claim carries the agent id that the plug-in stored at registration.
            Assert.Equal(((IDeviceManagerBase)plugin).AgentId(context).ToString(), (string)claims["sub"]);
            Assert.True(((IDeviceManagerBase)plugin).IsRegistered(context));
        }

        [Fact]
        public void RefusedLegacyRegistrationLeavesTheDeviceUnregistered()
        {
            var plugin = _agent.FindPluginByType<IDeviceManagerPluginLegacy>();
            // A port that was free when picked, so nothing is listening there and the registration
            // call fails to connect.
            var unused = $"https://localhost:{RegistrationServerFixture.FreePort()}";
            var provider = new DeviceManagerCommunicationProvider(new ServerInfo { ServerUrl = unused }, new SslCertVerifier());
            var tenant = new DeviceManagerTenantInfo("tenant-a");
            var context = plugin.StartContext(provider, tenant);
            // The service tag comes from the SMBIOS table even though registration fails.
            Assert.Equal(ServiceTag, ((IDeviceManagerBase)plugin).ServiceTag);

            var status = ((IDeviceManagerBase)plugin).GetDeviceRegistration(context).RegisterEndpoint(tenant, false);

            Assert.Equal(ReregisterStatus.Error, status);
            Assert.False(((IDeviceManagerBase)plugin).IsRegistered(context));
            // With no registration, the agent id stays Guid.Empty and the device JWT is the empty
            // string rather than null.
            Assert.Equal(Guid.Empty, ((IDeviceManagerBase)plugin).AgentId(context));
            Assert.Equal(string.Empty, plugin.GetDeviceClaimJwt(context));
        }

        [Fact]
        public void TpmRegistrationGivesADeviceJwtThatVerifiesWithTheStoredCertificate()
        {
            var plugin = _agent.FindPluginByType<IEnhancedDeviceManagerCustom>();

            // GetJwt registers first if needed; the extra appver entry is expected back as a
            // claim.
            var claims = VerifyJwt(plugin.GetJwt(_server.Url, _paths, Pins, new Dictionary<string, string> { ["appver"] = "1.0" }).Result, "TORRITIX");

            Assert.Equal(plugin.GetAgentId(_server.Url, _paths, Pins).Result, (string)claims["sub"]);
            Assert.Equal(plugin.GetTenantId(_server.Url, _paths, Pins).Result, (string)claims["tid"]);
            Assert.Equal("1.0", (string)claims["appver"]);
            var tenantChain = plugin.GetTenantCertChain(_server.Url, _paths, Pins).Result.ToList();
            // The tenant chain ends with the server's CA, compared as base64 of its DER.
            Assert.Equal(Convert.ToBase64String(_server.Ca.RawData), tenantChain.Last());
            var flags = plugin.GetDeviceValidationFlags(_server.Url, _paths, Pins).Result;
            // HasFlag with combined values is true only when every one of the four flags is set.
            Assert.True(flags.HasFlag(DeviceValidations.TpmActivateCredential | DeviceValidations.EkRsaCertMatch | DeviceValidations.Certificate_TenantId |
                                      DeviceValidations.Certificate_RSA));
            Assert.Equal("CN=Software TPM Endorsement Key", plugin.GetEkRsaCert().Result.Subject);
        }

        [Fact]
        public void RegisteredTpmKeysSignAndDecrypt()
        {
            var plugin = _agent.FindPluginByType<IEnhancedDeviceManagerCustom>();
            var data = Encoding.UTF8.GetBytes("measurements");
            // Getting a JWT makes sure the keys are registered before they are used.
            Assert.NotEmpty(plugin.GetJwt(_server.Url, _paths, Pins).Result);

            var (digest, signature) = plugin.Sign(data, _server.Url, _paths, Pins).Result;

            using (var sha = SHA256.Create())
            {
                // Sign hashes the data itself; the returned digest must be the SHA-256 of the
                // input.
                Assert.Equal(sha.ComputeHash(data), digest);
            }

            var identity = Storage().LoadIdentityCertificate(new Uri(_server.Url), "TORRITIX").Result;
            using (var key = identity.GetRSAPublicKey())
            {
                // The TPM's signature over that digest verifies with the identity certificate's
                // public key (PKCS#1, SHA-256).
                Assert.True(key.VerifyHash(digest, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }

            // Encrypted (RSA-OAEP, SHA-256) to the registered encryption key, decrypted by the TPM
            using (var stored = Storage().LoadEncryptionPublicKey(new Uri(_server.Url), "TORRITIX").Result)
            using (var bytes = stored.ToDecryptedBytes(DataProtectionScope.LocalMachine))
            {
                // OAEP encryption with no label, made outside the TPM, which only the TPM's
                // private key can undo.
                var cipher = Marshaller.FromTpmRepresentation<TpmPublic>(bytes.Data.ToArray()).EncryptOaep(data, null);
                Assert.Equal(data, plugin.Decrypt(cipher, _server.Url, _paths, Pins).Result);
            }
        }

        [Fact]
        public void ReregistrationKeepsTheDeviceAndIsKnownByItsEndorsementKey()
        {
            var plugin = _agent.FindPluginByType<IEnhancedDeviceManagerCustom>();
            // A first registration is made so there is an identity to replace.
            Assert.NotEmpty(plugin.GetJwt(_server.Url, _paths, Pins).Result);
            var agentId = plugin.GetAgentId(_server.Url, _paths, Pins).Result;
            var first = Storage().LoadIdentityCertificate(new Uri(_server.Url), "TORRITIX").Result;

            // Reregistration keeps the agent id but issues a new identity certificate, so the
            // thumbprints differ.
            Assert.Equal(ReregisterStatus.Success, plugin.Reregister(_server.Url, _paths, Pins).Result);

            Assert.Equal(agentId, plugin.GetAgentId(_server.Url, _paths, Pins).Result);
            Assert.NotEqual(first.Thumbprint, Storage().LoadIdentityCertificate(new Uri(_server.Url), "TORRITIX").Result.Thumbprint);
            // The server recognises the same endorsement key from the earlier registration and
            // reports that in the flags.
            Assert.True(plugin.GetDeviceValidationFlags(_server.Url, _paths, Pins).Result.HasFlag(DeviceValidations.EkMatchesPreviousRegistration));
        }

        [Fact]
        public void AgentsRegisteringAtOnceAndAfterARestartGetTheRegistrationWithItsFlags()
        {
            // The second agent uses the same data folder and TPM state as the test's agent, so
            // both act as one device.
            using (var second = StartAgent())
            {
                // Two plug-ins register to one server at once: the one that waited finds the registration made
                var plugins = new[] { _agent, second }.Select(a => a.FindPluginByType<IEnhancedDeviceManagerCustom>()).ToList();
                // Both calls run on the thread pool at the same time; each must return a non-empty
                // JWT.
                Assert.All(Task.WhenAll(plugins.Select(p => Task.Run(() => p.GetJwt(_server.Url, _paths, Pins)))).Result, Assert.NotEmpty);
            }

            // A new agent over the same stored data must find the registration, with its flags and
            // tenant chain, rather than lose them.
            using (var restarted = StartAgent())
            {
                var plugin = restarted.FindPluginByType<IEnhancedDeviceManagerCustom>();
                Assert.NotEmpty(plugin.GetJwt(_server.Url, _paths, Pins).Result);
                Assert.True(plugin.GetDeviceValidationFlags(_server.Url, _paths, Pins).Result.HasFlag(DeviceValidations.TpmActivateCredential));
                Assert.NotEmpty(plugin.GetTenantCertChain(_server.Url, _paths, Pins).Result);
            }
        }

        [Fact]
        public void TpmDeviceManagerStoppedAndStartedAgainGivesAJwt()
        {
            var plugin = _agent.FindPluginByType<IEnhancedDeviceManagerCustom>();
            Assert.NotEmpty(plugin.GetJwt(_server.Url, _paths, Pins).Result);

            // Stops only the TPM device manager; the storage plug-in keeps running, so the restart
            // needs no storage wait.
            Assert.True(_agent.StopPlugin((DaldeLix.Interfaces.IAgentPlugin)plugin));
            StartPlugin<PluginStartedCondition>(_agent, plugin);

            Assert.NotEmpty(plugin.GetJwt(_server.Url, _paths, Pins).Result);
        }

        [Fact]
        public void TpmOfAnUnknownManufacturerIsRefusedAndGetsNoJwt()
        {
            // A software TPM of its own: its EK certificate comes from a CA the server does not trust
            Environment.SetEnvironmentVariable("TPM2LIB_STATE", Path.Combine(_folder, "tpm.state"));
            var plugin = _agent.FindPluginByType<IEnhancedDeviceManagerCustom>();
            // Every registration response raised by the plug-in is collected, to check that only
            // failures occurred.
            var responses = new List<IRegistrationResponse>();
            ((IEnhancedDeviceManagerSimple)plugin).RegistrationResponse += (s, e) => responses.Add(e.Response);

            Assert.Equal(string.Empty, plugin.GetJwt(_server.Url, _paths, Pins).Result);

            // GetTenantId may return null with no registration, so null and empty are treated
            // alike.
            Assert.Equal(string.Empty, plugin.GetTenantId(_server.Url, _paths, Pins).Result ?? string.Empty);
            Assert.Contains(responses, r => r is IFailureRegistrationResponse);
            Assert.DoesNotContain(responses, r => r is ISuccessRegistrationResponse);
        }

        [Fact]
        public void ServerWhoseKeyIsNotPinnedIsRefused()
        {
            var plugin = _agent.FindPluginByType<IEnhancedDeviceManagerCustom>();
            // An open connection is reused without a new certificate check: this one starts a new one
            ServicePointManager.FindServicePoint(new Uri(_server.Url)).CloseConnectionGroup(null);

            // The CA issued the server's certificate, but the chain Mono hands over holds the server certificate
            // alone (the handshake leaves the self-signed CA out, and it is not trusted here)
            Assert.Equal(string.Empty, plugin.GetJwt(_server.Url, _paths, new List<string> { SubjectPublicKeyInfoHashes.Hash(_server.Ca) }).Result);
        }

        [Fact]
        public void StreamBodyIsSentAsItsContentWhenNotSerializedToJson()
        {
            // An HTTP listener on a free loopback port receives one request.
            var url = $"http://127.0.0.1:{RegistrationServerFixture.FreePort()}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            try
            {
                // Answers the first request with an empty JSON object and returns the request body
                // as text.
                var received = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var reply = Encoding.UTF8.GetBytes("{}");
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                    return body;
                });
                // Points the REST provider at the listener's URL.
                var provider = new RestServiceProvider(null, null, new Uri(url));
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes("{\"serviceTag\":\"" + ServiceTag + "\"}")))
                {
                    // The stream is passed with false, so its bytes should be sent as they are and
                    // not serialized as an object.
                    provider.ExecutePostWithDefaultErrorData<Dictionary<string, object>, Stream>(new RestRequest("devicesvc/api/v1/upload"), stream, null, false);
                }

                // The server must have received exactly the stream's JSON text.
                Assert.Equal("{\"serviceTag\":\"" + ServiceTag + "\"}", received.Result);
            }
            finally
            {
                listener.Close();
            }
        }

        public void Dispose()
        {
            // The agent is stopped before it is disposed, and only then is its data folder
            // removed.
            _agent.Stop();
            _agent.Dispose();
            try
            {
                // Files still open cause IOException, which is ignored and leaves the folder
                // behind.
                Directory.Delete(_folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
