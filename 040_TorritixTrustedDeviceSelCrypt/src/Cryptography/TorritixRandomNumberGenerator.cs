/*
 * Wraps the system's cryptographic RandomNumberGenerator; the Span overload can be called only
 * through the concrete class, not through the interface.
 */
using System;
using System.Security.Cryptography;

namespace Torritix.TrustedDevice.SelCrypt.Cryptography
{
    public class TorritixRandomNumberGenerator : ITorritixRandomNumberGenerator
    {
        public void GetBytes(byte[] bytes)
        {
            RandomNumberGenerator.Fill(bytes);
        }

        public void GetBytes(Span<byte> bytes)
        {
            RandomNumberGenerator.Fill(bytes);
        }
    }
}
