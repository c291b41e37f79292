using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Adds store migration to the async storage contract. Migration stays within one
    /// SecureDataStore at databasePath. The source context decrypts the store's items and the
    /// target context re-encrypts them; the single-context overload names only the target. The
    /// batch overloads take IStoreMigrationInfo items whose StoreMigrationStatus is writable, so
    /// callers read it afterwards to see which stores moved. BatchExceptionHandling is a flags
    /// enum: 0 throws on every failure. IgnoreTargetStoreAlreadyExist (1) and
    /// IgnoreSourceStoreDoesNotExist (2) each name one case to tolerate, and combining them as 3
    /// covers both. The FailedTargetStoreAlreadyExist and FailedSourceStoreDoesNotExist statuses
    /// name the same two cases.
    /// </summary>
    public interface IPublicSecureDataStorageAsync : ISecureDataStorageAsync
    {
        /// <summary>
        /// Migrates a SecureStore from one <see cref="SecurityContext"/> to a new <see cref="SecurityContext"/> in the same <b>SecureDataStore</b>
        /// </summary>
        /// <param name="databasePath">Location of the <b>SecureDataStore</b></param>
        /// <param name="storeName">Name of the <see cref="SecureStore"/> being migrated</param>
        /// <param name="storeId">Id of the <see cref="SecureStore"/> being migrated</param>
        /// <param name="securityContext"><see cref="SecurityContext"/> of the target store</param>
        /// <param name="cancellationToken">Optional token used to monitor cancellation requests for the asynchronous operation.</param>
        Task MigrateStoreAsync(string databasePath, string storeName, string storeId, SecurityContext securityContext,
            CancellationToken cancellationToken);

        /// <summary>
        /// Migrates a SecureStore from one <see cref="SecurityContext"/> to a new <see cref="SecurityContext"/> in the same <b>SecureDataStore</b>
        /// </summary>
        /// <param name="databasePath">Location of the <b>SecureDataStore</b></param>
        /// <param name="storeName">Name of the <see cref="SecureStore"/> being migrated</param>
        /// <param name="storeId">Id of the <see cref="SecureStore"/> being migrated</param>
        /// <param name="sourceSecurityContext"><see cref="SecurityContext"/> of the source store</param>
        /// <param name="targetSecurityContext"><see cref="SecurityContext"/> of the target store</param>
        /// <param name="cancellationToken">Optional token used to monitor cancellation requests for the asynchronous operation.</param>
        Task MigrateStoreAsync(string databasePath, string storeName, string storeId, SecurityContext sourceSecurityContext,
            SecurityContext targetSecurityContext, CancellationToken cancellationToken);

        /// <summary>
        /// Resumes migration of <see cref="IStoreMigrationInfo"/>(s)
        /// </summary>
        /// <param name="databasePath">Location of the <b>SecureDataStore</b></param>
        /// <param name="stores">List of <see cref="IStoreMigrationInfo"/>(s) to be migrated</param>
        /// <param name="cancellationToken">Optional token used to monitor cancellation requests for the asynchronous operation.</param>
        Task MigrateStoresAsync(string databasePath, IList<IStoreMigrationInfo> stores, CancellationToken cancellationToken);


        /// <summary>
        /// Resumes migration of <see cref="IStoreMigrationInfo"/>(s)
        /// </summary>
        /// <param name="databasePath">Location of the <b>SecureDataStore</b></param>
        /// <param name="stores">List of <see cref="IStoreMigrationInfo"/>(s) to be migrated</param>
        /// <param name="batchExceptionHandling">
        /// specify how to handle specific exceptions.<br />
        /// Step 1.<b>Never catch exceptions:</b> Use <see cref="BatchExceptionHandling.AlwaysThrowOnExceptions"/> to force the framework to always raise exception<br />
        /// Step 2.<b>Catch specific exceptions:</b> Use bitwise or operator<see cref="BatchExceptionHandling.AlwaysThrowOnExceptions" /> to individually set if exceptions should not be thrown.
        /// <p>For example, if you don't want the framework to throw OperationFailedException if the store targeted for migrated already exist, use "<see cref="BatchExceptionHandling.IgnoreTargetStoreAlreadyExist" />" for batchExceptionHandling parameter. </p>
        /// Step 3. Use <see cref="IStoreMigrationInfo" />.StoreMigrationStatus to check if the store has been migrated to handle different scenarios.
        /// </param>
        /// <param name="cancellationToken">Optional token used to monitor cancellation requests for the asynchronous operation.</param>
        Task MigrateStoresAsync(string databasePath, IList<IStoreMigrationInfo> stores, BatchExceptionHandling batchExceptionHandling, CancellationToken cancellationToken);

    }
}
