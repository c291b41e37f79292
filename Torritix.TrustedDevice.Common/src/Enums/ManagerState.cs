namespace Torritix.TrustedDevice.Common.Enums
{
    /// <summary>
    /// State a trusted-device plug-in reports through SetManagerState; the plug-in manager (TDPM) reads the
    /// plug-in's life cycle in the same terms through ITrustedDevicePluginBase.Status.
    /// </summary>
    public enum ManagerState
    {
        Uninitialized,
        NotInitialized,
        Initializing,
        InitializingFailed,
        Initialized,
        Starting,
        Started,
        SystemStarted,
        Running,
        RunningSuccessfully,
        Ready,
        Idle,
        Pending,
        Active,
        Inactive,
        Enabled,
        Deactivated,
        Error,
        InternalError,
        MissingPolicy,
        Failed,
        FailedToStart,
        NotRunning,
        StopPending,
        Stopping,
        Stopped,
        Terminated,
        Unresponsive,
        Success
    }
}
