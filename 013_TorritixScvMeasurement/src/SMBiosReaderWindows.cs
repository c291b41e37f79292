/*
 * Reads the raw SMBios table from the local machine through WMI. The query runs afresh on each
 * GetBytes call, and the searcher and result collection are disposed even when a row is returned
 * from inside the loop.
 */
using System;
using System.Management;
using Torritix.Scv.Measurement.Interfaces;

namespace Torritix.Scv.Measurement
{
    [Serializable]
    public class SMBiosReaderWindows : ISMBiosReader
    {
        public byte[] GetBytes()
        {
            ManagementScope managementScope = new ManagementScope(@"\\.\root\wmi");
            ObjectQuery smBiosQuery =
                new ObjectQuery("SELECT * from MSSMBios_RawSMBiosTables");
            using (ManagementObjectSearcher searcher =
                new ManagementObjectSearcher(managementScope, smBiosQuery))
            {
                using (ManagementObjectCollection smBiosDataCollection = searcher.Get())
                {
                    foreach (ManagementBaseObject queryResultObject in smBiosDataCollection)
                    {
                        object rawSmbiosData = queryResultObject["smbiosdata"];
                        // Rows with no smbiosdata value are skipped, so the first row that carries
                        // data wins.
                        if (rawSmbiosData != null)
                        {
                            return (byte[]) rawSmbiosData;
                        }
                    }
                }
            }

            // Reached only when no row carried data, so callers always get bytes or an exception,
            // never null.
            throw new InvalidOperationException();
        }
    }
}
