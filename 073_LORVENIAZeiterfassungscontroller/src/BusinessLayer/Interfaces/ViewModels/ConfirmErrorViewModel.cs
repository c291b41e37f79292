using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.ViewModels {
  public class ConfirmErrorViewModel {
    public bool IsError { get; set; }
    public string DisplayMessage { get; set; }
    public bool IsRelaisSucceeded { get; set; }
    public ZTEventModel ZTEventModel { get; set; }

    /// <summary>
    /// A blank message falls back to the default event text, so DisplayMessage is never blank;
    /// without arguments it is an error with that text.
    /// </summary>
    public static ConfirmErrorViewModel Create(string displayMessage = null, bool isError = true, ZTEventModel saveEventModel = null, bool isRelaisSchaltungSucceeded = false)
    {
      if (string.IsNullOrWhiteSpace(displayMessage))
      {
        displayMessage = ZTResourceModelText.QML_Message_EreignisDefaultText;
      }

      return new ConfirmErrorViewModel { IsError = isError, DisplayMessage = displayMessage, IsRelaisSucceeded = isRelaisSchaltungSucceeded, ZTEventModel = saveEventModel };
    }
  }
}
