/*
 * Reads the raw SMBIOS table through WMI. It queries MSSMBios_RawSMBiosTables in the root\wmi
 * namespace and returns the first property named smbiosdata, matched ignoring case, as a byte
 * array.
 */
using System;
using System.Management;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    public class SMBiosReader : ISMBiosReader
    {
        /// <summary>
        /// Method to gather SMBios bytes the preferred way. Throws InvalidOperationException if the data can't be found
        /// </summary>
        /// <returns>Raw SMBios table</returns>
        public byte[] GetBytes()
        {
            ManagementScope smbios = new ManagementScope("\\\\.\\root\\wmi");
            System.Management.ObjectQuery query = new System.Management.ObjectQuery("SELECT * from MSSMBios_RawSMBiosTables");

            using (ManagementObjectSearcher search = new ManagementObjectSearcher(smbios, query))
            using (ManagementObjectCollection results = search.Get())
            {
                foreach (ManagementBaseObject result in results)
                {
                    // Each result is disposed once its properties have been scanned, including
                    // when the method returns from inside the loop.
                    using (result)
                    {
                        foreach (PropertyData pData in result.Properties)
                        {
                            if (pData.Name.Equals("smbiosdata", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The property value is cast directly, so a value that is not a
                                // byte array throws here.
                                return (byte[])pData.Value;
                            }
                        }
                    }
                }

                // Reached when no result has a smbiosdata property, including when the query
                // returns no results.
                throw new InvalidOperationException();
            }
        }
    }
}
