/*
 * Declares a lookup that takes a DataHubLatestMessageGetRequestModel and answers with a
 * DataHubLatestMessageGetResponseModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IDataHubLatestMessageGetHandler
    {
        DataHubLatestMessageGetResponseModel Get(DataHubLatestMessageGetRequestModel requestModel);
    }
}
