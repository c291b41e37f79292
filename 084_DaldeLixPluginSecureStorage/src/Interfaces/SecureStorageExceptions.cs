using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Encapsulate exception for Store id already exist in Storage Container.
    /// </summary>
    [Serializable]
    public sealed class StoreAlreadyExistsException : Exception
    {
        /// <summary>
        /// Name of the store.
        /// </summary>
        public string StoreName { get; private set; }

        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public StoreAlreadyExistsException()
        {
        }

        /// <summary>
        /// Creates an instance of exception that store id already exist.
        /// </summary>
        /// <param name="storeName">Store name for which exception was generated.</param>
        public StoreAlreadyExistsException(string storeName) : base($"Secure store name \"{storeName}\" already exists in Storage Container.")
        {
            // A single string is taken as the store name, not as the message; the message is built
            // from it.
            StoreName = storeName;
        }

        /// <summary>
        /// Creates an instance of exception that store id already exist.
        /// </summary>
        /// <param name="storeName">Store name for which exception was generated.</param>
        /// <param name="innerException">InnerException to handle</param>
        public StoreAlreadyExistsException(string storeName, Exception innerException)
            : base($"Secure store name \"{storeName}\" already exists in Storage Container.", innerException)
        {
            // Here the string is again a store name, unlike most types in this file, where a
            // string before the inner exception is the message.
            StoreName = storeName;
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private StoreAlreadyExistsException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }

        /// <summary>
        /// Override for GetObjectData implementation.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [SecurityCritical]
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked before the base call, so the exception names info no matter what the base
            // does.
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            // Base data goes first so message, inner exception and stack trace are written with
            // the store name.
            base.GetObjectData(info, context);

            // Written under "StoreName"; anything that reads this data must use the same name.
            info.AddValue("StoreName", StoreName);
        }
    }

    /// <summary>
    /// Encapsulate exception for store entry already existing in store.
    /// </summary>
    [Serializable]
    public sealed class StoreDataAlreadyExistsException : Exception
    {
        /// <summary>
        /// Name of the store.
        /// </summary>
        public string StoreName { get; private set; }

        /// <summary>
        /// Name of the store data.
        /// </summary>
        public string StoreDataName { get; private set; }

        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public StoreDataAlreadyExistsException()
        {
        }

        /// <summary>
        /// Creates an instance of exception for a specific store data that exist in store.
        /// </summary>
        /// <param name="storeName">Store name</param>
        /// <param name="storeDataName">Store data item name.</param>
        public StoreDataAlreadyExistsException(string storeName, string storeDataName)
            : base($"Store data \"{storeDataName}\" already exists in store \"{storeName}\"")
        {
            // Two strings pick this overload and build the message; a single string is taken as
            // the whole message and leaves both names null.
            StoreName = storeName;
            // The order is store, then data, while the message names the data first.
            StoreDataName = storeDataName;
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private StoreDataAlreadyExistsException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }

        /// <summary>
        /// Override for GetObjectData implementation.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [SecurityCritical]
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked before the base call, so a null info is rejected here.
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            // Base data goes first, then the two names.
            base.GetObjectData(info, context);

            // Written under "StoreName" and "StoreDataName"; a reader must use the same names.
            info.AddValue("StoreName", StoreName);
            info.AddValue("StoreDataName", StoreDataName);
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public StoreDataAlreadyExistsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Exception inner.</param>
        public StoreDataAlreadyExistsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for store entry not being found in store.
    /// </summary>
    [Serializable]
    public sealed class StoreDataNotFoundException : Exception
    {
        /// <summary>
        /// Name of the store.
        /// </summary>
        public string StoreName { get; private set; }

        /// <summary>
        /// Name of the store data.
        /// </summary>
        public string StoreDataName { get; private set; }

        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public StoreDataNotFoundException()
        {
        }

        /// <summary>
        /// Creates an instance of exception for a specific store data that does not exist in store.
        /// </summary>
        /// <param name="storeName">Store name</param>
        /// <param name="storeDataName">Store data item name.</param>
        public StoreDataNotFoundException(string storeName, string storeDataName)
            : base($"Store data \"{storeDataName}\" does not exist in store \"{storeName}\"")
        {
            // Two strings pick this overload and build the message; a single string is taken as
            // the whole message and leaves both names null.
            StoreName = storeName;
            // The order is store, then data, while the message names the data first.
            StoreDataName = storeDataName;
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private StoreDataNotFoundException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }

        /// <summary>
        /// Override for GetObjectData implementation.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [SecurityCritical]
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked before the base call, so a null info is rejected here.
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            // Base data goes first, then the two names.
            base.GetObjectData(info, context);

            // Written under "StoreName" and "StoreDataName"; a reader must use the same names.
            info.AddValue("StoreName", StoreName);
            info.AddValue("StoreDataName", StoreDataName);
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public StoreDataNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Exception inner.</param>
        public StoreDataNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for Failing to create a storage container.
    /// </summary>
    [Serializable]
    public sealed class FailedToCreateStorageContainerException : Exception
    {
        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public FailedToCreateStorageContainerException()
        {
        }

        /// <summary>
        /// Creates an instance of exception with exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FailedToCreateStorageContainerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates filed to create key store.
        /// </summary>
        /// <param name="keyStorePath">Store path for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public FailedToCreateStorageContainerException(string keyStorePath, Exception innerException)
            : base($"Failed to create storage container at \"{keyStorePath}\"", innerException)
        {
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToCreateStorageContainerException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for Failing to create a store.
    /// </summary>
    [Serializable]
    public sealed class FailedToCreateStoreException : Exception
    {
        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public FailedToCreateStoreException()
        {
        }

        /// <summary>
        /// Creates an instance of exception with exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FailedToCreateStoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates filed to create key store.
        /// </summary>
        /// <param name="storeName">Store path for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public FailedToCreateStoreException(string storeName, Exception innerException)
            : base($"Failed to create store {storeName}", innerException)
        {

        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToCreateStoreException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for Failing to create a metadata store.
    /// </summary>
    [Serializable]
    public sealed class FailedToCreateMetaDataStoreException : Exception
    {
        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public FailedToCreateMetaDataStoreException()
        {
        }

        /// <summary>
        /// Creates an instance of exception with exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FailedToCreateMetaDataStoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates filed to create MetaData store.
        /// </summary>
        /// <param name="storeName">Store path for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public FailedToCreateMetaDataStoreException(string storeName, Exception innerException)
            : base($"Failed to create MetaDataStore {storeName}", innerException)
        {

        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToCreateMetaDataStoreException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for Failing to open a store.
    /// </summary>
    [Serializable]
    public sealed class FailedToOpenStoreException : Exception
    {
        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public FailedToOpenStoreException()
        {
        }

        /// <summary>
        /// Creates an instance of exception with exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FailedToOpenStoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates filed to open store.
        /// </summary>
        /// <param name="storeName">Store path for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public FailedToOpenStoreException(string storeName, Exception innerException)
            : base($"Failed to open store {storeName}", innerException)
        {

        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToOpenStoreException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for Failing to delete data from a store.
    /// </summary>
    [Serializable]
    public sealed class FailedToDeleteDataFromStoreException : Exception
    {
        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public FailedToDeleteDataFromStoreException()
        {
        }

        /// <summary>
        /// Creates an instance of exception with exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FailedToDeleteDataFromStoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates filed to delete data from store.
        /// </summary>
        /// <param name="storeName">Store path for which exception was generated.</param>
        /// <param name="dataName">Data name for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public FailedToDeleteDataFromStoreException(string storeName, string dataName, Exception innerException)
            : base($"Failed to delete data {dataName} from store {storeName}", innerException)
        {

        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToDeleteDataFromStoreException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Exception inner</param>
        public FailedToDeleteDataFromStoreException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Encapsulate exception for Failing to add data to a store.
    /// </summary>
    [Serializable]
    public sealed class FailedToAddDataToStoreException : Exception
    {
        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public FailedToAddDataToStoreException()
        {
        }

        /// <summary>
        /// Creates an instance of exception with exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public FailedToAddDataToStoreException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates filed to add data to store.
        /// </summary>
        /// <param name="storeName">Store path for which exception was generated.</param>
        /// <param name="dataName">Data name for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public FailedToAddDataToStoreException(string storeName, string dataName, Exception innerException)
            : base($"Failed to add data {dataName} to store {storeName}", innerException)
        {

        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToAddDataToStoreException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Exception inner</param>
        public FailedToAddDataToStoreException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
