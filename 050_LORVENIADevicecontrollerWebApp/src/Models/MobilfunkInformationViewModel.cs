/*
 * Abstract base for mobile status view models, holding the connection state and the error message
 * and code reported by the mobile client.
 */
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public abstract class MobilfunkInformationViewModel : StandardViewModel {
    [Display(Name = nameof(WebAppText.MobilfunkInformationViewModel_ConnectionState_Display), ResourceType = typeof(WebAppText))]
    public MobilfunkConnectionStateEnum ConnectionState { get; set; }
    /// <summary>
    /// Derived from the enum each time it is read; it yields the member name, or the number for a
    /// value with no defined member.
    /// </summary>
    public string ConnectionStateDescription => ConnectionState.ToString();

    /// <remarks>
    /// Fehlermeldung vom Mobilfunk-Client.
    /// </remarks>
    [Display(Name = nameof(WebAppText.MobilfunkInformationViewModel_Message_Display), ResourceType = typeof(WebAppText))]
    public string MessageError { get; set; }
    
    /// <remarks>
    /// Fehlercode vom Mobilfunk-Client.
    /// </remarks>
    [Display(Name = nameof(WebAppText.MobilfunkInformationViewModel_ErrorCode_Display), ResourceType = typeof(WebAppText))]
    public int ErrorCode { get; set; }
    
    public string ErrorCodeDescription { get; set; }
  }
}
