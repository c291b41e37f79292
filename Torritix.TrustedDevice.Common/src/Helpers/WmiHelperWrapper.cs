/*
 * Runs WMI queries of the form SELECT * FROM class in a namespace, on the local machine or a
 * remote one. It keeps the last query's searcher and results until the next query or Dispose.
 * ConnectAndQueryObjects is the entry point: it disposes the previous results, connects, queries
 * and stores the results in Collection, which GetServiceTag then reads. WmiObjectCollection wraps
 * the ManagementObjectCollection so callers enumerate typed ManagementBaseObject items and can
 * dispose them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common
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
            // A null or empty machine name means the local machine, written as "." in the scope
            // path.
            _machineName = string.IsNullOrEmpty(machineName) ? "." : machineName;
        }

        public WmiObjectCollection Collection { get; private set; }

        public string ClassName { get; private set; }

        public int ObjectCount => Collection?.Count ?? 0;

        public int ConnectAndQueryObjects(string wmiNamespace, string className, bool throwOnError)
        {
            // Set before the try, so ClassName names the last query even when that query failed.
            ClassName = className;
            try
            {
                // The previous results and searcher are disposed first, so objects taken from an
                // earlier Collection must not be used after a new query.
                Collection?.Dispose();
                _searcher?.Dispose();
                // Without a user name no ConnectionOptions are passed, so the connection runs
                // under the current process's credentials.
                var options = string.IsNullOrEmpty(_userName) ? null : new ConnectionOptions { Username = _userName, Password = _password };
                // Example: machine "." and namespace root\cimv2 give the path \\.\root\cimv2.
                var scope = new ManagementScope($@"\\{_machineName}\{wmiNamespace}", options);
                scope.Connect();
                _searcher = new ManagementObjectSearcher(scope, new ObjectQuery($"SELECT * FROM {className}"));
                Collection = new WmiObjectCollection(_searcher.Get());
                return Collection.Count;
            }
            catch (Exception) when (!throwOnError)
            {
                // With throwOnError false, any failure is reported as zero objects and Collection
                // becomes null, which ObjectCount turns into 0.
                Collection = null;
                return 0;
            }
        }

        public string GetProp(ManagementBaseObject managementObject, string propertyName)
        {
            // A null object or a null property value gives null.
            return managementObject?[propertyName]?.ToString();
        }

        public string GetServiceTag()
        {
            if (ConnectAndQueryObjects(@"root\cimv2", "Win32_BIOS", false) == 0)
            {
                return null;
            }

            // Returns the SerialNumber of the first BIOS object only; query failures are
            // suppressed and give null.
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

    /// <summary>
    /// The objects a WMI query found. Enumerated as ManagementBaseObject (typed, so callers may hold the enumerator
    /// as IEnumerator&lt;ManagementBaseObject&gt;), with Reset going back to the first object.
    /// </summary>
    public sealed class WmiObjectCollection : IEnumerable<ManagementBaseObject>, IDisposable
    {
        private readonly ManagementObjectCollection _collection;

        public WmiObjectCollection(ManagementObjectCollection collection)
        {
            _collection = collection ?? throw new ArgumentNullException(nameof(collection));
        }

        public int Count => _collection.Count;

        public IEnumerator<ManagementBaseObject> GetEnumerator() => new Enumerator(_collection.GetEnumerator());

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() => _collection.Dispose();

        private sealed class Enumerator : IEnumerator<ManagementBaseObject>
        {
            private readonly ManagementObjectCollection.ManagementObjectEnumerator _inner;

            public Enumerator(ManagementObjectCollection.ManagementObjectEnumerator inner)
            {
                _inner = inner;
            }

            public ManagementBaseObject Current => _inner.Current;

            object IEnumerator.Current => Current;

            public bool MoveNext() => _inner.MoveNext();

            public void Reset() => _inner.Reset();

            public void Dispose() => _inner.Dispose();
        }
    }
}
