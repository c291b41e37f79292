namespace DataHub.Enums
{
    /// <summary>The two kinds of data the DataHub keeps.</summary>
    public enum DataHubMessageType
    {
        Message,
        Event
    }
}
