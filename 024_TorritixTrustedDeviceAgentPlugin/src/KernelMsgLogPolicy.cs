/*
 * A plain implementation of the policy contract; until it is set, the retention period is zero
 * days.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.KernelMsgLog
{
    using Interfaces;

    public class KernelMsgLogPolicy : IKernelMsgLogPolicy
    {
        public uint KernelMsgLogRetentionPeriodInDays { get; set; }
    }
}
