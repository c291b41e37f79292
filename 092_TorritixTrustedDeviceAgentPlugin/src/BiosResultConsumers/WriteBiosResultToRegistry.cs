/*
 * Stores the BIOS result's server response in a registry value named Result.json under the
 * application's registry path, using the 64-bit registry view. Return codes 0 and 1 store the
 * response text and any other code stores an empty string, so the value reflects only the latest
 * result. The key is obtained through the factory's CreateKey for each result and disposed right
 * after the write.
 */
using System;
using System.Security.AccessControl;
using Microsoft.Win32;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.ProducerConsumer;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers
{
    public class WriteBiosResultToRegistry : Consumer<IResult>
    {
        private static readonly string BiosResultRegistryKeyPath = BiosAppConsts.ApplicationRegistryPath;
        private const string BiosResultRegistryKeyName = "Result.json";
        private readonly IRegistryKeyFactory _registryKeyFactory;

        /// <summary>
        /// The public constructor uses the shared RegistryAccess factory, and the private one keeps
        /// whichever factory it is handed.
        /// </summary>
        public WriteBiosResultToRegistry() : this(RegistryAccess.Factory)
        {

        }

        private WriteBiosResultToRegistry(IRegistryKeyFactory registryKeyFactory)
        {
            _registryKeyFactory = registryKeyFactory;
        }

        protected override void HandleConsume(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }
            
            switch (result.ReturnCode)
            {
                //Success Codes
                case 0:
                case 1:
                    using (IRegistryKey biosResultRegistryKey = _registryKeyFactory.CreateKey(BiosResultRegistryKeyPath, null, RegistryView.Registry64))
                    {
                        // A null ServerResponseData throws here, and nothing in this method
                        // catches it.
                        biosResultRegistryKey.SetValue<string>(BiosResultRegistryKeyName, result.ServerResponseData.ToString());
                    }
                    break;
                default:
                    using (IRegistryKey biosResultRegistryKey = _registryKeyFactory.CreateKey(BiosResultRegistryKeyPath, null, RegistryView.Registry64))
                    {
                        biosResultRegistryKey.SetValue<string>(BiosResultRegistryKeyName, string.Empty);
                    }
                    break;
            }
        }
    }
}
