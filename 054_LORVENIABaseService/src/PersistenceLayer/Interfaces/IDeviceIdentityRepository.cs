using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
    /// <summary>
    /// Callers can check ExistsIdentity before calling GetIdentity.
    /// </summary>
    public interface IDeviceIdentityRepository
    {
        /// <summary>
        /// Reads the current device identity.
        /// </summary>
        DeviceIdentityEntry GetIdentity();

        /// <summary>
        /// Indicates whether a device identity exists.
        /// </summary>
        bool ExistsIdentity();
    }
}
