namespace RENBETIX.Extensions.DataHub.Abstracts
{
    /// <summary>
    /// A message or event as a DataHub returns it (the DataModel of each client implements it).
    /// </summary>
    public interface IDataHubModel
    {
    }
}
