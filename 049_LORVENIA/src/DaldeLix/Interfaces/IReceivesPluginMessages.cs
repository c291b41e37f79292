/*
 * Plugin contract that answers a numbered message and one argument with a result object.
 */
namespace DaldeLix.Interfaces
{   
    public interface IReceivesPluginMessages : IAgentPlugin
    {
        object OnAgentPluginMessage(int msg, object o1);        
    }
}
