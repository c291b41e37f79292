using System;
using System.Management;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// WMI queries (System.Management) on the local machine or, with a user and password, a remote one.
    /// </summary>
    public class WmiHelperWrapper : IWmiHelperWrapper
    {
        private readonly string _userName;
        private readonly string _password;
        private readonly string _machineName;
        private ManagementObjectSearcher _searcher;

        public WmiHelperWrapper() : this(null, null, ".")
        {
        }

        public WmiHelperWrapper(string userName, string password, string machineName)
        {
            _userName = userName;
            _password = password;
            _machineName = string.IsNullOrEmpty(machineName) ? "." : machineName;
        }

        public ManagementObjectCollection Collection { get; private set; }

        public int ConnectAndQueryObjects(string wmiNamespace, string className, bool throwOnError)
        {
            try
            {
                Collection?.Dispose();
                _searcher?.Dispose();
                var options = string.IsNullOrEmpty(_userName) ? null : new ConnectionOptions { Username = _userName, Password = _password };
                var scope = new ManagementScope($@"\\{_machineName}\{wmiNamespace}", options);
                scope.Connect();
                _searcher = new ManagementObjectSearcher(scope, new ObjectQuery($"SELECT * FROM {className}"));
                Collection = _searcher.Get();
                return Collection.Count;
            }
            catch (Exception) when (!throwOnError)
            {
                Collection = null;
                return 0;
            }
        }

        public string GetProp(ManagementBaseObject managementObject, string propertyName)
        {
            return managementObject?[propertyName]?.ToString();
        }

        public string GetServiceTag()
        {
            if (ConnectAndQueryObjects(@"root\cimv2", "Win32_BIOS", false) == 0)
            {
                return null;
            }

            foreach (var bios in Collection)
            {
                return GetProp(bios, "SerialNumber");
            }

            return null;
        }

        public void Dispose()
        {
            Collection?.Dispose();
            _searcher?.Dispose();
        }
    }
}
