namespace RENBETIX.Extensions.Notification.Abstracts.Enums
{
    public enum RemoteProgressStateEnum
    {
        /// <summary>
        /// Numbering starts at 1, so a default zero value matches no named state.
        /// </summary>
        InProgress = 1,

        Success = 2,

        Failure = 3,

        // The names the device's progress reports use.
        Pending = InProgress,

        Succeeded = Success,

        Error = Failure,

        Failed = Failure
    }
}
