namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.SelCrypt.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;

    /// <summary>
    /// Encapsulates a base RSA key
    /// </summary>
    public class RsaSigningKey : ISigningKey
    {
        /// <summary>
        /// Number of bits to use in the RSA creation
        /// </summary>
        private readonly int _bits;

        /// <summary>
        /// Full public and private keys
        /// </summary>
        private BcryptRsaKey _fullKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaSigningKey"/> class and creates a new key.
        /// </summary>
        /// <param name="bits">The bits.</param>
        public RsaSigningKey(int bits = 4096)
        {
            // No key exists until Create or Open is called, so PublicKey and PrivateKey return
            // null until then.
            this._bits = bits;
        }

        /// <summary>
        /// Gets the public portion of this key.
        /// </summary>
        /// <value>
        /// The public key.
        /// </value>
        public BcryptRsaKey PublicKey
        {
            get
            {
                // Each access builds a new object that shares arrays with the full key.
                return this._fullKey?.GetPublic();
            }
        }

        /// <summary>
        /// Gets the private key.
        /// </summary>
        /// <value>
        /// The private key.
        /// </value>
        public BcryptRsaKey PrivateKey
        {
            get
            {
                return this._fullKey?.GetPrivate();
            }
        }

        /// <summary>
        /// Creates a new key.
        /// </summary>
        public void Create()
        {
            // The key is generated at the configured size and exported with its private
            // parameters, which gives an Rsa3 key.
            using (var rsa = new RSACryptoServiceProvider(this._bits))
            {
                RsaKeyBlobCsp csp = new RsaKeyBlobCsp(rsa.ExportParameters(true), this._bits);
                // Only the key part is kept. The blob wrapper is dropped.
                this._fullKey = csp.RsaKey;
            }
        }

        /// <summary>
        /// Creates this key if it does not already exist within the secure storage, or loads from the secure storage.
        /// </summary>
        /// <param name="storage">The secure storage object.</param>
        /// <param name="name">The secure storage key name.</param>
        public void Create(ISecureStorage storage, string name)
        {
            byte[] blob = null;
            // Failures from storage are passed to the caller; only a missing entry leads to a new
            // key being generated and saved over that name.
            try
            {
                blob = storage.RetrieveData(name);
            }
            catch (KeyNotFoundException)
            {
            }

            // New key
            if (blob == null)
            {
                using (var rsa = new RSACryptoServiceProvider(this._bits))
                {
                    RsaKeyBlobCsp csp = new RsaKeyBlobCsp(rsa.ExportParameters(true), this._bits);
                    this._fullKey = csp.RsaKey;
                    // The saved blob has no 8-byte header, and the load path below reads it back
                    // with SetBlob at offset 0.
                    storage.SaveData(name, this._fullKey.GetBytes());
                }
            }

            // Load key
            else
            {
                this._fullKey = new BcryptRsaKey();
                // No length or magic check is made here. An unrecognised magic leaves the key
                // empty.
                this._fullKey.SetBlob(blob);
            }
        }

        /// <summary>
        /// Opens the specified storage.
        /// </summary>
        /// <param name="storage">The storage.</param>
        /// <param name="name">The name.</param>
        public void Open(ISecureStorage storage, string name)
        {
            // If storage returns null, any key already held is kept. Exceptions from storage are
            // not caught here.
            byte[] blob = storage.RetrieveData(name);
            if (blob != null)
            {
                this._fullKey = new BcryptRsaKey();
                this._fullKey.SetBlob(blob);
            }
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            // This throws if no key has been created or opened.
            return this._fullKey.GetBytes();
        }

        #region IDisposable Support
        /// <summary>
        /// To detect redundant calls
        /// </summary>
        private bool _disposedValue = false;

        /// <summary>
        /// Disposes object and zeroes its key material.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposedValue)
            {
                if (disposing)
                {
                    // The full key is wiped first.
                    this._fullKey?.Dispose();

                    // These properties build new objects on each call. Disposing them zeroes the
                    // arrays they share with the full key.
                    this.PublicKey?.Dispose();

                    this.PrivateKey?.Dispose();
                }

                // The flag is set even when disposing is false, so a later Dispose(true) does
                // nothing.
                this._disposedValue = true;
            }
        }

        /// <summary>
        /// Disposes object and zeroes its key material.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
