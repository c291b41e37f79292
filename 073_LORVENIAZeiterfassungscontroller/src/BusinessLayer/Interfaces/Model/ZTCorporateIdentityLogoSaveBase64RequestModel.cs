/*
 * Request carrying logo file content as one Base64-encoded string.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class ZTCorporateIdentityLogoSaveBase64RequestModel
{
	#region Public Properties.
	public string FileContentBase64 { get; set; }
	#endregion
}
