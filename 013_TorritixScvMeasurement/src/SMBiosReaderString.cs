/*
 * Supplies SMBios bytes decoded from a Base64 string in the constructor, where bad input throws
 * FormatException; GetBytes returns that one array.
 */
using System;
using Torritix.Scv.Measurement.Interfaces;

namespace Torritix.Scv.Measurement
{
    public class SMBiosReaderString : ISMBiosReader
    {
        private readonly byte[] _smbios;

        public SMBiosReaderString(string smbios)
        {
            _smbios = Convert.FromBase64String(smbios);
        }

        public byte[] GetBytes()
        {
            return _smbios;
        }
    }
}
