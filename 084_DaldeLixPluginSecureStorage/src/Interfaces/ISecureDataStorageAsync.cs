using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Interface to expose SecureStorage facilities
    /// </summary>
    public interface ISecureDataStorageAsync
    {
        ///<summary>
        ///Interface to expose SecureStorage methods
        ///</summary>

        /// <summary>
        /// Determines whether [is hardware security type available] [the specified hw sec type].
        /// </summary>
        /// <param name="hwSecType">Type of the hw sec.</param>
        /// <returns>
        /// 	<c>true</c> if [is hardware security type available] [the specified hw sec type]; otherwise, <c>false</c>.
        /// </returns>
        Task<bool> IsHardwareSecurityTypeAvailableAsync(HardwareSecurityType hwSecType);

        /// <summary>
        /// Determines whether [the specified store name] [store exists].
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="productId">The product identifier.</param>
        /// <returns></returns>
        Task<bool> StoreExistsAsync(string storeName, Guid? productId);

        /// <summary>
        /// Creates the store.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="productId">The product identifier.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        Task<SecureStoreContext> CreateStoreAsync(string storeName, Guid? productId, SecurityContext context);

        /// <summary>
        /// Gets the store.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="productId">The product identifier.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        Task<SecureStoreContext> OpenStoreAsync(string storeName, Guid? productId, SecurityContext context);

        /// <summary>
        /// Closes the store.
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        Task CloseStoreAsync(SecureStoreContext storeContext);

        /// <summary>
        /// Deletes the store.
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        Task DeleteStoreAsync(SecureStoreContext storeContext);

        /// <summary>
        /// Determines whether the specified store context [has data].
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        /// <param name="dataName">Name of the data.</param>
        /// <returns></returns>
        Task<bool> DataExistsAsync(SecureStoreContext storeContext, string dataName);

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        /// <param name="secureData">The secure data.</param>
        Task SetDataAsync(SecureStoreContext storeContext, SecureDataInfo secureData);

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        /// <param name="dataName">Name of the data.</param>
        /// <returns></returns>
        Task<SecureDataInfo> GetDataAsync(SecureStoreContext storeContext, string dataName);

        /// <summary>
        /// Deletes the data.
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        /// <param name="dataName">Name of the data.</param>
        Task DeleteDataAsync(SecureStoreContext storeContext, string dataName);

        /// <summary>
        /// Gets the data names.
        /// </summary>
        /// <param name="storeContext">The store context.</param>
        /// <returns></returns>
        Task<IList<string>> GetDataNamesAsync(SecureStoreContext storeContext);
    }
}
