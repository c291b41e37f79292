using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using DaldeLix.Common;

namespace Security.Tests.ModelManagement;

/// <summary>
/// The sub-agents' trust check of a plug-in file on .NET, where the WinTrust stand-in reads the
/// Authenticode signature itself: a DLL signed (osslsigncode) by a listed certificate is trusted,
/// the unsigned DLL and the signed one changed after signing are not.
/// </summary>
public class PluginTrustTests
{
    [Fact]
    public void ASignedPluginIsTrustedUnlessUnsignedOrChanged()
    {
        var folder = Directory.CreateTempSubdirectory("plugin-trust").FullName;
        try
        {
            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout {folder}/key.pem -out {folder}/cert.pem -days 2 -subj /CN=Test -addext extendedKeyUsage=codeSigning");
            var unsigned = Path.Combine(AppContext.BaseDirectory, "Torritix.ModelManagement.Framework.ORTCpuRuntimeProvider.dll");
            var signed = Path.Combine(folder, "plugin.dll");
            Run("osslsigncode", $"sign -certs {folder}/cert.pem -key {folder}/key.pem -in {unsigned} -out {signed}");
            var manager = new PluginManager([X509CertificateLoader.LoadCertificateFromFile($"{folder}/cert.pem").GetCertHash()], PluginValidationSchema.TorritixLoadedPlugin);

            Assert.True(manager.IsAssemblySignedAndTrusted(signed, false));
            Assert.False(manager.IsAssemblySignedAndTrusted(unsigned, false));
            var bytes = File.ReadAllBytes(signed);
            bytes[0x600] ^= 0xFF;
            File.WriteAllBytes(signed, bytes);
            Assert.False(manager.IsAssemblySignedAndTrusted(signed, false));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    private static void Run(string file, string arguments)
    {
        using var process = Process.Start(new ProcessStartInfo(file, arguments) { RedirectStandardOutput = true, RedirectStandardError = true });
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
    }
}
