using System.Collections.Generic;
using DaldeLix.Helper;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Interface to expose <c>SecureStore</c> properties
    /// </summary>
    /// 
    public interface ISecureStore
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets or sets the <see cref="System.Byte"/> with the specified data name.
        /// </summary>
        /// <value>
        /// The <see cref="System.Byte"/>.
        /// </value>
        /// <param name="dataName">Name of the data.</param>
        /// <returns></returns>
        PinnedArray<byte> this[string dataName] { get; set; }

        /// <summary>
        /// Determines whether this instance has the specified data name.
        /// </summary>
        /// <param name="dataName">Name of the data.</param>
        /// <returns></returns>
        bool DataExists(string dataName);
        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="dataName">Name of the data.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        ISecureData SetData(string dataName, PinnedArray<byte> data);
        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="storeData">The store data.</param>
        void SetData(ISecureData storeData);
        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="dataName">Name of the data.</param>
        /// <returns></returns>
        ISecureData GetData(string dataName);
        /// <summary>
        /// Deletes the specified data name.
        /// </summary>
        /// <param name="dataName">Name of the data.</param>
        void Delete(string dataName);
        /// <summary>
        /// Deletes the specified store data.
        /// </summary>
        /// <param name="storeData">The store data.</param>
        void Delete(ISecureData storeData);
        /// <summary>
        /// Gets the data names.
        /// </summary>
        /// <returns></returns>
        IList<string> GetDataNames();
    }
}
