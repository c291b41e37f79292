using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.CSharp;
using Microsoft.Win32;

namespace Security.Tests.Net48.DaldeLixFramework
{
    /// <summary>
    /// A test certificate (openssl) that signs files with osslsigncode, a plug-in folder with a compiled test
    /// plug-in, and the registry keys of a throw-away product, removed again on Dispose.
    /// </summary>
    public sealed class AgentTestbed : IDisposable
    {
        public const string PublisherId = "{2F6C1B7E-4A3D-4E8B-9C21-7D5A0B3E6F11}";
        public const string ReplyEvent = "DaldeLixTest.Reply";

        /// <summary>
        /// The test plug-in: publishes IServiceProvider, records its start and stop, and passes the user process
        /// replies it receives on as an agent event.
        /// </summary>
        private const string PluginSource = @"
using System;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;

[Plugin(""" + PublisherId + @""", ""Test.Publisher"")]
[PublishedInterface(typeof(IServiceProvider))]
public class Publisher : BaseAgentPlugin, IServiceProvider, IReceivesUserProcessRequests
{
    public bool Started;
    public bool Stopped;

    public Publisher(IAgent agent) : base(agent, ""Publisher"") { }

    public object GetService(Type serviceType) { return ""published""; }

    public void OnUserProcessRequestComplete(int request, object parm1)
    {
        Agent.RaiseEvent(""" + ReplyEvent + @""", this, new EventManagerArgs(request + "":"" + parm1));
    }

    protected override void OnPluginStarting() { Started = true; base.OnPluginStarting(); }

    protected override void OnPluginStopping() { Stopped = true; base.OnPluginStopping(); }
}";

        private readonly string root = Path.Combine(Path.GetTempPath(), "daldelix-test-" + Guid.NewGuid().ToString("N"));
        private readonly X509Certificate2 certificate;

        public AgentTestbed()
        {
            Directory.CreateDirectory(PluginFolder);
            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout \"{KeyFile}\" -out \"{CertificateFile}\" -days 2 -subj \"/CN=DaldeLix Test\" -addext extendedKeyUsage=codeSigning");
            certificate = new X509Certificate2(CertificateFile);
            Company = "DaldeLixTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public string PluginFolder => Path.Combine(root, "plugins");

        public string Company { get; }

        public byte[] CertificateHash => certificate.GetCertHash();

        private string KeyFile => Path.Combine(root, "key.pem");

        private string CertificateFile => Path.Combine(root, "cert.pem");

        /// <summary>
        /// Compiles the test plug-in into the plug-in folder, signed when asked.
        /// </summary>
        public string BuildPlugin(bool sign)
        {
            var path = Path.Combine(PluginFolder, "DaldeLix.Plugin.Test.dll");
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var parameters = new CompilerParameters(new[] { "System.dll", Path.Combine(bin, "DaldeLix.Common.dll"), Path.Combine(bin, "DaldeLix.Interfaces.dll") }, path);
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, PluginSource);
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Output.Cast<string>()));
            if (sign)
            {
                Sign(path);
            }

            return path;
        }

        /// <summary>
        /// Signs the file in place (a new file replaces it, so a loaded image of the old one stays valid).
        /// </summary>
        public void Sign(string path)
        {
            var signed = path + ".signed";
            Run("osslsigncode", $"remove-signature -in \"{path}\" -out \"{signed}\"", false);
            var source = File.Exists(signed) ? signed : path;
            var output = path + ".new";
            Run("osslsigncode", $"sign -certs \"{CertificateFile}\" -key \"{KeyFile}\" -in \"{source}\" -out \"{output}\"");
            File.Delete(signed);
            File.Delete(path);
            File.Move(output, path);
        }

        /// <summary>
        /// Makes the test certificate a trusted publisher of this user (the IPC library is checked against them).
        /// </summary>
        public void TrustAsPublisher()
        {
            using (var store = new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
        }

        public void Dispose()
        {
            using (var store = new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(certificate);
            }

            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\" + Company, false);
            Directory.Delete(root, true);
        }

        private static void Run(string file, string args, bool mustSucceed = true)
        {
            using (var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(!mustSucceed || process.ExitCode == 0, file + " " + args + ": " + output);
            }
        }
    }
}
