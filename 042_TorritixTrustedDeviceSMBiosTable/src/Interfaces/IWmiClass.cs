using System;
using System.Management;
#pragma warning disable IDE0130
namespace Torritix.TrustedDevice.SMBiosTableLib.Interfaces
{
    /// <summary>
    /// Interface for a WMI class
    /// </summary>
    public interface IWmiClass : IDisposable
    {       
        /// <summary>
        /// Called to instantiate a ManagementObject and return it.  Said ManagementObject must be disposed when finished
        /// </summary>
        /// <returns>a new ManagementObject instance</returns>
        ManagementObject CreateInstance();
    }
}
