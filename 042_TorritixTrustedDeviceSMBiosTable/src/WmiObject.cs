/*
 * Wraps a ManagementObject behind IWmiObject so callers can fetch method parameters and invoke WMI
 * methods through an interface, then release the object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Management;

using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    [ExcludeFromCodeCoverage]
    public class WmiObject : IWmiObject
    {
        private readonly ManagementObject MgmtObj;

        public WmiObject(ManagementObject mgmtObj)
        {
            MgmtObj = mgmtObj;
        }

        /// <summary>
        /// Returns null when the wrapper holds no object, and otherwise passes the call straight to
        /// ManagementObject.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
            => MgmtObj?.GetMethodParameters(methodName);

        /// <summary>
        /// Also returns null for a null wrapped object, so a null result can mean either that no
        /// object was wrapped or that the method returned nothing.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
            => MgmtObj?.InvokeMethod(methodName, inParameters, options);

        #region IDisposable Members

        private bool _disposedValue;

        /// <summary>
        /// The wrapped object is disposed only on the first call with disposing true, and repeated
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    MgmtObj?.Dispose();
                }

                _disposedValue = true;
            }
        }

        #region Dispose Pattern

        public void Dispose() => Dispose(true);

        #endregion Dispose Pattern

        #endregion IDisposable Members

    }
}
