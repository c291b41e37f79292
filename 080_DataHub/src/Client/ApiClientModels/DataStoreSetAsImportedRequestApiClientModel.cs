/*
 * Names the hub base URL and the data store IDs to mark as imported.
 */
using System;
using System.Collections.Generic;

namespace DataHub.Client.ApiClientModels
{
    public class DataStoreSetAsImportedRequestApiClientModel
    {
        public string DataHubBaseUrl { get; set; }

        public List<Guid> DataStoreIds { get; set; }
    }
}
