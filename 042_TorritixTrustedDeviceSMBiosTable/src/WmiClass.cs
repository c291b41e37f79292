/*
 * Wraps a ManagementClass behind IWmiClass so callers can create WMI instances through an
 * interface and release the class when finished.
 */
using System.Diagnostics.CodeAnalysis;
using System.Management;

using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    [ExcludeFromCodeCoverage]
    public class WmiClass : IWmiClass
    {
        private readonly ManagementClass MgmtClass;

        public WmiClass(ManagementClass mgmtClass)
        {
            MgmtClass = mgmtClass;
        }

        /// <summary>
        /// Returns null instead of throwing when the wrapper was built with a null class.
        /// </summary>
        public ManagementObject CreateInstance()
            => MgmtClass?.CreateInstance();

        #region IDisposable Members

        private bool _disposedValue;

        /// <summary>
        /// The wrapped class is disposed only on the first call with disposing true, and later
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    MgmtClass?.Dispose();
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
