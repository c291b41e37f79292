/*
 * Defines a policy contract with one settable retention period, counted in whole days, for the
 * kernel message log.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.KernelMsgLog.Interfaces
{
    public interface IKernelMsgLogPolicy
    {
        uint KernelMsgLogRetentionPeriodInDays { get; set; }
    }
}
