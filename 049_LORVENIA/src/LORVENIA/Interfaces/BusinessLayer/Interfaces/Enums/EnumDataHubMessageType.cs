namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    /// <summary>
    /// The two kinds of data the DataHub keeps.
    /// </summary>
    public enum EnumDataHubMessageType
    {
        Message,
        Event
    }
}
