namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model
{
  /// <summary>
  /// Wird verwendet, um Identmedium-Daten auf Mitarbeiter-Daten abzubilden
  /// </summary>
  public class MitarbeiterIdentityModel
  {
    /// <summary>
    /// Searches dereference this array and each element's Data, so neither should be null.
    /// </summary>
    public IdentmediumModel[] Identmedien { get; set; }
    public MitarbeiterModel Mitarbeiter { get; set; }
  }
}
