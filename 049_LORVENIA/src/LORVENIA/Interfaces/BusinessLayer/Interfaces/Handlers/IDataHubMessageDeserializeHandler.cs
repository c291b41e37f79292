/*
 * Declares generic deserialization of message data text, given its type name.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IDataHubMessageDeserializeHandler
    {
        T Deserialize<T>(string dataModelData, string dataModelType);
    }
}
