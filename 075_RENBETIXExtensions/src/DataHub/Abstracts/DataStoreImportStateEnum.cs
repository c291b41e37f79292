/*
 * Defines four import states for data-store entries; the default value is New.
 */
namespace RENBETIX.Extensions.DataHub.Abstracts
{
    public enum DataStoreImportStateEnum
    {
        New,
        Imported,
        CheckedMissing,
        Ignored
    }
}
