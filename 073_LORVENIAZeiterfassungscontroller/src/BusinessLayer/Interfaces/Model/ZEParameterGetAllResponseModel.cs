/*
 * Response wrapping the list of ZE parameters read from the database.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class ZEParameterGetAllResponseModel
{
	#region Public Members.
	public List<ZEParameterModel> ZEParameters { get; set; }
	#endregion
}
