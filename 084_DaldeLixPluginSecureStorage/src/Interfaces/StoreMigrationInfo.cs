namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Contains information about a store being migrated
    /// </summary>
    public sealed class StoreMigrationInfo : IStoreMigrationInfo
    {
        /// <inheritdoc/>
        public string StoreName { get; }

        /// <inheritdoc/>
        public string StoreId { get; }

        /// <inheritdoc/>
        public SecurityContext SourceSecurityContext { get; }

        /// <inheritdoc/>
        public SecurityContext TargetSecurityContext { get; }

        /// <inheritdoc/>
        public StoreMigrationStatus StoreMigrationStatus { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StoreMigrationInfo"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store</param>
        /// <param name="storeId">Id of the store</param>
        /// <param name="sourceSecurityContext">
        /// <b>Source SecurityContext</b> is used to decrypt the secrets stored in store being migrated.<br /><br />
        /// Analogy: This security context is used for unlocking the crate that contains the diamonds.</param>
        /// <param name="targetSecurityContext">
        /// <b>Target SecurityContext</b> is used to encrypt the existing secrets in the specified store.
        /// <br />These are re-encrypted with this target security context and securely stored with it so that only specific sessions can decrypt them.
        /// <br /><br />
        /// Analogy: This security context is used for locking the crate with new diamond.
        /// </param>
        public StoreMigrationInfo(string storeName, string storeId, SecurityContext sourceSecurityContext, SecurityContext targetSecurityContext)
        {
            // No argument is checked; null names or contexts are stored as given.
            StoreName = storeName;
            StoreId = storeId;
            // Both contexts are held by reference, not copied. This object never disposes them, so
            // the caller keeps ownership and must keep them undisposed until migration ends.
            SourceSecurityContext = sourceSecurityContext;
            TargetSecurityContext = targetSecurityContext;
            // Every entry starts as NotStarted. The status is the only settable property, left for
            // the migration to write back.
            StoreMigrationStatus = StoreMigrationStatus.NotStarted;
        }
    }
}
