/*
 * Value type holding details about a caller: process, session, elevation, Windows identity, agent
 * id and client name; the nullable members stay null until assigned.
 */
using System.Security.Principal;
namespace DaldeLix.Common
{
    [Serializable]
    public struct CallerContext: ICallerContext
    {
        public bool? IsElevated { get; set; }
        public int? SessionId { get; set; }
        public int? ProcessId { get; set; }
        public string? ProcessPath { get; set; }
        public WindowsIdentity? Identity { get; set; }
        public Guid AgentId { get; set; }
        public string? ClientName { get; set; }
    }
}
