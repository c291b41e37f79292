using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.SelCrypt
{
    /// <summary>
    /// Class that contains the encrypted version of a byte array and the salt used to encrypt or decrypt the data.
    /// </summary>
    [Serializable]
    public class SecureStorageRecord
    {
        /// <summary>
        /// Salt
        /// </summary>
        private readonly byte[] _salt;

        /// <summary>
        /// Encrypted data
        /// </summary>
        private readonly byte[] _data;

        /// <summary>
        /// Gets the salt.
        /// </summary>
        public List<byte> Salt
        {
            get
            {
                // Returns a fresh copy each call, so callers cannot change the stored salt.
                return new List<byte>(_salt);
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        public List<byte> Data
        {
            get
            {
                // Returns a fresh copy each call, so callers cannot change the stored encrypted
                // bytes.
                return new List<byte>(_data);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStorageRecord"/> class.
        /// </summary>
        /// <exception cref="ArgumentNullException">When <paramref name="salt"/> is null</exception>
        /// <param name="salt">Salt as a byte array.</param>
        /// <exception cref="ArgumentNullException">When <paramref name="data"/> is null</exception>
        /// <param name="data">Encrypted data as byte array.</param>
        public SecureStorageRecord(byte[] salt, byte[] data)
        {
            if (salt == null)
            {
                throw new ArgumentNullException(nameof(salt));
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // Copies both arrays so later changes to the caller's arrays do not reach this record.
            _salt = new byte[salt.Length];
            _data = new byte[data.Length];
            Array.Copy(salt, _salt, salt.Length);
            Array.Copy(data, _data, data.Length);
        }

        /// <summary>
        /// Deserializes a byte array into a record.
        /// </summary>
        /// <exception cref="ArgumentNullException">When <paramref name="rec"/> is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">When <paramref name="rec"/> too small or contains corrupt data</exception>
        /// <param name="rec">Secure storage record in byte array.</param>
        /// <returns>SecureStorageRecord object created from byte array.</returns>
        public static SecureStorageRecord Read(byte[] rec)
        {
            if (rec == null)
            {
                throw new ArgumentNullException(nameof(rec));
            }

            // The header holds two 32-bit lengths, salt then data, so 8 bytes is the minimum; an
            // empty salt and data gives exactly 8.
            if (rec.Length < 2 * sizeof (Int32))
            {
                throw new ArgumentOutOfRangeException(nameof(rec), "byte array is too small to have a record");
            }
            // Little-endian: bytes 10 00 00 00 give a salt size of 16. A top byte of 0x80 or more
            // makes the size negative, and allocating the array then throws.
            int saltSize = rec[0] +
                           (rec[1] << 8) +
                           (rec[2] << 16) +
                           (rec[3] << 24);
            int dataSize = rec[4] +
                           (rec[5] << 8) +
                           (rec[6] << 16) +
                           (rec[7] << 24);
            // The arrays are allocated from the header before the total length is checked, so a
            // bad header can request a large allocation first.
            var record = new SecureStorageRecord(new byte[saltSize], new byte[dataSize]);
            // The record must be exactly header plus salt plus data; trailing or missing bytes are
            // rejected. Example: 16-byte salt and 32-byte data need 56 bytes.
            if (rec.Length != 2 * sizeof (Int32) + record._salt.Length + record._data.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(rec), "byte array is corrupt");
            }
            // The salt starts right after the 8-byte header and the data follows the salt.
            Array.Copy(rec, 2 * sizeof (Int32), record._salt, 0, record._salt.Length);
            Array.Copy(rec, 2 * sizeof (Int32) + record._salt.Length, record._data, 0, record._data.Length);
            return record;
        }

        /// <summary>
        /// Serializes the record to a byte array.
        /// </summary>
        /// <returns>The serialized record as a byte array.</returns>
        public byte[] GetBytes()
        {
            // The layout matches Read: salt length, data length, each as 4 little-endian bytes,
            // then salt, then data.
            var rec = new byte[2 * sizeof (Int32) + _salt.Length + _data.Length];
            rec[0] = (byte) (_salt.Length & 0xff);
            rec[1] = (byte) (_salt.Length >> 8 & 0xff);
            rec[2] = (byte) (_salt.Length >> 16 & 0xff);
            rec[3] = (byte) (_salt.Length >> 24 & 0xff);
            rec[4] = (byte) (_data.Length & 0xff);
            rec[5] = (byte) (_data.Length >> 8 & 0xff);
            rec[6] = (byte) (_data.Length >> 16 & 0xff);
            rec[7] = (byte) (_data.Length >> 24 & 0xff);
            Array.Copy(_salt, 0, rec, 2 * sizeof (Int32), _salt.Length);
            Array.Copy(_data, 0, rec, 2 * sizeof (Int32) + _salt.Length, _data.Length);
            return rec;
        }
    }
}
