using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Torritix.Scv.Measurement.Wmi {
    /// <summary>
    /// Wmi class to get the list of network adapters.
    /// </summary>
    public class WmiNetworkAdapters : IWmiNetworkAdapters, IDisposable {
        /// <summary>
        /// WMI namespace for searching.
        /// </summary>
        private const string WmiNamespace = @"root\cimv2";

        /// <summary>
        /// WMI class name for searching.
        /// </summary>
        private const string NetworkAdapterWmiClassName = "Win32_NetworkAdapter";

        /// <summary>
        /// English locale
        /// </summary>
        private const string EnglishLocale = @"en-US";

        /// <summary>
        /// Reference object to WMI.
        /// </summary>
        private readonly ManagementObjectSearcher searcher;

        /// <summary>
        /// Flag to track multiple calls to dispose.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="WmiNetworkAdapters"/> class.
        /// </summary>
        public WmiNetworkAdapters() {
            // Requesting en-US keeps localized text in the results independent of the machine's
            // display language.
            ConnectionOptions wmiConnectionOptions = new ConnectionOptions() {
                Locale = WmiNetworkAdapters.EnglishLocale
            };
            var wmiScope = new ManagementScope(WmiNetworkAdapters.WmiNamespace, wmiConnectionOptions);
            var wmiQuery = new ObjectQuery($"SELECT * FROM {WmiNetworkAdapters.NetworkAdapterWmiClassName}");
            // The searcher is built once and reused; WMI is queried only when Get runs, once per
            // GetNetworkAdapters call.
            this.searcher = new ManagementObjectSearcher() {
                Scope = wmiScope,
                Query = wmiQuery
            };
        }


        /// <summary>
        /// Get the <see cref="WmiNetworkAdapterData"/>.
        /// </summary>
        /// <returns><see cref="WmiNetworkAdapterData"/>. Empty if none were found.</returns>
        public IEnumerable<WmiNetworkAdapterData> GetNetworkAdapters() {
            var networkAdapters = new List<WmiNetworkAdapterData>();
            // OfType skips any result that is not a ManagementObject.
            foreach (ManagementObject manObj in this.searcher.Get().OfType<ManagementObject>()) {
                // A property that is missing or not a string becomes null through the as casts, so
                // adapters without a MAC address get a null MacAddress.
                networkAdapters.Add(new WmiNetworkAdapterData() {
                    Name = manObj["Name"] as string,
                    PnpDeviceId = manObj["PNPDeviceID"] as string,
                    MacAddress = manObj["MACAddress"] as string
                });
            }

            return networkAdapters;
        }

        /// <summary>
        /// Dispose of this class.
        /// </summary>
        /// <param name="disposing">Guard on whether we want to Dispose Managed objects.</param>
        protected virtual void Dispose(bool disposing) {
            // Calls after the first do nothing.
            if (!this.disposedValue) {
                if (disposing) {
                    this.searcher.Dispose();
                }
                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose of this class.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
