/*
 * Describes who is making a call. The nullable members allow elevation, session and process to be
 * unknown, shown as null rather than a default value.
 */
namespace DaldeLix.Common
{
    using System;
    using System.Security.Principal;

    public interface ICallerContext
    {
        bool? IsElevated { get; }
        int? SessionId { get; }
        int? ProcessId { get; }
        string ProcessPath { get; }
        WindowsIdentity Identity { get; }
        Guid AgentId { get; }
        string ClientName { get; }
    }
}
