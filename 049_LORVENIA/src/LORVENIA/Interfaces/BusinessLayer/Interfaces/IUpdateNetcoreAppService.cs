namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Prepares and installs the .NET application part of a firmware update container.
    /// </summary>
    public interface IUpdateNetcoreAppService : IUpdateBaseService
    {
    }
}
