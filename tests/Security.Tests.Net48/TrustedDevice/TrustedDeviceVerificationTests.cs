using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Agent.Plugin.BIOSDriver;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Policy;
using Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Rest;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Policy;
using Torritix.TrustedDevice.Agent.Plugin.DataAggregator;
using Torritix.TrustedDevice.Agent.Plugin.MEDriver;
using Torritix.TrustedDevice.Agent.Plugin.MEServer;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Policy;
using Torritix.TrustedDevice.Agent.Plugin.MEServer.Rest;
using Torritix.TrustedDevice.Agent.Plugin.MEVerification;
using Torritix.TrustedDevice.Agent.Plugin.MEVerification.Policy;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.TorritixBVInterface;

namespace Security.Tests.Net48.TrustedDevice
{
    /// <summary>
    /// The platform the tests set up is process-wide (environment), so these tests run alone.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class TrustedDevicePlatformCollection : ICollectionFixture<TrustedDeviceFixture>
    {
        public const string Name = "Trusted device platform";
    }

    /// <summary>
    /// The BIOS, ME and CVE verifications through the plug-ins' own logic, against the BV driver stand-in and the
    /// trusted-device servers; the device registration is a registered device (RegisteredDevice).
    /// </summary>
    [Collection(TrustedDevicePlatformCollection.Name)]
    public class TrustedDeviceVerificationTests
    {
        private readonly TrustedDeviceFixture _fixture;
        private readonly ILogHelper _log = new LogHelper();

        public TrustedDeviceVerificationTests(TrustedDeviceFixture fixture)
        {
            _fixture = fixture;
            _fixture.RestoreFlash();
        }

        [Fact]
        public void BiosServerReportsAnUnknownPlatformAsNotSupported()
        {
            var (server, _) = BiosPlugins();
            var error = Assert.Throws<ServerResponseErrorException>(() =>
                server.GetBiosInformationListRequest(new BiosInformation("FFFF", TrustedDeviceFixture.BiosVersion, TrustedDeviceFixture.ServiceTag)));
            Assert.Equal(ServerResponseErrorKind.PlatformNotSupported, error.ErrorKind);
        }

        [Fact]
        public void MEVerificationPassesAndDetectsTampering()
        {
            var logic = MEVerification();
            var passed = logic.PerformMEVerification();
            Assert.Equal(VerificationResult.Success, passed.VerificationResultCode);
            Assert.True(passed.ServerResponseData.VerifySignature());
            Assert.Contains("ME verification for service tag " + TrustedDeviceFixture.ServiceTag, _fixture.EventLog("TorritixTrustedDevice"));

            // A byte of the first ME partition (FTPR, the first eighth of the flash).
            _fixture.ChangeFlash(10);
            var tampered = logic.PerformMEVerification();
            Assert.Equal(VerificationResult.TamperingDetected, tampered.VerificationResultCode);
            Assert.False(tampered.ServerResponseData.Payload.VerificationResult);
        }

        [Fact]
        public void CveVerificationReportsTheAdvisoriesOfTheInstalledBios()
        {
            var (server, _) = BiosPlugins();
            var plugin = new CveVerificationPlugin(_fixture.Agent);
            var logic = new CveVerificationLogic(_log, plugin, new DataAggregatorPlugin(_fixture.Agent), server, new SystemInformationFactory(_log),
                new WindowsEventLogger(_fixture.EventLogFolder), (IPrimaryActionNetworkRetry)plugin.PrimaryAction, new CveVerificationPolicy(), plugin.PluginGuid, CancellationToken.None);

            var result = logic.PerformCveVerification();

            Assert.Equal(VerificationResult.Success, result.VerificationResultCode);
            Assert.Equal(TrustedDeviceFixture.LatestVersion, result.ServerResponseData.Payload.LatestVersion);
            Assert.Equal("DSA-2025-001", Assert.Single(result.ServerResponseData.Payload.DsaInfos).DsaId);
            Assert.Contains("1 vulnerabilities", _fixture.EventLog("CVEVerification"));
        }

        private (IBiosServerPlugin Server, IBiosDriverPlugin Driver) BiosPlugins()
        {
            var policy = new BiosServerPolicy { Servers = new List<string> { _fixture.ServerUrl }, DevRegServers = new List<string> { _fixture.ServerUrl } };
            var communication = new AzureServerCommunication(_log, policy);
            var rest = new BiosRestProvider(_log, new RestServiceProviderWrapper(_fixture.Agent, _log));
            var owner = new BiosServerPlugin(_fixture.Agent);
            var registration = new PrimaryActionDeviceRegistration(owner, owner.TaskFactory, new NetworkRetry(NetworkMonitor.Instance, _log, "BIOS Server"),
                policy, communication, new RegisteredDevice(), new RegistryInformation(), "BIOS Server");
            var server = new BiosServerPlugin(_fixture.Agent, _log, new BiosServerLogic(_log, rest, registration), rest, communication);

            var bvDriver = new Driver(_log);
            var layer = new BiosAbstractLayer(_log);
            var driver = new BiosDriverPlugin(_fixture.Agent, _log, new BiosDriverLogic(_log, bvDriver, layer), bvDriver, layer);
            return (server, driver);
        }

        private MEVerificationLogic MEVerification()
        {
            var policy = new MEServerPolicy { Servers = new List<string> { _fixture.ServerUrl }, DevRegServers = new List<string> { _fixture.ServerUrl } };
            var communication = new AzureServerCommunication(_log, policy);
            var rest = new MERestProvider(_log, new RestServiceProviderWrapper(_fixture.Agent, _log), communication);
            var retry = new NetworkRetry(NetworkMonitor.Instance, _log, "Intel ME Server");
            var owner = new MEServerPlugin(_fixture.Agent);
            var registration = new PrimaryActionDeviceRegistration(owner, owner.TaskFactory, retry, policy, communication, new RegisteredDevice(),
                new RegistryInformation(), "Intel ME Server");
            var systemInformation = new SystemInformationFactory(_log);
            var server = new MEServerPlugin(_fixture.Agent, new MEServerLogic(_log, rest, registration, systemInformation.Create()), rest, systemInformation, retry);

            var bvDriver = new Driver(_log);
            var driver = new MEDriverPlugin(_fixture.Agent, new MEDriverLogic(_log, bvDriver, new MECryptoHelper(), new TorritixSpiDeviceManagement(null)), bvDriver,
                new RegistryKeyFactory());

            var plugin = new MEVerificationPlugin(_fixture.Agent);
            var logic = new MEVerificationLogic(_log, plugin, new DataAggregatorPlugin(_fixture.Agent), server, driver, systemInformation, new WindowsEventLogger(_fixture.EventLogFolder),
                (IPrimaryActionNetworkRetry)plugin.PrimaryAction, new MEVerificationPolicy(), CancellationToken.None, plugin.PluginGuid);
            logic.InitializeCore();
            return logic;
        }
    }
}
