using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using DaldeLix.Common;
using DaldeLix.Common.Services;
using Torritix.TrustedDevice.Common.PathIntegrityControl;

namespace Torritix.TrustedDevice.Service
{
    /// <summary>
    /// Start of the trusted-device agent: as a service (ServiceBase.Run; mono-service on Linux), or in the
    /// foreground with the argument "console". The configuration is AgentConfig.xml beside the program (root
    /// "Config": the trusted plug-in signing certificates, plug-in wildcards...).
    /// </summary>
    internal static class Program
    {
        private const string ConfigFileName = "AgentConfig.xml";

        private static void Main(string[] args)
        {
            var service = new TorritixSecurityPlatformService(LoadConfig(), new PathIntegrityImplementation(null));
            if (args.Any(a => string.Equals(a, "console", StringComparison.OrdinalIgnoreCase)))
            {
                service.RunConsole();
            }
            else
            {
                ServiceBase.Run(service);
            }
        }

        private static AgentConfigWindows LoadConfig()
        {
            var path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ConfigFileName);
            var config = (AgentConfigWindows)XmlHelper.DeserializeObject(typeof(AgentConfigWindows), File.ReadAllText(path), null, true);
            config.ServiceName = "TorritixTrustedDevice";
            return config;
        }
    }
}
