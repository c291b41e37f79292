namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model
{
  /// <summary>
  /// Objekt zur alleinigen Änderung des CorportateIdentityLogo aus unterschiedlichen Services heraus
  /// </summary>
  public class CorportateIdentityLogoLockObject
  {
    /// <summary>
    /// Shared monitor for changes to the logo; it only serializes the work if every service
    /// changing the logo locks this same instance.
    /// </summary>
    public readonly object Lock = new();
    public CorportateIdentityLogoLockObject() { }
  }
}
