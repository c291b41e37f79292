namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Prepares and installs the system image part of a firmware update container.
    /// </summary>
    public interface IUpdateSystemImageService : IUpdateBaseService
    {
    }
}
