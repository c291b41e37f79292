namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Interface to expose SecureStorage facilities
    /// </summary>
    public interface ISecureDataStorage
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
        bool IsHardwareSecurityTypeAvailable(HardwareSecurityType hwSecType);

        /// <summary>
        /// Determines whether [the specified store name] [store exists].
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <returns></returns>
        bool StoreExists(string storeName);

        /// <summary>
        /// Creates the store.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        ISecureStore CreateStore(string storeName, ISecurityContext context);

        /// <summary>
        /// Gets the store.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        ISecureStore OpenStore(string storeName, ISecurityContext context);

        /// <summary>
        /// Deletes the store.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        void DeleteStore(string storeName);

        /// <summary>
        /// Deletes the store.
        /// </summary>
        /// <param name="store">The store.</param>
        void DeleteStore(ISecureStore store);
    }
}
