/*
 * Request listing ZE parameters to save; a null or empty list adds nothing.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class ZEParameterSaveAllRequestModel
{
	#region Public Members.
	public List<ZEParameterModel> ZEParameters { get; set; }
	#endregion
}
