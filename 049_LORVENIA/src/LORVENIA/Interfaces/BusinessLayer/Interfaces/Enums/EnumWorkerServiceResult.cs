namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumWorkerServiceResult
    {
        /// <summary>
        /// InProgress = 0 is the default value. The services report the same outcomes under several
        /// names; each name after a value stands for that value.
        /// </summary>
        InProgress = 0,
        AlreadyInProgress = InProgress,
        Success = 1,
        Succeeded = Success,
        SUCCEEDED = Success,
        Ok = Success,
        OK = Success,
        Auhenticated = Success,
        Error = 2,
        Failed = Error,
        FAILED = Error,
        ERROR = Error,
        Exception = 3,
        RuntimeError = Exception,
        Canceled = 4,
        NoData = 5,
        NoResult = NoData,
        NoNewData = NoData,
        NoDataHubMessageFound = NoData,
        NoHubMessageAvailable = NoData,
        SyncDataEmpty = NoData,
        Unauthorized = 6,
        InvalidAuthentication = Unauthorized,
        Skipped = 7,
        NoSyncRequired = 8,
        Warning = 9,
        ServerError = 10,
        MessageUnprocessable = 11,
        RegisterDeviceStateLocal = 12,
        CONFIGURATION_ERROR = 13,
        DATABASECONNECTION_ERROR = 14,
        NOT_ACTIVE = 15,
        THE_SERVICE_DOES_NOT_CHANGE = 16,
    }
}
