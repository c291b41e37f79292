namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    using Torritix.TrustedDevice.Sel.Interfaces;
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Encapsulates BcryptRsaKeys
    /// </summary>
    public sealed class BcryptRsaKey : IDriverInterfaceObject, System.IDisposable
    {
        /// <summary>
        /// Overall key
        /// </summary>
        public uint Magic { get; set; }

        /// <summary>
        /// Gets or sets the number of bits in the key.
        /// </summary>
        public uint BitLength { get; set; }

        /// <summary>
        /// Gets or sets the Public Exponent, also known as e
        /// </summary>
        public byte[] PublicExponent { get; set; }

        /// <summary>
        /// Gets or sets the modulus value, also known as n
        /// </summary>
        public byte[] Modulus { get; set; }

        /// <summary>
        /// Gets or sets the Prime, also known as p
        /// </summary>
        public byte[] Prime1 { get; set; }

        /// <summary>
        /// Gets or sets the prime, also known as q
        /// </summary>
        public byte[] Prime2 { get; set; }

        /// <summary>
        /// Gets or sets the CRT for P. D mod (p - 1)
        /// </summary>
        public byte[] Exponent1 { get; set; }

        /// <summary>
        /// Gets or sets the CRT for Q. D mod (q - 1)
        /// </summary>
        public byte[] Exponent2 { get; set; }

        /// <summary>
        /// Gets or sets the modular inverse of q with respect to p, also known as U
        /// </summary>
        public byte[] Coefficient { get; set; }

        /// <summary>
        /// Gets or sets the private exponent, also known as d
        /// </summary>
        public byte[] PrivateExponent { get; set; }

        /// <summary>
        /// Sets the parameters for this object with the given blob
        /// </summary>
        /// <param name="blob">The blob.</param>
        public void SetBlob(byte[] blob)
        {
            // Shorthand for reading a blob that fills the whole array from index 0.
            this.SetBlob(blob, 0, blob.Length);
        }

        /// <summary>
        /// Sets the parameters for this object with the given blob
        /// </summary>
        /// <param name="blob">The blob.</param>
        /// <param name="offset">The start of the blob data</param>
        /// <param name="length">The length of the blob</param>
        public void SetBlob(byte[] blob, int offset, int length)
        {
            // Header layout, all little-endian uint32: magic at 0, bit length at 4, public
            // exponent length at 8, modulus length at 12, then prime1 and prime2 lengths at 16 and
            // 20. Key data starts at byte 24. A magic that matches none of the three branches
            // leaves every key field unchanged.
            this.Magic = BitConverter.ToUInt32(blob, offset);
            this.BitLength = BitConverter.ToUInt32(blob, offset + 4);
            uint publicExponentLength = BitConverter.ToUInt32(blob, offset + 8);
            // The index is relative to offset. Each branch reads the modulus length here and then
            // adds 12, so data reading always begins at byte 24.
            int index = 12;
            if (this.Magic == (uint)CspMagic.Rsa1)
            {
                uint modulusLength = BitConverter.ToUInt32(blob, offset + index);
                // In this layout the prime length fields at 16 and 20 are skipped. They are zero
                // when written by GetBytes.
                index += 12;
                this.PublicExponent = new byte[publicExponentLength];
                Array.Copy(blob, offset + index, this.PublicExponent, 0, publicExponentLength);
                index += (int)publicExponentLength;
                this.Modulus = new byte[modulusLength];
                Array.Copy(blob, offset + index, this.Modulus, 0, modulusLength);
            }
            else if (this.Magic == (uint)CspMagic.Rsa2)
            {
                uint modulusLength = BitConverter.ToUInt32(blob, offset + index);
                uint prime1Length = BitConverter.ToUInt32(blob, offset + index + 4);
                uint prime2Length = BitConverter.ToUInt32(blob, offset + index + 8);
                index += 12;
                this.PublicExponent = new byte[publicExponentLength];
                Array.Copy(blob, offset + index, this.PublicExponent, 0, publicExponentLength);
                index += (int)publicExponentLength;
                this.Modulus = new byte[modulusLength];
                Array.Copy(blob, offset + index, this.Modulus, 0, modulusLength);
                index += (int)modulusLength;
                this.Prime1 = new byte[prime1Length];
                Array.Copy(blob, offset + index, this.Prime1, 0, prime1Length);
                index += (int)prime1Length;
                this.Prime2 = new byte[prime2Length];
                Array.Copy(blob, offset + index, this.Prime2, 0, prime2Length);
            }
            else if (this.Magic == (uint)CspMagic.Rsa3)
            {
                uint modulusLength = BitConverter.ToUInt32(blob, offset + index);
                uint prime1Length = BitConverter.ToUInt32(blob, offset + index + 4);
                uint prime2Length = BitConverter.ToUInt32(blob, offset + index + 8);
                index += 12;
                this.PublicExponent = new byte[publicExponentLength];
                Array.Copy(blob, offset + index, this.PublicExponent, 0, publicExponentLength);
                index += (int)publicExponentLength;
                this.Modulus = new byte[modulusLength];
                Array.Copy(blob, offset + index, this.Modulus, 0, modulusLength);
                index += (int)modulusLength;
                this.Prime1 = new byte[prime1Length];
                Array.Copy(blob, offset + index, this.Prime1, 0, prime1Length);
                index += (int)prime1Length;
                this.Prime2 = new byte[prime2Length];
                Array.Copy(blob, offset + index, this.Prime2, 0, prime2Length);
                index += (int)prime2Length;
                // Exponent1 and Coefficient take prime1's length, Exponent2 takes prime2's, and
                // the private exponent takes the modulus length. GetBytes enforces the same sizes
                // when writing.
                this.Exponent1 = new byte[prime1Length];
                Array.Copy(blob, offset + index, this.Exponent1, 0, prime1Length);
                index += (int)prime1Length;
                this.Exponent2 = new byte[prime2Length];
                Array.Copy(blob, offset + index, this.Exponent2, 0, prime2Length);
                index += (int)prime2Length;
                this.Coefficient = new byte[prime1Length];
                Array.Copy(blob, offset + index, this.Coefficient, 0, prime1Length);
                index += (int)prime1Length;
                // This is the last field, so the index is not advanced past it.
                this.PrivateExponent = new byte[modulusLength];
                Array.Copy(blob, offset + index, this.PrivateExponent, 0, modulusLength);
            }
        }

        /// <summary>
        /// Gets the public key.
        /// </summary>
        /// <returns>This object but with only public information</returns>
        public BcryptRsaKey GetPublic()
        {
            // The arrays are assigned by reference, not copied, so this object and the result
            // share the same Modulus and PublicExponent.
            return new BcryptRsaKey()
            {
                Magic = (uint)CspMagic.Rsa1,
                BitLength = this.BitLength,
                Modulus = this.Modulus,
                PublicExponent = this.PublicExponent,
            };
        }

        /// <summary>
        /// Gets the private key.
        /// </summary>
        /// <returns>This object but with all information (public and private)</returns>
        public BcryptRsaKey GetPrivate()
        {
            // Only the fields up to Prime2 are carried over. The CRT exponents, coefficient and
            // private exponent are left null.
            return new BcryptRsaKey
            {
                Magic = (uint)CspMagic.Rsa2,
                BitLength = this.BitLength,
                Modulus = this.Modulus,
                PublicExponent = this.PublicExponent,
                Prime1 = this.Prime1,
                Prime2 = this.Prime2,
            };
        }

        /// <summary>
        /// Gets the RSA parameters.
        /// </summary>
        public RSAParameters RSAParameters
        {
            get
            {
                // Fields that are null here are passed to RSAParameters as null. A public-only key
                // therefore yields parameters with no private part.
                return new RSAParameters()
                {
                    D = this.PrivateExponent,
                    DP = this.Exponent1,
                    DQ = this.Exponent2,
                    Exponent = this.PublicExponent,
                    InverseQ = this.Coefficient,
                    Modulus = this.Modulus,
                    P = this.Prime1,
                    Q = this.Prime2,
                };
            }
        }

        /// <summary>
        /// Encrypts the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="padding">The padding.</param>
        /// <returns>Encrypted data</returns>
        public byte[] Encrypt(byte[] data, RSAEncryptionPadding padding)
        {
            byte[] encryptedData = null;
            using (RSA rsa = new RSACryptoServiceProvider())
            {
                // Only the public fields are imported for encryption. The public view shares this key's
                // arrays, so it is not disposed (that would wipe this key).
                var k = this.GetPublic();
                rsa.ImportParameters(k.RSAParameters);
                encryptedData = rsa.Encrypt(data, padding);
            }

            return encryptedData;
        }

        /// <summary>
        /// Decrypts the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="padding">The padding.</param>
        /// <returns>Decrupted data</returns>
        public byte[] Decrypt(byte[] data, RSAEncryptionPadding padding)
        {
            byte[] decryptedData = null;
            using (RSA rsa = new RSACryptoServiceProvider())
            {
                // All parameters are imported, so the private fields must be populated.
                rsa.ImportParameters(this.RSAParameters);
                decryptedData = rsa.Decrypt(data, padding);
            }

            return decryptedData;
        }

        /// <summary>
        /// Signs the hash.
        /// </summary>
        /// <param name="hash">The hash.</param>
        /// <param name="hashAlg">The hash algorithm.</param>
        /// <param name="padding">The padding.</param>
        /// <returns>Signed Hash</returns>
        /// <exception cref="System.InvalidProgramException">Data length must be less than modulus length</exception>
        public byte[] SignHash(byte[] hash, HashAlgorithmName hashAlg, RSASignaturePadding padding)
        {
            byte[] signedHash = null;
            // The hash must be strictly shorter than the modulus in bytes. For example, a 2048-bit
            // key has a 256-byte modulus and accepts up to a 255-byte hash.
            if (hash.Length >= this.Modulus.Length)
            {
                throw new InvalidProgramException("Data length must be less than modulus length");
            }

            using (RSA rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(this.RSAParameters);
                signedHash = rsa.SignHash(hash, hashAlg, padding);
            }

            return signedHash;
        }

        /// <summary>
        /// Verifies the hash.
        /// </summary>
        /// <param name="hash">The hash.</param>
        /// <param name="signature">The signature.</param>
        /// <param name="hashAlg">The hash algorithm.</param>
        /// <param name="padding">The padding.</param>
        /// <returns>True if hash is valid</returns>
        public bool VerifyHash(byte[] hash, byte[] signature, HashAlgorithmName hashAlg, RSASignaturePadding padding)
        {

            bool isValid = false;
            // This is the same length rule as SignHash, checked before any import.
            if (hash.Length >= this.Modulus.Length)
            {
                throw new InvalidProgramException("Data length must be less than modulus length");
            }

            using (RSA rsa = new RSACryptoServiceProvider())
            {
                // Verification needs only the public fields. The public view shares this key's arrays, so
                // it is not disposed (that would wipe this key).
                var k = this.GetPublic();
                rsa.ImportParameters(k.RSAParameters);
                isValid = rsa.VerifyHash(hash, signature, hashAlg, padding);
            }

            return isValid;
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <returns>Byte blob of information for driver</returns>
        public byte[] GetBytes()
        {
            byte[] blob = null;
            if (this.Magic == (uint)CspMagic.Rsa1)
            {
                // public key
                blob = new byte[24 + this.PublicExponent.Length + this.Modulus.Length];

                BitConverter.GetBytes(this.Magic).CopyTo(blob, 0);
                BitConverter.GetBytes(this.BitLength).CopyTo(blob, 4);
                BitConverter.GetBytes((uint)this.PublicExponent.Length).CopyTo(blob, 8);
                BitConverter.GetBytes((uint)this.Modulus.Length).CopyTo(blob, 12);
                BitConverter.GetBytes(0).CopyTo(blob, 16);
                BitConverter.GetBytes(0).CopyTo(blob, 20);

                Array.Copy(this.PublicExponent, 0, blob, 24, this.PublicExponent.Length);
                Array.Copy(this.Modulus, 0, blob, 24 + this.PublicExponent.Length, this.Modulus.Length);
            }
            else if (this.Magic == (uint)CspMagic.Rsa2)
            {
                // private key
                blob = new byte[24 + this.PublicExponent.Length + this.Modulus.Length + this.Prime1.Length + this.Prime2.Length];

                BitConverter.GetBytes(this.Magic).CopyTo(blob, 0);
                BitConverter.GetBytes(this.BitLength).CopyTo(blob, 4);
                BitConverter.GetBytes((uint)this.PublicExponent.Length).CopyTo(blob, 8);
                BitConverter.GetBytes((uint)this.Modulus.Length).CopyTo(blob, 12);
                BitConverter.GetBytes((uint)this.Prime1.Length).CopyTo(blob, 16);
                BitConverter.GetBytes((uint)this.Prime2.Length).CopyTo(blob, 20);

                int index = 24;
                Array.Copy(this.PublicExponent, 0, blob, index, this.PublicExponent.Length);
                index += this.PublicExponent.Length;
                Array.Copy(this.Modulus, 0, blob, index, this.Modulus.Length);
                index += this.Modulus.Length;
                Array.Copy(this.Prime1, 0, blob, index, this.Prime1.Length);
                index += this.Prime1.Length;
                Array.Copy(this.Prime2, 0, blob, index, this.Prime2.Length);
            }
            else if (this.Magic == (uint)CspMagic.Rsa3)
            {
                // Modulus and private exponent count twice, prime1, exponent1 and coefficient
                // count three times, and prime2 and exponent2 count twice. For a 2048-bit key with
                // a 3-byte exponent and 128-byte primes: 24 + 3 + 512 + 384 + 256 = 1179.
                blob = new byte[24 + this.PublicExponent.Length + (2 * this.Modulus.Length) + (3 * this.Prime1.Length) + (2 * this.Prime2.Length)];

                BitConverter.GetBytes(this.Magic).CopyTo(blob, 0);
                BitConverter.GetBytes(this.BitLength).CopyTo(blob, 4);
                BitConverter.GetBytes((uint)this.PublicExponent.Length).CopyTo(blob, 8);
                BitConverter.GetBytes((uint)this.Modulus.Length).CopyTo(blob, 12);
                BitConverter.GetBytes((uint)this.Prime1.Length).CopyTo(blob, 16);
                BitConverter.GetBytes((uint)this.Prime2.Length).CopyTo(blob, 20);

                // These checks run before any data is copied, because the buffer size above and
                // the copy lengths below assume these field sizes.
                if (this.Modulus.Length != this.PrivateExponent.Length)
                {
                    throw new System.InvalidOperationException("Private exponent length is invalid");
                }

                if (this.Exponent1.Length != this.Prime1.Length)
                {
                    throw new System.InvalidOperationException("Exponent1 length is invalid");
                }

                if (this.Exponent2.Length != this.Prime2.Length)
                {
                    throw new System.InvalidOperationException("Exponent2 length is invalid");
                }

                if (this.Coefficient.Length != this.Prime1.Length)
                {
                    throw new System.InvalidOperationException("Coefficient length is invalid");
                }

                int index = 24;
                Array.Copy(this.PublicExponent, 0, blob, index, this.PublicExponent.Length);
                index += this.PublicExponent.Length;
                Array.Copy(this.Modulus, 0, blob, index, this.Modulus.Length);
                index += this.Modulus.Length;
                Array.Copy(this.Prime1, 0, blob, index, this.Prime1.Length);
                index += this.Prime1.Length;
                Array.Copy(this.Prime2, 0, blob, index, this.Prime2.Length);
                index += this.Prime2.Length;
                // The copy lengths come from the matching prime or modulus, and the checks above
                // guarantee they are equal.
                Array.Copy(this.Exponent1, 0, blob, index, this.Prime1.Length);
                index += this.Prime1.Length;
                Array.Copy(this.Exponent2, 0, blob, index, this.Prime2.Length);
                index += this.Prime2.Length;
                Array.Copy(this.Coefficient, 0, blob, index, this.Prime1.Length);
                index += this.Prime1.Length;
                Array.Copy(this.PrivateExponent, 0, blob, index, this.Modulus.Length);
            }

            // An unknown magic returns null.
            return blob;
        }

        /// <summary>
        /// Gets the bytes length.
        /// </summary>
        /// <returns>Length of object if captured as a byte blob</returns>
        public int GetBytesLength()
        {
            // This must stay in step with the sizes GetBytes allocates for each magic.
            if (this.Magic == (uint)CspMagic.Rsa1)
            {
                return 24 + this.PublicExponent.Length + this.Modulus.Length;
            }
            else if (this.Magic == (uint)CspMagic.Rsa2)
            {
                return 24 + this.PublicExponent.Length + this.Modulus.Length + this.Prime1.Length + this.Prime2.Length;
            }
            else if (this.Magic == (uint)CspMagic.Rsa3)
            {
                return 24 + this.PublicExponent.Length + (2 * this.Modulus.Length) + (3 * this.Prime1.Length) + (2 * this.Prime2.Length);
            }

            // Zero means the magic is not recognised, which matches GetBytes returning null.
            return 0;
        }

        /// <summary>
        /// Zero out the key material byte arrays
        /// </summary>
        public void Dispose()
        {
            // PublicExponent is not wiped. Arrays shared with other instances through GetPublic or
            // GetPrivate are zeroed for all of them.
            ZeroOutArray(this.Modulus);
            ZeroOutArray(this.Prime1);
            ZeroOutArray(this.Prime2);
            ZeroOutArray(this.Exponent1);
            ZeroOutArray(this.Exponent2);
            ZeroOutArray(this.Coefficient);
            ZeroOutArray(this.PrivateExponent);
        }

        /// <summary>
        /// Zeroes the out array.
        /// </summary>
        /// <param name="source">The source.</param>
        private static void ZeroOutArray(byte[] source)
        {
            // Fields that were never set are skipped.
            if (source == null)
            {
                return;
            }

            for (int i = 0; i < source.Length; i++)
            {
                source[i] = 0x00;
            }
        }
    }
}
