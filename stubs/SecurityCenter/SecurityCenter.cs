// Stand-in for the Windows Security Center (wscapi's product list, coclass 17072F7B-9ABE-4A74-A261-1EB76B55107A)
// and for WMI's BitLocker volumes (Win32_EncryptableVolume), which the posture collector (032) reads on Windows and
// Mono has neither of. The products and volumes are those of a fixture file: the file SECURITY_CENTER_FIXTURE
// names, else security-center.json beside the plug-in (a made-up device: an anti-virus and a firewall product that
// are on, one protected and one unprotected volume). It is read at every collection. Built into 032, whose COM
// interop interfaces it implements; 032 selects it off Windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Common.Discovery;
using wscapiimp;

namespace SecurityCenter
{
    /// <summary>
    /// The fixture: the products the Security Center lists and the volumes BitLocker can encrypt.
    /// </summary>
    public class SecurityCenterFixture
    {
        public List<SecurityCenterProduct> Products { get; set; } = new List<SecurityCenterProduct>();

        public List<EncryptableVolume> EncryptableVolumes { get; set; } = new List<EncryptableVolume>();

        public static string FixturePath => Environment.GetEnvironmentVariable("SECURITY_CENTER_FIXTURE") is string path && path.Length > 0
            ? path
            : Path.Combine(Path.GetDirectoryName(typeof(SecurityCenterFixture).Assembly.Location) ?? ".", "security-center.json");

        public static SecurityCenterFixture Load() =>
            JsonConvert.DeserializeObject<SecurityCenterFixture>(File.ReadAllText(FixturePath)) ?? new SecurityCenterFixture();
    }

    /// <summary>
    /// A registered security product: the kinds of protection it provides (WSC_SECURITY_PROVIDER flags) and what it
    /// reports.
    /// </summary>
    public class SecurityCenterProduct : IWscProduct
    {
        public SecurityProduct.WscSecurityProviders Provider { get; set; }

        public string ProductName { get; set; }

        public WSC_SECURITY_PRODUCT_STATE ProductState { get; set; }

        public _WSC_SECURITY_SIGNATURE_STATUS SignatureStatus { get; set; }

        // The interface's unused vtable slot; Mono needs a public virtual method of its name to implement it
        public virtual void _VtblGap1_1()
        {
        }

        public string ProductStateTimestamp { get; set; }

        public string ProductGuid { get; set; }
    }

    /// <summary>
    /// A product list of the Security Center: initialized once for the kinds of product it is to list.
    /// </summary>
    public class SecurityCenterProductList : IWSCProductList
    {
        private readonly List<SecurityCenterProduct> _registered;
        private List<SecurityCenterProduct> _products = new List<SecurityCenterProduct>();
        private bool _initialized;

        public SecurityCenterProductList(IEnumerable<SecurityCenterProduct> registered)
        {
            _registered = registered.ToList();
        }

        public void Initialize(uint provider)
        {
            if (_initialized)
            {
                throw new COMException("The product list is already initialized", SecurityProduct.ERROR_ALREADY_INITIALIZED);
            }

            _initialized = true;
            _products = _registered.Where(p => ((uint)p.Provider & provider) != 0).ToList();
        }

        public int Count => _products.Count;

        public IWscProduct this[uint index] => _products[(int)index];
    }

    public class SecurityCenterProductListFactory : IWscProductListFactory
    {
        public IWSCProductList Create(ILogHelper logHelper) => new SecurityCenterProductList(SecurityCenterFixture.Load().Products);
    }

    /// <summary>
    /// The BitLocker volumes of the fixture (ProtectionStatus 1: protected).
    /// </summary>
    public class EncryptableVolumeFactory : IWmiEncryptableVolumeFactory
    {
        public List<EncryptableVolume> Discover() => SecurityCenterFixture.Load().EncryptableVolumes.Select(v => new EncryptableVolume(v)).ToList();
    }
}
