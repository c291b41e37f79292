/*
 * Holds the target base URL plus the filters for requesting data store items not yet imported.
 */
using DataHub.Service.NSwag;

namespace DataHub.Client.ApiClientModels
{
    public class DataStoreGetAllNotImportedRequestApiClientModel
    {
        public string DataHubBaseUrl { get; set; }

        public string DataStoreType { get; set; }

        public int? MaxCountOfItems { get; set; }

        public string MandantToken { get; set; }
    }
}
