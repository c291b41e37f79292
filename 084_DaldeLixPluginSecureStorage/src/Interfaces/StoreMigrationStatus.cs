namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Represents the status of a store in the context of migration.
    /// </summary>
    public enum StoreMigrationStatus
    {
        /// <summary>
        /// The target store does not exist. Source store is yet to be migrated.
        /// </summary>
        NotStarted = 0,

        /// <summary>
        /// The target store exists.
        /// </summary>
        Completed = 1,

        /// <summary>
        /// The target store exists. The migration could not overwrite existing store.
        /// </summary>
        FailedTargetStoreAlreadyExist = 2,

        /// <summary>
        /// This migration was no-op since source store doesn't exist.
        /// </summary>
        FailedSourceStoreDoesNotExist = 3
    }
}
