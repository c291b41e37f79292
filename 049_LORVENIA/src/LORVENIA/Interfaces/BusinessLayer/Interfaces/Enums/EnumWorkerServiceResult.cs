namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumWorkerServiceResult
    {
        /// <summary>
        /// InProgress = 0 is the default value.
        /// </summary>
        InProgress = 0,
        Success = 1,
        Error = 2,
        Exception = 3,
        Canceled = 4,
        NoData = 5,
    }
}
