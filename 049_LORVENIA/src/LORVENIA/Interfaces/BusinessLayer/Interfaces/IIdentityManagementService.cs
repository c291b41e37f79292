namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Access to the identity management server; the worker services take it for their sync.
    /// </summary>
    public interface IIdentityManagementService
    {
    }
}
