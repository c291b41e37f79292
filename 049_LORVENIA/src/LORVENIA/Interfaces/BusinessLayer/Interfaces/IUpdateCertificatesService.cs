namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Prepares and installs the certificates part of a firmware update container.
    /// </summary>
    public interface IUpdateCertificatesService : IUpdateBaseService
    {
    }
}
