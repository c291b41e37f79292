/*
 * Lets a type expose the agent configuration through one read-only property.
 */
using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    public interface IAgentConfigExposer
    {
        IAgentConfig AgentConfig { get; }
    }
}
