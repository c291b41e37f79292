using System.Net.Http;
using Authentication.Client;
using CloudServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Security.Tests.Clients
{
    /// <summary>
    /// The cloud-services stand-in (stubs/CloudServices), started in-process on a free loopback port with its
    /// appsettings.json, plus a firmware feed of two versions of one file.
    /// </summary>
    public sealed class CloudServicesFixture : IAsyncLifetime
    {
        public const string MandantToken = "MANDANT-DEMO";

        public WebApplication Host { get; private set; }

        public string BaseUrl { get; private set; }

        public Uri BaseUri => new(BaseUrl);

        public HttpClient Http { get; } = new();

        public string FirmwareFile { get; } = Path.GetTempFileName();

        public async Task InitializeAsync()
        {
            await File.WriteAllBytesAsync(FirmwareFile, [1, 2, 3]);
            Host = CloudServicesHost.Build(
            [
                "--Port=0", "--Logging:LogLevel:Default=None",
                "--Firmware:0:Feed=Stable", "--Firmware:0:TargetPlatform=arm64", "--Firmware:0:Version=1.10.0", $"--Firmware:0:File={FirmwareFile}",
                "--Firmware:1:Feed=Stable", "--Firmware:1:TargetPlatform=arm64", "--Firmware:1:Version=1.9.0", $"--Firmware:1:File={FirmwareFile}"
            ]);
            await Host.StartAsync();
            BaseUrl = Host.BaseAddress();
        }

        public T State<T>() => Host.Services.GetRequiredService<T>();

        /// <summary>A user's JWT as the sign-in hands it out: the logon page's transfer token, exchanged by the client.</summary>
        public string SignInUser()
        {
            var transferToken = Http.GetStringAsync(BaseUrl + "Logon").GetAwaiter().GetResult();
            return new AuthenticationClient(BaseUri, Http).GetJWTTokenV2(transferToken);
        }

        public async Task DisposeAsync()
        {
            await Host.StopAsync();
            await Host.DisposeAsync();
            Http.Dispose();
            File.Delete(FirmwareFile);
        }
    }
}
