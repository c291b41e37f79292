/*
 * Holds the not-imported items returned and a flag saying whether further items exist.
 */
using DataHub.Service.NSwag;
using System.Collections.Generic;

namespace DataHub.Client.ApiClientModels
{
    public class DataStoreGetAllNotImportedResponseApiClientModel
    {
        public List<NotImportedDataModel> NotImportedItems { get; set; }

        public bool HasMoreItems { get; set; }
    }
}
