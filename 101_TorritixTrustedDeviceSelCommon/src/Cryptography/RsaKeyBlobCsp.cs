namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    using Torritix.TrustedDevice.Sel.Interfaces;
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Encapsulates Rsa public key blob used by Windows for storing RSA keys.
    /// </summary>
    public class RsaKeyBlobCsp : IDriverInterfaceObject
    {
        /// <summary>
        /// Overall header blob
        /// </summary>
        public PublicKeyBlobCsp KeyBlob { get; set; } = new PublicKeyBlobCsp(CspBlobType.PublicKeyBlob, 4, CspAlgId.RsaKeyX);

        /// <summary>
        /// Actual key data
        /// </summary>
        public BcryptRsaKey RsaKey { get; set; } = new BcryptRsaKey();

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyBlobCsp"/> class.
        /// </summary>
        public RsaKeyBlobCsp(byte[] blob)
        {
            // A blob that begins with the ASCII bytes "RSA" is taken as a bare key. Otherwise an
            // 8-byte header is assumed and skipped. Blobs shorter than 3 bytes throw.
            if (blob[0] == 'R' && blob[1] == 'S' && blob[2] == 'A')
            {
                this.RsaKey.SetBlob(blob, 0, blob.Length);
            }
            else
            {
                this.RsaKey.SetBlob(blob, 8, blob.Length - 8);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyBlobCsp"/> class.
        /// </summary>
        /// <param name="parms">The parms.</param>
        /// <param name="bitLength">The bit length.</param>
        public RsaKeyBlobCsp(RSAParameters parms, int bitLength)
        {
            // The magic is chosen from which parameters are present, and GetBytes later writes
            // only the fields that this magic covers.
            this.RsaKey.Magic = GetRSAKey(parms);
            this.RsaKey.BitLength = (uint)bitLength;
            this.RsaKey.Coefficient = parms.InverseQ;
            this.RsaKey.Exponent1 = parms.DP;
            this.RsaKey.Exponent2 = parms.DQ;
            this.RsaKey.Modulus = parms.Modulus;
            this.RsaKey.Prime1 = parms.P;
            this.RsaKey.Prime2 = parms.Q;
            this.RsaKey.PrivateExponent = parms.D;
            this.RsaKey.PublicExponent = parms.Exponent;
        }

        /// <summary>
        /// Gets the RSA key Magic number the parameters.
        /// </summary>
        /// <param name="parms">The parameters.</param>
        /// <returns>Cipher number for RSA1, RSA2, RSA3. See CspMagic</returns>
        private static uint GetRSAKey(RSAParameters parms)
        {
            // The presence of DP selects the full private layout, P alone selects the short
            // private layout, and anything else is public only. Empty arrays count as absent.
            if (parms.DP != null && parms.DP.Length > 0)
            {
                return (uint)CspMagic.Rsa3;
            }
            else if (parms.P != null && parms.P.Length > 0)
            {
                return (uint)CspMagic.Rsa2;
            }

            return (uint)CspMagic.Rsa1;
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            // The header comes first and the key data follows straight after it. Both lengths must
            // agree with what GetBytes writes.
            byte[] blob = new byte[this.KeyBlob.GetBytesLength() + this.RsaKey.GetBytesLength()];

            Array.Copy(this.KeyBlob.GetBytes(), 0, blob, 0, this.KeyBlob.GetBytesLength());
            Array.Copy(this.RsaKey.GetBytes(), 0, blob, this.KeyBlob.GetBytesLength(), this.RsaKey.GetBytesLength());

            return blob;
        }

        /// <summary>
        /// Gets the length of the bytes.
        /// </summary>
        public int GetBytesLength()
        {
            return this.KeyBlob.GetBytesLength() + this.RsaKey.GetBytesLength();
        }
    }
}
