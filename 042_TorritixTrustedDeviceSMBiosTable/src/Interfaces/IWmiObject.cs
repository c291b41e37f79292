using System;
using System.Management;
#pragma warning disable IDE0130

namespace Torritix.TrustedDevice.SMBiosTableLib.Interfaces
{
    /// <summary>
    /// interface for a WmiObject (ManagementObject) and its required wrap
    /// </summary>
    public interface IWmiObject : IDisposable
    {        
        /// <summary>
        /// Gets the method parameters for a WMI call
        /// </summary>
        /// <param name="methodName">the method name to get out parameters for</param>
        /// <returns>the method parameters for the methodname</returns>
        ManagementBaseObject GetMethodParameters(string methodName);

        /// <summary>
        /// Invokes (calls) the name method with the given parameters and method options
        /// </summary>
        /// <param name="methodName">the method name to invoke</param>
        /// <param name="inParameters">the IN parameters</param>
        /// <param name="options">the invocation options</param>
        /// <returns>the OUT parameters for the call</returns>
        ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options);
    }
}
