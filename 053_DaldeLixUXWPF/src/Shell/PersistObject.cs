namespace DaldeLix.UX.WPF
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// Values the console keeps in the registry with a keyed hash of the machine, so that a value copied from
    /// another machine or changed by hand is not trusted.
    /// </summary>
    public interface IPersistObject
    {
        void Save(RegistryKey key, string name, string value);

        /// <summary>
        /// The value saved under the name, or null when there is none or its hash does not match.
        /// </summary>
        string Load(RegistryKey key, string name);
    }

    internal sealed class PersistObject : IPersistObject
    {
        private const string HashSuffix = ".Hash";
        private readonly byte[] key;
        private readonly HashAlgorithmName hashAlgorithm;

        public PersistObject(string machineGuid, HashAlgorithmName hashAlgorithm)
        {
            key = Encoding.UTF8.GetBytes(machineGuid ?? string.Empty);
            this.hashAlgorithm = hashAlgorithm;
        }

        public void Save(RegistryKey registryKey, string name, string value)
        {
            registryKey.SetValue(name, value ?? string.Empty);
            registryKey.SetValue(name + HashSuffix, Hash(name, value ?? string.Empty));
        }

        public string Load(RegistryKey registryKey, string name)
        {
            var value = registryKey?.GetValue(name) as string;
            var hash = registryKey?.GetValue(name + HashSuffix) as string;
            return value != null && hash == Hash(name, value) ? value : null;
        }

        private string Hash(string name, string value)
        {
            HMAC hmac = hashAlgorithm == HashAlgorithmName.SHA512 ? new HMACSHA512(key) : hashAlgorithm == HashAlgorithmName.SHA384 ? new HMACSHA384(key) : (HMAC)new HMACSHA256(key);
            using (hmac)
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(name + "\n" + value)));
            }
        }
    }
}
