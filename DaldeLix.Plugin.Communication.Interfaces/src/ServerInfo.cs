namespace DaldeLix.Plugin.Communication.Interfaces
{
    /// <summary>The server a provider talks to.</summary>
    public interface IServerInfo
    {
        string ServerUrl { get; set; }
    }

    public class ServerInfo : IServerInfo
    {
        public string ServerUrl { get; set; }
    }
}
