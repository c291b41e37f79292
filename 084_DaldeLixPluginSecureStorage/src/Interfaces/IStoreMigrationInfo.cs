namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Defines the contract for storing information about a secure store migration.
    /// This interface encapsulates details such as the store's name, Id, security context,
    /// and the migration status, allowing for consistent tracking and management of store migrations.
    /// </summary>
    public interface IStoreMigrationInfo
    {
        /// <summary>
        /// Gets the name of the secure store being migrated.
        /// </summary>
        string StoreName { get; }
        
        /// <summary>
        /// Gets the unique identifier of the secure store being migrated.
        /// </summary>
        string StoreId { get; }

        /// <summary>
        /// Gets the source <see cref="SecurityContext"/> associated with the store.
        /// </summary>
        SecurityContext SourceSecurityContext { get; }

        /// <summary>
        /// Gets the target <see cref="SecurityContext"/> associated with the store once it is migrated.
        /// </summary>
        SecurityContext TargetSecurityContext { get; }

        /// <summary>
        /// Gets the current <see cref="StoreMigrationStatus"/> for the store.
        /// </summary>
        StoreMigrationStatus StoreMigrationStatus { get; set; }
    }
}
