/*
 * Request carrying the corporate design primary and secondary colours as plain strings.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class UserInterfaceStyleParameterEditByCorporateDesignRequestModel
{
	#region Public Properties.
	public string PrimaryColorCD { get; set; }
	public string SecondaryColorCD { get; set; }
	#endregion
}
